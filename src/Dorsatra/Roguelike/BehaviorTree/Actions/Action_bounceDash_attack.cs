/*
 * Runs a dash-and-bounce attack for an enemy behavior-tree node. After a wind-up, the agent moves
 * each frame along a direction toward its AI target, reflects that direction off obstacle
 * colliders, and after a set number of hits falls into a groggy pause before finishing. OnExecute
 * aims and starts the wind-up, and OnUpdate steps through wind-up, dash with overlap checks,
 * groggy and recovery in that order. Colliding, EvaluateHit2D and Bounce2D turn an overlap into
 * either a bounce or the groggy state. A run that starts within dash_delay of the previous
 * recovery ends at once, and return_type decides whether each outcome reports success or failure.
 */
using UnityEngine;
using System.Collections.Generic;
using NodeCanvas.Framework;
using ParadoxNotion.Design;
using MoreMountains.Tools;
using MoreMountains.TopDownEngine;
using MoreMountains.Feedbacks;

namespace Dorsatra.Roguelike.BehaviorTree{
	[Category("EnemyAction")]
	public class Action_bounceDash_attack : ActionTask<CharacterMovement>{
		/// <summary>
		/// Unit travel direction: aimed at the target in OnExecute and replaced by the reflected
		/// direction on each bounce.
		/// </summary>
		protected Vector3 direction=Vector3.left;
		public float BounceRaycastLength=1f;
		public LayerMask BounceLayers=LayerManager.ObstaclesLayerMask;
		public Vector2 SpeedModifier=Vector2.one;
        public EndAction_return_type return_type;
        protected bool isGroggy;
        protected Collider2D _collider2D;
        public float speed;
        public BBParameter<MMFeedbacks> bounce_feedback;
        public BBParameter<MMFeedbacks> groggy_start_feedback;
        public BBParameter<MMFeedbacks> groggy_end_feedback;
        public BBParameter<MMFeedbacks> dash_ready_feedback;
        public BBParameter<MMFeedbacks> dash_start_feedback;
        public BBParameter<MMFeedbacks> dash_end_feedback;
        public float Acceleration;
        public float groggy_end_delay;
        protected Vector3 _positionLastFrame;
        protected Vector3 _raycastDirection;
        protected Vector3 _reflectedDirection;
        /// <summary>
        /// Obstacle hits a dash takes: each hit spends one, and the hit that brings the count to
        /// zero or below starts the groggy state instead of bouncing, so 3 gives two bounces and 1
        /// or 0 gives none.
        /// </summary>
        public int amountOfBounces;
        protected int _bouncesLeft;
        /// <summary>
        /// Rolled once in OnInit between SpeedModifier.x and SpeedModifier.y, so every bounce of
        /// every run uses the same multiplier.
        /// </summary>
        protected float _randomSpeedModifier;
        protected float _startSpeed;
        protected Vector3 _movement;
        protected Rigidbody2D _rigidBody2D;
        protected ContactFilter2D filter;
		public float dash_ready_time=0.3f;
        public float dash_delay=3f;
        public float groggy_time=3f;
        protected float start_timeStamp;
        protected float end_timeStamp;
        /// <summary>
        /// Set to the moment of the final hit plus groggy_time, so the recovery checks in OnUpdate
        /// already include the groggy duration.
        /// </summary>
        protected float groggy_timeStamp;
        protected float bounce_enter_timeStamp;

		protected override string OnInit(){
            _collider2D=agent.GetComponent<Collider2D>();
            _rigidBody2D=agent.GetComponent<Rigidbody2D>();
            _randomSpeedModifier=Random.Range(SpeedModifier.x,SpeedModifier.y);
            _startSpeed=speed;
            if (_collider2D!=null){
                _collider2D.enabled=false;
                _collider2D.enabled=true;
            }
            // Limits the per-frame overlap query in OnUpdate to BounceLayers.
            filter.layerMask=BounceLayers;
            filter.useLayerMask=true;
            
            // Contact damage starts disabled; OnUpdate enables it on the first dash frame and
            // EvaluateHit2D disables it again when the agent goes groggy.
            damage=agent.GetComponent<DamageOnTouch>();
            if (damage!=null){
                damage.enabled=false;
            }
            face=agent.GetComponent<Face_to_target_2D>();
            
            enemy_info=agent.GetComponent<Enemy_info>();

			return null;
		}

