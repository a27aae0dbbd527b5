// Jobs E1–E5: collectibles, shop, building, repair, and the skill and tool gates; then the rules they rest on.
using System;
using Lean.Localization;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CinematicEffects;
using Xunit;

/// <summary>
/// Each test builds its scene through Cena and drives it with Engine frames, key presses and
/// SendMessage trigger calls. xUnit makes a new instance for every test and calls Dispose after it,
/// so these fields only ever hold objects from the current test's Jogo call.
/// </summary>
public class E_ColetaLojaTests : TesteDeJogo, IDisposable
{
    /// A throw inside a message or coroutine is only logged, as Unity does: every test here also fails on one.
    void IDisposable.Dispose() { var erros = string.Join("\n", Engine.Errors); Engine.Reset(); Assert.Equal("", erros); }

    GameObject john;
    Collider jogador;
    Text madeirasHUD, mineriosHUD, moedasHUD;

    /// <summary>
    /// The singleton is looked up on each access, so the property reflects the PersistenceManager
    /// mounted by the current Jogo call.
    /// </summary>
    static PersistenceInventory Inventario => PersistenceManager.instance.inventory;
    animacaoObjetosColetados Efeitos => john.GetComponent<animacaoObjetosColetados>();

    /// The saved game (wood, ore, coins, hammer) that the PersistenceManager loads at its start; John with his collect effects.
    void Jogo(int madeiras = 0, int minerios = 0, int moedas = 0, bool martelo = false)
    {
        // These keys are written before the PersistenceManager is mounted because, as the method
        // comment says, it loads them when it starts. The hammer is stored as the string "true" or
        // "false", not as an int.
        PlayerPrefs.SetInt("madeiras", madeiras);
        PlayerPrefs.SetInt("minerios", minerios);
        PlayerPrefs.SetInt("moedas", moedas);
        PlayerPrefs.SetString("martelo", martelo ? "true" : "false");
        // Each counter is its own Text with its own AudioSource. The same three are given to
        // John's effects and to every collectible, so one Text shows both the new total and
        // whether its tick sound played.
        madeirasHUD = Contador(); mineriosHUD = Contador(); moedasHUD = Contador();
        // The capsule collider kept in jogador is the one later passed as the other collider in
        // every OnTriggerEnter and OnTriggerExit message.
        john = Cena.Jogador(j =>
        {
            jogador = j.AddComponent<CapsuleCollider>();
            var a = j.AddComponent<animacaoObjetosColetados>();
            a.contadorMadeira = madeirasHUD; a.contadorMinerio = mineriosHUD; a.contadorMoeda = moedasHUD;
            Cena.Preencher(a);
        });
        // The AttackManager is added before the PersistenceManager is mounted. It gets an empty
        // array of city managers, not null.
        Invector.vGameController.instance.gameObject.AddComponent<AttackManager>().setoresManagers = new SetoresManager[0];
        Cena.Montar<PersistenceManager>();
        // This frame lets the PersistenceManager start and load the prefs above before any test
        // reads the inventory.
        Engine.Frame();
    }

    /// A HUD counter: its text and the AudioSource that ticks.
    static Text Contador()
    {
        var t = new GameObject("contador").AddComponent<Text>();
        t.gameObject.AddComponent<AudioSource>();
        return t;
    }

    static GameObject ComDof(string nome)
    {
        var camera = new GameObject(nome);
        camera.AddComponent<Camera>();
        camera.AddComponent<DepthOfField>();
        return camera;
    }

    static GameObject[] Objetos(int n)
    {
        var lista = new GameObject[n];
        // Every entry starts inactive, so a test can tell which one a component switches on, such
        // as missoes[2] in the mission test.
        for (int i = 0; i < n; i++) { lista[i] = new GameObject("missao" + i); lista[i].SetActive(false); }
        return lista;
    }

