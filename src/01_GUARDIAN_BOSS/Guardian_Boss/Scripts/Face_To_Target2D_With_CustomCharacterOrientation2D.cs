/*
 * Turns a character left or right every frame through Custom_CharacterOrientation2D, toward
 * whatever it is tracking. Awake caches the orientation, controller, nav agent, AI brain and
 * FollowTransform from the same object. Update picks a facing of 1 or -1 from the brain's target,
 * or else from the follow target. When is_target_movePoint is set, the movement direction
 * overrides that choice. A brain with no target returns early, unless Enemy_info marks the enemy
 * as a boss; a boss is given the Player-tagged object as its target.
 */
using ProjectDawn.LocalAvoidance;
using MoreMountains.TopDownEngine;
using MoreMountains.Tools;
using UnityEngine;
using Dorsatra.Roguelike;

public class Face_To_Target2D_With_CustomCharacterOrientation2D : Face_to_target_2D
{
    private void Awake()
    {
        orientation = GetComponent<Custom_CharacterOrientation2D>();
        controller = GetComponent<TopDownController2D>();
        nav = GetComponent<PolyNavAgent_with_TopDownEngine>();
        brain = GetComponent<AIBrain>();
        follow_tr = GetComponent<FollowTransform>();
    }
    private void Update()
    {

        if(is_fix_face)
        {
            return;
        }

        // Faces the move direction while a path is active and there is no target; for a non-boss,
        // the early return below leaves this as the facing applied this frame.
        if(null != nav && null != brain && null == brain.Target && null != nav.activePath)
        {
            orientation.FaceDirection(controller.CurrentDirection.x > 0 ? 1 : -1);
        }
        // The default of 1 stays when there is neither a brain nor a follow component and
        // is_target_movePoint is off.
        int index = 1;

        if (null != brain)
        {
            if(null == brain.Target)
            {
                Enemy_info enemy_info = GetComponent<Enemy_info>();
                if (null != enemy_info && enemy_info.type == Enemy_tag.Boss)
                {
                    brain.Target = GameObject.FindGameObjectWithTag("Player").transform;
                }
                else
                {
                    return;
                }
            }

            // A target left of this object gives -1; otherwise the result is 1, so equal x also
            // counts as 1.
            index = brain.Target.position.x < transform.position.x ? -1 : 1;
        }
        else if (null != follow_tr)
        {
            if(null == follow_tr.Target)
            {
                follow_tr.Target = GameObject.FindGameObjectWithTag("Player").transform;
            }
            index = follow_tr.Target.position.x < transform.position.x ? -1 : 1;
        }



        if (is_target_movePoint)
        {
            if (null != nav)
            {
                // A moving nav agent faces its travel direction; a stopped one faces the brain
                // target, and with no brain the index from above stays.
                if (nav.isCanMove)
                {
                    index = controller.CurrentDirection.x > 0 ? 1 : -1;
                }
                else if (null != brain)
                {
                    index = brain.Target.position.x < transform.position.x ? -1 : 1;
                }
            }
            else
            {
                // Without a nav agent, facing follows horizontal velocity; zero velocity gives -1.
                index = GetComponent<Rigidbody2D>().velocity.x > 0 ? 1 : -1;
            }
        }


        orientation.FaceDirection(index);
    }
}
