/*
 * Plays efeitoSonoro when a Player, Enemy or Vehicle enters the trigger. podeTocar blocks further
 * plays until liberarsom re-enables it two seconds later.
 */
using UnityEngine;
using System.Collections;

public class colisoes : MonoBehaviour {
	public AudioClip efeitoSonoro;
	bool podeTocar = true;

	// Use this for initialization
	void Start () {

	}

	void OnTriggerEnter (Collider other) {
		if((other.CompareTag("Player") || other.CompareTag("Enemy") || other.CompareTag("Vehicle"))&& podeTocar == true){
			podeTocar = false;
			GetComponent<AudioSource> ().PlayOneShot (efeitoSonoro);
			StartCoroutine(liberarsom());
		}
	}

	IEnumerator liberarsom(){
		yield return new WaitForSeconds(2);
		podeTocar = true;
	}

}
