/*
 * Sends the TopDownEngine PolyNav agent to targetObject's current position and lets the path
 * callback end the action with its reachability result. It also fails on death, when the agent's
 * isCanMove is cleared, or once move_time seconds have passed since start. Stopping halts the
 * agent.
 */
using MoreMountains.Feedbacks;
using MoreMountains.Tools;
using MoreMountains.TopDownEngine;
using NodeCanvas.Framework;
using ParadoxNotion.Design;
using PolyNav;
using UnityEngine;

namespace Dorsatra.Roguelike.BehaviorTree
{
    [ParadoxNotion.Design.Category("EnemyAction")]
    public class Action_switch_movement : ActionTask<PolyNavAgent_with_TopDownEngine>
    {
        [RequiredField] public BBParameter<GameObject> targetObject;
        public new BBParameter<float> speed = 4f;
        public float move_time = 4;
        protected float move_timeStamp;

        protected override string info => $"Seek {targetObject}";

        protected override void OnExecute()
        {
            if (targetObject.value == null)
            {
                EndAction(false);
                return;
            }

            agent.maxSpeed = speed.value;

            // The destination is read once at start, so a moving target is not followed; a false
            // return fails at once, otherwise the callback's canGo decides the outcome.
            if (!agent.SetDestination((Vector2) targetObject.value.transform.position, canGo => { EndAction(canGo); }))
            {
                EndAction(false);
            }

            // Absolute deadline: started at 10 with move_time 4, the action fails on the first
            // update after 14.
            move_timeStamp = Time.timeSinceLevelLoad + move_time;
        }

        protected override void OnUpdate()
        {
            if (agent.GetComponent<Health>().CurrentHealth <= 0)
            {
                EndAction(false);
                return;
            }

            // Runs the base update before the isCanMove and deadline checks.
            base.OnUpdate();

            if (!agent.isCanMove)
            {
                EndAction(false);
                return;
            }

            if (Time.timeSinceLevelLoad > move_timeStamp)
            {
                EndAction(false);
            }
        }

        protected override void OnStop()
        {
            agent.Stop();
        }
    }
}
