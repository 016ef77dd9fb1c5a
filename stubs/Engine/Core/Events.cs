// Stand-in for the Unity engine API: UnityEvent with runtime listeners and persistent (prefab) calls.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    /// <summary>A call set up in a prefab: a method on a component (or object), with an optional fixed argument.</summary>
    internal sealed class PersistentCall
    {
        public Object target;
        public string method, arg;

        public void Invoke(object[] dynamicArgs)
        {
            if (!target) return;
            var methods = target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Where(m => m.Name == method).ToList();
            MethodInfo mi; object[] args;
            // A method is picked by name and parameter count only, without checking parameter
            // types; Unity also matches the stored argument type.
            if (arg != null && (mi = methods.FirstOrDefault(m => m.GetParameters().Length == 1)) != null)
                args = new[] { Convert(arg, mi.GetParameters()[0].ParameterType) };
            else if (dynamicArgs.Length > 0 && (mi = methods.FirstOrDefault(m => m.GetParameters().Length == dynamicArgs.Length)) != null)
                args = dynamicArgs;
            else if ((mi = methods.FirstOrDefault(m => m.GetParameters().Length == 0)) != null)
                args = null;
            else { Debug.LogError($"Persistent call {target.GetType().Name}.{method} not found."); return; }
            try { mi.Invoke(target, args); }
            catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException ?? e).Throw(); }
        }

        static object Convert(string s, Type t) =>
            t == typeof(string) ? s : t.IsEnum ? Enum.Parse(t, s, true) : System.Convert.ChangeType(s, t, CultureInfo.InvariantCulture);
    }

    public abstract class UnityEventBase
    {
        internal List<PersistentCall> persistent = new List<PersistentCall>();
        internal void AddPersistent(Object target, string method, string arg) => persistent.Add(new PersistentCall { target = target, method = method, arg = arg });

        /// <summary>A copy with the persistent calls only (runtime listeners are not copied), targets remapped.</summary>
        internal UnityEventBase CloneFor(Func<Object, Object> remap)
        {
            var copy = (UnityEventBase)Activator.CreateInstance(GetType(), true);
            copy.persistent = persistent.Select(p => new PersistentCall { target = remap(p.target), method = p.method, arg = p.arg }).ToList();
            return copy;
        }

        protected void InvokePersistent(params object[] args) { foreach (var p in persistent.ToList()) p.Invoke(args); }
    }

    public class UnityEvent : UnityEventBase
    {
        readonly List<UnityAction> calls = new List<UnityAction>();
        public void AddListener(UnityAction call) => calls.Add(call);
        public void Invoke()
        {
            InvokePersistent();
            foreach (var c in calls.ToList()) c();
        }
    }

    public class UnityEvent<T0> : UnityEventBase
    {
        readonly List<UnityAction<T0>> calls = new List<UnityAction<T0>>();
        public void AddListener(UnityAction<T0> call) => calls.Add(call);
        public void Invoke(T0 arg0)
        {
            InvokePersistent(arg0);
            foreach (var c in calls.ToList()) c(arg0);
        }
    }
}
