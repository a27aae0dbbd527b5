// Jobs G1–G10: car, bicycle, horses, monster truck, day and night, area switches, flashlight, map regions and graves,
// player and minimap start, small effects; then the rules they rest on.
using System;
using CompleteProject;
using Invector;
using Invector.CharacterController;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Each test builds components with Cena.Montar, advances simulated time with Engine.RunFrames or
/// Engine.RunFor, and reads the outcome from GameObject active flags, component fields and
/// PlayerPrefs strings.
/// </summary>
public class G_MundoTests : TesteDeJogo
{
    /// <summary>
    /// Tag "Player" and name "John" are the defaults. A BoxCollider is returned because the trigger
    /// handlers take a Collider, and that collider's tag decides whether a trigger reacts.
    /// </summary>
    static Collider Corpo(string tag = "Player", string nome = "John") => new GameObject(nome) { tag = tag }.AddComponent<BoxCollider>();
    /// <summary>
    /// SendMessage calls the trigger method by name, so the message reaches the handler without
    /// rigidbodies, overlap or a physics step.
    /// </summary>
    static void Entra(Component gatilho, Collider quem) => gatilho.SendMessage("OnTriggerEnter", quem);
    /// <summary>
    /// Works like Entra, but for leaving. Tests call it after Entra so the component sees an enter
    /// and exit pair.
    /// </summary>
    static void Sai(Component gatilho, Collider quem) => gatilho.SendMessage("OnTriggerExit", quem);
    /// <summary>
    /// A new GameObject starts active. Tests use it for plain markers, parents and exit points that
    /// need only a name and a transform.
    /// </summary>
    static GameObject Ativo(string nome) => new GameObject(nome);
    /// Runs frames until the condition holds (at most `maximo` seconds); gives the seconds it took.
    static float Ate(Func<bool> condicao, float maximo)
    {
        // The condition is checked before each frame, so a condition already true returns 0. If it
        // never holds, the loop stops once maximo seconds have passed and returns about maximo.
        // That is why callers assert the result is below the limit.
        float inicio = Time.time;
        while (!condicao() && Time.time - inicio < maximo) Engine.Frame();
        return Time.time - inicio;
    }
    /// <summary>
    /// The minimap component sits on a GameObject named "UI". Tests pass that object as the minimap
    /// to switch and the component as the one whose target is checked.
    /// </summary>
    static GameObject Minimapa(out uGUIMinimap mapa) { var go = new GameObject("UI"); mapa = go.AddComponent<uGUIMinimap>(); return go; }

    /// The scene's "onOffJohn"; its HUD sits asleep unless a test gives it the PersistenceManager it reads.
    static ligarDesligarJohn OnOffJohn(Action<ligarDesligarJohn> campos = null) =>
        Cena.Montar<ligarDesligarJohn>(l => { l.hud.gameObject.SetActive(false); campos?.Invoke(l); }, "onOffJohn");

    // ---------- G1 car ----------

    [Fact]
    public void G1_detectorCarro_mostra_a_interacao_ao_chegar_e_deixa_a_esfera_no_carro_ao_sair()
    {
        // The car is moved to (5,0,3) so the test can later prove that leaving puts the sphere at
        // the car's position rather than where it was.
        var d = Cena.Montar<detectorCarro>(x => { x.esfera.SetActive(true); x.carro.transform.position = new Vector3(5, 0, 3); });
        var john = Corpo();
        // One frame lets the component's start-up run before the first trigger message.
        Engine.RunFrames(1);
        Entra(d, john);
        Assert.True(d.detector.activeSelf);
        Assert.True(d.interação.activeSelf);
        Assert.False(d.esfera.activeSelf);
        Sai(d, john);
        Assert.False(d.interação.activeSelf);
        Assert.False(d.detector.activeSelf);
        Assert.True(d.esfera.activeSelf);
        Assert.Equal(new Vector3(5, 0, 3), d.esfera.transform.position);

        // With "entrouBike" set to "true", a new arrival must not show the driving prompt, so
        // riding the bicycle blocks the car.
        PlayerPrefs.SetString("entrouBike", "true");
        Entra(d, john);
        Assert.False(d.interação.activeSelf);
    }

    /// <summary>
    /// The marker follows John's heading on foot. When "entrouCarro" is "true" the arrow Image is
    /// hidden and a generic marker is shown at the marker's own position.
    /// </summary>
    [Fact]
    public void G1_rotacionarMarcador_gira_com_John_a_pe_e_vira_marcador_generico_no_carro()
    {
        // The Image is added during setup so the component has an arrow to show or hide. John is
        // turned 90° about Y to give the marker a heading to copy.
        var m = Cena.Montar<rotacionarMarcador>(r => { r.gameObject.AddComponent<Image>(); r.john.transform.rotation = Quaternion.Euler(0, 90, 0); });
        var seta = m.GetComponent<Image>();
        Engine.RunFrames(1);
        Assert.True(seta.enabled);
        Assert.False(m.marcadorGenerico.activeSelf);
        // A precision of 1 compares to one decimal place. The expected 270 is the same heading as
        // −90 once wrapped into 0–360.
        Assert.Equal(270f, m.transform.eulerAngles.z, 1);

        PlayerPrefs.SetString("entrouCarro", "true");
        m.transform.position = new Vector3(3, 4, 0);
        Engine.RunFrames(1);
        Assert.False(seta.enabled);
        Assert.True(m.marcadorGenerico.activeSelf);
        Assert.Equal(new Vector3(3, 4, 0), m.marcadorGenerico.transform.position);
    }

