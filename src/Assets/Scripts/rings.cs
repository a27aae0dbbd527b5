/*
 * Counts a ring pass once when the Player enters its trigger. It plays two sounds, reports to
 * inputsArgolas, shrinks the ring by 0.01 per axis over 13 steps and then hides it, and destroys
 * it after 1.5 seconds.
 */
using UnityEngine;
using System.Collections;

public class rings : MonoBehaviour {

	public AudioClip somRing;
	public AudioClip somPublico;
	public inputsArgolas gerenciador;
	bool entrou;

	// Use this for initialization
	void Start () {
	
	
	}

    void OnTriggerEnter (Collider other)
	{
		// entrou keeps repeated trigger entries from counting the same ring twice.
		if (other.CompareTag ("Player") && !entrou) 
		{

			entrou = true;
			StartCoroutine (efeitoRing());
		}

	}
	
	IEnumerator efeitoRing () {
		
		GetComponent<AudioSource> ().PlayOneShot (somRing);
		GetComponent<AudioSource> ().PlayOneShot (somPublico);
		gerenciador.contarArgolas ();
		StartCoroutine (diminuir ());
		yield return new WaitForSeconds (1.5f);
		Destroy (this.gameObject);


	}

	IEnumerator diminuir ()
	{
	
		for (int i = 0; i < 13; i++) {
			yield return new WaitForSeconds (0.01f);
			this.gameObject.transform.localScale -= new Vector3 (0.01f, 0.01f, 0.01f);
		}

		this.gameObject.gameObject.transform.GetComponent<Renderer> ().enabled = false;

	
	}
}
