using UnityEngine;

public class apagarMensagemBike : MonoBehaviour {
	GameObject texto, texto2;
	
	void Start () {
		texto = GameObject.Find("zumbinovo/Canvas textos dinamicos ligado/textos de interações ligado/texto de ações - andar bicicleta");
		texto.SetActive(false);

		texto2 = GameObject.Find("zumbinovo/Canvas textos dinamicos ligado/textos de interações ligado/texto interaçao - habilidade generica");
		texto2.SetActive(false);
		
	}
	
}
