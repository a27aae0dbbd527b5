/*
 * Fills a map screen from saved progress. atualizarValores copies inventory counts and skill
 * levels from PersistenceManager and PlayerPrefs into texts and sliders. atualizarPosicaoMapa
 * reads a saved region key and sub-location key from PlayerPrefs and shows the one marker
 * GameObject that matches them. iniciarMapa runs these two steps in that order. apagarTudo hides
 * markers over fixed index ranges, so each marker array set in the Inspector must hold at least as
 * many entries as those loops and the switch cases reach.
 */
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;


public class scriptMapa : MonoBehaviour {

	// Variáveis
	[Header ("barras de habilidade")]
	public Slider barraJumpOver; // barra de pular obstaculo
	/// <summary>
	/// Each slider in this group pairs with the valor text of the same skill in the next group, and
	/// atualizarValores always sets the two together.
	/// </summary>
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
	/// Plain counts of wood, ore and coins from the inventory, shown without the percent sign that
	/// the skill texts get.
	/// </summary>
	public Text qtdmadeira,qtdMinerio,qtdMoedas;

	[Header("Marcadores")]
	public GameObject[] cidade1;
	public GameObject[] transicao;
	public GameObject[] cidade2;
	public GameObject[] selva;
	/// <summary>
	/// Single markers like this one, caverna, posto, entradaRodovia and escola are shown whenever
	/// their region is saved, whatever the sub-location says.
	/// </summary>
	public GameObject entradaFloresta;
	public GameObject[] farm1;
	public GameObject[] farm2;
	public GameObject[] florestaSelvagem;
	public GameObject[] lago;
	public GameObject[] caminhoCemiterio;
	public GameObject caverna;
	public GameObject[] igreja;
	public GameObject[] rodovia;
	public GameObject[] hangar;
	public GameObject posto;
	public GameObject[] cidadePolicial;
	public GameObject[] rodoviaPolicial;
	public GameObject entradaRodovia;
	public GameObject escola;

	/// <summary>
	/// localizacaoMaster picks the switch case in atualizarPosicaoMapa, and localizacao picks the
	/// marker inside that case.
	/// </summary>
	[Header("Gerais")]
	public string localizacaoMaster;
	public string localizacao;

	// Use this for initialization
	void Start () {
		// These defaults only hold until atualizarPosicaoMapa runs, because it overwrites both
		// fields from PlayerPrefs; the saved keys, not these values, decide which marker shows.
		localizacaoMaster = "cidade2";
		localizacao = "cidade2_1";
	}

	/// <summary>
	/// Refreshes both halves of the screen; neither call uses the other's result.
	/// </summary>
	public void iniciarMapa()
	{
		atualizarValores ();
		atualizarPosicaoMapa ();
	}

