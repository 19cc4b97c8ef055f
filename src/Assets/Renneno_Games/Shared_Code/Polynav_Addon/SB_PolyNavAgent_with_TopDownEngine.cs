/*
 * Drives a TopDownEngine character with PolyNav pathfinding: LateUpdate computes a steering
 * velocity and passes it to CharacterMovement.SetMovement instead of moving the transform. A
 * coroutine periodically sets the destination to the AI brain's target plus a random offset, or to
 * a position given through Setting_Arrive_Pos. When that custom position is reached, OnArrived
 * raises action_arrive_pos and falls back to chasing the brain target. isCanMove and isUpdatePath
 * are captured in Awake and restored on enable and disable, so pooled instances start from their
 * inspector values.
 */
using System.Collections;
using System.Collections.Generic;
using PolyNav;

using UnityEngine;
using MoreMountains.TopDownEngine;
using MoreMountains.Tools;
using System;
using NodeCanvas.BehaviourTrees;

//서바이블러의 PolyNavAgent 안에서 Agent_movement를 통해서 movement를 하는데 이것을  Character Movement 스크립트로 바꾼다.
public class SB_PolyNavAgent_with_TopDownEngine : PolyNavAgent
    {
        /// <summary>
        /// Raised from OnArrived only when the arrival was for a custom position.
        /// </summary>
        public Action action_arrive_pos;

        /// <summary>
        /// When true, the path coroutine targets custom_arrive_pos instead of the brain's target;
        /// it is cleared on every arrival.
        /// </summary>
        bool is_arrive_pos_set;

        Vector2 custom_arrive_pos;



        protected Character character;

        protected CharacterMovement character_movement;

        protected CharacterOrientation2D orientation;

        protected AIBrain brain;

        /// <summary>
        /// Seconds between destination updates in UpdatePathCoroutine.
        /// </summary>
        public float path_update_time = 0.5f;


        protected bool origin_update_path;

        /// <summary>
        /// Read once when the path coroutine starts; false makes the coroutine exit without ever
        /// setting a destination.
        /// </summary>
        public bool isUpdatePath = true;

        //추적 대상에 대해서 몇 방향으로 얼만큼 벗어 나서 목적지를 정할지
        public Vector2 rand_position_offset;

        protected Coroutine update_path_coroutine;

        /// <summary>
        /// False holds the character in place: LateUpdate sets zero movement and the path coroutine
        /// waits.
        /// </summary>
        public bool isCanMove = true;

        protected BehaviourTreeOwner behaviour_owner;

        public bool is_infinite_mode;

        protected TopDownController2D controller;

        protected bool origin_can_move;

        protected Animator model_anim;

        public bool is_default_walk = true;

        public bool Origin_can_move { get => origin_can_move; }

        protected override void Awake()
        {
            is_arrive_pos_set = false;

            //목표점을 오브젝트의 위치로
            primeGoal = position;
            map = PolyNav2D.current;

            origin_update_path = isUpdatePath;

            origin_can_move = isCanMove;

            controller = GetComponent<TopDownController2D>();

            // Requires a child named Model that has an Animator component.
            model_anim = transform.Find("Model").GetComponent<Animator>();
        }



        protected override void OnEnable()
        {
            base.OnEnable();

            character_movement = GetComponent<CharacterMovement>();
            orientation = GetComponent<CharacterOrientation2D>();
            character = GetComponent<Character>();


            if (map == null)
                map = FindObjectOfType<PolyNav2D>();

            brain = GetComponent<AIBrain>();
            // The coroutine runs up to its first yield here, so its isUpdatePath check sees the
            // value left by Awake or OnDisable rather than the restore below.
            update_path_coroutine = StartCoroutine(UpdatePathCoroutine());

            isUpdatePath = origin_update_path;
            isCanMove = origin_can_move;



            //BehaviourTreeOwner get
            behaviour_owner = GetComponent<BehaviourTreeOwner>();
        }

       

        protected override void LateUpdate()
        {
            if (map == null)
                return;

            //이동 멈추기
            if(!isCanMove || character.ConditionState.CurrentState == CharacterStates.CharacterConditions.Frozen ||

                character.ConditionState.CurrentState ==
                CharacterStates.CharacterConditions.Dead )
            {
                // A frozen, dead or blocked character gets zero movement, and with a custom
                // animator its Walking flag is turned off.
                character_movement.SetMovement(Vector2.zero);

                if (!character.UseDefaultMecanim && model_anim != null)
                {
                    model_anim.SetBool("Walking", false);
                }
              
                return;
            }


            if (character_movement == null)
                return;



            // Without a path, Restrict is still applied and movement is set to zero.
            if (!hasPath)
            {
                Restrict();
                character_movement.SetMovement(Vector2.zero);
                return;
            }

            if (maxSpeed <= 0)
                return;


            // For custom animators, Walking is switched on once and an animator with speed 0 or
            // less is resumed at speed 1, unless is_default_walk is false.
            if (!character.UseDefaultMecanim && model_anim != null)
            {
                if(!model_anim.GetBool("Walking") && is_default_walk)
                {
                    model_anim.SetBool("Walking", true);

                    if(model_anim.speed <= 0)
                    {
                        model_anim.speed = 1;
                    }
                }
            }

            Vector2 oldVelocity = currentVelocity;

            // Uses Arrive steering inside slowingDistance and Seek otherwise, both toward the next
            // path point.
            if (remainingDistance < slowingDistance)
                oldVelocity += Arrive(nextPoint);
            else
                oldVelocity += Seek(nextPoint);

            // Velocity changes by at most maxForce per second and is then capped at maxSpeed. For
            // example, maxForce 10 at 50 frames per second allows 0.2 units of change per frame.
            currentVelocity = Vector2.MoveTowards(currentVelocity, oldVelocity, maxForce * Time.deltaTime);
            currentVelocity = Vector2.ClampMagnitude(currentVelocity, maxSpeed);

            character_movement.SetMovement(currentVelocity);

            // position is refreshed from the transform so the distance checks below use the
            // current location.
            position = transform.position;

            // Avoidance that lasts avoidanceConsiderStuckedTime ends navigation. It counts as
            // invalid if the agent is still farther than avoidanceConsiderReachedDistance from the
            // goal, and as arrived otherwise.
            if (isAvoiding && avoidingElapsedTime >= avoidanceConsiderStuckedTime)
            {
                if (remainingDistance > avoidanceConsiderReachedDistance)
                    OnInvalid();
                else
                    OnArrived();
            }
            Restrict();

            if (rotateTransform)
            {


                var euler = transform.localEulerAngles;

                var direction = movingDirection;

                // The angle is measured so that facing +Y is 0; direction (1,0) gives -atan2(1,0)
                // = -90 degrees.
                float zAngle = -Mathf.Atan2(direction.x, direction.y) * 180 / Mathf.PI;
                euler.z = Mathf.MoveTowardsAngle(transform.localEulerAngles.z, zAngle, rotateSpeed * Time.deltaTime);
                transform.localEulerAngles = new Vector3(transform.localEulerAngles.x, transform.localEulerAngles.y, euler.z);
            }

            // With repath on, losing line of sight to the next point requests a new path; if no
            // path remains, navigation counts as arrived.
            if (repath && map != null)
            {
                if (!map.CheckLOS(position, nextPoint))
                    Repath();

                if (!hasPath)
                {
                    OnArrived();
                    return;
                }
            }

            if (hasPath)
            {
                // Only the final point uses stoppingDistance; intermediate points must be reached
                // within 0.001 units. The test is squared, so stoppingDistance 0.5 means
                // sqrMagnitude <= 0.25.
                float radius = activePath[activePath.Count - 1] == nextPoint ? stoppingDistance : 0.001f;

                if ((position - nextPoint).sqrMagnitude <= radius * radius)
                {
                    activePath.RemoveAt(0);
                    if (!hasPath)
                    {
                        OnArrived();
                        return;
                    }
                    else if (repath)
                        Repath();


                    OnNavigationPointReached_play();
                }



            }

            // Drops the current waypoint whenever the one after it is already in line of sight,
            // which cuts corners.
            if (activePath.Count > 1 && map != null)
            {
                if (map.CheckLOS(position, activePath[1]))
                {
                    activePath.RemoveAt(0);
                    OnNavigationPointReached_play();
                }
            }

        }

        

        //가까운 곳에 목적지 위치가 있는지 확인
        public bool Is_stopping_distance() => (position - nextPoint).sqrMagnitude <= stoppingDistance * stoppingDistance;



        protected override void LookAhead()
        {
            if (lookAheadDistance <= 0 || !map.PointIsValid(position))
                return;


            // The probe distance scales with speed: at half maxSpeed with lookAheadDistance 2, the
            // probe is 1 unit ahead.
            Vector2 futurePosition = position + currentVelocity.normalized * Mathf.Lerp(0, lookAheadDistance, currentVelocity.magnitude / maxSpeed);

            Debug.DrawLine(position, futurePosition, Color.blue);
            if (!map.PointIsValid(futurePosition))
            {

                // If the probe falls outside the valid map area, velocity is pushed back by the
                // probe offset.
                currentVelocity -= futurePosition - position;
            }


            if (avoidRadius > 0f)
            {
                isAvoiding = false;

                for (int i = 0; i < allAgents.Count; i++)
                {

                    PolyNavAgent otherAgent = allAgents[i];
                    if (otherAgent == this) continue;
                    if (otherAgent.avoidRadius <= 0) continue;

                    // Combined avoidance radius of the two agents.
                    float distance = otherAgent.avoidRadius + avoidRadius;



                    float distanceToOtherAgent = (futurePosition - otherAgent.position).magnitude;

                    Vector2 direction = (futurePosition - otherAgent.position).normalized;

                    Vector2 force = ((Vector2)direction * distance);


                    //속도에 비례하여 영향을 받게

                    var finalForce = Vector2.Lerp(force, Vector2.zero, distanceToOtherAgent / distance);

                    // Lerp clamps its factor to 0..1, so the push fades from full at zero
                    // separation to none at the combined radius. For example, radii 0.5 and 0.5
                    // with separation 0.25 give 75 percent of the push.
                    if (!isAvoiding) isAvoiding = finalForce.magnitude > 0;

                    // The push is scaled by the current speed, so a stationary agent receives
                    // none.
                    currentVelocity += (Vector2)finalForce * currentVelocity.magnitude;

                    Debug.DrawLine(otherAgent.position, otherAgent.position + force, new Color(1, 0, 0, .1f));
                }

                // Avoidance time accumulates here and resets on any frame with no push; LateUpdate
                // compares it with avoidanceConsiderStuckedTime.
                if (isAvoiding)
                    avoidingElapsedTime += Time.deltaTime;
                else
                    avoidingElapsedTime = 0;
            }
        }

        public override void Stop()
        {
            base.Stop();
            //정지중
            character_movement.SetMovement(Vector2.zero);

            // Also zeroes the Rigidbody2D velocity, so the object must have a Rigidbody2D.
            GetComponent<Rigidbody2D>().velocity = Vector2.zero;
        }



        protected IEnumerator UpdatePathCoroutine()
        {
            if (!isUpdatePath)
                yield break;

            // Waits until the Character has created its condition state.
            while (character.ConditionState == null)
            {
                yield return null;
            }


            // Runs until the character is dead; every branch below yields, so the loop never
            // repeats within a single frame.
            while (character.ConditionState.CurrentState != CharacterStates.CharacterConditions.Dead)
            {
                //위치가 세팅이 안된경우.
                if (!is_arrive_pos_set && brain.Target == null)
                {
                    yield return null;
                }

                //이동이 x 경우
                else if (!isCanMove)
                {
                    yield return null;
                }
                else if (!is_arrive_pos_set && brain.Target != null && Vector3.Distance(transform.position, brain.Target.position) < stoppingDistance)
                {
                    // The agent is already within stoppingDistance of the brain target, so no new
                    // destination is set.
                    yield return null;
                }

                else
                {
                    //범위 내에서 추적 대상을 따라가도록
                    Vector2 target_position = new Vector2(UnityEngine.Random.Range(-rand_position_offset.x, rand_position_offset.x), UnityEngine.Random.Range(-rand_position_offset.y, rand_position_offset.y));


                    Vector2 target;

                    // The random offset is added only to the brain target, not to
                    // custom_arrive_pos.
                    if (is_arrive_pos_set == true)
                    {
                        target = custom_arrive_pos;
                    }


                    else
                    {
                        target = (Vector2)brain.Target.position + target_position;
                    }


                    SetDestination(target);



                    // Destination refresh interval; the waiting branches above retry every frame
                    // instead.
                    yield return new WaitForSeconds(path_update_time);
                }
            }
        }

        /// <summary>
        /// The custom position takes effect at the coroutine's next refresh, which can be up to
        /// path_update_time away.
        /// </summary>
        public void Setting_Arrive_Pos(Vector2 pos)
        {
            is_arrive_pos_set = true;

            custom_arrive_pos = pos;
        }


        public void Set_can_move(bool value)
        {
            isCanMove = value;
        }

        protected override void OnArrived()
        {


            if(is_arrive_pos_set)
            {
                if(action_arrive_pos != null)
                {
                    action_arrive_pos();
                }
            }
                // Cleared after the callback, so a position set from inside action_arrive_pos does
                // not survive this call.
                is_arrive_pos_set = false;


           

            base.OnArrived();
        }

        //만약 오브젝트 풀링 될 시 비활성화 처리
        protected override void OnDisable()
        {
            // Stop zeroes movement before the behaviour tree is stopped and base.OnDisable runs.
            Stop();

            //동작 취소
            behaviour_owner.StopBehaviour(true);

            base.OnDisable();

            // The flags return to their Awake values so a pooled instance starts from them on the
            // next enable.
            isCanMove = origin_can_move;
            isUpdatePath = origin_update_path;

            if (update_path_coroutine != null)
                StopCoroutine(update_path_coroutine);
            update_path_coroutine = null;


            // Clearing the brain's target keeps a reused instance from chasing its previous
            // target.
            brain.Target = null;
        }
    }