    /// <summary>
    /// Full car round trip. Pressing E outside the area does nothing. Entering the area and
    /// pressing E puts the driver in John's place. Leaving brings John back at the exit point, and
    /// the flags, sounds and minimap target are restored over the next few seconds.
    /// </summary>
    [Fact]
    public void G1_regra_E_no_carro_escreve_entrouCarro_e_poe_o_motorista_no_lugar_de_John_e_sair_traz_John_de_volta()
    {
        var jogador = Cena.Jogador();
        var minimapa = Minimapa(out var mapa);
        // The on/off component is given the player and the minimap, so the test can check that the
        // minimap target returns to the player after leaving the car.
        var onOff = OnOffJohn(l => { l.john = jogador; l.johnPlayer = jogador; l.minimap = minimapa; l.scriptminimap = mapa; });
        var prefab = Ativo("JohnDriver");
        var carro = Cena.Montar<entrarSairdoCarro>(c =>
        {
            c.john = jogador; c.johnCamera = onOff.johnCamera; c.motorista = onOff.motorista; c.interacao = onOff.interacaoDirigir;
            c.johnDriver = prefab; c.minimap = minimapa; c.pos.transform.position = new Vector3(10, 0, 0);
        }, "detector", ativo: false);
        var perto = Cena.Montar<detectorCarro>(d => { d.detector = carro.gameObject; d.interação = onOff.interacaoDirigir; });
        onOff.johnCamera.SetActive(true);
        onOff.cavalos.SetActive(true);
        Engine.RunFrames(1);
        // This first E press comes before any trigger entry. With the detector still off, no
        // driver clone may appear.
        Engine.Press(KeyCode.E);
        Engine.RunFrames(1);
        Assert.Null(GameObject.Find("JohnDriver(Clone)"));

        // The collider is added to the player object itself, so the trigger sees the real player
        // tagged object arriving.
        Entra(perto, jogador.AddComponent<BoxCollider>());
        Assert.True(onOff.interacaoDirigir.activeSelf);
        Engine.RunFrames(1);
        Engine.Press(KeyCode.E);
        Engine.RunFrames(1);
        // The test calls entrarCarro directly after the E press, and the assertions that follow
        // check its effects.
        onOff.entrarCarro();
        Assert.Equal("true", PlayerPrefs.GetString("entrouCarro"));
        Assert.True(onOff.motorista.activeSelf);
        Assert.False(jogador.activeSelf);
        Assert.False(onOff.johnCamera.activeSelf);
        Assert.False(onOff.interacaoDirigir.activeSelf);
        Assert.Equal(new Vector3(10, 0, 0), GameObject.Find("JohnDriver(Clone)").transform.position);
        Assert.True(onOff.somCarro.activeSelf);
        Assert.False(onOff.somGeral.activeSelf);
        Assert.False(Physics.queriesHitTriggers);
        Assert.False(onOff.cavalos.activeSelf);
        // The horses are hidden on entry and expected back after about 1.1 seconds.
        Engine.RunFor(1.1f);
        Assert.True(onOff.cavalos.activeSelf);

        var saida = Ativo("saida");
        saida.transform.position = new Vector3(12, 0, 1);
        // The exit point is passed in, and John must be placed exactly at its position (12,0,1).
        onOff.saircarro(saida);
        Assert.True(jogador.activeSelf);
        Assert.Equal(new Vector3(12, 0, 1), jogador.transform.position);
        Assert.True(onOff.johnCamera.activeSelf);
        Assert.False(onOff.motorista.activeSelf);
        Assert.True(onOff.somGeral.activeSelf);
        Assert.True(Physics.queriesHitTriggers);
        Assert.Equal("false", PlayerPrefs.GetString("cavaloPause"));
        // Timing is checked in steps. The driver clone is gone within 0.5 s, but "entrouCarro"
        // only reads "false" after 1.6 s more, about 2.1 s in all.
        Engine.RunFor(0.5f);
        Assert.Null(GameObject.Find("JohnDriver(Clone)"));
        Engine.RunFor(1.6f);
        Assert.Equal("false", PlayerPrefs.GetString("entrouCarro"));
        Assert.Same(jogador, mapa.target);
        Assert.True(onOff.cavalos.activeSelf);
        Assert.Empty(Engine.Errors);
    }

    // ---------- G2 bicycle ----------