	/// <summary>
	/// Every skill follows the same pattern. The slider gets the stored value as read, and a value
	/// over 100 is first written back as 100 into its store so the text never reads above 100%. For
	/// example, movimentacao 130 puts 130 into the slider, sets movimentacao to 100 and shows
	/// "100%", while 45 shows "45%" unchanged. Negative values are shown as they are.
	/// </summary>
	private void atualizarValores()
	{
		// PersistenceManager.instance and its inventory and skills objects are read directly, so
		// they must exist before this runs or a NullReferenceException stops the refresh.
		qtdmadeira.text = PersistenceManager.instance.inventory.madeiras.ToString ();
		qtdMinerio.text = PersistenceManager.instance.inventory.minerios.ToString ();
		qtdMoedas.text = PersistenceManager.instance.inventory.moedas.ToString ();
		barraJumpOver.value = PersistenceManager.instance.skills.movimentacao;
		if (PersistenceManager.instance.skills.movimentacao <= 100) {
			valorJumpOver.text = PersistenceManager.instance.skills.movimentacao.ToString() + "%";
		}
		// The write-back changes the shared skills object itself, so any later reader of
		// movimentacao sees 100 as well.
		if (PersistenceManager.instance.skills.movimentacao > 100) {
			PersistenceManager.instance.skills.movimentacao = 100;
			valorJumpOver.text = PersistenceManager.instance.skills.movimentacao.ToString() + "%";
		}
		climb.value = PersistenceManager.instance.skills.escalar;
		if (PersistenceManager.instance.skills.escalar <= 100) {
			valorClimb.text = PersistenceManager.instance.skills.escalar.ToString() + "%";
		}
		if (PersistenceManager.instance.skills.escalar > 100) {
			PersistenceManager.instance.skills.escalar = 100;
			valorClimb.text = PersistenceManager.instance.skills.escalar.ToString() + "%";
		}
		construir.value = PersistenceManager.instance.skills.reparar;
		if (PersistenceManager.instance.skills.reparar <= 100) {
			valorConstruir.text = PersistenceManager.instance.skills.reparar.ToString() + "%";
		}
		if (PersistenceManager.instance.skills.reparar > 100) {
			PersistenceManager.instance.skills.reparar = 100;
			valorConstruir.text = PersistenceManager.instance.skills.reparar.ToString() + "%";
		}
		//Plantar e Cozinhar
		plantarCozinhar.value = PlayerPrefs.GetFloat (GerenciadorDeHabilidades.SKILL_PLANTAR_KEY);
		// This skill is stored in PlayerPrefs under GerenciadorDeHabilidades.SKILL_PLANTAR_KEY
		// instead of PersistenceManager. A missing key reads as 0, so the bar and text then show
		// 0%.
		if(PlayerPrefs.GetFloat(GerenciadorDeHabilidades.SKILL_PLANTAR_KEY) <= 100){
			valorPlantarCozinhar.text = PlayerPrefs.GetFloat(GerenciadorDeHabilidades.SKILL_PLANTAR_KEY).ToString() + "%";
		}
		if(PlayerPrefs.GetFloat(GerenciadorDeHabilidades.SKILL_PLANTAR_KEY) > 100){
			// The cap is applied by overwriting the PlayerPrefs entry, so every later GetFloat on
			// this key returns 100.
			PlayerPrefs.SetFloat(GerenciadorDeHabilidades.SKILL_PLANTAR_KEY, 100);
			valorPlantarCozinhar.text = PlayerPrefs.GetFloat(GerenciadorDeHabilidades.SKILL_PLANTAR_KEY).ToString() + "%";
		}
		// The remaining skills repeat the same read, clamp and display steps against their own
		// slider, text and skills field.
		bicicleta.value = PersistenceManager.instance.skills.bicicleta;
		if (PersistenceManager.instance.skills.bicicleta <= 100) {
			valorBicicleta.text = PersistenceManager.instance.skills.bicicleta.ToString() + "%";
		}
		if (PersistenceManager.instance.skills.bicicleta > 100) {
			PersistenceManager.instance.skills.bicicleta = 100;
			valorBicicleta.text = PersistenceManager.instance.skills.bicicleta.ToString() + "%";
		}
		jogarbasket.value = PersistenceManager.instance.skills.basquete;
		if (PersistenceManager.instance.skills.basquete <= 100) {
			valorBasket.text = PersistenceManager.instance.skills.basquete.ToString() + "%";
		}
		if (PersistenceManager.instance.skills.basquete > 100) {
			PersistenceManager.instance.skills.basquete = 100;
			valorBasket.text = PersistenceManager.instance.skills.basquete.ToString() + "%";
		}
		pescar.value = PersistenceManager.instance.skills.pescar;
		if (PersistenceManager.instance.skills.pescar <= 100) {
			valorPescar.text = PersistenceManager.instance.skills.pescar.ToString() + "%";
		}
		if (PersistenceManager.instance.skills.pescar > 100) {
			PersistenceManager.instance.skills.pescar = 100;
			valorPescar.text = PersistenceManager.instance.skills.pescar.ToString() + "%";
		}
		andarCavalo.value = PersistenceManager.instance.skills.cavalo;
		if (PersistenceManager.instance.skills.cavalo <= 100) {
			valorCavalo.text = PersistenceManager.instance.skills.cavalo.ToString() + "%";
		}
		if (PersistenceManager.instance.skills.cavalo > 100) {
			PersistenceManager.instance.skills.cavalo = 100;
			valorCavalo.text = PersistenceManager.instance.skills.cavalo.ToString() + "%";
		}
		arcoFlecha.value = PersistenceManager.instance.skills.arco;
		if (PersistenceManager.instance.skills.arco <= 100) {
			valorArcoFlecha.text = PersistenceManager.instance.skills.arco.ToString() + "%";
		}
		if (PersistenceManager.instance.skills.arco > 100) {
			PersistenceManager.instance.skills.arco = 100;
			valorArcoFlecha.text = PersistenceManager.instance.skills.arco.ToString() + "%";
		}
		dirigirCarro.value = PersistenceManager.instance.skills.carro;
		if (PersistenceManager.instance.skills.carro <= 100) {
			valorDirigirCarro.text = PersistenceManager.instance.skills.carro.ToString() + "%";
		}
		if (PersistenceManager.instance.skills.carro > 100) {
			PersistenceManager.instance.skills.carro = 100;
			valorDirigirCarro.text = PersistenceManager.instance.skills.carro.ToString() + "%";
		}
		tocarPiano.value = PersistenceManager.instance.skills.piano;
		if (PersistenceManager.instance.skills.piano <= 100) {
			valorPiano.text = PersistenceManager.instance.skills.piano.ToString() + "%";
		}
		if (PersistenceManager.instance.skills.piano > 100) {
			PersistenceManager.instance.skills.piano = 100;
			valorPiano.text = PersistenceManager.instance.skills.piano.ToString() + "%";
		}
		dirigirCaminhao.value = PersistenceManager.instance.skills.caminhao;
		if (PersistenceManager.instance.skills.caminhao <= 100) {
			valorDirigirCaminhao.text = PersistenceManager.instance.skills.caminhao.ToString() + "%";
		}
		if (PersistenceManager.instance.skills.caminhao > 100) {
			PersistenceManager.instance.skills.caminhao = 100;
			valorDirigirCaminhao.text = PersistenceManager.instance.skills.caminhao.ToString() + "%";
		}
	}

