/*
 * Turns lanterna on when the player enters and the PlayerPrefs string "lanterna" is "true"; any
 * player exit turns it off, regardless of the flag.
 */
using UnityEngine;

public class ligarLanternaOpcional : MonoBehaviour {

	public GameObject lanterna;

	void OnTriggerEnter(Collider other)
	{
		if(other.tag == "Player" && PlayerPrefs.GetString("lanterna") == "true")
		{
            lanterna.SetActive(true);
		}
	}

	void OnTriggerExit(Collider other)
	{
		if(other.tag == "Player")
		{
			lanterna.SetActive(false);
		}
	}
}
