/*
 * Positions a group of SpaceshipAI ships in shapes (V, curved V, line, ring) and coordinates their
 * speeds while the group gathers. InitialiseFormation gives each member its index and moving type,
 * and for V, CurvedV and Line a following offset built from the flying distance, depth, subStyle
 * and the leader's useXZAxis flag. SetTargetSpeed runs a small state machine over LiningUp,
 * CatchingUp and Formed. While members gather, the leader is held at targetSpeedWhilstForming;
 * speed 1 is restored once RegisterInPosition finds every member from index 1 in position.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class Formation {

    public enum State { LiningUp, CatchingUp, Formed}
    [HideInInspector] public State state;


    public enum SubStyle { Normal, LeftOnly, RightOnly}
    public SubStyle subStyle;

    public enum Type { None, V, CurvedV, RingOfProtection, Line, Last}
    public Type type;

    float formationFlyingDistance;
    public float FormationFlyingDistance
    {
        get { return formationFlyingDistance;}
        // Changing the spacing recomputes offsets for members from index 1 only; index 0 is
        // skipped.
        set { formationFlyingDistance = value; for (int i = 1; i < members.Count; i++) InitialiseFormation(members[i], i); }
    }

    float formationDepth;
    public float FormationDepth
    {
        get { return formationDepth; }
        set { formationDepth = value; for (int i = 1; i < members.Count; i++) InitialiseFormation(members[i], i); }
    }


    [HideInInspector] public bool inFormation;
    [HideInInspector] public List<SpaceshipAI> members = new List<SpaceshipAI>();
    int positionLeaderIndex;
    /// <summary>
    /// Throws if positionLeaderIndex is not yet a valid slot in members.
    /// </summary>
    public SpaceshipAI leader { get { return members[positionLeaderIndex]; } }
    /// <summary>
    /// Speed given to SetNewTargetSpeed while gathering, where 1 is used once the group is formed.
    /// </summary>
    public float targetSpeedWhilstForming = 0.75f;

    public Formation(Type type, SpaceshipAI leader)
    {
        this.type = type;
        // type is assigned first so the leader joins with the requested shape.
        AddLeader(leader, false);
    }


    public void AddLeader(SpaceshipAI leader, bool jumpIntoPosition)
    {
        // Records the slot the leader will occupy at the end of members; this method does not
        // append it itself.
        positionLeaderIndex = members.Count;
        leader.formation = this;
        leader.formationLeader = true;
        leader.JoinFormation(this, jumpIntoPosition);
    }

    public void ChangeFormation(Type type, bool jumpIntoPosition = false)
    {
        this.type = type;

        // Unlike the FormationFlyingDistance and FormationDepth setters, this loop includes index
        // 0.
        for (int i = 0; i < members.Count; i++)
        {
        InitialiseFormation(members[i], i);
            if (jumpIntoPosition)
                members[i].JumpIntoFormationPosition();

        }
    }

    public void InitialiseFormation(SpaceshipAI member, int myIndexWithinFormation)
    {
        member.indexWithinFormation = myIndexWithinFormation;
        switch (type)
        {
            case Type.None: break;
            case Type.V:
            case Type.CurvedV:
                // Index 0 returns before movingType is set, so it keeps its current moving type
                // and gets no offset.
                if (myIndexWithinFormation == 0)
                    return;


                member.movingType = SpaceshipAI.MovingType.FollowTarget;
                if (type == Type.V)
                    member.followingOffset = CalculateVFormationOffset(myIndexWithinFormation);
                else
                    member.followingOffset = CalculateCurvedVFormationOffset(myIndexWithinFormation);

                break;
            case Type.RingOfProtection:

                // Ring members only switch to orbiting; no offset is calculated.
                member.movingType = SpaceshipAI.MovingType.OrbitPosition;
                break;

            case Type.Line:

                if (myIndexWithinFormation == 0)
                    return;


                member.movingType = SpaceshipAI.MovingType.FollowTarget;
                member.followingOffset = CalculateLineFormationOffset(myIndexWithinFormation);

                break;

        }
    }

    Vector3 CalculateLineFormationOffset(int myIndexWithinFormation)
    {
        // Each member sits one depth step further behind than the previous one: depth 2, index 3
        // gives (0, 0, -6) on XZ or (0, -6, 0) otherwise.
        if (leader.useXZAxis)
            return new Vector3(0, 0, formationDepth * (myIndexWithinFormation * -1));
        else
            return new Vector3(0, formationDepth * (myIndexWithinFormation * -1), 0);
    }

    /// <summary>
    /// Normalises index backwards where direction is sign of index
    /// </summary>
    int GetVisualFormationIndex(int myIndexWithinFormation)
    {
        // Integer division pairs indices in Normal style: 1 gives -1, 2 gives 1, 3 gives -2, 4
        // gives 2, so odd indices go to the negative side and even ones to the positive side.
        switch (subStyle)
        {
           case SubStyle.LeftOnly: return myIndexWithinFormation * -1;
            case SubStyle.RightOnly: return myIndexWithinFormation;
            default: return ((myIndexWithinFormation + 1) / 2) * (myIndexWithinFormation % 2 == 0 ? 1 : -1);
        }
    }

    public Vector3 FormationCenter()
    {
        // Needs at least one member; an empty list throws here.
        Vector3 min = members[0].transform.position;
        Vector3 max = members[0].transform.position;
        for (int i = 1; i < members.Count; i++)
        {
            Vector3 p = members[i].transform.position;
            if (p.x < min.x)
                min.x = p.x;
            if (p.x > max.x)
                max.x = p.x;
            if (p.y < min.y)
                min.y = p.y;
            if (p.y > max.y)
                max.y = p.y;
            if (p.z < min.z)
                min.z = p.z;
            if (p.z > max.z)
                max.z = p.z;
        }
        // Returns the middle of the axis-aligned bounding box, not the average: x positions 0, 2
        // and 10 give 5.
        return min + (0.5f * (max - min));
    }

    Vector3 CalculateVFormationOffset(int myIndexWithinFormation)
    {
        int div = 2;
        int adjust = 1;

        // With one side only, each index gets its own row (div 1, adjust 0) instead of sharing a
        // row with its mirrored partner.
        if (subStyle == SubStyle.LeftOnly || subStyle == SubStyle.RightOnly)
        {
            div = 1;
            adjust = 0;
        }
        // Normal style, distance 1.5, depth 2, index 3: visual index -2 gives x = -3, and row (3 +
        // 1) / 2 = 2 gives -4 behind.
        if (leader.useXZAxis)
            return new Vector3(formationFlyingDistance * GetVisualFormationIndex(myIndexWithinFormation), 0, formationDepth * (((myIndexWithinFormation + adjust) / div) * -1));
        else
            return new Vector3(formationFlyingDistance * GetVisualFormationIndex(myIndexWithinFormation), formationDepth * (((myIndexWithinFormation + adjust) / div) * -1), 0);
    }


    Vector3 CalculateCurvedVFormationOffset(int myIndexWithinFormation)
    {
        int adjust = 1;
        // With a single side the angle step is reversed.
        if (subStyle != SubStyle.Normal)
            adjust = -1;

        // This shift is along Vector3.up in both branches below.
        Vector3 adjustment = Vector3.up * formationDepth * -1;
        // Angle in radians: visual index 0 gives -1.5π, where cos is 0 and sin is 1, so on the XY
        // plane the point (0, depth) plus the shift lands at the origin.
        float angle = ((formationFlyingDistance) * GetVisualFormationIndex(myIndexWithinFormation) * adjust) - (Mathf.PI * 1.5f);

        if (leader.useXZAxis)
            return adjustment + new Vector3(formationDepth * Mathf.Cos(angle), 0, formationDepth * Mathf.Sin(angle));
        else
            return adjustment + new Vector3(formationDepth * Mathf.Cos(angle), formationDepth * Mathf.Sin(angle), 0);
    }

    public void AddMember(SpaceshipAI member)
    {
        member.formation = this;
        members.Add(member);
        // The new member is initialised at the index it was just appended at.
        InitialiseFormation(member, members.Count - 1);

        // Ring formations skip the catch-up phase and leave the leader's speed alone.
        if (type == Type.RingOfProtection)
            return;

        // Any other addition reopens gathering and slows the leader.
        state = State.CatchingUp;
        inFormation = false;

        leader.acceleration.SetNewTargetSpeed(targetSpeedWhilstForming);
    }


    public void RegisterInPosition()
    {
        // Once inFormation is true it stays latched until SetFormationState clears it.
        if (inFormation)
            return;

        // members[0] is not checked; with a single member the group counts as formed immediately.
        for (int i = 1; i < members.Count; i++)
        {
            if (members[i].inPosition == false)
                return;
        }
        inFormation = true;
    }


    public Vector3 CalculateRelativeTargetPosition(Vector3 targetPosition)
    {
        if (type == Type.V)
        {
            // For a V, members[0] is briefly placed at the target facing it, so TransformPoint
            // turns the offset at positionLeaderIndex into world space.
            Vector3 relativeFormationPosition = CalculateVFormationOffset(positionLeaderIndex);
            Vector3 cachedRotation = members[0].transform.eulerAngles;
            Vector3 cachedPosition = members[0].transform.position;
            members[0].FaceTarget(targetPosition);
            members[0].transform.position = targetPosition;
            Vector3 v = members[0].transform.TransformPoint(relativeFormationPosition);
            // The cached rotation and position must be restored after TransformPoint, or
            // members[0] would be left at the target.
            members[0].transform.eulerAngles = cachedRotation;
            members[0].transform.position = cachedPosition;
            return v;
        }
        else
            return targetPosition;
    }

    public void RegisterTurn(Vector3 targetPosition)
    {
        switch (type)
        {
            case Type.RingOfProtection:

                break;
        }
    }

    public void FireWeapons(bool firing)
    {
        // Only members from index 1 that are already in position fire.
        for (int i = 1; i < members.Count; i++)
        {
            if (members[i].inPosition)
                members[i].FireWeapons(firing);
        }
    }

    public void SetTargetSpeed(SpaceshipAI member)
    {
        switch (state)
        {
            // While lining up, non-leaders are held at the gathering speed, and the leader speeds
            // up to 1 only once all members are in position.
            case State.LiningUp:
                if (!member.formationLeader)
                    member.acceleration.SetNewTargetSpeed(targetSpeedWhilstForming);


                RegisterInPosition();
                if (inFormation)
                {
                    state = State.CatchingUp;
                    leader.acceleration.SetNewTargetSpeed(1);

                    Debug.LogError("catching");
                }
                else if (member.formationLeader)
                    member.acceleration.SetNewTargetSpeed(targetSpeedWhilstForming);

                break;
            case State.CatchingUp:

                if (member.formationLeader)
                    leader.acceleration.SetNewTargetSpeed(inFormation ? 1 : targetSpeedWhilstForming);

                else
                {
                    // Squared distance is compared with scale.x, so at scale 4 a member counts as
                    // arrived within 2 units.
                    if (!member.inPosition && Vector3.SqrMagnitude(member.transform.position - member.targetPosition) < 1f * member.transform.localScale.x)
                    {
                        member.ShowInPosition();
                        member.acceleration.AllowBraking(true);
                        // The member brakes at its slot using members[0]'s maximum speed.
                        member.acceleration.StopAtPosition(member.targetPosition, 0, members[0].acceleration.maxSpeed);
                        RegisterInPosition();
                        if (inFormation)
                        {
                            // The last member to arrive moves the group to Formed and restores the
                            // leader's speed.
                            state = State.Formed;
                            leader.acceleration.SetNewTargetSpeed(1);
                            if (leader.finishFlyingType == SpaceshipAI.FinishFlyingType.Stop)
                                leader.acceleration.StopAtPosition(leader.targetPosition, 0, leader.acceleration.maxSpeed);
                        }

                    }
                    else if (!member.formationLeader)
                    {
                        // Reached by members still away from their slot and by those already
                        // marked in position, both of which are set to speed 1.
                        member.acceleration.SetNewTargetSpeed(1);
                    }
                }

                break;
            case State.Formed:
                if (member.formationLeader)
                    member.acceleration.SetNewTargetSpeed(1);

                break;
        }
    }


    IEnumerator CheckIfStillFormed()
    {
        yield return new WaitForSeconds(0.25f);
        // Stops checking while the leader is nearly stationary.
        if (leader.acceleration.currentSpeed <= 0.001f)
            yield break;

        bool outOfFormation = true;

        for(int i =0; i < members.Count; i++)
        {
            // Uses the same squared-distance threshold as arrival in SetTargetSpeed.
            if (!members[i].formationLeader && Vector3.SqrMagnitude(members[i].transform.position - members[i].targetPosition) > 1f * members[i].transform.localScale.x)
            {

                // One member drifting out of place reopens catching up and slows the leader, and
                // the check ends.
                SetFormationState(State.CatchingUp);
                leader.acceleration.SetNewTargetSpeed(targetSpeedWhilstForming);
                outOfFormation = false;
                break;
            }
        }


        // outOfFormation stays true only while every member is close; the check then reschedules
        // itself on the leader every 0.25 seconds.
        if (outOfFormation)
            leader.StartCoroutine(CheckIfStillFormed());
    }

    void SetFormationState(State state)
    {
        this.state = state;
        // Clearing inFormation lets RegisterInPosition evaluate the members again.
        inFormation = false;
    }
}
