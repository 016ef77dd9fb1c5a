// Stand-in for the Unity engine API: the world of live objects, the frame loop and the host API.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>What the host (the stand-in player) and tests drive the engine stand-in with.</summary>
    public static class EngineHost
    {
        public const float FrameTime = 1f / 30f;
        /// <summary>Builds the named scene; called by SceneManager.LoadScene at the end of the frame.</summary>
        public static Action<string> SceneBuilder;
        /// <summary>Every Debug.Log/LogWarning/LogError line, with its prefix.</summary>
        public static event Action<string> Logged;
        public static bool QuitRequested { get; internal set; }
        public static readonly List<string> OpenedUrls = new List<string>();
        static string resourcesPath, prefsPath;
        /// <summary>The Assets/Resources folder (default: KICK_RESOURCES, else searched upwards).</summary>
        public static string ResourcesPath { get => resourcesPath ??= Resources.DefaultRoot(); set => resourcesPath = value; }
        /// <summary>The PlayerPrefs file (default: KICK_PREFS, else PlayerPrefs.prefs); setting it reloads.</summary>
        public static string PrefsPath
        {
            get => prefsPath ??= Environment.GetEnvironmentVariable("KICK_PREFS") is string p && p != "" ? p : "PlayerPrefs.prefs";
            set { prefsPath = value; PlayerPrefs.Unload(); }
        }
        /// <summary>HTTP proxy for WWW (default: KICK_SERVER_PROXY; empty = no proxy).</summary>
        public static string ServerProxy { get; set; } = Environment.GetEnvironmentVariable("KICK_SERVER_PROXY");
        /// <summary>Reseeds UnityEngine.Random (default seed: KICK_SEED, else time based).</summary>
        public static int Seed { set => Random.InitState(value); }

        /// <summary>Advances the given time in frames of 1/30 s (the last one shorter if needed).</summary>
        public static void Step(float seconds)
        {
            while (seconds > 1e-5f) { float dt = Math.Min(FrameTime, seconds); World.Frame(dt); seconds -= dt; }
        }
        /// <summary>Queues a press at a screen position (pixels, origin bottom-left) for the next frame.</summary>
        public static void Tap(Vector2 screen) => Input.taps.Enqueue(screen);
        /// <summary>Sends OnApplicationQuit to every behaviour and saves PlayerPrefs.</summary>
        public static void Quit()
        {
            foreach (var mb in World.Behaviours().Where(b => b.awoken)) Messages.Call(mb, "OnApplicationQuit");
            PlayerPrefs.Save();
        }
        /// <summary>A fresh world: destroys every object now (kept ones too), resets time and input.</summary>
        public static void Reset() => World.Reset();
        /// <summary>The live root objects (scene and kept), in creation order.</summary>
        public static GameObject[] Roots() => World.Roots().ToArray();
        internal static void Log(string line) => Logged?.Invoke(line);
    }

    internal static class World
    {
        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Object> destroyQueue = new List<Object>();
        static readonly List<(Object obj, float due)> timedDestroys = new List<(Object, float)>();
        static readonly HashSet<(Collider2D, Collider2D)> overlaps = new HashSet<(Collider2D, Collider2D)>();
        internal static string pendingScene;

        internal static void Register(GameObject g) => objects.Add(g);
        internal static IEnumerable<GameObject> Roots() => objects.Where(g => g.transform.parentT == null).ToList();
        internal static List<MonoBehaviour> Behaviours() => objects.SelectMany(g => g.comps.OfType<MonoBehaviour>()).ToList();
        internal static IEnumerable<Object> Find(Type t) => objects.Where(g => g.activeInHierarchy)
            .SelectMany(g => t == typeof(GameObject) ? new Object[] { g } : g.comps.Where(t.IsInstanceOfType).Cast<Object>()).ToList();

        internal static void Awaken(MonoBehaviour mb)
        {
            if (mb.awoken) return;
            mb.awoken = true;
            Messages.Call(mb, "Awake");
            if (mb.enabledFlag && mb.gameObject.activeInHierarchy && !mb.dead) Messages.Call(mb, "OnEnable");
        }

        /// <summary>Sends Awake/OnEnable or OnDisable through a subtree whose activeInHierarchy changed.</summary>
        internal static void ActivationChanged(GameObject root, bool active)
        {
            var list = new List<MonoBehaviour>();
            void Walk(GameObject g) { if (g != root && !g.activeSelfFlag) return; list.AddRange(g.comps.OfType<MonoBehaviour>()); foreach (var c in g.transform.children.ToList()) Walk(c.gameObject); }
            Walk(root);
            foreach (var mb in list)
            {
                if (mb.dead) continue;
                if (active) { if (!mb.awoken) Awaken(mb); else if (mb.enabledFlag) Messages.Call(mb, "OnEnable"); }
                else { if (mb.awoken && mb.enabledFlag) Messages.Call(mb, "OnDisable"); Scheduler.Forget(mb); }
            }
        }

        internal static void Destroy(Object o, float t)
        {
            if (t > 0) timedDestroys.Add((o, Time.time + t));
            else if (!destroyQueue.Contains(o)) destroyQueue.Add(o);
        }

        internal static void DestroyNow(Object o)
        {
            if (o.dead) return;
            if (o is GameObject g)
            {
                if (g.asset) { Debug.LogError("Destroying assets is not permitted to avoid data loss."); return; }
                if (g.activeInHierarchy) ActivationChanged(g, false);
                var all = new List<GameObject>();
                void Walk(GameObject x) { all.Add(x); foreach (var c in x.transform.children) Walk(c.gameObject); }
                Walk(g);
                foreach (var mb in all.SelectMany(x => x.comps.OfType<MonoBehaviour>()).ToList())
                    if (mb.awoken) Messages.Call(mb, "OnDestroy");
                g.transform.parentT?.children.Remove(g.transform);
                g.transform.parentT = null;
                foreach (var x in all) { foreach (var c in x.comps) { c.dead = true; if (c is MonoBehaviour m) Scheduler.Forget(m); } x.dead = true; objects.Remove(x); }
            }
            else if (o is Component c)
            {
                if (c is Transform) { Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead."); return; }
                if (c is MonoBehaviour mb && mb.awoken)
                {
                    if (mb.enabledFlag && mb.gameObject.activeInHierarchy) Messages.Call(mb, "OnDisable");
                    Messages.Call(mb, "OnDestroy");
                    Scheduler.Forget(mb);
                }
                c.gameObject.comps.Remove(c);
                c.dead = true;
            }
            else o.dead = true;
        }

        internal static void Frame(float dt)
        {
            Time.Advance(dt);
            Input.NextFrame();
            foreach (var mb in Behaviours().Where(b => !b.started && b.awoken && b.isActiveAndEnabled))
            {
                if (mb.started || mb.dead || !mb.isActiveAndEnabled) continue;
                mb.started = true;
                var m = Messages.Find(mb.GetType(), "Start");
                if (m != null && typeof(System.Collections.IEnumerator).IsAssignableFrom(m.ReturnType))
                    mb.StartCoroutine((System.Collections.IEnumerator)m.Invoke(mb, null));
                else Messages.Call(mb, "Start");
            }
            // Only Update and LateUpdate are broadcast each frame; this stub never sends
            // FixedUpdate, which Unity calls on its fixed physics timestep.
            Broadcast("Update");
            Scheduler.RunCoroutines(false);
            Scheduler.RunInvokes();
            // Overlaps are checked once per frame here, after Update, coroutines and invokes,
            // whereas Unity raises trigger messages in its physics step, before Update.
            Triggers();
            Broadcast("LateUpdate");
            Scheduler.RunCoroutines(true);
            foreach (var td in timedDestroys.Where(x => x.due <= Time.time).ToList()) { timedDestroys.Remove(td); Destroy(td.obj, 0); }
            while (destroyQueue.Count > 0) { var o = destroyQueue[0]; destroyQueue.RemoveAt(0); DestroyNow(o); }
            if (pendingScene != null)
            {
                var scene = pendingScene; pendingScene = null;
                foreach (var r in Roots().Where(r => !r.kept)) DestroyNow(r);
                SceneManagement.SceneManager.active = scene;
                if (EngineHost.SceneBuilder != null) EngineHost.SceneBuilder(scene);
                else Debug.LogError($"Scene '{scene}' couldn't be loaded: no scene builder.");
            }
        }

        static void Broadcast(string message)
        {
            foreach (var mb in Behaviours())
                if (mb.started && !mb.dead && mb.isActiveAndEnabled) Messages.Call(mb, message);
        }

        /// <summary>Raises OnTriggerEnter2D once when two enabled colliders (one a trigger) start overlapping.</summary>
        static void Triggers()
        {
            var cols = objects.Where(g => g.activeInHierarchy).SelectMany(g => g.comps.OfType<Collider2D>()).Where(c => c.enabledFlag).ToList();
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < cols.Count; i++)
                for (int j = i + 1; j < cols.Count; j++)
                {
                    Collider2D a = cols[i], b = cols[j];
                    if (a.GetInstanceID() > b.GetInstanceID()) (a, b) = (b, a);
                    // No Rigidbody2D is needed here, unlike Unity, where two colliders raise
                    // trigger messages only when at least one of them has a Rigidbody2D; Unity
                    // also sends OnTriggerStay2D and OnTriggerExit2D, which are never sent here.
                    if (a.gameObject == b.gameObject || !(a.isTrigger || b.isTrigger) || !Collider2D.Overlap(a, b)) continue;
                    now.Add((a, b));
                    if (overlaps.Contains((a, b))) continue;
                    foreach (var mb in a.gameObject.comps.OfType<MonoBehaviour>().ToList()) if (a.gameObject.activeInHierarchy && b) Messages.Call(mb, "OnTriggerEnter2D", b);
                    foreach (var mb in b.gameObject.comps.OfType<MonoBehaviour>().ToList()) if (b.gameObject.activeInHierarchy && a) Messages.Call(mb, "OnTriggerEnter2D", a);
                }
            overlaps.Clear(); overlaps.UnionWith(now);
        }

        internal static void Reset()
        {
            for (int i = 0; i < 5 && objects.Count > 0; i++) foreach (var r in Roots()) DestroyNow(r);
            objects.Clear(); destroyQueue.Clear(); timedDestroys.Clear(); overlaps.Clear();
            Scheduler.Clear();
            pendingScene = null;
            EngineHost.QuitRequested = false;
            EngineHost.OpenedUrls.Clear();
            Time.Reset();
            Input.Reset();
        }
    }
}