	/// <summary>
	/// Both keys are read with PlayerPrefs.GetString, which returns an empty string for a missing
	/// key. An empty or unknown region matches no case, so apagarTudo is not called and whatever
	/// markers were active stay active. Each matched case hides every marker first, so at most one
	/// marker is visible afterwards.
	/// </summary>
	public void atualizarPosicaoMapa(){
		///Verificar qual a posição master atual do jogador
		localizacaoMaster = PlayerPrefs.GetString ("localizacaoMaster");
		localizacao = PlayerPrefs.GetString ("localizacao");
		switch (localizacaoMaster) {
		case "cidade1":
			{
				apagarTudo();
				// A sub-location not listed for this region matches none of these checks, which
				// leaves every marker hidden because apagarTudo has already run.
				if(localizacao == "cid1"){cidade1 [0].SetActive (true);}
				if(localizacao == "cid1_1"){cidade1 [1].SetActive (true);}
				if(localizacao == "cid1_2"){cidade1 [2].SetActive (true);}
				if(localizacao == "cid1_3"){cidade1 [3].SetActive (true);}
				if(localizacao == "cid1_4"){cidade1 [4].SetActive (true);}
				if(localizacao == "cid1_5"){cidade1 [5].SetActive (true);}
				if(localizacao == "cid1_6"){cidade1 [6].SetActive (true);}
				if(localizacao == "cid1_7"){cidade1 [7].SetActive (true);}
				if(localizacao == "cid1_8"){cidade1 [8].SetActive (true);}
				if(localizacao == "cid1_9"){cidade1 [9].SetActive (true);}
			}
			break;
		case "transicao":
			{
				apagarTudo();
				if(localizacao == "tran1"){ transicao [0].SetActive (true);}
				if(localizacao == "tran1_1"){ transicao [1].SetActive (true);}
			}
			break;
		case "cidade2":
			{
				apagarTudo();
				if(localizacao == "cidade2_1"){cidade2 [0].SetActive (true);}
				if(localizacao == "cidade2_1_1"){cidade2 [1].SetActive (true);}
				if(localizacao == "cidade2_1_2"){cidade2 [2].SetActive (true);}
				if(localizacao == "cidade2_1_3"){cidade2 [3].SetActive (true);}
				if(localizacao == "cidade2_1_4"){cidade2 [4].SetActive (true);}
				if(localizacao == "cidade2_1_5"){cidade2 [5].SetActive (true);}
				if(localizacao == "cidade2_1_6"){cidade2 [6].SetActive (true);}
				if(localizacao == "cidade2_1_7"){cidade2 [7].SetActive (true);}
				if(localizacao == "cidade2_1_8"){cidade2 [8].SetActive (true);}
				if(localizacao == "cidade2_1_9"){cidade2 [9].SetActive (true);}
				if(localizacao == "cidade2_1_10"){cidade2 [10].SetActive (true);}
			}
			break;
		case "entradaFloresta":
			{
				apagarTudo();
				// Regions with a single marker ignore localizacao entirely.
				entradaFloresta.SetActive (true);
			}
			break;
		case "selva":
			{
				apagarTudo();
				if(localizacao == "s1"){selva[0].SetActive (true);}
				if(localizacao == "s2"){selva[1].SetActive (true);}
			}
			break;
		case "farm1":
			{
				apagarTudo();
				if(localizacao == "f1"){farm1 [0].SetActive (true);}
				if(localizacao == "f1_1"){farm1 [1].SetActive (true);}
				if(localizacao == "f1_2"){farm1 [2].SetActive (true);}
				if(localizacao == "f1_3"){farm1 [3].SetActive (true);}
				if(localizacao == "f1_4"){farm1 [4].SetActive (true);}
				if(localizacao == "f1_5"){farm1 [5].SetActive (true);}
			}
			break;
		case "farm2":
			{
				apagarTudo();
				if(localizacao == "f2"){farm2 [0].SetActive (true);}
				if(localizacao == "f2_1"){farm2 [1].SetActive (true);}
				if(localizacao == "f2_2"){farm2 [2].SetActive (true);}
				if(localizacao == "f2_3"){farm2 [3].SetActive (true);}
				if(localizacao == "f2_4"){farm2 [4].SetActive (true);}
				if(localizacao == "f2_5"){farm2 [5].SetActive (true);}
				if(localizacao == "f2_6"){farm2 [6].SetActive (true);}
				if(localizacao == "f2_7"){farm2 [7].SetActive (true);}
				if(localizacao == "f2_8"){farm2 [8].SetActive (true);}				
				if(localizacao == "f2_9"){farm2 [9].SetActive (true);}
			}
			break;
		case "florestaSelvagem":
			{
				apagarTudo();
				if(localizacao == "fs"){florestaSelvagem [0].SetActive (true);}
				if(localizacao == "fs1"){florestaSelvagem [1].SetActive (true);}
				if(localizacao == "fs2"){florestaSelvagem [2].SetActive (true);}
			}
			break;
		case "lago":
			{
				apagarTudo();
				if(localizacao == "l"){lago [0].SetActive (true);}
				if(localizacao == "l1"){lago [1].SetActive (true);}
			}
			break;
		case "caminhoCemiterio":
			{
				apagarTudo();
				if(localizacao == "cc"){caminhoCemiterio [0].SetActive (true);}
				if(localizacao == "cc1"){caminhoCemiterio [1].SetActive (true);}
				if(localizacao == "cc2"){caminhoCemiterio [2].SetActive (true);}
			}
			break;
		case "caverna":
			{
				apagarTudo();
				caverna.SetActive (true);
			}
			break;
			
		case "igreja":
			{
				apagarTudo();
				if(localizacao == "ig"){igreja[0].SetActive (true);}
				if(localizacao == "ig1"){igreja[1].SetActive (true);}
				if(localizacao == "ig2"){igreja[2].SetActive (true);}
				if(localizacao == "ig3"){igreja[3].SetActive (true);}
				if(localizacao == "ig4"){igreja[4].SetActive (true);}
			}
			break;
		case "rodoviaPolicial":
			{
				apagarTudo();
				if(localizacao == "rodPol"){rodoviaPolicial[0].SetActive (true);}
				if(localizacao == "rodPol1"){rodoviaPolicial[1].SetActive (true);}
				if(localizacao == "rodPol2"){rodoviaPolicial[2].SetActive (true);}
				if(localizacao == "rodPol3"){rodoviaPolicial[3].SetActive (true);}
				if(localizacao == "rodPol4"){rodoviaPolicial[4].SetActive (true);}
				if(localizacao == "rodPol5"){rodoviaPolicial[5].SetActive (true);}
				if(localizacao == "rodPol6"){rodoviaPolicial[6].SetActive (true);}
			}
			break;
		case "cidadePolicial":
			{
				apagarTudo();
				if(localizacao == "ucp"){cidadePolicial[0].SetActive (true);}
				if(localizacao == "ucp1"){cidadePolicial[1].SetActive (true);}
				if(localizacao == "ucp2"){cidadePolicial[2].SetActive (true);}
				if(localizacao == "ucp3"){cidadePolicial[3].SetActive (true);}
				if(localizacao == "ucp4"){cidadePolicial[4].SetActive (true);}
				if(localizacao == "ucp5"){cidadePolicial[5].SetActive (true);}
				if(localizacao == "ucp6"){cidadePolicial[6].SetActive (true);}
				if(localizacao == "ucp7"){cidadePolicial[7].SetActive (true);}
				if(localizacao == "ucp8"){cidadePolicial[8].SetActive (true);}
				if(localizacao == "ucp9"){cidadePolicial[9].SetActive (true);}
			}
			break;
		case "rodovia":
			{
				apagarTudo();
				// rodovia sub-locations are plain numbers. The loop compares each index's decimal
				// text with localizacao, so "12" shows rodovia[12], while "012" or "27" match
				// nothing. The bound of 26 means rodovia must hold at least 27 entries.
				for(int i = 0 ; i <=26; i ++){
					if(i.ToString() == localizacao)
					{
						rodovia[i].SetActive(true);
					}
				}
			
			}
			break;
		case "entradaRodovia":
			{
				apagarTudo();
				entradaRodovia.SetActive (true);
			}
			break;
		case "hangar":
			{
				apagarTudo();
				if(localizacao == "h"){hangar[0].SetActive (true);}
				if(localizacao == "h1"){hangar[1].SetActive (true);}
				if(localizacao == "h2"){hangar[2].SetActive (true);}
				if(localizacao == "h3"){hangar[3].SetActive (true);}
			}
			break;
		case "posto":
			{
				apagarTudo();
				posto.SetActive (true);
			}
			break;
		case "escola":
			{
				apagarTudo();
				escola.SetActive (true);
			}
			break;
		}
	}

