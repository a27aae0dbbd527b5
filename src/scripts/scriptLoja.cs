/*
 * Mirrors the player's stored resources and skill levels into a shop screen and sells six tools
 * for coins. Every physics step, FixedUpdate copies the wood, ore and coin counts and the skill
 * values from the PersistenceManager singleton into texts and sliders. Any skill above 100 is
 * written back to storage as 100, and the bought markers are switched on for tools the inventory
 * already owns. UI buttons call the selection methods to show one tool's panel at a time. The
 * comprar methods take the price from the shared coin count and set the owned flag that the next
 * refresh reads.
 */
using UnityEngine;
using UnityEngine.UI;

public class scriptLoja : MonoBehaviour {
	/// <summary>
	/// Each slider below shows one skill's level and is fed by atualizarValores on every fixed
	/// step.
	/// </summary>
	[Header ("barras de habilidade")]
	public Slider barraJumpOver;
	public Slider climb;
	public Slider construir;
	public Slider plantarCozinhar;
	public Slider bicicleta;
	public Slider jogarbasket;
	public Slider pescar;
	public Slider andarCavalo;
	public Slider arcoFlecha;
	public Slider dirigirCarro;
	public Slider tocarPiano;
	public Slider dirigirCaminhao;

	/// <summary>
	/// Percentage labels paired one to one with the sliders above, written as the value followed by
	/// a percent sign.
	/// </summary>
	[Header ("textos valores")]
	public Text valorJumpOver;
	public Text valorClimb;
	public Text valorConstruir;
	public Text valorPlantarCozinhar;
	public Text valorBicicleta;
	public Text valorBasket;
	public Text valorPescar;
	public Text valorCavalo;
	public Text valorArcoFlecha;
	public Text valorDirigirCarro;
	public Text valorPiano;
	public Text valorDirigirCaminhao;

	/// <summary>
	/// Resource counters refreshed from the shared inventory on each fixed step, so coins spent in
	/// a purchase show here at the next step.
	/// </summary>
	public Text moedas;
	public Text madeiras;
	public Text minerios;


	[Header ("Seçoes")]
	public GameObject comprarFerramentas;
	/// <summary>
	/// Detail panels for the six tools; desligarUIitens hides all of them, so a selection method
	/// leaves exactly one visible.
	/// </summary>
	public GameObject marteloUI, machadoUI, pedecabraUI, lanternaUI, picaretaUI, paUI;

	/// <summary>
	/// Markers switched on by verificarComprado when the matching inventory flag is set; nothing in
	/// this class switches them off again.
	/// </summary>
	[Header ("Botoes comprados")]
	public GameObject comprouMartelo;
	public GameObject comprouMachado;
	public GameObject comprouLockPick;
	public GameObject comprouLanterna;
	public GameObject comprouPicareta;
	public GameObject comprouPa;


	[Header ("audio")]
	public AudioClip selecionar;
	public AudioClip comprouObjeto;
	public AudioClip somErro;

	/// <summary>
	/// Coin prices compared against inventory.moedas in the matching comprar method; a price equal
	/// to the balance counts as affordable.
	/// </summary>
	[Header ("valores itens")]
	public int valorMartelo;
	public int valorLanterna;
	public int valorMachado;
	public int valorPa;
	public int valorPicareta;
	public int valorLockPick;

	/// <summary>
	/// Second set of owned indicators, enabled both at purchase time and on every refresh.
	/// </summary>
	[Header ("Itens Comprados")]
	public GameObject marteloOk;
	public GameObject lockPickOk;
	public GameObject lanternaOK;
	public GameObject machadoOK;
	public GameObject picaretaOK;
	public GameObject paOk;

	[Header ("textos preços")]
	public Text precoMartelo;
	public Text precoMachado;
	public Text precoLock;
	public Text precoLanterna;
	public Text precoPicareta;
	public Text precoPa;

	public gerenciadorMapaMenu mapaMenu;
	// Use this for initialization
	void Start () {

		// Disables the map menu component once, when the shop starts, so Unity stops calling its
		// per-frame methods.
		mapaMenu.enabled = false;

	}
	
	/// <summary>
	/// Refreshing values and markers in this order has no dependency between the two calls.
	/// </summary>
	void FixedUpdate () {

		atualizarValores();
		verificarComprado ();

	}

