using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using PrirovexGames;

/// <summary>
/// ExecuteInEditMode makes Start and Update run in the editor too.
/// </summary>
[RequireComponent(typeof(Acceleration))]
[ExecuteInEditMode]
public class SpaceshipAI : MonoBehaviour
{

    public enum MovingType
    {
        Straight,
        MoveToPosition,
        SwoopToPosition,
        WaypointMove,
        Patrol,
        OrbitPosition,
        FollowTarget,
        Wander,
        ZigZag,
        PlayerInput,
        Stopped
    };

    public enum AttackingState
    {
        GettingInRange,
        Firing,
        StopFiring
    }

    public enum FinishFlyingType
    {
        Stop,
        FlyOver,
        TurnAndKeepFiring,
        Last
    }

    public enum SubStates
    {
        TurnToFaceTarget,
        FlyingTowardsTarget,
        FlyTowardsWayPoint,
        Braking,
        Stopped

    }

    public enum WanderType
    {
        Screen,
        Area
    }

    /// <summary>
    /// Hides the inherited transform. It is assigned from base.transform in Start, and the methods
    /// here read it from then on.
    /// </summary>
    [HideInInspector]
    public new Transform transform;

    // Controls the speed
    public Acceleration acceleration;

    // List of the weapons 
    public Weapon[] weapons;

    // Rotation axis
    public bool useXZAxis = false;
    private Vector3 rotationAxis = Vector3.forward;

    private Vector3 forward = Vector3.up;

    // Sets the moving type and finish type as well the starting sub state
    // (Sub state determines how it should do its function)
    public MovingType movingType;
    public FinishFlyingType finishFlyingType;
    private SubStates subState = SubStates.TurnToFaceTarget;

    // Contains the position of the target
    public Vector3 targetPosition;
    private Vector3 subTargetPosition;

    // Delegates used
    public delegate void DefaultDelegate();
    /// <summary>
    /// The overloads set only one of these two delegates at a time. Both are called when a move
    /// finishes or a target is lost.
    /// </summary>
    private DefaultDelegate defaultDelegate;

    public delegate void ReturnInstanceDelegate(SpaceshipAI ship);
    private ReturnInstanceDelegate extraInfoDelegate;

    // Attacking state 1. Is getting in range 2. Firing 3. Stop firing
    public AttackingState attackingState = AttackingState.GettingInRange;

    // Should attack or not
    public bool shouldAttack = false;

    // Distances and angle range of the attack
    public float startAttackingDistance;
    public float stopAttackingDistance;
    public float minAttackingAngle;
    public float maxAttackingAngle;

    // Variable which sets the stopping distance
    public float stoppingDistance;

    // Ease used while turning and the squared distance at which to brake to turn
    public AnimationCurve turningEase;
    /// <summary>
    /// Compared with squared distances; 0 or less turns braking to turn off.
    /// </summary>
    public float brakeToTurnDistanceSquared;

    // Base turning speed percentage and turning speed
    public float turningSpeedPercentage = 1f;
    public float minTurnAngle = 75f;
    public float maxTurnAngle = 90f;
    public float turnSpeed;

    // Variables used while flying and turning (is target on left or right of craft, is it facing the target perfectly, variables used by turning ease)
    private bool wasTargetOnLeft = false;
    private bool facingTargetPerfectly = false;
    private float lastTurningAngle;
    private bool turnInstantly = false;
    private float currentTurnTime = 0f;
    private float totalTurnTime = 0f;
    private float totalToTurn = 0f;

    // Set while flying away to turn and attack again
    private bool resetTargetPosition = false;

    // Orbit variables
    public float orbitDistance;
    public Vector3 orbitTarget;
    public Transform orbitTransform;
    private bool hasOrbitTransform;

    // Direction of the orbit
    public bool orbitClockwise = true;

    // Variables used in totalSwoopTime over a curve
    private Curve3D swoopingCurve;
    private float totalSwoopTime;
    private float currentSwoopTime;
    public float swoopCurveAmount = 10f;
    public bool swoopLeft = false;
    public bool swoopRandom = false;

    // Following variables for the target
    public Transform followTarget;
    public Vector3 followingOffset;
    public Vector3 subFollowingOffset;
    private float subFollowTimer = 0f;
    /// <summary>
    /// Seconds a follower takes to settle from its arrival point onto its exact slot.
    /// </summary>
    private const float SnapTime = 0.5f;

    // List of waypoints
    private List<Vector3> waypoints = new List<Vector3>();

    // Squared distance to the target, cached for the current frame
    private float lastDistanceToTarget = 0f;
    private bool calculatedDistance = false;

    // Current waypoint and the range of time to wait at a waypoint
    private int currentWaypoint = 0;
    public float minWaitingTime = 0f;
    public float maxWaitingTime = 0f;

    // Declairs the wandering range
    public WanderType wanderType;
    public float wanderingMinimumDistance;
    public WanderingArea wanderingArea;

    // Master variables for formation leader formation position
    public bool formationLeader = false;
    public int indexWithinFormation = -1;
    public bool inPosition = false;

    // Calculate targeting formation
    public Formation formation;

    /**
     * Squared distance to the target, calculated once per frame
    **/
    private float distanceToTarget
    {
        get
        {
            if (calculatedDistance)
            {
                return lastDistanceToTarget;
            }
            // The squared distance is cached until Update clears calculatedDistance at the start
            // of the next frame. A targetPosition change later in the same frame still reads the
            // earlier value.
            lastDistanceToTarget = Vector3.SqrMagnitude(transform.position - targetPosition);
            calculatedDistance = true;
            return lastDistanceToTarget;
        }
    }

    /**
     * Returns a random true or false
    **/
    private bool RandomBool
    {
        get
        {
            // Strictly greater than 0.5.
            return UnityEngine.Random.value > .5;
        }
    }

    /**
    * Start the process by checking the craft to see which axis its moving on and then do proper logic for it
    **/
    void Start()
    {
        // Store a cache of transform
        transform = base.transform;

        // Check axis its on and complete process depending on what axis its on
        if (useXZAxis == true)
        {
            // XZ mode turns about world up with transform.forward as the nose. The default XY mode
            // turns about world forward with transform.up as the nose.
            rotationAxis = Vector3.up;
            forward = Vector3.forward;
        }

        // Check conditions for movingType (stopped, wander or followtarget)
        if (movingType == MovingType.Stopped)
        {
            // Sets the speed to 0 if its in the stopped movingType
            acceleration.SetNewTargetSpeed(0f);
            return;
        }
        if (movingType == MovingType.Wander)
        {
            StartWandering();
            return;
        }
        if (movingType == MovingType.FollowTarget)
        {
            StartFollowingTarget(followTarget);
            return;
        }

        // Any other moving type starts out stopped
        movingType = MovingType.Stopped;
    }
    
    /**
    * Check the craft to see which kind of movement its in and proceed to do proper steps based on that
    **/
    void Update()
    {
        // resets the cached distance
         calculatedDistance = false;
        // check if the movingtype is stopped
        if (movingType != MovingType.Stopped)
        {
            //check the speed of the craft
            acceleration.CalculateSpeed();
        }

        //check what type of moving its done
        switch (movingType)
        {
            // Wander shares MoveToPosition. New destinations come from CheckFinishedFlyingState or
            // from the braking step.
            case MovingType.MoveToPosition:
            case MovingType.Wander:
                MoveToPosition(SubStates.FlyingTowardsTarget);
                break;
            case MovingType.OrbitPosition:
                OrbitPosition();
                break;
            case MovingType.Straight:
                FlyStraight();
                CheckAttackState();
                break;
            case MovingType.SwoopToPosition:
            case MovingType.ZigZag:
                SwoopToPosition();
                break;
            case MovingType.WaypointMove:
            case MovingType.Patrol:
                MoveToPosition(SubStates.FlyTowardsWayPoint);
                break;
            case MovingType.FollowTarget:
                FollowTarget();
                break;
            case MovingType.PlayerInput:
                PlayerInput();
                break;
        }
    }

