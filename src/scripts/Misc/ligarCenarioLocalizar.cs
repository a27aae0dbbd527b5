/*
 * Shows the furniture object while a "Player"-tagged collider is inside this trigger and hides it
 * when that collider exits.
 */
using UnityEngine;

public class ligarCenarioLocalizar : MonoBehaviour {

	public GameObject furniture;

	public string localizacaoMapa;

	void OnTriggerEnter(Collider other)
	{
		if(other.tag == "Player")
		{
			furniture.SetActive(true);
		}
	}

	void OnTriggerExit(Collider other)
	{
		if(other.tag == "Player")
		{
			furniture.SetActive(false);
		}
	}
}
