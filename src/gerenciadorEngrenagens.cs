/*
 * Counts gears and shows the count over three after each addition. The mission manager is asked
 * for the next mission only when the count equals three, so further calls do not repeat it.
 */
using UnityEngine;
using UnityEngine.UI;

public class gerenciadorEngrenagens : MonoBehaviour {
	int engrenagens=0;
	public GameObject gerenciadorMissao;
	public Text contadorEngrenagensTexto;
	// Use this for initialization
	void Start () {
		
	}
	public void adicionarEngrenagens(){
		engrenagens ++;
		contadorEngrenagensTexto.text = engrenagens.ToString()+"/3";
		if(engrenagens==3){
			gerenciadorMissao.GetComponent<gerenciadorMissoes>().proximaMissao();
		}
	}
}