    /**
    * changes flying style (changed name method)
    **/
    [Obsolete("This method has been renamed to ChangeFlyingStyle")]
    public void SetState(MovingType movingType, Vector3 targetPosition)
    {
        ChangeFlyingStyle(movingType, targetPosition);
    }

    /**
    * changes flying styles and invokes delegate
    **/

    public void ChangeFlyingStyle(MovingType movingType, Vector3 targetPosition, DefaultDelegate defaultDelegate)
    {
        // The delegate is stored after the base overload runs, because the base overload clears
        // both delegates. Reversing the order would lose it.
        ChangeFlyingStyle(movingType, targetPosition);
        this.defaultDelegate = defaultDelegate;
        this.extraInfoDelegate = null;
    }

    public void ChangeFlyingStyle(MovingType movingType, Vector3 targetPosition, ReturnInstanceDelegate extraInfoDelegate)
    {
        ChangeFlyingStyle(movingType, targetPosition);
        this.extraInfoDelegate = extraInfoDelegate;
        this.defaultDelegate = null;
    }

    public void ChangeFlyingStyle(MovingType movingType, Vector3 targetPosition)
    {
        // sets the types and the atacking states
        this.movingType = movingType;
        this.extraInfoDelegate = null;
        this.defaultDelegate = null;
        FireWeapons(false);
        attackingState = AttackingState.GettingInRange;

        // Checks all conditions for moving types
        switch (movingType)
        {
            case MovingType.WaypointMove:
                //Checks the waypoints and sets the targets if the waypoints is greater then 1

                if (waypoints.Count < 2)
                {
                    if (acceleration.isBraking || acceleration.targetSpeed == 0f)
                    {
                        acceleration.isBraking = false;
                        acceleration.SetNewTargetSpeed(1f);
                    }

                    if (waypoints.Count > 0)
                    {
                        // distanceToTarget is squared, but it is compared against half the speed.
                        // Example: at speed 8, a waypoint counts as reached within a squared
                        // distance of 4, which is 2 units.
                        if (distanceToTarget < acceleration.currentSpeed / 2f)
                        {
                            waypoints.RemoveAt(0);
                        }
                    }
                }

                // Only a waypoint that ends up alone in the queue is curled towards. Later ones
                // wait until the earlier ones are reached.
                waypoints.Add(targetPosition);
                if (waypoints.Count == 1)
                {
                    PerformCurl(targetPosition);
                }
                break;
            case MovingType.Patrol:
                //Checks the waypoints if it is larger then 1 and adds if condition is met
                waypoints.Add(targetPosition);
                if (waypoints.Count == 1)
                {
                    PerformCurl(targetPosition);
                }
                break;
            case MovingType.OrbitPosition:
                //Gets info about the ship necessary to perform orbit
                orbitTarget = targetPosition;
                hasOrbitTransform = false;
                // The orbit turn rate is picked at random between minTurnAngle and maxTurnAngle.
                turnSpeed = UnityEngine.Random.Range(minTurnAngle, maxTurnAngle);
                acceleration.SetNewTargetSpeed(1f);
                break;
            // Calculates the swoop in the direction it is aiming
            case MovingType.SwoopToPosition:
                PrepareSwoop(targetPosition);
                break;
            case MovingType.ZigZag:
                // The curve has already been built by ZigZagToTarget.
                break;
            // Calculates the position and follow mov
            case MovingType.FollowTarget:
                // Only logs. movingType is still set to FollowTarget, with the old followTarget.
                Debug.LogError("You should call StartFollowingTarget instead of set state here!");
                break;
            case MovingType.Wander:
                // Starts the wander state
                StartWandering();
                // The passed targetPosition replaces the destination StartWandering just picked.
                PerformCurl(targetPosition);
                break;
            default:
                // Everything else just calculates the curl like normal
                PerformCurl(targetPosition);
                break;
        }

    }

    /**
    * Invokes deligates
    **/
    void InvokeDelegates()
    {
        if (defaultDelegate != null)
        {
            defaultDelegate();
        }
        if (extraInfoDelegate != null)
        {
            extraInfoDelegate(this);
        }
    }

    /**
    * Checks if all conditions to attack are true and sets the attackigState to proper state
    **/
    private void CheckAttackState()
    {
        //Checks if conditions are met to attack
        if ((formationLeader == true) || (formation == null) || (formation.type == Formation.Type.RingOfProtection))
        {

            //Checks conditions met to attack
            if ((shouldAttack == true) && (resetTargetPosition == false))
            {
                //Checks the conditions to attack and sets the state to that
                switch (attackingState)
                {
                    case AttackingState.GettingInRange:
                        //Distance calc to check if its in range and starts firing
                        if (distanceToTarget < (startAttackingDistance * startAttackingDistance))
                        {
                            FireWeapons(true);
                            attackingState = AttackingState.Firing;
                        }
                        break;
                    // StopFiring has no case, so it stays until TurnAndKeepFiring, FollowTarget or
                    // ChangeFlyingStyle resets attackingState.
                    case AttackingState.Firing:
                        // Distance calculator to check if its in range to stop firing
                        if (distanceToTarget < (stopAttackingDistance * stopAttackingDistance))
                        {
                            FireWeapons(false);
                            attackingState = AttackingState.StopFiring;
                        }
                        break;
                }
            }
        }
    }