    /// The bridge site: the trigger (conversarPonte) and its detector (verificadorConstruirMateriais, off until the player comes), 10 wood and 5 ore.
    (conversarPonte ponte, verificadorConstruirMateriais obra) Ponte()
    {
        // The detector is mounted inactive. Its costs of 10 wood and 5 ore are the numbers the E3
        // cases are built around.
        var obra = Cena.Montar<verificadorConstruirMateriais>(v =>
        {
            v.qtdMadeiras = 10; v.qtdMinerios = 5; v.nomeConstrucao = "ponte";
            v.john = john; v.cameraJohn = ComDof("cameraJohn");
        }, ativo: false);
        // The trigger's two messages are the detector's own objects, so whichever one it shows can
        // be checked through obra.
        var ponte = Cena.Montar<conversarPonte>(p => { p.detector = obra.gameObject; p.mensagem1 = obra.mensagemAutorizando; p.mensagem2 = obra.mensagemInsuficiente; });
        Engine.Frame();
        // The bridge only reacts to John's collider through this message, not to any physics
        // contact.
        ponte.SendMessage("OnTriggerEnter", jogador);
        // The frame after entry lets the detector compare the inventory with the costs, which
        // decides which message is visible when the caller asserts.
        Engine.Frame();
        return (ponte, obra);
    }

    static jaConstruiu PonteNoProximoInicio()
    {
        // Errors are checked here because the reset below begins a new start of the game.
        Assert.Empty(Engine.Errors);
        // The tests expect keys written before this reset, such as "ponte", to still be there for
        // jaConstruiu to read.
        Engine.Reset();
        // destruido is switched on so a test can see whether jaConstruiu removes it.
        var ja = Cena.Montar<jaConstruiu>(j => { j.nomeConstrucao = "ponte"; j.destruido.SetActive(true); });
        Engine.Frame();
        return ja;
    }

    [Fact]
    public void E1_coletaveis_creditam_madeira_minerio_moedas_e_bau_no_inventario_e_no_hud()
    {
        // The game starts with 2 coins. Reaching 15 means the coin and the chest together add 13.
        Jogo(moedas: 2);
        detectorObjetos Coletavel(Action<detectorObjetos> tipo) => Cena.Montar<detectorObjetos>(d =>
        {
            tipo(d); d.john = john;
            d.contadorMadeira = madeirasHUD; d.contadorMinerio = mineriosHUD; d.contadorMoeda = moedasHUD;
        });
        // There is one collectible of each of the four kinds, all sharing John and the three HUD
        // counters.
        var itens = new[] { Coletavel(d => d.madeira = true), Coletavel(d => d.minerio = true), Coletavel(d => d.moeda = true), Coletavel(d => d.bau = true) };
        // No trigger message is sent; the test expects this single frame alone to collect all four
        // items.
        Engine.Frame();

        Assert.Equal((1, 1, 15), (Inventario.madeiras, Inventario.minerios, Inventario.moedas));
        Assert.Equal(("1", "1", "15"), (madeirasHUD.text, mineriosHUD.text, moedasHUD.text));
        Assert.True(madeirasHUD.GetComponent<AudioSource>().isPlaying);
        // Only the wood and chest holograms are checked. The ore is checked by its one-shot sound
        // on John's AudioSource.
        Assert.True(Efeitos.madeirasHolografcas.activeSelf && Efeitos.bausHolografcas.activeSelf);
        Assert.Contains(Efeitos.somMinerio, john.GetComponent<AudioSource>().oneShots);
        // On a Unity object, == null is also true once the object is destroyed, so this checks
        // that every collectible removed its object.
        Assert.All(itens, d => Assert.True(d.objeto == null));
        // Two seconds later the wood hologram is expected to be hidden again.
        Engine.RunFor(2f);
        Assert.False(Efeitos.madeirasHolografcas.activeSelf);
    }

