// The game's weighted random picker, written from its callers (rewards, spawns, addon types, drop items).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Dorsatra.Util
{
    /// <summary>
    /// Keeps each item's weight in a dictionary for lookup and the items in a list in the order
    /// they were added, so a pick always walks the weight intervals in that order; sum_of_weights
    /// is a running total that every mutator updates.
    /// </summary>
    public class WeightedRandomPicker<T>
    {
        protected readonly Dictionary<T, double> item_weight_dict = new Dictionary<T, double>();
        protected readonly List<T> item_order = new List<T>();
        protected double sum_of_weights;

        public int Count => item_weight_dict.Count;

        public void Add(T item, double weight)
        {
            Check_weight(weight);
            // A duplicate or null item throws here after the weight check, before the list and
            // total change, so the picker is left as it was.
            item_weight_dict.Add(item, weight);
            item_order.Add(item);
            sum_of_weights += weight;
        }

        public void Remove(T item)
        {
            if (item_weight_dict.TryGetValue(item, out double weight))
            {
                item_weight_dict.Remove(item);
                // Removes the first matching entry from the order list, a linear search.
                item_order.Remove(item);
                sum_of_weights -= weight;
            }
        }

        public void ModifyWeight(T item, double weight)
        {
            Check_weight(weight);
            // An item that was never added is ignored without error, though an invalid weight
            // still throws first.
            if (!item_weight_dict.TryGetValue(item, out double old_weight))
            {
                return;
            }
            item_weight_dict[item] = weight;
            sum_of_weights += weight - old_weight;
        }

        public void Clear()
        {
            item_weight_dict.Clear();
            item_order.Clear();
            sum_of_weights = 0;
        }

        //0 <= 값 < 1 의 난수로 가중치 구간을 골라냄
        public T GetRandomPick()
        {
            return GetRandomPick(UnityEngine.Random.value);
        }

        public T GetRandomPick(double random_value)
        {
            if (item_order.Count == 0)
            {
                throw new InvalidOperationException("WeightedRandomPicker has no item to pick.");
            }
            // A value of 1 would make the target equal to the whole total and fall past every
            // interval, so it is pulled just below 1.
            if (random_value >= 1.0) random_value = 0.9999999;
            if (random_value < 0) random_value = 0;

            // Worked example: weights A = 1 and B = 3 (total 4) with value 0.5 give target 2; A
            // ends its interval at 1, which is not above 2; B ends at 4, so B is picked, and only
            // values below 0.25 pick A.
            double target = random_value * sum_of_weights;
            double current = 0;
            T last_positive = item_order[0];
            for (int i = 0; i < item_order.Count; i++)
            {
                double weight = item_weight_dict[item_order[i]];
                // Items of weight zero have no interval and are never picked while any weight is
                // positive.
                if (weight <= 0) continue;
                last_positive = item_order[i];
                current += weight;
                if (target < current)
                {
                    return item_order[i];
                }
            }
            // Reached when the target is not below the final running sum; if every weight is zero,
            // it returns the first item added.
            return last_positive;
        }

        public double GetWeight(T item)
        {
            // An unknown item throws KeyNotFoundException.
            return item_weight_dict[item];
        }

        public double GetNormalizedWeight(T item)
        {
            // Gives 0 for every item while the total is zero, e.g. when all weights are zero.
            return sum_of_weights <= 0 ? 0 : item_weight_dict[item] / sum_of_weights;
        }

        public ReadOnlyDictionary<T, double> GetItemDictReadonly()
        {
            // Wraps the live dictionary, so later changes show through it while it cannot be
            // changed by the caller.
            return new ReadOnlyDictionary<T, double>(item_weight_dict);
        }

        public ReadOnlyDictionary<T, double> GetNormalizedItemDictReadonly()
        {
            // Builds a separate snapshot from the order list that does not follow later changes.
            var normalized = new Dictionary<T, double>();
            foreach (var item in item_order)
            {
                normalized.Add(item, GetNormalizedWeight(item));
            }
            return new ReadOnlyDictionary<T, double>(normalized);
        }

        protected void Check_weight(double weight)
        {
            // Zero is allowed; negative, NaN and infinite weights are refused before any state
            // changes.
            if (weight < 0 || double.IsNaN(weight) || double.IsInfinity(weight))
            {
                throw new ArgumentException("Weight must be a finite number >= 0.", nameof(weight));
            }
        }
    }
}
