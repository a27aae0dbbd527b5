/*
 * Runs a one-time, five-step conversation when the player enters this object's trigger, then hands
 * control back to gameplay and moves the mission chain on. iniciarDialogo hides the HUD, minimap
 * and player, fades out the ambient music and switches to the dialogue camera. dialogo shows the
 * first line, and each accepted next call advances indice and shows the following line through one
 * of the balloon methods. The last step calls fimDepapo, whose sairLoja coroutine restores what
 * was hidden, calls proximaMissao and destroys this object. indice and podeNext are the state
 * shared between next and voltarPodenext.
 */
using UnityEngine;
using System.Collections;
using Invector;
using Invector.vCharacterController;
using UnityEngine.UI;

public class entrarDialogo8b : MonoBehaviour
{

	public GameObject fadein;
    public GameObject UIgame;
	public GameObject john;
    public GameObject gameControler;
    public GameObject cameraJohn;
    public GameObject cameraDialogo;
    public AudioSource musicaAmbiente;
    private int indice = 1;
    /// <summary>
    /// Set false by each accepted next call and true again by voltarPodenext 0.4 s later, so calls
    /// in between are ignored.
    /// </summary>
    private bool podeNext = true;

    public GameObject avatarJohn;
    public GameObject avatarDr;

    public GameObject dialogoJohn;
    public GameObject dialogoDr;

    public GameObject nextJohn;
    public GameObject nextDr;

    public AudioClip nextAudio;
    public AudioClip mordida;

    public GameObject UIloja;
    public GameObject canvasDialogo;
    private AudioSource musicaloja;

    public GameObject missoesUIhud;
    public Text johnText;
    public Text drText;
    public GameObject gerenciadorMissoes;

    public GameObject colliderConversarLoja;
    public GameObject miniMap;
    public GameObject canvasDinamico;

    public GameObject doutorNinja;
    public gerenciadorMapaMenu mapaMenu;
    void Start()
    {

    }


