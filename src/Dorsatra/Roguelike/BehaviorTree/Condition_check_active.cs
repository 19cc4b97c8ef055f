/*
 * A condition that stays true for active_seconds after it is first enabled, then returns false
 * once and rearms so the next enable starts a new window.
 */
using MoreMountains.TopDownEngine;
using NodeCanvas.Framework;
using UnityEngine;

namespace Dorsatra.Roguelike.BehaviorTree
{
    [ParadoxNotion.Design.Category("EnemyAction")]
    public class Condition_check_active: ConditionTask
    {
        public float active_seconds;
        protected float active_timeStamp;
        protected bool is_stamping_time = true;

        protected override string OnInit()
        {
            return null;
        }

        /// <summary>
        /// Only the first enable after rearming stamps the time; enables during an open window keep
        /// the original start.
        /// </summary>
        protected override void OnEnable()
        {
            if (is_stamping_time)
            {
                active_timeStamp = Time.timeSinceLevelLoad;
                is_stamping_time = false;
            }
        }

        protected override void OnDisable()
        {
        }

        protected override bool OnCheck()
        {
            // Example: active_seconds 3 stamped at 10 gives true until 13, then false.
            if (Time.timeSinceLevelLoad < active_timeStamp + active_seconds)
            {
                return true;
            }

            is_stamping_time = true;
            return false;

        }
    }
}
