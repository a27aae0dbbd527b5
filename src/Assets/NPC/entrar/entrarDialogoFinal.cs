/*
 * Runs the closing conversation and then loads the credits scene instead of returning to gameplay.
 * It starts from Start and again from a Player trigger entry; iniciarDialogo fades in, turns on
 * the dialogue camera and music, and dialogo shows the first line. Each accepted next call
 * advances indice through cases 2 to 15, choosing a balloon and then switching on one avatar; step
 * 15 hides mapa and calls fimDepapo, whose sairLoja fades the audio, shows loading and loads the
 * scene. Both main balloon methods hide every avatar first, so each avatar must be enabled after
 * the balloon call.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class entrarDialogoFinal : MonoBehaviour
{

	public GameObject fadein;
    public GameObject cameraDialogo;
    private int indice = 1;
    /// <summary>
    /// Cleared by each accepted next call and set again 0.4 s later by voltarPodenext.
    /// </summary>
    private bool podeNext = true;

    public GameObject avatarJohn;
    public GameObject avatarJohnBebendo;
    public GameObject avatarJohnZumbizando;
    public GameObject avatarDr;
    public GameObject avatarDrPorta;
    public GameObject avatarDrRendido;
    public GameObject avatarDrGato;
    public GameObject avatarDrZumbi;


    public GameObject barulho;

    public GameObject dialogoJohn;
    public GameObject dialogoDr;

    public GameObject nextJohn;
    public GameObject nextDr;

    public AudioClip nextAudio;
    public AudioClip mordida;

    public GameObject canvasDialogo;
    private AudioSource musicaloja;

    public Text johnText;
    public Text drText;

    public GameObject doutorNinja;
    public GameObject mapa;

    AsyncOperation sincronizado;
    public GameObject loading;


   
    /// <summary>
    /// Starts the conversation as soon as the object runs, in addition to the trigger path.
    /// </summary>
    void Start()
    {
        StartCoroutine(iniciarDialogo());

    }


    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            StartCoroutine(iniciarDialogo());

        }
    }

    /// <summary>
    /// Only the fade prefab, dialogue camera, audio and canvas change here; no player or HUD
    /// objects are touched.
    /// </summary>
    IEnumerator iniciarDialogo()
    {
        
        
        Instantiate(fadein, transform.position, transform.rotation);
        // One second after the fade prefab spawns, the dialogue camera comes on, followed 0.05 s
        // later by the music and canvas.
        yield return new WaitForSeconds(1f);
        cameraDialogo.SetActive(true);
        yield return new WaitForSeconds(0.05f);
       GetComponent<AudioSource>().Play();
        canvasDialogo.SetActive(true);
        StartCoroutine(dialogo());
        
    }

    public IEnumerator fadeAudio(AudioSource tocador)
    {

        // Each frame subtracts startVolume × deltaTime / fadeTime, so the fade lasts about
        // fadeTime seconds: from 0.6 at 60 fps it drops 0.02 per frame and ends after about 30
        // frames.
        float startVolume = tocador.GetComponent<AudioSource>().volume;
        float fadeTime = 0.5f;
        // Gradually fade the sound out
        while (tocador.GetComponent<AudioSource>().volume > 0)
        {
            tocador.GetComponent<AudioSource>().volume -= startVolume * Time.deltaTime / fadeTime;
            yield return null;
        }
        tocador.GetComponent<AudioSource>().Stop(); // Stop playing the source
        tocador.GetComponent<AudioSource>().volume = startVolume; // Restore the volume
    }

    IEnumerator dialogo()
    {
        // The cursor stays visible until sairLoja hides it.
        Cursor.visible = true;
        yield return new WaitForSeconds(1f);
        // avatarJohn is enabled after acionarBalaoJohn because that method turns avatarJohn off
        // together with every other avatar.
        acionarBalaoJohn("Dialogo.111"); avatarJohn.SetActive(true);
        yield return new WaitForSeconds(1f);
    }

    /// <summary>
    /// John and Dr alternate on steps 2 to 7; Dr then speaks with avatarDrPorta (8) and
    /// avatarDrRendido (9), John at 10, Dr with barulho (11), avatarDrGato (12), John at 13,
    /// avatarDrZumbi (14), and step 15 closes.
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
                    acionarBalaoDr("Dialogo.112");  avatarDr.SetActive(true);
                    break;
                case 3:
                    acionarBalaoJohn("Dialogo.113"); avatarJohn.SetActive(true);
                    break;
                case 4:
                    acionarBalaoDr("Dialogo.114"); avatarDr.SetActive(true);
                    break;

                case 5:
                    acionarBalaoJohn("Dialogo.115"); avatarJohn.SetActive(true);
                    break;
                case 6:
                    acionarBalaoDr("Dialogo.116"); avatarDr.SetActive(true);
                    break;
                case 7:
                    acionarBalaoJohn("Dialogo.117"); avatarJohn.SetActive(true);
                    break;

                case 8:
                    acionarBalaoDr("Dialogo.118"); avatarDrPorta.SetActive(true);
                    break;

                case 9:
                    acionarBalaoDr("Dialogo.119"); 
                    avatarDrRendido.SetActive(true);
                    

                    break;
                case 10: acionarBalaoJohn("Dialogo.120"); avatarJohn.SetActive(true);
                    break;

                case 11:
                    // Neither balloon method turns barulho off, so it stays active for the rest of
                    // the conversation.
                    acionarBalaoDr("Dialogo.121"); barulho.SetActive(true);
                    avatarDr.SetActive(true);
                    break;
                case 12:
                    
                    acionarBalaoDr("Dialogo.122"); avatarDrGato.SetActive(true);
                    break;

                case 13: acionarBalaoJohn("Dialogo.123"); avatarJohn.SetActive(true);
                    break;

                case 14:
                    acionarBalaoDr("Dialogo.124"); avatarDrZumbi.SetActive(true);
                    break;

                // mapa is hidden before the closing balloons and camera are switched off.
                case 15: mapa.SetActive(false);
                    fimDepapo();
                    break;

                default:
                    break;
            }
            // Started by name, so this string must match the voltarPodenext method name; if it
            // does not, podeNext stays false and every further next call is ignored.
            StartCoroutine("voltarPodenext");
            


        }

        


    }

    /// <summary>
    /// Hides every Dr and John avatar and the Dr balloon, then shows John's box with the localized
    /// line; no avatar is left on, so the caller chooses which one to show.
    /// </summary>
    public void acionarBalaoJohn(string frase)
    {
        GetComponent<AudioSource>().PlayOneShot(nextAudio);
       
        avatarDr.SetActive(false);
        dialogoDr.SetActive(false);
        avatarDrPorta.SetActive(false);
        avatarDrGato.SetActive(false);
        avatarDrRendido.SetActive(false);
        avatarDrRendido.SetActive(false);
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
    /// Mirror of acionarBalaoJohn: hides all avatars and John's balloon, then shows the Dr box and
    /// text, leaving the avatar choice to the caller.
    /// </summary>
    public void acionarBalaoDr(string frase)
    {

        GetComponent<AudioSource>().PlayOneShot(nextAudio);
        avatarJohn.SetActive(false);
        avatarDrPorta.SetActive(false);
        avatarDrGato.SetActive(false);
        avatarDrRendido.SetActive(false);
        avatarDrRendido.SetActive(false);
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
    /// Hides only avatarJohn and avatarDr among the avatars; the other avatar variants keep their
    /// current state while doutorNinja is shown.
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
    /// Clears both balloons, the canvas and the dialogue camera before the exit sequence.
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

        cameraDialogo.SetActive(false);
        StartCoroutine(sairLoja());

		
	
    }


    /// <summary>
    /// Jumps straight to the exit sequence without the balloon and camera clearing that fimDepapo
    /// does.
    /// </summary>
    public void botaosair() {

        StartCoroutine(sairLoja());
    }

    /// <summary>
    /// Plays the click and fades this object's AudioSource during the 2-second wait, then shows the
    /// loading object and loads the scene named by the string with Application.LoadLevel, which
    /// replaces the current scene.
    /// </summary>
    public IEnumerator sairLoja() {

        Instantiate(fadein, transform.position, transform.rotation);
        GetComponent<AudioSource>().PlayOneShot(nextAudio);
        musicaloja = GetComponent<AudioSource>();

        StartCoroutine(fadeAudio(musicaloja));
        yield return new WaitForSeconds(2.0f);
        cameraDialogo.SetActive(false);
        loading.SetActive(true);

        Application.LoadLevel("cenafinalcreditospt");
    
        

        // Hides the cursor that dialogo made visible.
        Cursor.visible = false;
    }

    /// <summary>
    /// Waits 0.4 s, then lets next accept another step.
    /// </summary>
    IEnumerator voltarPodenext()
    {
        yield return new WaitForSeconds(0.4f);
        podeNext = true;

    }


}
