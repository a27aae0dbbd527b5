/*
 * If PlayerPrefs stores "true" under nomeConstrucao, swaps the ruined object for the built one and
 * removes this checker.
 */
using UnityEngine;

public class jaConstruiu : MonoBehaviour {


	public string nomeConstrucao;
	public GameObject construido;
	public GameObject destruido;


	void Start ()
	{
		if (PlayerPrefs.GetString (nomeConstrucao) == "true") 
		{

			Destroy(destruido);
			construido.SetActive(true);
			Destroy(this.gameObject);
		}
	}
}
