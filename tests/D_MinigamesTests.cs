// Jobs D1-D8: fishing, mining, wood chopping, digging, lockpick, basketball, rings challenge, races.
using System;
using System.Linq;
using System.Reflection;
using Invector;
using Lean.Localization;
using RacingGameKit;
using UnityEngine;
using Xunit;

public class D_MinigamesTests : TesteDeJogo
{
    // ---- builders ----

    /// Builds T as the scene holds it; `antes` sets fields before the inspector's fill (so no stray objects are built
    /// for them), `depois` after; `pai` puts it under another object.
    static T Montar<T>(Action<T> antes, Action<T> depois = null, bool ativo = true, Transform pai = null) where T : Component
    {
        var go = new GameObject(typeof(T).Name);
        go.SetActive(false);
        go.AddComponent<AudioSource>();
        var s = go.AddComponent<T>();
        antes?.Invoke(s);
        Cena.Preencher(s, 1);
        depois?.Invoke(s);
        if (pai) go.transform.SetParent(pai);
        go.SetActive(ativo);
        return s;
    }

    /// A prefab: an asset outside the scene (under an inactive holder) that Instantiate copies active.
    static GameObject Prefab(string nome, params Type[] tipos)
    {
        var pasta = new GameObject("assets");
        pasta.SetActive(false);
        var p = new GameObject(nome);
        p.transform.SetParent(pasta.transform);
        foreach (var t in tipos) p.AddComponent(t);
        return p;
    }

    static GameObject[] Objetos(int n) => Enumerable.Range(0, n).Select(i => { var g = new GameObject("o" + i); g.SetActive(false); return g; }).ToArray();
    static T Privado<T>(object o, string campo) => (T)o.GetType().GetField(campo, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);

    /// Runs frames until the condition holds (at most `segundos`).
    static bool Ate(Func<bool> condicao, float segundos = 20f)
    {
        for (int i = 0; i < segundos / Engine.FrameTime && !condicao(); i++) Engine.Frame();
        return condicao();
    }

    static void Clicar() { Engine.Click(); Engine.Frame(); }
    static void ApertarE() { Engine.Press(KeyCode.E); Engine.Frame(); }

    /// The player (John) and the save's live inventory, loaded by PersistenceManager.Start.
    static PersistenceManager Inventario(Action<GameObject> john = null)
    {
        Cena.Jogador(john);
        vGameController.instance.gameObject.AddComponent<AttackManager>().setoresManagers = new SetoresManager[0];
        var pm = Cena.Montar<PersistenceManager>();
        Engine.Frame();
        return pm;
    }
    static GameObject John => vGameController.instance.currentPlayer;

    // ---- D1 fishing ----

    /// The lake: the detector (E), the fishing point whose object holds the fishing canvas, the fisherman prefab and one fish.
    static FishingPoint MontarPesca()
    {
        Cena.Jogador(j => j.GetComponent<vThirdPersonMotor>().currentHealth = 50);
        new GameObject("stats").AddComponent<StatsManager>();
        var pescador = Prefab("Pescador", typeof(Animator), typeof(FishingBehaviour));
        var fb = pescador.GetComponent<FishingBehaviour>();
        fb.animator = pescador.GetComponent<Animator>();
        fb.ammountRaisedPerClick = 10;
        fb.forceReleaseFromLinePerSecond = 100;
        var peixe = new GameObject("peixe").AddComponent<FishInfo>();
        peixe.fishName = "Big Fish";
        peixe.brainWeight = 2;
        var ui = Montar<FishingUI>(u => u.barColors = new[] { Color.green, Color.yellow, Color.red },
            u => { foreach (var g in new[] { u.carretelSom, u.splashAudio, u.musicaPescaria }) g.AddComponent<AudioSource>(); }, false);
        var ponto = Montar<FishingPoint>(p =>
        {
            p.ui = ui; p.canvasFishing = ui.gameObject; p.controlePesca = p.gameObject;
            p.fishingBehaviour = fb; p.fishermanPrefab = pescador; p.fishes = new[] { peixe };
        }, p => p.lakeCenterLootAt.position = new Vector3(0, 0, 10), false);
        ui.transform.SetParent(ponto.transform);
        ui.pescaria = ui.currentFishingPoint = ponto;
        ponto.detector = Montar<detectorPesca>(d => { d.pescarMinigame = ponto.gameObject; d.fishingControle = ponto; }).gameObject;
        LeanLocalization.AddPhrase("pescar.esperar", "Esperando");
        Engine.RunFor(0.3f);
        return ponto;
    }

