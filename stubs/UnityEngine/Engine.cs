// The host's side of the Unity stand-in: the object registry, the frame loop (Start, FixedUpdate, Update,
// Invoke, coroutines, LateUpdate, OnGUI, Destroy), and the few calls a host makes:
// Reset, Frame/RunFrames/RunFor, and the keys, buttons and mouse it presses or holds for the next frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        /// Seconds of one frame (unscaled).
        public const float FrameTime = 0.02f;
        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<(MonoBehaviour owner, string method, double at, float rate)> invokes = new List<(MonoBehaviour, string, double, float)>();
        static readonly List<(Object obj, double at)> destroys = new List<(Object, double)>();
        internal static readonly List<AsyncOperation> loads = new List<AsyncOperation>();
        internal static int frame;
        // Kept in double so that waits stay exact over long runs.
        internal static double time;
        internal static float deltaTime, timeScale = 1f;

        /// True once the game called Application.Quit: RunFor stops there.
        public static bool QuitRequested { get; internal set; }
        /// Every Debug.LogError and every exception a message, coroutine or Invoke threw (logged, as Unity does).
        public static List<string> Errors { get; } = new List<string>();
        /// Every Debug.Log line.
        public static List<string> Logs { get; } = new List<string>();
        /// Other stand-ins clear their static state here.
        public static event Action OnReset;

        /// Clears the scene, time, input, the scene name and the logs (PlayerPrefs stay: they are a file).
        public static void Reset()
        {
            foreach (var go in objects.ToArray()) MarkDestroyed(go);
            objects.Clear(); coroutines.Clear(); invokes.Clear(); destroys.Clear(); loads.Clear();
            frame = 0; time = deltaTime = 0; timeScale = 1;
            QuitRequested = false; Errors.Clear(); Logs.Clear();
            Input.Clear();
            SceneManagement.SceneManager.active = new SceneManagement.Scene("");
            OnReset?.Invoke();
        }

        public static void RunFrames(int count) { for (int i = 0; i < count && !QuitRequested; i++) Frame(); }
        /// Runs frames for this many unscaled seconds.
        public static void RunFor(float seconds) => RunFrames((int)Math.Ceiling(seconds / FrameTime - 1e-4));

        public static void Press(KeyCode key) => Input.Press(key);
        public static void PressButton(string button) => Input.PressButton(button);
        public static void Click(int button = 0) => Input.Press(KeyCode.Mouse0 + button);
        public static void HoldMouse(int button = 0) => Input.Hold(KeyCode.Mouse0 + button);
        public static void ReleaseMouse(int button = 0) => Input.Release(KeyCode.Mouse0 + button);

        public static void Frame()
        {
            frame++;
            // Every frame advances exactly 0.02 s times timeScale, whatever real time has passed,
            // unlike Unity's measured frame time.
            deltaTime = FrameTime * timeScale; time += deltaTime;
            Input.BeginFrame();
            foreach (var b in Behaviours().Where(b => !b.started).ToList())
                if (b.isActiveAndEnabled && !b.started) { b.started = true; Messages.Call(b, "Start", null); }
            // FixedUpdate runs once per frame here, whereas Unity runs it zero or more times per
            // frame on its own fixed timestep.
            Broadcast("FixedUpdate");
            Broadcast("Update");
            RunInvokes();
            RunCoroutines();
            foreach (var op in loads.ToArray()) op.Step();
            Broadcast("LateUpdate");
            // OnGUI is called once per frame here; Unity calls it for each GUI event, usually
            // several times a frame.
            Broadcast("OnGUI");
            foreach (var d in destroys.ToArray())
                if (d.at <= time) { destroys.Remove(d); if (d.obj) DestroyNow(d.obj); }
            Input.EndFrame();
        }

        internal static IEnumerable<GameObject> AllObjects() => objects.Where(o => !o.destroyed).ToArray();
        internal static void Register(GameObject go) => objects.Add(go);
        static IEnumerable<MonoBehaviour> Behaviours() =>
            objects.ToArray().Where(o => !o.destroyed && o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>().ToArray());
        static void Broadcast(string message)
        {
            foreach (var b in Behaviours().ToList())
                if (b.started && !b.destroyed && b.isActiveAndEnabled) Messages.Call(b, message, null);
        }

        // --- activation ---
        internal static List<(GameObject go, bool active)> ActiveSnapshot(GameObject go)
        {
            var list = new List<(GameObject, bool)>();
            void Walk(GameObject g) { list.Add((g, g.activeInHierarchy)); foreach (Transform c in g.transform) Walk(c.gameObject); }
            if (go != null) Walk(go);
            return list;
        }
        internal static void ActiveChanged(GameObject go, List<(GameObject go, bool active)> before)
        {
            foreach (var (g, was) in before)
            {
                bool now = g.activeInHierarchy;
                if (now == was) continue;
                foreach (var c in g.components.ToArray())
                {
                    if (now) Awaken(c);
                    else if (c is Behaviour b && b.awoken)
                    {
                        if (b.enabled) Messages.Call(b, "OnDisable", null);
                        StopCoroutines(co => co.owner == b);
                    }
                }
            }
        }
        internal static void Activate(GameObject go) => ActiveChanged(go, ActiveSnapshot(go).Select(p => (p.go, false)).ToList());
        internal static void Awaken(Component c)
        {
            if (!(c is Behaviour b) || b.destroyed || !c.gameObject.activeInHierarchy) return;
            if (!b.awoken) { b.awoken = true; Messages.Call(b, "Awake", null); }
            if (b.enabled && c.gameObject.activeInHierarchy && !b.destroyed) Messages.Call(b, "OnEnable", null);
        }

        // --- destroy ---
        internal static void ScheduleDestroy(Object obj, float delay) => destroys.Add((obj, time + delay));
        internal static void DestroyNow(Object obj)
        {
            if (obj is GameObject go)
            {
                foreach (var (g, active) in ActiveSnapshot(go))
                    foreach (var c in g.components.ToArray()) EndComponent(c, active);
                go.transform.parent?.RemoveChild(go.transform);
                MarkDestroyed(go);
            }
            else if (obj is Component c)
            {
                EndComponent(c, c.gameObject.activeInHierarchy);
                c.gameObject.RemoveComponent(c);
                c.destroyed = true;
            }
            else obj.destroyed = true;
        }
        static void EndComponent(Component c, bool active)
        {
            if (!(c is Behaviour b) || !b.awoken) return;
            if (active && b.enabled) Messages.Call(b, "OnDisable", null);
            Messages.Call(b, "OnDestroy", null);
            if (b is MonoBehaviour mb) { StopCoroutines(co => co.owner == mb); CancelInvokes(mb, null); }
        }
        static void MarkDestroyed(GameObject go)
        {
            foreach (Transform child in go.transform) MarkDestroyed(child.gameObject);
            foreach (var c in go.components) c.destroyed = true;
            go.destroyed = true;
            objects.Remove(go);
        }

        // --- Invoke ---
        internal static void AddInvoke(MonoBehaviour owner, string method, float delay, float rate) => invokes.Add((owner, method, time + delay, rate));
        internal static void CancelInvokes(MonoBehaviour owner, string method) => invokes.RemoveAll(i => i.owner == (object)owner && (method == null || i.method == method));
        static void RunInvokes()
        {
            foreach (var inv in invokes.ToArray())
            {
                if (inv.at > time || !invokes.Contains(inv)) continue;
                invokes.Remove(inv);
                if (!inv.owner) continue;
                if (inv.rate > 0) invokes.Add((inv.owner, inv.method, inv.at + inv.rate, inv.rate));
                if (!Messages.Call(inv.owner, inv.method, null))
                    Debug.LogError("Trying to Invoke method: " + inv.owner.GetType().Name + "." + inv.method + " couldn't be called.");
            }
        }

        // --- coroutines ---
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string name)
        {
            if (routine == null) return null;
            var co = new Coroutine { owner = owner, routine = routine, methodName = name };
            coroutines.Add(co);
            Step(co);
            return co;
        }
        internal static void StopCoroutines(Predicate<Coroutine> which)
        {
            foreach (var co in coroutines.Where(c => which(c)).ToList()) { co.done = true; coroutines.Remove(co); }
        }
        static void Step(Coroutine co)
        {
            co.waitingFor = null; co.child = null;
            bool more;
            try { more = co.routine.MoveNext(); }
            catch (Exception e) { Debug.LogException(e); more = false; }
            if (!more) { co.done = true; coroutines.Remove(co); return; }
            object y = co.routine.Current;
            co.readyFrame = frame + 1;
            switch (y)
            {
                case WaitForSeconds w: co.waitingFor = w; co.resumeAt = time + w.seconds; break;
                case Coroutine c: co.child = c; break;
                case IEnumerator e: co.child = StartCoroutine(co.owner, e, null); break;
                case null: break;
                // Any other yielded object only delays the coroutine to the next frame here,
                // whatever it would wait for in Unity; the one exception is an AsyncOperation,
                // which waits for isDone.
                default: co.waitingFor = y; break;
            }
        }
        static bool Ready(Coroutine co)
        {
            switch (co.waitingFor)
            {
                case WaitForSeconds _: return time >= co.resumeAt - 1e-6;
                case AsyncOperation op: return op.isDone;
            }
            if (co.child != null) return co.child.done && frame >= co.readyFrame;
            return frame >= co.readyFrame;
        }
        static void RunCoroutines()
        {
            foreach (var co in coroutines.ToArray())
            {
                if (co.done || !coroutines.Contains(co)) continue;
                if (!co.owner || !co.owner.gameObject.activeInHierarchy) { co.done = true; coroutines.Remove(co); continue; }
                if (Ready(co)) Step(co);
            }
        }
    }

    /// Calls a Unity message by reflection, whatever its access; an IEnumerator message starts as a coroutine.
    static class Messages
    {
        static readonly Dictionary<(Type, string), MethodInfo> cache = new Dictionary<(Type, string), MethodInfo>();
        internal static MethodInfo Find(Type type, string name)
        {
            if (cache.TryGetValue((type, name), out var m)) return m;
            for (var t = type; t != null && m == null; t = t.BaseType)
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                     .Where(x => x.Name == name && x.GetParameters().Length <= 1)
                     .OrderBy(x => x.GetParameters().Length).FirstOrDefault();
            return cache[(type, name)] = m;
        }
        internal static bool Call(Component target, string name, object arg)
        {
            var m = Find(target.GetType(), name);
            if (m == null) return false;
            object[] args = m.GetParameters().Length == 1 ? new[] { arg } : null;
            try
            {
                var result = m.Invoke(target, args);
                // Any message that returns an IEnumerator, Update included, becomes a coroutine
                // here; Unity does this only for Start and some event messages, and gives an error
                // for Update.
                if (result is IEnumerator e && target is MonoBehaviour mb) mb.StartCoroutine(e);
            }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
            catch (ArgumentException e) { Debug.LogException(e); }
            return true;
        }
    }

    public static class Debug
    {
        /// <summary>
        /// Log lines are only stored in Engine.Logs and not printed, unlike Unity's console;
        /// LogWarning lands there too, while errors and exceptions go to Engine.Errors.
        /// </summary>
        public static void Log(object message)
        {
            Engine.Logs.Add(message?.ToString());
        }
        public static void LogWarning(object message) => Log(message);
        public static void LogError(object message)
        {
            Engine.Errors.Add(message?.ToString());
        }
        public static void LogException(Exception e) => LogError(e.ToString());
        /// <summary>
        /// Draws nothing here; Unity draws the ray in the Scene view.
        /// </summary>
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
    }

    public static class Time
    {
        public static float time => (float)Engine.time;
        public static float deltaTime => Engine.deltaTime;
        public static float timeScale { get => Engine.timeScale; set => Engine.timeScale = value; }
    }
}
