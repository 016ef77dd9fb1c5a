// Stand-in for the Unity engine API: Object, GameObject, Component and Behaviour.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        static int nextId;
        readonly int id = ++nextId;
        string objName = "";
        /// <summary>True once the object has really been destroyed (end of frame or immediately).</summary>
        internal bool dead;

        public virtual string name { get => objName; set => objName = value ?? ""; }
        public int GetInstanceID() => id;
        public override string ToString() => $"{name} ({GetType().FullName})";
        public override bool Equals(object o) => o is Object other ? this == other : o == null && dead;
        public override int GetHashCode() => id;
        public static implicit operator bool(Object o) => o is not null && !o.dead;
        public static bool operator ==(Object a, Object b)
        {
            bool an = a is null || a.dead, bn = b is null || b.dead;
            return an || bn ? an && bn : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);

        public static void Destroy(Object o, float t = 0f) { if (o) World.Destroy(o, t); }
        /// <summary>
        /// A non-root object marks its hierarchy's root as kept here; Unity accepts only root
        /// objects and warns otherwise.
        /// </summary>
        public static void DontDestroyOnLoad(Object o)
        {
            var go = o as GameObject ?? (o as Component)?.gameObject;
            if (go) go.transform.root.gameObject.kept = true;
        }

        public static T Instantiate<T>(T original) where T : Object => (T)Cloner.Clone(original, null, false, null);

        public static Object FindObjectOfType(Type t) => World.Find(t).FirstOrDefault();
        public static T[] FindObjectsOfType<T>() where T : Object => World.Find(typeof(T)).Cast<T>().ToArray();
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> comps = new List<Component>();
        internal bool activeSelfFlag = true, kept, asset;
        /// <summary>
        /// Any string is accepted as a tag here; Unity rejects tags that are not defined.
        /// </summary>
        public string tag = "Untagged";
        public int layer;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, false) { }
        internal GameObject(string name, bool asset)
        {
            this.name = name; this.asset = asset;
            var tr = new Transform(); tr.go = this; comps.Add(tr);
            if (!asset) World.Register(this);
        }

        public Transform transform => (Transform)comps[0];
        public GameObject gameObject => this;
        public bool activeSelf => activeSelfFlag;
        public bool activeInHierarchy => !dead && activeSelfFlag && (transform.parent is Transform p ? p.gameObject.activeInHierarchy : !asset);

        public void SetActive(bool value)
        {
            if (activeSelfFlag == value) return;
            bool was = activeInHierarchy;
            activeSelfFlag = value;
            if (activeInHierarchy != was) World.ActivationChanged(this, !was);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type t)
        {
            foreach (RequireComponent rc in t.GetCustomAttributes(typeof(RequireComponent), true))
                foreach (var req in new[] { rc.m_Type0, rc.m_Type1, rc.m_Type2 })
                    if (req != null && GetComponent(req) == null) AddComponent(req);
            if (t == typeof(Transform)) return transform;
            if (t == typeof(RectTransform)) return transform as RectTransform ?? Transform.MakeRect(this);
            var c = (Component)Activator.CreateInstance(t, true);
            c.go = this; comps.Add(c);
            if (c is MonoBehaviour mb && activeInHierarchy) World.Awaken(mb);
            return c;
        }

        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
        public Component GetComponent(Type t) => comps.FirstOrDefault(c => t.IsInstanceOfType(c) && !c.dead);
        public T[] GetComponents<T>() => comps.Where(c => c is T && !c.dead).Cast<T>().ToArray();
        public T GetComponentInChildren<T>(bool includeInactive = false) => GetComponentsInChildren<T>(includeInactive).FirstOrDefault();
        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var list = new List<T>();
            void Walk(GameObject g) { if (!includeInactive && !g.activeInHierarchy) return; list.AddRange(g.GetComponents<T>()); foreach (var ch in g.transform.children) Walk(ch.gameObject); }
            Walk(this);
            return list.ToArray();
        }
    }

    public class Component : Object
    {
        internal GameObject go;
        public GameObject gameObject => go;
        public Transform transform => go?.transform;
        public override string name { get => go?.name ?? base.name; set { if (go != null) go.name = value; } }
        /// <summary>
        /// This is a plain string comparison, so a tag that is not defined gives false; Unity
        /// reports such a tag as an error.
        /// </summary>
        public bool CompareTag(string t) => go.tag == t;
        public T GetComponent<T>() => go.GetComponent<T>();
        public Component GetComponent(Type t) => go.GetComponent(t);
        public T[] GetComponents<T>() => go.GetComponents<T>();
        public T GetComponentInChildren<T>(bool includeInactive = false) => go.GetComponentInChildren<T>(includeInactive);
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => go.GetComponentsInChildren<T>(includeInactive);
    }

    public class Behaviour : Component
    {
        internal bool enabledFlag = true;
        public bool enabled
        {
            get => enabledFlag;
            set
            {
                if (enabledFlag == value) return;
                enabledFlag = value;
                if (this is MonoBehaviour mb && go != null && go.activeInHierarchy && mb.awoken)
                    Messages.Call(mb, value ? "OnEnable" : "OnDisable");
            }
        }
        public bool isActiveAndEnabled => enabledFlag && go != null && go.activeInHierarchy;
    }

    /// <summary>Finds and calls messages by name on the most-derived type, any access level.</summary>
    internal static class Messages
    {
        static readonly Dictionary<(Type, string, bool), MethodInfo> cache = new Dictionary<(Type, string, bool), MethodInfo>();
        /// <summary>A method without parameters, or (withArg) preferably one with one parameter.</summary>
        internal static MethodInfo Find(Type type, string name, bool withArg = false)
        {
            if (cache.TryGetValue((type, name, withArg), out var m)) return m;
            for (var t = type; t != null && m == null; t = t.BaseType)
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                     .Where(x => x.Name == name && !x.ContainsGenericParameters && x.GetParameters().Length <= (withArg ? 1 : 0))
                     .OrderByDescending(x => x.GetParameters().Length).FirstOrDefault();
            return cache[(type, name, withArg)] = m;
        }
        /// <summary>Calls the method if present; exceptions are logged like the engine does.</summary>
        internal static bool Call(Object target, string name) => Call(target, name, null, false);
        internal static bool Call(Object target, string name, object arg, bool withArg = true)
        {
            var m = Find(target.GetType(), name, withArg);
            if (m == null) return false;
            try { m.Invoke(target, m.GetParameters().Length == 0 ? null : new[] { arg }); }
            catch (Exception e) { Debug.LogException(e is TargetInvocationException t && t.InnerException != null ? t.InnerException : e); }
            return true;
        }
    }
}
