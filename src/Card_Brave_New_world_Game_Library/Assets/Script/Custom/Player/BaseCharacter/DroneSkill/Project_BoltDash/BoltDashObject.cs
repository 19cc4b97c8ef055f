/*
 * A poolable object that, after the base update, moves each frame to the position of the player
 * character's health model while it is active.
 */
using Dorsatra.Roguelike.TopDown_Custom;
using UnityEngine;

public class BoltDashObject : Custom_poolable_object
{
    protected override void OnEnable()
    {
        base.OnEnable();
    }

    protected override void Update()
    {
        
        base.Update();
        if(gameObject.activeInHierarchy)
        {
            transform.position = TopDown_custom_myCharacter.instance._health.Model.transform.position;
        }
    }

}