    [Fact]
    public void E1_item_de_missao_E_mostra_o_objeto_e_E_de_novo_guarda_e_passa_a_missao()
    {
        Jogo();
        // There are three missions and three UI entries, all inactive.
        var missoes = Cena.Montar<gerenciadorMissoes>(g => { g.missoes = Objetos(3); g.missoesUI = Objetos(3); });
        var item = Cena.Montar<detectorObjetosMissao>(d =>
        {
            d.cumpreMissao = true; d.outro = true; d.john = john;
            d.johnCamera = ComDof("johnCamera").GetComponent<Camera>(); d.gerenciadorMissão = missoes.gameObject;
            d.objeto.AddComponent<BoxCollider>();
        });
        Engine.Frame();
        // The first E opens the item view: John is hidden and the camera's depth of field is
        // turned on.
        Engine.Press(KeyCode.E);
        Engine.Frame();
        Assert.False(john.activeSelf);
        Assert.True(item.canvasObjeto.activeSelf && item.hudObjeto.activeSelf);
        Assert.True(item.johnCamera.GetComponent<DepthOfField>().enabled);

        Engine.RunFor(0.4f);
        // The second E closes the view, plays the sound, stores the item and moves the mission on.
        Engine.Press(KeyCode.E);
        Engine.Frame();
        Assert.True(john.activeSelf && item.hudPrincipal.activeSelf);
        Assert.False(item.canvasObjeto.activeSelf);
        Assert.True(item.tocadorSom.isPlaying);
        // The mission number 2 is the same index as the missoes and missoesUI entries that get
        // switched on.
        Assert.Equal(2, PersistenceManager.instance.currentMission);
        Assert.True(missoes.missoes[2].activeSelf && missoes.missoesUI[2].activeSelf);
        Assert.True(item.objeto == null);
    }

    [Fact]
    public void E1_moeda_dropada_o_jogador_pega_ao_passar_por_ela()
    {
        Jogo();
        var drop = Cena.Montar<acionarDropados>(d => d.moedas = true);
        drop.SendMessage("OnTriggerEnter", jogador);
        Engine.Frame();
        // Starting from 0 coins, one dropped coin adds 3.
        Assert.Equal(3, Inventario.moedas);
        Assert.Equal("3", moedasHUD.text);
        Assert.True(Efeitos.moedasHolografcas.activeSelf);
        Assert.Contains(Efeitos.somMoedas, john.GetComponent<AudioSource>().oneShots);
        // The drop is expected to destroy itself once it is picked up.
        Assert.True(drop == null);
    }

    [Fact]
    public void E2_no_balcao_E_abre_a_loja_e_botaosair_volta_ao_jogo()
    {
        Jogo();
        // The shop detector starts inactive. Entering the counter switches on both the detector
        // and the balcao prompt.
        var loja = Cena.Montar<detector>(d => d.john = john, ativo: false);
        var balcao = Cena.Montar<conversarNaloja>(c => c.detector = loja.gameObject);
        // The ambient music is started by hand so the test can see the shop stop it and the exit
        // start it again.
        loja.musicaAmbiente.Play();
        Engine.Frame();
        balcao.SendMessage("OnTriggerEnter", jogador);
        Assert.True(balcao.interação.activeSelf && loja.gameObject.activeSelf);

        Engine.Press(KeyCode.E);
        // After 1.1 s, the switch from John's view to the shop camera, HUD and menu music is
        // expected to be complete.
        Engine.RunFor(1.1f);
        Assert.False(john.activeSelf || loja.hudGeral.activeSelf || loja.cameraJohn.activeSelf || loja.mapaMenu.enabled);
        Assert.True(loja.cameraLoja.activeSelf && loja.canvasLojaPermanente.activeSelf && loja.lojaHUD.activeSelf);
        Assert.True(loja.musicaMenu.isPlaying);
        Assert.False(loja.musicaAmbiente.isPlaying);

        loja.botaosair();
        // Leaving takes longer: the test allows 2.1 s before checking that the game view is back.
        Engine.RunFor(2.1f);
        Assert.True(john.activeSelf && loja.hudGeral.activeSelf && loja.cameraJohn.activeSelf && loja.mapaMenu.enabled);
        Assert.False(loja.lojaHUD.activeSelf || loja.cameraLoja.activeSelf);
        Assert.True(loja.musicaAmbiente.isPlaying);
        // Leaving the counter switches off both the detector and the prompt.
        balcao.SendMessage("OnTriggerExit", jogador);
        Assert.False(loja.gameObject.activeSelf || balcao.interação.activeSelf);
    }

