/*
 * Runs the ring challenge's HUD and exit flow. Each collected ring, via contarArgolas, updates the
 * "n/total" counter. Reaching the total, or a gameOver call, plays a scream, spawns a fade and,
 * after 2 seconds, shows the prize or loss canvas. Pressing E pauses the game with timeScale 0
 * behind an exit prompt, and continuarCorrida resumes it. A chosen reward adds 5 to one inventory
 * resource and goes through sairCorrida, which fades out and, 1.5 seconds later, hands control
 * back through the onOffJohn object and destroys the ring scenery.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using RacingGameKit;

public class inputsArgolas : MonoBehaviour

{
    public GameObject ligarJohn;
    public GameObject pauseMenu;
    bool iniciou = false;
    public GameObject canvasSaida;
    public GameObject canvasPremio;
    public GameObject canvasLoose;
    public GameObject fade;
    public GameObject filhoFade;
    bool finalizou = false;
    public AudioClip gritos;
    public GameObject fadeTempo;
    public AudioClip dinheiro;
    /// <summary>
    /// Rings collected so far; the challenge is won only when this equals argolasTotal exactly.
    /// </summary>
    public int argolas;
    public int argolasTotal;
    public Text uiContador;
    public AudioClip somRing;
    bool gameOverBool;
    bool venceu;

    void Start()

    {
        // Scene lookups by name; GameObject.Find sees only active objects, so both must be active
        // when this starts.
        ligarJohn = GameObject.Find("onOffJohn");
        uiContador.text = argolas.ToString() + "/" + argolasTotal.ToString();
        pauseMenu = GameObject.Find("gerenciadores/gerenciadormapaemenu");
    }

    void Update()

    {
        // Fires every frame the key is held; confirmarSaida is repeatable, so holding E just
        // reapplies the pause.
        if (Input.GetKey(KeyCode.E))

        {
            confirmarSaida();
        }
    }

    IEnumerator tempoAntesSaida()

    {
        // WaitForSeconds runs on scaled time, so timeScale must be back to 1 first, or a paused
        // game would never reach the teardown.
        Time.timeScale = 1f;
        yield return new WaitForSeconds(1.5f);
        ligarJohn.GetComponent<ligarDesligarJohn>().ligarJohn();
        ligarJohn.GetComponent<ligarDesligarJohn>().sairDesafios();
        GameObject raceTeste = GameObject.Find("cenarioArgolas(Clone)");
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


    /// <summary>
    /// Pauses by freezing scaled time and turning off the map/menu manager while the exit prompt is
    /// up; continuarCorrida reverses each step.
    /// </summary>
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
        Cursor.visible = true;
        yield return new WaitForSeconds(2);
        Destroy(filhoFade);

        if (venceu)

        {
            canvasPremio.SetActive(true);
            pauseMenu.GetComponent<gerenciadorMapaMenu>().enabled = false;
        }
        if (gameOverBool)

        {
            canvasLoose.SetActive(true);
            pauseMenu.GetComponent<gerenciadorMapaMenu>().enabled = false;
        }
    }

    public void ganharDinheiro()
    {
        GetComponent<AudioSource>().PlayOneShot(dinheiro);

        int dinheironovo = PersistenceManager.instance.inventory.moedas;
        // For example, 12 coins become 17; the rest of the exit then runs through sairCorrida.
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

    public void contarArgolas()

    {
        argolas++;
        uiContador.text = argolas.ToString() + "/" + argolasTotal.ToString();
        GetComponent<AudioSource>().PlayOneShot(somRing);
        // Example: with argolasTotal 10, the tenth ring starts the win sequence and the counter
        // reads 10/10.
        if (argolas == argolasTotal)
        {
            GetComponent<AudioSource>().PlayOneShot(gritos);

            filhoFade = Instantiate(fade, this.gameObject.transform.position, this.gameObject.transform.rotation);
            venceu = true;
            StartCoroutine("ligarUIpremio");
        }

    }

	public void gameOver()
	{
		finalizou = true;
		GetComponent<AudioSource>().PlayOneShot(gritos);

		filhoFade = Instantiate(fade, this.gameObject.transform.position, this.gameObject.transform.rotation);
		gameOverBool = true;
		StartCoroutine("ligarUIpremio");
	}


}
