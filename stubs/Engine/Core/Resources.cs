// Stand-in for the Unity engine API: Resources (files under Assets/Resources) and the XML prefab loader.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using UnityEngine.Events;

namespace UnityEngine
{
    public static class Resources
    {
        static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();
        static readonly string[] exts = { ".prefab", ".xml", ".png", ".wav", ".txt", ".json", ".bytes" };

        internal static string DefaultRoot()
        {
            var env = Environment.GetEnvironmentVariable("KICK_RESOURCES");
            if (!string.IsNullOrEmpty(env)) return env;
            foreach (var start in new[] { Directory.GetCurrentDirectory(), AppContext.BaseDirectory })
                for (var d = new DirectoryInfo(start); d != null; d = d.Parent)
                    if (Directory.Exists(Path.Combine(d.FullName, "Assets", "Resources"))) return Path.Combine(d.FullName, "Assets", "Resources");
            return Path.Combine("Assets", "Resources");
        }

        /// <summary>Matches each path part case-insensitively (exact case first); the last part without extension.</summary>
        static string FindFile(string path)
        {
            var dir = EngineHost.ResourcesPath;
            var parts = path.Replace('\\', '/').Trim('/').Split('/');
            for (int i = 0; i < parts.Length - 1; i++)
            {
                if (!Directory.Exists(dir)) return null;
                var sub = Directory.GetDirectories(dir).OrderBy(d => Path.GetFileName(d) == parts[i] ? 0 : 1).FirstOrDefault(d => string.Equals(Path.GetFileName(d), parts[i], StringComparison.OrdinalIgnoreCase));
                if (sub == null) return null;
                dir = sub;
            }
            if (!Directory.Exists(dir)) return null;
            string last = parts[^1];
            return Directory.GetFiles(dir).Where(f => exts.Contains(Path.GetExtension(f).ToLowerInvariant()) && string.Equals(Path.GetFileNameWithoutExtension(f), last, StringComparison.OrdinalIgnoreCase))
                .OrderBy(f => Path.GetFileNameWithoutExtension(f) == last ? 0 : 1).ThenBy(f => Array.IndexOf(exts, Path.GetExtension(f).ToLowerInvariant())).FirstOrDefault();
        }

        static Object LoadFile(string file)
        {
            file = Path.GetFullPath(file);
            if (cache.TryGetValue(file, out var o)) return o;
            string name = Path.GetFileNameWithoutExtension(file);
            switch (Path.GetExtension(file).ToLowerInvariant())
            {
                case ".prefab": o = PrefabLoader.Load(file, name); break;
                // A .png loads as a Sprite that carries only the file name, and a .wav loads as an
                // AudioClip that carries only a name. No pixel or sample data is read, unlike
                // Unity, whose loaded assets hold the imported image and sound.
                case ".png": o = new Sprite { name = name }; break;
                case ".wav": o = new AudioClip { name = name }; break;
                default: o = new TextAsset(File.ReadAllBytes(file)) { name = name }; break;
            }
            return cache[file] = o;
        }

        static Object As(Object o, Type t)
        {
            if (o == null || t.IsInstanceOfType(o)) return o;
            if (o is GameObject g && typeof(Component).IsAssignableFrom(t)) return g.GetComponent(t);
            return null;
        }

        public static Object Load(string path) => Load(path, typeof(Object));
        public static T Load<T>(string path) where T : Object => (T)Load(path, typeof(T));
        public static Object Load(string path, Type type)
        {
            var file = FindFile(path);
            return file == null ? null : As(LoadFile(file), type);
        }

        /// <summary>Every asset of the type in the folder and its subfolders, ordered by path.</summary>
        public static T[] LoadAll<T>(string path) where T : Object => LoadAll(path, typeof(T)).Cast<T>().ToArray();
        public static Object[] LoadAll(string path, Type type)
        {
            var dir = Path.Combine(EngineHost.ResourcesPath, path.Trim('/'));
            if (!Directory.Exists(dir)) { var f = FindFile(path); return f == null ? new Object[0] : new[] { As(LoadFile(f), type) }.Where(x => x != null).ToArray(); }
            return Directory.GetFiles(dir, "*", SearchOption.AllDirectories).Where(f => exts.Contains(Path.GetExtension(f).ToLowerInvariant()))
                .OrderBy(f => f, StringComparer.Ordinal).Select(f => As(LoadFile(f), type)).Where(x => x != null).ToArray();
        }
    }

