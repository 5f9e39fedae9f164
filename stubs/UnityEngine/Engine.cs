// Stand-in for the Unity engine: the player loop, frame by frame, and the input, time and log that the scripts read.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        public static int frameCount { get; private set; }
        internal static double Now => frameCount * (double)Time.deltaTime;

        // Starts afresh: nothing of an earlier run stays alive; buildScene makes a scene's objects when it loads.
        public static void Start(Action<string> buildScene, string firstScene)
        {
            foreach (var obj in GameObject.all.ToList()) obj.Kill();
            Object.due.Clear();
            Collider2D.touching.Clear();
            frameCount = 0;
            SceneManager.Reset(buildScene);
            SceneManager.LoadScene(firstScene);
            SceneManager.Apply();
        }

        // One frame, with the given keys pressed in it.
        public static void Frame(params KeyCode[] keys)
        {
            frameCount++;
            Input.pressed = new HashSet<KeyCode>(keys);
            foreach (var b in Behaviours())
            {
                if (b.started || !b.gameObject.activeInHierarchy) continue;
                b.started = true;
                b.Send("Start");
            }
            Collider2D.Step();
            foreach (var b in Behaviours())
                if (b.started && b.gameObject.activeInHierarchy) b.Send("Update");
            foreach (var source in GameObject.all.SelectMany(g => g.components).OfType<AudioSource>()) source.Tick();
            Object.DestroyDue();
            SceneManager.Apply();
            Input.pressed.Clear();
        }

        static List<MonoBehaviour> Behaviours() => GameObject.all.SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
    }

    public enum KeyCode { None, Return, Escape, UpArrow, DownArrow, W, S, H, Q, A, Z, X, C, D, E }

    public static class Input
    {
        internal static HashSet<KeyCode> pressed = new HashSet<KeyCode>();

        public static bool GetKeyDown(KeyCode key) => pressed.Contains(key);
        public static bool GetKey(KeyCode key) => pressed.Contains(key);
    }

    public static class Time
    {
        public static float deltaTime => 1f / 60f;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
    }
}
