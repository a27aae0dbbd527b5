/*
 * Runs a save sequence started by the E key. It swaps the player object for its wardrobe version
 * and disables the pause menu. liberarSair then blurs the camera, hides the HUD and minimap, and
 * steps through the saving, saved and options panels over about 9.2 seconds (4 + 0.2 + 2 + 3).
 * continuar undoes this through liberarEntrar. Entry reopens only after liberarEntrar's 3 second
 * wait.
 */
using UnityEngine;
using System.Collections;
using UnityStandardAssets.CinematicEffects;


public class saveGameInteracao : MonoBehaviour {

	public GameObject john;
	public GameObject johnGuardaRoupa;
	bool podeSair;
	public JohnGuardaRoupa scripJohnGuardaRoupa;
	public Camera guardaCamera;
	DepthOfField dof;

	public GameObject UIsave;
	public GameObject saving;
	public GameObject gameSaved;
	public GameObject opcoes;
	public GameObject textoInteracao;

	public GameObject UIprincipal;
	public GameObject UIdinamicas;

	bool podeEntrar=true;


	public GameObject minimap;


	public gerenciadorMapaMenu pauseMenu;


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		if (Input.GetKeyDown ("e")) {
			// podeEntrar is cleared here and set again only at the end of liberarEntrar, so
			// repeated presses during a sequence start nothing new.
			if (podeEntrar) {
			podeEntrar = false;
			pauseMenu.enabled = false;
				john.SetActive (false);
				johnGuardaRoupa.SetActive (true);
				textoInteracao.SetActive (false);
				StartCoroutine ("liberarSair");
			}
		}
	
	}
	public void continuar(){
		podeSair = false;
		pauseMenu.enabled = true;
		scripJohnGuardaRoupa.acionarSair ();
		StartCoroutine ("liberarEntrar");
	}

	public void quitGame(){
		Application.Quit();

	}

	IEnumerator liberarSair(){
		yield return new WaitForSeconds (4f);
		// dof is fetched only here, so continuar must not run before this point or liberarEntrar
		// has no component to disable.
		dof = guardaCamera.GetComponent<DepthOfField> ();
		dof.enabled = true;
		UIprincipal.SetActive (false);
		UIdinamicas.SetActive (false);
		minimap.SetActive (false);
		Cursor.visible = true;
		UIsave.SetActive (true);
		yield return new WaitForSeconds (0.2f);
		saving.SetActive (true);
		yield return new WaitForSeconds (2f);
		saving.SetActive (false);
		gameSaved.SetActive (true);
		yield return new WaitForSeconds (3f);
		gameSaved.SetActive (false);
		opcoes.SetActive (true);
		podeSair = true;
	}
	IEnumerator liberarEntrar(){
		Cursor.visible = false;
		UIsave.SetActive (false);
		opcoes.SetActive (false);
		dof.enabled = false;
		UIprincipal.SetActive (true);
		UIdinamicas.SetActive (true);
		minimap.SetActive (true);
		yield return new WaitForSeconds (3f);
		textoInteracao.SetActive (true);
		podeEntrar = true;
	}
}
