// Stand-in for the Unity engine API: the coroutine and Invoke scheduler behind MonoBehaviour.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    internal static class Scheduler
    {
        internal sealed class Timer { public MonoBehaviour owner; public string method; public float due, rate; }
        internal static readonly List<Coroutine> running = new List<Coroutine>();
        internal static readonly List<Timer> invokes = new List<Timer>();
        static bool endOfFramePhase;

        internal static Coroutine Start(MonoBehaviour mb, IEnumerator e, string method)
        {
            if (e == null) return null;
            if (!mb.gameObject.activeInHierarchy)
            {
                Debug.LogWarning($"Coroutine couldn't be started because the the game object '{mb.name}' is inactive!");
                return null;
            }
            var co = new Coroutine { owner = mb, root = e, method = method };
            co.stack.Push(e);
            running.Add(co);
            Advance(co);
            return co;
        }

        internal static void Stop(MonoBehaviour mb, Func<Coroutine, bool> match)
        {
            foreach (var c in running.Where(c => c.owner == (object)mb && match(c)).ToList()) { c.done = true; running.Remove(c); }
        }

        /// <summary>Runs the coroutine until its next yield (nested enumerators run inline).</summary>
        static void Advance(Coroutine co)
        {
            while (!co.done)
            {
                var top = co.stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); Finish(co); return; }
                if (co.done) return;
                if (!more)
                {
                    co.stack.Pop();
                    if (co.stack.Count == 0) { Finish(co); return; }
                    continue;
                }
                var cur = top.Current;
                if (cur is IEnumerator nested) { co.stack.Push(nested); continue; }
                co.wait = cur; co.yieldFrame = Time.frameCount;
                if (cur is WaitForSeconds w) co.until = Time.time + w.seconds;
                return;
            }
        }

        static void Finish(Coroutine co) { co.done = true; running.Remove(co); }

        /// <summary>
        /// Only WaitForEndOfFrame, WaitForSeconds and another Coroutine are told apart here. Any
        /// other yielded object, null included, resumes after one frame, whereas Unity treats
        /// WaitForFixedUpdate as a wait for the next physics step.
        /// </summary>
        static bool Ready(Coroutine co) => co.wait switch
        {
            WaitForEndOfFrame _ => endOfFramePhase,
            WaitForSeconds _ => Time.time >= co.until && Time.frameCount > co.yieldFrame,
            Coroutine other => other.done,
            _ => !endOfFramePhase && Time.frameCount > co.yieldFrame,
        };

        /// <summary>Resumes the coroutines whose wait is over (after Update, or at the end of the frame).</summary>
        internal static void RunCoroutines(bool endOfFrame)
        {
            endOfFramePhase = endOfFrame;
            foreach (var co in running.ToList())
                if (!co.done && (!endOfFrame || co.wait is WaitForEndOfFrame) && Ready(co)) Advance(co);
            endOfFramePhase = false;
        }

        internal static void AddInvoke(MonoBehaviour mb, string method, float time, float rate)
        {
            if (Messages.Find(mb.GetType(), method) == null)
                Debug.LogError($"Trying to Invoke method: {mb.GetType().Name}.{method} couldn't be called.");
            else invokes.Add(new Timer { owner = mb, method = method, due = Time.time + time, rate = rate });
        }

        internal static void CancelInvoke(MonoBehaviour mb, string method) =>
            invokes.RemoveAll(i => i.owner == (object)mb && (method == null || i.method == method));

        internal static void RunInvokes()
        {
            foreach (var t in invokes.OrderBy(i => i.due).ToList())
            {
                if (!invokes.Contains(t) || t.due > Time.time) continue;
                if (t.rate > 0) t.due += t.rate; else invokes.Remove(t);
                if (t.owner) Messages.Call(t.owner, t.method);
            }
        }

        /// <summary>Coroutines and pending Invokes end with their behaviour's object (deactivated or destroyed).</summary>
        internal static void Forget(MonoBehaviour mb)
        {
            Stop(mb, c => true);
            CancelInvoke(mb, null);
        }

        internal static void Clear() { foreach (var c in running) c.done = true; running.Clear(); invokes.Clear(); }
    }
}
