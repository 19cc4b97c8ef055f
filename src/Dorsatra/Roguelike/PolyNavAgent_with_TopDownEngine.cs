/*
 * Adapts a PolyNav path-following agent to TopDownEngine. FixedUpdate steers along the path and
 * feeds the resulting velocity to CharacterMovement as input, then reads the position back from
 * the transform. A coroutine resets the destination to the AIBrain target, plus a random offset,
 * every path_update_time seconds. isCanMove and isUpdatePath are recorded in Awake and restored on
 * every enable and disable. Movement halts whenever the character is Frozen or Dead. When the
 * character does not use the default mecanim, a "Walking" bool is driven on the Animator of a
 * child named Model.
 */
using MoreMountains.TopDownEngine;
using MoreMountains.Tools;
using NodeCanvas.BehaviourTrees;
using PolyNav;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


namespace Dorsatra.Roguelike{
    public class PolyNavAgent_with_TopDownEngine : PolyNavAgent
    {
        protected Character character;
        protected CharacterMovement character_movement;
        protected CharacterOrientation2D orientation ;

        public float path_update_time=0.5f;

        protected AIBrain brain;

        protected bool origin_update_path;
        public bool isUpdatePath=true;
        public bool isCanMove=true;

        protected bool origin_can_move;
        public Vector2 rand_position_offset;

        protected Coroutine update_path_coroutine;
        protected BehaviourTreeOwner behaviour_owner;

        public bool Origin_can_move=>origin_can_move;

        public bool is_default_walk=true;
        public bool is_infinite_mode;

        protected TopDownController2D controller;
        protected Animator model_anim;

