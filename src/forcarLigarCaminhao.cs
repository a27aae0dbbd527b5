/*
 * Stores the string "true" under the monsterTruck preference when the scene starts.
 */
using UnityEngine;

public class forcarLigarCaminhao : MonoBehaviour {

	// Use this for initialization
	void Start () {
		PlayerPrefs.SetString ("monsterTruck", "true");
		PlayerPrefs.SetString ("monsterTruck", "true");
	}
}
