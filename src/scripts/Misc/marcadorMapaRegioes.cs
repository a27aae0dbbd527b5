/*
 * When a collider tagged "marcador" enters, stores this region's two strings under the PlayerPrefs
 * keys "localizacaoMaster" and "localizacao"; the last region entered overwrites earlier values.
 */
using UnityEngine;

public class marcadorMapaRegioes : MonoBehaviour {

	public string localizacaoMapaMaster;
	public string localizacaoMapa;

	void OnTriggerEnter(Collider other)
	{
		if(other.tag == "marcador")
		{
			PlayerPrefs.SetString("localizacaoMaster", localizacaoMapaMaster);
            PlayerPrefs.SetString("localizacao", localizacaoMapa);
		}
	}
}