    /// <summary>
    /// Only objects tagged Player start the dialogue; iniciarDialogo disables the BoxCollider on
    /// its first step, so later entries do not start it again.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            StartCoroutine(iniciarDialogo());

        }
    }

    IEnumerator iniciarDialogo()
    {
        GetComponent<BoxCollider>().enabled = false;
        mapaMenu.enabled = false;
        miniMap.SetActive(false);
        canvasDinamico.SetActive(false);
        colliderConversarLoja.SetActive(false);
        UIgame.SetActive(false);
        missoesUIhud.SetActive(false);
        // The 2-second wait below lets this fade prefab and the 0.5 s music fade run before the
        // player, gameplay controller and cameras are swapped.
        Instantiate(fadein, transform.position, transform.rotation);
        StartCoroutine(fadeAudio(musicaAmbiente));
        yield return new WaitForSeconds(2.0f);
        john.SetActive(false);
        gameControler.SetActive(false);
        cameraJohn.SetActive(false);
        cameraDialogo.SetActive(true);
        yield return new WaitForSeconds(1.0f);
        // This object's own AudioSource is the dialogue music; sairLoja later fades and stops this
        // same source.
        GetComponent<AudioSource>().Play();
        canvasDialogo.SetActive(true);
        StartCoroutine(dialogo());
        
    }

    public IEnumerator fadeAudio(AudioSource tocador)
    {

        // Each frame lowers the volume by startVolume × deltaTime / fadeTime, so it reaches zero
        // in about fadeTime seconds whatever the start level: from 0.8 at 60 fps that is about
        // 0.027 per frame, roughly 30 frames.
        float startVolume = tocador.GetComponent<AudioSource>().volume;
        float fadeTime = 0.5f;
        // Gradually fade the sound out
        while (tocador.GetComponent<AudioSource>().volume > 0)
        {
            tocador.GetComponent<AudioSource>().volume -= startVolume * Time.deltaTime / fadeTime;
            yield return null;
        }
        tocador.GetComponent<AudioSource>().Stop(); // Stop playing the source
        // Putting the volume back means a later Play on the same source starts at its earlier
        // level instead of silent.
        tocador.GetComponent<AudioSource>().volume = startVolume; // Restore the volume
    }

    IEnumerator dialogo()
    {
        // The cursor is shown for the dialogue and hidden again at the end of sairLoja.
        Cursor.visible = true;
        yield return new WaitForSeconds(1.0f);
        acionarBalaoJohn("Dialogo.51");
        yield return new WaitForSeconds(1.0f);
    }

    /// <summary>
    /// Each accepted call advances one step: 2 shows the Dr line, 3 John, 4 the ninja variant, 5
    /// John plus the rewards, 6 closes; any later call falls through to default while the exit fade
    /// runs.
    /// </summary>
    public void next()
    {
        if (podeNext)
        {
            podeNext = false;
            indice++;
            switch (indice)
            {
                case 2:
                    acionarBalaoDr("Dialogo.52");
                    break;
                case 3:
                    acionarBalaoJohn("Dialogo.53");
                    break;
                case 4:
                    // This variant hides avatarDr and shows doutorNinja but keeps the Dr text box;
                    // the next acionarBalaoJohn call turns doutorNinja off again.
                    acionarBalaoDrNinja("Dialogo.54");
                    break;

                case 5:
                    acionarBalaoJohn("Dialogo.55");
					// Persists the traduzir flag in PlayerPrefs as the string "true".
					PlayerPrefs.SetString("traduzir","true");
                    //upa skill
                    var skillsManager = vGameController.instance.currentPlayer.GetComponent<GerenciadorDeHabilidades>();
                    skillsManager.DarPontos(GerenciadorDeHabilidades.SKILL_PIANO_KEY, 100);
                    break;
                case 6:
                    fimDepapo();
                    break;

                default:
                    break;
            }
            // Started after every accepted step, including the closing one, so podeNext always
            // comes back after 0.4 s.
            StartCoroutine(voltarPodenext());
        }
    }

    /// <summary>
    /// Plays the click, clears and hides the Dr side and doutorNinja, then fills John's text from
    /// the Lean Localization key passed in frase.
    /// </summary>
    public void acionarBalaoJohn(string frase)
    {
        GetComponent<AudioSource>().PlayOneShot(nextAudio);
        avatarDr.SetActive(false);
        dialogoDr.SetActive(false);
        doutorNinja.SetActive(false);
        nextDr.SetActive(false);
        drText.text = string.Empty;
        avatarJohn.SetActive(true);
        dialogoJohn.SetActive(true);
        nextJohn.SetActive(true);
        johnText.text = Lean.Localization.LeanLocalization.GetTranslation(frase).Text;

    }

    public void acionarBalaoDr(string frase)
    {
        GetComponent<AudioSource>().PlayOneShot(nextAudio);
        avatarJohn.SetActive(false);
        dialogoJohn.SetActive(false);
        nextJohn.SetActive(false);
        johnText.text = string.Empty;
        drText.text = Lean.Localization.LeanLocalization.GetTranslation(frase).Text;
        avatarDr.SetActive(true);
        dialogoDr.SetActive(true);
        nextDr.SetActive(true);
    }
    public void acionarBalaoDrNinja(string frase)
    {
        GetComponent<AudioSource>().PlayOneShot(nextAudio);
        avatarJohn.SetActive(false);
        dialogoJohn.SetActive(false);
        nextJohn.SetActive(false);
        johnText.text = string.Empty;
        drText.text = Lean.Localization.LeanLocalization.GetTranslation(frase).Text;
        avatarDr.SetActive(false);
        doutorNinja.SetActive(true);
        dialogoDr.SetActive(true);
        nextDr.SetActive(true);
    }

    /// <summary>
    /// Hides both balloons and the dialogue canvas before the exit fade starts.
    /// </summary>
    void fimDepapo()
    {
        GetComponent<AudioSource>().PlayOneShot(nextAudio);
        avatarJohn.SetActive(false);
        dialogoJohn.SetActive(false);
        nextJohn.SetActive(false);
        johnText.text = string.Empty;
        avatarDr.SetActive(false);
        dialogoDr.SetActive(false);
        nextDr.SetActive(false);
        drText.text = string.Empty;
        canvasDialogo.SetActive(false);

        GetComponent<BoxCollider>().enabled = false;

		StartCoroutine(sairLoja());
	
    }


    /// <summary>
    /// Goes straight to the exit sequence without the balloon clearing that fimDepapo does first.
    /// </summary>
    public void botaosair() {

        StartCoroutine(sairLoja());
    }

    /// <summary>
    /// Plays the click and then fades this object's own AudioSource; the 2-second wait covers that
    /// fade before everything hidden by iniciarDialogo is switched back on.
    /// </summary>
    public IEnumerator sairLoja() {

        Instantiate(fadein, transform.position, transform.rotation);
        GetComponent<AudioSource>().PlayOneShot(nextAudio);
        musicaloja = GetComponent<AudioSource>();

        StartCoroutine(fadeAudio(musicaloja));
        yield return new WaitForSeconds(2.0f);
        UIgame.SetActive(true);
        john.SetActive(true);
        gameControler.SetActive(true);
        cameraJohn.SetActive(true);
        cameraDialogo.SetActive(false);
        missoesUIhud.SetActive(true);
        colliderConversarLoja.SetActive(true);
        musicaAmbiente.GetComponent<AudioSource>().Play();
        // Asks the component on gerenciadorMissoes for the next mission once the player and HUD
        // are back.
        gerenciadorMissoes.GetComponent<gerenciadorMissoes>().proximaMissao();
        Cursor.visible = false;
        miniMap.SetActive(true);
        canvasDinamico.SetActive(true);
        mapaMenu.enabled = true;
        // Destroying the object also stops its coroutines and removes its trigger, so this
        // conversation cannot be started from it again.
        Destroy(this.gameObject);
    }

    /// <summary>
    /// Re-enables next after 0.4 s so rapid repeated calls cannot skip lines.
    /// </summary>
    IEnumerator voltarPodenext()
    {
        yield return new WaitForSeconds(0.4f);
        podeNext = true;

    }


}