    [Fact]
    public void G2_regra_E_na_bike_escreve_entrouBike_e_poe_a_bike_no_lugar_de_John_e_E_de_novo_traz_John_de_volta()
    {
        // E on the bicycle sets "entrouBike", hides John and plays a crowd clip. After about 1.6 s
        // the ridable bike replaces the static mesh. A second E puts John back where the bike
        // ended up.
        var jogador = Cena.Jogador();
        var minimapa = Minimapa(out var mapa);
        var torcida = new AudioClip();
        var b = Cena.Montar<entrarBike>(e =>
        {
            e.john = jogador; e.minimap = minimapa; e.torcida = torcida;
            // These four objects are switched on first so the test can watch each one go off and
            // later come back.
            foreach (var go in new[] { e.cameraJohn, e.bikeMesh, e.trilhaJohn, e.cavalos }) go.SetActive(true);
            e.bikeObjeto.transform.position = new Vector3(4, 0, 2);
        });
        Engine.RunFrames(1);
        Engine.Press(KeyCode.E);
        Engine.RunFrames(1);
        Assert.Equal("true", PlayerPrefs.GetString("entrouBike"));
        Assert.False(jogador.activeSelf);
        Assert.True(b.animacaoJohn.activeSelf);
        Assert.False(b.cavalos.activeSelf);
        // oneShots records the clips passed to PlayOneShot, so this checks the crowd clip was
        // played once on mounting.
        Assert.Contains(torcida, b.GetComponent<AudioSource>().oneShots);

        // 1.6 s after mounting, the riding bike is on and placed at the static bike's old spot
        // (4,0,2). The camera and the mounting animation are off.
        Engine.RunFor(1.6f);
        Assert.True(b.bikeJogo.activeSelf);
        Assert.False(b.bikeMesh.activeSelf);
        Assert.False(b.cameraJohn.activeSelf);
        Assert.False(b.animacaoJohn.activeSelf);
        Assert.Equal(new Vector3(4, 0, 2), b.bikeJogoBike.transform.position);
        // The horses come back about 3.1 s after mounting, later than the bike swap.
        Engine.RunFor(1.5f);
        Assert.True(b.cavalos.activeSelf);

        // The riding bike is moved to (20,0,5) so the test can show that John and the static bike
        // both end up there after dismounting.
        b.bikeJogoBike.transform.position = new Vector3(20, 0, 5);
        Engine.Press(KeyCode.E);
        Engine.RunFrames(1);
        Assert.Equal("false", PlayerPrefs.GetString("entrouBike"));
        Assert.True(jogador.activeSelf);
        Assert.Equal(new Vector3(20, 0, 5), jogador.transform.position);
        // The static mesh, camera and trail only return after about 0.3 s, while John is back at
        // once.
        Engine.RunFor(0.3f);
        Assert.True(b.bikeMesh.activeSelf);
        Assert.Equal(new Vector3(20, 0, 5), b.bikeObjeto.transform.position);
        Assert.True(b.cameraJohn.activeSelf);
        Assert.False(b.bikeJogo.activeSelf);
        Assert.True(b.trilhaJohn.activeSelf);
        Assert.True(b.cavalos.activeSelf);
        Assert.Same(jogador, mapa.target);
        Assert.Empty(Engine.Errors);
    }

    /// <summary>
    /// The parent chain of names is built to match what the component searches at start. Both text
    /// objects under the last parent must end up inactive.
    /// </summary>
    [Fact]
    public void G2_apagarMensagemBike_apaga_os_textos_de_interacao_da_bike_no_inicio()
    {
        var raiz = Ativo("zumbinovo");
        var canvas = Ativo("Canvas textos dinamicos ligado");
        var textos = Ativo("textos de interações ligado");
        var bike = Ativo("texto de ações - andar bicicleta");
        var generico = Ativo("texto interaçao - habilidade generica");
        canvas.transform.SetParent(raiz.transform);
        textos.transform.SetParent(canvas.transform);
        bike.transform.SetParent(textos.transform);
        generico.transform.SetParent(textos.transform);
        Cena.Montar<apagarMensagemBike>();
        Engine.RunFrames(1);
        Assert.False(bike.activeSelf);
        Assert.False(generico.activeSelf);
        Assert.Empty(Engine.Errors);
    }

    // ---------- G3 horses ----------

    [Fact]
    public void G3_HorseWrapper_comeca_na_marcha_escolhida_pula_e_troca_os_gatilhos_de_obstaculo()
    {
        // startRunning makes the horse start in Speed3 alone. Jump is cleared again within 0.6 s.
        // The fast and slow obstacle triggers never stay active together.
        var w = Cena.Montar<HorseWrapper>(h => { h.gameObject.AddComponent<HorseController>(); h.startRunning = true; });
        var cavalo = w.GetComponent<HorseController>();
        Engine.RunFrames(1);
        Assert.False(cavalo.Speed1);
        Assert.False(cavalo.Speed2);
        Assert.True(cavalo.Speed3);
        w.JumpHorse();
        Assert.True(cavalo.Jump);
        Engine.RunFor(0.6f);
        Assert.False(cavalo.Jump);
        w.ActivateFastTrigger();
        Assert.True(w.TriggerObstaclesFast.activeSelf);
        Assert.False(w.TriggerObstaclesSlow.activeSelf);
        w.ActivateSlowTrigger();
        Assert.False(w.TriggerObstaclesFast.activeSelf);
        Assert.True(w.TriggerObstaclesSlow.activeSelf);
    }

