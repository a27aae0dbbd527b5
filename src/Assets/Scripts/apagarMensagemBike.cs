/*
 * At start, finds two interaction text objects by their full hierarchy path and hides them. Find
 * returns null when a path does not match an active object, and SetActive on null would throw.
 */
using UnityEngine;

public class apagarMensagemBike : MonoBehaviour {
	GameObject textoBicicleta, textoHabilidade;
	
	void Start () {
		textoBicicleta = GameObject.Find("zumbinovo/Canvas textos dinamicos ligado/textos de interações ligado/texto de ações - andar bicicleta");
		textoBicicleta.SetActive(false);

		textoHabilidade = GameObject.Find("zumbinovo/Canvas textos dinamicos ligado/textos de interações ligado/texto interaçao - habilidade generica");
		textoHabilidade.SetActive(false);
		
	}
	
}
