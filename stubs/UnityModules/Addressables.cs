// Stand-in for Unity's Addressables (UnityEngine.AddressableAssets, UnityEngine.ResourceManagement): assets come from a registry the host fills, handles complete at once (not Unity's code).
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.ResourceManagement.AsyncOperations;
using UnityEngine.ResourceManagement.ResourceLocations;

namespace UnityEngine.ResourceManagement.AsyncOperations
{
    public enum AsyncOperationStatus { None = 0, Succeeded = 1, Failed = 2 }

    internal class AsyncOp
    {
        public object result;
        public AsyncOperationStatus status;
        public Exception exception;
        public bool released;
        public string debugName = "";
        public readonly List<Delegate> completed = new List<Delegate>();
    }

    public struct AsyncOperationHandle
    {
        internal AsyncOp op;
        internal AsyncOperationHandle(AsyncOp op) { this.op = op; }
        public bool IsValid() { return op != null && !op.released; }
        public bool IsDone { get { return op != null; } }
        public float PercentComplete { get { return op != null ? 1f : 0f; } }
        public AsyncOperationStatus Status { get { return op != null ? op.status : AsyncOperationStatus.None; } }
        public object Result { get { return op != null ? op.result : null; } }
        public Exception OperationException { get { return op != null ? op.exception : null; } }
        public string DebugName { get { return op != null ? op.debugName : ""; } }
        public System.Threading.Tasks.Task<object> Task { get { return System.Threading.Tasks.Task.FromResult(Result); } }
        public object WaitForCompletion() { return Result; }
        public event Action<AsyncOperationHandle> Completed { add { if (value != null) value(this); } remove { } }
        public AsyncOperationHandle<T> Convert<T>() { return new AsyncOperationHandle<T>(op); }
        public System.Collections.IEnumerator __Wait() { yield break; }
    }

    public struct AsyncOperationHandle<TObject>
    {
        internal AsyncOp op;
        internal AsyncOperationHandle(AsyncOp op) { this.op = op; }
        public bool IsValid() { return op != null && !op.released; }
        public bool IsDone { get { return op != null; } }
        public float PercentComplete { get { return op != null ? 1f : 0f; } }
        public AsyncOperationStatus Status { get { return op != null ? op.status : AsyncOperationStatus.None; } }
        public TObject Result { get { return op != null && op.result is TObject t ? t : default(TObject); } }
        public Exception OperationException { get { return op != null ? op.exception : null; } }
        public string DebugName { get { return op != null ? op.debugName : ""; } }
        public System.Threading.Tasks.Task<TObject> Task { get { return System.Threading.Tasks.Task.FromResult(Result); } }
        public TObject WaitForCompletion() { return Result; }
        // the operation is already done: a handler added is called at once, as Addressables does for a finished operation
        public event Action<AsyncOperationHandle<TObject>> Completed { add { if (value != null) value(this); } remove { } }
        public event Action<AsyncOperationHandle> CompletedTypeless { add { if (value != null) value(new AsyncOperationHandle(op)); } remove { } }
        public static implicit operator AsyncOperationHandle(AsyncOperationHandle<TObject> h) { return new AsyncOperationHandle(h.op); }
    }
}

namespace UnityEngine.ResourceManagement.ResourceLocations
{
    public interface IResourceLocation { string InternalId { get; } string PrimaryKey { get; } Type ResourceType { get; } }
    internal class Location : IResourceLocation
    {
        public string InternalId { get; set; }
        public string PrimaryKey { get; set; }
        public Type ResourceType { get; set; }
        internal Object asset;
    }
}

namespace UnityEngine.ResourceManagement.ResourceProviders
{
    public struct SceneInstance { public UnityEngine.SceneManagement.Scene Scene { get; internal set; } }
    public struct InstantiationParameters
    {
        internal Vector3 pos; internal Quaternion rot; internal Transform parent; internal bool world, setPosRot;
        public InstantiationParameters(Transform parent, bool instantiateInWorldSpace) { pos = Vector3.zero; rot = Quaternion.identity; this.parent = parent; world = instantiateInWorldSpace; setPosRot = false; }
        public InstantiationParameters(Vector3 position, Quaternion rotation, Transform parent) { pos = position; rot = rotation; this.parent = parent; world = true; setPosRot = true; }
        public Vector3 Position { get { return pos; } }
        public Quaternion Rotation { get { return rot; } }
        public Transform Parent { get { return parent; } }
    }
}

namespace UnityEngine.AddressableAssets
{
    using UnityEngine.ResourceManagement.ResourceProviders;

    public interface IKeyEvaluator { object RuntimeKey { get; } bool RuntimeKeyIsValid(); }