    /// <summary>
    /// The HorseSound behaviour is added to the Animator so that each Play call reaches it as a
    /// state change. Its effect is then read from the two audio sources.
    /// </summary>
    [Fact]
    public void G3_HorseSound_nos_estados_do_animator_toca_galope_trote_relincho_e_silencia_parado()
    {
        AudioClip trote = new AudioClip(), galope = new AudioClip(), parada = new AudioClip(), relincho = new AudioClip();
        var som = Cena.Montar<HorseAudio>(a =>
        {
            a.gameObject.AddComponent<Animator>();
            a.gameObject.AddComponent<HorseController>().Speed3 = true;
            a.Trotting = trote; a.Galloping = galope; a.GallopingStop = parada;
            a.Neighing = new[] { relincho }; a.Breathing = new[] { new AudioClip() };
        });
        var animador = som.GetComponent<Animator>();
        animador.behaviours.Add(new HorseSound());
        Engine.RunFrames(1);
        // A spatialBlend of 1 makes a Unity AudioSource fully 3D, and both sources are expected to
        // be set that way on start.
        Assert.Equal(1f, som.movementAudioSource.spatialBlend);
        Assert.Equal(1f, som.extrasAudioSource.spatialBlend);

        animador.Play("Locomotion");
        Assert.Same(galope, som.movementAudioSource.clip);
        Assert.True(som.movementAudioSource.isPlaying);
        // Entering "Galloping Stop" must play the stop clip and a neigh from the Neighing array,
        // which holds one clip here, each as a one-shot.
        animador.Play("Galloping Stop");
        Assert.Contains(parada, som.movementAudioSource.oneShots);
        Assert.Contains(relincho, som.extrasAudioSource.oneShots);
        // The turn state switches to the looping trot clip. "Idle Blend" then clears the clip and
        // stops playback.
        animador.Play("Turn_R_90");
        Assert.Same(trote, som.movementAudioSource.clip);
        Assert.True(som.movementAudioSource.loop);
        animador.Play("Idle Blend");
        Assert.Null(som.movementAudioSource.clip);
        Assert.False(som.movementAudioSource.isPlaying);
    }

    /// <summary>
    /// The nearby horse is turned on when the player arrives and off when they leave. After
    /// mudarestadoMontado(true), leaving keeps it on, so a mounted horse is not removed from under
    /// the rider.
    /// </summary>
    [Fact]
    public void G3_desligarCavalo_liga_o_cavalo_perto_e_montado_nao_o_desliga_ao_sair()
    {
        var d = Cena.Montar<desligarCavalo>();
        var john = Corpo();
        Entra(d, john);
        Assert.True(d.cavalo.activeSelf);
        Sai(d, john);
        Assert.False(d.cavalo.activeSelf);
        Entra(d, john);
        d.mudarestadoMontado(true);
        Sai(d, john);
        Assert.True(d.cavalo.activeSelf);
    }

    /// <summary>
    /// desligarCavalos turns off all five objects on start. ligarCavalos is given three of the same
    /// objects so the test can see it turn back on what the first one turned off, plus its own
    /// collider03.
    /// </summary>
    [Fact]
    public void G3_desligarCavalos_apaga_cavalos_e_colisores_no_inicio_e_ligarCavalos_os_acende()
    {
        var fora = Cena.Montar<desligarCavalos>(d =>
        {
            foreach (var go in new[] { d.cavalos, d.collider01, d.collider06, d.horse01, d.horse06 }) go.SetActive(true);
        });
        Engine.RunFrames(1);
        Assert.False(fora.cavalos.activeSelf);
        Assert.False(fora.collider01.activeSelf);
        Assert.False(fora.collider06.activeSelf);
        Assert.False(fora.horse01.activeSelf);
        Assert.False(fora.horse06.activeSelf);

        var dentro = Cena.Montar<ligarCavalos>(l => { l.cavalos = fora.cavalos; l.collider01 = fora.collider01; l.collider06 = fora.collider06; });
        Engine.RunFrames(1);
        Assert.True(fora.cavalos.activeSelf);
        Assert.True(fora.collider01.activeSelf);
        Assert.True(dentro.collider03.activeSelf);
        Assert.True(fora.collider06.activeSelf);
    }

    /// <summary>
    /// The six horses are disabled at once. At 2.9 s the sixth is still off. By 3.1 s each is
    /// enabled, and its start count is 2, meaning its start ran again after re-enabling.
    /// </summary>
    [Fact]
    public void G3_desabilitarMontaria_desliga_os_seis_cavalos_por_tres_segundos_e_os_reinicia()
    {
        var onOff = OnOffJohn();
        Engine.RunFrames(1);
        var cavalos = new[] { onOff.cavalo1, onOff.cavalo2, onOff.cavalo3, onOff.cavalo4, onOff.cavalo5, onOff.cavalo6 };
        onOff.desabilitarMontaria();
        Assert.All(cavalos, c => Assert.False(c.enabled));
        Engine.RunFor(2.9f);
        Assert.False(onOff.cavalo6.enabled);
        Engine.RunFor(0.2f);
        Assert.All(cavalos, c => { Assert.True(c.enabled); Assert.Equal(2, c.starts); });
        Assert.Empty(Engine.Errors);
    }

    // ---------- G4 monster truck ----------

    [Fact]
    public void G4_regra_o_caminhao_so_aparece_depois_de_monsterTruck_liberado()
    {
        // Before "monsterTruck" is set, entering the area must leave the truck hidden.
        var area = Cena.Montar<ligarCaminhao>();
        var john = Corpo();
        Entra(area, john);
        Assert.False(area.caminhao.activeSelf);

        // forcarLigarCaminhao writes "monsterTruck" as "true" during its first frame, after which
        // the same area shows the truck on entry and hides it on exit.
        Cena.Montar<forcarLigarCaminhao>();
        Engine.RunFrames(1);
        Assert.Equal("true", PlayerPrefs.GetString("monsterTruck"));
        Entra(area, john);
        Assert.True(area.caminhao.activeSelf);
        Sai(area, john);
        Assert.False(area.caminhao.activeSelf);
    }

    // ---------- G5 day and night ----------

