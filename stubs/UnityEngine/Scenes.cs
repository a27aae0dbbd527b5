// Stand-in for scene loading (UnityEngine.SceneManagement, Application.LoadLevel*, AsyncOperation) and Application.
// Scenes are not written: loading one makes its name the active scene.
using System;

namespace UnityEngine
{
    public class AsyncOperation : YieldInstruction
    {
        readonly string scene;
        public AsyncOperation(string scene) { this.scene = scene; }
        public float progress { get; private set; }
        public bool isDone { get; private set; }
        public bool allowSceneActivation { get; set; } = true;

        /// Loads a little each frame; stops at 0.9 until the scene may activate, as Unity does.
        internal void Step()
        {
            if (isDone) return;
            progress = Math.Min(0.9f, progress + 0.3f);
            if (progress >= 0.9f && allowSceneActivation)
            {
                SceneManagement.SceneManager.Activate(scene);
                progress = 1f; isDone = true;
                Engine.loads.Remove(this);
            }
        }
    }


    public static class Application
    {
        public static void LoadLevel(string name) => SceneManagement.SceneManager.LoadScene(name);
        public static void LoadLevel(int index) => SceneManagement.SceneManager.LoadScene(index);
        public static AsyncOperation LoadLevelAsync(string name) => SceneManagement.SceneManager.LoadSceneAsync(name);
        public static void Quit() => Engine.QuitRequested = true;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public Scene(string name) { this.name = name; }
        public string name { get; }
    }


    public static class SceneManager
    {
        internal static Scene active = new Scene("");
        /// How many times a scene was activated.
        public static int loadCount { get; private set; }
        public static Scene GetActiveScene() => active;
        internal static void Activate(string name) { active = new Scene(name); loadCount++; }
        public static void LoadScene(string name) => Activate(name);
        public static void LoadScene(int index) => Activate(scenesInBuild[index]);
        /// The scene names by build index, as the build settings list them; the host sets them.
        public static string[] scenesInBuild { get; set; } = new string[0];
        public static AsyncOperation LoadSceneAsync(string name)
        {
            var op = new AsyncOperation(name);
            Engine.loads.Add(op);
            return op;
        }
    }
}
