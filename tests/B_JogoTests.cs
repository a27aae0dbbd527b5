/*
 * Drives the game scene's main systems end to end: each fact builds the parts it needs with Cena,
 * seeds or reads PlayerPrefs, steps input and time through Engine, and asserts on UI objects,
 * Time.timeScale, saved values and recorded errors. MontarJogo assembles the shared core and keeps
 * John, his skills manager and the two sectors in fields that later steps read. Anything a fact
 * wants loaded at start has to be written to PlayerPrefs before MontarJogo runs. Frases registers
 * the two phrases the points popup builds its text from, so it has to run before any popup text is
 * checked.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.CinematicEffects;
using Xunit;
using H = GerenciadorDeHabilidades;

public class B_JogoTests : TesteDeJogo
{
    /// <summary>
    /// john, habilidades and setores are assigned only inside MontarJogo, so the facts that never
    /// call it (B7, B8, B9, B11) must not read them.
    /// </summary>
    GameObject john;
    H habilidades;
    SetoresManager[] setores;

    /// The game scene's core: stats, John (skills manager and its popup), the controller's AttackManager with two
    /// sectors, and the PersistenceManager with its start point.
    PersistenceManager MontarJogo()
    {
        // StatsManager.Instance has to exist for B1's achievement unlock and for the skill count
        // that B5 reads back through StatsManager.SKILLS_KEY.
        Cena.Montar<StatsManager>();
        // The skills manager is added while John is built and kept in habilidades; B5 reaches the
        // points popup through its gerenciadorShowSkills.
        john = Cena.Jogador(j => { habilidades = j.AddComponent<H>(); Cena.Preencher(habilidades); });
        // The names matter: B3 seeds "SetoresManagers.Centro.Mortes" and ".Situacao", so
        // setores[0] ("Centro") should load 4 deaths and state 2, while setores[1] ("Porto") has
        // nothing saved and is expected at Situacao 1.
        setores = new[] { Cena.Montar<SetoresManager>(nome: "Centro"), Cena.Montar<SetoresManager>(nome: "Porto") };
        // The only link from the controller to the sectors here is this AttackManager, which is
        // placed on the vGameController instance.
        Invector.vGameController.instance.gameObject.AddComponent<AttackManager>().setoresManagers = setores;
        // B3 expects John at this start point, (5, 0, 7), once the load has finished.
        return Cena.Montar<PersistenceManager>(p => p.defaultStartPosition.position = new Vector3(5, 0, 7));
    }

    /// The map with its markers (every marker array holds 27 markers).
    static scriptMapa MontarMapa(bool ativo) => Cena.Montar<scriptMapa>(m =>
    {
        // Reflection finds every public GameObject[] field of scriptMapa and fills it with 27 new
        // objects named after the field plus the index. For example, cidade1 gets cidade10 through
        // cidade126. B2 relies on these arrays when it checks cidade1[3], cidade2[0] and
        // rodovia[26].
        foreach (var f in typeof(scriptMapa).GetFields().Where(f => f.FieldType == typeof(GameObject[])))
            f.SetValue(m, Enumerable.Range(0, 27).Select(i => new GameObject(f.Name + i)).ToArray());
    }, ativo: ativo);

    /// <summary>
    /// The popup puts the points between these two phrases, so giving 60 points is expected to read
    /// "Você ganhou 60 pontos".
    /// </summary>
    static void Frases()
    {
        Lean.Localization.LeanLocalization.AddPhrase("UI.GanharPontos.VoceGanhou", "Você ganhou");
        Lean.Localization.LeanLocalization.AddPhrase("UI.GanharPontos.Pontos", "pontos");
    }

    [Fact]
    public void B1_escape_pausa_e_retoma_M_abre_e_fecha_o_mapa_salvar_conquistas_e_menu()
    {
        // The pause menu is walked in this order: Escape pauses, the achievements and audio panels
        // open, Escape resumes, M toggles the map, then save, Menu and quit.
        var pm = MontarJogo();
        StatsManager.Instance.UnlockAchievement(StatsManager.Achievement.ACH_WIN_RACE_1);
        var g = Cena.Montar<gerenciadorMapaMenu>(x =>
        {
            // DepthOfField is added so the test can see pause switch it on and resume switch it
            // off.
            x.johnCamera.gameObject.AddComponent<DepthOfField>();
            // The map starts hidden, so M has to switch on both canvasMapa and the map.
            x.mapa = MontarMapa(false).gameObject;
            x.hudPrincipal.SetActive(true); x.miniMap.SetActive(true);
            x.verificadorConquistas.desbloqueadas = new[] { new GameObject(), new GameObject() };
            x.verificadorConquistas.bloqueadas = new[] { new GameObject(), new GameObject() };
        });
        // Two frames run before the first key so that every built component has updated at least
        // once.
        Engine.RunFrames(2);
        Engine.Press(KeyCode.Escape);
        Engine.RunFrames(1);
        Assert.Equal(0f, Time.timeScale);
        Assert.True(g.canvasPaused.activeSelf);
        Assert.False(g.hudPrincipal.activeSelf || g.miniMap.activeSelf || g.controleJohn.enabled);
        Assert.True(g.johnCamera.GetComponent<DepthOfField>().enabled);

        // Opening achievements should show both the unlocked and the locked entries. Only
        // desbloqueadas[0] and bloqueadas[1] are checked.
        g.irConquista();
        Assert.True(g.hudConquistas.activeSelf);
        Assert.True(g.verificadorConquistas.desbloqueadas[0].activeSelf);
        Assert.True(g.verificadorConquistas.bloqueadas[1].activeSelf);
        g.irAudioSettings();
        Assert.True(g.hudAudio.activeSelf);

        // Escape pressed while a sub-panel is open still resumes, and it has to close the pause
        // canvas plus both sub-panels.
        Engine.Press(KeyCode.Escape);
        Engine.RunFrames(1);
        Assert.Equal(1f, Time.timeScale);
        Assert.False(g.canvasPaused.activeSelf || g.hudConquistas.activeSelf || g.hudAudio.activeSelf);
        Assert.True(g.hudPrincipal.activeSelf && g.miniMap.activeSelf && g.controleJohn.enabled);
        Assert.False(g.johnCamera.GetComponent<DepthOfField>().enabled);

        // The 9 coins set here must show in the map's qtdMoedas when M opens it, and they are what
        // salvarJogo later writes under "moedas".
        pm.inventory.moedas = 9;
        Engine.Press(KeyCode.M);
        Engine.RunFrames(1);
        Assert.True(g.canvasMapa.activeSelf && g.mapa.activeSelf);
        Assert.Equal("9", g.mapa.GetComponent<scriptMapa>().qtdMoedas.text);
        // The second M comes 0.4 s after the first, and only then is the map expected to close.
        Engine.RunFor(0.4f);
        Engine.Press(KeyCode.M);
        Engine.RunFrames(1);
        Assert.False(g.canvasMapa.activeSelf || g.mapa.activeSelf);

        // The game is paused again before salvarJogo because that is a pause-menu action. The
        // saving indicator appears at once, and PlayerPrefs already holds 9.
        Engine.Press(KeyCode.Escape);
        Engine.RunFrames(1);
        g.salvarJogo();
        Assert.True(g.uiSalvando.activeSelf);
        Assert.Equal(9, PlayerPrefs.GetInt("moedas"));
        // A save runs on this timeline: uiSalvando at once, uiSalvou by 1.1 s, uiSalvou gone by
        // 2.1 s. Time.timeScale stays 0 the whole time, because nothing resumed the game.
        Engine.RunFor(1.1f);
        Assert.True(g.uiSalvou.activeSelf);
        Engine.RunFor(1f);
        Assert.False(g.uiSalvou.activeSelf);
        Assert.Equal(0f, Time.timeScale);
        // Saved, then resumed within the two seconds: the game runs on.
        g.salvarJogo();
        Engine.Press(KeyCode.Escape);
        // 2.1 s passes the end of that save, and the checks show that its end neither pauses the
        // game again nor reopens the pause canvas after Escape resumed it.
        Engine.RunFor(2.1f);
        Assert.Equal(1f, Time.timeScale);
        Assert.False(g.canvasPaused.activeSelf);

        // Menu is called with the game running. The test expects timeScale 1 and an active scene
        // named "menu".
        g.Menu();
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal("menu", SceneManager.GetActiveScene().name);
        g.quitGame();
        Assert.True(Engine.QuitRequested);
        // The fact fails if any error was recorded anywhere along this walk.
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void B2_mapa_mostra_barras_inventario_e_o_marcador_da_regiao_salva()
    {
        // These saved values must reach the map through the load in MontarJogo: climb 40,
        // plant/cook 25, wood 7. Piano is never set, so its label must read "0%".
        PlayerPrefs.SetFloat(H.SKILL_ESCALAR_KEY, 40);
        PlayerPrefs.SetFloat(H.SKILL_PLANTAR_KEY, 25);
        PlayerPrefs.SetInt("madeiras", 7);
        MontarJogo();
        // The region has master location "cidade1" and sub-location "cid1_3". The map is expected
        // to light index 3 of its cidade1 array for it.
        var regiao = Cena.Montar<marcadorMapaRegioes>(m => { m.localizacaoMapaMaster = "cidade1"; m.localizacaoMapa = "cid1_3"; });
        // An object tagged "marcador" entering the region's trigger is simulated by sending
        // OnTriggerEnter with that object's collider.
        regiao.gameObject.SendMessage("OnTriggerEnter", new GameObject("marcador") { tag = "marcador" }.AddComponent<BoxCollider>());
        Engine.RunFrames(2);

        // The map is built active and started by calling iniciarMapa directly, after the two
        // frames in which the region's entry was handled.
        var mapa = MontarMapa(true);
        mapa.iniciarMapa();
        Assert.Equal(40f, mapa.climb.value);
        Assert.Equal("40%", mapa.valorClimb.text);
        Assert.Equal("25%", mapa.valorPlantarCozinhar.text);
        Assert.Equal("0%", mapa.valorPiano.text);
        Assert.Equal("7", mapa.qtdmadeira.text);
        Assert.True(mapa.cidade1[3].activeSelf);
        // Only the saved region's marker may be on. Index 0 of two arrays and the last index (26)
        // of rodovia are checked as off.
        Assert.False(mapa.cidade1[0].activeSelf || mapa.cidade2[0].activeSelf || mapa.rodovia[26].activeSelf);
    }

    [Fact]
    public void B3_inicio_carrega_o_jogo_salvo_e_poe_john_no_inicio_o_autosave_salva()
    {
        // This is everything the persistence manager should load: coins, two tools stored as the
        // string "true", three skills, Centro's deaths and state, and mission 4.
        PlayerPrefs.SetInt("moedas", 30);
        PlayerPrefs.SetString("martelo", "true");
        PlayerPrefs.SetString("pa", "true");
        PlayerPrefs.SetFloat(H.SKILL_CARRO_KEY, 50);
        PlayerPrefs.SetFloat(H.SKILL_PIANO_KEY, 100);
        PlayerPrefs.SetFloat(H.SKILL_BICICLETA_KEY, 30);
        PlayerPrefs.SetInt("SetoresManagers.Centro.Mortes", 4);
        PlayerPrefs.SetInt("SetoresManagers.Centro.Situacao", 2);
        PlayerPrefs.SetInt("currentMission", 4);
        var pm = MontarJogo();
        // 0.2 s of play is allowed for the load before anything is read.
        Engine.RunFor(0.2f);
        Assert.Equal(30, pm.inventory.moedas);
        Assert.True(pm.inventory.martelo);
        Assert.True(pm.inventory.pa);
        Assert.Equal(50f, pm.skills.carro);
        // Skills are read two ways, by field (skills.carro) and by key (GetSkill), and both must
        // give the loaded values.
        Assert.Equal(100f, pm.GetSkill(H.SKILL_PIANO_KEY));
        Assert.Equal(30f, pm.GetSkill(H.SKILL_BICICLETA_KEY));
        Assert.Equal((4, 2), (setores[0].numeroDeMortesAtual, setores[0].Situacao));
        // Porto has no saved keys, so the expected 1 is its state when nothing was loaded.
        Assert.Equal(1, setores[1].Situacao);
        Assert.Equal(4, pm.currentMission);
        Assert.Equal(new Vector3(5, 0, 7), john.transform.position);

        // The inventory is changed in memory after loading. One frame of salvamentoAutomatico must
        // write the new values, with pa written back as the string "false".
        pm.inventory.moedas = 45;
        pm.inventory.madeiras = 8;
        pm.inventory.pa = false;
        Cena.Montar<salvamentoAutomatico>();
        Engine.RunFrames(1);
        Assert.Equal(45, PlayerPrefs.GetInt("moedas"));
        Assert.Equal(8, PlayerPrefs.GetInt("madeiras"));
        Assert.Equal("false", PlayerPrefs.GetString("pa"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void B4_guarda_roupa_E_john_entra_porta_abre_e_fecha_salva_e_continuar_o_tira()
    {
        // Wardrobe save flow: E hides John, disables the pause menu and hides the prompt. The
        // wardrobe John entering the door plays Open and Close on the wardrobe and Entrar on
        // himself, saves, and shows the saving UI and then the options. continuar undoes all of
        // it.
        var pm = MontarJogo();
        // The wardrobe is kept inactive while its Animator, AudioSource, filled GuardaRoupas and
        // BoxCollider are added, so in Unity none of them wakes before all exist. The BoxCollider
        // is also the door handed to OnTriggerEnter below.
        var armario = new GameObject("GuardaRoupas") { tag = "GuardaRoupas" };
        armario.SetActive(false);
        armario.AddComponent<Animator>(); armario.AddComponent<AudioSource>();
        Cena.Preencher(armario.AddComponent<GuardaRoupas>());
        var porta = armario.AddComponent<BoxCollider>();
        armario.SetActive(true);
        // The four UnityEvents are created here, and SalvarDados is wired to pm.Save. Finding 12
        // coins in PlayerPrefs later is therefore the proof that the wardrobe path saved.
        var dentro = Cena.Montar<JohnGuardaRoupa>(j =>
        {
            j.gameObject.AddComponent<Animator>();
            j.InicioSalvar = new UnityEvent(); j.FimSalvar = new UnityEvent();
            j.FinalSairGuardaRoupas = new UnityEvent(); j.SalvarDados = new UnityEvent();
            j.SalvarDados.AddListener(pm.Save);
            j.john = john; j.johnGuardaRoupas = j.gameObject;
        }, ativo: false);
        var s = Cena.Montar<saveGameInteracao>(x =>
        {
            x.john = john; x.johnGuardaRoupa = dentro.gameObject; x.scripJohnGuardaRoupa = dentro;
            x.guardaCamera.gameObject.AddComponent<DepthOfField>();
            x.textoInteracao.SetActive(true); x.UIprincipal.SetActive(true);
        });
        Engine.RunFrames(2);
        // The coins are set after setup and before E, so only a save made during the wardrobe
        // scene can put 12 into PlayerPrefs.
        pm.inventory.moedas = 12;

        Engine.Press(KeyCode.E);
        Engine.RunFrames(2);
        Assert.False(john.activeSelf || s.pauseMenu.enabled || s.textoInteracao.activeSelf);
        // This simulates the wardrobe John walking into the wardrobe's door collider.
        dentro.gameObject.SendMessage("OnTriggerEnter", porta);
        // After 4.3 s the wardrobe's Animator must have received exactly Open then Close, and the
        // wardrobe John exactly Entrar.
        Engine.RunFor(4.3f);
        Assert.Equal(new[] { "Open", "Close" }, armario.GetComponent<Animator>().triggers);
        Assert.Equal(new[] { "Entrar" }, dentro.GetComponent<Animator>().triggers);
        Assert.Equal(12, PlayerPrefs.GetInt("moedas"));
        Assert.True(s.saving.activeSelf && s.UIsave.activeSelf);
        Assert.False(s.UIprincipal.activeSelf);
        // The options are expected 5 s after the save UI appears.
        Engine.RunFor(5f);
        Assert.True(s.opcoes.activeSelf);

        // 3.1 s after continuar, John, the pause menu and the main UI are back. The wardrobe John
        // and its camera are off, his last trigger is Sair, and the interaction prompt shows
        // again.
        s.continuar();
        Engine.RunFor(3.1f);
        Assert.True(john.activeSelf && s.pauseMenu.enabled && s.UIprincipal.activeSelf);
        Assert.False(dentro.gameObject.activeSelf || s.opcoes.activeSelf || dentro.guardaRoupasAtual.cameraGuardaRoupas.activeSelf);
        Assert.Equal("Sair", dentro.GetComponent<Animator>().triggers.Last());
        Assert.True(s.textoInteracao.activeSelf);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void B5_pontos_enchem_a_barra_e_a_habilidade_so_e_adquirida_aos_100_piano_incluso()
    {
        Frases();
        MontarJogo();
        var popup = habilidades.gerenciadorShowSkills;
        // The first points come 2.1 s in, and the popup is expected 8.1 s after they are given.
        Engine.RunFor(2.1f);
        habilidades.DarPontos(H.SKILL_PIANO_KEY, 60);
        Assert.False(habilidades.TemHabilidade(H.SKILL_PIANO_KEY));
        Engine.RunFor(8.1f);
        Assert.True(popup.canvasSkills.activeSelf && popup.ipianoGui.activeSelf);
        Assert.Equal("Você ganhou 60 pontos", popup.pontosAdd.text);
        Engine.RunFor(2.5f);
        // Below 100 the bar settles at the points given and the acquired canvas stays off; the
        // popup closes 3 s later.
        Assert.Equal(60f, popup.barraGenerica.value);
        Assert.False(popup.canvasAdquirida.activeSelf);
        Engine.RunFor(3f);
        Assert.False(popup.canvasSkills.activeSelf);

        // The extra 40 points reach 100, so TemHabilidade is true at once, without waiting for the
        // popup.
        habilidades.DarPontos(H.SKILL_PIANO_KEY, 40);
        Assert.True(habilidades.TemHabilidade(H.SKILL_PIANO_KEY));
        // John's motor is expected to have run its movement skill check twice by now. The
        // unknown-key fact expects 0.
        Assert.Equal(2, john.GetComponent<Invector.vThirdPersonMotor>().movementSkillChecks);
        Engine.RunFor(10f);
        Assert.Equal("100%", popup.valorBarra.text);
        Assert.True(popup.canvasAdquirida.activeSelf && popup.spianoGui.activeSelf);
        // The first acquired skill makes the stats' skill count 1, and the piano key in
        // PlayerPrefs holds 100.
        Assert.Equal(1, PlayerPrefs.GetInt(StatsManager.SKILLS_KEY));
        Assert.Equal(100f, PlayerPrefs.GetFloat(H.SKILL_PIANO_KEY));

        // Two skills at once (as a bite gives them): one popup after the other, each with its own skill and points.
        habilidades.DarPontos(new[] { H.SKILL_BICICLETA_KEY, H.SKILL_CAVALO_KEY }, new[] { 100f, 15f });
        // The two popups are shown one after another in the order given. Bicycle (100, acquired,
        // count 2) comes first. Horse (15) shows about 15.6 s after the call (8.1 + 4 + 3.5), with
        // its own text and a bar at 15.
        Engine.RunFor(8.1f);
        Assert.True(popup.icyclingGui.activeSelf && !popup.ihorseGui.activeSelf);
        Assert.Equal("Você ganhou 100 pontos", popup.pontosAdd.text);
        Engine.RunFor(4f);
        Assert.True(popup.canvasAdquirida.activeSelf && popup.scyclingGui.activeSelf);
        Assert.Equal(2, PlayerPrefs.GetInt(StatsManager.SKILLS_KEY));
        Engine.RunFor(3.5f);
        Assert.True(popup.ihorseGui.activeSelf && !popup.icyclingGui.activeSelf);
        Assert.Equal("Você ganhou 15 pontos", popup.pontosAdd.text);
        Assert.Equal(15f, popup.barraGenerica.value);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void B5_pontos_de_arco_enchem_a_barra_do_arco_e_nao_os_de_reparar()
    {
        Frases();
        PlayerPrefs.SetFloat(H.SKILL_REPARAR_KEY, 50);
        MontarJogo();
        var popup = habilidades.gerenciadorShowSkills;
        Engine.RunFor(2.1f);
        habilidades.DarPontos(H.SKILL_ARCO_KEY, 30);
        Engine.RunFor(10.5f);
        Assert.True(popup.iarcheryGui.activeSelf);
        Assert.Equal(30f, popup.barraGenerica.value);
        habilidades.DarPontos(H.SKILL_REPARAR_KEY, 10);
        Engine.RunFor(9f);
        Assert.True(popup.irepairGui.activeSelf);
        Assert.Equal(60f, popup.barraGenerica.value);
    }

    [Fact]
    public void B5_chave_de_habilidade_desconhecida_e_recusada_com_erro()
    {
        // An unknown key is refused entirely: no skill, exactly two errors starting with
        // "Habilidade inválida", no motor check, and no popup even after 9 s.
        MontarJogo();
        Engine.RunFrames(1);
        habilidades.DarPontos("Skill.Voar", 100);
        Assert.False(habilidades.TemHabilidade("Skill.Voar"));
        Assert.Equal(2, Engine.Errors.Count(e => e.StartsWith("Habilidade inválida")));
        Assert.Equal(0, john.GetComponent<Invector.vThirdPersonMotor>().movementSkillChecks);
        Engine.RunFor(9f);
        Assert.False(habilidades.gerenciadorShowSkills.canvasSkills.activeSelf);
    }

    [Fact]
    public void B6_hud_mostra_contagens_e_ferramentas_compradas()
    {
        // The HUD is expected to show inventory changes only once atualizarTudo is called after
        // them.
        var pm = MontarJogo();
        Engine.RunFrames(1);
        var hud = Cena.Montar<atualizarUIhud>();
        Engine.RunFrames(1);
        pm.inventory.madeiras = 3; pm.inventory.minerios = 2; pm.inventory.moedas = 15; pm.inventory.machado = true;
        // Buying only machado should turn on machadoOK and leave marteloOk and paOk off.
        hud.atualizarTudo();
        Assert.Equal(("3", "2", "15"), (hud.madeiras.text, hud.minerios.text, hud.moedas.text));
        Assert.True(hud.machadoOK.activeSelf);
        Assert.False(hud.marteloOk.activeSelf || hud.paOk.activeSelf);
    }

    [Fact]
    public void B7_perfil_mostra_contagens_ferramentas_e_barras_e_zerarBarras_esvazia()
    {
        // No MontarJogo here: the profile reads PlayerPrefs itself, giving 6 ore, lantern on,
        // truck 40 and piano 100.
        PlayerPrefs.SetInt("minerios", 6);
        PlayerPrefs.SetString("lanterna", "true");
        PlayerPrefs.SetFloat(H.SKILL_CAMINHAO_KEY, 40);
        PlayerPrefs.SetFloat(H.SKILL_PIANO_KEY, 100);
        var p = Cena.Montar<atualizarProfile>();
        Engine.RunFrames(1);
        Assert.Equal("6", p.minerios.text);
        Assert.True(p.lanternaOK.activeSelf);
        Assert.False(p.marteloOk.activeSelf);
        Assert.Equal(40f, p.dirigirCaminhao.value);
        Assert.Equal("40%", p.valorDirigirCaminhao.text);
        // This check makes sure the truck's 40% did not end up on the bow's label.
        Assert.NotEqual("40%", p.valorArcoFlecha.text);
        Assert.Equal("100%", p.valorPiano.text);

        // zerarBarras must delete the saved keys (after it, "minerios" no longer exists), reset
        // the counts to "0", turn the tools off and bring every bar and label to 0 and "0%".
        p.zerarBarras();
        Assert.False(PlayerPrefs.HasKey("minerios"));
        Assert.Equal("0", p.minerios.text);
        Assert.False(p.lanternaOK.activeSelf);
        Assert.Equal(0f, p.dirigirCaminhao.value + p.tocarPiano.value);
        Assert.Equal(("0%", "0%", "0%"), (p.valorDirigirCaminhao.text, p.valorPiano.text, p.valorArcoFlecha.text));
    }

    static GraphicSettings MontarGraficos() => Cena.Montar<GraphicSettings>(g =>
    {
        g.qualityDropdown.AddOptions(QualitySettings.names.ToList());
        g.msaaDropdown.AddOptions(new[] { "Off", "2x", "4x", "8x" }.ToList());
    });

    [Fact]
    public void B8_apply_aplica_e_salva_os_graficos_e_o_proximo_inicio_os_le()
    {
        // Quality, anti-aliasing, vsync and resolution are global, so finally puts them back to
        // fixed values whether the asserts pass or fail, and later facts don't inherit them.
        try
        {
            var g = MontarGraficos();
            Engine.RunFrames(1);
            // Three resolution choices are expected, and the vsync toggle must start on.
            Assert.Equal(3, g.resolutionDropdown.options.Count);
            Assert.True(g.vsyncToggle.isOn);
            // The picks are resolution index 1, quality 2, MSAA index 2 and vsync off. MSAA index
            // 2 is "4x" in the list built above, so Apply must set antiAliasing 4; resolution
            // index 1 must give 1600×900.
            g.resolutionDropdown.value = 1; g.qualityDropdown.value = 2; g.msaaDropdown.value = 2; g.vsyncToggle.isOn = false;
            g.Apply();
            Assert.Equal((2, 4, 0), (QualitySettings.GetQualityLevel(), QualitySettings.antiAliasing, QualitySettings.vSyncCount));
            Assert.Equal((1600, 900), (Screen.width, Screen.height));
            Assert.True(g.successText.activeSelf);
            Engine.RunFor(3.1f);
            Assert.False(g.successText.activeSelf);

            // After the reset, anti-aliasing and vsync are forced back to 0 and 1. They can only
            // return to 4 and 0 if the next start reads the saved choices, which must also put the
            // dropdowns back at 1 and 2.
            Engine.Reset();
            QualitySettings.antiAliasing = 0; QualitySettings.vSyncCount = 1;
            g = MontarGraficos();
            Engine.RunFrames(1);
            Assert.Equal((4, 0), (QualitySettings.antiAliasing, QualitySettings.vSyncCount));
            Assert.Equal((1, 2), (g.resolutionDropdown.value, g.msaaDropdown.value));
            Assert.False(g.vsyncToggle.isOn);
        }
        finally
        {
            // Quality level 3, no anti-aliasing, vsync 1 and 1920×1080 full screen at 60 Hz are
            // the values every later fact will see.
            QualitySettings.SetQualityLevel(3); QualitySettings.antiAliasing = 0; QualitySettings.vSyncCount = 1;
            Screen.SetResolution(1920, 1080, true, 60);
        }
    }

    [Fact]
    public void B9_barras_de_musica_e_efeitos_mudam_os_volumes_e_os_botoes_desligam_e_religam()
    {
        // With maxValue 1 the slider values become volumes directly, so 0.4 reads "40%". A single
        // mission effect source is enough to check that the effects slider reaches missoesFX.
        var a = Cena.Montar<audioSetting>(x =>
        {
            x.volumeTrilha.maxValue = 1; x.volumeTrilhaFX.maxValue = 1;
            x.missoesFX = new[] { new GameObject().AddComponent<AudioSource>() };
        });
        Engine.RunFrames(1);
        Assert.Equal("100%", a.volumeValores.text);
        // The music slider is expected to drive every soundtrack, including the car's, and the
        // effects slider the mission sources.
        a.volumeTrilha.value = 0.4f;
        a.volumeTrilhaFX.value = 0.3f;
        Engine.RunFrames(1);
        Assert.Equal(0.4f, a.trilhaSonoraBasket6.volume);
        Assert.Equal(0.4f, a.trilhaSonoraCarro.volume);
        Assert.Equal("40%", a.volumeValores.text);
        Assert.Equal(0.3f, a.missoesFX[0].volume);
        Assert.Equal("30%", a.volumeValoresCarro.text);

        // The off buttons must disable the sources and show the off markers. While music is off,
        // moving its slider to 0.9 leaves trilhaSonoraCarro at 0.4.
        a.trilhaOFF();
        a.trilhaOFFcarro();
        a.volumeTrilha.value = 0.9f;
        Engine.RunFrames(1);
        Assert.False(a.trilhaSonora.enabled || a.trilhaSonoraBike3.enabled || a.UIFXPause.enabled || a.missoesFX[0].enabled);
        Assert.True(a.trilhaOff.activeSelf && a.trilhaOffFX.activeSelf);
        Assert.Equal(0.4f, a.trilhaSonoraCarro.volume);

        // trilhaON re-enables the music and applies the 0.9 the slider was moved to while it was
        // off.
        a.trilhaON();
        Engine.RunFrames(1);
        Assert.True(a.trilhaSonora.enabled && a.trilhaOn.activeSelf);
        Assert.Equal(0.9f, a.trilhaSonoraCarro.volume);
    }

    [Fact]
    public void B11_contador_mostra_ms_e_fps_dos_quadros()
    {
        // After 300 frames the counter is expected to read 20 ms per frame and 50 fps.
        var f = Cena.Montar<FPSDisplay>();
        Engine.RunFrames(300);
        // The expected text uses the counter's own format pattern, so the decimal separator comes
        // from the same culture on both sides.
        Assert.Equal(string.Format("{0:0.0} ms ({1:0.} fps)", 20.0, 50.0), f.fpscounter.text);
    }

    [Fact]
    public void B12_trapaca_de_teste_da_todas_as_ferramentas_e_100_pontos_em_oito_habilidades()
    {
        // allStuff is expected to grant all six tools, show them on its hud and give eight skills
        // 100 points each, while piano stays unacquired.
        Frases();
        var pm = MontarJogo();
        var t = Cena.Montar<allStuff>();
        Engine.RunFor(1.1f);
        Assert.True(pm.inventory.machado && pm.inventory.martelo && pm.inventory.lockPick && pm.inventory.lanterna && pm.inventory.pa && pm.inventory.picareta);
        Assert.True(t.hud.machadoOK.activeSelf && t.hud.paOk.activeSelf && t.hud.peOk.activeSelf);
        var oito = new[] { H.SKILL_MOVIMENTACAO_KEY, H.SKILL_BASQUETE_KEY, H.SKILL_BICICLETA_KEY, H.SKILL_CAVALO_KEY,
                           H.SKILL_ESCALAR_KEY, H.SKILL_PESCAR_KEY, H.SKILL_REPARAR_KEY, H.SKILL_CARRO_KEY };
        Assert.All(oito, k => Assert.True(habilidades.TemHabilidade(k)));
        Assert.False(habilidades.TemHabilidade(H.SKILL_PIANO_KEY));
        // After 13 s the climb skill's 100 is expected in PlayerPrefs.
        Engine.RunFor(13f);
        Assert.Equal(100f, PlayerPrefs.GetFloat(H.SKILL_ESCALAR_KEY));
        Assert.Empty(Engine.Errors);
    }
}
