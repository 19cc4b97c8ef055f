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
        public void Override(T x) { overrideState = true; value = x; }
        public override void SetValue(VolumeParameter parameter) { var p = parameter as VolumeParameter<T>; if (p != null) m_Value = p.m_Value; }
        public static implicit operator T(VolumeParameter<T> prop) { return prop.m_Value; }
    }

    public class BoolParameter : VolumeParameter<bool> { public BoolParameter(bool value, bool overrideState = false) : base(value, overrideState) { } }
    public class IntParameter : VolumeParameter<int> { public IntParameter(int value, bool overrideState = false) : base(value, overrideState) { } }
    public class FloatParameter : VolumeParameter<float> { public FloatParameter(float value, bool overrideState = false) : base(value, overrideState) { } }
    public class ClampedFloatParameter : FloatParameter
    {
        public float min, max;
        public ClampedFloatParameter(float value, float min, float max, bool overrideState = false) : base(value, overrideState) { this.min = min; this.max = max; }
        public override float value { get { return m_Value; } set { m_Value = Mathf.Clamp(value, min, max); } }
    }
    public class MinFloatParameter : FloatParameter
    {
        public float min;
        public MinFloatParameter(float value, float min, bool overrideState = false) : base(value, overrideState) { this.min = min; }
        public override float value { get { return m_Value; } set { m_Value = Mathf.Max(value, min); } }
    }
    public class ColorParameter : VolumeParameter<Color>
    {
        public ColorParameter(Color value, bool overrideState = false) : base(value, overrideState) { }
        public ColorParameter(Color value, bool hdr, bool showAlpha, bool showEyeDropper, bool overrideState = false) : base(value, overrideState) { }
    }
    public class Vector2Parameter : VolumeParameter<Vector2> { public Vector2Parameter(Vector2 value, bool overrideState = false) : base(value, overrideState) { } }

    public class VolumeComponent : ScriptableObject
    {
        public bool active = true;
        public readonly List<VolumeParameter> parameters = new List<VolumeParameter>();
        public virtual bool IsActive() { return active; }
        public void SetAllOverridesTo(bool state) { foreach (var f in GetType().GetFields()) if (f.GetValue(this) is VolumeParameter p) p.overrideState = state; }
    }

    public class VolumeProfile : ScriptableObject
    {
        public List<VolumeComponent> components = new List<VolumeComponent>();
        public bool isDirty { get; set; }
        public T Add<T>(bool overrides = false) where T : VolumeComponent
        {
            if (Has<T>()) throw new InvalidOperationException("Component already exists in the volume");
            var c = ScriptableObject.CreateInstance<T>(); c.SetAllOverridesTo(overrides); components.Add(c); return c;
        }
        public VolumeComponent Add(Type type, bool overrides = false) { var c = (VolumeComponent)ScriptableObject.CreateInstance(type); c.SetAllOverridesTo(overrides); components.Add(c); return c; }
        public void Remove<T>() where T : VolumeComponent { components.RemoveAll(c => c is T); }
        public bool Has<T>() where T : VolumeComponent { return components.Exists(c => c is T); }
        public bool Has(Type type) { return components.Exists(c => type.IsInstanceOfType(c)); }
        public bool TryGet<T>(out T component) where T : VolumeComponent { component = (T)components.Find(c => c is T); return component != null; }
        public bool TryGet<T>(Type type, out T component) where T : VolumeComponent { component = (T)components.Find(c => type.IsInstanceOfType(c)); return component != null; }
        public bool TryGetSubclassOf<T>(Type type, out T component) where T : VolumeComponent { return TryGet(type, out component); }
        public void Reset() { components.Clear(); }
    }

    public class Volume : MonoBehaviour
    {
        VolumeProfile m_Profile;
        public bool isGlobal = true;
        public float weight = 1f;
        public float priority;
        public float blendDistance;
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
        public bool HasInstantiatedProfile() { return m_Profile != null; }
    }
}

namespace UnityEngine.Rendering.Universal
{

    public sealed class ColorAdjustments : VolumeComponent
    {
        public FloatParameter postExposure = new FloatParameter(0f);
        public ClampedFloatParameter contrast = new ClampedFloatParameter(0f, -100f, 100f);
        public ColorParameter colorFilter = new ColorParameter(Color.white, true, false, true);
        public ClampedFloatParameter hueShift = new ClampedFloatParameter(0f, -180f, 180f);
        public ClampedFloatParameter saturation = new ClampedFloatParameter(0f, -100f, 100f);
    }

    public sealed class Bloom : VolumeComponent
    {
        public MinFloatParameter threshold = new MinFloatParameter(0.9f, 0f);
        public MinFloatParameter intensity = new MinFloatParameter(0f, 0f);
        public ClampedFloatParameter scatter = new ClampedFloatParameter(0.7f, 0f, 1f);
        public ColorParameter tint = new ColorParameter(Color.white, false, false, true);
        public MinFloatParameter clamp = new MinFloatParameter(65472f, 0f);
        public BoolParameter highQualityFiltering = new BoolParameter(false);
    }

    public sealed class Vignette : VolumeComponent
    {
        public ColorParameter color = new ColorParameter(Color.black, false, false, true);
        public Vector2Parameter center = new Vector2Parameter(new Vector2(0.5f, 0.5f));
        public ClampedFloatParameter intensity = new ClampedFloatParameter(0f, 0f, 1f);
        public ClampedFloatParameter smoothness = new ClampedFloatParameter(0.2f, 0.01f, 1f);
        public BoolParameter rounded = new BoolParameter(false);
    }

    public sealed class ChromaticAberration : VolumeComponent { public ClampedFloatParameter intensity = new ClampedFloatParameter(0f, 0f, 1f); }
}
