// The host driver for the Unity stand-in (not part of Unity's API): steps frames, runs the message loop, sets input, resets the world.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class UnityHost
    {
        public static readonly List<string> Log = new List<string>();
        public static readonly List<Exception> Exceptions = new List<Exception>();
        public static bool EchoLog;
        public static bool RethrowExceptions;
        /// <summary>
        /// Every frame in this stub advances game time by exactly FrameDeltaTime (times
        /// Time.timeScale), whereas Unity measures each frame's real duration; at the default 1/60,
        /// Run(1f) steps exactly 60 frames.
        /// </summary>
        public static float FrameDeltaTime = 1f / 60f;
        public static bool QuitRequested { get { return Application.__quit; } }
        public static string PersistentDataPath { get { return Application.persistentDataPath; } set { Application.persistentDataPath = value; } }

        internal static readonly List<GameObject> __gameObjects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> __behaviours = new List<MonoBehaviour>();
        internal static readonly List<Collider2D> __colliders = new List<Collider2D>();
        internal static readonly List<Rigidbody2D> __bodies = new List<Rigidbody2D>();
        internal static readonly List<ScriptableObject> __scriptables = new List<ScriptableObject>();
        internal static int __buildingPrefab, __defer;
        internal static bool __inFrame;
        static readonly List<Component> deferred = new List<Component>();
        static readonly List<MonoBehaviour> startQueue = new List<MonoBehaviour>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<InvokeEntry> invokes = new List<InvokeEntry>();
        static readonly List<KeyValuePair<Object, float>> destroyQueue = new List<KeyValuePair<Object, float>>();
        class InvokeEntry { public MonoBehaviour mb; public string name; public float at, rate; }

        // ---- driving ----
        public static void Step(int frames = 1) { for (int i = 0; i < frames; i++) StepOne(); }
        public static void Run(float seconds) { Step(Math.Max(1, (int)Math.Ceiling(seconds / FrameDeltaTime - 1e-4))); }
        public static void RunUntil(Func<bool> condition, float maxSeconds)
        {
            int n = (int)Math.Ceiling(maxSeconds / FrameDeltaTime);
            for (int i = 0; i < n && !condition(); i++) StepOne();
        }

        static void StepOne()
        {
            __inFrame = true;
            try
            {
                Time.__frame++;
                float udt = FrameDeltaTime, dt = udt * Time.timeScale;
                Time.__udt = udt; Time.__dt = dt;
                Time.__time += dt; Time.__unscaledTime += udt; Time.__realtime += udt;
                ProcessStarts();
                // Catch-up fixed steps have no cap here, unlike Unity, where Time.maximumDeltaTime
                // bounds how much time one frame may add; with FrameDeltaTime 1 and fixedDeltaTime
                // 0.02, a single frame runs some 50 FixedUpdate and physics steps.
                while (Time.fixedDeltaTime > 0 && Time.__fixedTime + Time.fixedDeltaTime <= Time.__time + 1e-5f)
                {
                    Time.__fixedTime += Time.fixedDeltaTime;
                    Time.__inFixed = true;
                    try
                    {
                        CallAll("FixedUpdate");
                        Physics2D.__Simulate(Time.fixedDeltaTime);
                        ResumeCoroutines(3);
                    }
                    finally { Time.__inFixed = false; }
                }
                ProcessStarts();
                CallAll("Update");
                ProcessInvokes();
                ResumeCoroutines(0);
                CallAll("LateUpdate");
                ResumeCoroutines(2);
                ProcessDestroys();
            }
            finally { __inFrame = false; }
            SceneManager.__ProcessPending();
            Input.__EndFrame();
        }

        public static void Reset()
        {
            bool re = RethrowExceptions; RethrowExceptions = false;
            try
            {
                // again while teardown (OnDisable/OnDestroy) made new objects, e.g. an auto-created singleton that would outlive the reset
                for (int pass = 0; pass < 5; pass++)
                {
                    var roots = __gameObjects.Where(g => !g.__destroyed && g.__transform.__parent == null).ToArray();
                    if (roots.Length == 0) break;
                    foreach (var g in roots) DestroyNow(g);
                }
            }
            finally { RethrowExceptions = re; }
            __gameObjects.Clear(); __behaviours.Clear(); __colliders.Clear(); __bodies.Clear(); __scriptables.Clear();
            deferred.Clear(); startQueue.Clear(); coroutines.Clear(); invokes.Clear(); destroyQueue.Clear();
            __defer = 0; __buildingPrefab = 0;
            Time.__time = Time.__unscaledTime = Time.__fixedTime = Time.__realtime = Time.__levelLoadTime = 0; Time.__frame = 0;
            Time.timeScale = 1f; Time.fixedDeltaTime = 0.02f;
            Log.Clear(); Exceptions.Clear();
            PlayerPrefs.__ResetMemory();
            Input.__Reset();
            SceneManager.__Reset();
            Physics2D.__Reset();
            Application.__Reset();
            // The random generator is reseeded with 0 on every Reset, so runs repeat the same
            // sequence; Unity seeds it differently on each start of the player.
            Random.InitState(0);
            ResetPackages();
        }

        // What the package stand-ins keep in the process (a Reset is a fresh start of the game; Steam's store and the
        // Addressables build content live outside it, so a test clears those: SteamLocalStore.Reset, Addressables.ClearRegistry).
        static void ResetPackages()
        {
            MoreMountains.Tools.MMEventManager.Clear();
            MoreMountains.Feedbacks.MMFeedbacks.PlayedLog.Clear();
            DG.Tweening.TweenManager.Clear(); DG.Tweening.DOTween.timeScale = 1f;
            ES3Internal.ES3FileCache.__Clear();
            DarkTonic.MasterAudio.MasterAudio.ResetState();
            BansheeGz.BGDatabase.BGRepo.Reset();
            PixelCrushers.DialogueSystem.Lua.ResetEnvironment();
            DamageNumbersPro.DamageNumber.Spawned.Clear();
            Cinemachine.CinemachineImpulseSource.Impulses.Clear();
            AudioSource.__clipsAtPoint.Clear();
            UnityEngine.InputSystem.InputSystem.__Reset();
        }

        // ---- host helpers ----
        public static void SetKey(KeyCode key, bool pressed) { Input.__SetKey(key, pressed); }
        public static void PressKey(KeyCode key) { Input.__SetKey(key, true); }
        public static void ReleaseKey(KeyCode key) { Input.__SetKey(key, false); }
        public static void SetButton(string button, bool pressed) { Input.__SetButton(button, pressed); }
        public static void SetAxis(string axis, float value) { Input.__axes[axis] = value; }
        public static void SetMousePosition(Vector3 position) { Input.__mouse = position; }
        public static void SetMouseButton(int button, bool pressed) { Input.__SetKey(KeyCode.Mouse0 + button, pressed); }
        public static void SetJoystickNames(params string[] names) { Input.__joysticks = names ?? new string[0]; }
        public static void ClearInput() { Input.__Reset(); }
        public static void RegisterScene(string name, Action builder) { SceneManager.__builders[name] = builder; }
        public static void SetBuildScenes(params string[] names) { SceneManager.__build = names.ToList(); }

        public static GameObject Prefab(string name, Action<GameObject> build = null)
        {
            __buildingPrefab++;
            try { var go = new GameObject(name); build?.Invoke(go); return go; }
            finally { __buildingPrefab--; }
        }
        public static void Batch(Action build)
        {
            __defer++;
            try { build(); }
            finally
            {
                if (--__defer == 0)
                {
                    var list = deferred.ToArray(); deferred.Clear();
                    foreach (var c in list) if (!c.__destroyed && c.__go.__live) Activate(c);
                }
            }
        }

        // ---- reflection messages ----
        static readonly Dictionary<Type, Dictionary<string, MethodInfo[]>> methodCache = new Dictionary<Type, Dictionary<string, MethodInfo[]>>();
        static MethodInfo[] Candidates(Type type, string name)
        {
            if (!methodCache.TryGetValue(type, out var d)) methodCache[type] = d = new Dictionary<string, MethodInfo[]>();
            if (d.TryGetValue(name, out var ms)) return ms;
            ms = new MethodInfo[0];
            for (var t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(ScriptableObject) && t != typeof(object); t = t.BaseType)
            {
                ms = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(x => x.Name == name && !x.IsGenericMethodDefinition && x.GetParameters().Length <= 1).ToArray();
                if (ms.Length > 0) break;
            }
            return d[name] = ms;
        }
        public static MethodInfo FindMethod(Type type, string name) { return FindMethod(type, name, null); }
        internal static MethodInfo FindMethod(Type type, string name, object arg)
        {
            var ms = Candidates(type, name);
            if (ms.Length == 0) return null;
            MethodInfo zero = null, one = null;
            foreach (var m in ms)
            {
                var ps = m.GetParameters();
                if (ps.Length == 0) zero = zero ?? m;
                else if (arg != null ? ps[0].ParameterType.IsInstanceOfType(arg) : !ps[0].ParameterType.IsValueType) one = one ?? m;
            }
            return arg != null ? one ?? zero : zero ?? one;
        }
        internal static object CallMethod(object target, MethodInfo m, object arg)
        {
            try { return m.Invoke(target, m.GetParameters().Length == 0 ? null : new[] { arg }); }
            catch (TargetInvocationException e) { HandleException(e.InnerException ?? e); return null; }
        }
        internal static void HandleException(Exception e)
        {
            Exceptions.Add(e);
            Debug.LogException(e);
            if (RethrowExceptions) ExceptionDispatchInfo.Capture(e).Throw();
        }
        internal static bool SendMsg(object target, string name, object arg)
        {
            var m = FindMethod(target.GetType(), name, arg);
            if (m == null) return false;
            var r = CallMethod(target, m, arg);
            if (r is IEnumerator e && target is MonoBehaviour mb) StartCoroutine(mb, e, name);
            return true;
        }
        static void CallAll(string name)
        {
            foreach (var mb in __behaviours.ToArray())
            {
                if (!mb.__started || !mb.__onEnabled || mb.__destroyed) continue;
                var m = FindMethod(mb.GetType(), name);
                if (m != null) CallMethod(mb, m, null);
            }
        }

        // ---- life cycle ----
        internal static void OnComponentAdded(Component c)
        {
            if (c is MonoBehaviour mb) __behaviours.Add(mb);
            if (c is Collider2D col) __colliders.Add(col);
            if (c is Rigidbody2D rb) __bodies.Add(rb);
            if (c.__go.__live) Activate(c);
        }
        static void Activate(Component c)
        {
            if (__defer > 0) { deferred.Add(c); return; }
            var mb = c as MonoBehaviour;
            if (mb == null) { if (!(c is Behaviour b) || b.__enabled) c.__HostEnable(); return; }
            if (!mb.__awoken)
            {
                mb.__awoken = true;
                SendMsg(mb, "Awake", null);
            }
            if (mb.__destroyed || !mb.__go.__live) return;
            if (mb.__enabled && !mb.__onEnabled)
            {
                mb.__onEnabled = true;
                SendMsg(mb, "OnEnable", null);
                QueueStart(mb);
            }
        }
        static void Deactivate(Component c)
        {
            var mb = c as MonoBehaviour;
            if (mb == null) { c.__HostDisable(); return; }
            if (mb.__onEnabled)
            {
                mb.__onEnabled = false;
                SendMsg(mb, "OnDisable", null);
            }
        }
        static void QueueStart(MonoBehaviour mb)
        {
            if (mb.__started || mb.__startQueued) return;
            mb.__startQueued = true;
            startQueue.Add(mb);
        }
        static void ProcessStarts()
        {
            while (startQueue.Count > 0)
            {
                var list = startQueue.ToArray(); startQueue.Clear();
                foreach (var mb in list)
                {
                    mb.__startQueued = false;
                    if (mb.__destroyed || mb.__started || !mb.__onEnabled) continue;
                    mb.__started = true;
                    SendMsg(mb, "Start", null);
                }
            }
        }
        internal static void OnActiveChanged(GameObject go, bool nowActive)
        {
            foreach (var g in go.__SelfAndDescendants().ToArray())
            {
                if (nowActive)
                {
                    if (!g.__live) continue;
                    foreach (var c in g.__components.ToArray()) if (!c.__destroyed) Activate(c);
                }
                else
                {
                    foreach (var c in g.__components.ToArray())
                    {
                        if (c.__destroyed) continue;
                        Deactivate(c);
                        if (c is MonoBehaviour mb) StopCoroutines(mb, x => true);
                    }
                }
            }
        }
        internal static void OnEnabledChanged(Behaviour b)
        {
            if (b.__go == null || !b.__go.__live) return;
            if (b is MonoBehaviour mb && !mb.__awoken) return;
            if (b.__enabled) Activate(b); else Deactivate(b);
        }

        internal static void QueueDestroy(Object obj, float t)
        {
            destroyQueue.Add(new KeyValuePair<Object, float>(obj, Time.time + Math.Max(0, t)));
        }
        static void ProcessDestroys()
        {
            if (destroyQueue.Count == 0) return;
            var due = destroyQueue.Where(p => Time.__time >= p.Value - 1e-4f).ToList();
            destroyQueue.RemoveAll(p => due.Contains(p));
            foreach (var p in due) if (!p.Key.__destroyed) DestroyNow(p.Key);
        }
        internal static void DestroyNow(Object obj)
        {
            if (obj.__destroyed) return;
            if (obj is GameObject go)
            {
                var all = go.__SelfAndDescendants().ToList();
                bool active = go.__live;
                if (active) foreach (var g in all) foreach (var c in g.__components.ToArray()) if (!c.__destroyed) Deactivate(c);
                foreach (var g in all) foreach (var c in g.__components.ToArray()) DestroyComponentState(c);
                foreach (var g in all) { g.__destroyed = true; __gameObjects.Remove(g); }
                if (go.__transform.__parent != null) go.__transform.__parent.__children.Remove(go.__transform);
            }
            else if (obj is Component c)
            {
                if (c is Transform) { Debug.LogError("Destroying the transform component is not permitted."); return; }
                if (c.__go != null && c.__go.__live) Deactivate(c);
                DestroyComponentState(c);
                c.__go?.__components.Remove(c);
            }
            else
            {
                if (obj is ScriptableObject so) { SendMsg(so, "OnDisable", null); SendMsg(so, "OnDestroy", null); __scriptables.Remove(so); }
                obj.__destroyed = true;
            }
        }
        static void DestroyComponentState(Component c)
        {
            if (c.__destroyed) return;
            if (c is MonoBehaviour mb)
            {
                StopCoroutines(mb, x => true);
                CancelInvoke(mb, null);
                if (mb.__awoken) SendMsg(mb, "OnDestroy", null);
                __behaviours.Remove(mb);
            }
            else c.__HostDestroy();
            if (c is Collider2D col) { __colliders.Remove(col); Physics2D.__Forget(col); }
            if (c is Rigidbody2D rb) __bodies.Remove(rb);
            c.__destroyed = true;
        }

        internal static IEnumerable<Object> FindObjects(Type type, bool includeInactive)
        {
            if (typeof(ScriptableObject).IsAssignableFrom(type))
            {
                foreach (var s in __scriptables.ToArray()) if (!s.__destroyed && type.IsInstanceOfType(s)) yield return s;
                yield break;
            }
            foreach (var g in __gameObjects.ToArray())
            {
                if (g.__destroyed || g.__transform.root.__go.__asset) continue;
                if (!includeInactive && !g.__live) continue;
                if (type.IsAssignableFrom(typeof(GameObject))) { yield return g; continue; }
                foreach (var c in g.__components) if (!c.__destroyed && type.IsInstanceOfType(c)) yield return c;
            }
        }

        // ---- coroutines ----
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string method)
        {
            if (routine == null) throw new NullReferenceException("routine is null");
            if (owner.__destroyed || owner.__go == null || !owner.__go.__live)
            {
                Debug.LogWarning("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var co = new Coroutine { __owner = owner, __root = routine, __method = method };
            co.__stack.Push(routine);
            coroutines.Add(co);
            Advance(co);
            return co;
        }
        internal static void StopCoroutines(MonoBehaviour owner, Func<Coroutine, bool> pred)
        {
            foreach (var co in coroutines.ToArray())
                if (co.__owner == (object)owner && pred(co)) { co.__done = true; coroutines.Remove(co); }
        }
        static void Advance(Coroutine co)
        {
            while (!co.__done)
            {
                if (co.__stack.Count == 0) { co.__done = true; break; }
                var top = co.__stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception ex) { co.__done = true; coroutines.Remove(co); HandleException(ex); break; }
                if (co.__done) break;
                if (!more) { co.__stack.Pop(); continue; }
                if (SetWait(co, top.Current)) return;
            }
            coroutines.Remove(co);
        }
        static bool SetWait(Coroutine co, object y)
        {
            co.__on = null; co.__frame = Time.__frame;
            switch (y)
            {
                case null: co.__wait = 0; return true;
                case WaitForSeconds w: co.__wait = 1; co.__until = Time.__time + w.__seconds; return true;
                case WaitForEndOfFrame _: co.__wait = 2; return true;
                case WaitForFixedUpdate _: co.__wait = 3; return true;
                case Coroutine c: if (c.__done) return false; co.__wait = 5; co.__on = c; return true;
                case AsyncOperation a: if (a.isDone) return false; co.__wait = 6; co.__on = a; return true;
                case CustomYieldInstruction cy: if (!cy.keepWaiting) return false; co.__wait = 4; co.__on = cy; return true;
                case IEnumerator e: co.__stack.Push(e); return false;
                default: co.__wait = 0; return true;
            }
        }
        static void ResumeCoroutines(int phase)
        {
            foreach (var co in coroutines.ToArray())
            {
                if (co.__done) continue;
                var o = co.__owner;
                if (o.__destroyed || !o.__go.__live) { co.__done = true; coroutines.Remove(co); continue; }
                bool go;
                if (phase == 2) go = co.__wait == 2;
                else if (phase == 3) go = co.__wait == 3;
                else switch (co.__wait)
                    {
                        case 0: go = co.__frame < Time.__frame; break;
                        case 1: go = co.__frame < Time.__frame && Time.__time >= co.__until - 1e-4f; break;
                        case 4: go = !((CustomYieldInstruction)co.__on).keepWaiting; break;
                        case 5: go = ((Coroutine)co.__on).__done; break;
                        case 6: go = ((AsyncOperation)co.__on).isDone; break;
                        default: go = false; break;
                    }
                if (go) Advance(co);
            }
        }

        // ---- invoke ----
        internal static void AddInvoke(MonoBehaviour mb, string name, float time, float rate)
        {
            invokes.Add(new InvokeEntry { mb = mb, name = name, at = Time.time + Math.Max(0, time), rate = rate });
        }
        internal static void CancelInvoke(MonoBehaviour mb, string name) { invokes.RemoveAll(i => i.mb == (object)mb && (name == null || i.name == name)); }
        static void ProcessInvokes()
        {
            foreach (var e in invokes.ToArray())
            {
                if (!invokes.Contains(e)) continue;
                if (e.mb.__destroyed) { invokes.Remove(e); continue; }
                if (Time.__time < e.at - 1e-4f) continue;
                if (e.rate > 0) e.at += e.rate; else invokes.Remove(e);
                if (!e.mb.__go.__live) continue;
                var m = FindMethod(e.mb.GetType(), e.name);
                if (m == null) { Debug.LogError("Trying to Invoke method: " + e.mb.GetType().Name + "." + e.name + " couldn't be called."); continue; }
                var r = CallMethod(e.mb, m, null);
                if (r is IEnumerator en) StartCoroutine(e.mb, en, e.name);
            }
        }
    }

    internal static class Cloner
    {
        internal static Object Clone(Object original, Transform parent, bool worldStays, Vector3? pos, Quaternion? rot)
        {
            if (ReferenceEquals(original, null) || original.__destroyed) throw new ArgumentException("The Object you want to instantiate is null.");
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            if (!(original is GameObject) && !(original is Component))
            {
                var copy = (Object)Activator.CreateInstance(original.GetType(), true);
                map[original] = copy;
                CopyFields(original, copy, map, 0);
                copy.name = original.name + "(Clone)";
                if (copy is ScriptableObject so) UnityHost.__scriptables.Add(so);
                return copy;
            }
            var srcRoot = original as GameObject ?? ((Component)original).__go;
            GameObject dst;
            UnityHost.__buildingPrefab++;
            try { dst = CloneGO(srcRoot, map, true); }
            finally { UnityHost.__buildingPrefab--; }
            foreach (var kv in map.ToArray())
                if (kv.Key is Component sc) CopyFields(sc, (Component)kv.Value, map, 0);
            dst.name = srcRoot.name + "(Clone)";
            var t = dst.__transform; var st = srcRoot.__transform;
            if (parent != null) t.SetParent(parent, false);
            if (pos.HasValue) { t.position = pos.Value; t.rotation = rot.Value; }
            else if (parent == null || worldStays) { t.position = st.position; t.rotation = st.rotation; }
            dst.__sceneHandle = SceneManager.__activeHandle;
            dst.__asset = false;
            if (dst.__live) UnityHost.OnActiveChanged(dst, true);
            return (Object)map[original];
        }

        static GameObject CloneGO(GameObject src, Dictionary<object, object> map, bool root)
        {
            var g = new GameObject(src.name);
            if (!root) g.__asset = false;
            g.tag = src.tag; g.layer = src.layer; g.isStatic = src.isStatic; g.hideFlags = src.hideFlags;
            g.__activeSelf = src.__activeSelf;
            map[src] = g;
            if (src.__transform is RectTransform && !(g.__transform is RectTransform)) g.__transform.__ReplaceWith(new RectTransform());
            foreach (var c in src.__components)
            {
                if (c.__destroyed) continue;
                if (c is Transform) { map[c] = g.__transform; continue; }
                var nc = (Component)Activator.CreateInstance(c.GetType(), true);
                nc.__go = g;
                g.__components.Add(nc);
                map[c] = nc;
                if (nc is MonoBehaviour mb) UnityHost.__behaviours.Add(mb);
                if (nc is Collider2D col) UnityHost.__colliders.Add(col);
                if (nc is Rigidbody2D rb) UnityHost.__bodies.Add(rb);
            }
            foreach (var ch in src.__transform.__children)
            {
                if (ch.__destroyed) continue;
                var cg = CloneGO(ch.__go, map, false);
                cg.__transform.__parent = g.__transform;
                g.__transform.__children.Add(cg.__transform);
                cg.__sceneHandle = 0;
            }
            return g;
        }

        static readonly Dictionary<Type, FieldInfo[]> fieldCache = new Dictionary<Type, FieldInfo[]>();
        static FieldInfo[] Fields(Type type)
        {
            if (fieldCache.TryGetValue(type, out var fs)) return fs;
            var list = new List<FieldInfo>();
            for (var t = type; t != null && t != typeof(object); t = t.BaseType)
            {
                if (t == typeof(Object) || t == typeof(Component) || t == typeof(Behaviour) || t == typeof(MonoBehaviour)) continue;
                // All instance fields are gathered, private and [NonSerialized] ones included, so
                // a clone receives them too; Unity's Instantiate copies only serialized fields
                // (public or [SerializeField]) and leaves the rest at their constructor values.
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (t != typeof(Transform) || f.Name.StartsWith("__l")) list.Add(f);
            }
            return fieldCache[type] = list.ToArray();
        }
        internal static void CopyFields(object src, object dst, Dictionary<object, object> map, int depth)
        {
            foreach (var f in Fields(src.GetType()))
            {
                object nv;
                if (TryCloneValue(f.GetValue(src), map, depth, out nv)) f.SetValue(dst, nv);
            }
            if (src is Behaviour b) ((Behaviour)dst).__enabled = b.__enabled;
        }
        static bool IsSerializable(Type t)
        {
            for (; t != null && t != typeof(object); t = t.BaseType) if (t.IsDefined(typeof(SerializableAttribute), false)) return true;
            return false;
        }
        static bool TryCloneValue(object v, Dictionary<object, object> map, int depth, out object nv)
        {
            nv = v;
            if (v == null) return true;
            if (v is Object uo) { if (map.TryGetValue(uo, out var m)) nv = m; return true; }
            var vt = v.GetType();
            // A struct is assigned as a whole, so a list or class object held inside a struct
            // field stays shared between original and clone; Unity's serializer copies the fields
            // of a [Serializable] struct one by one, giving the clone its own list.
            if (vt.IsPrimitive || vt.IsEnum || v is string || vt.IsValueType) return true;
            if (v is Delegate) return false;
            if (map.TryGetValue(v, out var done)) { nv = done; return true; }
            if (v is Array a)
            {
                // A multi-dimensional array is handed to the clone as the very same array object;
                // Unity does not serialize such arrays, so its clone keeps its own initial value.
                if (a.Rank != 1) return true;
                var na = Array.CreateInstance(vt.GetElementType(), a.Length);
                map[v] = na;
                for (int i = 0; i < a.Length; i++) { object e; na.SetValue(TryCloneValue(a.GetValue(i), map, depth + 1, out e) ? e : a.GetValue(i), i); }
                nv = na; return true;
            }
            if (vt.IsGenericType && vt.GetGenericTypeDefinition() == typeof(List<>))
            {
                var nl = (IList)Activator.CreateInstance(vt);
                map[v] = nl;
                foreach (var x in (IList)v) { object e; nl.Add(TryCloneValue(x, map, depth + 1, out e) ? e : x); }
                nv = nl; return true;
            }
            // A non-collection object of a System type is shared with the clone, where Unity,
            // which does not serialize such fields, leaves the clone's own initial value; a System
            // collection other than List or an array, a Dictionary say, is not copied, so the
            // clone keeps its constructor value.
            if (vt.Namespace != null && vt.Namespace.StartsWith("System")) return !(v is IEnumerable);
            // Serializable class objects are copied only down to six levels of nesting, and deeper
            // ones are shared with the original, whereas Unity's serializer follows up to ten
            // levels.
            if (depth < 6 && IsSerializable(vt) && !(v is IEnumerable))
            {
                object n;
                try { n = vt.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null ? Activator.CreateInstance(vt, true) : RuntimeHelpers.GetUninitializedObject(vt); }
                catch { return true; }
                map[v] = n;
                foreach (var f in Fields(vt)) { object e; if (TryCloneValue(f.GetValue(v), map, depth + 1, out e)) f.SetValue(n, e); }
                nv = n; return true;
            }
            return true;
        }
    }
}
