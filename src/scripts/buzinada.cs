/*
 * Plays the buzina clip on this object's AudioSource each time a Player or Enemy enters its
 * trigger, with no cooldown.
 */
using UnityEngine;

public class buzinada : MonoBehaviour {
	public AudioClip buzina;

	// Use this for initialization
	void Start () {
	}
	
	void OnTriggerEnter (Collider other) {
		if(other.CompareTag("Player") || other.CompareTag("Enemy")){
			GetComponent<AudioSource> ().PlayOneShot (buzina);
		}
	}
}
