// Stand-in for Unity's Addressables (UnityEngine.AddressableAssets, UnityEngine.ResourceManagement): assets come from a registry the host fills, handles complete at once (not Unity's code).
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.ResourceManagement.AsyncOperations;

namespace UnityEngine.ResourceManagement.AsyncOperations
{
    /// <summary>
    /// Assets come from a static registry filled through Register. Every load or instantiate call
    /// finishes inside the call and returns a handle that is already Succeeded or Failed.
    /// </summary>
    public enum AsyncOperationStatus { None = 0, Succeeded = 1, Failed = 2 }

    internal class AsyncOp
    {
        public object result;
        public AsyncOperationStatus status;
        public Exception exception;
        public bool released;
        public string debugName = "";
    }

    public struct AsyncOperationHandle
    {
        internal AsyncOp op;
        internal AsyncOperationHandle(AsyncOp op) { this.op = op; }
        public AsyncOperationStatus Status { get { return op != null ? op.status : AsyncOperationStatus.None; } }
        public object Result { get { return op != null ? op.result : null; } }
        public System.Threading.Tasks.Task<object> Task { get { return System.Threading.Tasks.Task.FromResult(Result); } }
    }

    public struct AsyncOperationHandle<TObject>
    {
        internal AsyncOp op;
        internal AsyncOperationHandle(AsyncOp op) { this.op = op; }
        public bool IsValid() { return op != null && !op.released; }
        public AsyncOperationStatus Status { get { return op != null ? op.status : AsyncOperationStatus.None; } }
        public TObject Result { get { return op != null && op.result is TObject t ? t : default(TObject); } }
        public System.Threading.Tasks.Task<TObject> Task { get { return System.Threading.Tasks.Task.FromResult(Result); } }
        // the operation is already done: a handler added is called at once, as Addressables does for a finished operation
        public event Action<AsyncOperationHandle<TObject>> Completed { add { if (value != null) value(this); } remove { } }
        public static implicit operator AsyncOperationHandle(AsyncOperationHandle<TObject> h) { return new AsyncOperationHandle(h.op); }
    }
}

namespace UnityEngine.AddressableAssets
{
    public interface IKeyEvaluator { object RuntimeKey { get; } }

    [Serializable]
    public class AssetLabelReference : IKeyEvaluator
    {
        public string m_LabelString = "";
        public AssetLabelReference() { }
        public AssetLabelReference(string label) { m_LabelString = label; }
        public string labelString { get { return m_LabelString; } set { m_LabelString = value ?? ""; } }
        public virtual object RuntimeKey { get { return labelString; } }
        public override string ToString() { return labelString; }
    }

    public enum MergeMode { None = 0, UseFirst = 0, Union = 1, Intersection = 2 }

    public static class Addressables
    {
        class Entry { public string key; public Object asset; public HashSet<string> labels = new HashSet<string>(); }
        static readonly List<Entry> registry = new List<Entry>();
        static readonly HashSet<Object> instances = new HashSet<Object>();
        public static readonly List<string> __log = new List<string>();

        // ---- host API: the registry ----
        public static void Register(string key, Object asset, params string[] labels)
        {
            if (asset == null) throw new ArgumentNullException("asset");
            var e = registry.Find(x => x.key == key && ReferenceEquals(x.asset, asset));
            if (e == null) { e = new Entry { key = key ?? asset.name, asset = asset }; registry.Add(e); }
            if (labels != null) foreach (var l in labels) if (!string.IsNullOrEmpty(l)) e.labels.Add(l);
        }
        public static void RegisterLabel(string label, params Object[] assets) { foreach (var a in assets) Register(a.name, a, label); }
        public static void ClearRegistry() { registry.Clear(); instances.Clear(); __log.Clear(); }

        static string KeyOf(object key)
        {
            if (key == null) return null;
            var ev = key as IKeyEvaluator; if (ev != null) return ev.RuntimeKey as string;
            return key.ToString();
        }
        static IEnumerable<Entry> Match(string key)
        {
            if (key == null) yield break;
            foreach (var e in registry) if (e.asset != null && (e.key == key || e.labels.Contains(key))) yield return e;
        }
        static AsyncOp Done(object result, bool ok, string name)
        {
            // A failed operation carries an InvalidOperationException here, where Addressables
            // reports an InvalidKeyException for an unknown key.
            return new AsyncOp { result = result, status = ok ? AsyncOperationStatus.Succeeded : AsyncOperationStatus.Failed, debugName = name ?? "", exception = ok ? null : new InvalidOperationException("No asset registered for key '" + name + "'") };
        }
        static List<T> Find<T>(IEnumerable<object> keys, MergeMode mode)
        {
            List<T> acc = null;
            foreach (var k in keys)
            {
                var found = new List<T>();
                foreach (var e in Match(KeyOf(k))) if (e.asset is T t && !found.Contains(t)) found.Add(t);
                if (acc == null) acc = found;
                else if (mode == MergeMode.Union) { foreach (var f in found) if (!acc.Contains(f)) acc.Add(f); }
                else if (mode == MergeMode.Intersection) acc.RemoveAll(a => !found.Contains(a));
            }
            return acc ?? new List<T>();
        }

        // ---- Addressables API ----
        public static AsyncOperationHandle<IList<TObject>> LoadAssetsAsync<TObject>(object key, Action<TObject> callback)
        {
            var keys = key is System.Collections.IEnumerable en && !(key is string) ? Flatten(en) : new List<object> { key };
            return LoadAssetsAsync(keys, callback, MergeMode.Union);
        }
        public static AsyncOperationHandle<IList<TObject>> LoadAssetsAsync<TObject>(IEnumerable<object> keys, Action<TObject> callback, MergeMode mode)
        {
            var l = Find<TObject>(keys, mode);
            __log.Add("LoadAssets " + string.Join(",", Names(keys)) + " -> " + l.Count);
            if (callback != null) foreach (var t in l) callback(t);
            return new AsyncOperationHandle<IList<TObject>>(Done(l, l.Count > 0, string.Join(",", Names(keys))));
        }
        static List<object> Flatten(System.Collections.IEnumerable en) { var l = new List<object>(); foreach (var o in en) l.Add(o); return l; }
        static IEnumerable<string> Names(IEnumerable<object> keys) { foreach (var k in keys) yield return KeyOf(k) ?? "null"; }

        static AsyncOperationHandle<GameObject> Instantiate(object key, Func<GameObject, GameObject> make)
        {
            string k = KeyOf(key);
            __log.Add("Instantiate " + k);
            GameObject src = null;
            if (src == null) foreach (var e in Match(k)) if (e.asset is GameObject g) { src = g; break; }
            if (src == null) return new AsyncOperationHandle<GameObject>(Done(null, false, k));
            var inst = make(src); instances.Add(inst);
            return new AsyncOperationHandle<GameObject>(Done(inst, true, k));
        }

        /// <summary>
        /// Release only flags the operation so that IsValid turns false, and nothing is unloaded.
        /// Releasing the same handle twice gives no error here, unlike Addressables.
        /// </summary>
        public static void Release<TObject>(AsyncOperationHandle<TObject> handle) { if (handle.op != null) handle.op.released = true; }

    }
}
