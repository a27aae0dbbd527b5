/*
 * Combat rules are checked by building minimal scenes through Cena and driving their components
 * directly. Trigger hits go through SendMessage, time passes through Engine.RunFor or RunFrames,
 * and input through Engine.Press. The helpers below build NPCs the way their prefabs hold them,
 * John as the player or as the zombie, a melee weapon with the StatsManager, and a city with
 * sector situations. The tests then read health, hunger, skills, PlayerPrefs counters, city death
 * counts and spawned clones found by name. Scenes share the vGameController, StatsManager and
 * PersistenceManager singletons, so the helpers that need them mount them first. This class does
 * not check errors on dispose, so most tests end with their own Assert.Empty(Engine.Errors).
 */
using System;
using System.Linq;
using AIBehavior;
using CompleteProject;
using Invector;
using Invector.CharacterController;
using UnityEngine;
using UnityEngine.AI;
using Xunit;

/// F: melee, hits by weapons and vehicles, the zombie bite, the city sectors, the kill scenes and NPC details.
public class F_CombateTests : TesteDeJogo
{
    /// <summary>
    /// The point is 1.5 ahead of and 0.5 above the origin, which is within the zombie's attack
    /// reach of 2. The NPC placed at z = 10 in the F4 tests is beyond its check distance of 3.
    /// </summary>
    static readonly Vector3 Frente = new Vector3(0, 0.5f, 1.5f);

    static Transform Filho(string nome, Transform pai, Vector3 pos = default)
    {
        var t = new GameObject(nome).transform;
        // The position is set after parenting and is a world position, so where the child ends up
        // does not depend on where the parent is.
        t.SetParent(pai);
        t.position = pos;
        return t;
    }

    /// An NPC as its prefab holds it: tag and collider on the Enemy layer, agent, AI states, ragdoll, its behaviour T.
    static T Npc<T>(string nome, Vector3 pos, Transform pai = null, Action<T> campos = null, params Type[] extras) where T : MonoBehaviour
    {
        var go = new GameObject(nome) { tag = "Enemy", layer = LayerMask.NameToLayer("Enemy") };
        // The object stays inactive until every component and field is in place, so Awake and
        // OnEnable see a complete NPC.
        go.SetActive(false);
        if (pai) go.transform.SetParent(pai);
        go.transform.position = pos;
        // This fixed set of components is added to every NPC, and extras adds further ones such as
        // the F4 bite scripts.
        foreach (var t in new[] { typeof(AudioSource), typeof(Animator), typeof(NavMeshAgent), typeof(BoxCollider), typeof(vRagdoll), typeof(AIBehaviors), typeof(FleeState) }.Concat(extras))
            go.AddComponent(t);
        var npc = go.AddComponent<T>();
        if (npc is NPCBehaviourCoringa c)
        {
            // Coringa NPCs get nine hidden skill images and one-slot skill arrays. The police test
            // expects slot 0 to hold a drawn skill one frame after start.
            c.skillsImagens = Enumerable.Range(0, 9).Select(i => { var g = new GameObject("Skill" + i); g.SetActive(false); return g; }).ToArray();
            c.skillsProvided = new string[1];
            c.skillsPoints = new float[1];
        }
        // campos runs last, so it can override anything set above.
        campos?.Invoke(npc);
        go.SetActive(true);
        return npc;
    }

    /// <summary>
    /// The collider here is the BoxCollider from Npc, or the capsule on John.
    /// </summary>
    static Collider Col(Component c) => c.GetComponent<Collider>();

    static GameObject John() => Cena.Jogador(j => j.AddComponent<CapsuleCollider>());

    /// John's melee weapon, with StatsManager in the scene for the score achievements.
    static MeleeWeapon Arma(Action<MeleeWeapon> campos = null)
    {
        // StatsManager is mounted before the weapon, because score achievements are read from its
        // Instance.
        Cena.Montar<StatsManager>();
        return Cena.Montar<MeleeWeapon>(a => { a.hitSounds = new[] { new AudioClip() }; campos?.Invoke(a); });
    }

    /// A city (SetoresManager) with one sector whose situations spawn, each, the NPC prefabs given, in a row ahead.
    static (SetoresManager cidade, Setor setor) Cidade(string nome, int[] mortes, params GameObject[][] situacoes)
    {
        var cidade = new GameObject(nome);
        // The city is kept inactive while its sector and situations are built, so both managers
        // start with the full structure.
        cidade.SetActive(false);
        var m = cidade.AddComponent<SetoresManager>();
        // When mortes is null, the manager keeps its own death thresholds per situation.
        if (mortes != null) m.mortesPorSituacao = mortes;
        var setor = Filho("Setor", cidade.transform).gameObject.AddComponent<Setor>();
        setor.situacoes = situacoes.Select((prefabs, i) =>
        {
            var s = Filho("Situacao" + (i + 1), setor.transform).gameObject.AddComponent<SituacaoRespawn>();
            s.npcsParent = Filho("NPCs", s.transform);
            s.objetosParent = Filho("Objetos", s.transform);
            // Slot j sits at (2·j, 0, 5), so slot 1 is at (2, 0, 5), as F5 checks. Each slot
            // starts alive with an empty initial state.
            s.npcs = prefabs.Select((p, j) => new NPCRespawn { prefab = p, posicao = Filho("Vaga" + j, s.transform, new Vector3(2 * j, 0, 5)), vivo = true, estadoInicial = "" }).ToArray();
            return s;
        }).ToArray();
        cidade.SetActive(true);
        return (m, setor);
    }

