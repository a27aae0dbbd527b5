/*
 * Counts kills, showing the total over the qtdjusticeiros text and playing the success clip each
 * time. Only when the count equals qtdMortosNecessarios does the dialogue appear, nine seconds
 * later.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class gerenciadorJusticeiros : MonoBehaviour {
	public Text contador;
	int cont=0;
	public string qtdjusticeiros;
	public int qtdMortosNecessarios;
	public GameObject dialogo;
	public AudioClip somSucesso;
	// Use this for initialization
	void Start () {
		
	}	
	public void contarMortos(){
		cont +=1;
		contador.text = cont.ToString ()+ "/"+ qtdjusticeiros;
		GetComponent<AudioSource> ().PlayOneShot (somSucesso);
		if(cont==qtdMortosNecessarios){
			StartCoroutine ("passarMissao");
		}
	}
	IEnumerator passarMissao(){
		yield return new WaitForSeconds (9f);
		dialogo.SetActive (true);
	}
}