    [Fact]
    public void G5_regra_o_relogio_escreve_noite_gira_o_sol_troca_ceu_lua_e_neblina_e_os_postes_acompanham()
    {
        // A Light is added to act as the sun. tempoAtualizar is set to 10, and the main camera fog
        // starts enabled so the test can see night turn it off.
        var ciclo = Cena.Montar<dianoitefinal>(d => { d.gameObject.AddComponent<Light>(); d.tempoAtualizar = 10f; d.fogCameraPrincipal.enabled = true; });
        var postes = new[] { new GameObject("poste1"), new GameObject("poste2") };
        // The street lamps start inactive, so lighting them at night and turning them off by day
        // are both visible.
        foreach (var p in postes) p.SetActive(false);
        Cena.Montar<ascenderLuzesCenario>(a => a.lampadas = postes);
        var sol = ciclo.GetComponent<Light>();
        var inicio = ciclo.transform.rotation;
        Engine.RunFrames(1);
        Assert.Same(ciclo.meuSkyNuvens, RenderSettings.skybox);
        Assert.Equal("dia", PlayerPrefs.GetString("noite"));

        // Night must not come before 279 s. Ate then requires it within the next 30 s, so the
        // switch falls between about 279 and 309 s.
        Engine.RunFor(279f);
        Assert.Equal("dia", PlayerPrefs.GetString("noite"));
        Assert.True(Ate(() => PlayerPrefs.GetString("noite") == "noite", 30f) < 30f);
        Assert.Same(ciclo.meuSkyNoite, RenderSettings.skybox);
        Assert.True(ciclo.lua.activeSelf);
        Assert.False(ciclo.fogCameraPrincipal.enabled);
        Assert.True(sol.intensity < 1f);
        // Comparing forward vectors measures how far the sun has turned. More than 100° is
        // expected by nightfall.
        Assert.True(Vector3.Angle(inicio * Vector3.forward, ciclo.transform.forward) > 100f);
        // The lamps follow the "noite" flag after a delay, so the test waits 10 s before checking
        // them.
        Engine.RunFor(10f);
        Assert.All(postes, p => Assert.True(p.activeSelf));

        // Day must come back between 300 and 449 s after night began. A result of about 450 would
        // mean it never came back.
        Assert.InRange(Ate(() => PlayerPrefs.GetString("noite") == "dia", 450f), 300f, 449f);
        Assert.False(ciclo.lua.activeSelf);
        Assert.True(ciclo.fogCameraPrincipal.enabled);
        Engine.RunFor(10f);
        Assert.All(postes, p => Assert.False(p.activeSelf));
        Assert.Empty(Engine.Errors);
    }

    /// <summary>
    /// A body starting 10 units from the origin must keep that distance (checked to 3 decimals),
    /// rise or sink more than 1 unit within 1 s, and face the centre with its forward vector within
    /// 0.1° of −position.
    /// </summary>
    [Fact]
    public void G5_sollua_gira_em_volta_do_centro_olhando_para_ele()
    {
        var astro = Cena.Montar<sollua>(s => s.transform.position = new Vector3(0, 0, 10));
        Engine.RunFor(1f);
        var p = astro.transform.position;
        Assert.Equal(10f, p.magnitude, 3);
        Assert.True(Math.Abs(p.y) > 1f);
        Assert.True(Vector3.Angle(astro.transform.forward, -p) < 0.1f);
    }

    // ---------- G6 area switches ----------

    [Fact]
    public void G6_ligar_ligarCovas_e_liberarMuralha_fazem_sua_troca_no_inicio()
    {
        // On their first frame, ligar turns its object on, ligarCovas swaps the old graves for the
        // current ones, and liberarMuralha writes "muralhas" as "true".
        var l = Cena.Montar<ligar>();
        var covas = Cena.Montar<ligarCovas>(c => c.covasAntigas.SetActive(true));
        Cena.Montar<liberarMuralha>();
        Engine.RunFrames(1);
        Assert.True(l.objeto.activeSelf);
        // A destroyed UnityEngine.Object converts to false, so this asserts the ligar component is
        // gone after its start step.
        Assert.False(l);
        Assert.False(covas.covasAntigas.activeSelf);
        Assert.True(covas.covasAtuais.activeSelf);
        Assert.Equal("true", PlayerPrefs.GetString("muralhas"));
    }

    /// <summary>
    /// The first entry uses an untagged body that must not switch the area on. Only the given
    /// collider turns it on, and its exit turns it off again.
    /// </summary>
    static void LigaAoEntrarDesligaAoSair(Component gatilho, GameObject area, Collider quem)
    {
        Entra(gatilho, Corpo("Untagged", "pedra"));
        Assert.False(area.activeSelf);
        Entra(gatilho, quem);
        Assert.True(area.activeSelf);
        Sai(gatilho, quem);
        Assert.False(area.activeSelf);
    }

    /// <summary>
    /// Each trigger reacts to a different tag: the player for the cave and scenery, "Horse" for the
    /// furniture area, and "MainCamera" for the camera trigger.
    /// </summary>
    [Fact]
    public void G6_caverna_mobilia_cenario_e_camera_ligam_a_area_ao_entrar_e_desligam_ao_sair()
    {
        var caverna = Cena.Montar<ligar_caverna>();
        LigaAoEntrarDesligaAoSair(caverna, caverna.furniture, Corpo());
        var mobilia = Cena.Montar<ligar_furniture>();
        LigaAoEntrarDesligaAoSair(mobilia, mobilia.furniture, Corpo("Horse", "cavalo"));
        var cenario = Cena.Montar<ligarCenarioLocalizar>();
        LigaAoEntrarDesligaAoSair(cenario, cenario.furniture, Corpo());
        var camera = Cena.Montar<trigger_camera>();
        LigaAoEntrarDesligaAoSair(camera, camera.furniture, Corpo("MainCamera", "camera"));
    }