    /// <summary>
    /// The situacao argument is 1-based, while the situacoes array is 0-based.
    /// </summary>
    static NPCBehaviour[] Vivos(Setor setor, int situacao) => setor.situacoes[situacao - 1].npcsParent.GetComponentsInChildren<NPCBehaviour>();

    /// <summary>
    /// One second after entering or leaving gives the sector time to finish spawning or removing
    /// its NPCs.
    /// </summary>
    static void Entrar(Setor setor, GameObject john) { setor.SendMessage("OnTriggerEnter", Col(john.transform)); Engine.RunFor(1f); }
    static void Sair(Setor setor, GameObject john) { setor.SendMessage("OnTriggerExit", Col(john.transform)); Engine.RunFor(1f); }

    // ---------- F1 player melee ----------

    [Fact]
    public void F1_golpe_do_jogador_derruba_o_npc_e_quebrar_caixa_da_pontos_e_conquista()
    {
        // A score of 490 is just under the 500 achievement, so breaking one box for 10 points
        // reaches it.
        PlayerPrefs.SetInt("score", 490);
        var arma = Arma(a => a.caixaDestruida = Cena.Prefab("CaixaQuebrada"));
        // The spawn slot lets the test check that the death marks it as no longer alive.
        var npc = Npc<NPCBehaviour>("Mulher", Frente, campos: n => n.spawn = new NPCRespawn { vivo = true });
        var caixa = new GameObject("Caixa") { tag = "caixa" };
        caixa.AddComponent<BoxCollider>();
        Engine.RunFrames(1);
        // The score is shown zero-padded to six digits.
        Assert.Equal("000490", arma.score.text);

        arma.Attack();
        // 0.25 s after Attack, the weapon's hit trigger is on. At 0.75 s it is off again.
        Engine.RunFor(0.25f);
        Assert.True(arma.triggerHit.enabled);
        arma.SendMessage("OnTriggerEnter", Col(npc));
        Assert.True(npc.GetComponent<vRagdoll>().isActive);
        // The hit NPC is knocked down as a ragdoll, loses the Enemy tag and frees its spawn slot.
        Assert.Equal("Untagged", npc.tag);
        Assert.False(npc.spawn.vivo);

        arma.SendMessage("OnTriggerEnter", Col(caixa.transform));
        Engine.RunFor(0.5f);
        Assert.False(arma.triggerHit.enabled);
        // A Unity object converts to false once destroyed, so this checks that the box is gone.
        Assert.False(caixa);
        Assert.NotNull(GameObject.Find("CaixaQuebrada(Clone)"));
        Assert.Equal("000500", arma.score.text);
        // 500 reaches the 500 achievement but not the 1000 one.
        Assert.True(StatsManager.Instance.GetAchievement(StatsManager.Achievement.ACH_SCORE_500).m_bAchieved);
        Assert.False(StatsManager.Instance.GetAchievement(StatsManager.Achievement.ACH_SCORE_1000).m_bAchieved);
        Assert.Empty(Engine.Errors);
    }

    // ---------- F2 enemy melee ----------

    static MeleeweaponInimigo Bastao() => Cena.Montar<MeleeweaponInimigo>(a => { a.damage = 10; a.efeitoPancada = Cena.Prefab("Pancada"); });

    [Fact]
    public void F2_golpe_do_inimigo_fere_o_jogador_com_som_e_efeito()
    {
        var john = John();
        var bastao = Bastao();
        Engine.RunFrames(1);
        bastao.Attack();
        Engine.RunFor(0.1f);
        // 0.1 s after the enemy's swing, the hit trigger is on.
        Assert.True(bastao.triggerHit.enabled);
        bastao.SendMessage("OnTriggerEnter", Col(john.transform));
        // Damage 10 takes John's health from its starting value to 90.
        Assert.Equal(90f, john.GetComponent<vThirdPersonController>().currentHealth);
        // The blow sound plays first, then John's scream.
        Assert.Equal(new[] { bastao.somPancada, bastao.somJohnGritando }, bastao.GetComponent<AudioSource>().oneShots);
        Assert.NotNull(GameObject.Find("Pancada(Clone)"));
        Engine.RunFor(1f);
        Assert.False(bastao.triggerHit.enabled);
    }

    [Fact]
    public void F2_regra_o_segundo_golpe_do_inimigo_so_acerta_depois_do_intervalo()
    {
        var john = John();
        var vida = john.GetComponent<vThirdPersonController>();
        var bastao = Bastao();
        Engine.RunFrames(1);
        bastao.SendMessage("OnTriggerEnter", Col(john.transform));
        // A second hit 0.5 s after the first is ignored. One at 1.1 s counts, so the interval lies
        // between those two times.
        Engine.RunFor(0.5f);
        bastao.SendMessage("OnTriggerEnter", Col(john.transform));
        Assert.Equal(90f, vida.currentHealth);
        Engine.RunFor(0.6f);
        bastao.SendMessage("OnTriggerEnter", Col(john.transform));
        Assert.Equal(80f, vida.currentHealth);
        Assert.Empty(Engine.Errors);
    }

    // ---------- F3 hits by weapon and vehicles ----------