    /// <summary>Builds an inactive-in-world prefab asset from the XML prefab format (see the shared plan).</summary>
    internal static class PrefabLoader
    {
        static Dictionary<string, Type> types;

        internal static Type FindType(string name)
        {
            Type Lookup() => types.TryGetValue(name, out var t) ? t : null;
            if (types == null || Lookup() == null)
            {
                try { Assembly.Load("Assembly-CSharp"); } catch { }
                types = new Dictionary<string, Type>();
                foreach (var a in AppDomain.CurrentDomain.GetAssemblies())
                {
                    Type[] ts; try { ts = a.GetTypes(); } catch (ReflectionTypeLoadException e) { ts = e.Types.Where(x => x != null).ToArray(); }
                    foreach (var t in ts)
                        foreach (var key in new[] { t.Name, t.FullName })
                            if (key != null && (!types.TryGetValue(key, out var old) || !typeof(Component).IsAssignableFrom(old) && typeof(Component).IsAssignableFrom(t))) types[key] = t;
                }
            }
            return Lookup();
        }

        /// <summary>
        /// Unity loads prefabs from its own serialized asset data. This stub instead builds the
        /// object tree from an XML file: each child element is a component or a child object, and
        /// each attribute gives a member value. All values are applied only after the whole tree
        /// exists.
        /// </summary>
        internal static GameObject Load(string file, string name)
        {
            var sets = new List<(object target, string member, string value, GameObject ctx)>();
            GameObject Build(XElement e, Transform parent)
            {
                var g = new GameObject((string)e.Attribute("name") ?? name, true)
                {
                    activeSelfFlag = (string)e.Attribute("active") != "false",
                    tag = (string)e.Attribute("tag") ?? "Untagged",
                };
                if (parent != null) { g.transform.parentT = parent; parent.children.Add(g.transform); }
                var fromXml = new HashSet<Component>();
                foreach (var c in e.Elements())
                {
                    if (c.Name.LocalName == "GameObject") { Build(c, g.transform); continue; }
                    var t = FindType(c.Name.LocalName);
                    if (t == null || !typeof(Component).IsAssignableFrom(t)) { Debug.LogError($"Prefab {file}: unknown component {c.Name.LocalName}"); continue; }
                    var comp = t == typeof(RectTransform) ? g.AddComponent(t)
                        : g.comps.FirstOrDefault(x => x.GetType() == t && !fromXml.Contains(x)) ?? g.AddComponent(t);
                    fromXml.Add(comp);
                    foreach (var a in c.Attributes()) sets.Add((comp, a.Name.LocalName, a.Value, g));
                }
                return g;
            }
            var root = Build(XDocument.Load(file).Root, null);
            foreach (var (target, member, value, ctx) in sets)
            {
                try { SetMember(target, member, value, ctx); }
                catch (Exception ex) { Debug.LogError($"Prefab {file}: {target.GetType().Name}.{member}=\"{value}\": {ex.Message}"); }
            }
            return root;
        }

