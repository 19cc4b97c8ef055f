/*
 * Freezes an Argos enemy in place and waits for its pattern component to signal that the pattern
 * is over. Execution plays the ready feedback, stops navigation, subscribes Trigger_Action_Finish
 * to the pattern's action_finish_pattern event and fixes the start timer. Each update plays the
 * start feedback once that time arrives. After the event has set end_action, it plays the end
 * feedback and succeeds. If the character dies, the action ends immediately instead.
 */
using UnityEngine;
using ParadoxNotion.Design;
using NodeCanvas.Framework;
using MoreMountains.Tools;
using MoreMountains.TopDownEngine;
using static MoreMountains.TopDownEngine.CharacterStates;
using MoreMountains.Feedbacks;

namespace Dorsatra.Roguelike.BehaviorTree
{
    public class Action_enemy_Argos : ActionTask
    {
        public BBParameter<MMFeedbacks> ready_feedback;
        public BBParameter<MMFeedbacks> start_feedback;
        public BBParameter<MMFeedbacks> end_feedback;
        
        public BBParameter<float> call_start_time;
        public BBParameter<float> call_end_time;
        public BBParameter<Argos_Pattern> pattern;
        protected Character _character;
        protected AIBrain brain;

        PolyNavAgent_with_TopDownEngine nav_agent;

        float call_start_timer;
        float call_end_timer;
        bool end_action;
        /// <summary>
        /// Makes the start feedback play once per execution. OnExecute resets it.
        /// </summary>
        bool call_play_feedback;

        protected override void OnExecute()
        {
            end_action = false;
            call_play_feedback = false;
            ready_feedback.value?.PlayFeedbacks();
            brain = agent.GetComponent<AIBrain>();
            _character = agent.GetComponent<Character>();
            nav_agent = agent.GetComponent<PolyNavAgent_with_TopDownEngine>();
            nav_agent.isCanMove = false;

            pattern.value.action_finish_pattern += Trigger_Action_Finish;
            // Example: call_start_time 0.8 at 20 s plays the start feedback on the first update at
            // or after 20.8 s.
            call_start_timer = Time.timeSinceLevelLoad + call_start_time.value;
            call_end_timer = Time.timeSinceLevelLoad + call_end_time.value;


        }

        protected override void OnUpdate()
        {
            if (DeadCheck())
            {
                return;
            }
            if (!call_play_feedback & call_start_timer <= Time.timeSinceLevelLoad)
            {
                start_feedback.value?.PlayFeedbacks();
                call_play_feedback = true;
            }
            if(end_action)
            {
                end_feedback.value?.PlayFeedbacks();
                base.EndAction(true);
            }

        }

        /// <summary>
        /// Called through the pattern's event. It only raises a flag, so the end feedback and
        /// EndAction run on the next OnUpdate.
        /// </summary>
        private void Trigger_Action_Finish()
        {    
            end_action = true;
        }
        /// <summary>
        /// Returns true after ending the action with success when the character's condition is
        /// Dead, so OnUpdate stops before it touches any feedback.
        /// </summary>
        bool DeadCheck()
        {
            if (_character.ConditionState.CurrentState == CharacterConditions.Dead)
            {
                EndAction(true);
                return true;
            }
            return false;
        }
     
    }

}
