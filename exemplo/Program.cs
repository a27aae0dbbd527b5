// The start: does the host's part for the game's main menu (scene "menu"). It builds the menu's objects as the scene
// holds them, runs frames through the logo sequence, presses a key (the slots open), calls menu.newGame() and newGameConfirmar()
// as the scene's buttons would, and prints what happened, ending with the active scene.
using System;
using Lean.Localization;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

static class Program
{
    /// <summary>
    /// Sets the object's own active flag before parenting it, so an active child of an inactive
    /// parent stays inactive in the hierarchy until that parent is switched on; passing false keeps
    /// the local position and rotation as given.
    /// </summary>
    static GameObject Objeto(string nome, bool ativo, Transform pai = null)
    {
        var go = new GameObject(nome);
        go.SetActive(ativo);
        if (pai != null) go.transform.SetParent(pai, false);
        return go;
    }

    /// <summary>
    /// When the new object is already active in the hierarchy, Awake and OnEnable run inside
    /// AddComponent, before ajustar changes anything; under an inactive parent they wait until the
    /// parent is activated.
    /// </summary>
    static T Com<T>(string nome, Transform pai, Action<T> ajustar = null) where T : Component
    {
        var c = Objeto(nome, true, pai).AddComponent<T>();
        ajustar?.Invoke(c);
        return c;
    }

    /// <summary>
    /// Every atualizarProfile field is filled while Profile is still inactive, so its Awake and
    /// OnEnable, and those of the bars and texts under it, run only at the final SetActive, with
    /// all references in place.
    /// </summary>
    static atualizarProfile Perfil(Transform canvas)
    {
        var go = Objeto("Profile", false, canvas);
        var p = go.AddComponent<atualizarProfile>();
        // Each bar is capped at 100, the texts are left bare, and the tool marks start inactive.
        Slider Barra(string nome) => Com<Slider>(nome, go.transform, s => s.maxValue = 100);
        Text Texto(string nome) => Com<Text>(nome, go.transform);
        GameObject Marca(string nome) => Objeto(nome, false, go.transform);
        p.barraJumpOver = Barra("JumpOver"); p.climb = Barra("Climb"); p.construir = Barra("Construir");
        p.plantarCozinhar = Barra("Plantar"); p.bicicleta = Barra("Bicicleta"); p.jogarbasket = Barra("Basquete");
        p.pescar = Barra("Pescar"); p.andarCavalo = Barra("Cavalo"); p.arcoFlecha = Barra("ArcoFlecha");
        p.dirigirCarro = Barra("Carro"); p.tocarPiano = Barra("Piano"); p.dirigirCaminhao = Barra("Caminhao");
        p.valorJumpOver = Texto("valorJumpOver"); p.valorClimb = Texto("valorClimb"); p.valorConstruir = Texto("valorConstruir");
        p.valorPlantarCozinhar = Texto("valorPlantar"); p.valorBicicleta = Texto("valorBicicleta"); p.valorBasket = Texto("valorBasket");
        p.valorPescar = Texto("valorPescar"); p.valorCavalo = Texto("valorCavalo"); p.valorArcoFlecha = Texto("valorArcoFlecha");
        p.valorDirigirCarro = Texto("valorCarro"); p.valorPiano = Texto("valorPiano"); p.valorDirigirCaminhao = Texto("valorCaminhao");
        p.moedas = Texto("moedas"); p.madeiras = Texto("madeiras"); p.minerios = Texto("minerios");
        p.marteloOk = Marca("martelo"); p.peOk = Marca("lockpick"); p.lanternaOK = Marca("lanterna");
        p.machadoOK = Marca("machado"); p.picaretaOK = Marca("picareta"); p.paOk = Marca("pa");
        go.SetActive(true);
        return p;
    }

