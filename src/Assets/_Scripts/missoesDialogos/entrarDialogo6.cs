/*
 * Runs a scripted conversation once, when the player walks into this object's trigger. The
 * gameplay view, HUD and ambient music fade out, and a dialogue camera and canvas take over. Each
 * accepted call to next moves a fixed script of localized lines forward, switching between the two
 * speakers. indice and podeNext are the state these methods share. The end of the script, or
 * botaosair, runs sairLoja, which restores gameplay, starts the next mission and destroys this
 * object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class entrarDialogo6 : MonoBehaviour
{
    public GameObject canvasLoja;
    public GameObject fadein;
    public GameObject UIgame;
    public GameObject john;
    public GameObject gameControler;
    public GameObject cameraJohn;
    public GameObject cameraDialogo;
    public AudioSource musicaAmbiente;
    private AudioSource musicaloja;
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
    public GameObject missoesUIhud;
    public GameObject miniMap;
    public GameObject canvasDinamico;
    public Text johnText;
    public Text drText;
    public GameObject gerenciadorMissoes;
    public GameObject colliderConversarLoja;
    public GameObject mapa;
    public GameObject zumbiZumbizando;



    /// <summary>
    /// This is the number of the line on screen. It starts at 1 because dialogo shows the first
    /// line without going through next, so the first call to next moves to case 2.
    /// </summary>
    private int indice = 1;
    /// <summary>
    /// This flag debounces presses. next clears it when it accepts a press and voltarPodenext sets
    /// it again, so any press in between is dropped.
    /// </summary>
    private bool podeNext = true;
    public gerenciadorMapaMenu mapaMenu;

    // Use this for initialization
    void Start()
    {

        

        
    }

    /// <summary>
    /// Only colliders tagged Player start the conversation.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            StartCoroutine(iniciarDialogo());
        
        }
    }


   


    // Update is called once per frame
    void Update()
    {

    }






    IEnumerator iniciarDialogo()
    {
        // The trigger is turned off first so that another OnTriggerEnter cannot start the sequence
        // again while this coroutine waits.
        GetComponent<BoxCollider>().enabled = false;
        mapaMenu.enabled = false;
        zumbiZumbizando.SetActive(false);
        miniMap.SetActive(false);
        canvasDinamico.SetActive(false);
        colliderConversarLoja.SetActive(false);
        UIgame.SetActive(false);
        missoesUIhud.SetActive(false);
        Instantiate(fadein, transform.position, transform.rotation);
        StartCoroutine(fadeAudio(musicaAmbiente));     
        // The two-second wait lets the instantiated fade prefab cover the screen before the player
        // object and the cameras are switched.
        yield return new WaitForSeconds(2);    
        canvasDialogo.SetActive(true);       
        john.SetActive(false);
        cameraJohn.SetActive(false);
        cameraDialogo.SetActive(true);

        yield return new WaitForSeconds(1);

        GetComponent<AudioSource>().Play();

        StartCoroutine(dialogo());

    }


    /// <summary>
    /// Each frame lowers the volume by startVolume times the frame time divided by 0.5, so the fade
    /// takes about half a second at any starting level. For example, a start of 0.8 with 0.02 s
    /// frames loses 0.032 per frame and ends in about 25 frames. The source is then stopped and its
    /// old volume restored, so the next Play is heard at full level.
    /// </summary>
    public IEnumerator fadeAudio(AudioSource tocador)
    {
        float startVolume = tocador.GetComponent<AudioSource>().volume;
        float fadeTime = .5f;

        while (tocador.GetComponent<AudioSource>().volume > 0)
        {
            tocador.GetComponent<AudioSource>().volume -= startVolume * Time.deltaTime / fadeTime;

            yield return null;
        }


        tocador.GetComponent<AudioSource>().Stop();
        tocador.GetComponent<AudioSource>().volume = startVolume;

    }


    /// <summary>
    /// This shows the cursor for clicking and shows the opening line after one second. The later
    /// lines are driven by next.
    /// </summary>
    IEnumerator dialogo() {

        Cursor.visible = true;
        yield return new WaitForSeconds(1);
        acionarBalaoJohn("Dialogo.27");
        yield return new WaitForSeconds(1);




        
        

    }

    

    /// <summary>
    /// indice is raised before the switch, so the case number is the line being shown. Values past
    /// 12 match no case and do nothing. Case 8 shows mapa for one line and case 9 hides it again.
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
                    acionarBalaoDr("Dialogo.28");
                    break;

                case 3:
                    acionarBalaoJohn("Dialogo.29");
                    break;

                case 4:
                    acionarBalaoDr("Dialogo.30");
                    break;

                case 5:
                    acionarBalaoJohn("Dialogo.31");
                    break;


                case 6:
                    acionarBalaoDr("Dialogo.32");
                    break;

                case 7:
                    acionarBalaoJohn("Dialogo.33");
                    break;

                case 8:
                    acionarBalaoDr("Dialogo.34");
                    mapa.SetActive(true);
                    break;


                case 9:
                    acionarBalaoJohn("Dialogo.35");
                    mapa.SetActive(false);
                    break;


                case 10:
                    acionarBalaoDr("Dialogo.36");
                    break;


                case 11:
                    acionarBalaoJohn("Dialogo.37");
                    break;


                case 12:
                    fimDepapo();
                    break;

            }
            // The coroutine is started by its name, so renaming voltarPodenext breaks this call
            // without any compile error.
            StartCoroutine("voltarPodenext");
        }
    }








    //Balões falar-------
    public void acionarBalaoJohn(string frase)
    {

        // Each speaker method hides the other speaker's avatar, balloon and next button and clears
        // that speaker's text, so after the call only one balloon shows. The text is looked up by
        // key through Lean Localization.
        GetComponent<AudioSource>().PlayOneShot(nextAudio);
        avatarDr.SetActive(false);
        avatarDrCerebro.SetActive(false);
        dialogoDr.SetActive(false);
        nextDr.SetActive(false);
        drText.text = string.Empty;

        avatarJohn.SetActive(true);
        dialogoJohn.SetActive(true);
        nextJohn.SetActive(true);

        johnText.text = Lean.Localization.LeanLocalization.GetTranslation(frase).Text;


    }


    /// <summary>
    /// This works like acionarBalaoJohn but shows avatarJohnComendo instead of avatarJohn.
    /// </summary>
    public void acionarBalaoJohnCerebro(string frase)
    {

        GetComponent<AudioSource>().PlayOneShot(nextAudio);
        avatarDr.SetActive(false);
        avatarDrCerebro.SetActive(false);
        avatarJohn.SetActive(false);
        dialogoDr.SetActive(false);
        nextDr.SetActive(false);
        drText.text = string.Empty;

        avatarJohnComendo.SetActive(true);
        dialogoJohn.SetActive(true);
        nextJohn.SetActive(true);

        johnText.text = Lean.Localization.LeanLocalization.GetTranslation(frase).Text;



    }


    public void acionarBalaoDr(string frase)
    {
        GetComponent<AudioSource>().PlayOneShot(nextAudio);
        avatarJohn.SetActive(false);
        avatarJohnComendo.SetActive(false);
        dialogoJohn.SetActive(false);
        nextJohn.SetActive(false);
        johnText.text = string.Empty;

        drText.text = Lean.Localization.LeanLocalization.GetTranslation(frase).Text;
        avatarDr.SetActive(true);
        dialogoDr.SetActive(true);
        nextDr.SetActive(true);
    }

    /// <summary>
    /// This works like acionarBalaoDr but shows avatarDrCerebro instead of avatarDr.
    /// </summary>
    public void acionarBalaoDrCerebro(string frase)
    {

        GetComponent<AudioSource>().PlayOneShot(nextAudio);
        avatarJohn.SetActive(false);
        dialogoJohn.SetActive(false);
        avatarJohnComendo.SetActive(false);
        nextJohn.SetActive(false);
        johnText.text = string.Empty;

        drText.text = Lean.Localization.LeanLocalization.GetTranslation(frase).Text;
        avatarDrCerebro.SetActive(true);
        dialogoDr.SetActive(true);
        nextDr.SetActive(true);



    }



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
        /// This leaves the conversation at any point. sairLoja runs the same exit, including
        /// proximaMissao, even when the script is unfinished.
        /// </summary>
        public void botaosair()
    {
        print("clicou");
        StartCoroutine(sairLoja());
    }
    public IEnumerator sairLoja()
    {
       

        Instantiate(fadein, transform.position, transform.rotation);
        GetComponent<AudioSource>().PlayOneShot(nextAudio);

        UIloja.SetActive(false);
        canvasLoja.SetActive(false);

        musicaloja = GetComponent<AudioSource>();
        // The fade ends well within the two-second wait, and fadeAudio leaves the source stopped
        // with its volume restored.
        StartCoroutine(fadeAudio(musicaloja));
        yield return new WaitForSeconds(2);
        UIgame.SetActive(true);
        john.SetActive(true);
        gameControler.SetActive(true);
        cameraJohn.SetActive(true);
        cameraDialogo.SetActive(false);
        missoesUIhud.SetActive(true);
        colliderConversarLoja.SetActive(true);
        musicaAmbiente.GetComponent<AudioSource>().Play();
        gerenciadorMissoes.GetComponent<gerenciadorMissoes>().proximaMissao();

        Cursor.visible = false;

        miniMap.SetActive(true);
        canvasDinamico.SetActive(true);
        mapaMenu.enabled = true;

        // Destroying the object also stops its coroutines, and the conversation cannot start
        // again.
        Destroy(this.gameObject);


       
    }


    IEnumerator voltarPodenext()
    {


        yield return new WaitForSeconds(0.1f);
        podeNext = true;

    }

   
}