    /* Moves towards the position*/
    private void MoveToPosition(SubStates finishedSubState)
    {
        //Checks sub state if its on one of the sub states
        switch (subState)
        {
            // Turns to face target
            case SubStates.TurnToFaceTarget:
                // Checks the turning
                currentTurnTime += Time.deltaTime;
                CheckIfTurningTooSlow();

                float angleDifference;
                if (useXZAxis)
                {
                    angleDifference = AngleSigned(transform.forward, targetPosition - transform.position, rotationAxis);
                }
                else
                {
                    angleDifference = AngleSigned(transform.up, targetPosition - transform.position, rotationAxis);
                }

                // Checks if its below 0 then multiplies them
                if (totalToTurn < 0f)
                {
                    // totalToTurn is made positive, so the share of the angle covered in
                    // CalculateTurningAngle stays within 0..1.
                    totalToTurn *= -1f;
                }

                float turningAngle = CalculateTurningAngle(angleDifference);

                // Calculates the turning angle
                if (Mathf.Abs(turningAngle) > Mathf.Abs(angleDifference))
                {
                    turningAngle = angleDifference;
                }

                // If the total to turn doesnt equal 0 turn
                if (totalToTurn != 0f)
                {
                    transform.Rotate(rotationAxis, turningAngle);
                }

                // Checks if the rest of the turn fits within this turning angle
                if (Mathf.Abs(angleDifference) <= Mathf.Abs(turningAngle))
                {
                    // Sets the turning angle to the last turning angle
                    lastTurningAngle = turningAngle;

                    // Checks if the last formation exists and proceeds to set folowing stuff
                    if ((formation != null) && (formation.members.Count > 0))
                    {
                        // Leader and folowing stuff
                        if (formation.leader.inPosition == false)
                        {
                            if (Mathf.Abs(Vector3.Angle(transform.up, formation.leader.transform.up)) >= Mathf.Abs(turningAngle))
                            {
                                FlyStraight();
                                break;
                            }
                        }
                    }

                    //Facing the target directly and checking the right, left and setting folowing stuff
                    facingTargetPerfectly = false;
                    // Stores the target's side so ContinouslyFaceTarget can detect the nose
                    // crossing it.
                    wasTargetOnLeft = transform.InverseTransformPoint(targetPosition).x < 0f;
                    subState = finishedSubState;
                    if ((formation != null) && (formation.members.Count > 0))
                    {
                        formation.SetTargetSpeed(this);
                    }
                    else
                    {
                        acceleration.SetNewTargetSpeed(1f);
                    }

                    // Defines and sets the stopping distance
                    if (finishFlyingType == FinishFlyingType.Stop)
                    {
                        // A negative stoppingDistance is applied once by its magnitude and then
                        // reset to 0, so later stops end exactly at the target.
                        if (stoppingDistance < 0)
                        {
                            acceleration.StopAtPosition(targetPosition, stoppingDistance * -1);
                            stoppingDistance = 0f;
                        }
                        else
                        {
                            acceleration.StopAtPosition(targetPosition, stoppingDistance);
                        }

                        if (finishedSubState == SubStates.FlyTowardsWayPoint)
                        {
                            // Waypoint moves with a Stop finish skip the straight step this frame.
                            return;
                        }

                    }
                    else if ((finishedSubState == SubStates.FlyTowardsWayPoint) && (waypoints.Count == 0))
                    {
                        // There are no more waypoints, so checks the finished flying state
                        CheckFinishedFlyingState();
                    }

                    // Checks if the target is within the braking distance and checks the finished flying state
                    if (brakeToTurnDistanceSquared > 0f)
                    {
                        if (distanceToTarget < brakeToTurnDistanceSquared)
                        {
                            CheckFinishedFlyingState();
                        }
                    }
                }

                // Flys straight
                FlyStraight();
                break;

            // Flys towards the target
            case SubStates.FlyingTowardsTarget:
                // Makes it face the target 
                ContinouslyFaceTarget((movingType != MovingType.FollowTarget));

                // Flys straight
                FlyStraight();

                // Checks attack state
                CheckAttackState();

                // Checks the flying state
                CheckFinishedFlyingState();

                //Checks if its in the right position
                CheckIfInCorrectPosition();
                break;

            // Towards the waypoints
            case SubStates.FlyTowardsWayPoint:
                // Makes it face it at the target
                ContinouslyFaceTarget();

                // Flys straight
                FlyStraight();

                // Checks if its in range of target
                if (distanceToTarget < acceleration.currentSpeed / 2f)
                {
                    if (movingType == MovingType.WaypointMove)
                    {
                        // Checks the waypoints and removes the waypoints and performs the curl
                        if (waypoints.Count > 0)
                        {
                            // WaypointMove consumes waypoints. The delegates fire once the queue
                            // empties.
                            waypoints.RemoveAt(0);
                        }
                        if (waypoints.Count > 0)
                        {
                            PerformCurl(waypoints[0]);
                        }
                        else
                        {
                            CheckFinishedFlyingState();
                            InvokeDelegates();
                        }
                    }
                    else
                    {
                        // Moves on to the next waypoint
                        currentWaypoint = (currentWaypoint + 1) % waypoints.Count;
                        // Checks the waiting time and proceeds to perform a delayed waypoint if its above threshold otherwise just go to the next waypoint
                        if (minWaitingTime == 0)
                        {
                            PerformCurl(waypoints[currentWaypoint]);
                        }
                        else
                        {
                            // Started by name, because StopCoroutine with a string only stops
                            // coroutines started by that name.
                            StartCoroutine("DelayedMoveToWaypoint");
                        }
                        // A full round of the patrol is done
                        if (currentWaypoint == 0)
                        {
                            InvokeDelegates();
                        }
                    }
                }

                //Checks if its in the correct attack state
                CheckAttackState();
                break;

            // Brakes to turn
            case SubStates.Braking:
                //Check if its finished flying
                CheckFinishedFlyingState();
                // Makes it face the target
                ContinouslyFaceTarget();

                // Flys straight
                FlyStraight();

                // Checks the attack state
                CheckAttackState();

                //Checks if the speed is 0
                if (acceleration.currentSpeed == 0f)
                {
                    // The ship counts as stopped only at exactly zero speed. Wandering ships then
                    // pick a new spot, after a random wait when minWaitingTime is non-zero.
                    subState = SubStates.Stopped;
                    InvokeDelegates();

                    //checks if its wandering or not and checks the delayed wandering state
                    if (movingType == MovingType.Wander)
                    {
                        if (minWaitingTime == 0 )
                        {
                            StartWandering();
                        }
                        else
                        {
                            StartCoroutine(DelayedStartWandering());
                        }
                    }
                }
                break;
        }
    }

    /* Calculates the turning angle for this frame along the turning ease, 0 if there is nothing to turn*/
    private float CalculateTurningAngle(float angleDifference)
    {
        if (angleDifference == 0)
        {
            return 0;
        }

        // Turn progress along turningEase, from 0 to 1. It takes the larger of the elapsed-time
        // share and the share of the angle already covered. Example: totalToTurn 90, totalTurnTime
        // 1.125, currentTurnTime 0.5 and angleDifference 60 give max(0.5 / 1.125, 1 - 60 / 90) =
        // max(0.444, 0.333) = 0.444.
        float timePos = Mathf.Max((currentTurnTime % (totalToTurn * 0.5f)) / totalTurnTime, Mathf.Min(1f, 1f - angleDifference / totalToTurn));

        try
        {
            // if the value is less then 0 proceed to throw a exception to see where it came from
            if (timePos < 0 || Single.IsNaN(timePos))
            {
                throw new Exception("Invalid input");
            }
            return turningEase.Evaluate(timePos) * turnSpeed * Time.deltaTime;
        }
        catch (Exception error)
        {
            Debug.LogError("Rare bug: " + timePos + ", " + angleDifference + ", " + currentTurnTime + " , " + totalToTurn + ", " + totalTurnTime + ", " + turnSpeed);
            Debug.LogError(error.Message);
            // Fallback step: the angle is scaled straight by turnSpeed, with no ease.
            return angleDifference * turnSpeed * Time.deltaTime;
        }

    }

    /* Checks if turing too slow, and checks the changed speed if it sees the craft going too slow*/
    private void CheckIfTurningTooSlow()
    {
        // Formed formations are left to set their own speed.
        if ((formation != null) && (formation.state == Formation.State.Formed))
        {
            //Since formations are specific, this leaves the speed to the formation
        }
        else
        {
            //Checks when to brake and when not too, if this is not made sure ship will crash and was a big bug
            if (brakeToTurnDistanceSquared > 0f)
            {
                if (distanceToTarget < brakeToTurnDistanceSquared)
                {
                    // Target speed shrinks with the ratio of squared distances, with a floor of
                    // 0.1. Example: brakeToTurnDistanceSquared 100 and a squared distance of 25
                    // give 0.25. A squared distance of 4 gives 0.04, raised to 0.1.
                    acceleration.SetNewTargetSpeed(Mathf.Max(0.1f, distanceToTarget / brakeToTurnDistanceSquared));
                }
            }
        }
    }

