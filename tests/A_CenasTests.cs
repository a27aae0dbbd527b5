using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class A_CenasTests : TesteDeJogo
{
    /// <summary>
    /// The active scene's name; the SceneManager here starts it as "", which these tests read as no
    /// scene loaded yet.
    /// </summary>
    static string Cena_() => SceneManager.GetActiveScene().name;

    [Fact]
    public void A2_primeira_vez_mostra_a_configuracao_e_next_vai_ao_menu_depois_vai_direto()
    {
        // loading is switched on at mount so the test can see cenaInicial turn it off within 2.1 s
        // without changing scene.
        var c = Cena.Montar<cenaInicial>(x => x.loading.SetActive(true));
        Engine.RunFor(2.1f);
        Assert.False(c.loading.activeSelf);
        Assert.Equal("", Cena_());

        c.next();
        Assert.True(c.loading.activeSelf);
        Engine.RunFor(3.1f);
        Assert.Equal("menu", Cena_());

        // The second run mounts the same scene and expects a direct jump to menu, so the first
        // run's outcome must outlive Engine.Reset.
        Engine.Reset();
        Cena.Montar<cenaInicial>(x => x.loading.SetActive(true));
        Engine.RunFor(2.1f);
        Assert.Equal("menu", Cena_());
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void A3_introducao_carrega_o_menu_em_segundo_plano_e_irMenu_depois_de_5s()
    {
        Cena.Montar<introducao>();
        // AsyncOperation.Step adds 0.3 per call and activates on its third call (0.3, 0.6, 0.9)
        // while allowSceneActivation stays true, and five frames leave room for that.
        Engine.RunFrames(5);
        Assert.Equal("menu", Cena_());

        Engine.Reset();
        Cena.Montar<irMenu>();
        // 4.9 s and then 0.2 s bracket the 5 s wait: no scene before it, menu after it.
        Engine.RunFor(4.9f);
        Assert.Equal("", Cena_());
        Engine.RunFor(0.2f);
        Assert.Equal("menu", Cena_());
    }

    [Fact]
    public void A4_cenaIntro_clique_pula_o_video_mostra_o_loading_e_ativa_fase3()
    {
        var c = Cena.Montar<cenaIntro>();
        c.video.Play();
        Engine.RunFor(1.5f);
        // At 0.4 s after the click the video has stopped and loading shows, but the scene is still
        // "": fase3 only becomes active within the next 2 s.
        Engine.Click();
        Engine.RunFor(0.4f);
        Assert.False(c.video.isPlaying);
        Assert.True(c.loading.activeSelf);
        Assert.Equal("", Cena_());
        Engine.RunFor(2f);
        Assert.Equal("fase3", Cena_());
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void A4_intro01_fim_do_video_mostra_o_loading_e_iniciarProcesso_ativa_fase3()
    {
        var p = Cena.Montar<iniciarProcesso>(x => x.loading.SetActive(true));
        // intro01 is mounted inactive and shares iniciarProcesso's video and loading objects;
        // p.gerenciador points at it, and by 18.6 s the video must be shown and playing with
        // loading hidden.
        var intro = Cena.Montar<intro01>(i => { i.processo = p; i.m_srcVideo = p.objetoVideo; i.loading = p.loading; }, ativo: false);
        p.gerenciador = intro.gameObject;
        Engine.RunFor(18.6f);
        Assert.True(p.video.activeSelf);
        Assert.True(p.objetoVideo.isPlaying);
        Assert.False(p.loading.activeSelf);

        // EndVideo ends the video as the player would and raises OnEnd.
        p.objetoVideo.EndVideo();
        Engine.RunFor(1.1f);
        Assert.True(p.loading.activeSelf);
        Engine.RunFor(4.1f);
        Assert.Equal("fase3", Cena_());
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void A5_final_clique_pula_o_video_dialogo_final_leva_aos_creditos_e_o_fim_dos_creditos_ao_menu()
    {
        // Fourteen phrases, Dialogo.111 to Dialogo.124: the first shows when the dialogue opens,
        // and the loop's 13 next calls (i = 2..14) reach 111 + 13 = 124.
        for (int i = 111; i <= 124; i++) Lean.Localization.LeanLocalization.AddPhrase("Dialogo." + i, "fala " + i);
        var d = Cena.Montar<entrarDialogoFinal>(x => x.gameObject.AddComponent<BoxCollider>(), ativo: false);
        var f = Cena.Montar<final01>(x => x.dialogo = d.gameObject);
        f.m_srcVideo.Play();
        Engine.RunFrames(2);
        Engine.Click();
        Engine.RunFor(1.1f);
        Assert.False(f.m_srcVideo.isPlaying);
        Assert.True(d.gameObject.activeSelf);

        Engine.RunFor(2.2f);
        Assert.True(d.cameraDialogo.activeSelf);
        Assert.Equal("fala 111", d.johnText.text);
        for (int i = 2; i <= 14; i++) { d.next(); Engine.RunFor(0.5f); }
        Assert.Equal("fala 124", d.drText.text);
        Assert.True(d.avatarDrZumbi.activeSelf);
        // One more next past the last phrase closes the dialogue canvas; 2.1 s later loading shows
        // and the credits scene is active.
        d.next();
        Assert.False(d.canvasDialogo.activeSelf);
        Engine.RunFor(2.1f);
        Assert.True(d.loading.activeSelf);
        Assert.Equal("cenafinalcreditospt", Cena_());

        var creditos = Cena.Montar<finalCreditos>();
        Engine.RunFrames(1);
        creditos.m_srcVideo.EndVideo();
        // No time passes after EndVideo, so the return to menu must happen within the OnEnd call
        // itself.
        Assert.Equal("menu", Cena_());
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void A6_game_over_abaixa_a_musica_escurece_mostra_os_textos_e_uma_tecla_recarrega()
    {
        // fase3 is loaded first so the reload at the end can be checked by name as well as by
        // loadCount.
        SceneManager.LoadScene("fase3");
        var g = Cena.Montar<GameOverManager>(x =>
        {
            x.backgroundSound.AddComponent<BackgroundSound>();
            x.backgroundSound.AddComponent<AudioSource>();
            // The fade image and both texts start fully transparent, so an alpha above 0.95 later
            // proves they faded in.
            x.BlackFade.AddComponent<Image>().color = new Color(0, 0, 0, 0);
            x.GameOverText.AddComponent<Text>().color = new Color(1, 1, 1, 0);
            x.ContinueText.AddComponent<Text>().color = new Color(1, 1, 1, 0);
        });
        Engine.RunFrames(1);
        g.GameOver();
        Engine.RunFor(3.2f);
        Assert.True(g.GameOverCanvas.activeSelf);
        Assert.False(g.backgroundSound.GetComponent<BackgroundSound>().enabled);
        Assert.True(g.backgroundSound.GetComponent<AudioSource>().volume < 0.01f);
        Assert.True(g.BlackFade.activeSelf);
        Engine.Press(KeyCode.Space);
        Engine.RunFrames(1);
        // loadCount is taken after the first Space press; it must not change during the 6 s fade,
        // and the second press must add exactly one load.
        int cargas = SceneManager.loadCount;

        Engine.RunFor(6f);
        Assert.True(g.BlackFade.GetComponent<Image>().color.a > 0.95f);
        Assert.True(g.GameOverText.GetComponent<Text>().color.a > 0.95f);
        Assert.True(g.ContinueText.activeSelf);
        Assert.Equal(cargas, SceneManager.loadCount);
        Engine.Press(KeyCode.Space);
        Engine.RunFrames(1);
        Assert.Equal(cargas + 1, SceneManager.loadCount);
        Assert.Equal("fase3", Cena_());
    }

    /// <summary>
    /// Two objects per group: the city and police-road groups start inactive, cars and logs active,
    /// and the bridge trigger and achievements UI active, so each mode's changes show in the
    /// asserts.
    /// </summary>
    static selecaoModosjogo MontarModos() => Cena.Montar<selecaoModosjogo>(s =>
    {
        GameObject[] Varios(bool ativos) { var a = new[] { new GameObject(), new GameObject() }; foreach (var o in a) o.SetActive(ativos); return a; }
        s.cidade1 = Varios(false); s.cidade2 = Varios(false); s.hangar = Varios(false); s.cidadePolicial = Varios(false);
        s.rodoviaPolicial = Varios(false); s.carros = Varios(true); s.troncos = Varios(true);
        s.ponteTriiger.SetActive(true); s.UIconquistas.SetActive(true);
    });

    [Fact]
    public void A7_modo_do_menu_liga_as_missoes_ou_a_simulacao_no_inicio()
    {
        // The mode key is written before mounting, and each check waits 0.8 s for the switch to
        // take effect.
        PlayerPrefs.SetString("mode", "story");
        var s = MontarModos();
        Engine.RunFor(0.8f);
        Assert.True(s.missoes.activeSelf);
        Assert.True(s.UImissoes.activeSelf);
        Assert.False(s.UIconquistas.activeSelf);
        Assert.False(s.fazenda.activeSelf);

        Engine.Reset();
        PlayerPrefs.SetString("mode", "simulation");
        s = MontarModos();
        Engine.RunFor(0.8f);
        Assert.False(s.missoes.activeSelf);
        Assert.All(s.cidade2, o => Assert.True(o.activeSelf));
        Assert.All(s.rodoviaPolicial, o => Assert.True(o.activeSelf));
        Assert.All(s.troncos, o => Assert.False(o.activeSelf));
        Assert.True(s.fazenda.activeSelf && s.estrada.activeSelf && s.ponteConstruida.activeSelf);
        Assert.False(s.ponteTriiger.activeSelf);
        Assert.True(s.sounds.activeSelf && s.primeiraVitima.activeSelf && s.UIconquistas.activeSelf);
        Assert.False(s.UImissoes.activeSelf);
    }
}
