// Stand-in for Unity's UnityEngine.Events (UnityEvent, UnityAction): listeners are kept and invoked (not Unity's code).
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);
    public delegate void UnityAction<T0, T1, T2>(T0 arg0, T1 arg1, T2 arg2);
    public delegate void UnityAction<T0, T1, T2, T3>(T0 arg0, T1 arg1, T2 arg2, T3 arg3);

    [Serializable]
    public abstract class UnityEventBase
    {
        [Serializable] internal class PersistentCall { public Object target; public string methodName; }
        // runtime listeners are kept in a collection that Instantiate does not copy (as in Unity); persistent calls are copied
        internal readonly LinkedList<Delegate> __calls = new LinkedList<Delegate>();
        internal readonly List<PersistentCall> __persistent = new List<PersistentCall>();
        internal void Add(Delegate d) { if (d != null) __calls.AddLast(d); }
        public void RemoveAllListeners() { __calls.Clear(); }
        // host helper: a listener the scene would have set in the inspector (target.method)
        protected void InvokeAll(object[] args)
        {
            foreach (var p in __persistent.ToArray())
            {
                if (p.target == null) continue;
                var m = FindMethod(p.target.GetType(), p.methodName, args.Length);
                if (m != null) m.Invoke(p.target, m.GetParameters().Length == 0 ? null : args);
            }
            foreach (var d in new List<Delegate>(__calls)) Call(d, args);
        }
        static MethodInfo FindMethod(Type t, string name, int argc)
        {
            for (; t != null; t = t.BaseType)
                foreach (var m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == name && (m.GetParameters().Length == argc || m.GetParameters().Length == 0)) return m;
            return null;
        }
        static void Call(Delegate d, object[] args)
        {
            var a0 = d as UnityAction; if (a0 != null) { a0(); return; }
            d.DynamicInvoke(args);
        }
    }

    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        /// <summary>
        /// Only AddListener is offered here, and this stub has no RemoveListener, unlike Unity's
        /// UnityEvent; a single runtime listener can only be dropped by RemoveAllListeners, which
        /// clears them all.
        /// </summary>
        public void AddListener(UnityAction call) { Add(call); }
        public void Invoke()
        {
            if (__persistent.Count > 0) { InvokeAll(new object[0]); return; }
            foreach (var d in new List<Delegate>(__calls)) ((UnityAction)d)();
        }
    }

    [Serializable]
    public class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call) { Add(call); }
        public void Invoke(T0 arg0)
        {
            if (__persistent.Count > 0) { InvokeAll(new object[] { arg0 }); return; }
            foreach (var d in new List<Delegate>(__calls)) ((UnityAction<T0>)d)(arg0);
        }
    }

    [Serializable]
    public class UnityEvent<T0, T1> : UnityEventBase
    {
        /// <summary>
        /// Unity's two-, three- and four-argument UnityEvent classes have AddListener, but these
        /// stub classes have none.
        /// </summary>
        public void Invoke(T0 arg0, T1 arg1)
        {
            if (__persistent.Count > 0) { InvokeAll(new object[] { arg0, arg1 }); return; }
            foreach (var d in new List<Delegate>(__calls)) ((UnityAction<T0, T1>)d)(arg0, arg1);
        }
    }

    [Serializable]
    public class UnityEvent<T0, T1, T2> : UnityEventBase
    {
        public void Invoke(T0 arg0, T1 arg1, T2 arg2)
        {
            if (__persistent.Count > 0) { InvokeAll(new object[] { arg0, arg1, arg2 }); return; }
            foreach (var d in new List<Delegate>(__calls)) ((UnityAction<T0, T1, T2>)d)(arg0, arg1, arg2);
        }
    }

    [Serializable]
    public class UnityEvent<T0, T1, T2, T3> : UnityEventBase
    {
        public void Invoke(T0 arg0, T1 arg1, T2 arg2, T3 arg3)
        {
            if (__persistent.Count > 0) { InvokeAll(new object[] { arg0, arg1, arg2, arg3 }); return; }
            foreach (var d in new List<Delegate>(__calls)) ((UnityAction<T0, T1, T2, T3>)d)(arg0, arg1, arg2, arg3);
        }
    }
}