    /* Checks when the ship is done flying and directs it to next command*/
    private void CheckFinishedFlyingState()
    {
        switch (finishFlyingType)
        {
            case FinishFlyingType.FlyOver:
                //Checks if it has reached the target
                if (distanceToTarget < 2f)
                {
                    if (movingType == MovingType.Wander)
                    {
                        StartWandering();
                    }
                    else
                    {
                        movingType = MovingType.Straight;
                    }
                    InvokeDelegates();
                }
                break;
            case FinishFlyingType.Stop:
                //Checks the substate and braks to wait for speed to catch up
                subState = SubStates.Braking;
                if (stoppingDistance < 0)
                {
                    acceleration.StopAtPosition(targetPosition, stoppingDistance * -1);
                    stoppingDistance = 0f;
                }
                else
                {
                    acceleration.StopAtPosition(targetPosition, stoppingDistance);
                }
                break;
            case FinishFlyingType.TurnAndKeepFiring:
                // Turns and keeps firing, essentially resetting the stopping process
                if (movingType != MovingType.FollowTarget)
                {
                    // Every mode except following is switched to MoveToPosition, so the ship keeps
                    // circling back to attack.
                    movingType = MovingType.MoveToPosition;
                }
                if (resetTargetPosition == true)
                {
                    // Once far enough away, turns back towards the stored target
                    if (Vector3.SqrMagnitude(transform.position - subTargetPosition) > startAttackingDistance * startAttackingDistance)
                    {
                        resetTargetPosition = false;
                        targetPosition = subTargetPosition;
                        PerformCurl(targetPosition);
                    }
                }
                // Checks the attacking state and sets the target positions
                else
                {
                    if (attackingState == AttackingState.StopFiring)
                    {
                        attackingState = AttackingState.GettingInRange;

                        // Sets the new positions to be the targets
                        if (movingType == MovingType.FollowTarget)
                        {
                            subTargetPosition = followTarget.position;
                        }
                        else
                        {
                            subTargetPosition = targetPosition;
                        }


                        float attackAngle = UnityEngine.Random.Range(minAttackingAngle, maxAttackingAngle);

                        // Sets targetPosition as a side effect, which the curl on the next line
                        // then uses. It reads orbitClockwise even outside of orbiting.
                        CalulateTargetFromAngle(attackAngle, subTargetPosition, transform.position, startAttackingDistance);

                        PerformCurl(targetPosition);
                        // This flag blocks firing in CheckAttackState until the ship turns back.
                        resetTargetPosition = true;
                    }
                    else
                    {
                        // Follows the target while calculating the distance and position necessary and performs the master curl
                        if (movingType == MovingType.FollowTarget)
                        {
                            subTargetPosition = followTarget.position;
                            PerformCurl(followTarget.position);
                            currentTurnTime = totalTurnTime * 0.5f;
                            MoveToPosition(SubStates.FlyingTowardsTarget);
                        }
                    }
                }
                break;
        }


    }

    /**
    * Starts the orbitting around the target and invokes the target
    **/
    public void StartOrbittingTarget(Transform orbitTransform, ReturnInstanceDelegate extraInfoDelegate)
    {
        StartOrbittingTarget(orbitTransform);
        defaultDelegate = null;
        this.extraInfoDelegate = extraInfoDelegate;
    }

    public void StartOrbittingTarget(Transform orbitTransform, DefaultDelegate defaultDelegate)
    {
        StartOrbittingTarget(orbitTransform);
        this.defaultDelegate = defaultDelegate;
        extraInfoDelegate = null;
    }

    public void StartOrbittingTarget(Transform orbitTransform)
    {
        // sets the orbit target and the states
        this.orbitTransform = orbitTransform;
        this.defaultDelegate = null;
        this.extraInfoDelegate = null;
        if (movingType != MovingType.OrbitPosition)
        {
            ChangeFlyingStyle(MovingType.OrbitPosition, orbitTransform.position);
        }
        // Records that a transform was given, so that its later destruction can be told apart from
        // orbiting a plain position.
        hasOrbitTransform = (orbitTransform != null);
    }

    /* Calculates the orbital distance the ship should fly, also handles formation calculations for orbits */ 
    /* Uses an orbit angle and target as well as given position. Calculates proper distance to fly */
    private void CalculateOrbitTarget()
    {
        float orbitAngle = 15f;
        if (formation != null)
        {
            // Checks if the formation has members and a leader
            if ((formation.members.Count > 0) && (formation.leader != null))
            {
                // Checks the index and the formations type, proceeds to set the angle based off of the leader
                if ((formation.type == Formation.Type.RingOfProtection) && (indexWithinFormation > 0))
                {
                    // Ring members are spread evenly around the leader's orbit. Example: 4
                    // members, index 2 gives 15 + 90 * 2 = 195 degrees.
                    orbitAngle = orbitAngle + (360f / formation.members.Count) * indexWithinFormation;
                    orbitTransform = formation.leader.orbitTransform;
                    orbitTarget = formation.leader.orbitTarget;
                    orbitDistance = formation.leader.orbitDistance;
                    orbitClockwise = formation.leader.orbitClockwise;
                    CalulateTargetFromAngle(orbitAngle, orbitTarget, formation.leader.transform.position, orbitDistance);
                    return;
                }
            }
        }

        // Calculate position depending on the position the ship is from orbit
        if (orbitTransform != null)
        {
            orbitTarget = orbitTransform.position;
        }
        else if (hasOrbitTransform == true)
        {
            InvokeDelegates(); 
            hasOrbitTransform = false;
        }

        CalulateTargetFromAngle(orbitAngle, orbitTarget, transform.position, orbitDistance);
    }



    /**
    * Orbits around the position / target, flies straight and checks attack state
    **/
    private void OrbitPosition()
    {
        // Calculates orbit position, Checks if the distance is less then increment
        CalculateOrbitTarget();
        // The squared-distance check with 1.05 allows about 2.5% extra radius. Example:
        // orbitDistance 10 enables fast turning within about 10.25 units of orbitTarget.
        turnInstantly = (Vector3.SqrMagnitude(transform.position - orbitTarget) < (orbitDistance * orbitDistance * 1.05f));

        //Flies towards the orbit position, turning faster when close to the orbit
        FlyTowardsPosition(rotationAxis);
        turnInstantly = false;

        //Checks the attack state
        CheckAttackState();
    }

    /*Calculates target from given angle*/
    private void CalulateTargetFromAngle(float angleExtra, Vector3 target, Vector3 givenPosition, float distance)
    {
        float angle;
        // Calculate angle depending on where it is in the axis (xz or xy)
        if (useXZAxis == true)
        {
            if (orbitClockwise == true)
            {
                angle = AngleSigned(Vector3.forward, (target - givenPosition).normalized, rotationAxis);
                angle = angle - 180f + angleExtra;
            }
            else
            {
                angle = AngleSigned(Vector3.forward, (target - givenPosition).normalized, rotationAxis);
                angle = angle + 180f - angleExtra;
            }

            // Writes targetPosition directly: a point on a ring of radius distance around target.
            // The angle is measured from the givenPosition-to-target direction and shifted by
            // angleExtra; orbitClockwise picks the side. Example in XZ: target straight ahead of
            // givenPosition with angleExtra 15, clockwise, gives -165, which is 15 degrees round
            // from the side facing givenPosition.
            targetPosition = target + Quaternion.Euler(0f, angle, 0f) * forward * distance;
        }
        else
        {
            if (orbitClockwise == true)
            {
                angle = AngleSigned(Vector3.up, (target - givenPosition).normalized, Vector3.forward);
                angle = angle - 90f - angleExtra;
                angle = angle * -1f;
            }
            else
            {
                angle = AngleSigned(Vector3.up, (target - givenPosition).normalized, Vector3.back);
                angle = angle + 90 - angleExtra;
            }

            targetPosition = target + (Quaternion.Euler(angle, 90f, 0f) * Vector3.forward * distance);
        }
    }

