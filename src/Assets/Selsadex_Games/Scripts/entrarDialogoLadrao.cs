/*
 * Runs a scripted conversation when the Player enters this trigger. iniciarDialogo hides the HUD,
 * minimap and other UI and fades out the ambient music. After 2 s it switches to the dialog camera
 * and canvasladrao, and a second later it starts this object's own audio and dialogo. Each left
 * click, gated by podeNext, calls next, which advances indice and shows one localized line through
 * the acionarBalao methods. Step 9 calls fimDepapo, whose sairLoja restores gameplay, advances the
 * mission and destroys this object.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using Lean.Localization;

public class entrarDialogoLadrao : MonoBehaviour
{
   
    public GameObject fadein;
    public GameObject UIgame;
	public GameObject john;
	public GameObject gameControler;
	public GameObject cameraJohn;
	public GameObject cameraDialogo;
	public AudioSource musicaAmbiente;
    public GameObject avatarJohn;
	public GameObject avatarDr;
	public GameObject avatarLadraoMorrendo;
	public GameObject dialogoJohn;
	public GameObject dialogoDr;
	public GameObject nextJohn;
	public GameObject nextDr;
	public AudioClip nextAudio;
	public AudioClip mordida;
    public GameObject UIloja;
    public GameObject canvasDialogo;
    AudioSource musicaloja;
	public GameObject missoesUIhud;
	public GameObject canvasladrao;
	public Text johnText;
	public Text drText;
    public GameObject gerenciadorMissoes;
    public GameObject colliderConversarLoja;
	/// <summary>
	/// Dialog step. dialogo shows step 1, and next increments before switching, so the first click
	/// shows step 2.
	/// </summary>
	int indice = 1;
	/// <summary>
	/// Click gate that is false until the first line is shown. It is cleared on each accepted click
	/// and set back 0.3 s later by voltarPodenext.
	/// </summary>
	bool podeNext = false;
	public GameObject miniMap;
	public GameObject canvasDinamico;
    public gerenciadorMapaMenu mapaMenu;

    // Start is called before the first frame update
    void Start()
    {
    }

    void OnTriggerEnter(Collider other) {
		if(other.CompareTag("Player")) {
			StartCoroutine(iniciarDialogo());
		}
		
	}
	/// <summary>
	/// Because podeNext is cleared before next runs, any click within 0.3 s of the last accepted
	/// one is ignored.
	/// </summary>
	void Update() {
		if(Input.GetMouseButtonDown(0)) {
			if(podeNext){
				podeNext = false;	
				next();
				StartCoroutine(voltarPodenext()); 
			}
		}
	}

	IEnumerator iniciarDialogo() {
        // Turning off this object's BoxCollider keeps a second trigger entry from starting the
        // dialog again.
        GetComponent<BoxCollider>().enabled = false;
        mapaMenu.enabled = false;
        miniMap.SetActive(false);
        canvasDinamico.SetActive(false);
        colliderConversarLoja.SetActive(false);
		UIgame.SetActive(false);
		missoesUIhud.SetActive(false);
		Instantiate (fadein, transform.position, transform.rotation);
		StartCoroutine(fadeAudio(musicaAmbiente));
		yield return new WaitForSeconds (2f);
		canvasladrao.SetActive(true);
		john.SetActive(false);
		gameControler.SetActive(false);
		cameraJohn.SetActive(false);
		cameraDialogo.SetActive(true);
	    yield return new WaitForSeconds (1f);
		GetComponent<AudioSource>().Play();
	    StartCoroutine(dialogo());
    }

	/// <summary>
	/// Lowers the volume linearly, by startVolume/fadeTime per second, so it reaches zero in about
	/// 0.5 s from any start volume. For example, volume 1.0 at 60 fps drops about 0.033 per frame,
	/// which takes roughly 30 frames. A start volume of zero skips the loop.
	/// </summary>
	public IEnumerator fadeAudio (AudioSource tocador) {
        float startVolume = tocador.GetComponent<AudioSource>().volume;
        float fadeTime = 0.5f;
         while (tocador.GetComponent<AudioSource>().volume > 0) {
             tocador.GetComponent<AudioSource>().volume -= startVolume * Time.deltaTime / fadeTime;
             yield return null;
         }
         // Stopping the source and then restoring the original volume leaves it ready to play at
         // its normal level next time.
         tocador.GetComponent<AudioSource>().Stop();
         tocador.GetComponent<AudioSource>().volume = startVolume;
     }

	IEnumerator dialogo() {
        Cursor.visible = true;
       yield return new WaitForSeconds (1f); //esperar animação
       acionarBalaoJohn("Dialogo.19");
       podeNext = true;
       yield return new WaitForSeconds (1f);
		
    }
 
	public void next() {
	
		print("tocou");
		indice += 1;
		// Even steps are Dr lines and odd steps are John lines, with step 7 using the
		// avatarLadraoMorrendo variant. Steps above 9 match no case and change nothing.
		switch(indice) {
			case 2:
			acionarBalaoDr("Dialogo.20");
			break;

			case 3:
			acionarBalaoJohn("Dialogo.21");
			break;

			case 4:
			acionarBalaoDr("Dialogo.22");
			break;

			case 5:
			acionarBalaoJohn("Dialogo.23");
			break;

			case 6:
			acionarBalaoDr("Dialogo.24");
			break;

			case 7:
			acionarBalaoJohn2("Dialogo.25");
			break;

			case 8:
			acionarBalaoJohn("Dialogo.26");
			break;

			case 9:
			fimDepapo();
			break;
		}

	
	}	
    


  public void acionarBalaoJohn (string frase) {
		GetComponent<AudioSource>().PlayOneShot ( nextAudio );
		
		avatarLadraoMorrendo.SetActive (false);
		avatarDr.SetActive (false);
		dialogoDr.SetActive (false); 
		nextDr.SetActive (false);
		drText.text = string.Empty;
		//john speaking
		avatarJohn.SetActive(true);
		dialogoJohn.SetActive(true);
		nextJohn.SetActive(true);
		johnText.text = LeanLocalization.GetTranslation(frase).Text;
	}

	/// <summary>
	/// Shows avatarLadraoMorrendo but never hides avatarJohn itself; in the sequence, the step-6 Dr
	/// line has already hidden it.
	/// </summary>
	public void acionarBalaoJohn2 (string frase) {
		
		GetComponent<AudioSource>().PlayOneShot ( nextAudio );
		avatarDr.SetActive (false);
		dialogoDr.SetActive (false); 
		nextDr.SetActive (false);
		drText.text = string.Empty;
		avatarLadraoMorrendo.SetActive (true);
		//john speaking
        	
		dialogoJohn.SetActive(true);
		nextJohn.SetActive(true);
        johnText.text = LeanLocalization.GetTranslation(frase).Text;
	}
	public void acionarBalaoDr (string frase) {
		GetComponent<AudioSource>().PlayOneShot ( nextAudio );
		avatarLadraoMorrendo.SetActive (false);
		avatarJohn.SetActive (false);
		dialogoJohn.SetActive (false);
		nextJohn.SetActive (false);
		johnText.text = string.Empty;
		//dr speaking
	    drText.text = LeanLocalization.GetTranslation(frase).Text;
		avatarDr.SetActive(true);
		dialogoDr.SetActive(true);
		nextDr.SetActive(true);
	}

	/// <summary>
	/// Clears both speakers and the dialog canvas, then leaves through sairLoja, the same exit that
	/// botaosair starts.
	/// </summary>
	void fimDepapo () {
		GetComponent<AudioSource>().PlayOneShot ( nextAudio );
		avatarJohn.SetActive (false);
		dialogoJohn.SetActive (false);
		nextJohn.SetActive (false);
		johnText.text = string.Empty;
		avatarDr.SetActive (false);
		dialogoDr.SetActive (false); 
		nextDr.SetActive (false);
		drText.text = string.Empty;
		canvasDialogo.SetActive(false);
		GetComponent<BoxCollider>().enabled = false;
        
      
		StartCoroutine(sairLoja());
	}
    public void botaosair()
    {
        StartCoroutine(sairLoja());
    }
	public IEnumerator sairLoja() {   
		Instantiate (fadein, transform.position, transform.rotation);

		GetComponent<AudioSource>().PlayOneShot ( nextAudio );
        // musicaloja is this object's own AudioSource, the one started when the dialog opened. Its
        // fade ends well within the 2 s wait, before Destroy stops this component's coroutines.
        musicaloja = GetComponent<AudioSource>();
		    StartCoroutine(fadeAudio(musicaloja));
		    yield return new WaitForSeconds (2f);
		        UIgame.SetActive(true);
		        john.SetActive(true);
		        gameControler.SetActive(true);
		        cameraJohn.SetActive(true);
		        cameraDialogo.SetActive(false);
				missoesUIhud.SetActive(true);
				colliderConversarLoja.SetActive(true);
				musicaAmbiente.GetComponent<AudioSource>().Play();
		// Requires a gerenciadorMissoes component on that object, and is reached once because this
		// object is destroyed right after.
		this.gerenciadorMissoes.GetComponent<gerenciadorMissoes>().proximaMissao();
        Cursor.visible = false;
		canvasladrao.SetActive(false);
        miniMap.SetActive(true);
        canvasDinamico.SetActive(true);
        mapaMenu.enabled = true;
        Destroy(this.gameObject);


	}
	IEnumerator voltarPodenext() {
		yield return new WaitForSeconds (0.3f);
		podeNext = true;
	}
}
