/*
 * Draws a two-point LineRenderer chain from chaining_pos to a target every frame. Line_Chain_On
 * follows the owner brain's current target, set through Init, for chain_time seconds and then
 * hides the line. Init_Target_And_Active_On stores an explicit target, and when its time is zero
 * it follows that target with no end. Both coroutines share positions and chain_timer.
 * Line_Chain_Off only disables the renderer, and a running loop turns it back on the next frame.
 */
using System.Collections;
using System.Collections.Generic;
using MoreMountains.Tools;
using UnityEngine;

public class Chaining_To_Target : MonoBehaviour
{
    public Transform target;
    public Transform chaining_pos;
    public LineRenderer chainLine;
    public float chain_time;

    AIBrain owner_brain;
    Vector3[] positions;
    float chain_timer;

    private void Awake()
    {
        // Index 0 is the chain start and index 1 is the end point.
        positions = new Vector3[2];
    }

    public void Init(AIBrain brain, float chain_time)
    {
        owner_brain = brain;
        this.chain_time = chain_time;
    }

    public void Init_Target_And_Active_On(float time, Transform target)
    {
        this.target = target;
        chain_time = time;

        // Only a time of zero starts drawing here. Any other value just stores the target and the
        // duration.
        if(0.0f == time)
        {
            StartCoroutine(Target_Infinite_Chaining());
        }
    }

    public void Line_Chain_On()
    {
        StartCoroutine(Chaining());
    }

    public void Line_Chain_Off()
    {
        chainLine.enabled = false;
    }

    private void Refresh_Line_Transform()
    {
        positions[0] = chaining_pos.position;
        positions[1] = owner_brain.Target.position;
    }

    private IEnumerator Chaining()
    {
        chainLine.enabled = true;
        // The deadline uses level time. With chain_time 2 started at 10 s, the line is drawn
        // through frames up to 12 s.
        chain_timer = Time.timeSinceLevelLoad + chain_time;

        while (chain_timer >= Time.timeSinceLevelLoad)
        {
            if (chainLine.enabled == false)
            {
                chainLine.enabled = true;
            }

            Refresh_Line_Transform();

            // Setting positionCount to 2 first makes the renderer use both points passed to
            // SetPositions.
            chainLine.positionCount = positions.Length;
            chainLine.SetPositions(positions);
            yield return null;
        }

        chainLine.enabled = false;
    }

    private void Refresh_TargetLine_Transform()
    {
        positions[0] = chaining_pos.position;
        positions[1] = target.position;
    }

    private IEnumerator Target_Infinite_Chaining()
    {
        chainLine.enabled = true;
        chain_timer = Time.timeSinceLevelLoad + chain_time;

        while (true)
        {
            if (chainLine.enabled == false)
            {
                chainLine.enabled = true;
            }

            Refresh_TargetLine_Transform();

            chainLine.positionCount = positions.Length;
            chainLine.SetPositions(positions);
            yield return null;
        }
    }
}
