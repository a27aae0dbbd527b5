/*
 * Plays a mission-change sequence at start: it blocks the pause menu, shows a mission-complete
 * banner, then opens a journal with the cursor visible. When fecharJornal is called, it re-enables
 * pausing, shows the new objective and the new-mission banner, then reveals riscado and disables
 * this component.
 */
using UnityEngine;
using System.Collections;

public class missaoAtual : MonoBehaviour {

	public GameObject riscado;


	public AudioClip missaoConcluidaAudio;
	public AudioClip novaMissaoAudio;

	public GameObject missaocumpridaUI;

	public GameObject novaMissaoUI;

	public GameObject novoObjetivo;

	public GameObject canvasJornal;

	public gerenciadorMapaMenu pauseMenu;
		// Use this for initialization
	void Start () {
	
		StartCoroutine (novaMissao ());
	
	}
	
	IEnumerator novaMissao()
	{
		pauseMenu.impedirPause (true);
		pauseMenu.enabled = false;
		yield return new WaitForSeconds (1);
		missaocumpridaUI.SetActive (true);
		this.GetComponent<AudioSource> ().PlayOneShot (missaoConcluidaAudio);
		yield return new WaitForSeconds (1.5f);
		missaocumpridaUI.SetActive (false);
		yield return new WaitForSeconds (1);
		this.GetComponent<AudioSource> ().PlayOneShot (novaMissaoAudio);
		canvasJornal.SetActive (true);
		Cursor.visible = true;
	}

	public void fecharJornal()
	{
	
		pauseMenu.enabled = true;
		pauseMenu.impedirPause (false);
		Cursor.visible = false;
		canvasJornal.SetActive (false);
		GetComponent<AudioSource> ().Play ();
		StartCoroutine ("tempoJornal");
	}

	IEnumerator tempoJornal()
	{
		yield return new WaitForSeconds (1);
		novoObjetivo.SetActive(true);
		novaMissaoUI.SetActive (true);
		this.GetComponent<AudioSource> ().PlayOneShot (novaMissaoAudio);
		yield return new WaitForSeconds (1.5f);
		novaMissaoUI.SetActive (false);
		riscado.SetActive (true);
		Cursor.visible = false;
		// Disabling the component ends the sequence, and Start does not run again if it is
		// re-enabled.
		this.GetComponent<missaoAtual> ().enabled = false;
	}

 
}
