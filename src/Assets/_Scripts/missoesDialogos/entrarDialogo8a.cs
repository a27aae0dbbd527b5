/*
 * Runs a scripted conversation once, after the player enters this trigger. It hides the gameplay
 * view, HUD and ambient music behind a fade and switches to a dialogue camera. John and the doctor
 * take turns on each accepted next call. On the seventh line the doctor's balloon uses the
 * separate doutorNinja object. Ending the script or pressing the exit button runs sairLoja, which
 * restores gameplay, calls proximaMissao and destroys this object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class entrarDialogo8a : MonoBehaviour
{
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
    public GameObject dialogoJohn;
    public GameObject dialogoDr;
    public GameObject nextJohn;
    public GameObject nextDr;
    public AudioClip nextAudio;
    public AudioClip mordida;
    public GameObject UIloja;
    public GameObject canvasDialogo;
    public GameObject missoesUIhud;
    public Text johnText;
    public Text drText;
    public GameObject gerenciadorMissoes;
    public GameObject colliderConversarLoja;
    public GameObject miniMap;
    public GameObject canvasDinamico;
    /// <summary>
    /// This takes the place of avatarDr only for the line shown by acionarBalaoDrNinja.
    /// </summary>
    public GameObject doutorNinja;
    public gerenciadorMapaMenu mapaMenu;

    private int indice = 1;
    private bool podeNext = true;



    // Use this for initialization
    void Start()
    {







    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            StartCoroutine(iniciarDialogo());

        }
    }




    IEnumerator iniciarDialogo()
    {
        // The trigger is switched off at once so a second entry cannot restart the sequence.
        GetComponent<BoxCollider>().enabled = false;
        mapaMenu.enabled = false;
        miniMap.SetActive(false);
        canvasDinamico.SetActive(false);
        colliderConversarLoja.SetActive(false);
        UIgame.SetActive(false);
        missoesUIhud.SetActive(false);
        Instantiate(fadein, transform.position, transform.rotation);
        StartCoroutine(fadeAudio(musicaAmbiente));
        yield return new WaitForSeconds(2);
        john.SetActive(false);
        // gameControler is also turned off during this conversation. sairLoja turns it back on.
        gameControler.SetActive(false);
        cameraJohn.SetActive(false);
        cameraDialogo.SetActive(true);


        yield return new WaitForSeconds(1);
        GetComponent<AudioSource>().Play();
        // The dialogue canvas appears only after the camera switch and the extra second, together
        // with this object's music.
        canvasDialogo.SetActive(true);
        StartCoroutine(dialogo());

    }




    /// <summary>
    /// The fade lasts about half a second at any starting volume, because each frame removes
    /// startVolume × deltaTime / 0.5. The original volume is restored after Stop, so a later Play
    /// is heard at normal level.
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



    IEnumerator dialogo()
    {

        Cursor.visible = true;
        yield return new WaitForSeconds(1);
        acionarBalaoJohn("Dialogo.44");
        yield return new WaitForSeconds(1);            
               

    }



    /// <summary>
    /// A press that arrives while podeNext is false is ignored. Once the script is over, indice
    /// values above 8 reach no case.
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
                    acionarBalaoDr("Dialogo.45");
                    break;

                case 3:
                    acionarBalaoJohn("Dialogo.46");
                    break;

                case 4:
                    acionarBalaoDr("Dialogo.47");
                    break;

                case 5:
                    acionarBalaoJohn("Dialogo.48");
                    break;

                case 6:
                    acionarBalaoDr("Dialogo.49");
                    break;

                case 7:
                    acionarBalaoDrNinja("Dialogo.50");
                    break;

                case 8:
                    fimDepapo();
                    break;

            }
            // Unlike the string form, this call starts the coroutine directly.
            StartCoroutine(voltarPodenext());
        }
    }





    //Balões falar-------
    public void acionarBalaoJohn(string frase)
    {

        GetComponent<AudioSource>().PlayOneShot(nextAudio);
        avatarDr.SetActive(false);
        dialogoDr.SetActive(false);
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

    /// <summary>
    /// This works like acionarBalaoDr but turns avatarDr off and doutorNinja on. The doctor's
    /// balloon and next button stay in use.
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
    /// The exit runs the same sairLoja as the end of the script, so the mission still advances.
    /// </summary>
    public void botaosair()
    {
     
        StartCoroutine(sairLoja());
    }
    public IEnumerator sairLoja()
    {


        Instantiate(fadein, transform.position, transform.rotation);
        GetComponent<AudioSource>().PlayOneShot(nextAudio);

        // This object's own music fades out within the two-second wait, before the gameplay music
        // starts again.
        musicaloja = GetComponent<AudioSource>();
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

        Destroy(this.gameObject);



    }


    IEnumerator voltarPodenext()
    {

        

        // Presses are accepted at most once every 0.4 seconds.
        yield return new WaitForSeconds(.4f);
        podeNext = true;

    }

   
}
