// Stand-in for the Unity engine: scenes, made by the game's own scene code in place of Unity's scene files.
using System;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }

        // Every root object, those kept across loads included.
        public GameObject[] GetRootGameObjects() => GameObject.all.Where(g => g.transform.parent == null).ToArray();
    }

    public static class SceneManager
    {
        static Scene active;
        static string pending;
        static Action<string> build;

        public static event Action<Scene, Scene> activeSceneChanged;

        public static Scene GetActiveScene() => active;

        // Takes effect at the end of the frame.
        public static void LoadScene(string name) => pending = name;

        internal static void Reset(Action<string> buildScene)
        {
            activeSceneChanged = null;
            active = default;
            pending = null;
            build = buildScene;
        }

        internal static void Apply()
        {
            if (pending == null) return;
            var old = active;
            active = new Scene { name = pending };
            pending = null;
            foreach (var root in active.GetRootGameObjects().Where(g => !g.keep)) root.Kill();
            build(active.name);
            Object.DestroyDue();
            activeSceneChanged?.Invoke(old, active);
        }
    }
}