    [Fact]
    public void F3_arma_de_npc_mata_a_vitima_deixando_o_corpo_em_Objetos_e_quebra_props()
    {
        var situacao = new GameObject("Situacao").transform;
        var npcs = Filho("NPCs", situacao);
        var objetos = Filho("Objetos", situacao);
        // The NPC sits under NPCs, and its corpse is expected under the sibling Objetos.
        var npc = Npc<NPCBehaviour>("Homem", Frente, npcs, n => n.deadPrefab = Cena.Prefab("Corpo", typeof(AudioSource)));
        var lata = new GameObject("Lata") { tag = "propsLife" };
        lata.AddComponent<MeshRenderer>();
        lata.AddComponent<BoxCollider>();
        var vida = lata.AddComponent<lifeProps>();
        // With energy 1, a single hit breaks the can.
        vida.energia = 1;
        vida.destruido = Cena.Prefab("LataAmassada");
        var faca = Cena.Montar<hitNPCs>(h => { h.hitTags = new[] { "Enemy" }; h.hitSounds = new[] { new AudioClip() }; h.sangue = Cena.Prefab("Sangue"); });
        Engine.RunFrames(1);

        faca.SendMessage("OnTriggerEnter", Col(npc));
        faca.SendMessage("OnTriggerEnter", Col(lata.transform));
        Engine.RunFrames(1);
        Assert.False(npc);
        var corpo = objetos.Find("Corpo(Clone)");
        // The corpse takes the dead NPC's position.
        Assert.Equal(Frente, corpo.position);
        Assert.True(corpo.GetComponent<AudioSource>().isPlaying);
        Assert.NotNull(GameObject.Find("Sangue(Clone)"));
        // The two hits together produce exactly one hit sound.
        Assert.Single(faca.GetComponent<AudioSource>().oneShots);
        Assert.False(lata);
        Assert.NotNull(GameObject.Find("LataAmassada(Clone)"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void F3_carro_atropela_o_jogador_com_intervalo_e_mata_o_npc_coringa()
    {
        var john = John();
        var situacao = new GameObject("Situacao").transform;
        var npc = Npc<NPCBehaviourCoringa>("Coringa", Frente, Filho("NPCs", situacao), n => n.deadPrefab = Cena.Prefab("Corpo", typeof(AudioSource)));
        Filho("Objetos", situacao);
        var carro = Cena.Montar<carHitNpcs>(c => { c.hitTags = new[] { "Enemy" }; c.hitSounds = new[] { new AudioClip() }; });
        var vida = john.GetComponent<vThirdPersonController>();
        Engine.RunFrames(1);

        // Two hits in a row count once, for 25 damage. The next hit counts after 3.1 s.
        carro.SendMessage("OnTriggerEnter", Col(john.transform));
        carro.SendMessage("OnTriggerEnter", Col(john.transform));
        Assert.Equal(75f, vida.currentHealth);
        Engine.RunFor(3.1f);
        carro.SendMessage("OnTriggerEnter", Col(john.transform));
        Assert.Equal(50f, vida.currentHealth);

        Engine.RunFor(3.1f);
        // The NPC is hit 3.1 s after John's last hit, so the car's cooldown has passed.
        carro.SendMessage("OnTriggerEnter", Col(npc));
        Engine.RunFrames(1);
        Assert.False(npc);
        // The Coringa's corpse is placed under the situation's Objetos and plays its sound.
        Assert.True(situacao.Find("Objetos/Corpo(Clone)").GetComponent<AudioSource>().isPlaying);
        // After an NPC, the car hurts John again once its cooldown is over.
        Engine.RunFor(3.1f);
        carro.SendMessage("OnTriggerEnter", Col(john.transform));
        // 25 less after each counted hit: 100, 75, 50, 25.
        Assert.Equal(25f, vida.currentHealth);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void F3_caminhao_destroi_carros_e_atropela_props_caem_colisao_e_buzina_soam()
    {
        var bumper = Cena.Montar<bumperCaminhao>(b => { b.carroDestruido = Cena.Prefab("CarroDestruido"); b.corpo = Cena.Prefab("Corpo"); });
        var carro = new GameObject("Carro") { tag = "Vehicle" };
        var zumbi = new GameObject("Zumbi") { tag = "zumbi" };
        var vaso = new GameObject("Vaso") { tag = "props" };
        var corpoVaso = vaso.AddComponent<Rigidbody>();
        corpoVaso.isKinematic = true;
        var simples = Cena.Montar<colisaopropsSimples>();
        var colisao = Cena.Montar<colisoes>();
        var buzina = Cena.Montar<buzinada>();
        var john = John();
        foreach (var go in new[] { carro, zumbi, vaso }) go.AddComponent<BoxCollider>();
        Engine.RunFrames(1);

        // The truck destroys objects tagged Vehicle and zumbi, leaving a wrecked car and a body in
        // their place.
        bumper.SendMessage("OnTriggerEnter", Col(carro.transform));
        bumper.SendMessage("OnTriggerEnter", Col(zumbi.transform));
        simples.SendMessage("OnTriggerEnter", Col(vaso.transform));
        Engine.RunFrames(1);
        Assert.False(carro);
        Assert.False(zumbi);
        Assert.NotNull(GameObject.Find("CarroDestruido(Clone)"));
        Assert.NotNull(GameObject.Find("Corpo(Clone)"));
        // Hitting a prop makes its Rigidbody dynamic instead of breaking it.
        Assert.False(corpoVaso.isKinematic);

        colisao.SendMessage("OnTriggerEnter", Col(john.transform));
        colisao.SendMessage("OnTriggerEnter", Col(john.transform));
        // Two collisions in a row play one sound. After 2.1 s a third collision plays the second
        // sound.
        Assert.Single(colisao.GetComponent<AudioSource>().oneShots);
        Engine.RunFor(2.1f);
        colisao.SendMessage("OnTriggerEnter", Col(john.transform));
        Assert.Equal(2, colisao.GetComponent<AudioSource>().oneShots.Count);
        buzina.SendMessage("OnTriggerEnter", Col(john.transform));
        // The horn plays exactly its own clip when John enters.
        Assert.Equal(new[] { buzina.buzina }, buzina.GetComponent<AudioSource>().oneShots);
    }

    static lifeProps Prop(string tag, int energia)
    {
        var go = new GameObject(tag) { tag = tag };
        go.AddComponent<MeshRenderer>();
        go.AddComponent<BoxCollider>();
        var vida = go.AddComponent<lifeProps>();
        vida.energia = energia;
        // The broken prefab is named after the tag, such as "propsLifeQuebrado".
        vida.destruido = Cena.Prefab(tag + "Quebrado");
        return vida;
    }

    [Fact]
    public void F3_regra_prop_com_vida_so_quebra_quando_a_vida_acaba_e_os_outros_quebram_de_uma_vez()
    {
        var bumper = Cena.Montar<colisaoProps>(c => c.arvoreDestruida = Cena.Prefab("ArvoreCaida"));
        var arma = Arma(a => a.arvoreDestruida = Cena.Prefab("ArvoreCortada"));
        // These trees are tagged arvore. The bumper tree has 12 energy, the one hit by the weapon
        // 2, and the can 10.
        var arvore = Prop("arvore", 12);
        var arvoreNaArma = Prop("arvore", 2);
        var lata = Prop("propsLife", 10);
        var cerca = new GameObject("Cerca") { tag = "cerca" };
        cerca.AddComponent<BoxCollider>();
        Engine.RunFrames(1);

        bumper.SendMessage("OnTriggerEnter", Col(arvore));
        arma.SendMessage("OnTriggerEnter", Col(arvoreNaArma));
        bumper.SendMessage("OnTriggerEnter", Col(lata));
        Engine.RunFrames(1);
        Assert.True(arvore && arvoreNaArma && lata);
        // One bumper hit takes the tree from 12 to 6 and the can from 10 to 5, without breaking
        // either or scoring.
        Assert.Equal(6, arvore.energia);
        Assert.Equal(5, lata.energia);
        Assert.Equal(0, PlayerPrefs.GetInt("score"));

        bumper.SendMessage("OnTriggerEnter", Col(arvore));
        arma.SendMessage("OnTriggerEnter", Col(arvoreNaArma));
        bumper.SendMessage("OnTriggerEnter", Col(lata));
        // The fence has no lifeProps and is expected to break on its first hit.
        bumper.SendMessage("OnTriggerEnter", Col(cerca.transform));
        Engine.RunFrames(1);
        Assert.False(arvore || arvoreNaArma || lata || cerca);
        Assert.NotNull(GameObject.Find("ArvoreCaida(Clone)"));
        Assert.NotNull(GameObject.Find("ArvoreCortada(Clone)"));
        // The second round breaks all four objects for a combined 30 points.
        Assert.Equal(30, PlayerPrefs.GetInt("score"));
        Assert.NotNull(GameObject.Find("propsLifeQuebrado(Clone)"));
        Assert.Empty(Engine.Errors);
    }

    // ---------- F4 zombie bite ----------

    /// John as the zombie (ZombiePlayer): hunger, skills, horse rider, the bite; the game controller holds the
    /// AttackManager with the city managers; StatsManager and PersistenceManager are in the scene.
    static ZombieAttackHelper Zumbi(params SetoresManager[] cidades)
    {
        Cena.Montar<StatsManager>();
        Cena.Montar<PersistenceManager>();
        // z is assigned inside the setup callback so the method can return the bite helper.
        ZombieAttackHelper z = null;
        Cena.Jogador(j =>
        {
            j.name = "ZombiePlayer";
            j.AddComponent<Rider3rdPerson>();
            j.AddComponent<InvectorCompatible>();
            var fome = j.AddComponent<HungerBehaviour>();
            fome.maxHunger = 100;
            fome.currentHunger = 50;
            // Hunger starts at 50 out of 100, with state thresholds at 0, 30 and 60.
            fome.hungerStates = new[] { 0f, 30f, 60f };
            Cena.Preencher(j.AddComponent<GerenciadorDeHabilidades>());
            z = j.AddComponent<ZombieAttackHelper>();
            // The bite checks at −30°, 0° and 30° up to 3 units away, but only attacks within 2.
            z.anglesToCheck = new[] { -30f, 0f, 30f };
            z.maxDistanceToCheck = 3;
            z.maxDistanceToAttack = 2;
            z.enemyLayer = "Enemy";
            z.attackCameras = new GameObject[0];
        });
        // The AttackManager is attached after John exists, and it holds the given cities. With no
        // argument, that list is empty.
        z.attackManager = vGameController.instance.gameObject.AddComponent<AttackManager>();
        z.attackManager.setoresManagers = cidades;
        return z;
    }

    /// <summary>
    /// Each victim gets a death scene prefab named after it, provides 20 energy, and carries the
    /// bite script given as eat.
    /// </summary>
    static T Vitima<T>(string nome, Vector3 pos, SetoresManager cidade, Type eat) where T : MonoBehaviour =>
        Npc<T>(nome, pos, null, n =>
        {
            // dynamic sets these fields by name at runtime, so the same code works for any victim
            // type that has them.
            dynamic d = n;
            d.setoresManager = cidade;
            d.deathScenesPrefabMoving = new[] { Cena.Prefab("CenaMorte" + nome) };
            d.energyProvided = 20f;
            // Only plain NPCBehaviour victims get the fixed Climb skill worth 10. A Coringa draws
            // its own.
            if (n is NPCBehaviour b) { b.skillsProvided = new[] { "Skill.Climb" }; b.skillsPoints = new[] { 10f }; }
        }, eat);

    [Fact]
    public void F4_E_perto_do_npc_toca_a_cena_de_morte_alimenta_da_pontos_vida_e_conta_cerebro()
    {
        var cidade = Cena.Montar<SetoresManager>();
        var z = Zumbi(cidade);
        // Both victims carry an eatbrains script that reacts to the same E. Only the one within
        // reach is expected to die.
        var npc = Vitima<NPCBehaviour>("Mulher", Frente, cidade, typeof(eatbrains));
        // Another NPC down the street, out of reach: its bite script reads the same E.
        var longe = Vitima<NPCBehaviour>("Homem", new Vector3(0, 0.5f, 10), cidade, typeof(eatbrains));
        var motor = z.GetComponent<vThirdPersonController>();
        motor.currentHealth = 50;
        motor.currentStamina = 10;
        Engine.RunFrames(1);

        Engine.Press(KeyCode.E);
        Engine.RunFrames(1);
        Assert.False(npc);
        Assert.True(longe);
        Assert.Single(UnityEngine.Object.FindObjectsOfType<Transform>(), t => t.name == "CenaMorteMulher(Clone)");
        Assert.Equal(Frente, GameObject.Find("CenaMorteMulher(Clone)").transform.position);
        // Eating lowers hunger by the victim's 20: 50 → 30.
        Assert.Equal(30f, z.GetComponent<HungerBehaviour>().currentHunger);
        Assert.Equal(10f, PersistenceManager.instance.GetSkill("Skill.Climb"));
        // Health rises by the same 20, 50 → 70, and stamina is refilled to its maximum.
        Assert.Equal(70f, motor.currentHealth);
        Assert.Equal(motor.maxStamina, motor.currentStamina);
        Assert.Equal(1, PlayerPrefs.GetInt(StatsManager.BRAINS_KEY));
        // The kill counts one brain in PlayerPrefs and one death for the victim's city.
        Assert.Equal(1, cidade.numeroDeMortesAtual);
        Engine.RunFor(1f);
        // One second later, the animator's ZombieState float is 1.
        Assert.Equal(1f, z.GetComponent<Animator>().GetFloat("ZombieState"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void F4_policial_coringa_conta_policiais_e_da_a_habilidade_sorteada_e_vaca_conta_vacas()
    {
        var z = Zumbi();
        var policial = Vitima<NPCBehaviourCoringa>("Policial", Frente, null, typeof(eatbrainspolice));
        Engine.RunFrames(1);
        // The skill is read after one frame, once the Coringa has drawn it, so the test can expect
        // exactly those points to be granted.
        var skill = policial.skillsProvided[0];
        var pontos = policial.skillsPoints[0];
        Assert.NotNull(skill);
        Engine.Press(KeyCode.E);
        Engine.RunFrames(1);
        Assert.False(policial);
        Assert.NotNull(GameObject.Find("CenaMortePolicial(Clone)"));
        Assert.Equal(pontos, PersistenceManager.instance.GetSkill(skill));
        // A police victim is counted under COPS_KEY.
        Assert.Equal(1, PlayerPrefs.GetInt(StatsManager.COPS_KEY));

        var vaca = Vitima<NPCBehaviour>("Vaca", Frente, null, typeof(eatBrainsVaca));
        Engine.RunFrames(1);
        Engine.Press(KeyCode.E);
        Engine.RunFrames(1);
        Assert.False(vaca);
        Assert.Equal(1, PlayerPrefs.GetInt(StatsManager.COWS_KEY));
        // A cow is counted under COWS_KEY and adds nothing to BRAINS_KEY.
        Assert.Equal(0, PlayerPrefs.GetInt(StatsManager.BRAINS_KEY));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void F4_botao_A_monta_o_cavalo_so_onde_se_pode_montar()
    {
        var z = Zumbi();
        var corpo = z.gameObject.AddComponent<BoxCollider>();
        var pausa = Cena.Montar<gerenciadorMapaMenu>(g => g.johnCamera.gameObject.AddComponent<UnityStandardAssets.CinematicEffects.DepthOfField>());
        var carro = Cena.Montar<detectorCarro>();
        Engine.RunFrames(1);
        // A alone does nothing while Can_Mount is false.
        Engine.PressButton("A");
        Engine.RunFrames(1);
        Assert.False(z.GetComponent<InvectorCompatible>().Mounted);
        z.GetComponent<Rider3rdPerson>().Can_Mount = true;
        Engine.PressButton("A");
        Engine.RunFrames(1);
        Assert.True(z.GetComponent<InvectorCompatible>().Mounted);

        // The rider: the car does not offer to drive, and Escape takes the pause menu's horse branch.
        carro.SendMessage("OnTriggerEnter", corpo);
        Assert.False(carro.interação.activeSelf);
        Engine.Press(KeyCode.Escape);
        Engine.RunFrames(1);
        // While mounted, Escape opens the pause menu with John's control and the car camera
        // enabled.
        Assert.True(pausa.canvasPaused.activeSelf && pausa.controleJohn.enabled && pausa.carroCamera.enabled);

        // Dismounted (the helper enabled again), the car offers it.
        z.enabled = false;
        // Disabling and enabling the helper leaves John dismounted, after which the car offers to
        // be driven again.
        z.enabled = true;
        Assert.False(z.GetComponent<InvectorCompatible>().Mounted);
        carro.SendMessage("OnTriggerEnter", corpo);
        Assert.True(carro.interação.activeSelf);
    }

    [Fact]
    public void F4_regra_mordida_sem_ninguem_ao_alcance_erra_e_nao_muda_nada()
    {
        var cidade = Cena.Montar<SetoresManager>();
        var z = Zumbi(cidade);
        var longe = Vitima<NPCBehaviour>("Mulher", new Vector3(0, 0.5f, 10), cidade, typeof(eatbrains));
        var motor = z.GetComponent<vThirdPersonController>();
        motor.currentHealth = 50;
        Engine.RunFrames(1);

        Engine.Press(KeyCode.E);
        // Two frames after E, the animator marks a miss and no target is set.
        Engine.RunFrames(2);
        Assert.True(z.GetComponent<Animator>().GetBool("MeleeAttackMiss"));
        Assert.Null(z.target);
        Assert.True(longe);
        Assert.Null(GameObject.Find("CenaMorteMulher(Clone)"));
        // A miss changes nothing: hunger, health, skill, brains and city deaths all keep their
        // values.
        Assert.Equal(50f, z.GetComponent<HungerBehaviour>().currentHunger);
        Assert.Equal(50f, motor.currentHealth);
        Assert.Equal(0f, PersistenceManager.instance.GetSkill("Skill.Climb"));
        Assert.Equal(0, PlayerPrefs.GetInt(StatsManager.BRAINS_KEY));
        Assert.Equal(0, cidade.numeroDeMortesAtual);
        Assert.Empty(Engine.Errors);
    }

    // ---------- F5 city sectors ----------

    [Fact]
    public void F5_entrar_no_setor_cria_os_npcs_da_situacao_sair_remove_e_o_estado_sobrevive_a_salvar_e_carregar()
    {
        (SetoresManager, Setor, GameObject, PersistenceManager) Montar()
        {
            // Both prefabs are NPCs parented under a "Prefabs" object and are used as templates.
            // The same person prefab fills both slots of situation 1.
            var pessoa = Npc<NPCBehaviour>("Pessoa", Vector3.zero, Cena.Prefab("Prefabs").transform).gameObject;
            var policial = Npc<NPCBehaviour>("Policial", Vector3.zero, Cena.Prefab("Prefabs").transform).gameObject;
            var (c, s) = Cidade("Cidade1", null, new[] { pessoa, pessoa }, new[] { policial });
            var j = John();
            // The city is registered with the AttackManager before the PersistenceManager starts,
            // so Save and load cover its state.
            vGameController.instance.gameObject.AddComponent<AttackManager>().setoresManagers = new[] { c };
            var p = Cena.Montar<PersistenceManager>();
            Engine.RunFrames(1);
            return (c, s, j, p);
        }
        var (cidade, setor, john, persistencia) = Montar();
        Entrar(setor, john);
        var vivos = Vivos(setor, 1);
        Assert.Equal(2, vivos.Length);
        Assert.True(cidade.IsPlayerHere);
        // The second NPC spawns at slot 1's position, (2, 0, 5).
        Assert.Equal(new Vector3(2, 0, 5), vivos[1].transform.position);
        Assert.All(vivos, n => Assert.Same(cidade, n.setoresManager));
        // Each spawned NPC keeps a reference to its own slot object, not a copy of it.
        Assert.Same(setor.situacoes[0].npcs[1], vivos[1].spawn);
        Sair(setor, john);
        Assert.Empty(Vivos(setor, 1));
        Assert.False(cidade.IsPlayerHere);

        // These values are set by hand and saved, then the whole scene is torn down.
        cidade.numeroDeMortesAtual = 7;
        cidade.Situacao = 2;
        persistencia.Save();
        Engine.Reset();
        (cidade, setor, john, _) = Montar();
        // After the reset, the rebuilt scene starts with the saved deaths and situation.
        Assert.Equal(7, cidade.numeroDeMortesAtual);
        Assert.Equal(2, cidade.Situacao);
        Entrar(setor, john);
        // With the city in situation 2, entering spawns only that situation's police officer.
        Assert.Equal("Policial(Clone)", Vivos(setor, 2).Single().name);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void F5_regras_morto_fica_morto_na_vaga_ate_o_reset_e_mortes_sobem_a_situacao_que_o_setor_segue_na_entrada()
    {
        var pessoa = Npc<NPCBehaviour>("Pessoa", Vector3.zero, Cena.Prefab("Prefabs").transform);
        var policial = Npc<NPCBehaviour>("Policial", Vector3.zero, Cena.Prefab("Prefabs").transform);
        var (cidade, setor) = Cidade("Cidade1", null, new[] { pessoa.gameObject, pessoa.gameObject, pessoa.gameObject }, new[] { policial.gameObject });
        var john = John();
        var arma = Arma();
        Engine.RunFrames(1);

        Entrar(setor, john);
        // The first person dies inside the sector. On the next entry, its slot is marked dead and
        // is skipped.
        arma.SendMessage("OnTriggerEnter", Col(Vivos(setor, 1)[0]));
        Sair(setor, john);
        Entrar(setor, john);
        Assert.Equal(2, Vivos(setor, 1).Length);
        Assert.False(setor.situacoes[0].npcs[0].vivo);

        foreach (var npc in Vivos(setor, 1)) arma.SendMessage("OnTriggerEnter", Col(npc));
        // Three deaths raise the city to situation 2.
        Assert.Equal(3, cidade.numeroDeMortesAtual);
        Assert.Equal(2, cidade.Situacao);
        // The sector keeps the situation it was entered with, so no police spawn while John is
        // still inside.
        Assert.Empty(Vivos(setor, 2));

        Sair(setor, john);
        Entrar(setor, john);
        Assert.Empty(Vivos(setor, 1));
        Assert.Equal("Policial(Clone)", Vivos(setor, 2).Single().name);
        // Re-entering under situation 2 spawns only the officer and sets every slot of situation 1
        // back to alive.
        Assert.All(setor.situacoes[0].npcs, n => Assert.True(n.vivo));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void F5_mudarSituacao_poe_as_cidades_na_situacao_e_o_setor_a_segue()
    {
        var policial = Npc<NPCBehaviour>("Policial", Vector3.zero, Cena.Prefab("Prefabs").transform);
        var (cidade, setor) = Cidade("Cidade1", null, new GameObject[0], new[] { policial.gameObject });
        var john = John();
        // Only cidade1 is set by the test, but mudarSituacao also puts cidade16 in situation 2.
        var mudar = Cena.Montar<mudarSituacao>(m => { m.situacao = 2; m.cidade1 = cidade; });
        // The change is checked 3.1 s after mounting.
        Engine.RunFor(3.1f);
        Assert.Equal(2, cidade.Situacao);
        Assert.Equal(2, mudar.cidade16.Situacao);
        Assert.Equal(6, setor.situacaoAtualDoSetor);
        Entrar(setor, john);
        // Entering after the change spawns situation 2's single NPC.
        Assert.Single(Vivos(setor, 2));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void F5_situacaoDestruir_mostra_a_destruicao_da_situacao_e_so_troca_8s_depois_de_sair()
    {
        var john = John();
        var d = Cena.Montar<situacaoDestruir>(s => s.situacoes = Enumerable.Range(0, 6).Select(i => { var g = new GameObject("Destruicao" + i); g.SetActive(false); return g; }).ToArray());
        Engine.RunFrames(1);
        d.setor.Situacao = 3;
        d.SendMessage("OnTriggerEnter", Col(john.transform));
        // With situation 3, entries 1, 2 and 3 are shown and entries 0, 4 and 5 stay hidden.
        Assert.Equal(new[] { false, true, true, true, false, false }, d.situacoes.Select(g => g.activeSelf));

        d.setor.Situacao = 4;
        d.SendMessage("OnTriggerEnter", Col(john.transform));
        // A change made while John is inside is not applied yet.
        Assert.False(d.situacoes[4].activeSelf);
        d.SendMessage("OnTriggerExit", Col(john.transform));
        // After leaving, the new situation only shows on an entry more than 8 s later.
        Engine.RunFor(8.1f);
        d.SendMessage("OnTriggerEnter", Col(john.transform));
        Assert.True(d.situacoes[4].activeSelf);
    }

    [Fact]
    public void F5_trigger_setores_npcs_cria_as_vitimas_nas_posicoes_e_as_remove_na_saida()
    {
        var john = John();
        var t = Cena.Montar<trigger_setores_npcs>(s =>
        {
            s.posicoes = new[] { Filho("P0", null, new Vector3(1, 0, 0)).gameObject, Filho("P1", null, new Vector3(2, 0, 0)).gameObject };
            s.vitimas = new[] { Cena.Prefab("Vitima0"), Cena.Prefab("Vitima1") };
        });
        Engine.RunFrames(1);
        t.SendMessage("OnTriggerEnter", Col(john.transform));
        // 0.3 s after entry, one victim exists per position, at that position.
        Engine.RunFor(0.3f);
        Assert.Equal(2, t.instanciados.transform.childCount);
        Assert.Equal(new Vector3(2, 0, 0), t.instanciados.transform.Find("Vitima1(Clone)").position);
        t.SendMessage("OnTriggerExit", Col(john.transform));
        Engine.RunFrames(1);
        // One frame after John leaves, every victim is gone.
        Assert.Equal(0, t.instanciados.transform.childCount);
    }

    // ---------- F6 kill scenes and NPC details ----------

    static void Ativar(params GameObject[] objetos) { foreach (var o in objetos) o.SetActive(true); }

    [Fact]
    public void F6_cenas_de_morte_trocam_vitima_e_john_com_sangue_e_sons_ate_o_fim()
    {
        var a1 = Cena.Montar<exemploataque>(a => Ativar(a.mulher01, a.john01));
        var h1 = Cena.Montar<exemploataquehomen01>(a => Ativar(a.mulher01, a.john01));
        var a2 = Cena.Montar<exemploataque2>(a => Ativar(a.john01));
        var a3 = Cena.Montar<exemploataque3>(a => { Ativar(a.john01, a.vitima01, a.cameraJohn1); a.vitima05.AddComponent<AudioSource>().Play(); });
        var a4 = Cena.Montar<exemploataque4>(a => { Ativar(a.john01, a.vitima01); a.vitima02.AddComponent<AudioSource>(); });
        var vaca = Cena.Montar<exemploataquevaca>(a => { Ativar(a.vaca01, a.john01); a.vaca01.AddComponent<AudioSource>().Play(); });
        // At 5.9 s the first scene's sound is still playing. At 8.1 s every scene has finished.
        Engine.RunFor(5.9f);
        Assert.True(a1.GetComponent<AudioSource>().isPlaying);
        Engine.RunFor(2.2f);

        foreach (dynamic c in new object[] { a1, h1 })
        {
            Assert.False(c.mulher01.activeSelf || c.john01.activeSelf);
            Assert.True(c.mulher02.activeSelf && c.john02.activeSelf && c.sangue01.activeSelf && c.sangue02.activeSelf);
            Assert.False(((AudioSource)c.GetComponent<AudioSource>()).isPlaying);
        }
        // The two woman scenes play the same three one-shot sounds, but in a different order.
        Assert.Equal(new[] { a1.zumbiAngry, a1.splash, a1.grito }, a1.GetComponent<AudioSource>().oneShots);
        Assert.Equal(new[] { h1.grito, h1.zumbiAngry, h1.splash }, h1.GetComponent<AudioSource>().oneShots);
        Assert.True(a2.john03.activeSelf && a2.vitima02.activeSelf);
        Assert.False(a2.john01.activeSelf || a2.john02.activeSelf || a2.vitima01.activeSelf);
        Assert.True(a3.john04.activeSelf && a3.vitima05.activeSelf);
        Assert.False(a3.john01.activeSelf || a3.vitima04.activeSelf || a3.cameraJohn1.activeSelf || a3.vitima05.GetComponent<AudioSource>().isPlaying);
        Assert.True(a4.john02.activeSelf && a4.sangue1.activeSelf && a4.vitima02.GetComponent<AudioSource>().isPlaying);
        Assert.False(a4.vitima02.activeSelf || a4.vitima01.activeSelf);
        // The cow scene ends with the cow and John hidden and the cow's own sound stopped.
        Assert.False(vaca.vaca01.activeSelf || vaca.vaca02.activeSelf || vaca.john02.activeSelf || vaca.vaca01.GetComponent<AudioSource>().isPlaying);
        Assert.Equal(new[] { vaca.mugido }, vaca.GetComponent<AudioSource>().oneShots);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void F6_entrouataque_esconde_john_e_a_vitima_toca_o_ataque_e_7s_depois_deixa_o_corpo()
    {
        var john = John();
        var e = Cena.Montar<entrouataque>(a =>
        {
            Ativar(a.cameraJohn, a.body, a.mixamo, a.hair);
            a.morte = Cena.Prefab("Ataque");
            a.nochao = Cena.Prefab("MulherNoChao");
        });
        Engine.RunFrames(1);
        e.SendMessage("OnTriggerEnter", Col(john.transform));
        // Entering hides John, his camera and the woman's model parts, disables her collider and
        // spawns the attack.
        Assert.False(john.activeSelf || e.cameraJohn.activeSelf || e.body.activeSelf || e.mixamo.activeSelf || e.hair.activeSelf);
        Assert.False(e.collidermulher.enabled);
        Assert.NotNull(GameObject.Find("Ataque(Clone)"));

        // After 7.1 s John is back, the attack is gone, and the woman's body lies where the
        // trigger is.
        Engine.RunFor(7.1f);
        Assert.True(john.activeSelf && e.cameraJohn.activeSelf);
        Assert.Null(GameObject.Find("Ataque(Clone)"));
        Assert.Equal(e.transform.position, GameObject.Find("MulherNoChao(Clone)").transform.position);
    }

    [Fact]
    public void F6_StartRagdoll_derruba_o_corpo_02s_depois_de_comecar()
    {
        var corpo = new GameObject("Corpo");
        // The Animator and vRagdoll are added before StartRagdoll, while the object is inactive,
        // so all three exist when it starts.
        corpo.SetActive(false);
        corpo.AddComponent<Animator>();
        var ragdoll = corpo.AddComponent<vRagdoll>();
        corpo.AddComponent<StartRagdoll>();
        corpo.SetActive(true);
        Engine.RunFor(0.1f);
        Assert.False(ragdoll.isActive);
        // Not active at 0.1 s but active at 0.25 s, so the ragdoll starts about 0.2 s after
        // activation.
        Engine.RunFor(0.15f);
        Assert.True(ragdoll.isActive);
    }

    [Fact]
    public void F6_vomito_nasce_na_boca_e_idle_sorteia_o_tipo_a_cada_intervalo()
    {
        var rosto = new GameObject("Rosto").transform;
        var v = Cena.Montar<PlayerVomit>(p => { p.prefabVomito = Cena.Prefab("Vomito"); p.posicaoVomito.transform.SetParent(rosto); p.posicaoVomito.transform.position = new Vector3(0, 1.7f, 0.2f); });
        v.Vomitar();
        // The vomit spawns at the mouth point and is parented to the face.
        Assert.Equal(new Vector3(0, 1.7f, 0.2f), rosto.Find("Vomito(Clone)").position);

        // Seeding 7, drawing, then seeding 7 again gives the IdleBehaviour the same draw. The test
        // assumes its first draw is Range(0, 201) / 100, a value from 0 to 2 in steps of 0.01.
        UnityEngine.Random.InitState(7);
        float esperado = UnityEngine.Random.Range(0, 201) / 100f;
        UnityEngine.Random.InitState(7);
        var idle = Cena.Montar<IdleBehaviour>(i => { i.idleTypes = 3; i.time = 2; i.gameObject.AddComponent<Animator>().SetFloat("idleType", -1); });
        Engine.RunFor(1.9f);
        // The idle type keeps its marker value of −1 until the first 2 s interval has passed.
        Assert.Equal(-1f, idle.GetComponent<Animator>().GetFloat("idleType"));
        Engine.RunFor(0.2f);
        Assert.Equal(esperado, idle.GetComponent<Animator>().GetFloat("idleType"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void F6_regra_a_morte_de_cada_tipo_de_npc_marca_a_vaga_e_conta_no_gerenciador_do_setor()
    {
        var cidade = Cena.Montar<SetoresManager>();
        var vagas = new[] { new NPCRespawn { vivo = true }, new NPCRespawn { vivo = true }, new NPCRespawn { vivo = true } };
        Npc<NPCBehaviour>("Pessoa", Vector3.zero, campos: n => { n.setoresManager = cidade; n.spawn = vagas[0]; }).Die();
        Npc<NPCBehaviourCoringa>("Coringa", Vector3.zero, campos: n => { n.setoresManager = cidade; n.spawn = vagas[1]; }).Die();
        Npc<NPCBehaviorHorse>("Cavalo", Vector3.zero, campos: n => { n.setoresManager = cidade; n.spawn = vagas[2]; }).Die();
        // An NPC with no city and no slot also dies, and is expected to count nowhere.
        Npc<NPCBehaviour>("SemSetor", Vector3.zero).Die();
        Assert.All(vagas, v => Assert.False(v.vivo));
        // Only the three NPCs with a city count: 3 deaths, which raise the city to situation 2.
        Assert.Equal(3, cidade.numeroDeMortesAtual);
        Assert.Equal(2, cidade.Situacao);
    }
}
