/*
 * Fires the agent's current weapon at its AI target while a distance decision keeps holding.
 * OnExecute prepares the weapon and starts a wind-up. OnUpdate then faces and aims at the target
 * and calls ShootStart, at most once per shoot_end_time interval. Death, a missing target or a
 * failed distance decision during the run ends it with failure. OnStop releases or stops the
 * weapon, restores navigation and plays the end feedback. The shot timestamp and first-shot flag
 * are written to blackboard parameters.
 */
using UnityEngine;
using NodeCanvas.Framework;
using ParadoxNotion.Design;
using MoreMountains.Tools;
using MoreMountains.Feedbacks;
using MoreMountains.TopDownEngine;

namespace Dorsatra.Roguelike.BehaviorTree{

	[Category("EnemyAction")]
	public class Action_normal_shoot_2D : ActionTask{

        [Tooltip("the CharacterHandleWeapon ability this AI action should pilot. If left blank, the system will grab the first one it finds.")]
        public CharacterHandleWeapon TargetHandleWeaponAbility;
        public enum AimOrigins { Transform, SpawnPoint }
        [Tooltip("the origin we'll take into account when computing the aim direction towards the target")]
        public AimOrigins AimOrigin = AimOrigins.Transform;
        [Tooltip("if true, the Character will face the target (left/right) when shooting")]
        public bool FaceTarget = true;
        [Tooltip("if true the Character will aim at the target when shooting")]
        public bool AimAtTarget = false;
        /// <summary>
        /// Set to true by each Shoot and to false in OnStop.
        /// </summary>
        public BBParameter<bool> _shooting=false;
        public BBParameter<bool> isFirstShoot=true;
        protected CharacterOrientation2D _orientation2D;
        protected Character _character;
        protected GameObject target;
        protected WeaponAim _weaponAim;
        protected ProjectileWeapon _projectileWeapon;
        protected Vector3 _weaponAimDirection;
        protected int _numberOfShoots;
        protected AIDecisionDistanceToTarget distace_to_target;
        public float shoot_ready_time;
        protected float shoot_ready_timeStamp;
        public float shoot_end_time;
        protected float shoot_end_timeStamp;
        public bool stop_at_shoot=false;

        public BBParameter<float> shootTimestamp;
        public BBParameter<MMFeedbacks> shoot_ready_feedback;
        public BBParameter<MMFeedbacks> shoot_start_feedback;
        public BBParameter<MMFeedbacks> shoot_end_feedback;


		protected override string OnInit(){
            _character = agent.GetComponent<Character>();
            // Both lookups go through the Character's abilities and stay null when there is no
            // Character.
            _orientation2D = (_character == null) ? null:_character.FindAbility<CharacterOrientation2D>();
            if (TargetHandleWeaponAbility == null)
            { 
                TargetHandleWeaponAbility = (_character == null) ? null:_character.FindAbility<CharacterHandleWeapon>(); 
            }
			distace_to_target=agent.GetComponent<AIDecisionDistanceToTarget>();
			return null;
		}

		protected override void OnExecute(){
			// The range check comes first, so a failing decision ends the run with failure without
			// playing any feedback.
			if (!distace_to_target.Decide()){
				EndAction(false);
				return;
			}
            // Replaced each frame in OnUpdate by the AI brain's target.
            target=GameObject.FindGameObjectWithTag("Player");
            _numberOfShoots=0;
            // Cached per run from the weapon held at this moment.
            _weaponAim = TargetHandleWeaponAbility.CurrentWeapon.gameObject.MMGetComponentNoAlloc<WeaponAim>();
            _projectileWeapon = TargetHandleWeaponAbility.CurrentWeapon.gameObject.MMGetComponentNoAlloc<ProjectileWeapon>();
            MakeChangesToTheWeapon();
            shoot_ready_timeStamp=Time.timeSinceLevelLoad+shoot_ready_time;
            if (stop_at_shoot){
				// With stop_at_shoot, navigation is held from the wind-up until the interval after
				// the first shot has passed.
				agent.GetComponent<PolyNavAgent_with_TopDownEngine>().isCanMove=false;
			}
			if (shoot_ready_feedback!=null){
				shoot_ready_feedback.value?.PlayFeedbacks();
			}
		}