    [Fact]
    public void E2_scriptLoja_mostra_inventario_e_habilidades_e_compra_o_martelo()
    {
        // The fishing skill is written before Jogo so the PersistenceManager loads it at start.
        PlayerPrefs.SetFloat(GerenciadorDeHabilidades.SKILL_PESCAR_KEY, 40);
        Jogo(madeiras: 4, moedas: 30);
        var loja = Cena.Montar<scriptLoja>(l => l.valorMartelo = 20);
        Engine.Frame();
        Assert.Equal(("4", "30"), (loja.madeiras.text, loja.moedas.text));
        // A skill of 40 shows as the text "40%" and as the slider value 40.
        Assert.Equal(("40%", 40f), (loja.valorPescar.text, loja.pescar.value));
        Assert.False(loja.mapaMenu.enabled);

        // The buy panel and the hammer panel are opened before buying, the way a player reaches
        // the hammer button.
        loja.irComprar();
        loja.martelo();
        Assert.True(loja.comprarFerramentas.activeSelf && loja.marteloUI.activeSelf);
        // A new inactive object stands in as the button, so the test can see the purchase switch
        // it on.
        var botao = Objetos(1)[0];
        loja.comprarMartelo(botao);
        Engine.Frame();
        // 30 coins minus the hammer's price of 20 leaves 10.
        Assert.Equal(10, Inventario.moedas);
        Assert.True(Inventario.martelo);
        Assert.True(botao.activeSelf && loja.marteloOk.activeSelf && loja.comprouMartelo.activeSelf);
        Assert.Equal("10", loja.moedas.text);
        Assert.Contains(loja.comprouObjeto, loja.GetComponent<AudioSource>().oneShots);
    }

    [Fact]
    public void Regra_compra_com_moedas_de_menos_nada_compra_e_ferramenta_comprada_e_possuida()
    {
        Jogo(moedas: 14);
        // The axe costs 15, one coin more than the 14 the player has.
        var loja = Cena.Montar<scriptLoja>(l => l.valorMachado = 15);
        var botao = Objetos(1)[0];
        Engine.Frame();

        loja.comprarMachado(botao);
        Engine.Frame();
        Assert.Equal(14, Inventario.moedas);
        Assert.False(Inventario.machado);
        Assert.False(botao.activeSelf || loja.machadoOK.activeSelf || loja.comprouMachado.activeSelf);
        // A refused purchase plays exactly one sound, somErro, and changes nothing else.
        Assert.Equal(new[] { loja.somErro }, loja.GetComponent<AudioSource>().oneShots);

        // A dropped coin adds 3, which takes the player from 14 to 17 coins.
        Cena.Montar<acionarDropados>(d => d.moedas = true).SendMessage("OnTriggerEnter", jogador);
        loja.comprarMachado(botao);
        Engine.Frame();
        // 17 minus 15 leaves 2.
        Assert.Equal(2, Inventario.moedas);
        Assert.True(Inventario.machado);
        Assert.True(botao.activeSelf && loja.machadoOK.activeSelf && loja.comprouMachado.activeSelf);
    }