        /// <summary>
        /// Records the inspector values of isUpdatePath and isCanMove before any runtime change.
        /// These become the defaults that OnEnable and OnDisable restore. If PolyNav2D.current is
        /// empty, OnEnable searches the scene for a map.
        /// </summary>
        protected override void Awake(){
            primeGoal = position ;
            map = PolyNav2D.current;
            origin_update_path = isUpdatePath;
            origin_can_move = isCanMove;

            
            controller = GetComponent<TopDownController2D>();
            Transform model_tr = transform.Find("Model");
            if(model_tr != null)
            {
                model_anim = model_tr.GetComponent<Animator>();
            }
        }
		/// <summary>
		/// Components are looked up again on each enable, and a new path coroutine is started each
		/// time.
		/// </summary>
		protected override void OnEnable(){
            base.OnEnable();
            character_movement = GetComponent<CharacterMovement>();
            orientation = GetComponent<CharacterOrientation2D>();
            character = GetComponent<Character>();

            if(map == null)
            {
                map = FindObjectOfType<PolyNav2D>();
            }

            brain = GetComponent<AIBrain>();

            update_path_coroutine = StartCoroutine(UpdatePathCoroutine());
            isUpdatePath = origin_update_path;
            isCanMove = origin_can_move;
            behaviour_owner = GetComponent<BehaviourTreeOwner>();

            
        }
		/// <summary>
		/// The override is empty and does not call the base, so the base LateUpdate body never
		/// runs. All per-step movement happens in FixedUpdate.
		/// </summary>
		protected override void LateUpdate(){

        }
        protected void FixedUpdate()
        {
            if (map == null)
                return;
            
            // While movement is blocked, input is zeroed and Walking is cleared on every step, but
            // the current path is kept.
            if(!isCanMove || character.ConditionState.CurrentState == CharacterStates.CharacterConditions.Frozen
            || character.ConditionState.CurrentState == CharacterStates.CharacterConditions.Dead)
            {
                if(character_movement != null)
                    character_movement.SetMovement( Vector2.zero);
                if(!character.UseDefaultMecanim && model_anim != null)
                    model_anim.SetBool("Walking",false);

                return;
            }
            if(character_movement == null)return;

            // With no path, the agent calls Restrict and gets zero input.
            if (!hasPath)
            {
                Restrict();
                character_movement.SetMovement( Vector2.zero);
                return;
            }

            
            // A maxSpeed of zero or less skips the step and leaves the last movement input in
            // place.
            if (maxSpeed <= 0)
                return;
            
            // Walking is set only when it is currently false. An animator with speed 0 or below is
            // resumed at speed 1.
            if(!character.UseDefaultMecanim && model_anim != null && !model_anim.GetBool("Walking") && is_default_walk)
            {
                model_anim.SetBool("Walking",true);
                if(model_anim.speed <= 0) {
                    model_anim.speed = 1;
                }
            }
            
            // Inside slowingDistance of the remaining path an Arrive term is added, otherwise a
            // Seek term. The velocity then moves toward that sum by at most maxForce*deltaTime and
            // is capped at maxSpeed. For example, maxForce 10 with a 0.02 s step changes the
            // velocity by at most 0.2 per step.
            var force = currentVelocity;

            if (remainingDistance < slowingDistance)
                force += Arrive(nextPoint);
            else
                force += Seek(nextPoint);

            currentVelocity = Vector2.MoveTowards(currentVelocity, force, maxForce * Time.deltaTime);
            currentVelocity = Vector2.ClampMagnitude(currentVelocity, maxSpeed);

            // The position is read back from the transform, so the next step works from where
            // physics actually placed the character.
            character_movement.SetMovement(currentVelocity);
            position = transform.position;

            // If the agent has been avoiding others for avoidanceConsiderStuckedTime, it counts as
            // arrived when within avoidanceConsiderReachedDistance and as invalid otherwise.
            if (isAvoiding && avoidingElapsedTime >= avoidanceConsiderStuckedTime)
            {
                if(remainingDistance > avoidanceConsiderReachedDistance)
                    OnInvalid();
                else
                    OnArrived();
            }

            Restrict();

            // The angle is measured from +y. Moving right, (1,0), gives -90 degrees, which turns
            // the local up axis toward the motion.
            if (rotateTransform)
            {
                var angle = -Mathf.Atan2(movingDirection.x, movingDirection.y) * Mathf.Rad2Deg;

                var rot = Mathf.MoveTowardsAngle(transform.localEulerAngles.z, angle, rotateSpeed * Time.deltaTime);
                transform.localEulerAngles = new Vector3(transform.localEulerAngles.x, transform.localEulerAngles.y, rot);
            }
            // If line of sight to the next corner is lost, a new path is requested. If that leaves
            // no path, the move ends as arrived.
            if (repath)
            {
                var los = map.CheckLOS(position, nextPoint);
                
                
                if (!los)
                {
                    Repath();
                }

                if (!hasPath)
                {
                    OnArrived();
                    return;
                }
            }

            if (hasPath)
            {
                
                // Only the final corner uses stoppingDistance; intermediate corners must be within
                // 0.001 units. Both are compared squared, which avoids a square root.
                var distance = activePath[activePath.Count - 1] == nextPoint ? stoppingDistance : 0.001f;
                if ((position - nextPoint).sqrMagnitude <= distance*distance)
                {
                    // The reached corner is removed, and an emptied path ends as arrived.
                    activePath.RemoveAt(0);

                    if (!hasPath)
                    {
                        OnArrived();
                        return;
                    }
                    else if (repath)
                    {
                        Repath();
                    }

                        OnNavigationPointReached_play();
                }
            }

            // If the corner after the next one is already in sight, the next one is skipped. This
            // happens at most once per step.
            if (activePath.Count > 1 && map.CheckLOS(position, activePath[1]))
            {
                activePath.RemoveAt(0);

                OnNavigationPointReached_play();
            }
        }
		/// <summary>
		/// Uses the same squared comparison as the final-corner check, but against nextPoint,
		/// whichever corner that is.
		/// </summary>
		public bool Is_stopping_distance(){
            return (position - nextPoint).sqrMagnitude <= stoppingDistance*stoppingDistance;
        }
		/// <summary>
		/// A probe is placed ahead at a distance scaled by the speed fraction: at half of maxSpeed
		/// with lookAheadDistance 2, it sits 1 unit ahead. If the probe is off the valid map, the
		/// probe offset is subtracted from the velocity.
		/// </summary>
		protected override void LookAhead(){
            if (lookAheadDistance <= 0 || !map.PointIsValid(position))
                return;
            
            var distance = Mathf.Lerp(0, lookAheadDistance, currentVelocity.magnitude / maxSpeed);

            var point = position + (currentVelocity.normalized) * distance; 

            Debug.DrawLine(position, point, Color.blue);
                
            if (!map.PointIsValid(point))    
                currentVelocity -= (point - position);

            // Each other agent with a positive avoidRadius pushes the probe away. The push is
            // strongest at zero distance, fades linearly to nothing at the combined radius (Lerp
            // clamps beyond it) and is multiplied by the current speed. With radii 0.5 and 0.5 and
            // the probe 0.25 away, t is 0.25, so 75% of a 1-unit push remains.
            if (avoidRadius > 0)
            {
                isAvoiding = false;
                for (int i = 0; i < allAgents.Count; i++)
                {
                    if (allAgents[i] == this)
                        continue;

                    var agent = allAgents[i];

                    if (agent.avoidRadius <= 0)
                        continue;

                    var combinedAvoidanceRadius = agent.avoidRadius + avoidRadius;
                    var distanceToPoint = (point - agent.position).magnitude;

                    var avoidance = (point - agent.position).normalized * combinedAvoidanceRadius;
                    var overlayMag = Vector3.Lerp(avoidance, Vector3.zero, distanceToPoint/combinedAvoidanceRadius);
                    if (!isAvoiding)
                        isAvoiding = overlayMag.magnitude > 0;

                    currentVelocity += (Vector2)overlayMag * currentVelocity.magnitude;

                    Debug.DrawLine(agent.position, agent.position + avoidance, new Color(1,0,0,0.1f));                    
                }

                // avoidingElapsedTime grows only while avoidance continues and resets on the first
                // step without it. FixedUpdate compares this time with
                // avoidanceConsiderStuckedTime.
                if (isAvoiding)
                {
                    avoidingElapsedTime += Time.deltaTime;
                }
                else
                {
                    avoidingElapsedTime = 0f;
                }
            }
        }
		/// <summary>
		/// Besides the base stop, this zeroes the movement input and the Rigidbody2D velocity, so
		/// the body does not keep sliding.
		/// </summary>
		public override void Stop(){
            base.Stop();
            if(character_movement != null)
                character_movement.SetMovement( Vector2.zero);
            Rigidbody2D rb2d = GetComponent<Rigidbody2D>();
            if(rb2d)rb2d.velocity = Vector2.zero;
            
        }
		/// <summary>
		/// isUpdatePath is read only once, so clearing it later does not stop a running loop. The
		/// coroutine waits until ConditionState exists, then loops until Dead. With no target, with
		/// movement disabled or within stoppingDistance of the target, it waits one frame.
		/// Otherwise it sets a destination and waits path_update_time.
		/// </summary>
		protected IEnumerator UpdatePathCoroutine(){
            if(!isUpdatePath) yield break;
            while(character.ConditionState == null)yield return null;
            // Built once, so later changes to path_update_time do not affect a running loop.
            WaitForSeconds updateWFS = new WaitForSeconds (path_update_time);
            Vector2 update_rand_position;
            while(character.ConditionState.CurrentState != CharacterStates.CharacterConditions.Dead){
                if(brain.Target == null)
                {
                    yield return null;
                }
                else if(!isCanMove)
                {
                    yield return null;
                }
                else if(Vector3.Distance(transform.position,brain.Target.position) < stoppingDistance)
                {
                    yield return null;
                }
                else 
                {
                    // Each axis is drawn from its own range: an offset of (1, 0.5) gives x in
                    // [-1,1] and y in [-0.5,0.5].
                    update_rand_position.x=Random.Range(-rand_position_offset.x,rand_position_offset.x);
                    update_rand_position.y=Random.Range(-rand_position_offset.y,rand_position_offset.y);
                
                    Vector2 final_position=(Vector2)brain.Target.position+update_rand_position;
                    SetDestination(final_position);

                    yield return updateWFS;
                }
                
            }
            yield break;
        }

        /// <summary>
        /// The value lasts only until the next enable or disable, both of which restore the
        /// recorded default.
        /// </summary>
        public void Set_can_move(bool value){
            isCanMove = value;
        }
		/// <summary>
		/// Motion and the behaviour tree are stopped before the base disable runs. The flags are
		/// restored and the brain target is cleared, so a re-enabled agent starts with no target.
		/// </summary>
		protected override void OnDisable(){
            Stop();
            if(behaviour_owner)
                behaviour_owner.StopBehaviour(true);
            base.OnDisable();
            isCanMove = origin_can_move;
            isUpdatePath = origin_update_path;
            if(update_path_coroutine != null)StopCoroutine(update_path_coroutine);
            update_path_coroutine = null;
            brain.Target = null;
            
        }
    }
}
