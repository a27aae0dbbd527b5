// Stand-ins for Unity's components and settings that keep the values set on them and report them back:
// audio, animator, renderers, lights, cameras, materials and textures, GUI, cursor, screen, quality and render settings.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)] public sealed class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    [AttributeUsage(AttributeTargets.Field)] public sealed class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) { } }
    [AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public sealed class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
    [AttributeUsage(AttributeTargets.Field)] public sealed class TextAreaAttribute : Attribute { public TextAreaAttribute() { } public TextAreaAttribute(int min, int max) { } }
    [AttributeUsage(AttributeTargets.Field)] public sealed class SpaceAttribute : Attribute { public SpaceAttribute() { } public SpaceAttribute(float height) { } }
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)] public sealed class RequireComponent : Attribute { public RequireComponent(Type type) { } }
    [AttributeUsage(AttributeTargets.Class)] public sealed class ExecuteInEditMode : Attribute { }
    [AttributeUsage(AttributeTargets.Class)] public sealed class DisallowMultipleComponent : Attribute { }

    public class AudioClip : Object { public float length { get; set; } = 1f; }

    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public float pitch { get; set; } = 1f;
        public bool loop { get; set; }
        public bool mute { get; set; }
        public bool playOnAwake { get; set; } = true;
        public float spatialBlend { get; set; }
        public float time { get; set; }
        public bool isPlaying { get; private set; }
        /// The clips PlayOneShot was asked to play, in order.
        public List<AudioClip> oneShots { get; } = new List<AudioClip>();
        public void Play() => isPlaying = true;
        public void Play(ulong delay) => isPlaying = true;
        public void PlayDelayed(float delay) => isPlaying = true;
        public void Stop() => isPlaying = false;
        public void Pause() => isPlaying = false;
        public void UnPause() => isPlaying = true;
        public void PlayOneShot(AudioClip clip) => oneShots.Add(clip);
        public void PlayOneShot(AudioClip clip, float volumeScale) => oneShots.Add(clip);
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { }
    }

    public static class AudioListener
    {
        public static float volume { get; set; } = 1f;
        public static bool pause { get; set; }
    }

    public class RuntimeAnimatorController : Object { }

    public struct AnimatorStateInfo
    {
        internal string stateName;
        public bool IsName(string name) => stateName == name;
        public float normalizedTime { get; internal set; }
        public float length => 1f;
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        /// The triggers set, in order, and the states played.
        public List<string> triggers { get; } = new List<string>();
        public string currentState { get; private set; } = "";
        public RuntimeAnimatorController runtimeAnimatorController { get; set; }
        public float speed { get; set; } = 1f;
        public bool applyRootMotion { get; set; }
        public void SetBool(string name, bool value) => parameters[name] = value;
        public bool GetBool(string name) => parameters.TryGetValue(name, out var v) && v is bool b && b;
        public void SetFloat(string name, float value) => parameters[name] = value;
        public float GetFloat(string name) => parameters.TryGetValue(name, out var v) && v is float f ? f : 0f;
        public void SetInteger(string name, int value) => parameters[name] = value;
        public int GetInteger(string name) => parameters.TryGetValue(name, out var v) && v is int i ? i : 0;
        public void SetTrigger(string name) { parameters[name] = true; triggers.Add(name); }
        public void ResetTrigger(string name) => parameters[name] = false;
        /// The controller's state machine behaviours (the host adds them, as the controller asset holds them):
        /// told when the animator leaves a state and enters another.
        public List<StateMachineBehaviour> behaviours { get; } = new List<StateMachineBehaviour>();
        void Enter(string state)
        {
            var left = currentState;
            currentState = state;
            foreach (var b in behaviours.ToArray())
            {
                if (left != "") b.OnStateExit(this, new AnimatorStateInfo { stateName = left }, 0);
                b.OnStateEnter(this, new AnimatorStateInfo { stateName = state }, 0);
            }
        }
        public void Play(string state) => Enter(state);
        public void Play(string state, int layer) => Enter(state);
        public void Play(string state, int layer, float normalizedTime) => Enter(state);
        public void CrossFade(string state, float duration) => Enter(state);
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer) => new AnimatorStateInfo { stateName = currentState };
    }

    public class StateMachineBehaviour : Object
    {
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
    }

    public class AnimationClip : Object { }
    public class Animation : Behaviour
    {
        public AnimationClip clip { get; set; }
        public bool isPlaying { get; private set; }
        public string playing { get; private set; }
        public bool Play() { isPlaying = true; playing = clip?.name; return true; }
        public bool Play(string name) { isPlaying = true; playing = name; return true; }
        public void Stop() => isPlaying = false;
        public void CrossFade(string name) => Play(name);
    }

    public class Texture : Object { public int width { get; set; } = 1; public int height { get; set; } = 1; }
    public class Texture2D : Texture { public Texture2D() { } public Texture2D(int w, int h) { width = w; height = h; } }
    public class Sprite : Object { public Texture2D texture { get; set; } }

    public class Shader : Object { public static Shader Find(string name) => new Shader { name = name }; }
    public class Material : Object
    {
        readonly Dictionary<string, object> props = new Dictionary<string, object>();
        public Material() { }
        public Material(Shader shader) { this.shader = shader; }
        public Material(Material source) { color = source.color; shader = source.shader; }
        public Shader shader { get; set; }
        public Color color { get; set; } = Color.white;
        public Texture mainTexture { get; set; }
        public void SetColor(string name, Color c) => props[name] = c;
        public Color GetColor(string name) => props.TryGetValue(name, out var v) ? (Color)v : Color.white;
        public void SetFloat(string name, float f) => props[name] = f;
        public float GetFloat(string name) => props.TryGetValue(name, out var v) ? (float)v : 0f;
        public void SetTexture(string name, Texture t) => props[name] = t;
        public void EnableKeyword(string k) => props[k] = true;
        public void DisableKeyword(string k) => props[k] = false;
    }

    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
        public Material material { get; set; } = new Material();
        public Material sharedMaterial { get => material; set => material = value; }
        public Material[] materials { get; set; } = new Material[0];
        public Material[] sharedMaterials { get => materials; set => materials = value; }
    }
    public class MeshRenderer : Renderer { }
    public class SkinnedMeshRenderer : Renderer { }
    public class LineRenderer : Renderer { }
    public class SpriteRenderer : Renderer { public Sprite sprite { get; set; } public Color color { get; set; } = Color.white; }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public enum LightType { Spot, Directional, Point }
    public class Light : Behaviour
    {
        public float intensity { get; set; } = 1f;
        public float range { get; set; } = 10f;
        public Color color { get; set; } = Color.white;
        public LightType type { get; set; } = LightType.Point;
        public float shadowStrength { get; set; } = 1f;
    }

    public class Camera : Behaviour
    {
        public static Camera main => FindObjectOfType<Camera>() is Camera c && c.CompareTag("MainCamera") ? c : Array.Find(FindObjectsOfType<Camera>(), x => x.CompareTag("MainCamera"));
        public float fieldOfView { get; set; } = 60f;
        public float depth { get; set; }
        public float farClipPlane { get; set; } = 1000f;
        public Color backgroundColor { get; set; }
        public Ray ScreenPointToRay(Vector3 p) => new Ray(transform.position, transform.forward);
    }

    public class Skybox : Behaviour { public Material material { get; set; } }

    public enum FogMode { Linear = 1, Exponential, ExponentialSquared }
    public static class RenderSettings
    {
        static RenderSettings() => Engine.OnReset += Clear;
        static void Clear() { ambientIntensity = 1f; reflectionIntensity = 1f; skybox = null; fog = false; fogDensity = 0.01f; ambientLight = Color.gray; }
        public static float ambientIntensity { get; set; } = 1f;
        public static float reflectionIntensity { get; set; } = 1f;
        public static Material skybox { get; set; }
        public static bool fog { get; set; }
        public static float fogDensity { get; set; } = 0.01f;
        public static Color fogColor { get; set; } = Color.gray;
        public static Color ambientLight { get; set; } = Color.gray;
        public static Light sun { get; set; }
    }

    public static class QualitySettings
    {
        static int level = 3;
        public static string[] names { get; } = { "Very Low", "Low", "Medium", "High", "Very High", "Ultra" };
        public static int GetQualityLevel() => level;
        public static void SetQualityLevel(int index) => level = index;
        public static void SetQualityLevel(int index, bool applyExpensiveChanges) => level = index;
        public static int vSyncCount { get; set; } = 1;
        public static int antiAliasing { get; set; }
        public static float lodBias { get; set; } = 1f;
        public static float shadowDistance { get; set; } = 150f;
    }

    public enum CursorLockMode { None, Locked, Confined }
    public static class Cursor
    {
        public static bool visible { get; set; } = true;
        public static CursorLockMode lockState { get; set; }
    }

    public static class Screen
    {
        static Resolution current = new Resolution { width = 1920, height = 1080, refreshRate = 60 };
        public static int width => current.width;
        public static int height => current.height;
        public static bool fullScreen { get; set; } = true;
        public static bool lockCursor { get; set; }
        public static Resolution currentResolution => current;
        public static Resolution[] resolutions { get; } =
        {
            new Resolution { width = 1280, height = 720, refreshRate = 60 },
            new Resolution { width = 1600, height = 900, refreshRate = 60 },
            new Resolution { width = 1920, height = 1080, refreshRate = 60 },
        };
        public static void SetResolution(int width, int height, bool fullscreen) => SetResolution(width, height, fullscreen, current.refreshRate);
        public static void SetResolution(int width, int height, bool fullscreen, int preferredRefreshRate)
        {
            current = new Resolution { width = width, height = height, refreshRate = preferredRefreshRate };
            fullScreen = fullscreen;
        }
    }

    public class Font : Object { }
    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
    public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }
    public class GUIStyleState { public Color textColor { get; set; } public Texture2D background { get; set; } }
    public class GUIStyle
    {
        public GUIStyle() { }
        public GUIStyle(GUIStyle other) { fontSize = other.fontSize; alignment = other.alignment; }
        public int fontSize { get; set; }
        public TextAnchor alignment { get; set; }
        public FontStyle fontStyle { get; set; }
        public GUIStyleState normal { get; set; } = new GUIStyleState();
        public Font font { get; set; }
    }
    public class GUISkin : Object
    {
        public GUIStyle label { get; set; } = new GUIStyle();
        public GUIStyle button { get; set; } = new GUIStyle();
        public GUIStyle box { get; set; } = new GUIStyle();
        public Font font { get; set; }
    }
    public enum ScaleMode { StretchToFill, ScaleAndCrop, ScaleToFit }
    /// Immediate-mode GUI: draws nothing; labels go to Engine.Logs; a button is pressed in the frame in which the mouse
    /// goes down inside it.
    public static class GUI
    {
        public static GUISkin skin { get; set; } = new GUISkin();
        public static Color color { get; set; } = Color.white;
        public static int depth { get; set; }
        public static void Label(Rect r, string text) => Debug.Log("GUI: " + text);
        public static void Label(Rect r, string text, GUIStyle style) => Debug.Log("GUI: " + text);
        public static void Label(Rect r, Texture t) { }
        public static void Box(Rect r, string text) { }
        public static bool Button(Rect r, string text) => Clicked(r);
        public static bool Button(Rect r, string text, GUIStyle style) => Clicked(r);
        public static bool Button(Rect r, Texture t) => Clicked(r);
        public static bool Button(Rect r, Texture t, GUIStyle style) => Clicked(r);
        /// The mouse went down this frame inside r (GUI coordinates: origin at the top left; Input.mousePosition's is at
        /// the bottom left).
        static bool Clicked(Rect r)
        {
            if (!Input.GetMouseButtonDown(0)) return false;
            float x = Input.mousePosition.x, y = Screen.height - Input.mousePosition.y;
            return x >= r.x && x < r.x + r.width && y >= r.y && y < r.y + r.height;
        }
        public static void DrawTexture(Rect r, Texture t) { }
        public static void DrawTexture(Rect r, Texture t, ScaleMode m) { }
        public static void DrawTexture(Rect r, Texture t, ScaleMode m, bool alpha) { }
    }

    public static class Resources
    {
        public static T Load<T>(string path) where T : Object, new() => new T { name = path };
    }
}
