/*
 * Fills the profile screen from PlayerPrefs. Resource counts are read as ints, a check mark per
 * tool is shown when its key equals "true", and each skill gets a slider and a percent text from
 * GerenciadorDeHabilidades keys. A missing key reads as 0 or as an empty string, so counters show
 * 0 and tool marks stay hidden. zerarBarras wipes the store and rebuilds the screen.
 */
using UnityEngine;
using UnityEngine.UI;

public class atualizarProfile : MonoBehaviour {
    /// <summary>
    /// Each slider's value is the raw stored float, so a bar is full only when the stored value
    /// reaches the slider's maximum set in the Inspector.
    /// </summary>
    [Header("barras de habilidade")]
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

    [Header("textos valores")]
    public Text valorJumpOver;
    public Text valorClimb, valorConstruir, valorPlantarCozinhar, valorBicicleta, valorBasket, valorPescar, valorCavalo, valorArcoFlecha, valorDirigirCarro, valorPiano, valorDirigirCaminhao;
    public Text moedas, madeiras, minerios;
	 /// <summary>
	 /// peOk follows the "lockPick" key.
	 /// </summary>
	 public GameObject marteloOk, peOk, lanternaOK, machadoOK, picaretaOK, paOk;


    void Start()
    {
        atualizarValores();
    }

    public void atualizarValores()
    {
        madeiras.text = PlayerPrefs.GetInt("madeiras").ToString();
        minerios.text = PlayerPrefs.GetInt("minerios").ToString();
        moedas.text = PlayerPrefs.GetInt("moedas").ToString();

        // Any value other than exactly "true", including a missing key, hides the mark.
        if (PlayerPrefs.GetString("martelo") == "true")
        {
            marteloOk.SetActive(true);
        }
        else
        {
            marteloOk.SetActive(false);
        }
        if (PlayerPrefs.GetString("lockPick") == "true")
        {
            peOk.SetActive(true);
        }
        else
        {
            peOk.SetActive(false);
        }
        if (PlayerPrefs.GetString("lanterna") == "true")
        {
            lanternaOK.SetActive(true);
        }
        else
        {
            lanternaOK.SetActive(false);
        }
        if (PlayerPrefs.GetString("machado") == "true")
        {
            machadoOK.SetActive(true);
        }
        else
        {
            machadoOK.SetActive(false);
        }
        if (PlayerPrefs.GetString("picareta") == "true")
        {
            picaretaOK.SetActive(true);
        }
        else
        {
            picaretaOK.SetActive(false);
        }
        if (PlayerPrefs.GetString("pa") == "true")
        {
            paOk.SetActive(true);
        }
        else
        {
            paOk.SetActive(false);
        }

        //barras de habilidade
        barraJumpOver.value = PlayerPrefs.GetFloat(GerenciadorDeHabilidades.SKILL_MOVIMENTACAO_KEY);
        // Uses the float's default ToString plus "%"; for example, 37.5 becomes "37.5%".
        valorJumpOver.text = PlayerPrefs.GetFloat(GerenciadorDeHabilidades.SKILL_MOVIMENTACAO_KEY).ToString() + "%";

        climb.value = PlayerPrefs.GetFloat(GerenciadorDeHabilidades.SKILL_ESCALAR_KEY);
        valorClimb.text = PlayerPrefs.GetFloat(GerenciadorDeHabilidades.SKILL_ESCALAR_KEY).ToString() + "%";

        construir.value = PlayerPrefs.GetFloat(GerenciadorDeHabilidades.SKILL_REPARAR_KEY);
        valorConstruir.text = PlayerPrefs.GetFloat(GerenciadorDeHabilidades.SKILL_REPARAR_KEY).ToString() + "%";

        bicicleta.value = PlayerPrefs.GetFloat(GerenciadorDeHabilidades.SKILL_BICICLETA_KEY);
        valorBicicleta.text = PlayerPrefs.GetFloat(GerenciadorDeHabilidades.SKILL_BICICLETA_KEY).ToString() + "%";

        jogarbasket.value = PlayerPrefs.GetFloat(GerenciadorDeHabilidades.SKILL_BASQUETE_KEY);
        valorBasket.text = PlayerPrefs.GetFloat(GerenciadorDeHabilidades.SKILL_BASQUETE_KEY).ToString() + "%";

        pescar.value = PlayerPrefs.GetFloat(GerenciadorDeHabilidades.SKILL_PESCAR_KEY);
        valorPescar.text = PlayerPrefs.GetFloat(GerenciadorDeHabilidades.SKILL_PESCAR_KEY).ToString() + "%";

        andarCavalo.value = PlayerPrefs.GetFloat(GerenciadorDeHabilidades.SKILL_CAVALO_KEY);
        valorCavalo.text = PlayerPrefs.GetFloat(GerenciadorDeHabilidades.SKILL_CAVALO_KEY).ToString() + "%";

        dirigirCaminhao.value = PlayerPrefs.GetFloat(GerenciadorDeHabilidades.SKILL_CAMINHAO_KEY);
        valorDirigirCaminhao.text = PlayerPrefs.GetFloat(GerenciadorDeHabilidades.SKILL_CAMINHAO_KEY).ToString() + "%";

        dirigirCarro.value = PlayerPrefs.GetFloat(GerenciadorDeHabilidades.SKILL_CARRO_KEY);
        valorDirigirCarro.text = PlayerPrefs.GetFloat(GerenciadorDeHabilidades.SKILL_CARRO_KEY).ToString() + "%";

        tocarPiano.value = PlayerPrefs.GetFloat(GerenciadorDeHabilidades.SKILL_PIANO_KEY);
        valorPiano.text = PlayerPrefs.GetFloat(GerenciadorDeHabilidades.SKILL_PIANO_KEY).ToString() + "%";
    }

    public void zerarBarras()
    {
        // DeleteAll removes every PlayerPrefs key, including flags other scripts read, such as
        // "cavaloPause" and "noite".
        PlayerPrefs.DeleteAll();
        barraJumpOver.value = 0;
        valorJumpOver.text = "0%";

        climb.value = 0;
        valorClimb.text = "0%";

        construir.value = 0;
        valorConstruir.text = "0%";

        bicicleta.value = 0;
        valorBicicleta.text = "0%";

        jogarbasket.value = 0;
        valorBasket.text = "0%";

        pescar.value = 0;
        valorPescar.text = "0%";

        andarCavalo.value = 0;
        valorCavalo.text = "0%";

        arcoFlecha.value = 0;
        valorArcoFlecha.text = "0%";

        dirigirCarro.value = 0;
        valorDirigirCarro.text = "0%";

        tocarPiano.value = 0;
        valorPiano.text = "0%";
        // Re-reading after DeleteAll gets default values, so counters show 0 and every tool mark
        // is hidden.
        atualizarValores();
    }
}