    /// <summary>
    /// These triggers only act on entry and are never given an exit. The church swaps versions on a
    /// horse's entry, the buildings turn on or off on the player's entry, and a horse entering
    /// hides the scenery.
    /// </summary>
    [Fact]
    public void G6_igreja_e_predios_trocam_ao_passar_num_sentido_so()
    {
        var john = Corpo();
        var igreja = Cena.Montar<ligardesligarigreja>(i => i.igreja1.SetActive(true));
        Entra(igreja, Corpo("Horse", "cavalo"));
        Assert.True(igreja.igreja2.activeSelf);
        Assert.False(igreja.igreja1.activeSelf);
        var liga = Cena.Montar<ligarpredio>();
        Entra(liga, john);
        Assert.True(liga.predio.activeSelf);
        var apaga = Cena.Montar<desligarpredio>(d => d.predio.SetActive(true));
        Entra(apaga, john);
        Assert.False(apaga.predio.activeSelf);
        var ceu = Cena.Montar<desligarcoisas>(d => d.cenario.SetActive(true));
        Entra(ceu, Corpo("Horse", "cavalo"));
        Assert.False(ceu.cenario.activeSelf);
    }

    /// <summary>
    /// Each entry toggles the highway. The first pass hides it, the second shows it, and the third
    /// hides it again.
    /// </summary>
    [Fact]
    public void G6_regra_a_rodovia_apaga_na_primeira_passagem_e_volta_na_segunda()
    {
        var r = Cena.Montar<desligarrodovia>(d => d.rodovia.SetActive(true));
        var john = Corpo();
        Entra(r, john);
        Assert.False(r.rodovia.activeSelf);
        Entra(r, john);
        Assert.True(r.rodovia.activeSelf);
        Entra(r, john);
        Assert.False(r.rodovia.activeSelf);
    }

    /// <summary>
    /// The outer trigger dims ambient light to about 0.5 over 1.5 s. The inner one dims it below
    /// 0.1 and disables the sun and moon lights. A second pass reverses them in the opposite order,
    /// and the lights are back on the instant the inner trigger is entered again.
    /// </summary>
    [Fact]
    public void G6_regra_as_luzes_da_caverna_escurecem_na_ida_e_voltam_na_segunda_passagem()
    {
        var fora = Cena.Montar<diminuirLuzcaverna1>();
        // Light components are added to the sun and moon objects because the test reads their
        // enabled flags.
        var fundo = Cena.Montar<diminuirLuzcaverna2>(c => { c.sol.AddComponent<Light>(); c.lua.AddComponent<Light>(); });
        var john = Corpo();
        Engine.RunFrames(1);
        Entra(fora, john);
        Engine.RunFor(1.5f);
        Assert.InRange(RenderSettings.ambientIntensity, 0.49f, 0.52f);
        Entra(fundo, john);
        Engine.RunFor(1.5f);
        Assert.True(RenderSettings.ambientIntensity < 0.1f);
        Assert.False(fundo.sol.GetComponent<Light>().enabled);
        Assert.False(fundo.lua.GetComponent<Light>().enabled);

        Entra(fundo, john);
        Assert.True(fundo.sol.GetComponent<Light>().enabled);
        Assert.True(fundo.lua.GetComponent<Light>().enabled);
        Engine.RunFor(1.5f);
        Entra(fora, john);
        Engine.RunFor(1.5f);
        Assert.True(RenderSettings.ambientIntensity > 0.95f);
    }

    /// <summary>
    /// The first entry fades ambient light to 0.01 or less within 3 s and turns off the sun and
    /// moon. The second turns the sun back on at once and restores ambient to at least 1 and
    /// reflections above 0.98 within 3 s.
    /// </summary>
    [Fact]
    public void G6_regra_a_cripta_apaga_sol_e_lua_na_ida_e_os_acende_na_volta()
    {
        var cripta = Cena.Montar<diminuirLuzCripta>(c => { c.sol.AddComponent<Light>(); c.lua.AddComponent<Light>(); });
        var john = Corpo();
        Entra(cripta, john);
        Engine.RunFor(3f);
        Assert.True(RenderSettings.ambientIntensity <= 0.01f);
        Assert.False(cripta.sol.GetComponent<Light>().enabled);
        Assert.False(cripta.lua.GetComponent<Light>().enabled);
        Entra(cripta, john);
        Assert.True(cripta.sol.GetComponent<Light>().enabled);
        Engine.RunFor(3f);
        Assert.True(RenderSettings.ambientIntensity >= 1f);
        Assert.True(RenderSettings.reflectionIntensity > 0.98f);
    }

    // ---------- G7 flashlight ----------

    [Fact]
    public void G7_tecla_5_liga_e_desliga_a_lanterna()
    {
        // One frame runs before the first press so the component has started. Each press of the 5
        // key then flips the flashlight.
        var b = Cena.Montar<botao_acessorios>();
        Engine.RunFrames(1);
        Engine.Press(KeyCode.Alpha5);
        Engine.RunFrames(1);
        Assert.True(b.lanterna.activeSelf);
        Engine.Press(KeyCode.Alpha5);
        Engine.RunFrames(1);
        Assert.False(b.lanterna.activeSelf);
    }

