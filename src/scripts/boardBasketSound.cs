/*
 * Plays som on the entering ball's own AudioSource when a ball-tagged collider enters.
 */
using UnityEngine;

public class boardBasketSound : MonoBehaviour {
	public AudioClip som;
		void OnTriggerEnter(Collider other){

			if(other.CompareTag("ball")){
				other.GetComponent<AudioSource>().PlayOneShot(som);
			}
		}
}
