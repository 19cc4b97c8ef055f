/*
 * A behavior tree action that switches an enemy into a new phase once. It stops navigation, plays
 * a start feedback, plays an end feedback after change_time, and after a further change_end_time
 * swaps the model's animator controller and can resize the agent's box or circle collider. The
 * isChange blackboard flag records that the change is done, so later runs end at once. Every path
 * ends with false, so the tree sees failure both when the change is skipped and when it completes.
 */
using MoreMountains.Feedbacks;
using Newtonsoft.Json.Linq;
using NodeCanvas.Framework;
using ParadoxNotion.Design;
using UnityEngine;
namespace Dorsatra.Roguelike.BehaviorTree
{
    [Category("EnemyAction")]
    public class Action_change_phase : ActionTask
    {
        protected float change_timeStamp;
        protected float change_end_timeStamp;
        protected Animator current_animator;
        public BBParameter<bool> isChange = false;

        protected PolyNavAgent_with_TopDownEngine nav_agent;
        public BBParameter<MMFeedbacks> change_start_feedback;
        public BBParameter<MMFeedbacks> change_end_feedback;
        public float change_time;
        public float change_end_time;
        public BBParameter<RuntimeAnimatorController> change_animator;
        protected bool not_yet_changed =true;
        public bool is_change_shape = false;
        public Vector2 change_col_offset;
        public Vector2 change_col_size;
        public float change_col_radius;
        public float change_avoidance_radius;
        protected override string OnInit()
        {
            // Expects a direct child named Model that carries the Animator whose controller gets
            // replaced.
            current_animator = agent.transform.Find("Model").GetComponent<Animator>();
            nav_agent = agent.GetComponent<PolyNavAgent_with_TopDownEngine>();
            return null;
        }
        protected override void OnExecute()
        {
            if (isChange.value)
            {
                // have changed.
                EndAction(false);
                return;
            }
            change_start_feedback?.value?.PlayFeedbacks();
            // Both deadlines are absolute times since level load. For example, starting at t=10
            // with change_time 1 and change_end_time 0.5, the end feedback fires after 11 and the
            // swap after 11.5.
            change_timeStamp = Time.timeSinceLevelLoad + change_time;
            change_end_timeStamp = change_timeStamp + change_end_time;
            nav_agent.isCanMove = false;
        }

        protected override void OnUpdate()
        {
            // not_yet_changed is only ever set to false here, so the end feedback plays once per
            // task instance.
            if (Time.timeSinceLevelLoad > change_timeStamp && not_yet_changed)
            {
                change_end_feedback?.value?.PlayFeedbacks();
                not_yet_changed = false;
            }
            if (Time.timeSinceLevelLoad > change_end_timeStamp)
            {
                // Update animator
                if(change_animator != null)
                {
                    current_animator.runtimeAnimatorController = change_animator.value;
                }
                
                if (is_change_shape)
                {
                    // A box collider takes priority, and the circle is resized only when there is
                    // no box. change_col_offset is used for both shapes.
                    if(agent.GetComponent<BoxCollider2D>() != null)
                    {
                        agent.GetComponent<BoxCollider2D>().size = change_col_size;
                        agent.GetComponent<BoxCollider2D>().offset = change_col_offset;
                    }
                    else if(agent.GetComponent<CircleCollider2D>() != null)
                    {
                        agent.GetComponent<CircleCollider2D>().radius = change_col_radius;
                        agent.GetComponent<CircleCollider2D>().offset = change_col_offset;
                    }
                    
                }
                // Marks the change in the blackboard and gives movement back before ending.
                isChange.value = true;
                nav_agent.isCanMove = true;
                EndAction(false);
            }
        }
    }
}
