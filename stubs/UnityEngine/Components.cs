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

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public float pitch { get; set; } = 1f;
        public bool loop { get; set; }
        public float spatialBlend { get; set; }
        public bool isPlaying { get; private set; }
        /// The clips PlayOneShot was asked to play, in order.
        public List<AudioClip> oneShots { get; } = new List<AudioClip>();
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
        public void PlayOneShot(AudioClip clip) => oneShots.Add(clip);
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
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        /// The triggers set, in order, and the states played.
        public List<string> triggers { get; } = new List<string>();
        public string currentState { get; private set; } = "";
        public RuntimeAnimatorController runtimeAnimatorController { get; set; }
        public void SetBool(string name, bool value) => parameters[name] = value;
        public bool GetBool(string name) => parameters.TryGetValue(name, out var v) && v is bool b && b;
        public void SetFloat(string name, float value) => parameters[name] = value;
        public float GetFloat(string name) => parameters.TryGetValue(name, out var v) && v is float f ? f : 0f;
        public void SetTrigger(string name) { parameters[name] = true; triggers.Add(name); }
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
    }

    public class StateMachineBehaviour : Object
    {
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
    }

    public class Animation : Behaviour
    {
        /// <summary>
        /// This always returns true and plays nothing; Unity's Animation.Play returns false when no
        /// clip can be played.
        /// </summary>
        public bool Play(string name) => true;
        public void CrossFade(string name) => Play(name);
    }

    public class Texture : Object { }
    public class Texture2D : Texture { }
    public class Sprite : Object { }

    public class Material : Object
    {
        /// <summary>
        /// This is a parameterless constructor, which Unity's Material does not have; there a
        /// material is built from a shader or another material.
        /// </summary>
        public Material() { }
        public Color color { get; set; } = Color.white;
        public Texture mainTexture { get; set; }
    }

    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
        /// <summary>
        /// This returns the stored material itself; Unity's Renderer.material makes an instance of
        /// the shared material on first access and returns that.
        /// </summary>
        public Material material { get; set; } = new Material();
    }
    public class MeshRenderer : Renderer { }


    public class Light : Behaviour
    {
        public float intensity { get; set; } = 1f;
    }

    public class Camera : Behaviour
    {
        public static Camera main => FindObjectOfType<Camera>() is Camera c && c.CompareTag("MainCamera") ? c : Array.Find(FindObjectsOfType<Camera>(), x => x.CompareTag("MainCamera"));
    }


    public static class RenderSettings
    {
        static RenderSettings() => Engine.OnReset += Clear;
        static void Clear() { ambientIntensity = 1f; reflectionIntensity = 1f; skybox = null; }
        public static float ambientIntensity { get; set; } = 1f;
        public static float reflectionIntensity { get; set; } = 1f;
        public static Material skybox { get; set; }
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
    }

    public static class Cursor
    {
        public static bool visible { get; set; } = true;
    }

    public static class Screen
    {
        static Resolution current = new Resolution { width = 1920, height = 1080, refreshRate = 60 };
        public static int width => current.width;
        public static int height => current.height;
        public static bool lockCursor { get; set; }
        public static Resolution[] resolutions { get; } =
        {
            new Resolution { width = 1280, height = 720, refreshRate = 60 },
            new Resolution { width = 1600, height = 900, refreshRate = 60 },
            new Resolution { width = 1920, height = 1080, refreshRate = 60 },
        };
        /// <summary>
        /// This ignores fullscreen and applies the size at once; Unity also sets the fullscreen
        /// mode and makes the switch only after the current frame.
        /// </summary>
        public static void SetResolution(int width, int height, bool fullscreen, int preferredRefreshRate)
        {
            current = new Resolution { width = width, height = height, refreshRate = preferredRefreshRate };
        }
    }

    public class GUIStyle
    {
        public GUIStyle() { }
    }
    public class GUISkin : Object
    {
        public GUIStyle label { get; set; } = new GUIStyle();
        public GUIStyle button { get; set; } = new GUIStyle();
    }
    /// Immediate-mode GUI: draws nothing; labels go to Engine.Logs; a button is pressed in the frame in which the mouse
    /// goes down inside it.
    public static class GUI
    {
        public static void Label(Rect r, string text, GUIStyle style) => Debug.Log("GUI: " + text);
        public static bool Button(Rect r, string text, GUIStyle style) => Clicked(r);
        /// The mouse went down this frame inside r (GUI coordinates: origin at the top left; Input.mousePosition's is at
        /// the bottom left).
        static bool Clicked(Rect r)
        {
            if (!Input.GetMouseButtonDown(0)) return false;
            float x = Input.mousePosition.x, y = Screen.height - Input.mousePosition.y;
            return x >= r.x && x < r.x + r.width && y >= r.y && y < r.y + r.height;
        }
        public static void DrawTexture(Rect r, Texture t) { }
    }
    /// The GUI event that OnGUI handles: the stand-in calls OnGUI once a frame, and that call is the frame's repaint.
    public sealed class Event
    {
        public static Event current { get; } = new Event();
        public EventType type => EventType.Repaint;
    }
    public enum EventType { Repaint = 7 }

}
