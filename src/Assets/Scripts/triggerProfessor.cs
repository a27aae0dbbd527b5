/*
 * On the player's first contact, activates the next professor, notifies the manager and spawns the
 * replacement prefab at the professor's pose. It then removes this trigger so it fires once.
 */
using UnityEngine;

public class triggerProfessor : MonoBehaviour {

	public gerenciadorProfessor gerenProf;
	public GameObject professor, professorBomba, proximoProfessor;

	// Use this for initialization
	void Start () {
	}

	void OnTriggerEnter (Collider other) {
		if (other.CompareTag ("Player")) {
			proximoProfessor.SetActive (true);
			gerenProf.encontrei ();
			Instantiate (professorBomba, professor.transform.position, professor.transform.rotation);
			Destroy(this.gameObject);
		}
	}
}
