// Replacement for Kryz.CharacterStats (the game's edited copy with StatVariable and percentPanelty), written from the game's calls (not the vendor's code).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Kryz.CharacterStats
{
    // Flat: added to the base. PercentAdd: fractions summed, then applied once (x(1+sum)).
    // PercentMult: each multiplies (x(1+v)). percentPanelty: each is a penalty in percent (50 = -50%), applied as x(1-v/100), floored at 0.
    public enum StatModType { Flat = 100, PercentAdd = 200, PercentMult = 300, percentPanelty = 400 }

    public class StatModifier
    {
        public readonly float Value;
        public readonly StatModType Type;
        public readonly int Order;
        public readonly object Source;

        public StatModifier(float value, StatModType type, int order, object source) { Value = value; Type = type; Order = order; Source = source; }
        public StatModifier(float value, StatModType type) : this(value, type, (int)type, null) { }
        public StatModifier(float value, StatModType type, int order) : this(value, type, order, null) { }
        public StatModifier(float value, StatModType type, object source) : this(value, type, (int)type, source) { }
    }

    [Serializable]
    public class CharacterStat
    {
        public float BaseValue;
        protected bool isDirty = true;
        protected float lastBaseValue = float.MinValue;
        protected float _value;
        protected readonly List<StatModifier> statModifiers;

        public CharacterStat() { statModifiers = new List<StatModifier>(); }

        public CharacterStat(float baseValue) : this() { BaseValue = baseValue; }

        public virtual float Value
        {
            get
            {
                if (isDirty || lastBaseValue != BaseValue)
                {
                    lastBaseValue = BaseValue;
                    _value = CalculateFinalValue();
                    isDirty = false;
                }
                return _value;
            }
        }

        public virtual void AddModifier(StatModifier mod)
        {
            // A null modifier is dropped here; the library's AddModifier has no null check and
            // adds it.
            if (mod == null) return;
            isDirty = true;
            statModifiers.Add(mod);
        }

        public virtual bool RemoveModifier(StatModifier mod)
        {
            if (mod == null || !statModifiers.Remove(mod)) return false;
            isDirty = true;
            return true;
        }

        public virtual bool RemoveAllModifiersFromSource(object source)
        {
            int removed = statModifiers.RemoveAll(m => m.Source == source);
            if (removed > 0) isDirty = true;
            return removed > 0;
        }

        protected virtual float CalculateFinalValue()
        {
            var ordered = new List<StatModifier>(statModifiers);
            // stable sort by Order, keeping insertion order for equal orders
            var idx = new Dictionary<StatModifier, int>();
            for (int i = 0; i < ordered.Count; i++) if (!idx.ContainsKey(ordered[i])) idx[ordered[i]] = i;
            // Ties keep insertion order here, while the library orders with List.Sort, which is
            // not stable, so modifiers of equal Order may be applied in another order there.
            ordered.Sort((a, b) => a.Order != b.Order ? a.Order.CompareTo(b.Order) : idx[a].CompareTo(idx[b]));

            float final = BaseValue;
            float percentAddSum = 0f;
            for (int i = 0; i < ordered.Count; i++)
            {
                var mod = ordered[i];
                switch (mod.Type)
                {
                    case StatModType.Flat:
                        final += mod.Value;
                        break;
                    case StatModType.PercentAdd:
                        percentAddSum += mod.Value;
                        if (i + 1 >= ordered.Count || ordered[i + 1].Type != StatModType.PercentAdd)
                        {
                            final *= 1f + percentAddSum;
                            percentAddSum = 0f;
                        }
                        break;
                    case StatModType.PercentMult:
                        final *= 1f + mod.Value;
                        break;
                    case StatModType.percentPanelty:
                        final *= Math.Max(0f, 1f - mod.Value / 100f);
                        break;
                }
            }
            return (float)Math.Round(final, 4);
        }
    }

    [Serializable]
    public class StatVariable : CharacterStat
    {
        public StatVariable() : base() { }
        public StatVariable(float baseValue) : base(baseValue) { }
    }
}
