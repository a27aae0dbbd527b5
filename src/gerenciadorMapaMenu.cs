/*
 * Runs the pause menu, the map toggle and saving for the gameplay scene. Escape flips the paused
 * flag, stopping or resuming time and swapping the pause canvas with the HUD and minimap. M opens
 * and closes the map with depth of field on. mapaBool blocks Escape while the map is open, and
 * paused blocks M. The cavaloPause preference decides whether pausing also disables the character
 * controller and the car camera.
 */
using UnityEngine;
using System.Collections;
using Invector.CharacterController;
using UnityStandardAssets;
using UnityStandardAssets.CinematicEffects;
using UnityEngine.UI;

public class gerenciadorMapaMenu : MonoBehaviour {
	public GameObject canvasMapa,mapa,john;
	public Camera johnCamera;
	DepthOfField dof;
	public DepthOfField dofBike;
	public GameObject hudPrincipal,hudMissoes;
	public AudioClip select;
	/// <summary>
	/// Zero means the next M press opens the map; liberarToque raises it to 1 after opening, so the
	/// following press closes it.
	/// </summary>
	int cliques = 0;
	/// <summary>
	/// Cleared on each M press and restored by liberarToque or desligarMapa, so M is ignored for
	/// 0.3 seconds after the map opens.
	/// </summary>
	bool pode = true;
	public vThirdPersonController controleJohn;
	public GameObject cavalo;
	bool paused = false;
	public GameObject canvasPaused, hudDinamicos, miniMap;
	public GameObject hudConquistas;
	public PlayerCamera carroCamera;
	public GameObject	uiSalvando , uiSalvou;
	public verificarConquistas verificadorConquistas;
	/// <summary>
	/// While true, Escape is ignored; opening the map sets it, closing clears it, and impedirPause
	/// lets other scripts set it.
	/// </summary>
	bool mapaBool = false;
	public GameObject hudAudio;

	// Use this for initialization
	void Start () {
		// Resetting cavaloPause to "false" makes the Escape handler start on the branch that also
		// toggles controleJohn and the car camera.
		PlayerPrefs.SetString ("cavaloPause", "false");
		PlayerPrefs.SetString ("entrouCarro", "false");
		PlayerPrefs.SetString ("entrouBike", "false");
	}

	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown (KeyCode.Escape) && mapaBool == false) {
			// Both checks read paused before it is flipped below, so a single press runs exactly
			// one of the resume and pause blocks.
			if (paused == true) {
				Cursor.visible = false;
				if (PlayerPrefs.GetString ("cavaloPause") == "true") {
					dof = johnCamera.GetComponent<DepthOfField> ();
					dof.enabled = false;
					dofBike.enabled = false;
					Time.timeScale = 1f;
					canvasPaused.SetActive (false);
					hudPrincipal.SetActive(true);
					hudMissoes.SetActive (true);
					hudDinamicos.SetActive (true);
					miniMap.SetActive (true);
				} else {
					dof = johnCamera.GetComponent<DepthOfField> ();
					dof.enabled = false;
					dofBike.enabled = false;
					Time.timeScale = 1f;
					controleJohn.enabled = true;
					canvasPaused.SetActive (false);
					hudPrincipal.SetActive(true);
					hudMissoes.SetActive (true);
					hudDinamicos.SetActive (true);
					miniMap.SetActive (true);
					// Resuming re-enables the car camera and calls its Start again; the
					// cavaloPause branch leaves the camera and controleJohn untouched.
					carroCamera.enabled = true;
					carroCamera.Start ();
				}
				hudConquistas.SetActive (false);
				hudAudio.SetActive (false);
				Cursor.visible = false;
			}
			if (paused == false) {
				Cursor.visible = true;
				if (PlayerPrefs.GetString ("cavaloPause") == "true") {
					Time.timeScale = 0f;
					canvasPaused.SetActive (true);
					dof = johnCamera.GetComponent<DepthOfField> ();
					dof.enabled = true;
					dofBike.enabled = true;
					hudPrincipal.SetActive(false);
					hudMissoes.SetActive (false);
					hudDinamicos.SetActive (false);
					miniMap.SetActive (false);
				} else {
					Time.timeScale = 0f;
					carroCamera.enabled = false;
					controleJohn.enabled = false;
					canvasPaused.SetActive (true);
					dof = johnCamera.GetComponent<DepthOfField> ();
					dof.enabled = true;
					dofBike.enabled = true;
					hudPrincipal.SetActive(false);
					hudMissoes.SetActive (false);
					hudDinamicos.SetActive (false);
					miniMap.SetActive (false);
				}
			}
			paused = !paused;
		}
		if (Input.GetKeyDown ("m") && pode && paused==false) {
			pode = false;
			mapaBool = true;
			if (cliques == 0) {
				ligarMapa ();
			}
			if (cliques >= 1) {
				desligarMapa ();
			}
		}
	}
	IEnumerator trocarPause(){
		yield return new WaitForSeconds (.5f);
		paused = true;
	}
	public void impedirPause(bool status){
		mapaBool = status;
	}
	public void quitGame(){
		Application.Quit ();
	}
	public void Menu(){
		// timeScale keeps its value across scene loads, so it is restored to 1 before loading the
		// menu.
		Time.timeScale = 1f;
		Cursor.visible = false;
		Application.LoadLevel ("menu");
	}
	void ligarMapa(){
		GetComponent<AudioSource> ().PlayOneShot (select);
		Cursor.visible = true;
		dof = johnCamera.GetComponent<DepthOfField>();
		dof.enabled = true;
		dofBike.enabled = true;
		hudPrincipal.SetActive(false);
		hudMissoes.SetActive (false);
		canvasMapa.SetActive (true);
		mapa.SetActive (true);
		mapa.GetComponent<scriptMapa> ().iniciarMapa ();
		StartCoroutine (liberarToque ());
	}
	public void desligarMapa(){
		GetComponent<AudioSource> ().PlayOneShot (select);
		Cursor.visible = false;
		dof = johnCamera.GetComponent<DepthOfField>();
		dof.enabled = false;
		dofBike.enabled = false;
		hudPrincipal.SetActive(true);
		hudMissoes.SetActive (true);
		mapa.SetActive (false);
		canvasMapa.SetActive (false);
		pode = true;
		cliques = 0;
		mapaBool = false;
	}
	IEnumerator liberarToque(){
		yield return new WaitForSeconds (.3f);
		pode = true;
		cliques++;
	}
	public void salvarJogo(){
		// tempoSalvar waits in scaled time, so time must run for its two seconds of messages;
		// afterward it freezes time again only if the game is still paused.
		Time.timeScale = 1f;
		PersistenceManager.instance.Save ();
		StartCoroutine (tempoSalvar ());
	}
	IEnumerator tempoSalvar(){
		uiSalvando.SetActive (true);
		yield return new WaitForSeconds (1f);
		uiSalvando.SetActive (false);
		uiSalvou.SetActive (true);
		yield return new WaitForSeconds (1f);
		uiSalvou.SetActive (false);
		if (paused) {
			Time.timeScale = 0f;
			Cursor.visible = true;
		}
	}
	public void irConquista(){
		hudConquistas.SetActive (true);
		verificadorConquistas.atualizar ();
	}
	public void sairConquista(){
		hudConquistas.SetActive (false);
	}
	public void irAudioSettings(){
		hudAudio.SetActive (true);
	}
	public void sairAudioSettings(){
		hudAudio.SetActive (false);
	}
}
