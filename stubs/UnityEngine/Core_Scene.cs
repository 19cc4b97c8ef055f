// Stand-in for Unity's UnityEngine.SceneManagement (not Unity's code): scenes are built by host-registered builders.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    /// <summary>
    /// Imitates scene loading by running a builder action registered under the scene name, with
    /// build indices taken from the name list in __build. A load requested during a frame or during
    /// another load is queued and later run by __ProcessPending. A Single load unloads every scene
    /// and destroys root objects not kept across loads. The new scene is active while its builder
    /// runs.
    /// </summary>
    public enum LoadSceneMode { Single = 0, Additive = 1 }

    public struct Scene : IEquatable<Scene>
    {
        internal int __handle;
        internal SceneManager.Info __info { get { return SceneManager.__Info(__handle); } }
        public string name { get { return __info?.name; } set { if (__info != null) __info.name = value; } }
        /// <summary>
        /// Builds the path from the name under a fixed Assets/Scenes folder, unlike Unity, which
        /// gives the scene's real asset path.
        /// </summary>
        public string path { get { return __info == null ? "" : "Assets/Scenes/" + __info.name + ".unity"; } }
        public int buildIndex { get { return __info == null || __handle == -1 ? -1 : SceneManager.__build.IndexOf(__info.name); } }
        public static bool operator ==(Scene a, Scene b) { return a.__handle == b.__handle; }
        public static bool operator !=(Scene a, Scene b) { return a.__handle != b.__handle; }
        public bool Equals(Scene o) { return __handle == o.__handle; }
        public override bool Equals(object o) { return o is Scene s && Equals(s); }
        public override int GetHashCode() { return __handle; }
    }

    public static class SceneManager
    {
        internal class Info { public int handle; public string name; public bool loaded; }
        internal static readonly Dictionary<string, Action> __builders = new Dictionary<string, Action>();
        internal static List<string> __build = new List<string>();
        static readonly List<Info> scenes = new List<Info>();
        static int nextHandle = 1;
        internal static int __activeHandle;
        static readonly List<KeyValuePair<string, LoadSceneMode>> pending = new List<KeyValuePair<string, LoadSceneMode>>();
        static readonly List<AsyncOperation> pendingOps = new List<AsyncOperation>();

        public static event Action<Scene, LoadSceneMode> sceneLoaded;
        public static event Action<Scene> sceneUnloaded;
        public static event Action<Scene, Scene> activeSceneChanged;

        static readonly Info ddol = new Info { handle = -1, name = "DontDestroyOnLoad", loaded = true };
        static SceneManager() { __Reset(); }
        internal static Info __Info(int handle) { return handle == -1 ? ddol : scenes.FirstOrDefault(s => s.handle == handle); }
        internal static Scene __SceneFromHandle(int handle) { return new Scene { __handle = handle == 0 ? __activeHandle : handle }; }
        internal static void __Reset()
        {
            scenes.Clear(); pending.Clear(); pendingOps.Clear(); sceneLoaded = null; sceneUnloaded = null; activeSceneChanged = null;
            var u = new Info { handle = nextHandle++, name = "Untitled", loaded = true };
            scenes.Add(u); __activeHandle = u.handle;
        }

        public static Scene GetActiveScene() { return new Scene { __handle = __activeHandle }; }

        static string NameOf(int index)
        {
            if (index < 0 || index >= __build.Count) throw new ArgumentException("Scene with build index " + index + " couldn't be loaded: not in the build list (UnityHost.SetBuildScenes).");
            return __build[index];
        }
        static string Resolve(string name)
        {
            if (name != null && name.Contains("/")) name = System.IO.Path.GetFileNameWithoutExtension(name);
            return name;
        }
        public static void LoadScene(string sceneName) { LoadScene(sceneName, LoadSceneMode.Single); }
        public static void LoadScene(int sceneBuildIndex) { LoadScene(NameOf(sceneBuildIndex), LoadSceneMode.Single); }
        public static void LoadScene(string sceneName, LoadSceneMode mode)
        {
            sceneName = Resolve(sceneName);
            if (!__builders.ContainsKey(sceneName) && !__build.Contains(sceneName))
            {
                Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings");
                return;
            }
            // Outside a frame or a load the scene loads at once, unlike Unity, where LoadScene
            // completes in the next frame.
            if (UnityHost.__inFrame || loading) pending.Add(new KeyValuePair<string, LoadSceneMode>(sceneName, mode));
            else DoLoad(sceneName, mode);
        }
        internal class SceneLoadOperation : AsyncOperation { public string __scene; public LoadSceneMode __mode; public bool __unload; }

        internal static void __ProcessPending()
        {
            var list = pending.ToArray(); pending.Clear();
            foreach (var p in list) DoLoad(p.Key, p.Value);
            foreach (SceneLoadOperation op in pendingOps.ToArray())
            {
                if (op.__unload) { pendingOps.Remove(op); Unload(scenes.FirstOrDefault(s => s.loaded && s.name == op.__scene)); op.__Complete(); continue; }
                if (!op.allowSceneActivation) { op.__progress = 0.9f; continue; }
                pendingOps.Remove(op);
                DoLoad(op.__scene, op.__mode);
                op.__Complete();
            }
        }

        static void Raise(Delegate d, params object[] args)
        {
            if (d == null) return;
            foreach (var h in d.GetInvocationList())
            {
                try { h.DynamicInvoke(args); }
                catch (System.Reflection.TargetInvocationException e) { UnityHost.HandleException(e.InnerException ?? e); }
            }
        }
        static void Unload(Info info)
        {
            if (info == null || !info.loaded) return;
            foreach (var g in UnityHost.__gameObjects.ToArray())
                if (!g.__destroyed && !g.__asset && g.__transform.__parent == null && !g.__dontDestroy && (g.__sceneHandle == info.handle || g.__sceneHandle == 0))
                    UnityHost.DestroyNow(g);
            info.loaded = false;
            scenes.Remove(info);
            Raise(sceneUnloaded, new Scene { __handle = info.handle });
        }

        static bool loading;
        static void DoLoad(string name, LoadSceneMode mode)
        {
            bool was = loading; loading = true;
            try { Load(name, mode); }
            finally { loading = was; }
        }
        static void Load(string name, LoadSceneMode mode)
        {
            var old = GetActiveScene();
            if (mode == LoadSceneMode.Single)
            {
                foreach (var s in scenes.ToArray()) Unload(s);
                foreach (var g in UnityHost.__gameObjects.ToArray())
                    if (!g.__destroyed && !g.__asset && g.__transform.__parent == null && !g.__dontDestroy) UnityHost.DestroyNow(g);
            }
            var info = new Info { handle = nextHandle++, name = name, loaded = true };
            scenes.Add(info);
            var scene = new Scene { __handle = info.handle };
            int prevActive = __activeHandle;
            __activeHandle = info.handle;
            if (mode == LoadSceneMode.Single) Time.__levelLoadTime = Time.__time;
            Action builder;
            if (__builders.TryGetValue(name, out builder) && builder != null)
                UnityHost.Batch(builder);
            if (mode == LoadSceneMode.Additive && prevActive != 0 && __Info(prevActive) != null) __activeHandle = prevActive;
            else Raise(activeSceneChanged, old, scene);
            Raise(sceneLoaded, scene, mode);
        }
    }
}
