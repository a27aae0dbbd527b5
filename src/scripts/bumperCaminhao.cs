/*
 * Replaces what enters this trigger. A Vehicle-tagged object becomes carroDestruido, and an Enemy
 * or zumbi becomes corpo. Each replacement is spawned at the victim's position and rotation, then
 * the victim is destroyed.
 */
using UnityEngine;

public class bumperCaminhao : MonoBehaviour {
	public GameObject carroDestruido;
	public GameObject corpo;

	// Use this for initialization
	void Start () {
	
	}
	
	void OnTriggerEnter (Collider other) {
		if(other.CompareTag("Vehicle")){
			Instantiate(carroDestruido, other.gameObject.transform.position, other.gameObject.transform.rotation);
			Destroy(other.gameObject);
		}

		if(other.CompareTag("Enemy") || other.CompareTag("zumbi")){
			Instantiate(corpo, other.gameObject.transform.position, other.gameObject.transform.rotation);
			Destroy(other.gameObject);
		}
	}
}
