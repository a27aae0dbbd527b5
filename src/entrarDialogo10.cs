/*
 * Runs a one-time dialogue cutscene. iniciarDialogo hides the gameplay HUD, minimap, shop collider
 * and player, fades out the ambient music, and switches to the dialogue camera. next advances a
 * counter from 1 to 5, showing localized lines in the character's balloon and a map panel on step
 * 4; fimDepapo then clears the balloons and runs sairLoja. sairLoja fades this object's audio,
 * restores the gameplay objects and music, advances the mission manager, and destroys this object.
 * podeNext blocks further presses for 0.4 s after each accepted one.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Lean.Localization;

public class entrarDialogo10 : MonoBehaviour
{
	public GameObject fadein;
	public GameObject UIgame, john, gameControler, cameraJohn, cameraDialogo;

	public AudioSource musicaAmbiente;

	public GameObject avatarJohn, avatarDr;
	public GameObject dialogoJohn, dialogoDr;
	public GameObject nextJohn, nextDr;
	public AudioClip nextAudio, mordida;
	public GameObject UIloja;
	public GameObject canvasDialogo;
	private AudioSource musicaloja;

	public GameObject missoesUIhud;
	public Text johnText;
	public Text drText;

	int indice = 1;
	private bool podeNext = true;
	public GameObject gerenciadorMissoes;
	public GameObject colliderConversarLoja;
	public GameObject miniMap;
	public GameObject canvasDinamico;
	public GameObject doutorNinja, mapa;
	public gerenciadorMapaMenu mapaMenu;
	

    // Start is called before the first frame update
    void Start()
    {
		// The collider is disabled synchronously before iniciarDialogo first yields, so a later
		// trigger entry does not start the sequence again.
		StartCoroutine(iniciarDialogo());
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
		// Disabling the BoxCollider first stops further trigger entries from starting overlapping
		// runs.
		GetComponent<BoxCollider>().enabled = false;
		mapaMenu.enabled = false;
		miniMap.SetActive(false);
		canvasDinamico.SetActive(false);
		colliderConversarLoja.SetActive(false);

		UIgame.SetActive(false);
		missoesUIhud.SetActive(false);
		Instantiate(fadein, transform.position, transform.rotation);
		StartCoroutine(fadeAudio(musicaAmbiente));
		yield return new WaitForSeconds(2f);
		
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
		// Lowers volume linearly to zero over fadeTime in frame time. For example, a start of 0.8
		// and fadeTime 0.5 remove 1.6 per second and reach zero in about 0.5 s; the source is then
		// stopped and its volume restored so it plays at the same level next time.
		float startVolume = tocador.GetComponent< AudioSource > ().volume ;
		float fadeTime = 0.5f;

		while(tocador.GetComponent<AudioSource>().volume > 0f)
        {
			tocador.GetComponent<AudioSource>().volume -= (startVolume * Time.deltaTime) / fadeTime;
			yield return null;

        }
		tocador.GetComponent<AudioSource>().Stop();
		tocador.GetComponent<AudioSource>().volume = startVolume;

	}

	IEnumerator dialogo()
    {
		
		Cursor.visible = true;
		yield return new WaitForSeconds(1f);
		acionarBalaoJohn("Dialogo.62");
		yield return new WaitForSeconds(1f);


	}

	public void next()
    {
		if (podeNext)
		{
			podeNext = false;
			// indice is incremented before the switch, so each press shows the next case. Past 5
			// the default case does nothing, but the 0.4 s lock still applies.
			indice++;

			switch (indice)
			{
				case 2:
					acionarBalaoJohn("Dialogo.64");
					break;
				case 3:
					acionarBalaoJohn("Dialogo.65");
					break;
				case 4:
					acionarBalaoJohn("Dialogo.66");
					mapa.SetActive(true);
					break;
				case 5:
					mapa.SetActive(false);
					fimDepapo();
					break;

				default: break;
			}
			// Runs after every accepted press, including the one that ends the dialogue.
			StartCoroutine(voltarPodenext());
		}
    }

	public void acionarBalaoJohn(string frase)
    {
        GetComponent<AudioSource>().PlayOneShot(nextAudio);
        avatarDr.SetActive(false);
		dialogoDr.SetActive(false);
		nextDr.SetActive(false);
		// Each balloon method hides the other speaker's objects and clears their text, so only one
		// speaker is shown at a time.
		drText.text = string.Empty;
		avatarJohn.SetActive(true);
		dialogoJohn.SetActive(true);
		nextJohn.SetActive(true);
        johnText.text = LeanLocalization.GetTranslation(frase).Text;

       
    }
	public void acionarBalaoDr(string frase)
	{
        GetComponent<AudioSource>().PlayOneShot(nextAudio);
        avatarJohn.SetActive(false);
		dialogoJohn.SetActive(false);
		nextJohn.SetActive(false);
		johnText.text = string.Empty;
		drText.text = LeanLocalization.GetTranslation(frase).Text;
		avatarDr.SetActive(true);
		dialogoDr.SetActive(true);
		nextDr.SetActive(true);
	}
	/// <summary>
	/// Uses the same balloon and text as acionarBalaoDr but shows doutorNinja in place of the
	/// regular avatar.
	/// </summary>
	public void acionarBalaoDrNinja(string frase)
	{
		GetComponent<AudioSource>().PlayOneShot(nextAudio);
		avatarJohn.SetActive(false);
		dialogoJohn.SetActive(false);
		nextJohn.SetActive(false);
		johnText.text = string.Empty;
		drText.text = LeanLocalization.GetTranslation(frase).Text;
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
		// The collider is switched off again so the ended dialogue cannot be triggered while
		// sairLoja runs.
		GetComponent<BoxCollider>().enabled = false;
		StartCoroutine(sairLoja());
	}

	public void botaosair()
    {

		StartCoroutine(sairLoja());
    }

    public IEnumerator sairLoja()
	{
		Instantiate(fadein, transform.position, transform.rotation);
		GetComponent<AudioSource>().PlayOneShot(nextAudio);

		// This object's own AudioSource, the one played in iniciarDialogo, fades out during the 2
		// s wait.
		musicaloja = GetComponent<AudioSource>();
		StartCoroutine(fadeAudio(musicaloja));
		
		yield return new WaitForSeconds(2f);
		UIgame.SetActive(true);
		john.SetActive(true);
		gameControler.SetActive(true);
		cameraJohn.SetActive(true);
		cameraDialogo.SetActive(false);
		missoesUIhud.SetActive(true);
		colliderConversarLoja.SetActive(true);
        musicaAmbiente.GetComponent<AudioSource>().Play();
		// Each run of sairLoja advances the mission manager once, whether it was started by
		// fimDepapo or botaosair.
		this.gerenciadorMissoes.GetComponent<gerenciadorMissoes>().proximaMissao();
		Cursor.visible = false;

		miniMap.SetActive(true);
		canvasDinamico.SetActive(true);
		mapaMenu.enabled = true;

        // Destroying this object ends the dialogue for good and stops any coroutines still running
        // on it.
        Destroy(this.gameObject);
	
	}
	IEnumerator voltarPodenext()
	{
		yield return new WaitForSeconds(0.4f);
		podeNext = true;
	}
	}
