/*
 * Plays a start feedback, then an end feedback after delay_time, and succeeds end_delay seconds
 * after that. When the boss manager reports Is_played_turn_angry, it reports success at once and
 * plays nothing.
 */
using UnityEngine;
using ParadoxNotion.Design;
using NodeCanvas.Framework;
using MoreMountains.Tools;
using MoreMountains.TopDownEngine;
using MoreMountains.Feedbacks;
namespace Dorsatra.Roguelike.BehaviorTree
{
    public class Action_call_simple_func_delay : ActionTask
    {
        public BBParameter<Tween_Boss_Manager> boss_manager;
        public BBParameter<MMFeedbacks> start_feedbacks;
        public BBParameter<MMFeedbacks> end_feedbacks;
        public BBParameter<float> delay_time;
        public BBParameter<float> end_delay;
        private float end_action_time;

        private float delay_end_action_time;
        protected override void OnExecute()
        {
            if(boss_manager.value.Is_played_turn_angry)
            {
                EndAction(true);
                return;
            }

            start_feedbacks.value.PlayFeedbacks();
            // Both deadlines count from execution. A delay of 1 and an end_delay of 0.5 at 10 s
            // play the end feedbacks at 11 s and succeed at 11.5 s.
            delay_end_action_time = Time.timeSinceLevelLoad + delay_time.value+ end_delay.value;
            end_action_time = Time.timeSinceLevelLoad + delay_time.value;
        }

        protected override void OnUpdate()
        {
            if(Time.timeSinceLevelLoad >= delay_end_action_time)
            {
                EndAction(true);
                return;
            }
            else if (Time.timeSinceLevelLoad >= end_action_time)
            {
                end_feedbacks.value.PlayFeedbacks();
                // Moving the mark to float.MaxValue stops the end feedbacks from replaying on
                // later frames while the action waits for the final deadline.
                end_action_time = float.MaxValue;
                return;
            }
        }
    }

}