    /**
    * Flies straight by doing calculations based off of axis and speed
    **/
    private void FlyStraight()
    {
        // checks if the rotation is NaN and proceeds to reset it
        if (float.IsNaN(transform.up.x))
        {
            transform.up = Vector3.up;
        }

        Vector3 position = transform.position;
        if (useXZAxis == false)
        {
            // Moves along the nose (transform.up in XY mode, transform.forward in XZ) by speed
            // times frame time.
            position += transform.up * acceleration.currentSpeed * Time.deltaTime;
        }
        else
        {
            position += transform.forward * acceleration.currentSpeed * Time.deltaTime;
        }

        transform.position = position;
    }
    
    /**
    * Swoop to position by doing all kinds of set up calculations
    **/
    private void PrepareSwoop(Vector3 target)
    {
        // Precalculations and sets them appropriate to the rotational axis
        acceleration.SetNewTargetSpeed(1f);

        // Random swoop checks
        if (swoopRandom == true)
        {
            // Left is picked when the random value is above 0.49.
            swoopLeft = (UnityEngine.Random.value > .49);
        }

        Vector3 target2D = (target - transform.position).normalized;
        if (useXZAxis == true)
        {
            target2D = GetPerpendicular2DXZ(target2D, swoopLeft);
        }
        else
        {
            target2D = GetPerpendicular2D(target2D, swoopLeft);
        }


        // Sets what we want to do in the swoop movement type
        movingType = MovingType.SwoopToPosition;
        // Prepares the swoop distance location and distance and checks the curve
        swoopingCurve = new Curve3D();
        totalSwoopTime = 0f;

        swoopingCurve.AddPoint(transform.position, 0f);

        Vector3 currentPoint = transform.position;
        // The middle control point is the midpoint pushed sideways by swoopCurveAmount. Example:
        // from (0,0,0) to (20,0,0), swooping left with amount 10, it lands at (10,10,0).
        Vector3 nextPoint = Vector3.Lerp(transform.position, target, 0.5f) + (target2D * swoopCurveAmount);
        swoopingCurve.AddPoint(nextPoint, 0.5f);
        totalSwoopTime += Vector3.Distance(currentPoint, nextPoint);

        currentPoint = nextPoint;
        nextPoint = target;
        swoopingCurve.AddPoint(nextPoint, 1f);
        totalSwoopTime += Vector3.Distance(currentPoint, nextPoint);

        // checks the sub position of the swoop
        currentSwoopTime = 1f;
        // The summed control-point distances become seconds at maxSpeed. Example: legs of 12 and
        // 10 at maxSpeed 11 give totalSwoopTime 2.
        totalSwoopTime = totalSwoopTime / acceleration.maxSpeed;

        // prepares the weave
        swoopingCurve.SetTangents();
    }

    /**
    * Prepares the weave, offset and heading
    **/
    public void ZigZagToTarget(Vector3 target, int weaveCount, ReturnInstanceDelegate extraInfoDelegate)
    {
        // Delegates and switches between the commands
        ZigZagToTarget(target, weaveCount);
        this.extraInfoDelegate = extraInfoDelegate;
        this.defaultDelegate = null;
    }

    public void ZigZagToTarget(Vector3 target, int weaveCount, DefaultDelegate defaultDelegate)
    {
        ZigZagToTarget(target, weaveCount);
        this.defaultDelegate = defaultDelegate;
        extraInfoDelegate = null;
    }

    public void ZigZagToTarget(Vector3 target, int weaveCount)
    {
        // Prepares the curl of the weave
        defaultDelegate = null;
        extraInfoDelegate = null;

        //Checks if the amount is negative
        if (weaveCount < 1)
        {
            // Counts below 1 are raised to 1 to avoid dividing the distance by zero.
            Debug.LogWarning("You passed in a negative or 0 weave count!! Defaulting to 1");
            weaveCount = 1;
        }

        // Weave configurations and checks the swoop left pattern
        swoopRandom = false;
        // Each leg covers an equal share of the start-to-target vector, flattened onto the
        // movement plane. Example: a target 30 units away with weaveCount 3 gives 10-unit legs.
        Vector3 amount = (target - transform.position) / weaveCount;
        // 2D and 3D option of the weave
        if (useXZAxis == true)
        {
            amount.y = 0;
        }
        else
        {
            amount.z = 0;
        }

        float timeDivision = 1f / weaveCount;
        // Loop for if there are more then one weave, then calculates the weave
        for (int i = 0; i < weaveCount; i++)
        {
            // The side flips on every leg, so consecutive bulges alternate. With an even
            // weaveCount the first leg bulges opposite to the incoming swoopLeft.
            swoopLeft = !swoopLeft;
            PrepareZigZag(transform.position + (amount * i), transform.position + (amount * (i + 1)), (i == 0), timeDivision, timeDivision * i);
        }

        // Sets the tangents for the weave stuff, setting the target speed, curve, and prepares the switch into the final position
        swoopingCurve.SetTangents();
        acceleration.SetNewTargetSpeed(1f);
        currentSwoopTime = 1f;
        totalSwoopTime = totalSwoopTime / acceleration.maxSpeed;

        // ChangeFlyingStyle clears the delegates and does nothing else for ZigZag. The overloads
        // above therefore set their delegate after this call, and the curve built here survives.
        ChangeFlyingStyle(MovingType.ZigZag, target);
    }

    /**
    * Prepares the weave curl
    **/
    private void PrepareZigZag(Vector3 startingPoint, Vector3 target, bool makeNewCurve, float timeMultiplier, float timeOffset)
    {
        Vector3 target2D = (target - transform.position).normalized;
        if (useXZAxis == true)
        {
            target2D = GetPerpendicular2DXZ(target2D, swoopLeft);
        }
        else
        {
            target2D = GetPerpendicular2D(target2D, swoopLeft);
        }

        movingType = MovingType.SwoopToPosition;
        if (makeNewCurve == true)
        {
            swoopingCurve = new Curve3D();
            totalSwoopTime = 0f;
            swoopingCurve.AddPoint(transform.position, 0f);
        }

        Vector3 currentPoint = startingPoint;
        Vector3 nextPoint = Vector3.Lerp(startingPoint, target, 0.5f) + (target2D * swoopCurveAmount);
        // Curve times are spread evenly over 0..1. Example: with 3 legs, leg 1 gets its bulge
        // point at 1/3 + 0.5/3 ≈ 0.5 and its end point at 2/3.
        swoopingCurve.AddPoint(nextPoint, timeOffset + (0.5f * timeMultiplier));
        totalSwoopTime += Vector3.Distance(currentPoint, nextPoint);

        currentPoint = nextPoint;
        nextPoint = Vector3.Lerp(startingPoint, target, 1f);
        swoopingCurve.AddPoint(nextPoint, timeOffset + (1f * timeMultiplier));
        totalSwoopTime += Vector3.Distance(currentPoint, nextPoint);
    }

    /* Checks the current swoop time relation to total swoop time*/
    public bool IsSwoopFinished()
    {
        // Compares elapsed swoop seconds against the time the whole curve takes.
        return (currentSwoopTime >= totalSwoopTime);
    }
    
