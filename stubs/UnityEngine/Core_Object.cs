// Stand-in for Unity's UnityEngine.Object, GameObject, Component, Behaviour, MonoBehaviour and ScriptableObject (not Unity's code).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public enum HideFlags { None = 0, HideInHierarchy = 1, HideInInspector = 2, DontSaveInEditor = 4, NotEditable = 8, DontSaveInBuild = 16, DontUnloadUnusedAsset = 32, DontSave = 52, HideAndDontSave = 61 }
    public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }
    public enum Space { World = 0, Self = 1 }

    public class Object
    {
        static int __nextId;
        internal int __id = ++__nextId;
        internal bool __destroyed;
        string __name = "";
        public HideFlags hideFlags { get; set; }

        public string name { get { return __GetName(); } set { __SetName(value); } }
        internal virtual string __GetName() { return __name; }
        internal virtual void __SetName(string v) { __name = v ?? ""; }
        public int GetInstanceID() { return __id; }
        public override int GetHashCode() { return __id; }
        public override string ToString() { return __destroyed ? "null" : name + " (" + GetType().FullName + ")"; }

        static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.__destroyed; }
        public static bool operator ==(Object a, Object b)
        {
            bool an = IsNull(a), bn = IsNull(b);
            if (an || bn) return an && bn;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object other)
        {
            if (other == null) return IsNull(this);
            var o = other as Object;
            return !ReferenceEquals(o, null) && this == o;
        }
        public static implicit operator bool(Object o) { return !IsNull(o); }

        // Instantiate
        public static Object Instantiate(Object original) { return Cloner.Clone(original, null, false, null, null); }
        public static Object Instantiate(Object original, Transform parent) { return Cloner.Clone(original, parent, false, null, null); }
        public static Object Instantiate(Object original, Transform parent, bool instantiateInWorldSpace) { return Cloner.Clone(original, parent, instantiateInWorldSpace, null, null); }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Cloner.Clone(original, null, true, position, rotation); }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation, Transform parent) { return Cloner.Clone(original, parent, true, position, rotation); }
        public static T Instantiate<T>(T original) where T : Object { return (T)Cloner.Clone(original, null, false, null, null); }
        public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)Cloner.Clone(original, parent, false, null, null); }
        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object { return (T)Cloner.Clone(original, parent, worldPositionStays, null, null); }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)Cloner.Clone(original, null, true, position, rotation); }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object { return (T)Cloner.Clone(original, parent, true, position, rotation); }

        // Destroy
        public static void Destroy(Object obj) { Destroy(obj, 0f); }
        public static void Destroy(Object obj, float t)
        {
            if (IsNull(obj)) return;
            UnityHost.QueueDestroy(obj, t);
        }
        public static void DestroyImmediate(Object obj) { DestroyImmediate(obj, false); }
        /// <summary>
        /// The allowDestroyingAssets argument is ignored in this stub, so an asset is handed to the
        /// host like any other object, unlike Unity, which refuses to destroy assets unless that
        /// argument is true.
        /// </summary>
        public static void DestroyImmediate(Object obj, bool allowDestroyingAssets)
        {
            if (IsNull(obj)) return;
            UnityHost.DestroyNow(obj);
        }
        /// <summary>
        /// A child object or a component on a child marks its root here, unlike Unity, which warns
        /// that DontDestroyOnLoad only works for root objects and does not apply it.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (go == null) return;
            var root = go.transform.root.gameObject;
            root.__dontDestroy = true;
        }

        // Find
        public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T), false); }
        public static T FindObjectOfType<T>(bool includeInactive) where T : Object { return (T)FindObjectOfType(typeof(T), includeInactive); }
        public static Object FindObjectOfType(Type type, bool includeInactive) { return UnityHost.FindObjects(type, includeInactive).FirstOrDefault(); }
        public static T[] FindObjectsOfType<T>() where T : Object { return UnityHost.FindObjects(typeof(T), false).Cast<T>().ToArray(); }
        public static T[] FindObjectsOfType<T>(bool includeInactive) where T : Object { return UnityHost.FindObjects(typeof(T), includeInactive).Cast<T>().ToArray(); }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> __components = new List<Component>();
        internal Transform __transform;
        internal bool __activeSelf = true;
        internal bool __dontDestroy;
        internal bool __asset;
        internal int __sceneHandle;
        string __tag = "Untagged";

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, new Type[0]) { }
        public GameObject(string name, params Type[] components)
        {
            base.__SetName(name);
            __sceneHandle = SceneManager.__activeHandle;
            __asset = UnityHost.__buildingPrefab > 0;
            bool rect = components != null && components.Contains(typeof(RectTransform));
            __transform = rect ? new RectTransform() : new Transform();
            __transform.__go = this;
            __components.Add(__transform);
            UnityHost.__gameObjects.Add(this);
            if (components != null) foreach (var c in components) if (c != typeof(RectTransform) && c != typeof(Transform)) AddComponent(c);
        }

        public Transform transform { get { return __transform; } }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return __activeSelf; } }
        public bool activeInHierarchy
        {
            get
            {
                if (__destroyed) return false;
                for (var t = __transform; t != null; t = t.__parent) if (!t.__go.__activeSelf) return false;
                return true;
            }
        }
        internal bool __live
        {
            get
            {
                if (__destroyed) return false;
                for (var t = __transform; t != null; t = t.__parent) { var g = t.__go; if (!g.__activeSelf || g.__asset) return false; }
                return true;
            }
        }
        public bool isStatic { get; set; }
        /// <summary>
        /// Any integer is stored in this stub, unlike Unity, which accepts only layers 0 to 31 and
        /// reports an error for other values.
        /// </summary>
        public int layer { get; set; }
        /// <summary>
        /// Any string is accepted as a tag in this stub, and CompareTag is plain string equality,
        /// unlike Unity, which reports an error for a tag that is not defined in the project.
        /// </summary>
        public string tag { get { return __tag; } set { __tag = value; } }
        public bool CompareTag(string tag) { return __tag == tag; }
        public Scene scene { get { var r = __transform.root.gameObject; return SceneManager.__SceneFromHandle(r.__dontDestroy ? -1 : r.__sceneHandle); } }

        public void SetActive(bool value)
        {
            if (__activeSelf == value) return;
            bool before = __live;
            __activeSelf = value;
            bool after = __live;
            if (before != after) UnityHost.OnActiveChanged(this, after);
        }

        // components
        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type type)
        {
            if (type == typeof(Transform)) return __transform;
            if (type == typeof(RectTransform))
            {
                if (__transform is RectTransform) return __transform;
                var rt = new RectTransform();
                __transform.__ReplaceWith(rt);
                return rt;
            }
            foreach (RequireComponent rc in type.GetCustomAttributes(typeof(RequireComponent), true))
                foreach (var r in new[] { rc.m_Type0, rc.m_Type1, rc.m_Type2 })
                    if (r != null && !r.IsAbstract && GetComponent(r) == null) AddComponent(r);
            var c = (Component)Activator.CreateInstance(type, true);
            c.__go = this;
            __components.Add(c);
            UnityHost.OnComponentAdded(c);
            return c;
        }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
        public Component GetComponent(Type type)
        {
            foreach (var c in __components) if (!c.__destroyed && type.IsInstanceOfType(c)) return c;
            return null;
        }
        public bool TryGetComponent<T>(out T component) { component = GetComponent<T>(); return component != null && !(component is Object o && o == null); }
        public T[] GetComponents<T>() { return __Components(typeof(T)).Cast<T>().ToArray(); }
        internal IEnumerable<Component> __Components(Type type)
        {
            foreach (var c in __components.ToArray()) if (!c.__destroyed && type.IsInstanceOfType(c)) yield return c;
        }

        internal IEnumerable<GameObject> __SelfAndDescendants()
        {
            yield return this;
            foreach (var ch in __transform.__children.ToArray())
                foreach (var g in ch.__go.__SelfAndDescendants()) yield return g;
        }
        internal IEnumerable<Component> __InChildren(Type type, bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy) yield break;
            foreach (var c in __Components(type)) yield return c;
            foreach (var ch in __transform.__children.ToArray())
                foreach (var c in ch.__go.__InChildren(type, includeInactive)) yield return c;
        }
        internal IEnumerable<Component> __InParent(Type type, bool includeInactive)
        {
            for (var t = __transform; t != null; t = t.__parent)
            {
                if (!includeInactive && !t.__go.activeInHierarchy) continue;
                foreach (var c in t.__go.__Components(type)) yield return c;
            }
        }
        public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }
        public T GetComponentInChildren<T>(bool includeInactive) { return (T)(object)__InChildren(typeof(T), includeInactive).FirstOrDefault(); }
        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return __InChildren(typeof(T), includeInactive).Cast<T>().ToArray(); }
        public T GetComponentInParent<T>() { return GetComponentInParent<T>(false); }
        public T GetComponentInParent<T>(bool includeInactive) { return (T)(object)__InParent(typeof(T), includeInactive).FirstOrDefault(); }
        public T[] GetComponentsInParent<T>(bool includeInactive) { return __InParent(typeof(T), includeInactive).Cast<T>().ToArray(); }

        // messages
        public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            bool any = false;
            foreach (var c in __components.ToArray())
                if (c is MonoBehaviour mb && !mb.__destroyed) any |= UnityHost.SendMsg(mb, methodName, value);
            if (!any && options == SendMessageOptions.RequireReceiver) Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        // find
        public static GameObject Find(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            if (name.Contains("/"))
            {
                var parts = name.TrimStart('/').Split(new[] { '/' }, 2);
                foreach (var g in UnityHost.__gameObjects.ToArray())
                    if (!g.__destroyed && g.__transform.__parent == null && g.name == parts[0] && g.__live)
                    {
                        var t = g.__transform.Find(parts[1]);
                        if (t != null && t.gameObject.__live) return t.gameObject;
                    }
                return null;
            }
            foreach (var g in UnityHost.__gameObjects.ToArray()) if (!g.__destroyed && g.name == name && g.__live) return g;
            return null;
        }
        public static GameObject FindGameObjectWithTag(string tag)
        {
            foreach (var g in UnityHost.__gameObjects.ToArray()) if (!g.__destroyed && g.__tag == tag && g.__live) return g;
            return null;
        }
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return UnityHost.__gameObjects.Where(g => !g.__destroyed && g.__tag == tag && g.__live).ToArray();
        }
    }

    public class Component : Object
    {
        internal GameObject __go;
        internal virtual void __HostEnable() { }
        internal virtual void __HostDisable() { }
        internal virtual void __HostDestroy() { }
        public GameObject gameObject { get { return __go; } }
        public Transform transform { get { return __go == null ? null : __go.__transform; } }
        internal override string __GetName() { return __go == null ? base.__GetName() : __go.name; }
        internal override void __SetName(string v) { if (__go != null) __go.name = v; else base.__SetName(v); }
        public string tag { get { return __go.tag; } set { __go.tag = value; } }
        public bool CompareTag(string tag) { return __go.CompareTag(tag); }

        public T GetComponent<T>() { return __go.GetComponent<T>(); }
        public Component GetComponent(Type type) { return __go.GetComponent(type); }
        public bool TryGetComponent<T>(out T component) { return __go.TryGetComponent(out component); }
        public T[] GetComponents<T>() { return __go.GetComponents<T>(); }
        public T GetComponentInChildren<T>() { return __go.GetComponentInChildren<T>(false); }
        public T GetComponentInChildren<T>(bool includeInactive) { return __go.GetComponentInChildren<T>(includeInactive); }
        public T[] GetComponentsInChildren<T>() { return __go.GetComponentsInChildren<T>(false); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return __go.GetComponentsInChildren<T>(includeInactive); }
        public T GetComponentInParent<T>() { return __go.GetComponentInParent<T>(false); }
        public T[] GetComponentsInParent<T>() { return __go.GetComponentsInParent<T>(false); }
        public T[] GetComponentsInParent<T>(bool includeInactive) { return __go.GetComponentsInParent<T>(includeInactive); }
        public void SendMessage(string methodName) { __go.SendMessage(methodName); }
        public void SendMessage(string methodName, object value) { __go.SendMessage(methodName, value); }
        public void SendMessage(string methodName, object value, SendMessageOptions options) { __go.SendMessage(methodName, value, options); }
        public void SendMessage(string methodName, SendMessageOptions options) { __go.SendMessage(methodName, options); }
    }

    public class Behaviour : Component
    {
        internal bool __enabled = true;
        public bool enabled
        {
            get { return __enabled; }
            set
            {
                if (__enabled == value) return;
                __enabled = value;
                UnityHost.OnEnabledChanged(this);
            }
        }
        public bool isActiveAndEnabled { get { return __enabled && !__destroyed && __go != null && __go.__live; } }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool __awoken, __onEnabled, __started, __startQueued;

        public Coroutine StartCoroutine(IEnumerator routine) { return UnityHost.StartCoroutine(this, routine, null); }
        public Coroutine StartCoroutine(string methodName)
        {
            var m = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            return UnityHost.StartCoroutine(this, (IEnumerator)m.Invoke(this, null), methodName);
        }
        public void StopCoroutine(Coroutine routine) { UnityHost.StopCoroutines(this, c => c == routine); }
        public void StopCoroutine(IEnumerator routine) { UnityHost.StopCoroutines(this, c => c.__root == routine); }
        public void StopCoroutine(string methodName) { UnityHost.StopCoroutines(this, c => c.__method == methodName); }
        public void StopAllCoroutines() { UnityHost.StopCoroutines(this, c => true); }

        public void Invoke(string methodName, float time) { UnityHost.AddInvoke(this, methodName, time, -1f); }
        public void CancelInvoke() { UnityHost.CancelInvoke(this, null); }
        public static void print(object message) { Debug.Log(message); }
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject { return (T)CreateInstance(typeof(T)); }
        public static ScriptableObject CreateInstance(Type type)
        {
            var so = (ScriptableObject)Activator.CreateInstance(type, true);
            so.name = "";
            UnityHost.__scriptables.Add(so);
            UnityHost.SendMsg(so, "Awake", null);
            UnityHost.SendMsg(so, "OnEnable", null);
            return so;
        }
    }

    // inspector and serialization attributes
    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
    public abstract class PropertyAttribute : Attribute { }
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)] public class HeaderAttribute : PropertyAttribute { public readonly string header; public HeaderAttribute(string header) { this.header = header; } }
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = true)] public class TooltipAttribute : PropertyAttribute { public readonly string tooltip; public TooltipAttribute(string tooltip) { this.tooltip = tooltip; } }
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Class | AttributeTargets.Struct, AllowMultiple = true)] public class SpaceAttribute : PropertyAttribute { public readonly float height; public SpaceAttribute() { height = 8; } public SpaceAttribute(float height) { this.height = height; } }
    [AttributeUsage(AttributeTargets.Field)] public sealed class RangeAttribute : PropertyAttribute { public readonly float min, max; public RangeAttribute(float min, float max) { this.min = min; this.max = max; } }
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)] public sealed class RequireComponent : Attribute
    {
        public Type m_Type0, m_Type1, m_Type2;
        public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
        public RequireComponent(Type requiredComponent, Type requiredComponent2) { m_Type0 = requiredComponent; m_Type1 = requiredComponent2; }
        public RequireComponent(Type requiredComponent, Type requiredComponent2, Type requiredComponent3) { m_Type0 = requiredComponent; m_Type1 = requiredComponent2; m_Type2 = requiredComponent3; }
    }
    [AttributeUsage(AttributeTargets.Class)] public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } public AddComponentMenu(string menuName, int order) { } }
    [AttributeUsage(AttributeTargets.Class)] public sealed class ExecuteInEditMode : Attribute { }
}

namespace UnityEngine.Serialization
{
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)] public sealed class FormerlySerializedAsAttribute : Attribute { public FormerlySerializedAsAttribute(string oldName) { oldName_ = oldName; } string oldName_; public string oldName { get { return oldName_; } } }
}
