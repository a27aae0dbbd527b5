/*
 * Handles the exit and rewards for a race with five opponent cars managed by RacingGameKit's
 * Race_Manager. When the race reports finished, Update runs the end sequence once: a scream, a
 * fade and, after 2 seconds, a prize canvas if the player placed first, otherwise a loss canvas. E
 * opens a paused exit prompt, and continuarCorrida resumes. Each reward button adds 5 to one
 * inventory count and calls sairCorrida, which fades, waits 1.5 seconds, destroys the race objects
 * by name and returns control to the character through onOffJohn.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using RacingGameKit;

public class inputsCorrida2 : MonoBehaviour

{
    public GameObject ligarJohn;
    public GameObject pauseMenu;
    public GameObject corrida;
    bool iniciou = false;
    public GameObject canvasSaida;
    public GameObject canvasPremio;
    public GameObject canvasLoose;
    public Race_Manager race;
    Racer_Detail rd;
    public GameObject fade;
    public GameObject filhoFade;
    /// <summary>
    /// Latch that keeps the finish block in Update from running more than once.
    /// </summary>
    bool finalizou = false;
    public AudioClip gritos;
    public GameObject fadeTempo;
    public AudioClip dinheiro;

    void Start()

    {
       ligarJohn = GameObject.Find("onOffJohn");

        pauseMenu = GameObject.Find("gerenciadores/gerenciadormapaemenu");
    }
    void Update()
    {
        // GetKey is true on every held frame, so confirmarSaida may run many times in a row; each
        // call only sets the same state.
        if (Input.GetKey(KeyCode.E))

        {
            confirmarSaida();
        }

        if (race.IsRaceFinished && !finalizou)

        {
            Cursor.visible = true;
            finalizou = true;
			GetComponent<AudioSource>().PlayOneShot(gritos);

            filhoFade = Instantiate(fade, this.gameObject.transform.position, this.gameObject.transform.rotation);
            StartCoroutine("ligarUIpremio");
            // The map/menu manager stays off from here until sairCorrida turns it back on.
            pauseMenu.GetComponent<gerenciadorMapaMenu>().enabled = false;

        }
    }
    IEnumerator tempoAntesSaida()

    {
        // timeScale may still be 0 from confirmarSaida, and WaitForSeconds uses scaled time, so
        // resetting it here is what lets the teardown run.
        Time.timeScale = 1f;
        yield return new WaitForSeconds(1.5f);
        GameObject cameraCorrida = GameObject.Find("_RaceCamera");
        Destroy(cameraCorrida);
        // Cars are looked up by their clone names, 01 through 05 plus the player; an object that
        // is inactive or renamed will not be found.
        GameObject carro01 = GameObject.Find("carro_corrida_01(Clone)");
        Destroy(carro01);
        GameObject carro02 = GameObject.Find("carro_corrida_02(Clone)");
        Destroy(carro02);
        GameObject carro03 = GameObject.Find("carro_corrida_03(Clone)");
        Destroy(carro03);
        GameObject carro04 = GameObject.Find("carro_corrida_04(Clone)");
        Destroy(carro04);
        GameObject carro05 = GameObject.Find("carro_corrida_05(Clone)");
        Destroy(carro05);
        GameObject jogador = GameObject.Find("RGKCar_Player_1(Clone)");
        Destroy(jogador);
        GameObject distance = GameObject.Find("_DistanceContainer");
        Destroy(distance);
        ligarJohn.GetComponent<ligarDesligarJohn>().ligarJohn();
        ligarJohn.GetComponent<ligarDesligarJohn>().sairDesafios();
        GameObject raceTeste = GameObject.Find("corrida_teste(Clone)");
        ligarJohn.GetComponent<ligarDesligarJohn>().liberarCorrer();
        Destroy(raceTeste);
    }

    public void sairCorrida()

    {
        pauseMenu.GetComponent<gerenciadorMapaMenu>().enabled = true;
        Cursor.visible = false;
        canvasPremio.SetActive(false);
        Instantiate(fadeTempo, this.gameObject.transform.position, this.gameObject.transform.rotation);
        StartCoroutine("tempoAntesSaida");
    }

    public void confirmarSaida()
    {
        pauseMenu.GetComponent<gerenciadorMapaMenu>().enabled = false;
        Cursor.visible = true;
        canvasSaida.SetActive(true);
        Time.timeScale = 0;
    }

    public void sair()

    {
        sairCorrida();

    }

    public void continuarCorrida()

    {
        pauseMenu.GetComponent<gerenciadorMapaMenu>().enabled = true;
        Cursor.visible = false;
        Time.timeScale = 1f;
        canvasSaida.SetActive(false);
    }

    IEnumerator ligarUIpremio()

    {
        // The fade spawned at the finish lives for these 2 seconds before being destroyed.
        yield return new WaitForSeconds(2);
        Destroy(filhoFade);
        // Only a standing of 1 wins; for example, finishing 3rd of 6 shows canvasLoose.
        if (race.Player1.GetComponent<Racer_Register>().RacerStanding == 1)

        {
            canvasPremio.SetActive(true);

        }
        else

        {
            canvasLoose.SetActive(true);

        }
    }
    public void ganharDinheiro()
    {
		GetComponent<AudioSource>().PlayOneShot(dinheiro);

        int dinheironovo = PersistenceManager.instance.inventory.moedas;
        dinheironovo = dinheironovo + 5;
        PersistenceManager.instance.inventory.moedas = dinheironovo;
        sairCorrida();
    }

    public void ganharMadeira()
    {
		GetComponent<AudioSource>().PlayOneShot(dinheiro);

        int madeiranovo = PersistenceManager.instance.inventory.madeiras;
        madeiranovo = madeiranovo + 5;
        PersistenceManager.instance.inventory.madeiras = madeiranovo;
        sairCorrida();
    }

    public void ganharMinerio()
    {
		GetComponent<AudioSource>().PlayOneShot(dinheiro);

        int minerionovo = PersistenceManager.instance.inventory.minerios;
        minerionovo = minerionovo + 5;
        PersistenceManager.instance.inventory.minerios = minerionovo;
        sairCorrida();
    }
}
