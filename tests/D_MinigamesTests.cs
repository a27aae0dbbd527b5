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
}