    /// <summary>
    /// Entering the dark area only lights the flashlight once "lanterna" is "true", and leaving
    /// puts it out.
    /// </summary>
    [Fact]
    public void G7_ligarLanternaOpcional_acende_no_escuro_so_com_a_lanterna_comprada()
    {
        var area = Cena.Montar<ligarLanternaOpcional>();
        var john = Corpo();
        Entra(area, john);
        Assert.False(area.lanterna.activeSelf);
        PlayerPrefs.SetString("lanterna", "true");
        Entra(area, john);
        Assert.True(area.lanterna.activeSelf);
        Sai(area, john);
        Assert.False(area.lanterna.activeSelf);
    }

    // ---------- G8 map regions and graves ----------

    [Fact]
    public void G8_marcadorMapaRegioes_grava_a_regiao_quando_o_marcador_entra()
    {
        // Only a collider tagged "marcador" records the region. The untagged player leaves
        // "localizacao" at GetString's default, the empty string.
        var regiao = Cena.Montar<marcadorMapaRegioes>(m => { m.localizacaoMapaMaster = "Centro"; m.localizacaoMapa = "Praça"; });
        Entra(regiao, Corpo());
        Assert.Equal("", PlayerPrefs.GetString("localizacao"));
        Entra(regiao, Corpo("marcador", "marcador"));
        Assert.Equal("Centro", PlayerPrefs.GetString("localizacaoMaster"));
        Assert.Equal("Praça", PlayerPrefs.GetString("localizacao"));
    }

    /// <summary>
    /// Phrases are registered under keys built from index 7. Entering shows the canvas with those
    /// three translated texts, and leaving hides it.
    /// </summary>
    [Fact]
    public void G8_facesDaMorte_mostra_nome_data_e_causa_da_cova_ao_chegar()
    {
        Lean.Localization.LeanLocalization.AddPhrase("cova07.nome", "Zé do Caixão");
        Lean.Localization.LeanLocalization.AddPhrase("cova07.data", "1936-2020");
        Lean.Localization.LeanLocalization.AddPhrase("cova07.causa", "Susto");
        var cova = Cena.Montar<facesDaMorte>(f => f.indiceCova = 7);
        var john = Corpo();
        Entra(cova, john);
        Assert.True(cova.canvas.activeSelf);
        Assert.Equal("Zé do Caixão", cova.nome.text);
        Assert.Equal("1936-2020", cova.data.text);
        Assert.Equal("Susto", cova.causa.text);
        Sai(cova, john);
        Assert.False(cova.canvas.activeSelf);
    }

    // ---------- G9 player and minimap start ----------

    [Fact]
    public void G9_etapasIniciar_liga_o_minimapa_acha_o_jogador_e_depois_os_setores()
    {
        // The cursor is hidden on the first frame. Then the minimap appears by 0.25 s, the minimap
        // target is the player by 0.45 s, and the sectors turn on by 0.65 s.
        var jogador = Cena.Jogador();
        Cursor.visible = true;
        var e = Cena.Montar<etapasIniciar>();
        Engine.RunFrames(1);
        Assert.False(Cursor.visible);
        Engine.RunFor(0.25f);
        Assert.True(e.minimap.activeSelf);
        Assert.False(e.setores.activeSelf);
        Engine.RunFor(0.2f);
        Assert.Same(jogador, e.minimapscript.target);
        Engine.RunFor(0.2f);
        Assert.True(e.setores.activeSelf);
    }

    [Fact]
    public void G9_reencontrarPlayerNoMapa_acha_o_minimapa_da_cena_e_reencontra_o_jogador_com_tempo()
    {
        var jogador = Cena.Jogador();
        // The minimap object is placed under a root named "zumbinovo", and the component must find
        // it there on start.
        var ui = Minimapa(out var mapa);
        ui.transform.SetParent(Ativo("zumbinovo").transform);
        var r = Cena.Montar<reencontrarPlayerNoMapa>();
        Engine.RunFrames(1);
        Assert.Same(ui, r.minimap);
        // reencontrar clears the minimap target first and sets it back to the player about 1.1 s
        // later.
        r.reencontrar();
        Assert.Null(mapa.target);
        Engine.RunFor(1.1f);
        Assert.Same(jogador, mapa.target);
    }