	/// <summary>
	/// Writes each skill to its slider and then to its label, and writes a value above 100 back as
	/// 100 so the cap persists. Example: escalar at 130 is passed to the slider as 130, fails the
	/// first test and passes the second. It is then stored as 100 and labelled 100%, and the next
	/// call shows 100 in both.
	/// </summary>
	void atualizarValores()
	{

		madeiras.text = PersistenceManager.instance.inventory.madeiras.ToString ();
		minerios.text = PersistenceManager.instance.inventory.minerios.ToString ();
		moedas.text = PersistenceManager.instance.inventory.moedas.ToString ();

		barraJumpOver.value = PersistenceManager.instance.skills.movimentacao;
		if (PersistenceManager.instance.skills.movimentacao <= 100) 
		{
			valorJumpOver.text = PersistenceManager.instance.skills.movimentacao.ToString () + "%";
		}
		if (PersistenceManager.instance.skills.movimentacao > 100) 
		{
			PersistenceManager.instance.skills.movimentacao = 100;
			valorJumpOver.text = PersistenceManager.instance.skills.movimentacao.ToString () + "%";
		}

		climb.value = PersistenceManager.instance.skills.escalar;
		if (PersistenceManager.instance.skills.escalar <= 100) 
		{
			valorClimb.text = PersistenceManager.instance.skills.escalar.ToString () + "%";
		}
		if (PersistenceManager.instance.skills.escalar > 100) 
		{
			PersistenceManager.instance.skills.escalar = 100;
			valorClimb.text = PersistenceManager.instance.skills.escalar.ToString () + "%";
		}

		construir.value = PersistenceManager.instance.skills.reparar;
		if (PersistenceManager.instance.skills.reparar <= 100) 
		{
			valorConstruir.text = PersistenceManager.instance.skills.reparar.ToString () + "%";
		}
		if (PersistenceManager.instance.skills.reparar > 100) 
		{
			PersistenceManager.instance.skills.reparar = 100;
			valorConstruir.text = PersistenceManager.instance.skills.reparar.ToString () + "%";
		}

		// The planting and cooking skill lives in PlayerPrefs under the key from
		// GerenciadorDeHabilidades, not in PersistenceManager. GetFloat returns 0 for a missing
		// key, so a fresh profile shows 0%, and the cap is saved back with SetFloat.
		plantarCozinhar.value = PlayerPrefs.GetFloat(GerenciadorDeHabilidades.SKILL_PLANTAR_KEY);
		if (PlayerPrefs.GetFloat(GerenciadorDeHabilidades.SKILL_PLANTAR_KEY) <= 100) 
		{
			valorPlantarCozinhar.text = PlayerPrefs.GetFloat (GerenciadorDeHabilidades.SKILL_PLANTAR_KEY).ToString () + "%";
		}
		if (PlayerPrefs.GetFloat(GerenciadorDeHabilidades.SKILL_PLANTAR_KEY) > 100) 
		{
			PlayerPrefs.SetFloat (GerenciadorDeHabilidades.SKILL_PLANTAR_KEY,100);
			valorPlantarCozinhar.text = PlayerPrefs.GetFloat (GerenciadorDeHabilidades.SKILL_PLANTAR_KEY).ToString () + "%";
		}

		bicicleta.value = PersistenceManager.instance.skills.bicicleta;
		if (PersistenceManager.instance.skills.bicicleta <= 100) 
		{
			valorBicicleta.text = PersistenceManager.instance.skills.bicicleta.ToString () + "%";
		}
		if (PersistenceManager.instance.skills.bicicleta > 100) 
		{
			PersistenceManager.instance.skills.bicicleta = 100;
			valorBicicleta.text = PersistenceManager.instance.skills.bicicleta.ToString () + "%";
		}

		jogarbasket.value = PersistenceManager.instance.skills.basquete;
		if (PersistenceManager.instance.skills.basquete <= 100) 
		{
			valorBasket.text = PersistenceManager.instance.skills.basquete.ToString () + "%";
		}
		if (PersistenceManager.instance.skills.basquete > 100) 
		{
			PersistenceManager.instance.skills.basquete = 100;
			valorBasket.text = PersistenceManager.instance.skills.basquete.ToString () + "%";
		}

		pescar.value = PersistenceManager.instance.skills.pescar;
		if (PersistenceManager.instance.skills.pescar <= 100) 
		{
			valorPescar.text = PersistenceManager.instance.skills.pescar.ToString () + "%";
		}
		if (PersistenceManager.instance.skills.pescar > 100) 
		{
			PersistenceManager.instance.skills.pescar = 100;
			valorPescar.text = PersistenceManager.instance.skills.pescar.ToString () + "%";
		}

		andarCavalo.value = PersistenceManager.instance.skills.cavalo;
		if (PersistenceManager.instance.skills.cavalo <= 100) 
		{
			valorCavalo.text = PersistenceManager.instance.skills.cavalo.ToString () + "%";
		}
		if (PersistenceManager.instance.skills.cavalo > 100) 
		{
			PersistenceManager.instance.skills.cavalo = 100;
			valorCavalo.text = PersistenceManager.instance.skills.cavalo.ToString () + "%";
		}

		arcoFlecha.value = PersistenceManager.instance.skills.arco;
		if (PersistenceManager.instance.skills.arco <= 100) 
		{
			valorArcoFlecha.text = PersistenceManager.instance.skills.arco.ToString () + "%";
		}
		if (PersistenceManager.instance.skills.arco > 100) 
		{
			PersistenceManager.instance.skills.arco = 100;
			valorArcoFlecha.text = PersistenceManager.instance.skills.arco.ToString () + "%";
		}
	
		dirigirCarro.value = PersistenceManager.instance.skills.carro;
		if (PersistenceManager.instance.skills.carro <= 100) 
		{
			valorDirigirCarro.text = PersistenceManager.instance.skills.carro.ToString () + "%";
		}
		if (PersistenceManager.instance.skills.carro > 100) 
		{
			PersistenceManager.instance.skills.carro = 100;
			valorDirigirCarro.text = PersistenceManager.instance.skills.carro.ToString () + "%";
		}

		tocarPiano.value = PersistenceManager.instance.skills.piano;
		if (PersistenceManager.instance.skills.piano <= 100) 
		{
			valorPiano.text = PersistenceManager.instance.skills.piano.ToString () + "%";
		}
		if (PersistenceManager.instance.skills.piano > 100) 
		{
			PersistenceManager.instance.skills.piano = 100;
			valorPiano.text = PersistenceManager.instance.skills.piano.ToString () + "%";
		}

		dirigirCaminhao.value = PersistenceManager.instance.skills.caminhao;
		if (PersistenceManager.instance.skills.caminhao <= 100) 
		{
			valorDirigirCaminhao.text = PersistenceManager.instance.skills.caminhao.ToString () + "%";
		}
		if (PersistenceManager.instance.skills.caminhao > 100) 
		{
			PersistenceManager.instance.skills.caminhao = 100;
			valorDirigirCaminhao.text = PersistenceManager.instance.skills.caminhao.ToString () + "%";
		}

	
	}

