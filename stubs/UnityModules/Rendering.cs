// Stand-in for Unity's UnityEngine.Rendering volumes and URP post-processing overrides: parameters are kept, nothing is rendered (not Unity's code).
using System;
using System.Collections.Generic;
using UnityEngine;

namespace UnityEngine.Rendering
{
    public abstract class VolumeParameter
    {
        public bool overrideState { get; set; }
        public virtual void SetValue(VolumeParameter parameter) { }
    }

    public class VolumeParameter<T> : VolumeParameter
    {
        protected T m_Value;
        public VolumeParameter() { }
        public VolumeParameter(T value, bool overrideState = false) { m_Value = value; this.overrideState = overrideState; }
        public virtual T value { get { return m_Value; } set { m_Value = value; } }
        public override void SetValue(VolumeParameter parameter) { var p = parameter as VolumeParameter<T>; if (p != null) m_Value = p.m_Value; }
        public static implicit operator T(VolumeParameter<T> prop) { return prop.m_Value; }
    }

    public class FloatParameter : VolumeParameter<float> { public FloatParameter(float value, bool overrideState = false) : base(value, overrideState) { } }
    public class ClampedFloatParameter : FloatParameter
    {
        public float min, max;
        public ClampedFloatParameter(float value, float min, float max, bool overrideState = false) : base(value, overrideState) { this.min = min; this.max = max; }
        public override float value { get { return m_Value; } set { m_Value = Mathf.Clamp(value, min, max); } }
    }

    public class VolumeComponent : ScriptableObject
    {
        public void SetAllOverridesTo(bool state) { foreach (var f in GetType().GetFields()) if (f.GetValue(this) is VolumeParameter p) p.overrideState = state; }
    }

    public class VolumeProfile : ScriptableObject
    {
        public List<VolumeComponent> components = new List<VolumeComponent>();
        public T Add<T>(bool overrides = false) where T : VolumeComponent
        {
            if (Has<T>()) throw new InvalidOperationException("Component already exists in the volume");
            var c = ScriptableObject.CreateInstance<T>(); c.SetAllOverridesTo(overrides); components.Add(c); return c;
        }
        /// <summary>
        /// Unlike the generic Add and unlike Unity, this overload does not check for an existing
        /// component of the type, so a second call adds a duplicate instead of throwing
        /// InvalidOperationException.
        /// </summary>
        public VolumeComponent Add(Type type, bool overrides = false) { var c = (VolumeComponent)ScriptableObject.CreateInstance(type); c.SetAllOverridesTo(overrides); components.Add(c); return c; }
        public bool Has<T>() where T : VolumeComponent { return components.Exists(c => c is T); }
        public bool TryGet<T>(out T component) where T : VolumeComponent { component = (T)components.Find(c => c is T); return component != null; }
        public void Reset() { components.Clear(); }
    }

    public class Volume : MonoBehaviour
    {
        VolumeProfile m_Profile;
        public VolumeProfile sharedProfile { get; set; }
        public VolumeProfile profile
        {
            get
            {
                if (m_Profile == null)
                {
                    m_Profile = ScriptableObject.CreateInstance<VolumeProfile>();
                    if (sharedProfile != null) foreach (var c in sharedProfile.components) m_Profile.components.Add(Object.Instantiate(c));
                }
                return m_Profile;
            }
            set { m_Profile = value; }
        }
    }
}

namespace UnityEngine.Rendering.Universal
{

    public sealed class ColorAdjustments : VolumeComponent
    {
        public ClampedFloatParameter saturation = new ClampedFloatParameter(0f, -100f, 100f);
    }
}
