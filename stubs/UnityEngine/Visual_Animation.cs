// Stand-in for Unity's Animator, animator controllers and clips: parameters and states are kept, nothing is animated (not Unity's code).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum AnimatorUpdateMode { Normal = 0, AnimatePhysics = 1, UnscaledTime = 2 }
    public enum AnimatorCullingMode { AlwaysAnimate = 0, CullUpdateTransforms = 1, CullCompletely = 2 }
    public enum AnimatorControllerParameterType { Float = 1, Int = 3, Bool = 4, Trigger = 9 }

    public class AnimatorControllerParameter
    {
        public string name;
        public AnimatorControllerParameterType type;
        public float defaultFloat;
        public int defaultInt;
        public bool defaultBool;
        public int nameHash { get { return Animator.StringToHash(name); } }
    }

    public class AnimationClip : Object
    {
        public float length { get; set; } = 1f;
        public float frameRate { get; set; } = 60f;
        public bool isLooping { get; set; }
        public WrapMode wrapMode { get; set; }
        public AnimationEvent[] events { get; set; } = new AnimationEvent[0];
        public void AddEvent(AnimationEvent e) { var l = new List<AnimationEvent>(events); l.Add(e); events = l.ToArray(); }
    }

    public class AnimationEvent
    {
        public string functionName, stringParameter;
        public float floatParameter, time;
        public int intParameter;
        public Object objectReferenceParameter;
    }

    public class RuntimeAnimatorController : Object
    {
        public List<AnimationClip> __clips = new List<AnimationClip>();
        public List<AnimatorControllerParameter> __parameters = new List<AnimatorControllerParameter>();
        public virtual AnimationClip[] animationClips { get { return __clips.ToArray(); } }
    }

    public class AnimatorOverrideController : RuntimeAnimatorController
    {
        readonly Dictionary<string, AnimationClip> overrides = new Dictionary<string, AnimationClip>();
        public AnimatorOverrideController() { }
        public AnimatorOverrideController(RuntimeAnimatorController controller) { runtimeAnimatorController = controller; }
        public RuntimeAnimatorController runtimeAnimatorController { get; set; }
        public AnimationClip this[string name] { get { AnimationClip c; return overrides.TryGetValue(name, out c) ? c : null; } set { overrides[name] = value; } }
        public AnimationClip this[AnimationClip clip] { get { return clip == null ? null : this[clip.name]; } set { if (clip != null) this[clip.name] = value; } }
        public int overridesCount { get { return overrides.Count; } }
        public override AnimationClip[] animationClips { get { return runtimeAnimatorController != null ? runtimeAnimatorController.animationClips : base.animationClips; } }
    }

    public struct AnimatorStateInfo
    {
        internal string __name;
        internal int __hash;
        internal float __normalizedTime, __length, __speed;
        internal bool __loop;
        public bool IsName(string name) { return name != null && (name == __name || Animator.StringToHash(name) == __hash || __name != null && __name.EndsWith("." + name)); }
        public bool IsTag(string tag) { return false; }
        public float normalizedTime { get { return __normalizedTime; } }
        public float length { get { return __length; } }
        public float speed { get { return __speed; } }
        public float speedMultiplier { get { return 1f; } }
        public int fullPathHash { get { return __hash; } }
        public int shortNameHash { get { return __hash; } }
        public int nameHash { get { return __hash; } }
        public int tagHash { get { return 0; } }
        public bool loop { get { return __loop; } }
    }

    public struct AnimatorClipInfo
    {
        internal AnimationClip __clip;
        public AnimationClip clip { get { return __clip; } }
        public float weight { get { return 1f; } }
    }

    public class Animator : Behaviour
    {
        static readonly Dictionary<int, string> hashNames = new Dictionary<int, string>();
        public static int StringToHash(string name)
        {
            if (name == null) return 0;
            unchecked
            {
                uint h = 2166136261u; foreach (char c in name) { h ^= c; h *= 16777619u; }
                int r = (int)h; lock (hashNames) hashNames[r] = name; return r;
            }
        }
        static string HashName(int h) { lock (hashNames) { string n; return hashNames.TryGetValue(h, out n) ? n : "#" + h; } }

        internal Dictionary<int, float> __floats = new Dictionary<int, float>();
        internal Dictionary<int, int> __ints = new Dictionary<int, int>();
        internal Dictionary<int, bool> __bools = new Dictionary<int, bool>();
        internal HashSet<int> __triggers = new HashSet<int>();
        internal List<string> __playLog = new List<string>();
        string __state = "";
        float __stateTime;

        public RuntimeAnimatorController runtimeAnimatorController { get; set; }
        public float speed { get; set; } = 1f;
        public bool applyRootMotion { get; set; }
        public bool keepAnimatorStateOnDisable { get; set; }
        public bool keepAnimatorControllerStateOnDisable { get { return keepAnimatorStateOnDisable; } set { keepAnimatorStateOnDisable = value; } }
        public AnimatorUpdateMode updateMode { get; set; }
        public AnimatorCullingMode cullingMode { get; set; }
        public bool isInitialized { get { return gameObject != null && gameObject.activeInHierarchy; } }
        public bool hasBoundPlayables { get { return runtimeAnimatorController != null; } }
        public int layerCount { get { return 1; } }
        public bool fireEvents { get; set; } = true;

        public string __currentState { get { return __state; } }
        public IList<string> __playedStates { get { return __playLog; } }
        public bool __IsTriggerSet(string name) { return __triggers.Contains(StringToHash(name)); }

        public AnimatorControllerParameter[] parameters
        {
            get
            {
                var l = new List<AnimatorControllerParameter>();
                var seen = new HashSet<string>();
                if (runtimeAnimatorController != null)
                {
                    var rc = runtimeAnimatorController as AnimatorOverrideController;
                    var src = rc != null && rc.runtimeAnimatorController != null ? rc.runtimeAnimatorController : runtimeAnimatorController;
                    foreach (var p in src.__parameters) if (seen.Add(p.name)) l.Add(p);
                }
                foreach (var k in __floats.Keys) Add(l, seen, k, AnimatorControllerParameterType.Float);
                foreach (var k in __ints.Keys) Add(l, seen, k, AnimatorControllerParameterType.Int);
                foreach (var k in __bools.Keys) Add(l, seen, k, AnimatorControllerParameterType.Bool);
                foreach (var k in __triggers) Add(l, seen, k, AnimatorControllerParameterType.Trigger);
                return l.ToArray();
            }
        }
        public int parameterCount { get { return parameters.Length; } }
        public AnimatorControllerParameter GetParameter(int index) { return parameters[index]; }
        static void Add(List<AnimatorControllerParameter> l, HashSet<string> seen, int h, AnimatorControllerParameterType t)
        {
            string n = HashName(h); if (seen.Add(n)) l.Add(new AnimatorControllerParameter { name = n, type = t });
        }

        public void SetFloat(string name, float value) { __floats[StringToHash(name)] = value; }
        public void SetFloat(int id, float value) { __floats[id] = value; }
        public void SetFloat(string name, float value, float dampTime, float deltaTime) { SetFloat(name, value); }
        public void SetFloat(int id, float value, float dampTime, float deltaTime) { SetFloat(id, value); }
        public float GetFloat(string name) { return GetFloat(StringToHash(name)); }
        public float GetFloat(int id) { float v; return __floats.TryGetValue(id, out v) ? v : 0f; }
        public void SetInteger(string name, int value) { __ints[StringToHash(name)] = value; }
        public void SetInteger(int id, int value) { __ints[id] = value; }
        public int GetInteger(string name) { return GetInteger(StringToHash(name)); }
        public int GetInteger(int id) { int v; return __ints.TryGetValue(id, out v) ? v : 0; }
        public void SetBool(string name, bool value) { __bools[StringToHash(name)] = value; }
        public void SetBool(int id, bool value) { __bools[id] = value; }
        public bool GetBool(string name) { return GetBool(StringToHash(name)); }
        public bool GetBool(int id) { bool v; return __bools.TryGetValue(id, out v) && v; }
        public void SetTrigger(string name) { __triggers.Add(StringToHash(name)); }
        public void SetTrigger(int id) { __triggers.Add(id); }
        public void ResetTrigger(string name) { __triggers.Remove(StringToHash(name)); }
        public void ResetTrigger(int id) { __triggers.Remove(id); }

        public void Play(string stateName) { Play(stateName, -1, 0f); }
        public void Play(string stateName, int layer) { Play(stateName, layer, 0f); }
        public void Play(string stateName, int layer, float normalizedTime) { EnterState(stateName, float.IsNegativeInfinity(normalizedTime) ? 0f : normalizedTime); }
        public void Play(int stateNameHash) { EnterState(HashName(stateNameHash), 0f); }
        public void Play(int stateNameHash, int layer) { EnterState(HashName(stateNameHash), 0f); }
        public void Play(int stateNameHash, int layer, float normalizedTime) { EnterState(HashName(stateNameHash), float.IsNegativeInfinity(normalizedTime) ? 0f : normalizedTime); }
        public void PlayInFixedTime(string stateName, int layer = -1, float fixedTime = 0f) { EnterState(stateName, 0f); }
        public void CrossFade(string stateName, float normalizedTransitionDuration) { EnterState(stateName, 0f); }
        public void CrossFade(string stateName, float normalizedTransitionDuration, int layer) { EnterState(stateName, 0f); }
        public void CrossFade(string stateName, float normalizedTransitionDuration, int layer, float normalizedTimeOffset) { EnterState(stateName, normalizedTimeOffset); }
        public void CrossFade(int stateHashName, float normalizedTransitionDuration, int layer = -1, float normalizedTimeOffset = 0f) { EnterState(HashName(stateHashName), normalizedTimeOffset); }
        public void CrossFadeInFixedTime(string stateName, float fixedTransitionDuration, int layer = -1, float fixedTimeOffset = 0f) { EnterState(stateName, 0f); }
        public void CrossFadeInFixedTime(int stateHashName, float fixedTransitionDuration, int layer = -1, float fixedTimeOffset = 0f) { EnterState(HashName(stateHashName), 0f); }
        void EnterState(string name, float normalizedTime)
        {
            __state = name ?? ""; __playLog.Add(__state);
            __stateTime = normalizedTime * StateLength();
            __lastFrame = Time.frameCount; __lastTime = Time.time;
        }
        float StateLength()
        {
            if (runtimeAnimatorController != null)
                foreach (var c in runtimeAnimatorController.animationClips) if (c != null && (c.name == __state || __state.EndsWith("." + c.name))) return c.length > 0 ? c.length : 1f;
            return 1f;
        }
        int __lastFrame; float __lastTime;
        public void Update(float deltaTime) { __stateTime += deltaTime * speed; }
        internal override void __HostDisable() { if (!keepAnimatorStateOnDisable) Rebind(); }
        public void Rebind() { __floats.Clear(); __ints.Clear(); __bools.Clear(); __triggers.Clear(); __state = ""; __stateTime = 0f; }
        public void WriteDefaultValues() { }
        public void StopPlayback() { }
        public void StartPlayback() { }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            float now = updateMode == AnimatorUpdateMode.UnscaledTime ? Time.unscaledTime : Time.time;
            if (__lastFrame != Time.frameCount) { __stateTime += (now - __lastTime) * speed; __lastTime = now; __lastFrame = Time.frameCount; }
            float len = StateLength();
            return new AnimatorStateInfo { __name = __state, __hash = StringToHash(__state), __length = len, __normalizedTime = len > 0 ? __stateTime / len : 0f, __speed = speed };
        }
        public AnimatorStateInfo GetNextAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo(); }
        public bool IsInTransition(int layerIndex) { return false; }
        public AnimatorClipInfo[] GetCurrentAnimatorClipInfo(int layerIndex)
        {
            if (runtimeAnimatorController != null)
                foreach (var c in runtimeAnimatorController.animationClips) if (c != null && c.name == __state) return new[] { new AnimatorClipInfo { __clip = c } };
            return new AnimatorClipInfo[0];
        }
        public int GetLayerIndex(string layerName) { return layerName == "Base Layer" ? 0 : -1; }
        public string GetLayerName(int index) { return index == 0 ? "Base Layer" : ""; }
        public float GetLayerWeight(int index) { return 1f; }
        public void SetLayerWeight(int index, float weight) { }
        public bool HasState(int layerIndex, int stateID) { return true; }
    }

}
