// Stand-in for the Unity engine API: Instantiate as a deep copy of an object hierarchy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine
{
    internal static class Cloner
    {
        const BindingFlags All = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        /// <summary>Copies the hierarchy; references into it point at the copy; then Awake/OnEnable if active.</summary>
        internal static Object Clone(Object original, Transform parent, bool worldStays, (Vector3 pos, Quaternion rot)? at)
        {
            if (!original) throw new ArgumentException("The Object you want to instantiate is null.");
            var src = original as GameObject ?? (original as Component)?.gameObject;
            // Other objects are copied field by field, so the copy shares the original's lists and
            // nested objects and keeps its name; Unity deep-copies serialized data and appends
            // "(Clone)" to the name.
            if (src == null) return (Object)typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(original, null);

            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            var pairs = new List<(Component from, Component to)>();
            var made = new List<GameObject>();
            GameObject Copy(GameObject s, Transform p)
            {
                var g = new GameObject(s.name, true) { activeSelfFlag = s.activeSelfFlag, tag = s.tag, layer = s.layer };
                made.Add(g); map[s] = g;
                var t = s.transform is RectTransform ? Transform.MakeRect(g) : g.transform;
                t.CopyLocal(s.transform); pairs.Add((s.transform, t)); map[s.transform] = t;
                if (p != null) { t.parentT = p; p.children.Add(t); }
                foreach (var c in s.comps.Skip(1))
                {
                    var n = (Component)Activator.CreateInstance(c.GetType(), true);
                    n.go = g; g.comps.Add(n); map[c] = n; pairs.Add((c, n));
                }
                foreach (var ch in s.transform.children) Copy(ch.gameObject, t);
                return g;
            }
            var root = Copy(src, null);
            foreach (var (from, to) in pairs)
            {
                if (from is Behaviour b) ((Behaviour)to).enabledFlag = b.enabledFlag;
                // Every instance field is copied, including private fields that are not
                // serialized; Unity copies only serialized fields and leaves the others at their
                // initial values.
                for (var t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(Transform); t = t.BaseType)
                    foreach (var f in t.GetFields(All)) f.SetValue(to, CopyValue(f.GetValue(from), map));
            }

            root.name = src.name + "(Clone)";
            var rt = root.transform;
            Vector3 pos = at?.pos ?? src.transform.position; Quaternion rot = at?.rot ?? src.transform.rotation;
            if (parent != null && !parent.dead) { rt.parentT = parent; parent.children.Add(rt); }
            if (at != null || parent == null || worldStays) { rt.position = pos; rt.rotation = rot; }
            if (parent != null && worldStays) { Vector3 ls = src.transform.lossyScale, ps = parent.lossyScale; rt.localScale = new Vector3(ls.x / ps.x, ls.y / ps.y, ls.z / ps.z); }
            foreach (var g in made) { g.asset = false; World.Register(g); }
            if (root.activeInHierarchy) World.ActivationChanged(root, true);
            return original is GameObject ? root : (Object)map[original];
        }

        /// <summary>Objects inside the copy are remapped; events, lists, arrays, dictionaries and [Serializable] classes are copied.</summary>
        static object CopyValue(object v, Dictionary<object, object> map)
        {
            if (v == null || v is string || v.GetType().IsValueType || v is Delegate) return v;
            if (map.TryGetValue(v, out var m)) return m;
            if (v is Object) return v;
            if (v is UnityEventBase ev) return map[v] = ev.CloneFor(o => o != null && map.TryGetValue(o, out var r) ? (Object)r : o);
            var type = v.GetType();
            if (v is Array a)
            {
                var na = Array.CreateInstance(type.GetElementType(), a.Length); map[v] = na;
                for (int i = 0; i < a.Length; i++) na.SetValue(CopyValue(a.GetValue(i), map), i);
                return na;
            }
            // Dictionaries are copied here too, although Unity does not serialize them, so in
            // Unity the clone would not get their contents.
            if (type.IsGenericType && (v is IList || v is IDictionary) && type.GetConstructor(Type.EmptyTypes) != null)
            {
                var n = Activator.CreateInstance(type); map[v] = n;
                if (v is IList l) foreach (var x in l) ((IList)n).Add(CopyValue(x, map));
                else foreach (DictionaryEntry e in (IDictionary)v) ((IDictionary)n)[e.Key] = CopyValue(e.Value, map);
                return n;
            }
            if (type.IsDefined(typeof(SerializableAttribute), false) && !(type.Namespace ?? "").StartsWith("System"))
            {
                var n = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(v, null); map[v] = n;
                for (var t = type; t != null && t != typeof(object); t = t.BaseType)
                    foreach (var f in t.GetFields(All)) f.SetValue(n, CopyValue(f.GetValue(v), map));
                return n;
            }
            return v;
        }
    }
}