    [Fact]
    public void E3_ponte_com_materiais_e_martelo_E_constroi_gasta_o_custo_e_jaConstruiu_a_mostra_no_proximo_inicio()
    {
        // The player has 12 wood and 6 ore, against costs of 10 and 5, and owns the hammer.
        Jogo(madeiras: 12, minerios: 6, martelo: true);
        var (ponte, obra) = Ponte();
        Assert.True(ponte.interação.activeSelf && obra.mensagemAutorizando.activeSelf);

        Engine.Press(KeyCode.E);
        Engine.Frame();
        Assert.True(obra.canvasConstruindo.activeSelf);
        Assert.False(john.activeSelf || obra.UIprincipal.activeSelf);
        // The cost is taken when E is pressed: 12 − 10 = 2 wood and 6 − 5 = 1 ore.
        Assert.Equal((2, 1), (Inventario.madeiras, Inventario.minerios));
        Assert.Equal(("2", "1"), (obra.qtdMadeiraUi.text, obra.qtdMinerioUI.text));
        // The built state is saved as soon as building starts, not when it ends.
        Assert.Equal("true", PlayerPrefs.GetString("ponte"));

        // After five seconds the build is finished and control goes back to John.
        Engine.RunFor(5f);
        Assert.True(obra.construcaoOk.activeSelf && john.activeSelf && obra.UIprincipal.activeSelf && obra.miniMap.activeSelf);
        Assert.False(obra.cameraJohn.GetComponent<DepthOfField>().enabled);
        Assert.True(obra.objetoParaDestruir == null);
        // Finishing the build does not charge the cost a second time.
        Assert.Equal((2, 1), (Inventario.madeiras, Inventario.minerios));

        var ja = PonteNoProximoInicio();
        Assert.True(ja.construido.activeSelf);
        // Once jaConstruiu reads "true", it destroys both the ruin and itself.
        Assert.True(ja.destruido == null && ja == null);
    }

    /// <summary>
    /// Each row is short of exactly one thing: 9 &lt; 10 wood, 4 &lt; 5 ore, or no hammer.
    /// </summary>
    [Theory]
    [InlineData(9, 5, true)]
    [InlineData(10, 4, true)]
    [InlineData(10, 5, false)]
    public void Regra_construir_sem_madeira_minerio_ou_martelo_recusa_e_nada_gasta(int madeiras, int minerios, bool martelo)
    {
        Jogo(madeiras, minerios, martelo: martelo);
        var (_, obra) = Ponte();
        Assert.True(obra.mensagemInsuficiente.activeSelf);
        Assert.False(obra.mensagemAutorizando.activeSelf);

        Engine.Press(KeyCode.E);
        Engine.RunFor(1f);
        Assert.False(obra.canvasConstruindo.activeSelf || obra.construcaoOk.activeSelf);
        // A refusal leaves the inventory unchanged.
        Assert.Equal((madeiras, minerios), (Inventario.madeiras, Inventario.minerios));
        Assert.True(obra.objetoParaDestruir != null);

        var ja = PonteNoProximoInicio();
        Assert.False(ja.construido.activeSelf);
        // Because no "ponte" = "true" was saved, jaConstruiu keeps both the ruin and itself.
        Assert.True(ja.destruido != null && ja != null);
    }

    [Fact]
    public void E4_reparo_E_mostra_os_custos_e_reparar_gasta_e_troca_a_torre()
    {
        Jogo(madeiras: 8, minerios: 3, moedas: 20, martelo: true);
        var r = Cena.Montar<repararConstrucoes>(r =>
        {
            // The repair asks for wood, ore, coins and the hammer, but not the axe.
            r.madeira = r.minerio = r.moeda = r.martelo = true;
            r.qtdMadeira = 5; r.qtdMinerio = 2; r.qtdMoeda = 15;
            r.john = john; r.cameraJohn = ComDof("cameraJohn");
            r.madeiraHUDTexto = madeirasHUD; r.minerioHUDTexto = mineriosHUD; r.moedasHUDTexto = moedasHUD;
            // Both objects start active so the test can see the repair view switch them off.
            r.btItensInsuficientes.SetActive(true); r.torreQuebradaFBX.SetActive(true);
        });
        Engine.Frame();
        Engine.Press(KeyCode.E);
        Engine.Frame();
        Assert.True(r.HUDReparo.activeSelf);
        Assert.False(john.activeSelf || r.HUDprincipal.activeSelf || r.pauseMenu.enabled);
        // The middle row shows the costs (5, 2, 15). The top row shows what John holds (8, 3, 20).
        Assert.Equal(("5", "2", "15"), (r.madeiraTexto.text, r.minerioTexto.text, r.moedasTexto.text));
        Assert.Equal(("8", "3", "20"), (r.madeiraTopTexto.text, r.minerioTopTexto.text, r.moedasTopTexto.text));
        Assert.True(r.madeiraIcon.activeSelf && r.marteloIcon.activeSelf);
        // The axe is not requested, so its icon stays off. Every requirement is met, so the "not
        // enough items" button goes off.
        Assert.False(r.machadoIcon.activeSelf || r.btItensInsuficientes.activeSelf);

        r.inciarReparo();
        Engine.RunFor(1.6f);
        // 8 − 5 = 3, 3 − 2 = 1 and 20 − 15 = 5. The cost is taken and the tower is swapped within
        // 1.6 s.
        Assert.Equal((3, 1, 5), (Inventario.madeiras, Inventario.minerios, Inventario.moedas));
        Assert.Equal(("3", "1", "5"), (madeirasHUD.text, mineriosHUD.text, moedasHUD.text));
        Assert.True(r.torreConsertadaFBX.activeSelf);
        Assert.False(r.torreQuebradaFBX.activeSelf);

        // 1.1 s more, 2.7 s after the repair started, hands control back and removes the repair
        // site.
        Engine.RunFor(1.1f);
        Assert.True(john.activeSelf && r.HUDprincipal.activeSelf && r.pauseMenu.enabled);
        Assert.False(r.HUDReparo.activeSelf);
        Assert.True(r.objetoPaiDestruir == null);
    }

