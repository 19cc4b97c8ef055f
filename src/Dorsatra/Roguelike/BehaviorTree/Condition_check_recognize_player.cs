/*
 * A condition that is true while the AIBrain has a Target, copying that Target into the blackboard
 * target only while that slot is empty.
 */
using MoreMountains.TopDownEngine;
using MoreMountains.Tools;
using NodeCanvas.Framework;
using UnityEngine;

namespace Dorsatra.Roguelike.BehaviorTree
{
    [ParadoxNotion.Design.Category("EnemyAction")]
    public class Condition_check_recognize_player : ConditionTask<AIBrain>
    {
        public BBParameter<Transform> target;

        protected override bool OnCheck()
        {
            var re = agent.Target != null;
            // An existing blackboard value is never replaced, so a later change of the brain's
            // target does not reach it.
            if (re && target.value == null)
            {
                target.value = agent.Target;
            }

            return re;
        }
    }
}
