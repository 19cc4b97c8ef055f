/*
 * Holds a NodeCanvas action for a number of seconds read from the blackboard, then reports
 * success.
 */
using UnityEngine;

using ParadoxNotion.Design;
using NodeCanvas.Framework;

namespace Dorsatra.Roguelike.BehaviorTree
{
    public class Acion_wait_for_seconds : ActionTask
    {
        public BBParameter<float> correction_time;
        float end_action_time;
        protected override void OnExecute()
        {
            // The deadline is fixed once, at start. With correction_time 2 executed at 10 s, the
            // action succeeds on the first update at or after 12 s.
            end_action_time = Time.timeSinceLevelLoad + correction_time.value;
        }

        protected override void OnUpdate()
        {
            if(Time.timeSinceLevelLoad >= end_action_time)
            {
                EndAction(true);
            }

        }

    }

}
