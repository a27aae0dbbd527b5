/*
 * Runs a building-repair screen. Pressing E opens a repair HUD that hides the player, blurs the
 * camera and compares the required wood, ore, coins and tools against the saved inventory. On
 * confirmation, a coroutine plays sounds, deducts the costs, swaps the broken model for the
 * repaired one and closes the HUD, destroying objetoPaiDestruir. Leaving without repairing
 * restores the normal HUD and re-arms the E key. The pode flag keeps the HUD from reopening while
 * it is shown, and reparou keeps the repair from running twice.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityStandardAssets.CinematicEffects;

public class repararConstrucoes : MonoBehaviour {

	[Header ("HUDs")]
	public GameObject HUDReparo;
	public GameObject HUDprincipal;
	public GameObject HUDMissoes;

	[Header ("Quais itens necessarios?")]
	public bool madeira;
	public bool minerio;
	public bool moeda;
	public bool martelo;
	public bool machado;
	public bool peDecabra;

	[Header ("Qual quantidade necessaria?")]
	public int qtdMadeira;
	public int qtdMinerio;
	public int qtdMoeda;

	[Header ("Icones")]
	public GameObject madeiraIcon;
	public GameObject minerioIcon;
	public GameObject moedaIcon;
	public GameObject marteloIcon;
	public GameObject machadoIcon;
	public GameObject peDeCabraIcon;

	[Header ("Textos de quantidaes de itens")]
	public Text madeiraTexto;
	public Text minerioTexto;
	public Text moedasTexto;

	[Header ("Textos de quantidaes de itens do menu Topo")]
	public Text madeiraTopTexto;
	public Text minerioTopTexto;
	public Text moedasTopTexto;

	[Header ("Textos de quantidaes de itens do HUD")]
	public Text madeiraHUDTexto;
	public Text minerioHUDTexto;
	public Text moedasHUDTexto;

	[Header ("Objeto destruidos")]
	public GameObject construcaoQuebrada;

	[Header ("Objeto consertados")]
	public GameObject construcaoConsertada;

	[Header ("Objeto consertados Preto e Branco")]
	public GameObject construcaoConsertadaPB;

	[Header ("Gerais")]
	public GameObject btItensInsuficientes;
	public GameObject john;
	public GameObject cameraJohn;
	/// <summary>
	/// Depth-of-field effect on the player camera, fetched again each time the HUD opens or closes.
	/// </summary>
	DepthOfField dof;
	/// <summary>
	/// Set by the first repair, so later calls to inciarReparo do nothing.
	/// </summary>
	bool reparou;

	public AudioSource tocadorObjeto;

	public GameObject torreQuebradaFBX;
	public GameObject torreConsertadaFBX;
	public GameObject objetoPaiDestruir;

	[Header ("Audios")]
	public AudioClip consertandoAudio;
	public AudioClip consertoConcluido;
	public GameObject textoInteracao;
	public gerenciadorMapaMenu pauseMenu;

	/// <summary>
	/// Cleared when the HUD opens and set again only by sair, so after a completed repair it stays
	/// false.
	/// </summary>
	bool pode = true;


	// Use this for initialization
	void Start () {
	
	
	}
	




	void FixedUpdate ()
	{
	
		// Input is polled in FixedUpdate. A key held across several physics steps still opens the
		// HUD only once, because pode is cleared at once.
		if (Input.GetKey ("e") && pode) {
		
		pode = false;	
		iniciarHud ();

		}
	
	}

	void iniciarHud ()
	{
		
		pauseMenu.enabled = false;
		tocadorObjeto.Play ();
		Cursor.visible = true;
		john.SetActive (false);
		dof = cameraJohn.GetComponent<DepthOfField> ();
		dof.enabled = true;
		HUDReparo.SetActive (true);
		HUDprincipal.SetActive (false);
		HUDMissoes.SetActive (false);
		verificarItens ();
	
	
	}


	void verificarItens()
	{
	
		//>>>>>>TEXTOS DIGITAIS NORMAIS<<<<<<<<

		madeiraTopTexto.text = PersistenceManager.instance.inventory.madeiras.ToString ();
		minerioTopTexto.text = PersistenceManager.instance.inventory.minerios.ToString ();
		moedasTopTexto.text = PersistenceManager.instance.inventory.moedas.ToString ();



		if (madeira) {
			madeiraIcon.SetActive (true);
			madeiraTexto.text = qtdMadeira.ToString ();

		}
		if (minerio) {
			minerioIcon.SetActive (true);
			minerioTexto.text = qtdMinerio.ToString ();
		}
		if (moeda) {
			moedaIcon.SetActive (true);
			moedasTexto.text = qtdMoeda.ToString ();
		}
		if (martelo) {
			marteloIcon.SetActive (true);
		}
		if (machado) {
			machadoIcon.SetActive (true);
		}
		if (peDecabra) {
			peDeCabraIcon.SetActive (true);
		}
	
		// The insufficient-items button is hidden only when all three amounts are covered and one
		// of three tool cases also matches. For example, needing 5 wood with 7 owned passes the
		// amount check. The tool cases are: hammer alone, checked in the inventory; hammer plus
		// axe, with the axe read from PlayerPrefs; or all three tools, all read from PlayerPrefs.
		// Any other combination leaves the button as it was.
		if (qtdMadeira <= PersistenceManager.instance.inventory.madeiras && qtdMinerio <= PersistenceManager.instance.inventory.minerios && qtdMoeda <= PersistenceManager.instance.inventory.moedas) {
		
			if (martelo && !machado && !peDecabra && PersistenceManager.instance.inventory.martelo) {
				btItensInsuficientes.SetActive (false);
			}
			if (martelo && machado && !peDecabra && PersistenceManager.instance.inventory.martelo && PlayerPrefs.GetString ("machado") == "true") {
				btItensInsuficientes.SetActive (false);
			}
			if (martelo && machado && peDecabra && PlayerPrefs.GetString ("martelo") == "true" && PlayerPrefs.GetString ("machado") == "true" && PlayerPrefs.GetString ("peDecabra") == "true") {
				btItensInsuficientes.SetActive (false);
			}
		}

	}

	public void inciarReparo ()
	{

		StartCoroutine (reparar ());
	}


	IEnumerator reparar ()
	{
		// Guard so a second press during the 1.5 second wait starts nothing new.
		if (!reparou) {

			Cursor.visible = false;
			reparou = true;

			this.GetComponent<AudioSource> ().PlayOneShot (consertandoAudio);
			yield return new WaitForSeconds (1.5f);

			// Costs are taken after the delay. For example, 7 wood minus 5 leaves 2, which is then
			// written to both the top menu and the HUD texts.
			custosReparar ();
			construcaoConsertadaPB.SetActive (false);
			tocadorObjeto.PlayOneShot (consertoConcluido);

			torreQuebradaFBX.SetActive (false);
			torreConsertadaFBX.SetActive (true);

			yield return new WaitForSeconds (1f);
			sairReparar ();
		}

	}


	public void sair ()
	{
		pauseMenu.enabled = true;
		tocadorObjeto.Play ();
		Cursor.visible = false;
		john.SetActive (true);
		dof = cameraJohn.GetComponent<DepthOfField> ();
		dof.enabled = false;
		HUDReparo.SetActive (false);
		HUDprincipal.SetActive (true);
		HUDMissoes.SetActive (true);
		pode = true;
		textoInteracao.SetActive (false);

		
	}

	public void sairReparar ()
	{
		pauseMenu.enabled = true;
		tocadorObjeto.Play ();
		Cursor.visible = false;
		john.SetActive (true);
		dof = cameraJohn.GetComponent<DepthOfField> ();
		dof.enabled = false;
		HUDReparo.SetActive (false);
		HUDprincipal.SetActive (true);
		HUDMissoes.SetActive (true);
		textoInteracao.SetActive (false);
		// Destroys objetoPaiDestruir; unlike sair, this path does not reset pode.
		Destroy (objetoPaiDestruir);
		
	}


	void custosReparar ()
	{

		// Amounts are subtracted as stored, whether or not the matching item flag is set, so a
		// zero amount leaves the total unchanged.
		PersistenceManager.instance.inventory.madeiras = PersistenceManager.instance.inventory.madeiras - qtdMadeira;
		PersistenceManager.instance.inventory.minerios = PersistenceManager.instance.inventory.minerios - qtdMinerio;
		PersistenceManager.instance.inventory.moedas = PersistenceManager.instance.inventory.moedas - qtdMoeda;


		madeiraTopTexto.text = PersistenceManager.instance.inventory.madeiras.ToString ();
		minerioTopTexto.text = PersistenceManager.instance.inventory.minerios.ToString ();
		moedasTopTexto.text = PersistenceManager.instance.inventory.moedas.ToString ();

		madeiraHUDTexto.text = PersistenceManager.instance.inventory.madeiras.ToString ();
		minerioHUDTexto.text = PersistenceManager.instance.inventory.minerios.ToString ();
		moedasHUDTexto.text = PersistenceManager.instance.inventory.moedas.ToString ();
	}

}
