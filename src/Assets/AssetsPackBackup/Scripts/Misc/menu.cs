/*
 * Drives the title screen. Start hides the cursor, hooks the intro video's end event and runs a
 * timed logo sequence that ends by letting any key open the slot panel. Confirming a new game
 * wipes PlayerPrefs and reaches iniciarGameVerdade, which stops the video, fades out and loads
 * "cenaIntro". Mode buttons write "story" or "simulation" under the "mode" key, and selecionarModo
 * swaps the slot panel for the game-mode panel. The podeTeclar flag gates the any-key input.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections;
using Lean.Localization;

public class menu : MonoBehaviour {

	public GameObject johnLogo;
    public GameObject pegiLogo;
    public GameObject minimalLogo;
    public GameObject telapreta;
    public GameObject UIInicial;
    public AudioClip thriller;
    public AudioClip select;
    AsyncOperation sincronizado;
    public GameObject loading;
    public GameObject fadeOut;
    public GameObject fadeOut2;

    public GameObject[] objetosNovaUi;

    public GameObject slots;

    public Camera cameraPrincipal;

    public atualizarProfile profile;

    /// <summary>
    /// Set true only when a timed reveal finishes and cleared on the first key press, so each
    /// reveal lets Update start iniciarSlot once.
    /// </summary>
    bool podeTeclar = false;

    //Video Options
    public GameObject cameraVideo;
    public MediaPlayerCtrl videoIntro;
    public GameObject fadeVideo;
    public GameObject zumbis;
    public GameObject canvasSkip;

    public GameObject newGameDialogo;

    public GameObject leanObject;

    public GameObject graphicSettings;

    public GameObject fraseInicial;
    public GameObject johnImage;

    public GameObject checkCampanha;
    public GameObject checkSimulador;
    public GameObject botaoCampanhaConfirmar;

    public GameObject fadeOut3;

    public GameObject UImodoJogo;

    // Use this for initialization
	void Start () {
        Cursor.visible = false;

        // When the video player fires its end event, OnEnd starts the same load path that
        // newGameConfirmar reaches.
        videoIntro.OnEnd += OnEnd;
        StartCoroutine(iniciarLogos());        
        
        
	}

    void Update()
    {
        // anyKeyDown is true only on the frame a key goes down, so holding a key does not
        // retrigger.
        if(Input.anyKeyDown && podeTeclar == true)
        {
            podeTeclar = false;
            GetComponent<AudioSource>().PlayOneShot(select);
            // Started by name, which also allows it to be stopped by name with StopCoroutine.
            StartCoroutine("iniciarSlot");
        }

        // Checked every frame regardless of podeTeclar, so Escape quits at any point on this
        // screen.
        if (Input.GetKey(KeyCode.Escape))
        {
            Application.Quit();
        }
    }

   void OnEnd()
    {
        iniciarGameVerdade();
    }


    /// <summary>
    /// Timed intro; the waits total 32.5 seconds (0.5+3+4+1+2+2+3+1.5+3+1.5+3+3+5) before key input
    /// is accepted.
    /// </summary>
    IEnumerator iniciarLogos()
    {
        

        yield return new WaitForSeconds(0.5f);


        yield return new WaitForSeconds(3f);

        leanObject.SetActive(true);

        yield return new WaitForSeconds(4f);
        UIInicial.SetActive(true);

        yield return new WaitForSeconds(1f);
        fraseInicial.SetActive(true);

        yield return new WaitForSeconds(2f);

        // UIInicial is shown at 7.5 seconds, hidden here at 10.5, and shown again at the end of
        // the sequence.
        UIInicial.SetActive(false);
        johnImage.SetActive(false);

        yield return new WaitForSeconds(2f);

        zumbis.SetActive(true);

        yield return new WaitForSeconds(3f);

        johnLogo.SetActive(false);
        // Plays this object's AudioSource clip; the same source later plays select with
        // PlayOneShot and is stopped in iniciarVideoTempo.
        GetComponent<AudioSource>().Play();

        yield return new WaitForSeconds(1.5f);

        pegiLogo.SetActive(true);

        yield return new WaitForSeconds(3f);

        pegiLogo.SetActive(false);
        yield return new WaitForSeconds(1.5f);
        minimalLogo.SetActive(true);

        yield return new WaitForSeconds(3f);

        minimalLogo.SetActive(false);

        yield return new WaitForSeconds(3f);

        telapreta.SetActive(false);

        yield return new WaitForSeconds(5f);

        UIInicial.SetActive(true);
        podeTeclar = true;
    }


    //--------------------------------------------

    public void newGame()
    {
        newGameDialogo.SetActive(true);
    }

    public void newGameConfirmar()
    {
        // Data is wiped before the load begins, so the intro scene starts from emptied
        // PlayerPrefs.
        ZerarDados();
        iniciarVideo();
    }

    public void cancelarNewGame()
    {
        GetComponent<AudioSource>().PlayOneShot(select);
        newGameDialogo.SetActive(false);
    }

    public void ZerarDados()
    {
        // Deletes every PlayerPrefs key, including any "mode" already written by campanha or
        // simulador.
        PlayerPrefs.DeleteAll();

        profile.atualizarValores();
        profile.zerarBarras();

        GetComponent<AudioSource>().PlayOneShot(select);

    }

    //--------------------------------------------

    public void iniciarFase()
    {
        GetComponent<AudioSource>().PlayOneShot(select);
        StartCoroutine("iniciarSlot");
    }

    /// <summary>
    /// Fades for 2 seconds, then shows the slot panel, hides the zombies and title UI, enables the
    /// BlurOptimized effect on the main camera, and shows the cursor. It is reached from the
    /// any-key press in Update and from iniciarFase.
    /// </summary>
    IEnumerator iniciarSlot()
    {
        fadeOut.SetActive(true);

        yield return new WaitForSeconds(2f);

        slots.SetActive(true);
        zumbis.SetActive(false);
        cameraPrincipal.GetComponent<UnityStandardAssets.ImageEffects.BlurOptimized>().enabled = true;

        fadeOut.SetActive(false);
        UIInicial.SetActive(false);
        Cursor.visible = true;
    }

    public void iniciarVideo()
    {
        iniciarGameVerdade();
    }

    /// <summary>
    /// Stops the menu audio and fades. After 1 second it enables videoIntro and hides the menu;
    /// after another second it plays the video and shows cameraVideo. canvasSkip appears 3 seconds
    /// after playback starts.
    /// </summary>
    IEnumerator iniciarVideoTempo()
    {
        fadeVideo.SetActive(true);
        GetComponent<AudioSource>().Stop();
        yield return new WaitForSeconds(1f);
        videoIntro.enabled = true;
        slots.SetActive(false);
        zumbis.SetActive(false);
        yield return new WaitForSeconds(1f);
        videoIntro.Play();
        cameraVideo.SetActive(true);

        yield return new WaitForSeconds(3f);
        canvasSkip.SetActive(true);

    }

    public void iniciarGameVerdade()
    {
        // Runs both from the video end event and from the new-game path, so the video is stopped
        // in either case before the load.
        videoIntro.Stop();
        GetComponent<AudioSource>().PlayOneShot(select);
        StartCoroutine("verificarcarregamento");      
        
    }


    /// <summary>
    /// After a 2-second fade, the menu panels are hidden and the loading screen shown. Then
    /// Application.LoadLevel loads "cenaIntro" synchronously, replacing the current scene.
    /// </summary>
    IEnumerator verificarcarregamento()
    {
        fadeOut2.SetActive(true);

        yield return new WaitForSeconds(2f);

        slots.SetActive(false);
        UImodoJogo.SetActive(false);
        loading.SetActive(true);
        fadeOut.SetActive(false);
        UIInicial.SetActive(false);


        Application.LoadLevel("cenaIntro");
    }

    /// <summary>
    /// Acts only when sincronizado holds an async load whose progress is 0.9, the value Unity
    /// reports while an async load with allowSceneActivation false is waiting; setting the flag
    /// true lets the scene activate.
    /// </summary>
    public void verificarDone()
    {
        if (sincronizado != null && sincronizado.progress == 0.9f)
        {            
            sincronizado.allowSceneActivation = true;
        }
    }

    /// <summary>
    /// Waits 2.5 seconds, then reveals objetosNovaUi[0] through [6] 0.2 seconds apart and enables
    /// key input. The array needs at least seven elements or the indexing throws.
    /// </summary>
    IEnumerator ligarUIInicial()
    {
        yield return new WaitForSeconds(2.5f);

        objetosNovaUi[0].gameObject.SetActive(true);
        yield return new WaitForSeconds(0.2f);
        objetosNovaUi[1].gameObject.SetActive(true);
        yield return new WaitForSeconds(0.2f);
        objetosNovaUi[2].gameObject.SetActive(true);
        yield return new WaitForSeconds(0.2f);
        objetosNovaUi[3].gameObject.SetActive(true);
        yield return new WaitForSeconds(0.2f);
        objetosNovaUi[4].gameObject.SetActive(true);
        yield return new WaitForSeconds(0.2f);
        objetosNovaUi[5].gameObject.SetActive(true);
        yield return new WaitForSeconds(0.2f);
        objetosNovaUi[6].gameObject.SetActive(true);

        podeTeclar = true;

    }

    public void openSettings()
    {
        slots.SetActive(false);
        graphicSettings.SetActive(true);
    }

    /// <summary>
    /// campanha and simulador act like radio buttons: each shows its own check, hides the other,
    /// writes its mode string and reveals the confirm button.
    /// </summary>
    public void campanha()
    {
        checkCampanha.SetActive(true);
        checkSimulador.SetActive(false);

        PlayerPrefs.SetString("mode", "story");

        botaoCampanhaConfirmar.SetActive(true);
    }

    public void simulador()
    {
        checkCampanha.SetActive(false);
        checkSimulador.SetActive(true);
        PlayerPrefs.SetString("mode", "simulation");

        botaoCampanhaConfirmar.SetActive(true);
    }

    public void selecionarModo()
    {
        StartCoroutine(selecionarModoTempo());
    }

    /// <summary>
    /// Plays select, fades with fadeOut3 for 2 seconds, then replaces the slot panel with the
    /// game-mode panel.
    /// </summary>
    IEnumerator selecionarModoTempo()
    {
        GetComponent<AudioSource>().PlayOneShot(select);
        fadeOut3.SetActive(true);

        yield return new WaitForSeconds(2f);

        slots.SetActive(false);
        UImodoJogo.SetActive(true);
        fadeOut3.SetActive(false);

    }

}
