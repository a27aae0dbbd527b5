/*
 * Runs a letter-code puzzle: up and down buttons step each Text through alfabeto, and confirmaP1
 * compares every Text with the letras entry at the same index. A full match plays the success
 * clip, blinks palavra, spawns fade, shows the dialogue and disables this object. Otherwise the
 * error clip plays.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class gerenciadorTradutorCodigos : MonoBehaviour {
	[Header("Palavra 01 strings")]
	public string[] letras;
	public int qtdAcertos;
	[Header("Palavra 01 texts")]
	public Text[] textos;
	[Header("indice letras")]
	int indiceLetra;
	[Header("alfabeto")]
	public string[]  alfabeto;
	public AudioClip clique, sucesso, erro;
	public GameObject palavra, fade, dialogo, interacao;
	// Use this for initialization
	void Start () {
		Cursor.visible = true;
	}
	public void botaoUP(Text letra){
		indiceLetra = System.Array.IndexOf (alfabeto, letra.text);
		// Stops at index 36, so alfabeto needs at least 37 entries; a letter missing from alfabeto
		// gives -1 and moves to element 0.
		if(indiceLetra<36){
			indiceLetra ++;
			letra.text = alfabeto [indiceLetra];
			GetComponent<AudioSource> ().PlayOneShot (clique);
		}
	}
	public void botaoDown(Text letra){
		indiceLetra = System.Array.IndexOf (alfabeto, letra.text);
		// Stops at element 0; a letter missing from alfabeto (-1) is left unchanged.
		if(indiceLetra>0){
			indiceLetra --;
			letra.text = alfabeto [indiceLetra];
			GetComponent<AudioSource> ().PlayOneShot (clique);
		}
	}
	public void confirmaP1(){
		qtdAcertos = 0;
		for (int a = 0; a < letras.Length; a++) {
			if(letras[a]==textos[a].text){
				qtdAcertos++;
			}
		}
		if(qtdAcertos==letras.Length){
			GetComponent<AudioSource> ().PlayOneShot (sucesso);
			StartCoroutine ("piscar");
		}
		else{
			GetComponent<AudioSource> ().PlayOneShot (erro);
		}
	}
	IEnumerator piscar(){
		interacao.SetActive (false);
		Cursor.visible = false;
		// Fifteen cycles of 0.1 s off and 0.1 s on blink the word for 3 seconds before the fade.
		for (int a = 0; a < 15; a++) {
			palavra.SetActive (false);
			yield return new	WaitForSeconds(0.1f);
			palavra.SetActive (true);
			yield return new	WaitForSeconds(0.1f);
		}
		Instantiate (fade,transform.position,transform.rotation);
		yield return new	WaitForSeconds(1.5f);
		dialogo.SetActive (true);
		gameObject.SetActive (false);
	}
	public void cancelar(){
		Cursor.visible = false;
		gameObject.SetActive(false);
	}
}
