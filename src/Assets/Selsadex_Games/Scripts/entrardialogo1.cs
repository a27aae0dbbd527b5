/*
 * Runs the opening conversation when the Player enters this trigger and ends in a shop screen.
 * iniciarDialogo hides the HUD, minimap, zumbiZumbizando and other UI, fades out the ambient
 * music, then switches to the dialog camera and canvas and starts dialogo. Left clicks call next,
 * which steps indice through 14 localized lines, with extra effects at steps 10, 13 and 14.
 * fimDepapo grants skill points and opens the shop. sairLoja runs only from botaosair; it restores
 * gameplay, advances the mission and destroys this object.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using Lean.Localization;

public class entrardialogo1 : MonoBehaviour
{
    
    public GameObject canvasLoja;
    public GameObject fadein;
    public GameObject UIgame;
	public GameObject john;
	public GameObject gameControler;
	public GameObject cameraJohn;
	public GameObject cameraDialogo;
	public AudioSource musicaAmbiente;
    public GameObject avatarJohn;
	public GameObject avatarDr;
	public GameObject avatarDrCerebro;
	public GameObject avatarJohnComendo;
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
	/// Checked in both Update and next. It is cleared on each accepted click and set back 0.4 s
	/// later by voltarPodenext.
	/// </summary>
	bool podeNext = false;
	public GameObject miniMap;
	public GameObject canvasDinamico;
	public GameObject mapa;
	public GameObject zumbiZumbizando;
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
	void Update() {
		if(Input.GetMouseButtonDown(0)) {
			if(podeNext){
				next();
			}
		}
	}

	IEnumerator iniciarDialogo() {
        // Turning off this object's BoxCollider keeps a second trigger entry from starting the
        // dialog again.
        GetComponent<BoxCollider>().enabled = false;
        mapaMenu.enabled = false;
        zumbiZumbizando.SetActive(false);
		miniMap.SetActive(false);
        canvasDinamico.SetActive(false);
        colliderConversarLoja.SetActive(false);
		UIgame.SetActive(false);
		missoesUIhud.SetActive(false);
        Instantiate (fadein, transform.position, transform.rotation);
		StartCoroutine(fadeAudio(musicaAmbiente));
		yield return new WaitForSeconds (2f);
		canvasDialogo.SetActive(true);
		john.SetActive(false);
		cameraJohn.SetActive(false);
		cameraDialogo.SetActive(true);
	    yield return new WaitForSeconds (1f);
		GetComponent<AudioSource>().Play();
	    StartCoroutine(dialogo());
    }

	/// <summary>
	/// Lowers the volume by startVolume/fadeTime per second, so it reaches zero in about 0.5 s. It
	/// then stops the source and restores the original volume; a start volume of zero skips the
	/// loop.
	/// </summary>
	public IEnumerator fadeAudio (AudioSource tocador) {
        float startVolume = tocador.GetComponent<AudioSource>().volume;
        float fadeTime = 0.5f;
         while (tocador.GetComponent<AudioSource>().volume > 0) {
             tocador.GetComponent<AudioSource>().volume -= startVolume * Time.deltaTime / fadeTime;
             yield return null;
         }
         tocador.GetComponent<AudioSource>().Stop();
         tocador.GetComponent<AudioSource>().volume = startVolume;
     }

	IEnumerator dialogo() {
        Cursor.visible = true;
       yield return new WaitForSeconds (1f); //esperar animação
       acionarBalaoJohn("Dialogo.1");
       podeNext = true;
       yield return new WaitForSeconds (1f);
		
    }
 
	public void next() {
		if(podeNext){
			podeNext = false;	
			indice += 1;
			// Steps alternate between Dr (even) and John (odd), with the brain variants at 8 and
			// 10. Steps past 14 match no case and change nothing.
			switch(indice) {
				case 2:
				acionarBalaoDr("Dialogo.2");
				break;

				case 3:
				acionarBalaoJohn("Dialogo.3");
				break;

				case 4:
				acionarBalaoDr("Dialogo.4");
				break;

				case 5:
				acionarBalaoJohn("Dialogo.5");
				break;

				case 6:
				acionarBalaoDr("Dialogo.6");
				break;

				case 7:
				acionarBalaoJohn("Dialogo.7");
				break;

				case 8:
				acionarBalaoDrCerebro("Dialogo.8");
				break;

				case 9:
				acionarBalaoJohn("Dialogo.9");
				break;

				case 10:
				acionarBalaoJohnCerebro("Dialogo.10");
				// The mordida clip plays on top of the nextAudio click already played by
				// acionarBalaoJohnCerebro.
				GetComponent<AudioSource>().PlayOneShot ( mordida );
				break;

				case 11:
				acionarBalaoDr("Dialogo.11");
				break;

				case 12:
				acionarBalaoJohn("Dialogo.12");
				break;

				case 13:
				acionarBalaoDr("Dialogo.13");
				// The map stays visible during the step-13 line and is hidden again at step 14.
				mapa.SetActive(true);
				break;

				case 14:
				mapa.SetActive(false);
				fimDepapo();
				break;
			} 
			// Started even after step 14, so later clicks still reach next, where indice keeps
			// growing with no effect.
			StartCoroutine("voltarPodenext"); 
		}
	}	
    


  /// <summary>
  /// Hides avatarDr and avatarDrCerebro but not avatarJohnComendo. By step 12, the step-11 Dr line
  /// has already hidden it.
  /// </summary>
  public void acionarBalaoJohn (string frase) {
		GetComponent<AudioSource>().PlayOneShot ( nextAudio );
		avatarDr.SetActive (false);
		avatarDrCerebro.SetActive (false);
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
	/// Shows avatarJohnComendo in place of avatarJohn, and the following step-11 Dr line turns it
	/// off again.
	/// </summary>
	public void acionarBalaoJohnCerebro (string frase) {
		
		GetComponent<AudioSource>().PlayOneShot ( nextAudio );
		avatarDr.SetActive (false);
		avatarDrCerebro.SetActive (false);
		avatarJohn.SetActive (false);
		dialogoDr.SetActive (false); 
		nextDr.SetActive (false);
		drText.text = string.Empty;
		avatarJohnComendo.SetActive (true);
		//john speaking
        	
		dialogoJohn.SetActive(true);
		nextJohn.SetActive(true);
        johnText.text = LeanLocalization.GetTranslation(frase).Text;
	}
	public void acionarBalaoDr (string frase) {
		GetComponent<AudioSource>().PlayOneShot ( nextAudio );
		avatarJohn.SetActive (false);
		avatarJohnComendo.SetActive (false);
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
	/// Like acionarBalaoDr but shows avatarDrCerebro. acionarBalaoDr never hides it, so the step-9
	/// John line does that before the next Dr line.
	/// </summary>
	public void acionarBalaoDrCerebro (string frase) {
		GetComponent<AudioSource>().PlayOneShot ( nextAudio );
		avatarJohn.SetActive (false);
		dialogoJohn.SetActive (false);
		avatarJohnComendo.SetActive (false);
		nextJohn.SetActive (false);
		johnText.text = string.Empty;
		//dr speaking
	    drText.text = LeanLocalization.GetTranslation(frase).Text;
		avatarDrCerebro.SetActive(true);
		dialogoDr.SetActive(true);
		nextDr.SetActive(true);
	}



	/// <summary>
	/// Runs once, at step 14, since indice only grows. It needs Invector's current player to carry
	/// a GerenciadorDeHabilidades, which receives 100 points under SKILL_MOVIMENTACAO_KEY.
	/// </summary>
	void fimDepapo () {
		GerenciadorDeHabilidades skillsManager = Invector.vGameController.instance.currentPlayer.GetComponent<GerenciadorDeHabilidades>();
        skillsManager.DarPontos(GerenciadorDeHabilidades.SKILL_MOVIMENTACAO_KEY, 100f);
		GetComponent<AudioSource>().PlayOneShot ( nextAudio );
		avatarJohn.SetActive (false);
		dialogoJohn.SetActive (false);
		nextJohn.SetActive (false);
		johnText.text = string.Empty;
		avatarDr.SetActive (false);
		dialogoDr.SetActive (false); 
		nextDr.SetActive (false);
		drText.text = string.Empty;
        // The conversation ends in the shop UI without leaving; sairLoja waits for botaosair.
        canvasLoja.SetActive(true);
        UIloja.SetActive(true);
		canvasDialogo.SetActive(false);
		GetComponent<BoxCollider>().enabled = false;
	}
    public void botaosair()
    {
        StartCoroutine(sairLoja());
    }
	public IEnumerator sairLoja() {   
		Instantiate (fadein, transform.position, transform.rotation);

		GetComponent<AudioSource>().PlayOneShot ( nextAudio );
            // The shop UI is hidden at once, but the gameplay objects return only after the 2 s
            // wait.
            UIloja.SetActive(false);
            canvasLoja.SetActive(false);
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
		this.gerenciadorMissoes.GetComponent<gerenciadorMissoes>().proximaMissao();
        Cursor.visible = false;
        miniMap.SetActive(true);
        canvasDinamico.SetActive(true);
        mapaMenu.enabled = true;
        // Destroying this object ends the sequence, and the roughly 0.5 s fade of musicaloja
        // finishes before it.
        Destroy(this.gameObject);
	}
	IEnumerator voltarPodenext() {
		yield return new WaitForSeconds (0.4f);
		podeNext = true;
	}
}