		protected override void OnExecute(){
            // end_timeStamp is set when recovery starts, so a run within dash_delay seconds of it
            // ends immediately. Here Normal reports failure and Reversal success, the opposite of
            // a completed dash. Since end_timeStamp starts at zero, this also applies during the
            // first dash_delay seconds after level load.
            if (Time.timeSinceLevelLoad<end_timeStamp+dash_delay){
                switch (return_type)
                {
                    case EndAction_return_type.Normal:
                        EndAction(false);
                        return;
                    case EndAction_return_type.Reversal:
                        EndAction(true);
                        return;
                }
            }
            // The bounce budget and speed are restored each run because Bounce2D and Movement
            // change them during a dash.
            _bouncesLeft=amountOfBounces;
            speed=_startSpeed;
            direction=(agent.GetComponent<AIBrain>().Target.position-agent.transform.position).normalized;
            // Stops path navigation so it does not compete with this task setting the rigidbody
            // position directly.
            agent.GetComponent<PolyNavAgent_with_TopDownEngine>().isCanMove=false;
            if (dash_ready_feedback!=null){
                dash_ready_feedback.value?.PlayFeedbacks();
            }
            start_timeStamp=Time.timeSinceLevelLoad;
            if (enemy_info!=null){
                // is_scrollable stays false for the whole attack and is set back to true only on
                // death or on completion.
                enemy_info.is_scrollable=false;
            }
		}
        protected bool isDashStart;
        protected bool isEnd;
        protected DamageOnTouch damage;
        protected Face_to_target_2D face;
        protected Enemy_info enemy_info;

		protected override void OnUpdate(){
            // Death ends the run with failure whatever return_type is, after restoring
            // is_scrollable.
            if (agent.GetComponent<Health>().CurrentHealth<=0){
                if (enemy_info!=null){
                    enemy_info.is_scrollable=true;
                }
                EndAction(false);
                return;
            }
            if (!isGroggy){
                // Wind-up: nothing moves until dash_ready_time seconds after OnExecute.
                if (Time.timeSinceLevelLoad<start_timeStamp+dash_ready_time){
                    return;
                }
                // isDashStart limits this block to the first dash frame; OnStop clears it for the
                // next run.
                if (!isDashStart){
                    if (dash_start_feedback!=null){
                        dash_start_feedback.value?.PlayFeedbacks();
                    }
                    isDashStart=true;
                    damage.enabled=true;
                    face.is_target_movePoint=true;
                }
                
                // Colliding runs before _positionLastFrame is updated, so _raycastDirection holds
                // the displacement since the previous frame, and Bounce2D reflects that.
                Movement();
                List<Collider2D> results=new List<Collider2D>();
                Physics2D.OverlapCollider(_collider2D,filter, results);
                if (results.Count>0){
                    for (int i=0;i<results.Count;i++){
                        Colliding(results[i].gameObject);
                    }
                }
                _positionLastFrame=agent.transform.position;
            }
            else{
                // groggy_timeStamp already includes groggy_time, so recovery begins groggy_time +
                // dash_ready_time after the final hit; for example, 3 and 0.3 give 3.3 seconds.
                if (Time.timeSinceLevelLoad>groggy_timeStamp+dash_ready_time){
                    // isEnd makes the end feedback and the cooldown reference end_timeStamp happen
                    // only once per groggy phase.
                    if (!isEnd){
                        end_timeStamp=Time.timeSinceLevelLoad;
                        if (groggy_end_feedback!=null){
                            groggy_end_feedback.value?.PlayFeedbacks();
                        }
                        isEnd=true;
                    }
                    // After a further groggy_end_delay, navigation and facing return to normal and
                    // the task ends: Normal reports success, Reversal failure.
                    if (Time.timeSinceLevelLoad>groggy_timeStamp+dash_ready_time+groggy_end_delay){
                        isGroggy=false;
                        agent.GetComponent<PolyNavAgent_with_TopDownEngine>().isCanMove=true;
                        face.is_target_movePoint=false;

                        switch (return_type)
                        {
                            case EndAction_return_type.Normal:
                                if (enemy_info!=null){
                                    enemy_info.is_scrollable=true;
                                }
                                EndAction(true);
                                break;
                            case EndAction_return_type.Reversal:
                                if (enemy_info!=null){
                                    enemy_info.is_scrollable=true;
                                }
                                EndAction(false);
                                break;
                        }
                    }
                }
            }            
		}

