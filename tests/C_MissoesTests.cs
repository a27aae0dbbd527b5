/*
 * Walks the campaign's missions. Mundo builds a save manager, stats, John with a collider and
 * skills manager, an AttackManager with no sectors, and a missions manager with eight hidden
 * mission objects and eight hidden UI objects. It also registers "Dialogo.n" as "fala n" for n
 * from 1 to 110. For each dialog type, the Dialogos table says whether it opens by itself, whether
 * clicks advance it, and who speaks each line. Abrir builds a dialog by reflection, Percorrer
 * checks every line in table order, and Terminou checks the HUD and mission once the dialog ends.
 * The other facts build single mission pieces and drive them with trigger messages, E presses and
 * elapsed time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Invector;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.CinematicEffects;
using Xunit;

public class C_MissoesTests : TesteDeJogo
{
    /// <summary>
    /// Both are set by Mundo, except that the teachers fact builds only john and leaves missoes
    /// unset.
    /// </summary>
    GameObject john;
    gerenciadorMissoes missoes;

    /// The world the missions run in: the save manager, the stats, John with his skills, the missions' manager,
    /// and the phrases the scene's localization holds.
    void Mundo()
    {
        // With one phrase per dialog line, Percorrer can predict each balloon's text from the
        // number in the table.
        for (int i = 1; i <= 110; i++) Lean.Localization.LeanLocalization.AddPhrase("Dialogo." + i, "fala " + i);
        Lean.Localization.LeanLocalization.AddPhrase("UI.GanharPontos.VoceGanhou", "Você ganhou");
        Lean.Localization.LeanLocalization.AddPhrase("UI.GanharPontos.Pontos", "pontos");
        Cena.Montar<PersistenceManager>();
        Cena.Montar<StatsManager>();
        john = Cena.Jogador(j =>
        {
            // Entra passes this collider into each trigger's OnTriggerEnter.
            j.AddComponent<CapsuleCollider>();
            Cena.Preencher(j.AddComponent<GerenciadorDeHabilidades>());
        });
        vGameController.instance.gameObject.AddComponent<AttackManager>().setoresManagers = new SetoresManager[0];
        // Eight mission slots, indexes 0 to 7, all starting inactive. currentMission picks which
        // pair is on.
        missoes = Cena.Montar<gerenciadorMissoes>(g => { g.missoes = Objetos(8); g.missoesUI = Objetos(8); });
    }

    /// <summary>
    /// Builds n inactive objects named o0 through o(n-1).
    /// </summary>
    static GameObject[] Objetos(int n) => Enumerable.Range(0, n).Select(i => { var o = new GameObject("o" + i); o.SetActive(false); return o; }).ToArray();
    /// <summary>
    /// Reads a public field by name, so dialog types can be checked without naming each class.
    /// GetField returns null for a missing field, and the GetValue call then throws.
    /// </summary>
    static T Campo<T>(object o, string nome) => (T)o.GetType().GetField(nome).GetValue(o);
    static int Missao => PersistenceManager.instance.currentMission;
    /// <summary>
    /// Simulates John stepping into a trigger by sending OnTriggerEnter with his collider.
    /// </summary>
    void Entra(Component gatilho) => gatilho.SendMessage("OnTriggerEnter", john.GetComponent<Collider>());
    /// <summary>
    /// One E press followed by 0.4 s of play.
    /// </summary>
    void E() { Engine.Press(KeyCode.E); Engine.RunFor(0.4f); }

    // --- C1 ---

    [Fact]
    public void C1_start_liga_a_missao_salva_e_proximaMissao_passa_para_a_seguinte_que_o_save_guarda()
    {
        // With mission 2 saved, Start must light missoes[2] and missoesUI[2]. After proximaMissao
        // and Save, a reset and rebuild must come back on mission 3 with 2 off.
        PlayerPrefs.SetInt("currentMission", 2);
        Mundo();
        Engine.RunFor(1.1f);
        Assert.True(missoes.missoes[2].activeSelf && missoes.missoesUI[2].activeSelf);
        Assert.True(missoes.trilhaSonora.activeSelf);

        missoes.proximaMissao();
        Assert.False(missoes.missoes[2].activeSelf || missoes.missoesUI[2].activeSelf);
        Assert.True(missoes.missoes[3].activeSelf && missoes.missoesUI[3].activeSelf);
        Assert.Equal(3, Missao);
        PersistenceManager.instance.Save();

        Engine.Reset();
        Mundo();
        Engine.RunFor(1.1f);
        Assert.Equal(3, Missao);
        Assert.True(missoes.missoes[3].activeSelf && missoes.missoesUI[3].activeSelf);
        Assert.False(missoes.missoes[2].activeSelf);
        Assert.Empty(Engine.Errors);
    }

    // --- C2 ---

    /// Each dialog: does its own Start open it (else the player's trigger), does it read clicks (else its next button),
    /// and its lines by turn: J = John's balloon, D = the other's.
    static readonly Dictionary<Type, (bool porStart, bool clique, string falas)> Dialogos = new Dictionary<Type, (bool, bool, string)>
    {
        // In each row the numbers are Dialogo keys and the letter is the speaker. A gap means the
        // balloon after one line is expected to show the next listed number; for example, in
        // entrarDialogo10 the line after 62 must read 64.
        [typeof(entrardialogo1)] = (false, true, "J1 D2 J3 D4 J5 D6 J7 D8 J9 J10 D11 J12 D13"),
        [typeof(entrarDialogo2)] = (false, true, "J14 D15 J16 D17 J18"),
        [typeof(entrarDialogo6)] = (false, false, "J27 D28 J29 D30 J31 D32 J33 D34 J35 D36 J37"),
        [typeof(entrarDialogo7)] = (false, false, "J38 J39 J40 J41 J42 J43"),
        [typeof(entrarDialogo8a)] = (false, false, "J44 D45 J46 D47 J48 D49 D50"),
        [typeof(entrarDialogo8b)] = (false, false, "J51 D52 J53 D54 J55"),
        [typeof(entrarDialogo9)] = (true, false, "J56 J57 J58 J59 J60 J61"),
        [typeof(entrarDialogo10)] = (true, false, "J62 J64 J65 J66"),
        [typeof(entrarDialogo11)] = (true, false, "J67 J68 J69 J70"),
        [typeof(entrarDialogo12)] = (true, false, "J71 J72"),
        [typeof(entrarDialogo13)] = (false, false, "J73 D74 D75 J76 J77 D78 J79 J80 D81 D82 J83 D84"),
        [typeof(entrarDialogo14)] = (true, false, "J85 J86 J87"),
        [typeof(entrarDialogo15)] = (true, false, "J88 J89 J90"),
        [typeof(entrarDialogo16)] = (true, false, "J91 J92 J93"),
        [typeof(entrarDialogo17)] = (true, false, "J94 J95 J96"),
        [typeof(entrarDialogo18)] = (true, false, "J97 D98 J99 D100 J102 D103 D104 J105"),
        [typeof(entrarDialogo19)] = (true, false, "J106 J107"),
        [typeof(entrarDialogo20)] = (true, false, "J108 J109 J110"),
        [typeof(entrarDialogoLadrao)] = (false, true, "J19 D20 J21 D22 J23 D24 J25 J26"),
    };

    /// <summary>
    /// Gives the C2 theory one case per table key.
    /// </summary>
    public static IEnumerable<object[]> Familia => Dialogos.Keys.Select(t => new object[] { t });

    /// The dialog's object as the scene holds it (its trigger box, the missions' manager), started as the scene starts it.
    Component Abrir(Type tipo, int cliquesAntes = 0)
    {
        // The dialog type is only known at run time, so Cena.Montar is closed over tipo with
        // MakeGenericMethod.
        var montar = typeof(Cena).GetMethod("Montar").MakeGenericMethod(tipo);
        Action<Component> campos = d =>
        {
            // Every dialog gets a trigger box, and its gerenciadorMissoes field points at the
            // missions' object. The field is looked up by name, so every type in the table must
            // declare it.
            d.gameObject.AddComponent<BoxCollider>();
            tipo.GetField("gerenciadorMissoes").SetValue(d, missoes.gameObject);
        };
        // CreateDelegate rebinds the lambda, which takes a Component, as an Action of tipo. This
        // is allowed because a delegate may bind a method whose parameter is a base type of its
        // own.
        var acao = Delegate.CreateDelegate(typeof(Action<>).MakeGenericType(tipo), campos.Target, campos.Method);
        // Reflection does not fill optional parameters, so all three arguments are passed: the
        // builder, null and true.
        var d = (Component)montar.Invoke(null, new object[] { acao, null, true });
        Engine.RunFrames(1);
        Cliques(cliquesAntes);
        // Dialogs missing from the table, such as entrarDialogo21, and those not opened by their
        // own Start are opened by entering their trigger.
        if (!Dialogos.TryGetValue(tipo, out var jeito) || !jeito.porStart) Entra(d);
        return d;
    }

    /// <summary>
    /// n clicks, each followed by 0.5 s of play.
    /// </summary>
    static void Cliques(int n) { for (int i = 0; i < n; i++) { Engine.Click(); Engine.RunFor(0.5f); } }

    /// From the start through every line, checking each balloon, to the last `next` (the dialog's end); a dialog that
    /// reads clicks gets clicks (the player's attacks) before its trigger and during its fade, which skip no line.
    Component Percorrer(Type tipo)
    {
        var (_, clique, falas) = Dialogos[tipo];
        // Click-driven dialogs get seven clicks before the trigger and seven more right after it.
        // The line checks then show that none of them skipped a line.
        var d = Abrir(tipo, clique ? 7 : 0);
        Cliques(clique ? 7 : 0);
        // 4.2 s lets the dialog open: the game HUD is off and the dialog camera on.
        Engine.RunFor(4.2f);
        Assert.False(Campo<GameObject>(d, "UIgame").activeSelf);
        Assert.True(Campo<GameObject>(d, "cameraDialogo").activeSelf);
        foreach (var fala in falas.Split(' '))
        {
            // Each token is a speaker letter and a phrase number. "J14" expects johnText "fala
            // 14", drText empty, John's balloon on and the other one off; "D15" expects the
            // reverse.
            bool doJohn = fala[0] == 'J';
            var texto = "fala " + fala.Substring(1);
            Assert.Equal(doJohn ? texto : "", Campo<Text>(d, "johnText").text);
            Assert.Equal(doJohn ? "" : texto, Campo<Text>(d, "drText").text);
            Assert.True(Campo<GameObject>(d, doJohn ? "dialogoJohn" : "dialogoDr").activeSelf);
            Assert.False(Campo<GameObject>(d, doJohn ? "dialogoDr" : "dialogoJohn").activeSelf);
            // Click-driven dialogs advance on a click. The others advance by calling their public
            // next method directly.
            if (clique) Engine.Click(); else tipo.GetMethod("next").Invoke(d, null);
            Engine.RunFor(0.5f);
        }
        return d;
    }

    /// The end: the HUD is back, the mission moved on, the dialog is gone.
    void Terminou(Component d, int missao)
    {
        // After 2.1 s for the ending, every HUD object must be on. Each name is passed as the
        // assert message, so a failure says which one.
        Engine.RunFor(2.1f);
        foreach (var hud in new[] { "UIgame", "missoesUIhud", "miniMap", "canvasDinamico", "cameraJohn", "colliderConversarLoja" })
            Assert.True(Campo<GameObject>(d, hud).activeSelf, hud);
        Assert.False(Campo<GameObject>(d, "cameraDialogo").activeSelf);
        Assert.True(Campo<gerenciadorMapaMenu>(d, "mapaMenu").enabled);
        Assert.Equal(missao, Missao);
        Assert.True(missoes.missoes[missao].activeSelf && missoes.missoesUI[missao].activeSelf);
        // The previous mission's object must be off.
        Assert.False(missoes.missoes[missao - 1].activeSelf);
        // Unity overloads == so that a destroyed component compares equal to null, which is how
        // this checks that the dialog is gone.
        Assert.True(d == null);
    }

    [Theory]
    [MemberData(nameof(Familia))]
    public void C2_cada_dialogo_roda_do_inicio_pelas_falas_ate_o_fim_e_passa_a_missao(Type tipo)
    {
        Mundo();
        Engine.RunFor(1.1f);
        var d = Percorrer(tipo);
        // This dialog ends in the shop, so its exit button is pressed before the end is checked.
        if (tipo == typeof(entrardialogo1)) ((entrardialogo1)d).botaosair();
        // Every dialog, run from a fresh world, is expected to move the mission to 2.
        Terminou(d, 2);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void C2_efeitos_proprios_loja_e_movimento_traducao_e_piano_fazenda_caminhao_e_fim_da_campanha()
    {
        Mundo();
        Engine.RunFor(1.1f);

        var d1 = (entrardialogo1)Percorrer(typeof(entrardialogo1));
        Assert.Equal(100f, PersistenceManager.instance.GetSkill(GerenciadorDeHabilidades.SKILL_MOVIMENTACAO_KEY));
        Assert.True(d1.canvasLoja.activeSelf && d1.UIloja.activeSelf);
        Assert.False(d1.canvasDialogo.activeSelf);
        d1.botaosair();
        Terminou(d1, 2);

        Assert.NotEqual("true", PlayerPrefs.GetString("traduzir"));
        Terminou(Percorrer(typeof(entrarDialogo8b)), 3);
        Assert.Equal("true", PlayerPrefs.GetString("traduzir"));
        Assert.Equal(100f, PersistenceManager.instance.GetSkill(GerenciadorDeHabilidades.SKILL_PIANO_KEY));

        // After 12 s the earlier movement award must be in PlayerPrefs as 100, so that dialog 13
        // can be seen taking it back to 0.
        Engine.RunFor(12f);
        Assert.Equal(100f, PlayerPrefs.GetFloat(GerenciadorDeHabilidades.SKILL_MOVIMENTACAO_KEY));
        Terminou(Percorrer(typeof(entrarDialogo13)), 4);
        Assert.Equal(0f, PersistenceManager.instance.GetSkill(GerenciadorDeHabilidades.SKILL_MOVIMENTACAO_KEY));
        Assert.Equal("true", PlayerPrefs.GetString("fazendaDestruida"));

        Terminou(Percorrer(typeof(entrarDialogo20)), 5);
        Assert.Equal("true", PlayerPrefs.GetString("monsterTruck"));

        // entrarDialogo21 is not in the table, so Abrir enters its trigger. 2.1 s later the
        // campaign achievement is set, mission 6 is saved, loading shows and "cenafinalpt" is the
        // active scene.
        var d21 = (entrarDialogo21)Abrir(typeof(entrarDialogo21));
        Engine.RunFor(2.1f);
        Assert.True(StatsManager.Instance.GetAchievement(StatsManager.Achievement.ACH_FINISH_CAMPAIGN).m_bAchieved);
        Assert.Equal(6, PlayerPrefs.GetInt("currentMission"));
        Assert.True(d21.loading.activeSelf);
        Assert.Equal("cenafinalpt", SceneManager.GetActiveScene().name);
        Assert.Empty(Engine.Errors);
    }

    // --- C3 ---

    [Fact]
    public void C3_jornal_abre_depois_do_aviso_de_missao_cumprida_e_fechar_marca_o_novo_objetivo()
    {
        // Timeline: the pause menu is off at once, the mission-complete notice shows at 1 s, and
        // by 3.5 s the notice is gone and the journal is open.
        var m = Cena.Montar<missaoAtual>();
        Engine.RunFrames(1);
        Assert.False(m.pauseMenu.enabled);
        Engine.RunFor(1f);
        Assert.True(m.missaocumpridaUI.activeSelf);
        Engine.RunFor(2.5f);
        Assert.False(m.missaocumpridaUI.activeSelf);
        Assert.True(m.canvasJornal.activeSelf);

        // Closing the journal brings back the pause menu. The new objective shows 1.1 s later, its
        // banner is gone 1.5 s after that, and the crossed-out mark stays while the component
        // disables itself.
        m.fecharJornal();
        Assert.False(m.canvasJornal.activeSelf);
        Assert.True(m.pauseMenu.enabled);
        Engine.RunFor(1.1f);
        Assert.True(m.novoObjetivo.activeSelf && m.novaMissaoUI.activeSelf);
        Engine.RunFor(1.5f);
        Assert.False(m.novaMissaoUI.activeSelf);
        Assert.True(m.riscado.activeSelf);
        Assert.False(m.enabled);

        // acionarJornalMissao opens its journal within 2.1 s and is destroyed within 2.1 s after
        // being closed.
        var j = Cena.Montar<acionarJornalMissao>();
        Engine.RunFor(2.1f);
        Assert.True(j.canvasJornal.activeSelf);
        j.fecharJornal();
        Assert.False(j.canvasJornal.activeSelf);
        Engine.RunFor(2.1f);
        Assert.True(j == null);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void C3_marcador_da_missao_apaga_os_outros_e_missoes_anteriores_desligam()
    {
        // Three markers start on. In the first frame the chosen one, index 1, must stay on and the
        // other two go off, and desligarMissoesAnteriores switches off its missoes object.
        var marcadores = Objetos(3);
        foreach (var o in marcadores) o.SetActive(true);
        Cena.Montar<ascenderMarcadorUIMapaMissao>(a => { a.marcadores = marcadores; a.marcador = marcadores[1]; });
        var anteriores = new GameObject("missoesAnteriores");
        Cena.Montar<desligarMissoesAnteriores>(d => d.missoes = anteriores);
        Engine.RunFrames(1);
        Assert.Equal(new[] { false, true, false }, marcadores.Select(o => o.activeSelf));
        Assert.False(anteriores.activeSelf);
    }

    // --- C4 ---

    [Fact]
    public void C4_tres_engrenagens_coletadas_com_E_contam_e_passam_a_missao()
    {
        Mundo();
        Engine.RunFor(1.1f);
        var ger = Cena.Montar<gerenciadorEngrenagens>(g => g.gerenciadorMissao = missoes.gameObject);
        // Each gear is built inactive and switched on only when its turn comes, so each E meets
        // one active detector.
        var pecas = Enumerable.Range(0, 3).Select(i => Cena.Montar<detectorObjetosEngrenagens>(d =>
        {
            d.gameObject.AddComponent<BoxCollider>();
            d.objeto = d.gameObject;
            d.john = john;
            d.johnCamera.gameObject.AddComponent<DepthOfField>();
            d.gerenciadorEngrenagem = ger.gameObject;
        }, ativo: false)).ToList();
        for (int i = 0; i < 3; i++)
        {
            var d = pecas[i];
            d.gameObject.SetActive(true);
            // The first E hides John and opens the object view with depth of field. The second E
            // brings John back, closes it and destroys the piece.
            E();
            Assert.False(john.activeSelf);
            Assert.True(d.canvasObjeto.activeSelf && d.johnCamera.GetComponent<DepthOfField>().enabled);
            E();
            Assert.True(john.activeSelf);
            Assert.False(d.canvasObjeto.activeSelf);
            Assert.True(d == null);
            Assert.Equal((i + 1) + "/3", ger.contadorEngrenagensTexto.text);
            // The counter reads "i+1/3", and the mission stays 1 until the third gear moves it to
            // 2.
            Assert.Equal(i < 2 ? 1 : 2, Missao);
        }
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void C4_justiceiros_mortos_contam_e_o_ultimo_abre_o_dialogo()
    {
        // The counter's total comes from the text qtdjusticeiros and the completion from
        // qtdMortosNecessarios. Two kills through StartAttack must already read "2/3".
        var ger = Cena.Montar<gerenciadorJusticeiros>(g => { g.qtdjusticeiros = "3"; g.qtdMortosNecessarios = 3; });
        var ataque = Cena.Montar<AttackManager>();
        for (int i = 0; i < 2; i++)
        {
            var npc = Cena.Montar<NPCBehaviour>(n => { n.isJusticeiro = true; n.gerJusticeiros = ger; });
            ataque.StartAttack(new GameObject("cenaMorte"), npc.gameObject);
        }
        Assert.Equal("2/3", ger.contador.text);
        // contarJusticeiroMortos adds the third kill in its first frame. The dialog is expected
        // off at 8.5 s and on by 9.1 s.
        Cena.Montar<contarJusticeiroMortos>(c => c.gerJusticeiros = ger);
        Engine.RunFrames(1);
        Assert.Equal("3/3", ger.contador.text);
        Engine.RunFor(8.5f);
        Assert.False(ger.dialogo.activeSelf);
        Engine.RunFor(0.6f);
        Assert.True(ger.dialogo.activeSelf);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void C4_professores_encontrados_contam_e_liberam_o_proximo()
    {
        // Only John is built here. Triggers are made last to first so that each can point at the
        // one after it, and only the last one made (i == 2) starts active.
        john = Cena.Jogador(j => j.AddComponent<CapsuleCollider>());
        var ger = Cena.Montar<gerenciadorProfessor>();
        triggerProfessor proximo = null;
        var gatilhos = new List<triggerProfessor>();
        for (int i = 0; i < 3; i++)
        {
            var seguinte = proximo;
            proximo = Cena.Montar<triggerProfessor>(t =>
            {
                t.gerenProf = ger;
                t.professorBomba = new GameObject("bomba" + i);
                t.professor.transform.position = new Vector3(i, 0, 5);
                if (seguinte) t.proximoProfessor = seguinte.gameObject;
            }, ativo: i == 2);
            // Inserting at 0 leaves gatilhos in walking order: the third one built comes first,
            // its teacher sits at x 2, and its bomb clone must appear at (2, 0, 5).
            gatilhos.Insert(0, proximo);
        }
        for (int i = 0; i < 3; i++)
        {
            var t = gatilhos[i];
            // Each trigger must already be active before it is entered, because the previous one
            // is expected to switch it on.
            Assert.True(t.gameObject.activeSelf);
            Entra(t);
            Engine.RunFrames(1);
            Assert.Equal((i + 1) + "/3", ger.contador.text);
            Assert.True(t == null);
            Assert.Equal(new Vector3(2 - i, 0, 5), GameObject.Find("bomba" + (2 - i) + "(Clone)").transform.position);
        }
        // After the third teacher, the manager's AudioSource is expected to be playing.
        Assert.True(ger.GetComponent<AudioSource>().isPlaying);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void C4_ovo_pego_com_E_abre_o_dialogo()
    {
        var ovo = Cena.Montar<detectorOvo>(d =>
        {
            d.johnCamera.gameObject.AddComponent<DepthOfField>();
            d.objeto.AddComponent<BoxCollider>();
            d.john.SetActive(true);
        });
        // The first E shows the egg and hides John. The second E closes it and brings John back,
        // and the egg's collider is turned off.
        E();
        Assert.True(ovo.canvasObjeto.activeSelf);
        Assert.False(ovo.john.activeSelf);
        E();
        Assert.False(ovo.canvasObjeto.activeSelf);
        Assert.True(ovo.john.activeSelf);
        Assert.False(ovo.objeto.GetComponent<BoxCollider>().enabled);
        // The dialog appears within 1.2 s, by which time the detector has been destroyed.
        Engine.RunFor(1.2f);
        Assert.True(ovo.dialogo.activeSelf);
        Assert.True(ovo == null);
        Assert.Empty(Engine.Errors);
    }

    // --- C5 ---

    [Fact]
    public void C5_E_abre_o_codigo_palavra_errada_nao_abre_nada_a_certa_pisca_e_abre_o_dialogo()
    {
        // "traduzir" is saved as true. Both letters start at "A", and the answer is "B", "A".
        PlayerPrefs.SetString("traduzir", "true");
        var letras = new[] { new GameObject("l0").AddComponent<Text>(), new GameObject("l1").AddComponent<Text>() };
        foreach (var l in letras) l.text = "A";
        var cod = Cena.Montar<gerenciadorTradutorCodigos>(c =>
        {
            c.letras = new[] { "B", "A" };
            c.textos = letras;
            // The alphabet is letters, digits and a space, each as a one-character string, and the
            // up and down buttons step through it.
            c.alfabeto = "ABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789 ".Select(x => x.ToString()).ToArray();
            c.palavra.SetActive(true);
            c.interacao.SetActive(true);
        }, ativo: false);
        var detector = Cena.Montar<detectorDecifrar>(d => { d.codigo = cod.gameObject; d.mapaBranco.SetActive(true); });
        // E opens the code panel and hides the white map.
        Engine.Press(KeyCode.E);
        Engine.RunFrames(2);
        Assert.True(cod.gameObject.activeSelf);
        Assert.False(detector.mapaBranco.activeSelf);

        // Two ups on "A" give "C" and one up gives "B". This wrong word must open nothing: after 5
        // s there is no dialog and the code and interaction stay on.
        cod.botaoUP(letras[0]);
        cod.botaoUP(letras[0]);
        cod.botaoUP(letras[1]);
        Assert.Equal("C", letras[0].text);
        Assert.Equal("B", letras[1].text);
        cod.confirmaP1();
        Engine.RunFor(5f);
        Assert.False(cod.dialogo.activeSelf);
        Assert.True(cod.gameObject.activeSelf && cod.interacao.activeSelf);

        // One down on each letter gives "B", "A", which matches. The word and interaction hide at
        // once, the word shows again by 3.1 s, and by 4.7 s the dialog is open and the code panel
        // closed.
        cod.botaoDown(letras[0]);
        cod.botaoDown(letras[1]);
        Assert.Equal("B", letras[0].text);
        Assert.Equal("A", letras[1].text);
        cod.confirmaP1();
        Assert.False(cod.palavra.activeSelf);
        Assert.False(cod.interacao.activeSelf);
        Engine.RunFor(3.1f);
        Assert.True(cod.palavra.activeSelf);
        Assert.False(cod.dialogo.activeSelf);
        Engine.RunFor(1.6f);
        Assert.True(cod.dialogo.activeSelf);
        Assert.False(cod.gameObject.activeSelf);
        Assert.Empty(Engine.Errors);
    }
}