    /** 
     * Calculate swoop and perform curl to position based off of the rotational axis
     **/
    private void SwoopToPosition()
    {
        Vector3 adjustRotationAxis = Vector3.forward;
        if (useXZAxis == true)
        {
            adjustRotationAxis = rotationAxis;
        }

        // Curls towards the position and increments the time for the swoop and checks if the swoop is over and acts accordingly
        if (currentSwoopTime < totalSwoopTime)
        {
            // Calculates the swoop position and curls to that direction
            targetPosition = swoopingCurve.GetPointOnCurve(currentSwoopTime / totalSwoopTime);
            FlyTowardsPosition(adjustRotationAxis);
            currentSwoopTime += Time.deltaTime;

            // Checks if the swoop is finished and changes the state accordingly
            if (IsSwoopFinished() == true)
            {
                targetPosition = swoopingCurve.GetPointOnCurve(1f);
                CheckFinishedFlyingState();
            }
        }
        else
        {
            // Checks the process and proceeds to fly accordingly to finish the flying process
            if (acceleration.currentSpeed > 1f)
            {
                FlyTowardsPosition(adjustRotationAxis);
            }
            else if (acceleration.currentSpeed > 0f)
            {
                FlyStraight();
            }
            else
            {
                movingType = MovingType.Stopped;
            }

            CheckFinishedFlyingState();
        }

        // Checks if its near the end of the swoop
        if (((currentSwoopTime / totalSwoopTime) > 0.9))
        {
            targetPosition = swoopingCurve.GetPointOnCurve(1f);
            CheckAttackState();
        }
    }

    /**
    * Sends the instance and checks if the target is destroyed to then invoke these properties
    **/
    public void StartFollowingTarget(Transform followTarget, DefaultDelegate followTargetDestroyed)
    {
        // Sets target destroyed state based off of the deligate function
        this.defaultDelegate = followTargetDestroyed;
        this.extraInfoDelegate = null;
        StartFollowingTarget(followTarget);
    }

    public void StartFollowingTarget(Transform followTarget, ReturnInstanceDelegate followTargetDestroyedExtra)
    {
        this.defaultDelegate = null;
        this.extraInfoDelegate = followTargetDestroyedExtra;
        StartFollowingTarget(followTarget);
    }

    /**
    * Starts following target and runs the follow target process, checking to see if its the formation leader in the process
    **/
    public void StartFollowingTarget(Transform followTarget)
    {
        // A ship can't follow itself
        if ((followTarget != null) && followTarget.Equals(transform))
        {
            Debug.LogError("Your ship is trying to follow itself! " + followTarget);
            movingType = MovingType.Straight;
            return;
        }

        //Follow target and if its not followed moves in in a straight line
        this.followTarget = followTarget;
        if (followTarget == null)
        {
            //target to follow no longer exists, just fly straight
            movingType = MovingType.Straight;
            return;
        }

        // Make a unit follow their target 
        movingType = MovingType.FollowTarget;
        if ((formation != null) && (formation.members.Count > 0))
        {
            PerformCurl(formation.leader.transform.TransformPoint(followingOffset));
        }
        else
        {
            PerformCurl(followTarget.position);
        }
    }

    /**
    * Follows target and checks the different formations while in here
    **/
    private void FollowTarget()
    {
        //Checks if target exists
        if (followTarget == null)
        {
            // The target is gone: the ship carries on to the last targetPosition and reports it
            // once through the delegates.
            movingType = MovingType.MoveToPosition;
            InvokeDelegates();
            return;
        }

        //Checks all formation processes
        if (finishFlyingType == FinishFlyingType.TurnAndKeepFiring)
        {
            MoveToPosition(SubStates.FlyingTowardsTarget);
            return;
        }
        else
        {
            // Formation following needs at least two members. Otherwise the ship chases
            // followTarget directly.
            if ((formation != null) && (formation.members != null) && (formation.members.Count > 1))
            {
                //Formation process
                if (inPosition == true)
                {
                    //Checks if it should fly in the final position
                    if (formationLeader == false)
                    {
                        // This calculates where the follower should be, needed for when the leader's orbit position changes
                        if (subFollowTimer > 0)
                        {
                            // Calculate the lerp between now and the next position based off of the SnapTime variable, this way the units don't snap back into position
                            subFollowTimer -= Time.deltaTime;

                            // Eases from the offset recorded on arrival down to zero over
                            // SnapTime. Example: with SnapTime 0.5 and 0.25 left, half of
                            // subFollowingOffset remains.
                            transform.position = formation.leader.gameObject.transform.TransformPoint(followingOffset) + Vector3.Lerp(Vector3.zero, subFollowingOffset, subFollowTimer / SnapTime);
                        }
                        else
                        {
                            transform.position = formation.leader.gameObject.transform.TransformPoint(followingOffset);
                        }
                    
                        transform.rotation = formation.leader.transform.rotation;

                        // A follower in position is pinned to its slot on the leader. It skips its
                        // own movement and attack checks.
                        return;
                    }
                }
                PerformCurl(formation.leader.transform.TransformPoint(followingOffset));
            }
            else
            {
                // Use normal folow if its not in a formation
                PerformCurl(followTarget.position);

                // Perform base action
                if (subState == SubStates.FlyingTowardsTarget)
                {
                    currentTurnTime = totalTurnTime*0.5f;
                    // lastTurningAngle is recomputed so ContinouslyFaceTarget turns at the
                    // midpoint step for the new target.
                    lastTurningAngle = CalculateTurningAngle(totalToTurn);
                }
            }
        }
        // Each frame, the ease is put back to its midpoint, so a moving target is chased at the
        // mid-curve turn rate instead of restarting the turn.
        currentTurnTime = totalTurnTime * 0.5f;
        facingTargetPerfectly = false;
        MoveToPosition(SubStates.FlyingTowardsTarget);
        if ((subState == SubStates.FlyingTowardsTarget) && (attackingState == AttackingState.StopFiring))
        {
            attackingState = AttackingState.GettingInRange;
        }

        //Checks the attacking state of the ship
        CheckAttackState();
    }

    /** 
    * Clears everything in the waypoint array
    **/
    public void ClearWaypoints()
    {
        waypoints.Clear();
        currentWaypoint = 0;
    }

    public void ResumePatrol(bool returnToClosestWaypoint)
    {
        //Checks the moving type for ship and sets the moving type
        movingType = MovingType.Patrol;
        attackingState = AttackingState.GettingInRange;

        //Checks if its returning to the closest way point and checks all way points then sets the current one to be in the closest position then to the waypoint
        if (returnToClosestWaypoint == true)
        {
            float[] closestPoints = new float[waypoints.Count];
            for (int i = 0; i < closestPoints.Length; i++)
            {
                closestPoints[i] = Vector3.SqrMagnitude(transform.position - waypoints[i]);
            }

            int lowestIndex = 0;
            // Needs at least one waypoint. With ties, the lowest index wins because of the strict
            // comparison.
            float lowestValue = closestPoints[0];
            for (int i = 1; i < closestPoints.Length; i++)
            {
                if (closestPoints[i] < lowestValue)
                {
                    lowestValue = closestPoints[i];
                    lowestIndex = i;
                }
            }

            currentWaypoint = lowestIndex;
        }

        PerformCurl(waypoints[currentWaypoint]);
    }

    public void StopPatrol()
    {
        // Stops only the named waypoint wait. It does not stop DelayedStartWandering, which is
        // started from an IEnumerator.
        StopCoroutine("DelayedMoveToWaypoint");
    }

    private IEnumerator DelayedMoveToWaypoint()
    {
        //Stops, waits a random time and then curls towards the current waypoint
        movingType = MovingType.Stopped;

        yield return new WaitForSeconds(UnityEngine.Random.Range(minWaitingTime, maxWaitingTime));

        movingType = MovingType.Patrol;
        PerformCurl(waypoints[currentWaypoint]);
    }

