/*
 * Fires one shot per execution for an enemy: a ready delay, a weapon trigger or replacement
 * feedback, a shooting window and an end delay, followed by a cooldown. OnExecute refuses to start
 * in a cancel state, out of range or during cooldown; otherwise it sets the timeline and may
 * freeze navigation. OnUpdate fires once the ready delay passes and ends after both windows
 * expire. OnStop releases the weapon trigger and, only if a shot was fired, plays the end feedback
 * and starts the cooldown.
 */
using UnityEngine;
using System.Collections.Generic;
using MoreMountains.TopDownEngine;
using ParadoxNotion.Design;
using NodeCanvas.Framework;
using MoreMountains.Tools;
using MoreMountains.Feedbacks;

namespace Dorsatra.Roguelike.BehaviorTree
{
    [Category("EnemyAction")]
    public class Action_oneshot_shoot_2D : ActionTask
    {
        /// <summary>
        /// When left unassigned, it is taken from the agent's CharacterHandleWeapon, both on init
        /// and on execute.
        /// </summary>
        public CharacterHandleWeapon TargetHandleWeaponAbility;
        public bool is_block_handle_weapon;
        public BBParameter<MMFeedbacks> replace_action;
        public enum AimOrigins { Transform, SpawnPoint };
        public AimOrigins AimOrigin = AimOrigins.Transform;
        public bool AimAtTarget = true;
        public bool stop_at_shoot;
        public bool use_distance_range;
        public bool FaceTarget = true;
        /// <summary>
        /// Shared through the blackboard. It stays true from the shot until OnStop, which keeps
        /// OnUpdate from entering Shoot again.
        /// </summary>
        public BBParameter<bool> _shooting = false;
        public BBParameter<bool> isCanShoot = true;

        /// <summary>
        /// Conditions in which a shot is refused at execute, or abandoned when the ready delay
        /// ends.
        /// </summary>
        public List<CharacterStates.CharacterConditions> cancle_states = new List<CharacterStates.CharacterConditions>();

        protected CharacterOrientation2D _orientation2D;
        protected Character _character;
        protected GameObject target;
        protected WeaponAim _weaponAim;
        protected ProjectileWeapon _projectileWeapon;
        protected Vector3 _weaponAimDirection;
        protected int _numberOfShoots;

        protected AIDecisionDistanceToTarget distace_to_target;

        public BBParameter<float> shootTimestamp;

        public BBParameter<float> shoot_ready_time;
        protected float shoot_ready_timeStamp;

        public BBParameter<float> shooting_time;
        protected float shooting_timeStamp;

        public BBParameter<float> shoot_interval_time;
        protected float shoot_interval_timeStamp;

        public BBParameter<float> shoot_end_time;
        protected float shoot_end_timeStamp;

        public BBParameter<MMFeedbacks> shoot_ready_feedback;

        public BBParameter<MMFeedbacks> shoot_start_feedback;

        public BBParameter<MMFeedbacks> shoot_end_feedback;

        protected Health health;

        protected bool is_shoot_end;
        protected PolyNavAgent_with_TopDownEngine nav_agent;
        protected Enemy_info enemy_info;

        protected override string OnInit()
        {
            _character = agent.GetComponent<Character>();
            _orientation2D = _character?.FindAbility<CharacterOrientation2D>();
            health = agent.GetComponent<Health>();
            if(TargetHandleWeaponAbility == null)
            {
                TargetHandleWeaponAbility = agent.GetComponent<CharacterHandleWeapon>();
            }
            distace_to_target = agent.GetComponent<AIDecisionDistanceToTarget>();
            nav_agent = agent.GetComponent<PolyNavAgent_with_TopDownEngine>();
            enemy_info = agent.GetComponent<Enemy_info>();
            return null;
        }

        protected override void OnExecute()
        {
            if (TargetHandleWeaponAbility == null)
            {
                TargetHandleWeaponAbility = agent.GetComponent<CharacterHandleWeapon>();

            }
            if (cancle_states.Contains(_character.ConditionState.CurrentState))
            {
                EndAction(false);
                return;
            }
            if (use_distance_range)
            {
                // With use_distance_range, the AIDecisionDistanceToTarget component must approve.
                // When it does not, firing is stopped and the action fails.
                if (!distace_to_target.Decide())
                {

                    TargetHandleWeaponAbility.ShootStop();
                    if (enemy_info != null)
                        enemy_info.is_scrollable = true;
                    EndAction(false);
                    return;
                }
            }

            // shoot_interval_timeStamp is the cooldown set by OnStop. Example: an interval of 3
            // after a stop at 12 s makes every execution before 15 s fail.
            if (Time.timeSinceLevelLoad < shoot_interval_timeStamp)
            {
                if (_numberOfShoots != 0) _numberOfShoots = 0;
                // Movement is handed back only when the navigation agent's Origin_can_move is set.
                // The same rule applies at the other exits.
                if (stop_at_shoot && nav_agent.Origin_can_move)
                {
                    nav_agent.isCanMove = true;
                }
                if (enemy_info != null)
                    enemy_info.is_scrollable = true;
                EndAction(false);
                return;
            }
            target = GameObject.FindGameObjectWithTag("Player");

            _numberOfShoots = 0;
            if (TargetHandleWeaponAbility != null && TargetHandleWeaponAbility.CurrentWeapon == null)
            {
                TargetHandleWeaponAbility.Setup();
            }
            if (shoot_ready_feedback != null)
            {
                shoot_ready_feedback.value?.PlayFeedbacks();
            }
            shoot_ready_timeStamp = Time.timeSinceLevelLoad + shoot_ready_time.value;
            shooting_timeStamp = shoot_ready_timeStamp + shooting_time.value;
            // This provisional end mark is replaced once the shooting window passes. Example at 10
            // s with ready 0.5, shooting 1 and end 0.3: the shot fires after 10.5 s, is_shoot_end
            // is set after 11.5 s, and the action succeeds after 11.8 s.
            shoot_end_timeStamp = Time.timeSinceLevelLoad + shoot_end_time.value;
            if (stop_at_shoot)
            {
                nav_agent.isCanMove = false;
            }
            // is_scrollable stays false while the attack runs. It is set back to true when the
            // action ends through OnUpdate or Cancle_action.
            if (enemy_info != null)
                enemy_info.is_scrollable = false;
        }