        /// <summary>
        /// Besides public and [SerializeField] fields, this also sets any property of that name,
        /// public or not, on the type or its bases. Unity's serializer fills fields only.
        /// </summary>
        static void SetMember(object target, string member, string value, GameObject ctx)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (var t = target.GetType(); t != null; t = t.BaseType)
            {
                var f = t.GetField(member, flags);
                if (f != null && (f.IsPublic || f.IsDefined(typeof(SerializeField))))
                {
                    if (typeof(UnityEventBase).IsAssignableFrom(f.FieldType))
                    {
                        var ev = (UnityEventBase)f.GetValue(target);
                        if (ev == null) f.SetValue(target, ev = (UnityEventBase)Activator.CreateInstance(f.FieldType, true));
                        AddCalls(ev, value, ctx);
                    }
                    else f.SetValue(target, Parse(value, f.FieldType, ctx));
                    return;
                }
                var p = t.GetProperty(member, flags);
                if (p != null && p.GetIndexParameters().Length == 0)
                {
                    if (typeof(UnityEventBase).IsAssignableFrom(p.PropertyType)) AddCalls((UnityEventBase)p.GetValue(target), value, ctx);
                    else p.SetValue(target, Parse(value, p.PropertyType, ctx));
                    return;
                }
            }
            throw new MissingMemberException("no such field or property");
        }

        /// <summary>Persistent calls "path|Type.Method[|arg]" joined by ';'.</summary>
        static void AddCalls(UnityEventBase ev, string value, GameObject ctx)
        {
            foreach (var call in value.Split(';', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries))
            {
                var parts = call.Split('|');
                var go = Resolve(ctx, parts[0])?.gameObject ?? throw new ArgumentException("no object at " + parts[0]);
                int dot = parts[1].LastIndexOf('.');
                string typeName = parts[1].Substring(0, dot), method = parts[1].Substring(dot + 1);
                Object target = typeName == "GameObject" ? go : go.comps.FirstOrDefault(c => c.GetType().Name == typeName || c.GetType().FullName == typeName)
                    ?? go.GetComponent(FindType(typeName) ?? typeof(void));
                if (target == null) throw new ArgumentException($"no {typeName} on {parts[0]}");
                ev.AddPersistent(target, method, parts.Length > 2 ? parts[2] : null);
            }
        }

        static Transform Resolve(GameObject ctx, string path) => ctx.transform.Find(path.Trim());

        static float[] Floats(string s) => s.Split(',').Select(x => float.Parse(x.Trim(), CultureInfo.InvariantCulture)).ToArray();

        static object Parse(string s, Type t, GameObject ctx)
        {
            if (t == typeof(string)) return s;
            if (t.IsEnum) return Enum.Parse(t, s, true);
            if (t == typeof(bool)) return s == "1" || bool.Parse(s);
            if (t.IsPrimitive || t == typeof(decimal)) return Convert.ChangeType(s, t, CultureInfo.InvariantCulture);
            if (t == typeof(Vector2)) { var v = Floats(s); return new Vector2(v[0], v[1]); }
            if (t == typeof(Vector3)) { var v = Floats(s); return new Vector3(v[0], v[1], v.Length > 2 ? v[2] : 0); }
            if (t == typeof(Quaternion)) { var v = Floats(s); return Quaternion.Euler(v[0], v[1], v.Length > 2 ? v[2] : 0); }
            if (t == typeof(Color)) { var v = Floats(s); return new Color(v[0], v[1], v[2], v.Length > 3 ? v[3] : 1); }
            var elem = t.IsArray ? t.GetElementType() : t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>) ? t.GetGenericArguments()[0] : null;
            if (elem != null)
            {
                var items = s.Split(';', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries).Select(x => Parse(x, elem, ctx)).ToList();
                var arr = Array.CreateInstance(elem, items.Count);
                for (int i = 0; i < items.Count; i++) arr.SetValue(items[i], i);
                return t.IsArray ? arr : Activator.CreateInstance(t, arr);
            }
            if (typeof(Object).IsAssignableFrom(t))
            {
                if (s == "" || s == "null") return null;
                bool res = s.StartsWith("res:");
                if (res || !(t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t)))
                    return Resources.Load(res ? s.Substring(4) : s, t) ?? throw new ArgumentException("no resource " + s);
                var tr = Resolve(ctx, s) ?? throw new ArgumentException("no object at " + s);
                return t == typeof(GameObject) ? tr.gameObject : (object)tr.GetComponent(t) ?? throw new ArgumentException($"no {t.Name} at {s}");
            }
            throw new NotSupportedException("cannot parse a " + t.Name);
        }
    }
}
