/*
 * Switches a props-tagged object's Rigidbody off kinematic on contact, so physics can move it.
 */
using UnityEngine;

public class colisaopropsSimples : MonoBehaviour {
	void OnTriggerEnter(Collider other){
		if(other.CompareTag("props")){
			other.GetComponent<Rigidbody>().isKinematic = false;
		}
	}
}