	/// <summary>
	/// Opens the purchase section without picking a tool, so no detail panel shows until a
	/// selection method runs.
	/// </summary>
	public void irComprar(){
		GetComponent<AudioSource> ().PlayOneShot (selecionar);
		comprarFerramentas.SetActive (true);
	}
	/// <summary>
	/// Each selection method plays the select sound, hides every panel and then shows its own; that
	/// order is what keeps a single panel open.
	/// </summary>
	public void martelo()
	{
		GetComponent<AudioSource> ().PlayOneShot (selecionar);
		desligarUIitens ();
		marteloUI.SetActive (true);
	}
	public void machado()
	{
		GetComponent<AudioSource> ().PlayOneShot (selecionar);
		desligarUIitens ();
		machadoUI.SetActive (true);
	}
	public void peDeCabra(){
		GetComponent<AudioSource> ().PlayOneShot (selecionar);
		desligarUIitens ();
		pedecabraUI.SetActive (true);
	}
	public void lanterna(){
		GetComponent<AudioSource> ().PlayOneShot (selecionar);
		desligarUIitens ();
		lanternaUI.SetActive (true);
	}
	public void picareta(){
		GetComponent<AudioSource> ().PlayOneShot (selecionar);
		desligarUIitens ();
		picaretaUI.SetActive (true);
	}
	public void pa(){
		GetComponent<AudioSource> ().PlayOneShot (selecionar);
		desligarUIitens ();
		paUI.SetActive (true);
	}

	public void desligarUIitens(){
		marteloUI.SetActive (false);
		machadoUI.SetActive (false);
		pedecabraUI.SetActive (false);
		lanternaUI.SetActive (false);
		picaretaUI.SetActive (false);
		paUI.SetActive (false);
	}

	/// <summary>
	/// Only ever activates objects, so a flag that later turns false leaves its markers on. Because
	/// it runs every fixed step, tools granted outside the shop also show as bought here.
	/// </summary>
	public void verificarComprado(){
	if (PersistenceManager.instance.inventory.martelo == true) 
		{
			comprouMartelo.SetActive (true);
			marteloOk.SetActive (true);
		}
		if (PersistenceManager.instance.inventory.lockPick == true) 
		{
			comprouLockPick.SetActive (true);
			lockPickOk.SetActive (true);
		}
		if (PersistenceManager.instance.inventory.lanterna == true) 
		{
			comprouLanterna.SetActive (true);
			lanternaOK.SetActive (true);
		}
		if (PersistenceManager.instance.inventory.machado == true) 
		{
			comprouMachado.SetActive (true);
			machadoOK.SetActive (true);
		}
		if (PersistenceManager.instance.inventory.picareta == true) 
		{
			comprouPicareta.SetActive (true);
			picaretaOK.SetActive (true);
		}
		if (PersistenceManager.instance.inventory.pa == true) 
		{
			comprouPa.SetActive (true);
			paOk.SetActive (true);
		}

	}