    [Serializable]
    public class AssetLabelReference : IKeyEvaluator
    {
        public string m_LabelString = "";
        public AssetLabelReference() { }
        public AssetLabelReference(string label) { m_LabelString = label; }
        public string labelString { get { return m_LabelString; } set { m_LabelString = value ?? ""; } }
        public virtual object RuntimeKey { get { return labelString; } }
        public virtual bool RuntimeKeyIsValid() { return !string.IsNullOrEmpty(labelString); }
        public override string ToString() { return labelString; }
    }

    [Serializable]
    public class AssetReference : IKeyEvaluator
    {
        public string m_AssetGUID = "";
        public string m_SubObjectName;
        public AssetReference() { }
        public AssetReference(string guid) { m_AssetGUID = guid ?? ""; }
        public string AssetGUID { get { return m_AssetGUID; } }
        public string SubObjectName { get { return m_SubObjectName; } set { m_SubObjectName = value; } }
        public virtual object RuntimeKey { get { return m_AssetGUID; } }
        public virtual bool RuntimeKeyIsValid() { return !string.IsNullOrEmpty(m_AssetGUID); }
        AsyncOperationHandle m_Op;
        public AsyncOperationHandle OperationHandle { get { return m_Op; } }
        public Object Asset { get { return m_Op.Result as Object; } }
        public bool IsDone { get { return m_Op.IsDone; } }
        public bool IsValid() { return m_Op.IsValid(); }
        public virtual AsyncOperationHandle<TObject> LoadAssetAsync<TObject>() { var h = Addressables.LoadAssetAsync<TObject>(RuntimeKey); m_Op = h; return h; }
        public virtual AsyncOperationHandle<GameObject> InstantiateAsync(Vector3 position, Quaternion rotation, Transform parent = null) { return Addressables.InstantiateAsync(RuntimeKey, position, rotation, parent); }
        public virtual AsyncOperationHandle<GameObject> InstantiateAsync(Transform parent = null, bool instantiateInWorldSpace = false) { return Addressables.InstantiateAsync(RuntimeKey, parent, instantiateInWorldSpace); }
        public virtual void ReleaseAsset() { if (m_Op.IsValid()) Addressables.Release(m_Op); m_Op = default(AsyncOperationHandle); }
        public virtual void ReleaseInstance(GameObject obj) { Addressables.ReleaseInstance(obj); }
        public virtual bool ValidateAsset(Object obj) { return true; }
        public override string ToString() { return "[" + m_AssetGUID + "]"; }
    }

    [Serializable]
    public class AssetReferenceT<TObject> : AssetReference where TObject : Object
    {
        public AssetReferenceT(string guid) : base(guid) { }
        public virtual AsyncOperationHandle<TObject> LoadAssetAsync() { return LoadAssetAsync<TObject>(); }
        public new TObject Asset { get { return base.Asset as TObject; } }
    }

    [Serializable] public class AssetReferenceGameObject : AssetReferenceT<GameObject> { public AssetReferenceGameObject(string guid) : base(guid) { } }
    [Serializable] public class AssetReferenceSprite : AssetReferenceT<Sprite> { public AssetReferenceSprite(string guid) : base(guid) { } }
    [Serializable] public class AssetReferenceTexture2D : AssetReferenceT<Texture2D> { public AssetReferenceTexture2D(string guid) : base(guid) { } }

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
        public static int __RegisteredCount { get { return registry.Count; } }

