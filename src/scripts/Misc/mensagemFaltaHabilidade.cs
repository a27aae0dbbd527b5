/*
 * Shows mensagemHabilidade while a "Player"-tagged collider is inside this trigger and hides it on
 * exit, without checking any skill or item.
 */
using UnityEngine;

public class mensagemFaltaHabilidade : MonoBehaviour {

    public GameObject mensagemHabilidade;

	void OnTriggerEnter(Collider other)
	{
		if(other.tag == "Player")
		{
            mensagemHabilidade.SetActive(true);
		}
	}

	void OnTriggerExit(Collider other)
	{
		if(other.tag == "Player")
		{
            mensagemHabilidade.SetActive(false);
		}
	}
}
