// Test helpers: a clean engine and save file for every test, and a way to build a script's object as its scene would hold it.
using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// Every test starts on an empty scene, at time 0, with an empty save file of its own.
public abstract class TesteDeJogo : IDisposable
{
    protected TesteDeJogo()
    {
        Engine.Reset();
        // One file per test class in the temp folder; DeleteAll empties it so no test sees an
        // earlier save.
        PlayerPrefs.FilePath = Path.Combine(Path.GetTempPath(), "jogo-testes", GetType().Name + ".prefs");
        PlayerPrefs.DeleteAll();
        // A fixed seed repeats every random choice; tests that need a particular outcome set their
        // own seed.
        UnityEngine.Random.InitState(1);
    }

    public void Dispose() => Engine.Reset();
}

public static class Cena
{
    /// Builds an object with the script T as the scene holds it: an AudioSource beside it, and every unset public field
    /// the inspector would fill (objects start inactive, widgets and components on objects of their own, sliders 0-100,
    /// scripts of the game built the same way); `campos` sets the rest before the object wakes.
    public static T Montar<T>(Action<T> campos = null, string nome = null, bool ativo = true) where T : Component
    {
        var go = new GameObject(nome ?? typeof(T).Name);
        // Built inactive so the script does not wake (Awake, OnEnable, Start) before its fields
        // are set.
        go.SetActive(false);
        // No second AudioSource when T is itself an AudioSource.
        if (typeof(T) != typeof(AudioSource)) go.AddComponent<AudioSource>();
        var script = go.AddComponent<T>();
        // Depth 1: game scripts in T's fields are built, but their own game-script fields stay
        // null, which stops scripts that point at each other from building forever.
        Preencher(script, 1);
        // Runs after the fill, so it overrides filled values, and before the object wakes.
        campos?.Invoke(script);
        go.SetActive(ativo);
        return script;
    }

    /// Fills the unset public fields of a script, as the inspector would.
    public static void Preencher(object script, int profundidade = 1)
    {
        foreach (var f in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            // Readonly fields are never set.
            if (f.IsInitOnly) continue;
            var atual = f.GetValue(script);
            // A Unity object counts as set only while it exists (a destroyed one is refilled); any
            // other non-null value, including every value type, is kept.
            if (atual is UnityEngine.Object o ? o : atual != null) continue;
            var valor = Criar(f.FieldType, f.Name, profundidade);
            // Types Criar cannot build, such as arrays and strings, are left as they are.
            if (valor != null) f.SetValue(script, valor);
        }
    }

    static object Criar(Type tipo, string nome, int profundidade)
    {
        // Object fields start inactive, as objects the scripts turn on.
        if (tipo == typeof(GameObject)) { var go = new GameObject(nome); go.SetActive(false); return go; }
        if (tipo == typeof(Transform)) return new GameObject(nome).transform;
        if (typeof(Component).IsAssignableFrom(tipo) && !tipo.IsAbstract)
        {
            if (typeof(MonoBehaviour).IsAssignableFrom(tipo) && tipo.Assembly.GetName().Name == "Assembly-CSharp")
            {
                // At depth 0 a game script field stays null.
                if (profundidade <= 0) return null;
                var go = new GameObject(nome);
                go.SetActive(false);
                go.AddComponent<AudioSource>();
                var c = go.AddComponent(tipo);
                Preencher(c, profundidade - 1);
                // Activated only after its fields are filled, so it wakes set up.
                go.SetActive(true);
                return c;
            }
            var comp = new GameObject(nome).AddComponent(tipo);
            // Sliders get the range 0-100.
            if (comp is Slider s) s.maxValue = 100;
            return comp;
        }
        if (typeof(UnityEngine.Object).IsAssignableFrom(tipo) && !tipo.IsAbstract)
            return Activator.CreateInstance(tipo, true) is UnityEngine.Object obj ? Nomear(obj, nome) : null;
        return null;
    }

    static UnityEngine.Object Nomear(UnityEngine.Object o, string nome) { o.name = nome; return o; }

    /// A prefab: active itself, under an inactive holder (an asset outside the scene), so that only its copies wake.
    public static GameObject Prefab(string nome, params Type[] tipos)
    {
        var pasta = new GameObject("assets");
        // The holder is never activated, so the prefab and its scripts never wake; Instantiate
        // copies it, active, as "nome(Clone)", the name tests look for.
        pasta.SetActive(false);
        var p = new GameObject(nome);
        p.transform.SetParent(pasta.transform);
        foreach (var t in tipos) p.AddComponent(t);
        return p;
    }

    /// A player the Invector way: vGameController.instance with its currentPlayer (tag Player), the player's skills manager.
    public static GameObject Jogador(Action<GameObject> montar = null)
    {
        var controle = new GameObject("GameController");
        // The controller and John stay inactive until currentPlayer is set and `montar` has added
        // its components; the controller wakes first.
        controle.SetActive(false);
        var vgc = controle.AddComponent<Invector.vGameController>();
        var john = new GameObject("John") { tag = "Player" };
        john.SetActive(false);
        john.AddComponent<Animator>();
        john.AddComponent<AudioSource>();
        john.AddComponent<Invector.CharacterController.vThirdPersonController>();
        montar?.Invoke(john);
        vgc.currentPlayer = john;
        controle.SetActive(true);
        john.SetActive(true);
        return john;
    }
}
