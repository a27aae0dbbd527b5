/*
 * Prepares the scene for the saved game mode 0.7 seconds after Start. When the PlayerPrefs key
 * "mode" is "story", it turns on missions and their UI. When it is "simulation", it turns off
 * missions and switches on every situation group, the built bridge, sounds and the first victim,
 * while hiding the bridge trigger and logs. Any other value changes nothing.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class selecaoModosjogo : MonoBehaviour {
	//modos de Jogo
	public GameObject missoes;
	public GameObject[] cidade1;
	public GameObject[] cidade2;
	public GameObject fazenda;
	public GameObject estrada;
	public GameObject ponteTriiger;
	public GameObject ponteConstruida;
	public GameObject[] hangar;
	public GameObject[] cidadePolicial;
	public GameObject[] rodoviaPolicial;
	public GameObject[] troncos;
	public GameObject[] carros;
	public GameObject sounds;
	public GameObject primeiraVitima;
	public GameObject UImissoes;
	public GameObject UIconquistas;

	// Use this for initialization
	void  Start () {
		StartCoroutine(modosGame());
	}

	private IEnumerator modosGame(){
		yield return new WaitForSeconds(0.7f);
		if(PlayerPrefs.GetString("mode") == "story")
		{
			missoes.SetActive(true);
			UImissoes.SetActive(true);
			UIconquistas.SetActive(false);
		}
		if(PlayerPrefs.GetString("mode") == "simulation")
		{
			missoes.SetActive(false);
			ligarSituaoes(cidade1);
			ligarSituaoes(cidade2);
			fazenda.SetActive(true);
			estrada.SetActive(true);
			ponteTriiger.SetActive(false);
			ponteConstruida.SetActive(true);
			ligarSituaoes(hangar);
			ligarSituaoes(cidadePolicial);
			ligarSituaoes(rodoviaPolicial);
			desligarTroncos(troncos);
			sounds.SetActive(true);
			primeiraVitima.SetActive(true);
			UImissoes.SetActive(false);
			UIconquistas.SetActive(true);
		}
	}

	/// <summary>
	/// Activates each element in order. An empty array does nothing, and a null array or null
	/// element throws.
	/// </summary>
	public void  ligarSituaoes ( GameObject[] situacao  ){
		
		for (int i = 0; i < situacao.Length; i++) {
			situacao[i].SetActive(true);
		}
	}
	public void  desligarTroncos ( GameObject[] wood  ){

		for (int i = 0; i < wood.Length; i++) {
			wood[i].SetActive(false);
		}
	}
}