		protected override void OnUpdate(){
			if(agent.GetComponent<Health>().CurrentHealth<=0){
				EndAction(false);
				return;
			}
			if (agent.GetComponent<AIBrain>().Target==null){
				EndAction(false);
				return;
			}
			target=agent.GetComponent<AIBrain>().Target.gameObject;
			if (!distace_to_target.Decide()){
				EndAction(false);
				return;
			}

			if (Time.timeSinceLevelLoad<shoot_ready_timeStamp){
				return;
			}

			// Shots are spaced by shoot_end_time because each Shoot pushes shoot_end_timeStamp
			// forward; with 0.5, a shot at t=3 means the next comes on the first frame after 3.5.
			// The timestamp is not reset per run, so a new run also waits out the previous run's
			// last interval.
			if (Time.timeSinceLevelLoad>shoot_end_timeStamp){
				if (stop_at_shoot && !agent.GetComponent<PolyNavAgent_with_TopDownEngine>().isCanMove){
					// Navigation is handed back here, and this run does not hold it again.
					agent.GetComponent<PolyNavAgent_with_TopDownEngine>().isCanMove=true;
				}
			}
			else{
				return;
			}

            TestFaceTarget();
            TestAimAtTarget();
            Shoot();

            // The weapon aim is set after shooting; _weaponAimDirection changes only when
            // AimAtTarget is on and otherwise keeps its last value.
            if ((TargetHandleWeaponAbility.CurrentWeapon != null) && (_weaponAim!=null))
            {
                if (_shooting.value)
                {
                    _weaponAim.SetCurrentAim(_weaponAimDirection);
                }
                else
                {
                    if (_orientation2D != null)
                    {
                        if (_orientation2D.IsFacingRight)
                        {
                            _weaponAim.SetCurrentAim(Vector3.right);

                        }
                        else
                        {
                            _weaponAim.SetCurrentAim(Vector3.left);
                        }
                    }
                }
            }
		}

		protected override void OnStop(){
			if (TargetHandleWeaponAbility!=null){
				// A weapon waiting between uses gets Trigger_release_true; a weapon in any other
				// state is force-stopped.
				if(TargetHandleWeaponAbility.CurrentWeapon.WeaponState.CurrentState==Weapon.WeaponStates.WeaponDelayBetweenUses){
					TargetHandleWeaponAbility.CurrentWeapon.Trigger_release_true();
				}
				else{
					TargetHandleWeaponAbility.ForceStop();
				}
			}
            _shooting.value=false;
			if (stop_at_shoot){
				agent.GetComponent<PolyNavAgent_with_TopDownEngine>().isCanMove=true;
			}
			if (shoot_end_feedback!=null){
				shoot_end_feedback.value?.PlayFeedbacks();
			}
		}

        protected virtual void MakeChangesToTheWeapon()
        {
            // we make changes
            if (TargetHandleWeaponAbility.CurrentWeapon != null)
            {
                TargetHandleWeaponAbility.CurrentWeapon.TimeBetweenUsesReleaseInterruption = true;
            }
        }		
        protected virtual void TestFaceTarget()
        {    
            if (!FaceTarget)
            {
                return;
            }
            // Faces left only when the agent is strictly to the right of the target; equal x faces
            // right.
            if (agent.transform.position.x>target.transform.position.x){
            	_orientation2D.FaceDirection(-1);
            }
            else{
            	_orientation2D.FaceDirection(1);
           }

        } 

        protected virtual void TestAimAtTarget()
        {
            if (!AimAtTarget)
            {
                return;
            }
            if (TargetHandleWeaponAbility.CurrentWeapon != null)
            {
                if (_weaponAim == null)
                {
                    _weaponAim = TargetHandleWeaponAbility.CurrentWeapon.gameObject.MMGetComponentNoAlloc<WeaponAim>();
                }
                if (_weaponAim != null)
                {
                    // SpawnPoint mode aims from the projectile spawn, refreshed first by
                    // DetermineSpawnPosition; without a ProjectileWeapon it falls back to the
                    // character position.
                    if ((AimOrigin == AimOrigins.SpawnPoint) && (_projectileWeapon != null))
                    {
                        _projectileWeapon.DetermineSpawnPosition();
                        _weaponAimDirection = target.transform.position - _projectileWeapon.SpawnPosition;
                    }
                    else
                    {
                        _weaponAimDirection = target.transform.position - _character.transform.position;
                    }
                }
            }  
        }

        protected virtual void Shoot()
        {
            _shooting.value = true;
            shootTimestamp.value=Time.timeSinceLevelLoad;
            TargetHandleWeaponAbility.ShootStart();
            _numberOfShoots++;
            shoot_end_timeStamp=Time.timeSinceLevelLoad+shoot_end_time;
            if (shoot_start_feedback!=null){
				shoot_start_feedback.value?.PlayFeedbacks();
			}
            // isFirstShoot becomes false on the first shot and is never set back to true by this
            // task.
            if (isFirstShoot.value){
                isFirstShoot.value=false;
            }
        }
    }
}