    /* Wanders and checks for when it needs to wander and how much */
    public Vector3 StartWandering()
    {
        movingType = MovingType.Wander;

        Vector3 newPosition = Vector3.zero;
        int totalLoops = 0;
        
        // Picks positions until one is far enough away or too many tries were made
        while (true)
        {
            // Checks the wander type and the position and the check that checks if it should wander any further
            switch (wanderType)
            {
                case WanderType.Screen:
                    //Calcuclates the Random stuff
                    Vector3 topLeft = ConvertInputToWorld(Camera.main, new Vector3(0, Screen.height * 0.9f, 0));
                    Vector3 bottomRight = ConvertInputToWorld(Camera.main, new Vector3(Screen.width * 0.9f, Screen.height * 0.9f, 0));
                    Vector3 bottomLeft = ConvertInputToWorld(Camera.main, new Vector3(0, 0, 0));

                    newPosition.x = UnityEngine.Random.Range(topLeft.x, bottomRight.x);
                    newPosition.y = UnityEngine.Random.Range(topLeft.y, bottomLeft.y);
                    newPosition.z = topLeft.z;
                    break;
                case WanderType.Area:
                    // Without an area, newPosition stays at the zero vector.
                    if (wanderingArea != null)
                    {
                        newPosition = wanderingArea.GetPosition();
                    }
                    else
                    {
                        //Logs an error
                        Debug.LogError("No wandering area set: " + this.gameObject);
                    }
                    break;
            }

            // Checks if the distance is less then the minimum distance
            if ((wanderingMinimumDistance > 0f) && ((totalLoops < 25) && (Vector3.SqrMagnitude(newPosition - transform.position) < wanderingMinimumDistance)))
            {
                totalLoops++;
            }
            else
            {
                break;
            }
        }
        

        PerformCurl(newPosition);
        return newPosition;
    }

    /* Delayed random wandering*/
    private IEnumerator DelayedStartWandering()
    {
        yield return new WaitForSeconds(UnityEngine.Random.Range(minWaitingTime, maxWaitingTime));
        StartWandering();
    }

    /* Allows a player to control the ship based off of input */
    private void PlayerInput()
    {
        //vertical and horizontal axis stuff
        float vertical = Input.GetAxis("Vertical");
        float horizontal =  Input.GetAxis("Horizontal");
        // The -1..1 vertical axis is passed as the target speed fraction.
        acceleration.SetNewTargetSpeed(vertical);
        // Turn in degrees this frame. Example: full input with maxTurnAngle 90 at 60 fps gives 1.5
        // degrees.
        horizontal *= maxTurnAngle * Time.deltaTime;
        if (useXZAxis == false)
        {
            // In XY mode a positive rotation about Z turns left, so the input is negated so that
            // positive input turns right.
            horizontal *= -1f;
        }

        //calculates the turning and the speed there after
        transform.Rotate(rotationAxis, horizontal);
        FlyStraight();
    }

    /*Fires the weapons based off of boolean input*/
    public void FireWeapons(bool firing)
    {
        //Itterates through weapons and turns them on and off
        for (int i = 0; i < weapons.Length; i++)
        {
            // Empty weapon slots are skipped.
            if (weapons[i] != null)
            {
                weapons[i].firing = firing;
            }
        }
        
        if (formationLeader == true)
        {
            // The leader relays its firing state to the whole formation.
            formation.FireWeapons(firing);
        }
    }

    /* Turns towards the target position and flies forward */
    private void FlyTowardsPosition(Vector3 rotationAxis)
    {
        float turningAngle = GetAngleBetweenForwardAndTarget();

        if (turnInstantly == true)
        {
            // Turning is 10 times faster near the orbit, so the ship can stay on the ring.
            transform.Rotate(rotationAxis, turningAngle * (Time.deltaTime * 10f));
        }
        else
        {
            transform.Rotate(rotationAxis, turningAngle * Time.deltaTime);
        }
        
        FlyStraight();
    }

    /* Calculates the angle between the forward and the target */
    private float GetAngleBetweenForwardAndTarget()
    {
        float angleDifference;
        if (useXZAxis == true)
        {
            angleDifference = AngleSigned(transform.forward, targetPosition - transform.position, rotationAxis);
        }
        else
        {
            angleDifference = AngleSigned(transform.up, targetPosition - transform.position, rotationAxis);
        }
        // The result is clamped to ±maxTurnAngle. Callers multiply by deltaTime, which caps the
        // turn rate at maxTurnAngle degrees per second. Example: 120 degrees with a cap of 90
        // gives 1.44 degrees at 60 fps.
        return Mathf.Clamp(angleDifference, -maxTurnAngle, maxTurnAngle);
    }

    /*Keeps the look at target rotation */
    private void ContinouslyFaceTarget()
    {
        ContinouslyFaceTarget(true);
    }

    /* Keeps the look at target rotation */
    private void ContinouslyFaceTarget(bool lockTargetRotation)
    {
        // Checks if its facing the target perfectly and acts accordingly 
        if (facingTargetPerfectly == false)
        {
            float x = transform.InverseTransformPoint(targetPosition).x;
            bool isTargetOnLeft = (x < 0);

            // Check if the target is still on the same side
            if (isTargetOnLeft == wasTargetOnLeft)
            {
                float turningAngle = Mathf.Abs(lastTurningAngle) * Time.deltaTime;

                // Check if its on the left and acts accordingly to its position
                if (useXZAxis == true)
                {
                    // The side is mirrored in XZ so the rotation sign below matches. It is
                    // restored afterwards, so wasTargetOnLeft keeps the local-x meaning.
                    isTargetOnLeft = !isTargetOnLeft;
                }
                float directTurningAngle = GetAngleBetweenForwardAndTarget();
                if (Mathf.Abs(directTurningAngle) < Mathf.Abs(lastTurningAngle))
                {
                    transform.Rotate(rotationAxis, directTurningAngle);
                    ShowFacingPerfectly(false);
                }
                else
                {
                    transform.Rotate(rotationAxis, (isTargetOnLeft ? 1 : -1) * turningAngle);
                }

                if (useXZAxis == true)
                {
                    isTargetOnLeft = !isTargetOnLeft;
                }

                // If the target is too far to the side, turns to face it again
                if (Mathf.Abs(x) > Mathf.Max(1.25f, Mathf.Abs(lastTurningAngle)))
                {
                    subState = SubStates.TurnToFaceTarget;
                }
            }
            else
            {
                ShowFacingPerfectly(lockTargetRotation);
            }

            wasTargetOnLeft = isTargetOnLeft;
        }
    }

    /* Face base target*/
    private void ShowFacingPerfectly(bool lockIntoPlace)
    {
        if (lockIntoPlace == true)
        {
            transform.Rotate(rotationAxis, GetAngleBetweenForwardAndTarget());
        }
        facingTargetPerfectly = true;
        // facingTargetPerfectly stops all heading corrections until this coroutine clears it one
        // second later.
        StartCoroutine(FaceTargetAgain());
    }

    /* Face target again*/
    private IEnumerator FaceTargetAgain()
    {
        yield return new WaitForSeconds(1f);
        facingTargetPerfectly = false;
    }

