/*
 * Plays a timed cutscene: at 1.5 s it stops the first cow's audio and plays the moo, at 4 s it
 * swaps the first cow and John for the second pair, and at 8 s it hides that pair.
 */
using UnityEngine;
using System.Collections;

public class exemploataquevaca : MonoBehaviour {
	public GameObject vaca01,vaca02,john01,john02,sangue01,sangue02;
	public AudioClip zumbiAngry, splash, mugido;
	// Use this for initialization
	void Start () {
		StartCoroutine (cena ());
	}
	IEnumerator cena(){
		yield return new WaitForSeconds (1.5f);
		vaca01.GetComponent<AudioSource> ().Stop ();
		GetComponent<AudioSource> ().PlayOneShot (mugido);
		yield return new WaitForSeconds (2.5f);
		vaca01.SetActive (false);
		john01.SetActive (false);
		vaca02.SetActive (true);
		john02.SetActive (true);
		yield return new WaitForSeconds (4);
		vaca02.SetActive (false);
		john02.SetActive (false);
	}
}
