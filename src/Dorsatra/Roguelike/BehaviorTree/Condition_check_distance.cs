/*
 * A condition that compares the straight-line distance from the AIBrain to its Target with a
 * blackboard distance. Lower is true within that distance and Higher is true beyond it. With no
 * Target, the check is always false.
 */
using MoreMountains.TopDownEngine;
using MoreMountains.Tools;
using NodeCanvas.Framework;
using UnityEngine;


namespace Dorsatra.Roguelike.BehaviorTree
{
    [ParadoxNotion.Design.Category("EnemyAction")]
    public class Condition_check_distance : ConditionTask<AIBrain>
    {
        public BBParameter<float> distance;

        public Check_distance_mode check_mode;

        public enum Check_distance_mode
        {
            Lower,
            Higher
        }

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
            if (agent.Target == null) return false;
            // Equality counts as within: with distance 5 and a gap of exactly 5, Lower is true and
            // Higher is false.
            if (Vector3.Distance(agent.Target.position, agent.transform.position) <= distance.value)
            {
                switch (check_mode)
                {
                    case Check_distance_mode.Lower:
                        return true;

                    case Check_distance_mode.Higher:
                        return false;

                    // Unlisted modes fall back to the same answers as Lower in both branches.
                    default:
                        return true;
                }
            }
            else
            {
                switch (check_mode)
                {
                    case Check_distance_mode.Lower:
                        return false;

                    case Check_distance_mode.Higher:
                        return true;

                    default:
                        return false;
                }
            }
        }
    }
}