    /// <summary>
    /// PersistenceManager with an inventory, and an AttackManager with no sectors, are set up
    /// before the HUD is turned on in setup.
    /// </summary>
    [Fact]
    public void G9_ligarJohn_religa_John_o_mundo_e_o_hud_e_reinicia_o_controle_desligarJohn_e_liberarCorrer()
    {
        PlayerPrefs.SetInt("moedas", 7);
        var jogador = Cena.Jogador(j => j.AddComponent<vMeleeManager>());
        vGameController.instance.gameObject.AddComponent<AttackManager>().setoresManagers = new SetoresManager[0];
        Cena.Montar<PersistenceManager>(p => p.inventory = new PersistenceInventory());
        var onOff = OnOffJohn(l => { l.johnPlayer = jogador; l.hud.gameObject.SetActive(true); });
        Engine.RunFrames(1);
        onOff.john.SetActive(true);
        onOff.desligarJohn();
        Assert.False(onOff.john.activeSelf);

        onOff.ligarJohn();
        foreach (var go in new[] { onOff.john, onOff.som, onOff.setoresNPCcorrida01, onOff.setoresNPCcorrida03, onOff.minimap, onOff.carros, onOff.bicicletas, onOff.cavalos })
            Assert.True(go.activeSelf, go.name);
        // The 7 coins stored in "moedas" must appear as the text "7" on the HUD after ligarJohn.
        Assert.Equal("7", onOff.hud.moedas.text);
        int partidas = jogador.GetComponent<vThirdPersonController>().starts;
        Engine.RunFor(2.4f);
        Assert.Same(jogador, onOff.scriptminimap.target);
        Assert.Equal(partidas + 1, jogador.GetComponent<vThirdPersonController>().starts);
        Assert.Equal(1, jogador.GetComponent<vMeleeManager>().inits);

        PlayerPrefs.SetString("iniciou_corrida", "true");
        // liberarCorrer must reset "iniciou_corrida" to "false" within about 1.1 s.
        onOff.liberarCorrer();
        Engine.RunFor(1.1f);
        Assert.Equal("false", PlayerPrefs.GetString("iniciou_corrida"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void G9_sair_dos_desafios_devolve_o_menu_de_pausa()
    {
        var onOff = OnOffJohn();
        Engine.RunFrames(1);
        // The pause menu is disabled first so the test can show that entering and leaving the
        // challenges enables it again.
        onOff.pauseMenu.enabled = false;
        onOff.entrarDesafios();
        onOff.sairDesafios();
        Assert.True(onOff.pauseMenu.enabled);
    }

    [Fact]
    public void G9_FixPlayerHeight_acerta_a_altura_do_jogador_e_do_veiculo()
    {
        // Colliders tagged "Player" or "Vehicle" are moved to the default height while keeping
        // their x and z. The untagged rock stays at y 50.
        var chao = Cena.Montar<FixPlayerHeight>(f => f.yDefault = 2f);
        Collider john = Corpo(), carro = Corpo("Vehicle", "carro"), pedra = Corpo("Untagged", "pedra");
        foreach (var c in new[] { john, carro, pedra }) c.transform.position = new Vector3(1, 50, 3);
        foreach (var c in new[] { john, carro, pedra }) Entra(chao, c);
        Assert.Equal(new Vector3(1, 2, 3), john.transform.position);
        Assert.Equal(new Vector3(1, 2, 3), carro.transform.position);
        Assert.Equal(50f, pedra.transform.position.y);
    }

    // ---------- G10 small effects ----------

    [Fact]
    public void G10_apagarSemaforo_pisca_amarela_e_vermelha_e_apaga_tudo()
    {
        // Yellow and red are on after the first frame, green is off by 1.1 s, and by 5.1 s all
        // lights are off.
        var s = Cena.Montar<apagarSemaforo>(a => a.verde.SetActive(true));
        Engine.RunFrames(1);
        Assert.True(s.amarela.activeSelf);
        Assert.True(s.vermelha.activeSelf);
        Engine.RunFor(1.1f);
        Assert.False(s.verde.activeSelf);
        Engine.RunFor(4f);
        Assert.False(s.amarela.activeSelf);
        Assert.False(s.vermelha.activeSelf);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void G10_piscar_apaga_e_reacende_o_texto_traduzido_e_o_icone()
    {
        Lean.Localization.LeanLocalization.AddPhrase("clique", "Clique aqui");
        // The key "clique" is registered with the same text already shown, so the restored text
        // can be compared after a blink.
        var p = Cena.Montar<piscar>(x => { x.texto = "clique"; x.clique.text = "Clique aqui"; x.iconeBotao.SetActive(true); });
        Engine.RunFrames(1);
        // At 0.55 s the text is blank and the icon hidden. 0.5 s later both are back.
        Engine.RunFor(0.55f);
        Assert.Equal("", p.clique.text);
        Assert.False(p.iconeBotao.activeSelf);
        Engine.RunFor(0.5f);
        Assert.Equal("Clique aqui", p.clique.text);
        Assert.True(p.iconeBotao.activeSelf);
    }

    [Fact]
    public void G10_piscarObjetos_pisca_dez_vezes_e_some()
    {
        // The object is off at 0.07 s and on again at 0.13 s. After about two more seconds it
        // stays off.
        var p = Cena.Montar<piscarObjetos>(x => x.objeto.SetActive(true));
        Engine.RunFrames(1);
        Engine.RunFor(0.07f);
        Assert.False(p.objeto.activeSelf);
        Engine.RunFor(0.06f);
        Assert.True(p.objeto.activeSelf);
        Engine.RunFor(2f);
        Assert.False(p.objeto.activeSelf);
    }

    [Fact]
    public void G10_moveFowardCar_anda_para_a_frente_a_cada_quadro()
    {
        // A 90° turn about Y makes forward +x. Ten frames ending at (2,0,0) means 0.2 units of
        // movement per frame.
        var carro = Cena.Montar<moveFowardCar>(m => m.transform.rotation = Quaternion.Euler(0, 90, 0));
        Engine.RunFrames(10);
        Assert.Equal(new Vector3(2, 0, 0), carro.transform.position);
    }

    [Fact]
    public void G10_destruirObjeto_destroi_o_objeto_depois_do_tempo()
    {
        // With tempo set to 2, the object still exists at 1.9 s and is destroyed by 2.1 s. A
        // destroyed object converts to false.
        var d = Cena.Montar<destruirObjeto>(x => { x.objeto = Ativo("fumaça"); x.tempo = 2; });
        Engine.RunFor(1.9f);
        Assert.True(d.objeto);
        Engine.RunFor(0.2f);
        Assert.False(d.objeto);
    }
}
