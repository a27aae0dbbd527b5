// Jobs D1-D8: fishing, mining, wood chopping, digging, lockpick, basketball, rings challenge, races.
using System;
using System.Linq;
using System.Reflection;
using CompleteProject;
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
        // The object stays inactive while its fields are set, so the script's Awake and OnEnable
        // run only at the final SetActive, by which time every reference is in place.
        go.SetActive(false);
        go.AddComponent<AudioSource>();
        var s = go.AddComponent<T>();
        // `antes` runs before the fill, so any field it sets is already non-null and Preencher
        // leaves it alone. Arrays such as imagens or barColors must be set here, because Criar
        // returns null for them.
        antes?.Invoke(s);
        Cena.Preencher(s, 1);
        // `depois` runs after the fill, so it can reach objects that Preencher built
        // (minerarBarra, morroTerra, lakeCenterLootAt) and add parts or positions to them.
        depois?.Invoke(s);
        // Unity's bool conversion skips a null or destroyed parent. Parenting before activation
        // means a script under an inactive parent stays inactive in the hierarchy even when
        // `ativo` is true.
        if (pai) go.transform.SetParent(pai);
        go.SetActive(ativo);
        return s;
    }

    /// <summary>
    /// Builds n inactive objects named o0, o1 and so on, for array fields such as imagens and
    /// uiPremios that the inspector fill cannot build.
    /// </summary>
    static GameObject[] Objetos(int n) => Enumerable.Range(0, n).Select(i => { var g = new GameObject("o" + i); g.SetActive(false); return g; }).ToArray();
    /// <summary>
    /// Reads a private instance field by reflection. A wrong field name makes GetField return null
    /// and the call throw, and a wrong T makes the cast throw.
    /// </summary>
    static T Privado<T>(object o, string campo) => (T)o.GetType().GetField(campo, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);

    /// Runs frames until the condition holds (at most `segundos`).
    static bool Ate(Func<bool> condicao, float segundos = 20f)
    {
        // The condition is checked before each frame, so no frame runs if it already holds. The
        // limit counts loop passes, not game time: a condition that runs frames itself makes each
        // pass last longer than one frame.
        for (int i = 0; i < segundos / Engine.FrameTime && !condicao(); i++) Engine.Frame();
        // The condition is evaluated once more, so the result reports the final state whether the
        // loop stopped on success or on the limit.
        return condicao();
    }

    /// <summary>
    /// One frame after the click lets the scripts' Update see it before the caller checks the
    /// result.
    /// </summary>
    static void Clicar() { Engine.Click(); Engine.Frame(); }
    static void ApertarE() { Engine.Press(KeyCode.E); Engine.Frame(); }

    /// The player (John) and the save's live inventory, loaded by PersistenceManager.Start.
    static PersistenceManager Inventario(Action<GameObject> john = null)
    {
        Cena.Jogador(john);
        // The AttackManager on the controller's object gets an empty array, so the setor list it
        // reads holds no entries.
        vGameController.instance.gameObject.AddComponent<AttackManager>().setoresManagers = new SetoresManager[0];
        var pm = Cena.Montar<PersistenceManager>();
        // One frame lets PersistenceManager.Start run. Save keys such as minerios or moedas must
        // therefore be written before this call if the loaded inventory is to see them.
        Engine.Frame();
        return pm;
    }
    /// <summary>
    /// The player that Cena.Jogador registered on the controller singleton.
    /// </summary>
    static GameObject John => vGameController.instance.currentPlayer;

    // ---- D1 fishing ----

    /// The lake: the detector (E), the fishing point whose object holds the fishing canvas, the fisherman prefab and one fish.
    static FishingPoint MontarPesca()
    {
        // John starts at health 50. The D1 test expects 70 after the first visit and 90 after the
        // second, so each visit adds 20.
        Cena.Jogador(j => j.GetComponent<vThirdPersonMotor>().currentHealth = 50);
        new GameObject("stats").AddComponent<StatsManager>();
        // Under the inactive holder the template never wakes, and GameObject.Find, which sees only
        // active objects, finds just the copies named "Pescador(Clone)".
        var pescador = Cena.Prefab("Pescador", typeof(Animator), typeof(FishingBehaviour));
        var fb = pescador.GetComponent<FishingBehaviour>();
        fb.animator = pescador.GetComponent<Animator>();
        // These two rates decide how the line answers the tests' clicks: one click every few
        // frames reels the fish in, while a click on every frame breaks the line.
        fb.ammountRaisedPerClick = 10;
        fb.forceReleaseFromLinePerSecond = 100;
        var peixe = new GameObject("peixe").AddComponent<FishInfo>();
        peixe.fishName = "Big Fish";
        peixe.brainWeight = 2;
        // The UI is built inactive, so it wakes only with its point. Its three sound objects come
        // from the fill and get their AudioSources afterwards.
        var ui = Montar<FishingUI>(u => u.barColors = new[] { Color.green, Color.yellow, Color.red },
            u => { foreach (var g in new[] { u.carretelSom, u.splashAudio, u.musicaPescaria }) g.AddComponent<AudioSource>(); }, false);
        var ponto = Montar<FishingPoint>(p =>
        {
            // The fishing canvas is the UI's own object, and the fishing control is the point's
            // own object.
            p.ui = ui; p.canvasFishing = ui.gameObject; p.controlePesca = p.gameObject;
            p.fishingBehaviour = fb; p.fishermanPrefab = pescador; p.fishes = new[] { peixe };
        }, p => p.lakeCenterLootAt.position = new Vector3(0, 0, 10), false);
        // The UI becomes a child of the point, and both of the UI's point references lead back to
        // that point.
        ui.transform.SetParent(ponto.transform);
        ui.pescaria = ui.currentFishingPoint = ponto;
        // The detector is built active and last. Both its fields lead to the point, which E opens.
        ponto.detector = Montar<detectorPesca>(d => { d.pescarMinigame = ponto.gameObject; d.fishingControle = ponto; }).gameObject;
        // Registers the text for the "pescar.esperar" key, so a lookup of it finds a phrase.
        LeanLocalization.AddPhrase("pescar.esperar", "Esperando");
        // Lets the scene wake and settle before the test presses E.
        Engine.RunFor(0.3f);
        return ponto;
    }

    /// Casts and waits for the bite: the reel's bars show.
    static void LancarAteMorder(FishingPoint p)
    {
        Clicar();
        // The bite is signalled by the fishing bar turning active. Ate's default limit of 20 s
        // gives it time to come.
        Assert.True(Ate(() => p.ui.fishingBar.gameObject.activeSelf));
    }

    [Fact]
    public void D1_pesca_E_lanca_puxa_no_tempo_pega_o_peixe_come_o_cerebro_e_E_devolve_a_energia_uma_vez()
    {
        var p = MontarPesca();
        // Two visits to the same lake: each gives John only the energy of that visit's brain.
        foreach (var vida in new[] { 70f, 90f })
        {
            // E hides John, shows the cast instructions and spawns a fisherman copy. These are the
            // three checks that follow.
            ApertarE();
            Assert.False(John.activeSelf);
            Assert.True(p.ui.lancarLinhaInstructions.activeSelf);
            Assert.NotNull(GameObject.Find("Pescador(Clone)"));

            LancarAteMorder(p);
            // Each pass clicks and then waits five frames, and Ate adds one frame more. A limit of
            // 1 s worth of passes therefore covers about seven times that much game time.
            Assert.True(Ate(() => { Clicar(); Engine.RunFrames(5); return p.ui.caught1.activeSelf; }, 1f));
            Assert.False(p.ui.lineBrokeUI.activeSelf);
            // 2.1 s takes the catch from the first caught screen to the catch screen that shows
            // the fish's name.
            Engine.RunFor(2.1f);
            Assert.True(p.ui.catchUI.activeSelf);
            Assert.Equal("Big Fish", p.ui.fishName.text);
            Assert.True(StatsManager.Instance.GetAchievement(StatsManager.Achievement.ACH_BIG_FISH).m_bAchieved);

            p.ui.EatBrainAction();
            // Eating this fish's brain sets the energy to 20. The next E hands it to John as
            // health.
            Assert.Equal(20f, p.energyToConsumeWhenFinished);
            ApertarE();
            // Four seconds pass before John's return is checked.
            Engine.RunFor(4f);
            Assert.True(John.activeSelf);
            // 50+20 = 70 on the first pass and 70+20 = 90 on the second. The second visit gives
            // only its own 20, not 40.
            Assert.Equal(vida, John.GetComponent<vThirdPersonMotor>().currentHealth);
            Assert.Null(GameObject.Find("Pescador(Clone)"));
            // The detector and the fishing icon are shown again, so the loop's next E can start a
            // second visit.
            Assert.True(p.detector.activeSelf && p.iconePescaria.activeSelf);
        }
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void D1_linha_que_arrebenta_ou_peixe_que_vai_embora_nao_pegam_nada()
    {
        var p = MontarPesca();
        ApertarE();
        LancarAteMorder(p);
        // Here Ate adds only one frame after each click, so clicks come almost every frame, unlike
        // the catch test's pause of five frames. This test expects the line to break within the
        // limit.
        Assert.True(Ate(() => { Clicar(); return p.ui.lineBrokeUI.activeSelf; }, 2f));
        Assert.True(Ate(() => !p.ui.fishingBar.gameObject.activeSelf, 1f));

        // Waits 2.1 s before casting again on the same point.
        Engine.RunFor(2.1f);
        LancarAteMorder(p);
        // With no clicks after the bite, the fish is expected to leave within 3 s.
        Assert.True(Ate(() => p.ui.goneAwayUI.activeSelf, 3f));
        Engine.RunFor(3f);
        Assert.False(p.ui.caught1.activeSelf || p.ui.catchUI.activeSelf);
        // Nothing was eaten, so the energy to hand back stays 0.
        Assert.Equal(0f, p.energyToConsumeWhenFinished);
        Assert.Empty(Engine.Errors);
    }

    // ---- D2 mining ----

    /// The rock: the detector (E) and the mining minigame inside the rock (objetoPai), John with his ore.
    static minerar MontarMina(int minerios)
    {
        // Written before Inventario, so PersistenceManager.Start loads 2 ores.
        PlayerPrefs.SetInt("minerios", minerios);
        Inventario();
        var pedra = new GameObject("pedra");
        // The minigame is built inactive under the rock `pedra`, and objetoPai points at that
        // rock. The win test later expects the rock to be gone.
        var m = Montar<minerar>(null, x => { x.minerarBarra.gameObject.AddComponent<AudioSource>(); x.objetoPai = pedra; x.johnOriginal = John; }, false, pedra.transform);
        m.miniGame = m.gameObject;
        // The detector's two fields both hold the mining object, which E opens.
        m.detectorMinerar = Montar<detectorMinerar>(d => { d.cavarMinigame = d.controlecavar = m.gameObject; d.john = John; }).gameObject;
        Engine.RunFor(0.2f);
        // E starts the minigame, so MontarMina returns with the rock already open.
        ApertarE();
        return m;
    }

    /// Clicks when the sweeping bar is inside (or outside) the window the rock shows.
    static void Bater(minerar m, bool dentro, float espera = 0.7f)
    {
        Assert.True(Ate(() =>
        {
            float v = m.minerarBarra.value;
            int min = Privado<int>(m, "limiteMinimo"), max = Privado<int>(m, "limiteMaximo");
            // A margin of 2 keeps the click clear of the window's edges. For example, with a
            // window of 40 to 60, inside means 42 to 58 and outside means below 38 or above 62.
            // The click also waits for the private flag podeBater.
            return Privado<bool>(m, "podeBater") && (dentro ? v >= min + 2 && v <= max - 2 : v < min - 2 || v > max + 2);
        }, 5f));
        Clicar();
        // By default 0.7 s passes after each hit. Passing 0 lets the next hit follow at once.
        Engine.RunFor(espera);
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
        // Three hits on a start of 2 ores give 3: one ore per win.
        Assert.Equal(3, PersistenceManager.instance.inventory.minerios);
        Assert.Equal("3", m.uiMinerios.text);
        Assert.Null(GameObject.Find("pedra"));
        // Save writes the live inventory back to PlayerPrefs, which the next line reads.
        PersistenceManager.instance.Save();
        Assert.Equal(3, PlayerPrefs.GetInt("minerios"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void D2_o_ultimo_acerto_logo_apos_outro_ainda_mostra_o_premio()
    {
        var m = MontarMina(2);
        // The third hit has no wait, so the fourth follows it directly. The prize screen must
        // still appear.
        Bater(m, true); Bater(m, true); Bater(m, true, 0f); Bater(m, true);
        Assert.Equal(7, Privado<int>(m, "acertou"));
        Assert.True(m.hudPremio.activeSelf);
    }

    // ---- D4 digging ----

    /// The digging spot: the detector D (E) and the dig C (controleCavar or controleCavarMissao), 3 hits or 3 misses.
    static dynamic MontarCavar<C, D>(int moedas) where C : MonoBehaviour where D : MonoBehaviour
    {
        // Written before Inventario, so the start coin total is loaded from the save.
        PlayerPrefs.SetInt("moedas", moedas);
        Inventario();
        // dynamic lets one builder serve both dig types, which share these field names. Three
        // arrows plus one more image and three prize screens are set before the fill. morroTerra
        // exists only after the fill, so it gets its AudioSource there.
        dynamic c = Montar<C>(x => { dynamic y = x; y.maxValor = 3; y.imagens = Objetos(4); y.uiPremios = Objetos(3); y.john = John; },
            x => ((GameObject)((dynamic)x).morroTerra).AddComponent<AudioSource>(), false);
        c.miniGame = c.gameObject;
        Montar<D>(x => { dynamic y = x; y.cavarMinigame = y.controlecavar = c.gameObject; y.john = John; });
        // One frame so the scene wakes, then E opens the dig.
        Engine.Frame();
        ApertarE();
        return c;
    }

    /// Clicks when the right arrow (imagens[0]) shows, or when another one does.
    static void Cavar(dynamic c, bool certo)
    {
        GameObject[] imagens = c.imagens;
        // imagens[0] is the right arrow, and imagens[1] or imagens[2] is a wrong one. The fourth
        // image is never waited on.
        Assert.True(Ate(() => certo ? imagens[0].activeSelf : imagens[1].activeSelf || imagens[2].activeSelf, 10f));
        Clicar();
        // Each click is followed by 0.4 s before the next arrow is awaited.
        Engine.RunFor(0.4f);
    }

    [Fact]
    public void D4_cavar_E_tres_acertos_na_seta_certa_ganham_moedas_no_inventario_e_E_fecha()
    {
        // The seed fixes the random prize. With seed 5 the test expects prize screen 1 and 10
        // coins on a start of 5.
        UnityEngine.Random.InitState(5);
        var c = MontarCavar<controleCavar, detectorcavar>(5);
        Assert.False(John.activeSelf);
        for (int i = 0; i < 3; i++) Cavar(c, true);
        Engine.RunFor(0.5f);
        Assert.True(((GameObject[])c.uiPremios)[1].activeSelf);
        // 5 + 10 = 15 coins, and the on-screen text matches.
        Assert.Equal(15, PersistenceManager.instance.inventory.moedas);
        Assert.Equal("15", ((UnityEngine.UI.Text)c.uiMoedas).text);
        ApertarE();
        Assert.True(John.activeSelf);
        // The cast makes the comparison use UnityEngine.Object's equality, which counts a
        // destroyed object as null.
        Assert.True((GameObject)c.miniGame == null);
        PersistenceManager.instance.Save();
        Assert.Equal(15, PlayerPrefs.GetInt("moedas"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void D4_cavar_missao_ganha_moedas_e_E_abre_o_dialogo()
    {
        // With seed 1 the mission dig is expected to give 1 coin on a start of 0.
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
    public void D4_cavar_missao_tambem_pode_dar_a_toalha()
    {
        // With seed 4 the mission dig is expected to show prize screen 2 and give no coins.
        UnityEngine.Random.InitState(4);
        var c = MontarCavar<controleCavarMissao, detectorCavarMissao>(0);
        for (int i = 0; i < 3; i++) Cavar(c, true);
        Engine.RunFor(0.5f);
        Assert.True(((GameObject[])c.uiPremios)[2].activeSelf);
        Assert.Equal(0, PersistenceManager.instance.inventory.moedas);
    }

    [Fact]
    public void D2_D4_erros_baixam_os_acertos_e_no_fim_o_minigame_desiste_mineracao_e_pa_quebrada()
    {
        var m = MontarMina(2);
        for (int i = 0; i < 3; i++) Bater(m, false);
        // Three misses switch the minigame off, bring back the detector and John, and leave the 2
        // ores untouched.
        Assert.False(m.gameObject.activeSelf);
        Assert.True(m.detectorMinerar.activeSelf && John.activeSelf);
        Assert.Equal(2, PersistenceManager.instance.inventory.minerios);

        // Resetting the engine mid-test clears the mining scene, so the dig is built on an empty
        // one.
        Engine.Reset();
        var c = MontarCavar<controleCavar, detectorcavar>(5);
        for (int i = 0; i < 3; i++) Cavar(c, false);
        Engine.RunFor(0.5f);
        Assert.False(((GameObject)c.miniGame).activeSelf);
        Assert.True(((GameObject)c.iconePa).activeSelf && John.activeSelf);
        // Three wrong arrows leave the 5 coins unchanged.
        Assert.Equal(5, PersistenceManager.instance.inventory.moedas);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void D3_cortar_madeira_E_cliques_dentro_da_barra_de_tempo_derrubam_o_tronco()
    {
        Cena.Jogador();
        // The time bar's maximum is 30. The minigame's parent is its own object, and it is built
        // inactive for the detector to open.
        var c = Montar<cortarMadeira>(null, x => { x.tempo.maxValue = 30; x.troncosCortados.AddComponent<AudioSource>(); x.johnOriginal = John; x.mecanicasPai = x.gameObject; }, false);
        Montar<detectorTroncoCortar>(d => { d.cortarMinigame = c.gameObject; d.john = John; });
        ApertarE();
        Assert.False(John.activeSelf);
        // 31 clicks, one more than tempo's maximum, each followed by 0.1 s.
        for (int i = 0; i < 31; i++) { Clicar(); Engine.RunFor(0.1f); }
        Assert.True(c.troncosCortados.activeSelf && c.troncosCortados.GetComponent<AudioSource>().isPlaying);
        Assert.True(c.camera3.activeSelf && John.activeSelf);
        // The log object is gone. Unity's equality treats a destroyed object as null.
        Assert.True(c.troncoPai == null);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void D5_lockpick_repoe_as_gazuas_abre_o_bau_e_a_derrota_devolve_o_jogo()
    {
        // John gets an inventory holding one Lockpick slot before he wakes.
        Cena.Jogador(j => j.AddComponent<LHToolkit.Misc.LHInventory>().inventory.Add(new LHToolkit.Misc.LHInventory.Slot { name = "Lockpick" }));
        // The closed chest exists only after the fill, so it is switched on in `campos`, before
        // the helper wakes.
        var l = Cena.Montar<LockPickHelper>(x => x.closedInstance.SetActive(true));
        l.ResetLockpicks();
        // After the reset the Lockpick slot holds 10.
        Assert.Equal(10, John.GetComponent<LHToolkit.Misc.LHInventory>().inventory[0].count);
        l.textoInteracao.SetActive(true);
        l.Opened();
        // Destroy takes effect at the end of a frame, so one frame runs before closedInstance is
        // checked as null.
        Engine.Frame();
        Assert.True(l.openedPrefab.activeSelf && !l.textoInteracao.activeSelf && l.closedInstance == null);
        var g = Cena.Montar<gerenciadorLockpickGame>();
        g.perdeu();
        // The fill built these six objects inactive, so finding all of them active shows that
        // perdeu turned each one on.
        Assert.True(new[] { g.cameraJohn, g.hudPrincipal, g.hudDinamica, g.miniMap, g.musicaAmbiente, g.icone }.All(o => o.activeSelf));
    }

    // ---- D6 basketball ----

    [Fact]
    public void D6_basquete_E_entra_segurar_e_soltar_o_mouse_arremessa_cestas_pontuam_com_combos_e_desafios_E_sai()
    {
        Inventario();
        new GameObject("stats").AddComponent<StatsManager>();
        var jogo = new GameObject("basketGame");
        jogo.SetActive(false);
        // By default a child lands under the inactive basketGame, so its scripts wake only when
        // the game starts.
        GameObject Filho(string nome, string tag, Transform pai, params Type[] tipos)
        {
            var g = new GameObject(nome) { tag = tag };
            g.transform.SetParent(pai ?? jogo.transform);
            foreach (var t in tipos) g.AddComponent(t);
            return g;
        }
        var jogador = Filho("playerBasket", "Player", null, typeof(CharacterMotor), typeof(MouseLook));
        var cam = Filho("camera", "MainCamera", jogador.transform, typeof(Camera), typeof(MouseLook), typeof(Shoot), typeof(Options));
        var hud = Filho("HUD", "Hud", null, typeof(HUD)).GetComponent<HUD>();
        var placar = Filho("scoreboard", "Untagged", null, typeof(AudioSource), typeof(Score)).GetComponent<Score>();
        var aro1 = Filho("aro1", "Aro1", null, typeof(BoxCollider)).GetComponent<Collider>();
        Filho("aro2", "Aro2", null);
        var zona = Filho("zona2pontos", "Untagged", null, typeof(BoxCollider), typeof(Limitation)).GetComponent<Limitation>();
        // The ball template sits under an inactive holder. Only its thrown copies, "Ball(Clone)",
        // are active and found by name.
        var bola = Cena.Prefab("Ball", typeof(SphereCollider), typeof(AudioSource), typeof(Rigidbody), typeof(PickUpBall));
        bola.tag = "ball";
        bola.GetComponent<PickUpBall>().hud = hud.gameObject;
        bola.GetComponent<PickUpBall>().Bola = bola;
        var shoot = cam.GetComponent<Shoot>();
        var opcoes = cam.GetComponent<Options>();
        hud.cameraJogador = cam; hud.lanzaBolaScript = shoot;
        shoot.hudScript = hud; shoot.ballGo = bola; shoot.channelCount = 6; shoot.clips = new AudioClip[7];
        opcoes.player = jogador; opcoes.hudScript = hud;
        placar.hud = hud.gameObject; placar.hudscript = hud;
        // A depth of 0 fills only what is still unset after the manual wiring. Game scripts are
        // not built for it, since Criar returns null for them at depth 0.
        foreach (var c in new MonoBehaviour[] { hud, placar, shoot, opcoes }) Cena.Preencher(c, 0);
        shoot.hands.AddComponent<Animation>();
        // The three vehicle groups start active, so the test can see E switch them off and the
        // exit switch them back on.
        var onOff = Cena.Montar<ligarDesligarJohn>(l => { l.cavalos.SetActive(true); l.carros.SetActive(true); l.bicicletas.SetActive(true); });
        // entrada.bola comes from the fill, so its Rigidbody is added after it.
        var entrada = Montar<entrarBasket>(e => { e.basketGame = jogo; e.onOff = onOff.gameObject; }, e => e.bola.AddComponent<Rigidbody>());
        // Added to the inactive game object, so the match script wakes only when E's intro starts
        // the game.
        var partida = jogo.AddComponent<jogarbasket>();
        partida.HUD = hud.gameObject; partida.hudScript = hud; partida.jogoBasket = jogo; partida.playerBasket = jogador;
        partida.johnZumbi = John; partida.bola = entrada.bola; partida.triggerbasket = entrada; partida.onOff = onOff.gameObject;
        Cena.Preencher(partida, 0);
        // A collider on layer 10 that the returning ball touches in Cesta.
        var maos = new GameObject("maos") { layer = 10 }.AddComponent<BoxCollider>();
        // The player holds the mouse 0.5 s and releases it; the ball is thrown.
        GameObject Arremessar()
        {
            Engine.HoldMouse();
            Engine.RunFor(0.5f);
            Engine.ReleaseMouse();
            Engine.RunFrames(2);
            return GameObject.Find("Ball(Clone)");
        }
        // Physics: the ball goes through hoop 1, then falls back to the player's hands.
        void Cesta(GameObject b)
        {
            // The trigger messages are sent directly in place of a physics step: first hoop 1,
            // then the hands.
            b.SendMessage("OnTriggerEnter", aro1);
            b.SendMessage("OnTriggerEnter", maos);
            Engine.Frame();
        }

        ApertarE();
        Assert.True(entrada.introducaoBasket.activeSelf);
        Assert.False(onOff.cavalos.activeSelf || onOff.carros.activeSelf || onOff.bicicletas.activeSelf);
        // 1.6 s carries the intro through to the running game, with its canvas shown and John
        // hidden.
        Engine.RunFor(1.6f);
        Assert.True(jogo.activeSelf && partida.canvasBasket.activeSelf && hud.GameStarted);
        Assert.False(John.activeSelf);

        var arremesso = Arremessar();
        var velocidade = arremesso.GetComponent<Rigidbody>().velocity;
        // The throw follows the camera's forward axis within 1°, at a speed between 9 and 11.
        Assert.True(Vector3.Angle(cam.transform.forward, velocidade) < 1f);
        Assert.InRange(velocidade.magnitude, 9f, 11f);
        Assert.Equal(0f, shoot.power);
        Assert.False(shoot.inHand);
        Cena.Montar<boardBasketSound>().SendMessage("OnTriggerEnter", arremesso.GetComponent<Collider>());
        // A touch on the backboard plays exactly one one-shot on the ball's own AudioSource.
        Assert.Single(arremesso.GetComponent<AudioSource>().oneShots);
        // From outside the 2-point zone a basket scores 3; then the ball comes back to the hands.
        Cesta(arremesso);
        // The returned ball's copy is destroyed and the ball is back in hand.
        Assert.True(shoot.inHand && arremesso == null);
        Assert.Equal(3, placar.score);
        Assert.True(hud.tripleFeed && !hud.dobleFeed);

        // Inside the zone, 2 each: 14 more baskets.
        zona.SendMessage("OnTriggerStay", maos);
        Cesta(Arremessar());
        Assert.Equal(5, placar.score);
        Assert.True(hud.dobleFeed);
        // 5 + 13 × 2 = 31 points.
        for (int i = 0; i < 13; i++) Cesta(Arremessar());
        // 1.1 s passes before the score text is read.
        Engine.RunFor(1.1f);
        Assert.Equal("Score: 31", hud.scoreUI.text);
        Assert.Equal((5, 5), (placar.x2, placar.x3));
        // 31 passes the 30 goal but not the 50 one. The 30 mission key, the xp text and the stored
        // basketball score follow from it.
        Assert.True(placar.make30.activeSelf && !placar.make50.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("missaoBasket30"));
        Assert.Equal("+ 20xp", placar.xpText.text);
        Assert.Equal(31, PlayerPrefs.GetInt(StatsManager.BASKETBALL_KEY));

        // The options screen: a click on its "sensitivity down" button (GUI 580,222 16x16) lowers both mouse looks.
        opcoes.inOpciones = true;
        Engine.Frame();
        // GUI y counts from the top and mouse y from the bottom. The button's center at 580+8 and
        // 222+8 gives x 588 and y Screen.height - 230.
        Input.mousePosition = new Vector3(588, Screen.height - 230, 0);
        Clicar();
        Assert.Equal((14f, 14f), (jogador.GetComponent<MouseLook>().sensitivityX, cam.GetComponent<MouseLook>().sensitivityY));

        ApertarE();
        Assert.True(John.activeSelf && !jogo.activeSelf && entrada.bola.activeSelf);
        Assert.True(onOff.cavalos.activeSelf && onOff.carros.activeSelf && onOff.bicicletas.activeSelf);
        // Right after exit the ball's Rigidbody is not kinematic, and 0.3 s later it is.
        Assert.False(entrada.bola.GetComponent<Rigidbody>().isKinematic);
        Engine.RunFor(0.3f);
        Assert.True(entrada.bola.GetComponent<Rigidbody>().isKinematic);
        Assert.Empty(Engine.Errors);
    }

    // ---- D7 rings challenge, D8 races ----

    /// The world a challenge leaves and comes back to: John, the inventory, onOffJohn and gerenciadores/gerenciadormapaemenu;
    /// then the challenge's detector D with its prefab.
    static dynamic MontarDesafio<D>(GameObject prefab) where D : MonoBehaviour
    {
        // John gets a vMeleeManager. The D7 test later reads its inits count.
        Inventario(j => j.AddComponent<vMeleeManager>());
        // Named "onOffJohn" because the detector's onOff field is looked up by that name.
        Cena.Montar<ligarDesligarJohn>(l => l.johnPlayer = John, "onOffJohn");
        var pausa = Cena.Montar<gerenciadorMapaMenu>(null, "gerenciadormapaemenu", false);
        // The path "gerenciadores/gerenciadormapaemenu" used by Pausa needs this parent. The menu
        // is built inactive, parented, then woken.
        pausa.transform.SetParent(new GameObject("gerenciadores").transform);
        pausa.gameObject.SetActive(true);
        // The detector gets the challenge prefab, John, onOffJohn and the pause menu before it
        // wakes.
        dynamic d = Montar<D>(x => { dynamic y = x; y.corrida = prefab; y.johnPlayer = John; y.onOff = GameObject.Find("onOffJohn"); y.pauseMenu = pausa; });
        Engine.Frame();
        ApertarE();
        // E opens the conversation and disables the pause menu. Accepting hides John and
        // re-enables it.
        Assert.True(((GameObject)d.canvasConversa).activeSelf && !pausa.enabled);
        d.aceitarCorrida();
        Engine.Frame();
        Assert.False(John.activeSelf);
        Assert.True(pausa.enabled);
        return d;
    }
    static gerenciadorMapaMenu Pausa => GameObject.Find("gerenciadores/gerenciadormapaemenu").GetComponent<gerenciadorMapaMenu>();

    /// The rings scene: two rings and the clock (min minutes, hour 0).
    static inputsArgolas Argolas(int min)
    {
        var cenario = Cena.Prefab("cenarioArgolas", typeof(AudioSource), typeof(inputsArgolas), typeof(contadortempo));
        var argolas = cenario.GetComponent<inputsArgolas>();
        // Two rings in total, matching the two ring children built below, so the counter starts at
        // "0/2".
        argolas.argolasTotal = 2;
        var relogio = cenario.GetComponent<contadortempo>();
        relogio.gerenciador = argolas;
        relogio.min = min;
        Cena.Preencher(argolas, 0);
        Cena.Preencher(relogio, 0);
        for (int i = 0; i < 2; i++)
        {
            // The rings are children of the template, so each copy of the scene brings its own
            // pair.
            var anel = new GameObject("anel", typeof(AudioSource), typeof(MeshRenderer), typeof(rings));
            anel.transform.SetParent(cenario.transform);
            anel.GetComponent<rings>().gerenciador = argolas;
        }
        MontarDesafio<detectorArgolas>(cenario);
        // Returns the component on the instantiated scene, not on the template.
        return GameObject.Find("cenarioArgolas(Clone)").GetComponent<inputsArgolas>();
    }

    [Fact]
    public void D7_argolas_E_aceitar_passar_as_argolas_antes_do_relogio_ganha_o_premio_e_volta_ao_John()
    {
        var a = Argolas(60);
        Assert.Equal("0/2", a.uiContador.text);
        var voador = new GameObject("voador") { tag = "Player" }.AddComponent<BoxCollider>();
        // Each ring gets a trigger from a collider tagged Player, so the counter reaches "2/2".
        foreach (var anel in a.GetComponentsInChildren<rings>()) anel.SendMessage("OnTriggerEnter", voador);
        Assert.Equal("2/2", a.uiContador.text);
        Engine.RunFor(2.1f);
        Assert.True(a.canvasPremio.activeSelf && !a.canvasLoose.activeSelf && !Pausa.enabled);
        // The prize button adds 5 wood to the inventory. After 1.6 s the scene copy is gone and
        // John and the pause menu are back.
        a.ganharMadeira();
        Assert.Equal(5, PersistenceManager.instance.inventory.madeiras);
        Engine.RunFor(1.6f);
        Assert.Null(GameObject.Find("cenarioArgolas(Clone)"));
        Assert.True(John.activeSelf && Pausa.enabled);
        Engine.RunFor(2.5f);
        // After 2.5 s more the melee manager has run its init once, and the saved race flag reads
        // "false".
        Assert.Equal(1, John.GetComponent<vMeleeManager>().inits);
        Assert.Equal("false", PlayerPrefs.GetString("iniciou_corrida"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void D7_o_fim_do_relogio_das_argolas_e_a_tela_de_derrota()
    {
        // With this clock the loss screen is still hidden at 3.1 s and shown at 5.2 s.
        var a = Argolas(2);
        Engine.RunFor(3.1f);
        Assert.False(a.canvasLoose.activeSelf);
        Engine.RunFor(2.1f);
        Assert.True(a.canvasLoose.activeSelf && !a.canvasPremio.activeSelf);
        Assert.Empty(Engine.Errors);
    }

    /// A race scene (corrida_teste) with the kit's race manager and the player's racer.
    static Race_Manager Corrida<I>() where I : MonoBehaviour
    {
        // The race template holds the kit's Race_Manager and the input script I, either
        // inputsCorrida or inputsCorrida2.
        var corrida = Cena.Prefab("corrida_teste", typeof(AudioSource), typeof(Race_Manager), typeof(I));
        var piloto = new GameObject("RGKCar_Player_1", typeof(Racer_Register));
        piloto.transform.SetParent(corrida.transform);
        corrida.GetComponent<Race_Manager>().Player1 = piloto;
        // dynamic lets both input types, which share the race field, be wired the same way.
        dynamic entradas = corrida.GetComponent<I>();
        entradas.race = corrida.GetComponent<Race_Manager>();
        Cena.Preencher(entradas, 0);
        MontarDesafio<detectorCorridaTeste>(corrida);
        return GameObject.Find("corrida_teste(Clone)").GetComponent<Race_Manager>();
    }
    /// <summary>
    /// Sets the player's finishing place, marks the race finished, then waits 2.1 s for the result
    /// screen.
    /// </summary>
    static void Chegar(Race_Manager r, int posicao)
    {
        r.Player1.GetComponent<Racer_Register>().RacerStanding = posicao;
        r.IsRaceFinished = true;
        Engine.RunFor(2.1f);
    }

    [Fact]
    public void D8_corrida_E_aceitar_chegar_em_primeiro_da_o_premio_e_volta_ao_John()
    {
        var r = Corrida<inputsCorrida>();
        var c = r.GetComponent<inputsCorrida>();
        // First place shows the prize, and the money button adds 5 coins.
        Chegar(r, 1);
        Assert.True(c.canvasPremio.activeSelf && !Pausa.enabled);
        c.ganharDinheiro();
        Assert.Equal(5, PersistenceManager.instance.inventory.moedas);
        Engine.RunFor(1.6f);
        Assert.Null(GameObject.Find("corrida_teste(Clone)"));
        Assert.True(John.activeSelf && Pausa.enabled);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void D8_corrida2_E_pergunta_continuar_ou_sair_e_sair_tira_os_carros_e_volta_ao_John()
    {
        var r = Corrida<inputsCorrida2>();
        var c = r.GetComponent<inputsCorrida2>();
        // The car copy is active at the root, and the test expects leaving the race to destroy it.
        var carro = UnityEngine.Object.Instantiate(Cena.Prefab("carro_corrida_05"));
        ApertarE();
        // E pauses the race with timeScale 0 and the exit question. Continuing sets it back to 1.
        Assert.True(c.canvasSaida.activeSelf && Time.timeScale == 0 && !Pausa.enabled);
        c.continuarCorrida();
        Assert.True(Time.timeScale == 1 && !c.canvasSaida.activeSelf);
        ApertarE();
        c.sair();
        Engine.RunFor(1.6f);
        Assert.True(carro == null && GameObject.Find("corrida_teste(Clone)") == null);
        Assert.True(John.activeSelf && Pausa.enabled);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void D8_o_premio_da_corrida_segue_a_posicao_de_chegada()
    {
        var r = Corrida<inputsCorrida2>();
        var c = r.GetComponent<inputsCorrida2>();
        // Second place shows the loss screen, not the prize.
        Chegar(r, 2);
        Assert.True(c.canvasLoose.activeSelf && !c.canvasPremio.activeSelf);
        Assert.Empty(Engine.Errors);
    }
}
