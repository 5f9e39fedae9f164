// Stand-in for the Unity engine: Object, the base of everything in a scene.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;
        internal static readonly Dictionary<GameObject, double> due = new Dictionary<GameObject, double>();

        static bool Dead(Object o) => (object)o == null || o.destroyed;
        public static bool operator ==(Object a, Object b) => Dead(a) ? Dead(b) : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => other is Object o ? this == o : other == null && Dead(this);
        public override int GetHashCode() => base.GetHashCode();

        // Destroys the object at the end of the frame in which it falls due; a later call never puts off an earlier one.
        public static void Destroy(GameObject obj, float seconds = 0)
        {
            if (obj == null) return;
            double when = Engine.Now + seconds;
            due[obj] = due.TryGetValue(obj, out double first) ? Math.Min(first, when) : when;
        }

        internal static void DestroyDue()
        {
            foreach (var obj in due.Where(d => d.Value <= Engine.Now + 1e-6).Select(d => d.Key).ToList())
                obj.Kill();
        }

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation, Transform parent)
        {
            var clone = original.Clone(parent);
            clone.transform.position = position;
            clone.transform.localRotation = rotation;
            return clone;
        }

        public static void DontDestroyOnLoad(GameObject obj) => obj.keep = true;
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeFieldAttribute : Attribute { }
}
