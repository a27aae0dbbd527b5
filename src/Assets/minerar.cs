/*
 * Drives a timing mini-game for mining. A slider sweeps up and down while the player clicks, and a
 * click inside the current target band counts as a hit while one outside counts as a miss. The hit
 * count starts at 3. Each hit picks a new band from a harder set and misses lower the count;
 * reaching 0 closes the game, while 6 hits shows a prize that E collects as one ore. iniciarTudo
 * must run first, because it stores the pose that Update pins the player to and starts the sweep
 * coroutine.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class minerar : MonoBehaviour {

	public Animator lenhador;
	GameObject posicaoInicial;
	public GameObject john;
	bool podeBater;
	public Slider minerarBarra;
	public Slider barraDanoVitoria;
	public GameObject troncoPai;
	public GameObject camera1;
	public AudioClip cortando;
	public AudioClip comemorando;
	public AudioClip erro;
	public GameObject posicaoImpacto;
	public GameObject particulaImpacto;
	public GameObject particulaImpacto2;
	public GameObject johnOriginal;
	public GameObject cameraJohn;
	public GameObject mecanicasPai;
	public GameObject detectorMinerar;
	bool finalizar;
	public GameObject troncosCortados;
	Vector3 posicaoJohn;
	Quaternion rotacaoJohn;
	public GameObject botaoIcone;
	public GameObject audioAmbiente;
	/// <summary>
	/// Hit counter, mirrored on barraDanoVitoria, with 3 as the starting value.
	/// </summary>
	int acertou = 3;

	/// <summary>
	/// Active target band: 1-4, 11-14 or 21-24, matching the image field with the same number.
	/// </summary>
	int estados = 1;
	/// <summary>
	/// Current hit band on the slider, inclusive at both ends.
	/// </summary>
	int limiteMinimo;
	int limiteMaximo = 100;
	GameObject imagemAcerto;

	public GameObject estadosImagens_1;
	public GameObject estadosImagens_2;
	public GameObject estadosImagens_3;
	public GameObject estadosImagens_4;
	public GameObject estadosImagens_11;
	public GameObject estadosImagens_12;
	public GameObject estadosImagens_13;
	public GameObject estadosImagens_14;
	public GameObject estadosImagens_21;
	public GameObject estadosImagens_22;
	public GameObject estadosImagens_23;
	public GameObject estadosImagens_24;

	public GameObject hudPremio;
	public GameObject miniGame;
	public GameObject objetoPai;

	bool premio;

	public Text uiMinerios;

	public void iniciarTudo()
	{

		audioAmbiente.SetActive(false);
		posicaoJohn = john.transform.position;
		rotacaoJohn = john.transform.rotation;
		camera1.SetActive (true);
		podeBater = false;
		johnOriginal.SetActive (false);
		finalizar = false;
		StartCoroutine (addTempo ());
		iniciarEstados ();
		barraDanoVitoria.value = 3;
		acertou = 3;
	}

	void Update ()
	{

		john.transform.position = posicaoJohn;
		john.transform.rotation = rotacaoJohn;

		// A click counts only while podeBater is set and the prize is not showing. voltarestado
		// sets podeBater again 0.1 seconds after each swing.
		if (Input.GetMouseButtonDown (0) && podeBater && !premio) {
		
			// Both ends are inclusive: with a band of 50 to 80, values 50 and 80 hit and 81
			// misses.
			if (minerarBarra.value >= limiteMinimo && minerarBarra.value <= limiteMaximo) {
			
				acertou++;
				minerarBarra.GetComponent<AudioSource> ().PlayOneShot (comemorando);
				barraDanoVitoria.value = acertou;
				StartCoroutine (piscarAcertos ());
			
			} else {
			
				minerarBarra.GetComponent<AudioSource> ().PlayOneShot (erro);
				acertou--;
				barraDanoVitoria.value = acertou;


				// At zero hits the mini-game closes, the player and camera come back, and the
				// mining detector is re-armed through Reiniciar.
				if (acertou <= 0) {
				

					detectorMinerar.SetActive (true);

					detectorMinerar.GetComponent<detectorMinerar> ().Reiniciar ();
					johnOriginal.SetActive (true);
					cameraJohn.SetActive (true);
					audioAmbiente.SetActive (true);
					miniGame.SetActive (false);



			
				}
			}
			podeBater = false;
			john.transform.position = posicaoJohn;
			john.transform.rotation = rotacaoJohn;
			lenhador.SetBool ("Batendo", true);
			GetComponent<AudioSource> ().Stop ();
			GetComponent<AudioSource> ().PlayOneShot (cortando);
			StartCoroutine (voltarestado ());
		}

		// Polled with GetKey, so the prize is collected in the first frame that E is held while
		// premio is set, adding one ore to the saved inventory.
		if (Input.GetKey ("e") && premio) {
		
			hudPremio.SetActive (false);
			audioAmbiente.SetActive (true);
			johnOriginal.SetActive (true);
			cameraJohn.SetActive (true);

			PersistenceManager.instance.inventory.minerios = PersistenceManager.instance.inventory.minerios + 1;
			uiMinerios.text = PersistenceManager.instance.inventory.minerios.ToString();

			Destroy (objetoPai);
		
		
		}

	
	}

	IEnumerator voltarestado()
	{
		yield return new WaitForSeconds (0.1f);
		Instantiate (particulaImpacto, posicaoImpacto.transform.position, posicaoImpacto.transform.rotation);
		Instantiate (particulaImpacto2, posicaoImpacto.transform.position, posicaoImpacto.transform.rotation);
		lenhador.SetBool ("Batendo", false);
		john.transform.position = posicaoJohn;
		john.transform.rotation = rotacaoJohn;
		podeBater = true;
	
	}

	IEnumerator addTempo()
	{
		yield return new WaitForSeconds (0.5f);
		podeBater = true;
		// The sweep repeats while there are fewer than 7 hits. It goes up from 2 to 101, then down
		// from 98 to 0, one value per step.
		while(acertou < 7 )
		{
		for (int i = 0; i < 100; i++)
		{
			// A 0.0001 second wait is shorter than a frame, so each step takes at least one frame
			// and the sweep speed follows the frame rate.
			yield return new WaitForSeconds (0.0001f);
			minerarBarra.value = i+2;
		}

		for (int i = 100; i > 1; i--)
		{
			yield return new WaitForSeconds (0.0001f);
			minerarBarra.value = i-2;
		}
	}
	
	}
	void iniciarEstados()
	{
	
		// Random.Range with integers excludes the upper bound, so this picks 1 to 4. Each
		// first-tier band is 30 wide.
		estados = Random.Range (1, 5);
		if (estados == 1) {
			apagarImagens();
			estadosImagens_1.SetActive (true);
			limiteMinimo = 50;
			limiteMaximo = 80;
		}
		if (estados == 2) {
			apagarImagens();
			estadosImagens_2.SetActive (true);
			limiteMinimo = 25;
			limiteMaximo = 55;
		}
		if (estados == 3) {
			apagarImagens();
			estadosImagens_3.SetActive (true);
			limiteMinimo = 6;
			limiteMaximo = 36;
		}
		if (estados == 4) {
			apagarImagens();
			estadosImagens_4.SetActive (true);
			limiteMinimo = 70;
			limiteMaximo = 100;
		}
	
	}
	void trocarEstados()
	{

		// Second tier, 11 to 14, used at 4 hits. Bands narrow to 20 or less, for example 59 to 79.
		estados = Random.Range (11, 15);
		if (estados == 11) {
			apagarImagens();
			estadosImagens_11.SetActive (true);
			limiteMinimo = 59;
			limiteMaximo = 79;
		}
		if (estados == 12) {
			apagarImagens();
			estadosImagens_12.SetActive (true);
			limiteMinimo = 14;
			limiteMaximo = 34;
		}
		if (estados == 13) {
			apagarImagens();
			estadosImagens_13.SetActive (true);
			limiteMinimo = 39;
			limiteMaximo = 59;
		}
		if (estados == 14) {
			apagarImagens();
			estadosImagens_14.SetActive (true);
			limiteMinimo = 83;
			limiteMaximo = 100;
		}

	
	}

	void ultmoEstados()
	{

		// Last tier, 21 to 24, used at 5 hits. Bands are 18 or 19 wide.
		estados = Random.Range (21, 25);
		if (estados == 21) {
			apagarImagens();
			estadosImagens_21.SetActive (true);
			limiteMinimo = 68;
			limiteMaximo = 86;
		}
		if (estados == 22) {
			apagarImagens();
			estadosImagens_22.SetActive (true);
			limiteMinimo = 50;
			limiteMaximo = 69;
		}
		if (estados == 23) {
			apagarImagens();
			estadosImagens_23.SetActive (true);
			limiteMinimo = 28;
			limiteMaximo = 46;
		}
		if (estados == 24) {
			apagarImagens();
			estadosImagens_24.SetActive (true);
			limiteMinimo = 8;
			limiteMaximo = 27;
		}

	
	}

	void apagarImagens()
	{
		estadosImagens_1.SetActive (false);
		estadosImagens_2.SetActive (false);
		estadosImagens_3.SetActive (false);
		estadosImagens_4.SetActive (false);
		estadosImagens_11.SetActive (false);
		estadosImagens_12.SetActive (false);
		estadosImagens_13.SetActive (false);
		estadosImagens_14.SetActive (false);
		estadosImagens_21.SetActive (false);
		estadosImagens_22.SetActive (false);
		estadosImagens_23.SetActive (false);
		estadosImagens_24.SetActive (false);
	
	}

	IEnumerator piscarAcertos()
	{
	
		// Finds the image of the band that was just hit so it can blink three times before the
		// next band is chosen.
		switch (estados) {
		case 1:
			imagemAcerto = estadosImagens_1;
			break;
		case 2:
			imagemAcerto = estadosImagens_2;
			break;
		case 3:
			imagemAcerto = estadosImagens_3;
			break;
		case 4:
			imagemAcerto = estadosImagens_4;
			break;

		case 11:
			imagemAcerto = estadosImagens_11;
			break;
		case 12:
			imagemAcerto = estadosImagens_12;
			break;
		case 13:
			imagemAcerto = estadosImagens_13;
			break;
		case 14:
			imagemAcerto = estadosImagens_14;
			break;
		case 21:
			imagemAcerto = estadosImagens_21;
			break;
		case 22:
			imagemAcerto = estadosImagens_22;
			break;
		case 23:
			imagemAcerto = estadosImagens_23;
			break;
		case 24:
			imagemAcerto = estadosImagens_24;
			break;
		}
		
		for (int ac = 0; ac < 3; ac++)
		{
			yield return new WaitForSeconds (0.1f);
			imagemAcerto.SetActive (false);
			yield return new WaitForSeconds (0.1f);
			imagemAcerto.SetActive (true);
		}

	//MECANICAS
		if (acertou < 4 && acertou > 0) {
		
			iniciarEstados();
		
		}
		
		
		// After the blink, the hit count chooses what comes next: 1 to 3 stays in the first tier,
		// 4 moves to the second, 5 to the last, and 6 or more shows the prize.
		if (acertou == 4) {
			
			trocarEstados();
		
		}

		if (acertou == 5) {
		
			ultmoEstados();
		
		}
		if (acertou >= 6) {
		
			apresentarPremio();
		}

	
	}

	void apresentarPremio()
	{
	
		hudPremio.SetActive (true);
		premio = true;
	
	}





}
