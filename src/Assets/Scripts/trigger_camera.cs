/*
 * Shows furniture only while an object tagged MainCamera is inside this trigger, and hides it on
 * exit.
 */
using UnityEngine;

public class trigger_camera : MonoBehaviour {
	public GameObject furniture;
	private bool ligado = true;
	// Use this for initialization
	void Start () {
	
	}
	void OnTriggerEnter(Collider other){
		if (other.tag == "MainCamera") {
			furniture.SetActive (true);
		}
	}

	void OnTriggerExit(Collider other){
		if (other.tag == "MainCamera") {
			furniture.SetActive (false);
		}
	}
}
