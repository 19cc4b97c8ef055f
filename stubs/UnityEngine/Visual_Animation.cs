// Stand-in for Unity's Animator, animator controllers and clips: parameters and states are kept, nothing is animated (not Unity's code).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Parameters are kept in per-type dictionaries keyed by the hash of their name, and a play
    /// call only records the state name and a start time. No controller graph or transition runs,
    /// so nothing moves, unlike Unity's Animator.
    /// </summary>
    public enum AnimatorUpdateMode { Normal = 0, AnimatePhysics = 1, UnscaledTime = 2 }
    public enum AnimatorControllerParameterType { Float = 1, Int = 3, Bool = 4, Trigger = 9 }

    public class AnimatorControllerParameter
    {
        public string name;
        public AnimatorControllerParameterType type;
    }

    public class AnimationClip : Object
    {
        public float length { get; set; } = 1f;
    }

    public class RuntimeAnimatorController : Object
    {
        public List<AnimationClip> __clips = new List<AnimationClip>();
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
        public override AnimationClip[] animationClips { get { return runtimeAnimatorController != null ? runtimeAnimatorController.animationClips : base.animationClips; } }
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
        public bool keepAnimatorStateOnDisable { get; set; }
        public AnimatorUpdateMode updateMode { get; set; }

        public bool __IsTriggerSet(string name) { return __triggers.Contains(StringToHash(name)); }

        static void Add(List<AnimatorControllerParameter> l, HashSet<string> seen, int h, AnimatorControllerParameterType t)
        {
            string n = HashName(h); if (seen.Add(n)) l.Add(new AnimatorControllerParameter { name = n, type = t });
        }

        /// <summary>
        /// Setting a name never seen before creates the parameter here, whereas Unity warns that
        /// the parameter does not exist and ignores the call.
        /// </summary>
        public void SetFloat(string name, float value) { __floats[StringToHash(name)] = value; }
        public float GetFloat(string name) { return GetFloat(StringToHash(name)); }
        public float GetFloat(int id) { float v; return __floats.TryGetValue(id, out v) ? v : 0f; }
        public void SetInteger(string name, int value) { __ints[StringToHash(name)] = value; }
        public int GetInteger(string name) { return GetInteger(StringToHash(name)); }
        public int GetInteger(int id) { int v; return __ints.TryGetValue(id, out v) ? v : 0; }
        public void SetBool(string name, bool value) { __bools[StringToHash(name)] = value; }
        public bool GetBool(string name) { return GetBool(StringToHash(name)); }
        public bool GetBool(int id) { bool v; return __bools.TryGetValue(id, out v) && v; }
        /// <summary>
        /// A trigger stays set until ResetTrigger or Rebind, because no transition consumes it as
        /// one would in Unity.
        /// </summary>
        public void SetTrigger(string name) { __triggers.Add(StringToHash(name)); }
        public void ResetTrigger(string name) { __triggers.Remove(StringToHash(name)); }

        public void Play(string stateName) { Play(stateName, -1, 0f); }
        public void Play(string stateName, int layer) { Play(stateName, layer, 0f); }
        public void Play(string stateName, int layer, float normalizedTime) { EnterState(stateName, float.IsNegativeInfinity(normalizedTime) ? 0f : normalizedTime); }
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

    }

}