    [Theory]
    [InlineData(false, false)] // pede martelo e machado; John só tem o martelo
    [InlineData(true, true)]   // pede martelo, machado e pé de cabra; John tem martelo e machado
    public void E4_reparo_sem_todas_as_ferramentas_pedidas_fica_recusado(bool peDecabra, bool machado)
    {
        // The axe is written before Jogo, which loads it together with the hammer.
        PlayerPrefs.SetString("machado", machado ? "true" : "false");
        Jogo(madeiras: 8, minerios: 3, moedas: 20, martelo: true);
        var r = Cena.Montar<repararConstrucoes>(r =>
        {
            // Only tools are requested here, no materials.
            r.martelo = r.machado = true; r.peDecabra = peDecabra;
            r.john = john; r.cameraJohn = ComDof("cameraJohn");
            r.btItensInsuficientes.SetActive(true);
        });
        Engine.Frame();
        Engine.Press(KeyCode.E);
        Engine.Frame();
        Assert.True(r.HUDReparo.activeSelf && r.machadoIcon.activeSelf);
        // The button was switched on beforehand and stays on, because at least one requested tool
        // is missing.
        Assert.True(r.btItensInsuficientes.activeSelf);
    }

    [Fact]
    public void E5_mensagemFaltaHabilidade_aparece_ao_entrar_e_some_ao_sair()
    {
        Jogo();
        var m = Cena.Montar<mensagemFaltaHabilidade>();
        m.SendMessage("OnTriggerEnter", jogador);
        Assert.True(m.mensagemHabilidade.activeSelf);
        m.SendMessage("OnTriggerExit", jogador);
        Assert.False(m.mensagemHabilidade.activeSelf);
    }

