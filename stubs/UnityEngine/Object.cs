// Stand-in for UnityEngine.Object: names, Instantiate (clones a hierarchy, "(Clone)"), Destroy with Unity's null semantics.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{

    public class Object
    {
        static int nextId = 1;
        readonly int id = nextId++;
        string objectName = "";
        internal bool destroyed;

        public virtual string name { get => objectName; set => objectName = value; }
        /// <summary>
        /// The type name is the short one, as in "Player (GameObject)"; Unity's ToString gives the
        /// full name, as in "Player (UnityEngine.GameObject)".
        /// </summary>
        public override string ToString() => name + " (" + GetType().Name + ")";

        static bool IsNull(Object o) => ReferenceEquals(o, null) || o.destroyed;
        public static implicit operator bool(Object o) => !IsNull(o);
        public static bool operator ==(Object a, Object b)
        {
            bool an = IsNull(a), bn = IsNull(b);
            if (an || bn) return an && bn;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => o is Object other ? this == other : o == null && IsNull(this);
        public override int GetHashCode() => id;

        public static void Destroy(Object obj) => Destroy(obj, 0f);
        public static void Destroy(Object obj, float t)
        {
            if (obj) Engine.ScheduleDestroy(obj, t);
        }

        public static T Instantiate<T>(T original) where T : Object => (T)Cloner.Clone(original, null);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            var clone = (T)Cloner.Clone(original, null, false);
            var t = Cloner.TransformOf(clone);
            if (t != null) { t.position = position; t.rotation = rotation; }
            Cloner.Wake(clone);
            return clone;
        }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object
        {
            var clone = (T)Cloner.Clone(original, parent, false);
            var t = Cloner.TransformOf(clone);
            if (t != null) { t.position = position; t.rotation = rotation; }
            Cloner.Wake(clone);
            return clone;
        }

        public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();
        public static T[] FindObjectsOfType<T>() where T : Object => FindObjectsOfType(typeof(T)).Cast<T>().ToArray();
        public static Object[] FindObjectsOfType(Type type)
        {
            var found = new List<Object>();
            foreach (var go in Engine.AllObjects())
                if (go.activeInHierarchy)
                {
                    if (type.IsInstanceOfType(go)) found.Add(go);
                    foreach (var c in go.components)
                        if (type.IsInstanceOfType(c) && (!(c is Behaviour b) || b.enabled)) found.Add(c);
                }
            return found.ToArray();
        }
    }

    /// Clones a GameObject hierarchy with its components and their field values, pointing references
    /// inside the hierarchy at the copies, as Unity's Instantiate does.
    static class Cloner
    {
        internal static Transform TransformOf(Object o) => o is GameObject g ? g.transform : o is Component c ? c.transform : null;

        internal static Object Clone(Object original, Transform parent, bool wake = true)
        {
            GameObject source = original as GameObject ?? (original as Component)?.gameObject;
            if (source == null)
            {
                var copy = (Object)Activator.CreateInstance(original.GetType(), true);
                CopyFields(original, copy, original.GetType(), typeof(Object), new Dictionary<Object, Object>());
                copy.name = original.name + "(Clone)";
                return copy;
            }
            var map = new Dictionary<Object, Object>();
            var root = CopyObject(source, map);
            root.name = source.name + "(Clone)";
            foreach (var pair in map.ToList())
                if (pair.Key is Component c && !(c is Transform))
                    CopyFields(c, pair.Value, c.GetType(), StopType(c), map);
            if (parent != null) root.transform.SetParent(parent, false);
            else { root.transform.localPosition = source.transform.position; root.transform.localRotation = source.transform.rotation; }
            var result = original is GameObject ? (Object)root : map[original];
            if (wake) Wake(result);
            return result;
        }

        internal static void Wake(Object clone)
        {
            var go = clone as GameObject ?? (clone as Component)?.gameObject;
            if (go != null) Engine.Activate(go);
        }

        static Type StopType(Component c) => c is MonoBehaviour ? typeof(MonoBehaviour) : c is Behaviour ? typeof(Behaviour) : typeof(Component);

        static GameObject CopyObject(GameObject source, Dictionary<Object, Object> map)
        {
            var go = new GameObject(source.name, false);
            go.tag = source.tag; go.layer = source.layer;
            go.SetActiveQuiet(source.activeSelf);
            map[source] = go; map[source.transform] = go.transform;
            go.transform.localPosition = source.transform.localPosition;
            go.transform.localRotation = source.transform.localRotation;
            go.transform.localScale = source.transform.localScale;
            foreach (var c in source.components)
            {
                if (c is Transform) continue;
                var copy = go.AddComponentQuiet(c.GetType());
                if (c is Behaviour b) ((Behaviour)copy).SetEnabledQuiet(b.enabled);
                map[c] = copy;
            }
            foreach (Transform child in source.transform)
                CopyObject(child.gameObject, map).transform.SetParent(go.transform, false);
            return go;
        }

        /// <summary>
        /// Every instance field is copied here, private and non-serialized ones too, and reference
        /// values other than Objects, arrays and List&lt;T&gt;, such as dictionaries or class
        /// instances, are shared with the original; Unity's Instantiate copies only serialized
        /// fields, leaving the rest at their defaults, and gives the clone its own copies of
        /// serializable class values.
        /// </summary>
        static void CopyFields(object from, object to, Type type, Type stop, Dictionary<Object, Object> map)
        {
            for (var t = type; t != null && t != stop && t != typeof(object); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    f.SetValue(to, CopyValue(f.GetValue(from), map));
        }

        static object CopyValue(object v, Dictionary<Object, Object> map)
        {
            if (v is Object o) return map.TryGetValue(o, out var m) ? m : o;
            if (v is Array a)
            {
                var copy = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) copy.SetValue(CopyValue(a.GetValue(i), map), i);
                return copy;
            }
            if (v is IList list && v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>))
            {
                var copy = (IList)Activator.CreateInstance(v.GetType());
                foreach (var item in list) copy.Add(CopyValue(item, map));
                return copy;
            }
            return v;
        }
    }
}
