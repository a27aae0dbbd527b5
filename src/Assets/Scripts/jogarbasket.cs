/*
 * Switches the player between free roam and the basketball minigame by toggling many scene
 * objects. iniciarJogobasket moves the basketball player to its start point, flags the HUD game as
 * started, and swaps the character, camera, music, ball and controls for the basketball UI.
 * terminarBasket reverses this: it places the character where the basketball player stood and the
 * ball at its foot spot, then notifies entrarBasket and ligarDesligarJohn. Both methods refresh
 * the minimap.
 */
using UnityEngine;

public class jogarbasket : MonoBehaviour
{


    public GameObject posicaoBolaPeJohn;
    public GameObject detector;
    public GameObject johnBasketAni;
    public GameObject canvasBasket;
    public GameObject jogador;
    public GameObject startPosition;
    public GameObject HUD;
    public HUD hudScript;
    public GameObject bola;
    public GameObject johnZumbi;
    public GameObject cameraJohn;
    public GameObject controleJohn;
    public GameObject musicaAmbiente;
    public GameObject UIcontrolesBasicos;
    public GameObject UIcontrolesBasket;
    public GameObject jogoBasket;
    public GameObject initialPosition;
    public GameObject playerBasket;
    public GameObject objetivosUI;
    public GameObject textoInteracao;
    bool iniciou;
    bool terminou;
    public uGUIMinimap minimap;
    public entrarBasket triggerbasket;
    public GameObject onOff;

    void Start()
    {
    }
	void FixedUpdate()
	{
		
		// Polled in FixedUpdate, so the E key ends the minigame on any physics step while it is
		// held.
		if (Input.GetKey(KeyCode.E))
		{
			terminarBasket();
		}
	}

    public void iniciarJogobasket()
    {
        textoInteracao.SetActive(false);
        playerBasket.transform.position = initialPosition.transform.position;
        // The HUD component is fetched on each start rather than cached.
        hudScript = HUD.GetComponent<HUD>();
        hudScript.GameStarted = true;
        johnZumbi.SetActive(false);
        musicaAmbiente.SetActive(false);
        bola.SetActive(false);
        cameraJohn.SetActive(false);
        controleJohn.SetActive(false);
        UIcontrolesBasicos.SetActive(false);
        canvasBasket.SetActive(true);
        UIcontrolesBasket.SetActive(true);
        objetivosUI.SetActive(false);
        detector.SetActive(false);
		minimap.Reiniciar();

	}
    public void terminarBasket()
    {
        // The character is teleported to where the basketball player stopped, so play resumes from
        // that spot.
        johnZumbi.transform.position = playerBasket.transform.position;
        johnZumbi.SetActive(true);
        musicaAmbiente.SetActive(true);
        cameraJohn.SetActive(true);
        controleJohn.SetActive(true);
        UIcontrolesBasicos.SetActive(true);
        UIcontrolesBasket.SetActive(false);
        canvasBasket.SetActive(false);
        jogoBasket.SetActive(false);
        objetivosUI.SetActive(true);
        bola.transform.position = posicaoBolaPeJohn.transform.position;
        bola.SetActive(true);
        detector.SetActive(true);
        triggerbasket.alterarPode();
        minimap.Reiniciar();
        onOff.GetComponent<ligarDesligarJohn>().sairBasket();
    }
}
