/*
 * Counts down a time limit shown in the horas and minutos labels. Every second, adicionarMinutos
 * takes one from min, and when min drops below 0 it wraps to 59 and adicionarHoras takes away one
 * hour. If hora would go below 0, it stays at 0, gerenciador.gameOver is called and the erro clip
 * plays. For example, hora 1 and min 0 tick over to hora 0 and min 59.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class contadortempo : MonoBehaviour {

	public int min = 60; //Minutos
	public int hora;//Horas
	private int dia;//Dias
	public float exposureSky =0.8f;

	public Text minutos;
	public Text horas;
	public Text dias;

	float grausAnterior;

	public inputsArgolas gerenciador;

	public AudioClip erro;


	// Use this for initialization
	void Start () {
		horas.text = hora.ToString("00");
		InvokeRepeating("adicionarMinutos", 1.0f,1.0f);

	}

	void adicionarMinutos()
	{

		min --;
		if(min < 0)
		{
			min= 59;
			adicionarHoras();
		}
		minutos.text = min.ToString("00");
	}

	void adicionarHoras()
	{
		hora --;
		if(hora < 0){
			hora = 0;
			gerenciador.gameOver();
			GetComponent<AudioSource> ().PlayOneShot (erro);
		}
		horas.text = hora.ToString("00");
	}


	void adicionarDias()
	{
		dia ++;
		if (dia > 99)
		{
			dia = 0;
		}
		dias.text = dia.ToString("00");	
	}

}