    static void Main()
    {
        // Starts from an empty scene at time zero; PlayerPrefs survive Reset, so the save values
        // written next are what the menu finds.
        Engine.Reset();
        // Seeds a save with 120 coins and a fishing skill of 40, so the profile print before the
        // new game can be compared with the one after newGameConfirmar.
        PlayerPrefs.SetInt("moedas", 120);
        PlayerPrefs.SetFloat(GerenciadorDeHabilidades.SKILL_PESCAR_KEY, 40f);
        LeanLocalization.AddPhrase("UI.Iniciar", "Aperte qualquer tecla");

        // The scene "menu", as it holds its objects.
        var camera = Com<Camera>("Main Camera", null, c => c.tag = "MainCamera");
        var blur = camera.gameObject.AddComponent<UnityStandardAssets.ImageEffects.BlurOptimized>();
        blur.enabled = false;
        var canvas = Objeto("Canvas", true).transform;
        // The menu root stays inactive while its AudioSource, the menu component and every
        // reference are set, so menu's Awake and OnEnable run only once the scene is complete.
        var raiz = Objeto("Menu", false);
        raiz.AddComponent<AudioSource>();
        var m = raiz.AddComponent<menu>();
        m.thriller = new AudioClip { name = "thriller" };
        m.select = new AudioClip { name = "select" };
        m.cameraPrincipal = camera;
        m.telapreta = Objeto("TelaPreta", true, canvas);
        m.johnLogo = Objeto("JohnLogo", true, canvas);
        m.johnImage = Objeto("JohnImage", true, canvas);
        m.pegiLogo = Objeto("PegiLogo", false, canvas);
        m.minimalLogo = Objeto("MinimalLogo", false, canvas);
        m.leanObject = Objeto("LeanLocalization", false);
        m.leanObject.AddComponent<LeanLocalization>();
        m.UIInicial = Objeto("UIInicial", false, canvas);
        m.fraseInicial = Objeto("FraseInicial", false, m.UIInicial.transform);
        m.zumbis = Objeto("Zumbis", false);
        m.slots = Objeto("Slots", false, canvas);
        m.newGameDialogo = Objeto("NovoJogoDialogo", false, canvas);
        m.loading = Objeto("Loading", false, canvas);
        m.fadeOut = Objeto("FadeOut", false, canvas);
        m.fadeOut2 = Objeto("FadeOut2", false, canvas);
        m.fadeOut3 = Objeto("FadeOut3", false, canvas);
        m.fadeVideo = Objeto("FadeVideo", false, canvas);
        m.canvasSkip = Objeto("CanvasSkip", false, canvas);
        m.cameraVideo = Objeto("CameraVideo", false);
        m.videoIntro = Com<MediaPlayerCtrl>("VideoIntro", null);
        m.graphicSettings = Objeto("GraphicSettings", false, canvas);
        m.checkCampanha = Objeto("CheckCampanha", false, canvas);
        m.checkSimulador = Objeto("CheckSimulador", false, canvas);
        m.botaoCampanhaConfirmar = Objeto("BotaoConfirmar", false, canvas);
        m.UImodoJogo = Objeto("UIModoJogo", false, canvas);
        m.objetosNovaUi = new GameObject[7];
        for (int i = 0; i < 7; i++) m.objetosNovaUi[i] = Objeto("NovaUi" + i, false, canvas);
        m.profile = Perfil(canvas);
        // Awakens menu here; its Start waits for the first frame.
        raiz.SetActive(true);
        SceneManager.LoadScene("menu");

        Console.WriteLine("cena: " + SceneManager.GetActiveScene().name);
        // One 0.02 s frame calls Start on every active behaviour and then Update, so the next
        // print shows the profile texts after Start.
        Engine.RunFrames(1);
        Console.WriteLine("perfil antes: moedas " + m.profile.moedas.text + ", pesca " + m.profile.valorPescar.text);
        // RunFor(8) runs ceil(8 / 0.02 - 0.0001) = 400 frames, taking time from 0.02 to 8.02,
        // which prints as 8.0; the next two waits add 600 and 650 frames, reaching 20.02 and
        // 33.02.
        Engine.RunFor(8f);
        Console.WriteLine($"t={Time.time:F1}s tela inicial: {m.UIInicial.activeSelf}, localizacao: {m.leanObject.activeSelf}");
        Engine.RunFor(12f);
        Console.WriteLine($"t={Time.time:F1}s logo do John: {m.johnLogo.activeSelf}, musica tocando: {raiz.GetComponent<AudioSource>().isPlaying}");
        Engine.RunFor(13f);
        Console.WriteLine($"t={Time.time:F1}s tela preta: {m.telapreta.activeSelf}, tela inicial: {m.UIInicial.activeSelf}");

        // The key counts as pressed during the next frame only; the 125 frames after it bring time
        // to about 35.52.
        Engine.Press(KeyCode.Space);
        Engine.RunFor(2.5f);
        Console.WriteLine($"t={Time.time:F1}s tecla apertada -> slots: {m.slots.activeSelf}, desfoque: {blur.enabled}, cursor: {Cursor.visible}");

        // Called directly, as a button would be, with no frame in between, so the print shows only
        // what newGame set at once, including the first step of any coroutine it started.
        m.newGame();
        Console.WriteLine("novo jogo -> pergunta: " + m.newGameDialogo.activeSelf);
        m.newGameConfirmar();
        // Read right after the confirmation with no frame run, so the PlayerPrefs value and the
        // profile texts show only what newGameConfirmar did synchronously.
        Console.WriteLine("confirmado -> save apagado: moedas " + PlayerPrefs.GetInt("moedas") + ", perfil: moedas " + m.profile.moedas.text + ", pesca " + m.profile.valorPescar.text);
        // Another 125 frames, to about 37.02 s, let any waits and invokes left by the confirmation
        // run before the loading screen and the scene name are read.
        Engine.RunFor(2.5f);
        Console.WriteLine($"t={Time.time:F1}s carregando: {m.loading.activeSelf}");
        Console.WriteLine("cena: " + SceneManager.GetActiveScene().name);
    }
}