	/// <summary>
	/// Hides markers using hard-coded upper bounds instead of array lengths. The minimum sizes are:
	/// rodovia 27, cidade2 11, cidade1, farm2 and cidadePolicial 10, rodoviaPolicial 7, farm1 6,
	/// igreja 5, hangar 4, caminhoCemiterio and florestaSelvagem 3, and transicao, selva and lago
	/// 2. A shorter array throws IndexOutOfRangeException and the position update stops there.
	/// Entries past these bounds are never hidden, and the bounds must match the indices used in
	/// atualizarPosicaoMapa.
	/// </summary>
	public void apagarTudo () {
		for(int i =0 ;i <=9 ; i ++){
			cidade1 [i].SetActive (false);
		}
		transicao [0].SetActive (false);
		transicao [1].SetActive (false);
		for(int i =0 ;i <=10 ; i ++){
			cidade2 [i].SetActive (false);
		}
		entradaFloresta.SetActive(false);
		selva[0].SetActive (false);
		selva[1].SetActive (false);
		for(int i=0 ; i <= 5 ; i ++ ){
			farm1[i].SetActive(false);
		}
		for(int i=0 ; i <= 9 ; i ++ ){
			farm2[i].SetActive(false);
		}
		for(int i= 0; i <=2; i ++){
			caminhoCemiterio[i].SetActive(false);
		}
		for(int i = 0; i <=4 ; i ++){
			igreja[i].SetActive(false);
		}
		for(int i=0; i <= 2 ; i ++){
			florestaSelvagem[i].SetActive(false);
		}
		for(int i=0;i <= 6;i ++){
			rodoviaPolicial[i].SetActive(false);
		}
		lago[0].SetActive(false);
		lago[1].SetActive(false);
		caverna.SetActive(false);
		for(int i=0;i <= 9;i ++){
			cidadePolicial[i].SetActive(false);
		}
		// This bound must match the 26 used in the rodovia case.
		for(int i=0;i <= 26;i ++){
			rodovia[i].SetActive(false);
		}
		entradaRodovia.SetActive(false);
		for(int i =0;i<=3;i++){
			hangar[i].SetActive(false);
		}
		posto.SetActive(false);
		escola.SetActive(false);
	}
}
