/*
 * A condition that is true when the Health's current value is at or below check_percent of its
 * maximum.
 */
using MoreMountains.TopDownEngine;
using NodeCanvas.Framework;
using UnityEngine;

namespace Dorsatra.Roguelike.BehaviorTree
{
    [ParadoxNotion.Design.Category("EnemyAction")]
    public class Condition_check_health : ConditionTask<Health>
    {
        public float check_percent = 50;

        protected override string OnInit()
        {
            return null;
        }

        protected override void OnEnable()
        {
        }

        protected override void OnDisable()
        {
        }

        protected override bool OnCheck()
        {
            // The casts make the ratio floating point: 40 of 100 gives 40, which is not above 50,
            // so the check is true.
            if ((float) agent.CurrentHealth / (float) agent.MaximumHealth * 100f > check_percent)
            {
                return false;
            }

            return true;
        }
    }
}