    /* Performs the curl, of which is a custom one, having its own logic rather then using unity ways of doing stuff*/
    public void PerformCurl(Vector3 targetPosition, int curlDirection, bool aimForDirection)
    {
        // Do all precalcuations and check the curve if the subsequence is finished or not
        this.targetPosition = targetPosition;
        subState = SubStates.TurnToFaceTarget;
        turnSpeed = UnityEngine.Random.Range(minTurnAngle, maxTurnAngle);
        // turnSpeed carries the curl sign, so CalculateTurningAngle returns a step that already
        // points the right way.
        turnSpeed *= curlDirection;

        if ((formation == null) || (formation.type == Formation.Type.RingOfProtection))
        {
            acceleration.SetNewTargetSpeed(turningSpeedPercentage);
        }
        else
        {
            formation.SetTargetSpeed(this);
        }

        acceleration.isBraking = false;

        currentTurnTime = 0f;
        if (useXZAxis == true)
        {
            totalToTurn = AngleSigned(transform.forward, targetPosition - transform.position, rotationAxis);
        }
        else
        {
            totalToTurn = AngleSigned(transform.up, targetPosition - transform.position, rotationAxis);
        }

        totalToTurn = totalToTurn * curlDirection;
        // Both operands carry curlDirection, so it cancels out. The absolute value below leaves
        // seconds at |turnSpeed| degrees per second. Example: 60 degrees at turnSpeed 80 gives
        // 0.75 s.
        totalTurnTime = totalToTurn / turnSpeed;
        if (totalTurnTime < 0f)
        {
            totalTurnTime *= -1f;
        }

        // If there is nothing left to turn, flies straight towards the target
        if ((totalToTurn == 0f) || (Mathf.Abs(totalToTurn) < Mathf.Abs(CalculateTurningAngle(totalToTurn))))
        {
            subState = SubStates.FlyingTowardsTarget;
        }
    }

    /* Checks to see if the curl is done */
    public bool IsCurlFinished()
    {
        // The curl counts as done once the ship flies straight at the target.
        return (subState == SubStates.FlyingTowardsTarget);
    }

    /* Performs a curl if the direction is correct */
    public void PerformCurl(Vector3 targetPosition)
    {
        //Gets the curl direction
        bool curlTowardsLeft = (transform.InverseTransformPoint(targetPosition).x < 0f);
        int curlDirection = (curlTowardsLeft ? 1 : -1);
        if (useXZAxis == true)
        {
            curlTowardsLeft = !curlTowardsLeft;
            curlDirection = (curlTowardsLeft ? 1 : -1);
        }
        PerformCurl(targetPosition, curlDirection, false);

    }

    /* Calculate what the signed angle is and calculate vectors to calc proper angles* */
    public static float AngleSigned(Vector3 v1, Vector3 v2, Vector3 normal)
    {
        // Signed angle in degrees, in the range -180 to 180, measured around normal. Example: v1
        // up, v2 right and normal forward give Cross = (0,0,-1), so atan2(-1, 0) = -90. A zero
        // vector gives atan2(0,0) = 0.
        return Mathf.Atan2(
                Vector3.Dot(normal, Vector3.Cross(v1, v2)),
                Vector3.Dot(v1, v2)) * Mathf.Rad2Deg;
    }

    /* Calculates the 2D angle of the target to proper swooping stuff*/ 
    public static Vector3 GetPerpendicular2D(Vector3 direction, bool leftPerpendicular)
    {
        // Swaps x and y, then negates one of them: a 90 degree turn in the XY plane that keeps z.
        // Example: (1,0,0) becomes (0,1,0) for left and (0,-1,0) for right.
        float temp = direction.x;
        direction.x = direction.y;
        direction.y = temp;

        if (leftPerpendicular == true)
        {
            direction.x *= -1;
        }
        else
        {
            direction.y *= -1;
        }
        return direction;
    }

    /* Calculates the perpendicular of the swoop */
    public static Vector3 GetPerpendicular2DXZ(Vector3 direction, bool leftPerpendicular)
    {
        // The same swap in the XZ plane, keeping y. Example: (0,0,1) becomes (-1,0,0) for left and
        // (1,0,0) for right.
        float temp = direction.x;
        direction.x = direction.z;
        direction.z = temp;

        if (leftPerpendicular == true)
        {
            direction.x *= -1;
        }
        else
        {
            direction.z *= -1;
        }
        return direction;
    }

    /* Starts the fromation based off of the type*/
    public void StartFormation(Formation.Type type)
    {
        // The ship starting the formation becomes its leader.
        formation = new Formation(type, this);
        formationLeader = true;
    }

    /* Joins the formation and also jumps into formation position and shows its in the formation */
    public void JoinFormation(Formation formation, bool jumpIntoPosition = false)
    {
        //error checks
        if (formation == null)
        {
            Debug.LogError("Trying to add to a non existant formation!");
            return;
        }
        formation.AddMember(this);
        // Members follow the formation leader.
        followTarget = formation.leader.transform;

        //Jumps into the position and shows its in the formation approprietly
        if (jumpIntoPosition == true)
        {
            JumpIntoFormationPosition();
        }
    }

    /* Jumps into the formation position and calcualtes the target*/
    public void JumpIntoFormationPosition()
    {
        if (formation.type == Formation.Type.RingOfProtection)
        {
            // CalculateOrbitTarget writes targetPosition, which the ship is then placed on.
            CalculateOrbitTarget();
            transform.position = targetPosition;
        }
        else
        {
            transform.position = formation.leader.transform.TransformPoint(followingOffset);
            transform.rotation = formation.leader.transform.rotation;
        }
        inPosition = true;
    }

    /*Checks if its in the correct position depending on the formation*/
    private void CheckIfInCorrectPosition()
    {
        // Checks if its in the correct position at all
        bool shouldUpdateStatus = (inPosition == false) && (formation != null) && (formation.members.Count > 0) && (formationLeader == false);

        if (shouldUpdateStatus)
        {
            // Shows it is in position once it is close enough to its formation spot
            if (Vector3.SqrMagnitude(transform.position - formation.leader.transform.TransformPoint(followingOffset)) < 1f)
            {
                ShowInPosition();
            }
        }
    }

    /* Checks the final position of the ship formations to set the craft into position */ 
    public void ShowInPosition()
    {
        inPosition = true;
        formation.RegisterInPosition();
        // The gap between where the ship stopped and its exact slot, removed gradually in
        // FollowTarget.
        subFollowingOffset = transform.position - formation.leader.transform.TransformPoint(followingOffset);
        subFollowTimer = SnapTime;
    }

    /* Draws gizmos for the target and logic to it */
    private void OnDrawGizmos()
    {
        Gizmos.DrawSphere(targetPosition, 0.125f);
    }

    /* Turns instantly to face the given position */
    public void FaceTarget(Vector3 targetPosition)
    {
        if (useXZAxis == true)
        {
            transform.Rotate(rotationAxis, AngleSigned(transform.forward, targetPosition - transform.position, rotationAxis));
        }
        else
        {
            transform.Rotate(rotationAxis, AngleSigned(transform.up, targetPosition - transform.position, rotationAxis));
        }
    }

    /* Convert local to world applying to screen system */
    public static Vector3 ConvertInputToWorld(Camera camera, Vector3 startPoint)
    {
        // cast a ray from the initial position directly facing the ground plane
        Ray ray = camera.ScreenPointToRay(startPoint);

        RaycastHit hit;
        //Returns where the ray hits, depending on where the initial distance is
        if (UnityEngine.Physics.Raycast(ray, out hit))
        {
            // if it collides with the ground
            if (hit.collider.name.Equals("Ground (For mouse clicks)"))
            {
                // The point where the ray hit.
                return ray.origin + ray.direction * hit.distance;
            }
        }

        return Vector3.zero;
    }
}