        static string KeyOf(object key)
        {
            if (key == null) return null;
            var ev = key as IKeyEvaluator; if (ev != null) return ev.RuntimeKey as string;
            var loc = key as IResourceLocation; if (loc != null) return loc.PrimaryKey;
            return key.ToString();
        }
        static IEnumerable<Entry> Match(string key)
        {
            if (key == null) yield break;
            foreach (var e in registry) if (e.asset != null && (e.key == key || e.labels.Contains(key))) yield return e;
        }
        static AsyncOp Done(object result, bool ok, string name)
        {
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
        public static AsyncOperationHandle<TObject> LoadAssetAsync<TObject>(object key)
        {
            string k = KeyOf(key);
            __log.Add("LoadAsset " + k);
            foreach (var e in Match(k)) if (e.asset is TObject t) return new AsyncOperationHandle<TObject>(Done(t, true, k));
            return new AsyncOperationHandle<TObject>(Done(null, false, k));
        }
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
        public static AsyncOperationHandle<IList<TObject>> LoadAssetsAsync<TObject>(IEnumerable<object> keys, Action<TObject> callback, MergeMode mode, bool releaseDependenciesOnFailure) { return LoadAssetsAsync(keys, callback, mode); }
        public static AsyncOperationHandle<IList<TObject>> LoadAssetsAsync<TObject>(object key, Action<TObject> callback, bool releaseDependenciesOnFailure) { return LoadAssetsAsync(key, callback); }
        static List<object> Flatten(System.Collections.IEnumerable en) { var l = new List<object>(); foreach (var o in en) l.Add(o); return l; }
        static IEnumerable<string> Names(IEnumerable<object> keys) { foreach (var k in keys) yield return KeyOf(k) ?? "null"; }

        public static AsyncOperationHandle<IList<IResourceLocation>> LoadResourceLocationsAsync(object key, Type type = null)
        {
            var l = new List<IResourceLocation>();
            foreach (var e in Match(KeyOf(key))) if (type == null || type.IsInstanceOfType(e.asset)) l.Add(new Location { InternalId = e.key, PrimaryKey = e.key, ResourceType = e.asset.GetType(), asset = e.asset });
            return new AsyncOperationHandle<IList<IResourceLocation>>(Done(l, true, KeyOf(key)));
        }

        public static AsyncOperationHandle<GameObject> InstantiateAsync(object key, Transform parent = null, bool instantiateInWorldSpace = false, bool trackHandle = true)
        {
            return Instantiate(key, go => Object.Instantiate(go, parent, instantiateInWorldSpace));
        }
        public static AsyncOperationHandle<GameObject> InstantiateAsync(object key, Vector3 position, Quaternion rotation, Transform parent = null, bool trackHandle = true)
        {
            return Instantiate(key, go => Object.Instantiate(go, position, rotation, parent));
        }
        public static AsyncOperationHandle<GameObject> InstantiateAsync(object key, InstantiationParameters p, bool trackHandle = true)
        {
            return p.setPosRot ? InstantiateAsync(key, p.Position, p.Rotation, p.Parent) : InstantiateAsync(key, p.Parent, p.world);
        }
        static AsyncOperationHandle<GameObject> Instantiate(object key, Func<GameObject, GameObject> make)
        {
            string k = KeyOf(key);
            __log.Add("Instantiate " + k);
            GameObject src = null;
            var loc = key as Location; if (loc != null) src = loc.asset as GameObject;
            if (src == null) foreach (var e in Match(k)) if (e.asset is GameObject g) { src = g; break; }
            if (src == null) return new AsyncOperationHandle<GameObject>(Done(null, false, k));
            var inst = make(src); instances.Add(inst);
            return new AsyncOperationHandle<GameObject>(Done(inst, true, k));
        }

        public static void Release<TObject>(TObject obj) { }
        public static void Release<TObject>(AsyncOperationHandle<TObject> handle) { if (handle.op != null) handle.op.released = true; }
        public static void Release(AsyncOperationHandle handle) { if (handle.op != null) handle.op.released = true; }
        public static bool ReleaseInstance(GameObject instance) { if (instance == null || !instances.Remove(instance)) return false; Object.Destroy(instance); return true; }
        public static bool ReleaseInstance(AsyncOperationHandle handle) { return ReleaseInstance(handle.Result as GameObject); }
        public static bool ReleaseInstance(AsyncOperationHandle<GameObject> handle) { return ReleaseInstance(handle.Result); }

        public static AsyncOperationHandle<SceneInstance> LoadSceneAsync(object key, UnityEngine.SceneManagement.LoadSceneMode loadMode = UnityEngine.SceneManagement.LoadSceneMode.Single, bool activateOnLoad = true, int priority = 100)
        {
            string k = KeyOf(key);
            UnityEngine.SceneManagement.SceneManager.LoadScene(k, loadMode);
            return new AsyncOperationHandle<SceneInstance>(Done(new SceneInstance(), true, k));
        }

        public static AsyncOperationHandle<long> GetDownloadSizeAsync(object key) { return new AsyncOperationHandle<long>(Done(0L, true, KeyOf(key))); }
        public static AsyncOperationHandle DownloadDependenciesAsync(object key, bool autoReleaseHandle = false) { return new AsyncOperationHandle(Done(null, true, KeyOf(key))); }
        public static AsyncOperationHandle<bool> ClearDependencyCacheAsync(object key, bool autoReleaseHandle) { return new AsyncOperationHandle<bool>(Done(true, true, KeyOf(key))); }
        public static AsyncOperationHandle InitializeAsync() { return new AsyncOperationHandle(Done(null, true, "Initialize")); }
        public static AsyncOperationHandle InitializeAsync(bool autoReleaseHandle) { return InitializeAsync(); }
        public static string RuntimePath { get { return Application.streamingAssetsPath + "/aa"; } }
    }
}
