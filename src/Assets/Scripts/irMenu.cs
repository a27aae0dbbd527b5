/*
 * Waits five seconds after start, then loads the "menu" scene synchronously.
 */
using UnityEngine;
using System.Collections;

public class irMenu : MonoBehaviour {

	void Start ()
	{
		StartCoroutine (proximaCena ());
	}
	
	IEnumerator proximaCena()
	{
		yield return new WaitForSeconds (5f);
		Application.LoadLevel ("menu");
	}
}