		protected override void OnStop(){
            // OnStop clears per-run flags and the direction; isGroggy is cleared only by the
            // recovery path in OnUpdate.
            damage.enabled=true;
            direction=Vector3.zero;
            isDashStart=false;
            isEnd=false;
		}

		protected override void OnPause(){}

        protected virtual void Colliding(GameObject collider)
        {
            // if the object we're colliding with is part of our BounceLayers...
            if (!BounceLayers.MMContains(collider.layer))
            {
                return;
            }
            _raycastDirection=agent.transform.position-_positionLastFrame;
            // The ray is cast from the current position along the travel direction. An overlapping
            // collider that is not ahead within BounceRaycastLength gives no hit, so no bounce is
            // spent.
            RaycastHit2D boundsHit=MMDebug.RayCast(agent.transform.position,direction.normalized,BounceRaycastLength,BounceLayers,MMColors.DarkOrange,true);
            
            EvaluateHit2D(boundsHit);
        }

        protected virtual void EvaluateHit2D(RaycastHit2D hit)
        {
            // if we hit something...
            if (hit)
            {
                // Each overlapping collider in a frame calls this, so a single frame can spend
                // more than one bounce if several rays hit.
                _bouncesLeft--;
                if (_bouncesLeft>0){
                    Bounce2D(hit);
                }
                else{
                    if (groggy_start_feedback!=null){
                        groggy_start_feedback.value?.PlayFeedbacks();
                    }
                    if (dash_end_feedback!=null){
                        dash_end_feedback.value?.PlayFeedbacks();
                    }
                    damage.enabled=false;
                    isGroggy=true;
                    groggy_timeStamp=Time.timeSinceLevelLoad+groggy_time;
                }
            }
        }

        // Change velocity so we bounce.
        protected virtual void Bounce2D(RaycastHit2D hit)
        {
            bounce_feedback.value?.PlayFeedbacks();
            // Reflects the last frame's displacement about the surface normal; for example, moving
            // (1,-1) into a floor with normal (0,1) gives (1,1).
            _reflectedDirection = Vector3.Reflect(_raycastDirection, hit.normal);
            
            float collisionAngle = Vector3.Angle(_raycastDirection, _reflectedDirection);

            direction=_reflectedDirection.normalized;
            // Each bounce scales speed by the rolled modifier: a speed of 10 with 0.8 becomes 8,
            // then 6.4.
            speed*=_randomSpeedModifier;
        }

        public virtual void Movement()
        {
            // Moves by direction × speed × deltaTime: speed 5 at deltaTime 0.02 moves 0.1 units.
            // Speed then grows by Acceleration per second, so an Acceleration of 2 gives 5.04.
            _movement=direction*speed*Time.deltaTime;
            _rigidBody2D.position=agent.transform.position+_movement;
            speed+=Acceleration*Time.deltaTime;
        }
    }
}
