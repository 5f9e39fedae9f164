// Stand-in for the Unity engine: GameObject, its components, and the behaviours' messages.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>(); // in the order they were made
        internal readonly List<Component> components = new List<Component>(); // the Transform first
        internal bool keep;
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; private set; }

        public GameObject() : this("New Game Object") { }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            all.Add(this);
        }

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// Only the flag changes, with no OnEnable or OnDisable sent, unlike Unity, which sends
        /// them on activation changes.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            // Awake is sent at once even when the object is inactive, unlike Unity, which waits
            // until the object becomes active.
            var component = new T { gameObject = this };
            if (component is Transform replacement) Replace(replacement);
            else components.Add(component);
            (component as MonoBehaviour)?.Send("Awake");
            return component;
        }

        void Replace(Transform next)
        {
            var old = transform;
            next.localPosition = old.localPosition;
            next.localScale = old.localScale;
            next.localRotation = old.localRotation;
            next.parent = old.parent;
            next.children = old.children;
            next.children.ForEach(child => child.parent = next);
            if (next.parent != null) next.parent.children[next.parent.children.IndexOf(old)] = next;
            components[0] = transform = next;
        }

        public static GameObject Find(string name) => all.FirstOrDefault(g => g.name == name && g.activeInHierarchy);

        internal GameObject Clone(Transform parent)
        {
            var copy = new GameObject(name) { tag = tag, activeSelf = activeSelf };
            copy.components.Clear();
            copy.components.AddRange(components.Select(c => c.Copy(copy)));
            copy.transform = (Transform)copy.components[0];
            copy.transform.SetParent(parent);
            foreach (var child in transform.children.ToList()) child.gameObject.Clone(copy.transform);
            // As in AddComponent, Awake goes to every copied behaviour, whether or not the copy is
            // active.
            foreach (var behaviour in copy.components.OfType<MonoBehaviour>()) behaviour.Send("Awake");
            return copy;
        }

        internal void Kill()
        {
            // No OnDestroy message is sent to the behaviours, unlike Unity.
            if (destroyed) return;
            while (transform.childCount > 0) transform.GetChild(0).gameObject.Kill();
            transform.SetParent(null);
            all.Remove(this);
            due.Remove(this);
            destroyed = true;
            activeSelf = false;
            components.ForEach(c => c.destroyed = true);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;

        internal virtual Component Copy(GameObject owner)
        {
            var copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            return copy;
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        internal override Component Copy(GameObject owner)
        {
            var copy = (MonoBehaviour)base.Copy(owner);
            copy.started = false;
            return copy;
        }

        // The messages (Awake, Start, Update, OnTriggerEnter2D, ...) are the scripts' own methods, found by name.
        internal void Send(string message, params object[] args) =>
            GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
    }
}
