/*
 * Runs a longer cutscene conversation when the player enters the trigger. It hides gameplay behind
 * a fade, alternates John's and the doctor's balloons with localized lines, and changes avatar
 * poses per line. One step spends the player's movement skill points, and the last step stores a
 * progress flag in PlayerPrefs. It then restores gameplay, advances the mission manager and
 * destroys the object. iniciarDialogo opens the scene and dialogo shows step 1. next moves indice
 * through steps 2 to 13, with podeNext and voltarPodenext allowing one step per 0.4 seconds.
 * fimDepapo or botaosair lead to sairLoja.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;

public class entrarDialogo13 : MonoBehaviour
{
    public GameObject fadein;
    public GameObject UIgame;
    public GameObject john;
    public GameObject gameControler;
    public GameObject cameraJohn;
    public GameObject cameraDialogo;
    public AudioSource musicaAmbiente;
    public GameObject avatarJohn;
    public GameObject avatarJohnBebendo;
    public GameObject avatarJohnZumbizando;
    public GameObject avatarDr;
    public GameObject avatarDrBebida;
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
    public GameObject mapa;
    public gerenciadorMapaMenu mapaMenu;
    /// <summary>
    /// Step already on screen. dialogo shows step 1, so next first moves to 2, and the conversation
    /// ends at 13.
    /// </summary>
    private int indice = 1;
    /// <summary>
    /// Cleared by next and restored by voltarPodenext after 0.4 seconds, so fast clicks cannot skip
    /// lines.
    /// </summary>
    private bool podeNext = true;
    // Use this for initialization
    void Start()
    {

    }

    /// <summary>
    /// Start is empty here, so only a Player entering the trigger opens the conversation.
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
        // Disabling the trigger collider first stops repeated trigger entries from starting more
        // sequences.
        GetComponent<BoxCollider>().enabled = false;
        mapaMenu.enabled = false;
        miniMap.SetActive(false);
        canvasDinamico.SetActive(false);
        colliderConversarLoja.SetActive(false);
        UIgame.SetActive(false);
        missoesUIhud.SetActive(false);
        Instantiate(fadein, transform.position, transform.rotation);
        StartCoroutine(fadeAudio(musicaAmbiente));
        // The one-second wait hides the swap of player and camera behind the fade and the
        // half-second music fade.
        yield return new WaitForSeconds(1f);
        john.SetActive(false);
        gameControler.SetActive(false);
        cameraJohn.SetActive(false);
        cameraDialogo.SetActive(true);
        yield return new WaitForSeconds(0.05f);
        GetComponent<AudioSource>().Play();
        canvasDialogo.SetActive(true);
        StartCoroutine(dialogo());
    }
    public IEnumerator fadeAudio(AudioSource tocador)
    {
        float startVolume = tocador.GetComponent<AudioSource>().volume;
        float fadeTime = 0.5f;

        while (tocador.GetComponent<AudioSource>().volume > 0)
        {
            // Volume falls by startVolume × deltaTime / 0.5 each frame, so the fade lasts about
            // half a second. For example, at 30 fps and volume 0.6, each frame removes 0.04, which
            // takes 15 frames.
            tocador.GetComponent<AudioSource>().volume -= startVolume * Time.deltaTime / fadeTime;
            yield return null;
        }
        tocador.GetComponent<AudioSource>().Stop();
        // Stop comes before the volume is reset, so the source is silent yet keeps its level for
        // its next Play.
        tocador.GetComponent<AudioSource>().volume = startVolume;
    }

    IEnumerator dialogo()
    {
        Cursor.visible = true;
        yield return new WaitForSeconds(1f);
        acionarBalaoJohn("Dialogo.73");
        // acionarBalaoJohn hides every avatar pose, so the wanted pose must be turned on after the
        // call.
        avatarJohn.SetActive(true);
        yield return new WaitForSeconds(1f);
    }
    public void next()
    {
        if (podeNext)
        {
            podeNext = false;
            indice++;
            // Each case shows a balloon and then one avatar pose, because both balloon methods
            // turn off all five poses. Steps 10 and 11 show and then hide the map. Values past 13
            // match no case.
            switch (indice)
            {
                case 2:
                    acionarBalaoDr("Dialogo.74");
                    avatarDr.SetActive(true);
                    break;
                case 3:
                    acionarBalaoDr("Dialogo.75");
                    avatarDrBebida.SetActive(true);
                    break;
                case 4:
                    acionarBalaoJohn("Dialogo.76");
                    avatarJohn.SetActive(true);
                    break;
                case 5:
                    acionarBalaoJohn("Dialogo.77");
                    avatarJohnBebendo.SetActive(true);
                    break;
                case 6:
                    acionarBalaoDr("Dialogo.78");
                    avatarDr.SetActive(true);
                    break;
                case 7:
                    acionarBalaoJohn("Dialogo.79");
                    avatarJohn.SetActive(true);
                    break;
                case 8:
                    acionarBalaoJohn("Dialogo.80");
                    avatarJohnZumbizando.SetActive(true);
                    break;
                case 9:
                    acionarBalaoDr("Dialogo.81");
                    avatarDr.SetActive(true);
                    break;
                case 10:
                    acionarBalaoDr("Dialogo.82");
                    avatarDr.SetActive(true);
                    mapa.SetActive(true);
                    break;
                case 11:
                    acionarBalaoJohn("Dialogo.83");
                    avatarJohnZumbizando.SetActive(true);
                    mapa.SetActive(false);
                    break;
                case 12:
                    acionarBalaoDr("Dialogo.84");
                    avatarDr.SetActive(true);
                    GerenciadorDeHabilidades skillsManager = Invector.vGameController.instance.currentPlayer.GetComponent<GerenciadorDeHabilidades>();
                    // The points already spent on movement are read from PlayerPrefs, and their
                    // negative is passed to DarPontos for the same key. A stored 3 becomes -3.
                    float pontosGastos = PlayerPrefs.GetFloat(GerenciadorDeHabilidades.SKILL_MOVIMENTACAO_KEY);
                    skillsManager.DarPontos(GerenciadorDeHabilidades.SKILL_MOVIMENTACAO_KEY, -pontosGastos);
                    break;
                case 13:
                    // The progress flag is written before fimDepapo starts the exit, so it is
                    // saved even though the object is destroyed afterwards.
                    PlayerPrefs.SetString("fazendaDestruida", "true");
                    mapa.SetActive(false);
                    fimDepapo();
                    break;

            }
            // Started by name, which still reaches this private coroutine and restores podeNext
            // after 0.4 seconds.
            StartCoroutine("voltarPodenext");
        }
    }
    /// <summary>
    /// Hides every avatar pose and the doctor's balloon, button and text, then shows John's balloon
    /// with the translated line. Callers pick the pose afterwards.
    /// </summary>
    public void acionarBalaoJohn(string frase)
    {
        GetComponent<AudioSource>().PlayOneShot(nextAudio);
        avatarDr.SetActive(false);
        dialogoDr.SetActive(false);
        avatarDrBebida.SetActive(false);
        avatarJohnBebendo.SetActive(false);
        avatarJohnZumbizando.SetActive(false);
        avatarJohn.SetActive(false);
        nextDr.SetActive(false);
        drText.text = string.Empty;
        dialogoJohn.SetActive(true);
        nextJohn.SetActive(true);
        johnText.text = Lean.Localization.LeanLocalization.GetTranslation(frase).Text;
    }
    /// <summary>
    /// Hides every avatar pose and John's balloon, button and text, then shows the doctor's balloon
    /// with the translated line. Callers pick the pose afterwards.
    /// </summary>
    public void acionarBalaoDr(string frase)
    {
        GetComponent<AudioSource>().PlayOneShot(nextAudio);
        avatarJohn.SetActive(false);
        avatarDrBebida.SetActive(false);
        avatarJohnBebendo.SetActive(false);
        avatarJohnZumbizando.SetActive(false);
        avatarDr.SetActive(false);
        dialogoJohn.SetActive(false);
        nextJohn.SetActive(false);
        johnText.text = string.Empty;
        drText.text = Lean.Localization.LeanLocalization.GetTranslation(frase).Text;
        dialogoDr.SetActive(true);
        nextDr.SetActive(true);
    }
    /// <summary>
    /// Shows the doctor's balloon with doutorNinja as the avatar, and does not touch the drinking
    /// or zombie poses.
    /// </summary>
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
    /// Clears both balloons and their text, hides the dialogue canvas and hands off to the exit
    /// sequence.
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
    /// Starts the exit directly from any step, skipping the remaining lines. Skipping also skips
    /// the skill reset and the progress flag if their steps were not reached.
    /// </summary>
    public void botaosair()
    {
        StartCoroutine(sairLoja());
    }
    public IEnumerator sairLoja()
    {
        Instantiate(fadein, transform.position, transform.rotation);
        GetComponent<AudioSource>().PlayOneShot(nextAudio);
        musicaloja = GetComponent<AudioSource>();
        StartCoroutine(fadeAudio(musicaloja));
        // After two seconds behind the fade, the player, controller, camera, HUD, ambient music
        // and map menu are restored.
        yield return new WaitForSeconds(2f);
        UIgame.SetActive(true);
        john.SetActive(true);
        gameControler.SetActive(true);
        cameraJohn.SetActive(true);
        cameraDialogo.SetActive(false);
        missoesUIhud.SetActive(true);
        colliderConversarLoja.SetActive(true);
        musicaAmbiente.GetComponent<AudioSource>().Play();
        // The mission manager advances only once gameplay objects are active again. The object is
        // then destroyed, so the conversation cannot repeat.
        gerenciadorMissoes.GetComponent<gerenciadorMissoes>().proximaMissao();
        Cursor.visible = false;
        miniMap.SetActive(true);
        canvasDinamico.SetActive(true);
        mapaMenu.enabled = true;
        Destroy(this.gameObject);
    }
    IEnumerator voltarPodenext()
    {
        yield return new WaitForSeconds(0.4f);
        podeNext = true;
    }
}