        protected override void OnUpdate()
        {
            if (health.CurrentHealth <= 0)
            {
                if(TargetHandleWeaponAbility != null)
                    TargetHandleWeaponAbility.ShootStop();
                if (enemy_info != null)
                    enemy_info.is_scrollable = true;
                EndAction(false);
                return;
            }
            if (Time.timeSinceLevelLoad > shoot_ready_timeStamp && !_shooting.value)
            {
                if(cancle_states.Contains(_character.ConditionState.CurrentState))
                {
                    Cancle_action();
                    return;
                }
                Shoot();
                // The window is rebuilt from the ready mark, so it counts from the scheduled shot
                // time rather than the frame that fired.
                shooting_timeStamp = shoot_ready_timeStamp + shooting_time.value;
            }
            if(Time.timeSinceLevelLoad > shooting_timeStamp)
            {
                
                is_shoot_end = true;
                // The end mark is recomputed every frame after the window, but both inputs are
                // fixed by then.
                shoot_end_timeStamp = shooting_timeStamp + shoot_end_time.value;
            }
            // Requiring is_shoot_end prevents the provisional mark from OnExecute ending the
            // action early when shoot_end_time is shorter than ready plus shooting time.
            if (Time.timeSinceLevelLoad > shoot_end_timeStamp & is_shoot_end)
            {
                if (stop_at_shoot && nav_agent.Origin_can_move)
                {
                    nav_agent.isCanMove = true;
                }
                if (enemy_info != null)
                    enemy_info.is_scrollable = true;
                EndAction(true);
            }
        }

        protected override void OnStop()
        {
            if (TargetHandleWeaponAbility != null && TargetHandleWeaponAbility.CurrentWeapon != null)
            {
                TargetHandleWeaponAbility.CurrentWeapon.Trigger_release_true();
            }

            _shooting.value = false;
            is_shoot_end = false;
            // The cooldown starts only if a shot happened. A run that failed or was cancelled
            // before firing can therefore retry on the next execution.
            if (_numberOfShoots > 0)
            {
                if (shoot_end_feedback != null)
                {
                    shoot_end_feedback.value?.PlayFeedbacks();
                }

                shoot_interval_timeStamp = Time.timeSinceLevelLoad + shoot_interval_time.value;
            }
        }

        /// <summary>
        /// Fires at most once per execution, because _numberOfShoots is zeroed in OnExecute and
        /// counted here. The shot goes to replace_action's feedbacks when one is set, otherwise to
        /// the weapon unless is_block_handle_weapon is set. With both off, only the feedback and
        /// flags change.
        /// </summary>
        protected virtual void Shoot()
        {
            if (_numberOfShoots > 0)
            {
                return;
            }
            if (stop_at_shoot && nav_agent.isCanMove)
            {
                nav_agent.isCanMove = false;
            }
            _shooting.value = true;
            shootTimestamp.value = Time.timeSinceLevelLoad;
            if (shoot_start_feedback != null)
            {
                shoot_start_feedback.value?.PlayFeedbacks();
            }
            if (replace_action != null && replace_action.value != null)
            {
                replace_action.value?.PlayFeedbacks();
            }
            else if(!is_block_handle_weapon)
            {
                if (TargetHandleWeaponAbility != null)
                {
                    TargetHandleWeaponAbility.ShootStart();
                }
            }
            _numberOfShoots++;

        }

        /// <summary>
        /// Still plays the start and end feedbacks, restores movement and scrollability, and
        /// reports success. No shot is counted, so OnStop starts no cooldown.
        /// </summary>
        protected void Cancle_action()
        {
            shoot_start_feedback.value?.PlayFeedbacks();
            shoot_end_feedback.value?.PlayFeedbacks();
            is_shoot_end = true;
            if (stop_at_shoot && nav_agent.Origin_can_move)
            {
                nav_agent.isCanMove = true;
            }
            if (enemy_info != null)
                enemy_info.is_scrollable = true;
            EndAction(true);
            
         }

    }
}