	/// <summary>
	/// All six comprar methods share this pattern. If coins cover the price, it subtracts the
	/// price, sets the owned flag, shows the passed-in button object, plays the success clip and
	/// enables the Ok marker; otherwise it plays the error clip and changes nothing. Example: 120
	/// coins with valorMartelo 80 leaves 40 coins and martelo true, while 70 coins only plays the
	/// error sound.
	/// </summary>
	public void comprarMartelo(GameObject botaoAdquirido){
		if (PersistenceManager.instance.inventory.moedas >= valorMartelo) 
		{
			PersistenceManager.instance.inventory.moedas = PersistenceManager.instance.inventory.moedas - valorMartelo;
			PersistenceManager.instance.inventory.martelo = true;
			botaoAdquirido.SetActive (true);
			GetComponent<AudioSource> ().PlayOneShot (comprouObjeto);
			marteloOk.SetActive (true);

		}

		else
		{
			GetComponent<AudioSource> ().PlayOneShot (somErro);
		}
	}
	/// <summary>
	/// Same pattern as comprarMartelo, using the lanterna flag and valorLanterna.
	/// </summary>
	public void comprarLanterna(GameObject botaoAdquirido){
		if (PersistenceManager.instance.inventory.moedas >= valorLanterna) 
		{
			PersistenceManager.instance.inventory.moedas = PersistenceManager.instance.inventory.moedas - valorLanterna;
			PersistenceManager.instance.inventory.lanterna = true;
			botaoAdquirido.SetActive (true);
			GetComponent<AudioSource> ().PlayOneShot (comprouObjeto);
			lanternaOK.SetActive (true);
		}
		else
		{
			GetComponent<AudioSource> ().PlayOneShot (somErro);
		}
	}
	/// <summary>
	/// Same pattern, using the machado flag and valorMachado.
	/// </summary>
	public void comprarMachado(GameObject botaoAdquirido){
		if (PersistenceManager.instance.inventory.moedas >= valorMachado) 
		{
			PersistenceManager.instance.inventory.moedas = PersistenceManager.instance.inventory.moedas - valorMachado;
			PersistenceManager.instance.inventory.machado = true;
			botaoAdquirido.SetActive (true);
			GetComponent<AudioSource> ().PlayOneShot (comprouObjeto);
			machadoOK.SetActive (true);
		}
		else
		{
			GetComponent<AudioSource> ().PlayOneShot (somErro);
		}
	}
	/// <summary>
	/// Same pattern, using the pa flag and valorPa.
	/// </summary>
	public void comprarPa(GameObject botaoAdquirido){
		if (PersistenceManager.instance.inventory.moedas >= valorPa) 
		{
			PersistenceManager.instance.inventory.moedas = PersistenceManager.instance.inventory.moedas - valorPa;
			PersistenceManager.instance.inventory.pa = true;
			botaoAdquirido.SetActive (true);
			GetComponent<AudioSource> ().PlayOneShot (comprouObjeto);
			paOk.SetActive (true);
		}
		else
		{
			GetComponent<AudioSource> ().PlayOneShot (somErro);
		}
	}
	/// <summary>
	/// Same pattern, using the picareta flag and valorPicareta.
	/// </summary>
	public void comprarPicareta(GameObject botaoAdquirido){
		if (PersistenceManager.instance.inventory.moedas >= valorPicareta) 
		{
			PersistenceManager.instance.inventory.moedas = PersistenceManager.instance.inventory.moedas - valorPicareta;
			PersistenceManager.instance.inventory.picareta = true;
			botaoAdquirido.SetActive (true);
			GetComponent<AudioSource> ().PlayOneShot (comprouObjeto);
			picaretaOK.SetActive (true);
		}
		else
		{
			GetComponent<AudioSource> ().PlayOneShot (somErro);
		}
	}
	/// <summary>
	/// Same pattern, using the lockPick flag and valorLockPick; its markers are comprouLockPick and
	/// lockPickOk.
	/// </summary>
	public void comprarLockPick(GameObject botaoAdquirido){
		if (PersistenceManager.instance.inventory.moedas >= valorLockPick) 
		{
			PersistenceManager.instance.inventory.moedas = PersistenceManager.instance.inventory.moedas - valorLockPick;
			PersistenceManager.instance.inventory.lockPick = true;
			botaoAdquirido.SetActive (true);
			GetComponent<AudioSource> ().PlayOneShot (comprouObjeto);
			lockPickOk.SetActive (true);
		}
		else
		{
			GetComponent<AudioSource> ().PlayOneShot (somErro);
		}
	}
}
