/*
 * Flickers one object ten times, off and on every 0.05 seconds, then leaves it hidden.
 */
using UnityEngine;
using System.Collections;

public class piscarObjetos : MonoBehaviour {


	public GameObject objeto;

	// Use this for initialization
	void Start () {
	
		StartCoroutine ("piscar");
	
	
	}
	
	IEnumerator piscar()
	{
	
	
		for (int i = 0; i < 10; i++)
		
		{
			yield return new WaitForSeconds (0.05f);
			objeto.SetActive (false);
			yield return new WaitForSeconds (0.05f);
			objeto.SetActive (true);
		}

		objeto.SetActive (false);
	}	
}
