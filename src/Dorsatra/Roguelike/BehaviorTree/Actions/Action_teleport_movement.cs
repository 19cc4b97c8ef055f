/*
 * Teleports the agent to a random offset around the AIBrain's target in two timed stages and
 * reports results through return_type. On a fresh start it picks the destination and snaps it onto
 * the PolyNav map. It also disables every child collider, plays the ready feedback and sets
 * isCanShoot. After move_time plus teleport_ready_time, an update moves the agent, re-enables the
 * colliders and plays the end feedback; the action ends teleport_end_time after landing. Starts
 * that arrive before move_timeStamp do not teleport but end at once, with Reversal inverting the
 * result Origin reports; any other return_type value leaves the action running.
 */
using MoreMountains.Feedbacks;
using MoreMountains.Tools;
using MoreMountains.TopDownEngine;
using NodeCanvas.Framework;
using PolyNav;
using UnityEngine;

namespace Dorsatra.Roguelike.BehaviorTree
{
    [ParadoxNotion.Design.Category("EnemyAction")]
    public class Action_teleport_movement : ActionTask
    {
        protected Vector3 target_position;
        public Vector3 minimum_offset;
        public Vector3 maximum_offset;
        public float move_time;
        public float move_interval;
        public float teleport_ready_time;
        public float teleport_end_time;
        public float shoot_delay;
        protected float shoot_timeStamp;
        protected float move_timeStamp;
        protected float end_timeStamp;
        /// <summary>
        /// Includes colliders on the agent itself as well as its children; cached once at init.
        /// </summary>
        protected Collider2D[] colliders;

        public EndAction_return_type return_type = EndAction_return_type.Reversal;
        public BBParameter<bool> isCanShoot;
        public BBParameter<MMFeedbacks> teleport_ready_feedback;
        public BBParameter<MMFeedbacks> teleport_end_feedback;
        protected bool move_end = false;

        protected override string OnInit()
        {
            colliders = agent.GetComponentsInChildren<Collider2D>();
            return null;
        }

        protected override void OnExecute()
        {
            // Cooldown branch: after a jump, move_timeStamp is landing time plus move_interval
            // plus shoot_delay, and starts before then end without teleporting.
            if (Time.timeSinceLevelLoad < move_timeStamp)
            {

                // Until shoot_delay has passed since landing, Origin reports failure and Reversal
                // success.
                if (Time.timeSinceLevelLoad < shoot_timeStamp)
                {
                    switch (return_type)
                    {
                        case EndAction_return_type.Origin:
                            EndAction(false);
                            break;

                        case EndAction_return_type.Reversal:
                            EndAction();
                            break;

                        default:
                            break;
                    }

                    return;
                }

                // The flag is consumed: only the first start after the shoot delay reports Origin
                // success or Reversal failure; later starts in the cooldown fall to the branch
                // below.
                if (isCanShoot.value)
                {
                    isCanShoot.value = false;
                    switch (return_type)
                    {
                        case EndAction_return_type.Origin:
                            EndAction();
                            break;

                        case EndAction_return_type.Reversal:
                            EndAction(false);
                            break;

                        default:
                            break;
                    }

                    return;
                }

                switch (return_type)
                {
                    case EndAction_return_type.Origin:
                        EndAction(false);
                        break;

                    case EndAction_return_type.Reversal:
                        EndAction();
                        break;

                    default:
                        break;
                }

                return;
            }

            // Set at the start of each teleport so that one post-delay start can consume it.
            isCanShoot.value = true;
            // Requires the AIBrain on the agent to have a non-null Target.
            target_position = agent.GetComponent<AIBrain>().Target.position;
            // Offsets are drawn per axis: with minimum (-2,-2,0) and maximum (2,2,0), the point
            // lies in a 4 by 4 square around the target.
            target_position += new Vector3(Random.Range(minimum_offset.x, maximum_offset.x),
                Random.Range(minimum_offset.y, maximum_offset.y), Random.Range(minimum_offset.z, maximum_offset.z));

            // An off-map point is replaced by the closest edge point of the scene's PolyNav2D.
            if (!Object.FindObjectOfType<PolyNav2D>().PointIsValid(target_position))
            {
                target_position = Object.FindObjectOfType<PolyNav2D>().GetCloserEdgePoint(target_position);
            }

            // Example: started at 5 with move_time 1 and teleport_ready_time 0.5, the jump happens
            // on the first update after 6.5.
            move_timeStamp = Time.timeSinceLevelLoad + move_time + teleport_ready_time;
            teleport_ready_feedback?.value?.PlayFeedbacks();

            // Colliders stay off for the whole warm-up and come back on at the jump or on stop.
            for (int i = 0; i < colliders.Length; i++)
            {
                colliders[i].enabled = false;
            }
        }

        protected override void OnUpdate()
        {
            if (agent.GetComponent<Health>().CurrentHealth <= 0)
            {
                EndAction(false);
                return;
            }

            // move_end is set by the jump and cleared only in OnStop, so this fires
            // teleport_end_time after landing.
            if (move_end && end_timeStamp < Time.timeSinceLevelLoad)
            {
                switch (return_type)
                {
                    case EndAction_return_type.Origin:
                        EndAction(false);
                        return;

                    case EndAction_return_type.Reversal:
                        EndAction();
                        return;

                    default:
                        break;
                }
            }

            // Still warming up; nothing happens until the stored time passes.
            if (Time.timeSinceLevelLoad < move_timeStamp)
                return;

            if (!move_end)
            {
                agent.transform.position = target_position;

                for (int i = 0; i < colliders.Length; i++)
                {
                    colliders[i].enabled = true;
                }

                // Landing at 6.5 with move_interval 3, shoot_delay 1 and teleport_end_time 0.5:
                // the action ends after 7.0, the shoot window opens at 7.5, and the next teleport
                // is allowed from 10.5.
                move_timeStamp = Time.timeSinceLevelLoad + move_interval + shoot_delay;
                shoot_timeStamp = Time.timeSinceLevelLoad + shoot_delay;
                end_timeStamp = Time.timeSinceLevelLoad + teleport_end_time;
                teleport_end_feedback?.value?.PlayFeedbacks();
                move_end = true;
            }
        }

        protected override void OnStop()
        {
            // Reset so the next run can jump again; colliders are re-enabled in case the action
            // stopped mid-warm-up.
            move_end = false;

            for (int i = 0; i < colliders.Length; i++)
            {
                colliders[i].enabled = true;
            }
        }
    }
}
