// Stand-in for the Unity engine: sound, 2D trigger colliders, animation and UI, with no output of their own.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class AudioSource : Component
    {
        AudioClip current;
        bool playing, paused;
        public float time;
        public float volume = 1;

        public AudioClip clip { get => current; set { current = value; Stop(); } }
        public bool isPlaying => playing && !paused && clip != null && time < clip.length;

        public void Play()
        {
            time = 0;
            playing = true;
            paused = false;
        }

        public void Pause() => paused = true;
        public void UnPause() => paused = false;

        public void Stop()
        {
            playing = paused = false;
            time = 0;
        }

        internal void Tick()
        {
            if (isPlaying) time += Time.deltaTime;
        }
    }

    // A circle; pairs of active colliders that begin or stop overlapping are told so each frame.
    public class Collider2D : Component
    {
        public float radius;
        internal static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        internal static void Step()
        {
            var active = GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Collider2D>()).ToList();
            var now = new HashSet<(Collider2D, Collider2D)>();
            // Every pair of overlapping active colliders counts, with no trigger flag or
            // Rigidbody2D needed, unlike Unity, where trigger messages need a trigger collider and
            // a Rigidbody2D.
            for (int i = 0; i < active.Count; i++)
                for (int j = i + 1; j < active.Count; j++)
                    if (Vector3.Distance(active[i].transform.position, active[j].transform.position) < active[i].radius + active[j].radius)
                        now.Add((active[i], active[j]));
            foreach (var (a, b) in now.Except(touching)) Tell("OnTriggerEnter2D", a, b);
            foreach (var (a, b) in touching.Except(now)) Tell("OnTriggerExit2D", a, b);
            touching = now;
        }

        static void Tell(string message, Collider2D a, Collider2D b)
        {
            foreach (var (to, other) in new[] { (a, b), (b, a) })
                if (to.gameObject.activeInHierarchy)
                    foreach (var behaviour in to.gameObject.components.OfType<MonoBehaviour>().ToList()) behaviour.Send(message, other);
        }
    }

    public class Animation : Component
    {
        public bool isPlaying { get; private set; }

        /// <summary>
        /// isPlaying stays true from then on, unlike Unity, where it turns false once a non-looping
        /// clip ends.
        /// </summary>
        public void Play() => isPlaying = true;
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }

    public class Image : Component
    {
        public Sprite sprite;
    }
}
