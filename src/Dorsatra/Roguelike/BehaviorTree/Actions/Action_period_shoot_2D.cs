/*
 * Extends Action_normal_shoot_2D with a rest period between volleys. OnExecute fails while a rest
 * mark from a previous run lies ahead. OnUpdate checks health, target and distance, waits for the
 * ready mark and for shoot_end_timeStamp to pass, then sets the rest mark shoot_interval seconds
 * later and fails while that mark lies ahead. The Shoot override adds a wait of the weapon's
 * TimeBetweenUses plus shoot_interval, skipped for the first shot, and triggers the Attack
 * animation on the Model child.
 */
using UnityEngine;
using MoreMountains.TopDownEngine;
using ParadoxNotion.Design;
using NodeCanvas.Framework;
using MoreMountains.Tools;
using MoreMountains.Feedbacks;


namespace Dorsatra.Roguelike.BehaviorTree
{
    [Category("EnemyAction")]
    public class Action_period_shoot_2D : Action_normal_shoot_2D
    {

        public float shoot_interval = 2;
        

        protected float shoot_rest_timeStamp;
        protected override void OnExecute()
        {
            if (Time.timeSinceLevelLoad < shoot_rest_timeStamp)
            {
                EndAction(false);
                return;
            }
            base.OnExecute();
        }
        protected override void OnUpdate()
        {
            if (agent.GetComponent<Health>().CurrentHealth <= 0)
            {
                EndAction(false);
                return;
            }
            Transform brainTarget = agent.GetComponent<AIBrain>().Target;
            if (brainTarget == null)
            {
                EndAction(false);
                return;
            }
            // The brain's current target replaces target on every frame.
            target = brainTarget.gameObject;

            if (!distace_to_target.Decide())
            {
                EndAction(false);
                return;
            }
            if (Time.timeSinceLevelLoad < shoot_ready_timeStamp)
            {
                return;
            }

            if(Time.timeSinceLevelLoad > shoot_end_timeStamp)
            {
                if(stop_at_shoot && !agent.GetComponent<PolyNavAgent_with_TopDownEngine>().isCanMove)
                {
                    agent.GetComponent<PolyNavAgent_with_TopDownEngine>().isCanMove = true;

                }

                // Example: shoot_end_timeStamp 11 and shoot_interval 2 give a rest mark of 13. An
                // update at 11.1 fails the action, and any execution before 13 s fails at once.
                // Shoot below is reached only when more than shoot_interval has passed since the
                // end mark.
                shoot_rest_timeStamp = shoot_end_timeStamp + shoot_interval;
            }
            else
            {
                return;
            }


            if (Time.timeSinceLevelLoad < shoot_rest_timeStamp)
            {
                EndAction(false);
                return;
            }
            
            TestFaceTarget();
            TestAimAtTarget();
            Shoot();

            // While shooting, the aim follows _weaponAimDirection. Otherwise it points right or
            // left to match the character's facing.
            if (_weaponAim != null && TargetHandleWeaponAbility.CurrentWeapon != null)
            {
                if (_shooting.value)
                {
                    _weaponAim.SetCurrentAim(_weaponAimDirection);
                    return;
                }
                if (_orientation2D != null)
                {
                    if (_orientation2D.IsFacingRight)
                    {
                        _weaponAim.SetCurrentAim(Vector3.right);
                        return;
                    }
                    else
                    {
                        _weaponAim.SetCurrentAim(Vector3.left);
                    }
                }
            }
        }

        protected override void Shoot()
        {

            // Within TimeBetweenUses of the last shot, the agent is held still. For the following
            // shoot_interval seconds it may move, and no shot fires. Example: TimeBetweenUses 0.5,
            // interval 2 and a last shot at 10 s keep the agent still until 10.5 s and block
            // firing until 12.5 s. isFirstShoot skips this wait.
            if (Time.timeSinceLevelLoad < (shootTimestamp.value + (TargetHandleWeaponAbility.CurrentWeapon.TimeBetweenUses + shoot_interval))  & !isFirstShoot.value)
            {
                if (Time.timeSinceLevelLoad < shootTimestamp.value + TargetHandleWeaponAbility.CurrentWeapon.TimeBetweenUses)
                {
                    agent.GetComponent<PolyNavAgent_with_TopDownEngine>().isCanMove = false;
                }
                else
                {
                    agent.GetComponent<PolyNavAgent_with_TopDownEngine>().isCanMove = true;
                }
                return;
            }

            _shooting.value= true;
            shootTimestamp.value = Time.timeSinceLevelLoad;
            // The next end mark counts from this shot.
            shoot_end_timeStamp = Time.timeSinceLevelLoad + shoot_end_time;
            if(agent.transform.Find("Model").GetComponent<Animator>() != null)
            {
                agent.transform.Find("Model").GetComponent<Animator>().SetTrigger("Attack");
            }
            TargetHandleWeaponAbility.ShootStart();
            _numberOfShoots++;
            if (isFirstShoot.value)
            {
                isFirstShoot.value = false;
            }
            if (shoot_start_feedback != null)
            {
                shoot_start_feedback.value?.PlayFeedbacks();
            }
        }
    }
}
