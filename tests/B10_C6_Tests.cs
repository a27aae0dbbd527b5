/*
 * Two checks: the achievements panel shows the unlocked marker for an achievement a script has
 * just granted and the lock for the others, and CutsceneManager plays its events in order, each
 * after the previous one's wait, calls its start and end callbacks and destroys its own object.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class B10_ConquistasTests : TesteDeJogo
{
    /// <summary>
    /// Ten markers per state, one per index; verificarConquistas casts each index 0..9 to
    /// StatsManager.Achievement, so the asserted enum values must fall below 10.
    /// </summary>
    static GameObject[] Paineis(string nome) =>
        Enumerable.Range(0, 10).Select(i => new GameObject(nome + i)).ToArray();

    [Fact]
    public void B10_conquista_desbloqueada_pelo_script_aparece_no_painel_e_as_outras_nao()
    {
        // Created first because verificarConquistas reads StatsManager.Instance when the panel is
        // refreshed.
        new GameObject("StatsManager").AddComponent<StatsManager>();
        var menu = Cena.Montar<gerenciadorMapaMenu>(m =>
        {
            m.verificadorConquistas.desbloqueadas = Paineis("ok");
            m.verificadorConquistas.bloqueadas = Paineis("cadeado");
        });
        Cena.Montar<venceuCorridaConquista>(v => v.corrida2 = true);
        // One frame lets venceuCorridaConquista grant the race achievement before the panel is
        // opened.
        Engine.RunFrames(1);

        menu.irConquista();

        var painel = menu.verificadorConquistas;
        int corrida2 = (int)StatsManager.Achievement.ACH_WIN_RACE_2, peixe = (int)StatsManager.Achievement.ACH_BIG_FISH;
        Assert.True(menu.hudConquistas.activeSelf);
        Assert.True(painel.desbloqueadas[corrida2].activeSelf);
        Assert.False(painel.bloqueadas[corrida2].activeSelf);
        Assert.False(painel.desbloqueadas[peixe].activeSelf);
        Assert.True(painel.bloqueadas[peixe].activeSelf);
    }
}

public class C6_CutsceneTests : TesteDeJogo
{
    [Fact]
    public void C6_cutscene_roda_os_eventos_em_ordem_espera_avisa_e_se_remove()
    {
        var fonte = new GameObject("Relogio").AddComponent<AudioSource>();
        var tique = new AudioClip { name = "tique" };
        var porta = new GameObject("Porta");
        porta.SetActive(false);
        var destino = new GameObject("Destino").transform;
        destino.position = new Vector3(5, 0, 2);
        var animador = new GameObject("Velho").AddComponent<Animator>();

        var cena = new GameObject("Cutscene");
        // The cutscene object stays inactive while its events and callbacks are set, and only
        // activating it at the end lets the cutscene begin.
        cena.SetActive(false);
        var cutscene = cena.AddComponent<CutsceneManager>();
        cutscene.events = new[]
        {
            new CutsceneEvent
            {
                soundsInfo = new[] { new SoundInfo { source = fonte, clip = tique, pitch = 1.5f, action = SoundInfo.AudioAction.PlayLoop } },
                objectsInfo = new[] { new ObjectInfo { gameObject = porta, active = true } },
                animationsInfo = new[] { new AnimationInfo { controller = animador,
                    boolParameters = new[] { new AnimationInfo.BoolParameter { parameterName = "Andando", parameterValue = true } },
                    floatParameters = new AnimationInfo.FloatParameter[0] } },
                secondsToWait = 2f
            },
            new CutsceneEvent
            {
                soundsInfo = new[] { new SoundInfo { source = fonte, action = SoundInfo.AudioAction.Stop } },
                objectsInfo = new[] { new ObjectInfo { gameObject = porta, active = true, newPosition = destino } },
                animationsInfo = new[] { new AnimationInfo { controller = animador,
                    boolParameters = new AnimationInfo.BoolParameter[0],
                    floatParameters = new[] { new AnimationInfo.FloatParameter { parameterName = "Velocidade", parameterValue = 0.5f } } } },
                secondsToWait = 1f
            },
        };
        int inicios = 0, fins = 0;
        cutscene.OnCutsceneStart(() => inicios++);
        cutscene.OnCutsceneEnd(() => fins++);
        cena.SetActive(true);

        Engine.RunFrames(1);
        Assert.Equal(1, inicios);
        Assert.True(fonte.isPlaying && fonte.loop);
        Assert.Equal(tique, fonte.clip);
        Assert.Equal(1.5f, fonte.pitch);
        Assert.True(porta.activeSelf);
        Assert.True(animador.GetBool("Andando"));
        // The second event's float is not set yet, and the Animator here reports 0 for a float
        // that was never set.
        Assert.Equal(0f, animador.GetFloat("Velocidade"));

        // This is past the first event's 2 s wait: the loop has stopped, the door has moved to
        // Destino and Velocidade is 0.5, but the end callback has not run.
        Engine.RunFor(2.1f);
        Assert.False(fonte.isPlaying);
        Assert.Equal(destino.position, porta.transform.position);
        Assert.Equal(0.5f, animador.GetFloat("Velocidade"));
        Assert.Equal(0, fins);

        // The second event's 1 s wait ends the cutscene: the end callback runs once, and cena ==
        // null, Unity's test for a destroyed object, holds.
        Engine.RunFor(1.1f);
        Assert.Equal(1, fins);
        Assert.True(cena == null);
        Assert.Empty(Engine.Errors);
    }
}