    /// Casts and waits for the bite: the reel's bars show.
    static void LancarAteMorder(FishingPoint p)
    {
        Clicar();
        Assert.True(Ate(() => p.ui.fishingBar.gameObject.activeSelf));
    }

    [Fact]
    public void D1_pesca_E_lanca_puxa_no_tempo_pega_o_peixe_come_o_cerebro_e_E_devolve_a_energia_uma_vez()
    {
        var p = MontarPesca();
        ApertarE();
        Assert.False(John.activeSelf);
        Assert.True(p.ui.lancarLinhaInstructions.activeSelf);
        Assert.NotNull(GameObject.Find("Pescador(Clone)"));

        LancarAteMorder(p);
        Assert.True(Ate(() => { for (int i = 0; i < 6; i++) { if (i == 0) Engine.Click(); Engine.Frame(); } return p.ui.caught1.activeSelf; }, 10f));
        Engine.RunFor(2.1f);
        Assert.True(p.ui.catchUI.activeSelf);
        Assert.Equal("Big Fish", p.ui.fishName.text);
        Assert.True(StatsManager.Instance.GetAchievement(StatsManager.Achievement.ACH_BIG_FISH).m_bAchieved);

        p.ui.EatBrainAction();
        Assert.Equal(20f, p.energyToConsumeWhenFinished);
        ApertarE();
        Engine.RunFor(4f);
        Assert.True(John.activeSelf);
        Assert.Equal(70f, John.GetComponent<vThirdPersonMotor>().currentHealth);
        Assert.Null(GameObject.Find("Pescador(Clone)"));
        Assert.True(p.detector.activeSelf && p.iconePescaria.activeSelf);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void D1_linha_que_arrebenta_ou_peixe_que_vai_embora_nao_pegam_nada()
    {
        var p = MontarPesca();
        ApertarE();
        LancarAteMorder(p);
        Assert.True(Ate(() => { Clicar(); return p.ui.lineBrokeUI.activeSelf; }, 2f));
        Assert.True(Ate(() => !p.ui.fishingBar.gameObject.activeSelf, 1f));

        Engine.RunFor(2.1f);
        LancarAteMorder(p);
        Assert.True(Ate(() => p.ui.goneAwayUI.activeSelf, 3f));
        Engine.RunFor(3f);
        Assert.False(p.ui.caught1.activeSelf || p.ui.catchUI.activeSelf);
        Assert.Equal(0f, p.energyToConsumeWhenFinished);
        Assert.Empty(Engine.Errors);
    }

    // ---- D2 mining ----

    /// The rock: the detector (E) and the mining minigame inside the rock (objetoPai), John with his ore.
    static minerar MontarMina(int minerios)
    {
        PlayerPrefs.SetInt("minerios", minerios);
        Inventario();
        var pedra = new GameObject("pedra");
        var m = Montar<minerar>(null, x => { x.minerarBarra.gameObject.AddComponent<AudioSource>(); x.objetoPai = pedra; x.johnOriginal = John; }, false, pedra.transform);
        m.miniGame = m.gameObject;
        m.detectorMinerar = Montar<detectorMinerar>(d => { d.cavarMinigame = d.controlecavar = m.gameObject; d.john = John; }).gameObject;
        Engine.RunFor(0.2f);
        ApertarE();
        return m;
    }

    /// Clicks when the sweeping bar is inside (or outside) the window the rock shows.
    static void Bater(minerar m, bool dentro)
    {
        Assert.True(Ate(() =>
        {
            float v = m.minerarBarra.value;
            int min = Privado<int>(m, "limiteMinimo"), max = Privado<int>(m, "limiteMaximo");
            return Privado<bool>(m, "podeBater") && (dentro ? v >= min + 2 && v <= max - 2 : v < min - 2 || v > max + 2);
        }, 5f));
        Clicar();
        Engine.RunFor(0.7f);
    }

    [Fact]
    public void D2_minerar_E_tres_acertos_na_janela_ganham_minerio_no_inventario_que_o_save_guarda()
    {
        var m = MontarMina(2);
        Assert.False(John.activeSelf);
        for (int i = 0; i < 3; i++) Bater(m, true);
        Assert.True(m.hudPremio.activeSelf);
        ApertarE();
        Assert.True(John.activeSelf);
        Assert.Equal(3, PersistenceManager.instance.inventory.minerios);
        Assert.Equal("3", m.uiMinerios.text);
        Assert.Null(GameObject.Find("pedra"));
        PersistenceManager.instance.Save();
        Assert.Equal(3, PlayerPrefs.GetInt("minerios"));
        Assert.Empty(Engine.Errors);
    }

    // ---- D4 digging ----

    /// The digging spot: the detector D (E) and the dig C (controleCavar or controleCavarMissao), 3 hits or 3 misses.
    static dynamic MontarCavar<C, D>(int moedas) where C : MonoBehaviour where D : MonoBehaviour
    {
        PlayerPrefs.SetInt("moedas", moedas);
        Inventario();
        dynamic c = Montar<C>(x => { dynamic y = x; y.maxValor = 3; y.imagens = Objetos(4); y.uiPremios = Objetos(3); y.john = John; },
            x => ((GameObject)((dynamic)x).morroTerra).AddComponent<AudioSource>(), false);
        c.miniGame = c.gameObject;
        Montar<D>(x => { dynamic y = x; y.cavarMinigame = y.controlecavar = c.gameObject; y.john = John; });
        Engine.Frame();
        ApertarE();
        return c;
    }

    /// Clicks when the right arrow (imagens[0]) shows, or when another one does.
    static void Cavar(dynamic c, bool certo)
    {
        GameObject[] imagens = c.imagens;
        Assert.True(Ate(() => certo ? imagens[0].activeSelf : imagens[1].activeSelf || imagens[2].activeSelf, 10f));
        Clicar();
        Engine.RunFor(0.4f);
    }

    [Fact]
    public void D4_cavar_E_tres_acertos_na_seta_certa_ganham_moedas_no_inventario_e_E_fecha()
    {
        UnityEngine.Random.InitState(2);
        var c = MontarCavar<controleCavar, detectorcavar>(5);
        Assert.False(John.activeSelf);
        for (int i = 0; i < 3; i++) Cavar(c, true);
        Engine.RunFor(0.5f);
        Assert.True(((GameObject[])c.uiPremios)[1].activeSelf);
        Assert.Equal(15, PersistenceManager.instance.inventory.moedas);
        Assert.Equal("15", ((UnityEngine.UI.Text)c.uiMoedas).text);
        ApertarE();
        Assert.True(John.activeSelf);
        Assert.True((GameObject)c.miniGame == null);
        PersistenceManager.instance.Save();
        Assert.Equal(15, PlayerPrefs.GetInt("moedas"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void D4_cavar_missao_ganha_moedas_e_E_abre_o_dialogo()
    {
        UnityEngine.Random.InitState(1);
        var c = MontarCavar<controleCavarMissao, detectorCavarMissao>(0);
        for (int i = 0; i < 3; i++) Cavar(c, true);
        Engine.RunFor(0.5f);
        Assert.Equal(1, PersistenceManager.instance.inventory.moedas);
        Assert.Equal("1", ((UnityEngine.UI.Text)c.uiMoedas).text);
        ApertarE();
        Assert.True(((GameObject)c.dialogo).activeSelf);
        Assert.True(John.activeSelf);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void D2_D4_erros_baixam_os_acertos_e_no_fim_o_minigame_desiste_mineracao_e_pa_quebrada()
    {
        var m = MontarMina(2);
        for (int i = 0; i < 3; i++) Bater(m, false);
        Assert.False(m.gameObject.activeSelf);
        Assert.True(m.detectorMinerar.activeSelf && John.activeSelf);
        Assert.Equal(2, PersistenceManager.instance.inventory.minerios);

        Engine.Reset();
        var c = MontarCavar<controleCavar, detectorcavar>(5);
        for (int i = 0; i < 3; i++) Cavar(c, false);
        Engine.RunFor(0.5f);
        Assert.False(((GameObject)c.miniGame).activeSelf);
        Assert.True(((GameObject)c.iconePa).activeSelf && John.activeSelf);
        Assert.Equal(5, PersistenceManager.instance.inventory.moedas);
        Assert.Empty(Engine.Errors);
    }
}