    [Theory]
    [InlineData(typeof(liberarAtividadeBasket), "basquete", "UI.NaoTem.Basket")]
    [InlineData(typeof(liberarAtividadePescar), "pescar", "UI.NaoTem.Pescar")]
    [InlineData(typeof(liberarAtividadecaminhao), "caminhao", "UI.NaoTem.Caminhao")]
    [InlineData(typeof(liberarAtividadesBicicleta), "bicicleta", "UI.NaoTem.Bicicleta")]
    [InlineData(typeof(liberarAtividadesHabilidades), "carro", "UI.NaoTem.Carro")]
    [InlineData(typeof(liberaratividadecavalo), "cavalo", "UI.NaoTem.Cavalo")]
    [InlineData(typeof(liberarEscaladas), "escalar", null)]
    [InlineData(typeof(liberarReparos), "reparar", null)]
    public void Regra_portao_de_habilidade_abaixo_de_100_mostra_a_mensagem_e_de_100_abre(Type tipo, string habilidade, string frase)
    {
        Jogo();
        // Only the gates that show a localized text get a phrase. The two null rows skip the text
        // check.
        if (frase != null) LeanLocalization.AddPhrase(frase, "Falta " + habilidade);
        var go = new GameObject(tipo.Name);
        // The component is added and filled while the object is inactive, so its Awake and
        // OnEnable only run at SetActive(true), after Preencher.
        go.SetActive(false);
        var portao = go.AddComponent(tipo);
        Cena.Preencher(portao);
        go.SetActive(true);
        // GetField returns null for a name the type does not have, and ?. passes that null on, so
        // Campo returns null for a missing field.
        GameObject Campo(string nome) => (GameObject)tipo.GetField(nome)?.GetValue(portao);
        var mensagem = Campo("mensagemHabilidade");
        // Each gate keeps the object it unlocks under one of these three names; the first one that
        // exists is used.
        var atividade = Campo("objetoHabilidade") ?? Campo("climb") ?? Campo("consertar");
        // Each skill is a public field of PersistenceSkills whose name matches the habilidade
        // argument.
        var pontos = typeof(PersistenceSkills).GetField(habilidade);

        // 99.9 is just under the 100 that the test name gives as the threshold.
        pontos.SetValue(PersistenceManager.instance.skills, 99.9f);
        go.SendMessage("OnTriggerEnter", jogador);
        Engine.Frame();
        Assert.True(mensagem.activeSelf);
        Assert.False(atividade.activeSelf);
        // A refused gate stays in the scene so it can be tried again.
        Assert.True(portao != null);
        if (frase != null) Assert.Equal("Falta " + habilidade, ((Text)tipo.GetField("textoHabilidadeFaltando").GetValue(portao)).text);
        go.SendMessage("OnTriggerExit", jogador);
        Assert.False(mensagem.activeSelf);

        // At exactly 100 the gate opens.
        pontos.SetValue(PersistenceManager.instance.skills, 100f);
        go.SendMessage("OnTriggerEnter", jogador);
        Engine.Frame();
        Assert.False(mensagem.activeSelf);
        Assert.True(atividade.activeSelf);
        // After opening, the gate is expected to destroy itself.
        Assert.True(portao == null);
    }

    [Theory]
    [InlineData("pa", "UI.NaoTem.Pa")]
    [InlineData("machado", "UI.NaoTem.Machado")]
    [InlineData("martelo", "UI.NaoTem.Martelo")]
    [InlineData("lanterna", "UI.NaoTem.Lanterna")]
    [InlineData("picareta", "UI.NaoTem.Picareta")]
    [InlineData("lockPick", "UI.NaoTem.Lock")]
    public void Regra_portao_de_ferramenta_sem_ela_mostra_a_mensagem_e_com_ela_abre(string ferramenta, string frase)
    {
        Jogo();
        LeanLocalization.AddPhrase(frase, "Falta " + ferramenta);
        // The obstacle starts active so the test can see it being removed.
        var portao = Cena.Montar<liberarFerramentas>(p => { p.ferramenta = ferramenta; p.obstrutor.SetActive(true); });
        portao.SendMessage("OnTriggerEnter", jogador);
        Engine.Frame();
        Assert.True(portao.mensagemHabilidade.activeSelf);
        Assert.Equal("Falta " + ferramenta, portao.textoHabilidadeFaltando.text);
        // While the tool is missing, the object the gate unlocks stays off.
        Assert.False(portao.detectorLanterna.activeSelf);
        Assert.True(portao.obstrutor != null && portao != null);

        // Each tool is a bool field of PersistenceInventory whose name matches the ferramenta
        // argument.
        typeof(PersistenceInventory).GetField(ferramenta).SetValue(Inventario, true);
        portao.SendMessage("OnTriggerEnter", jogador);
        Engine.Frame();
        Assert.False(portao.mensagemHabilidade.activeSelf);
        Assert.True(portao.detectorLanterna.activeSelf);
        // With the tool owned, the gate removes both the obstacle and itself.
        Assert.True(portao.obstrutor == null && portao == null);
    }
}
