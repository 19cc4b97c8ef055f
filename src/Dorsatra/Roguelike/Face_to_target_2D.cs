/*
 * Each frame, picks which way a 2D character faces and passes 1 or -1 to
 * CharacterOrientation2D.FaceDirection. While a nav agent follows a path and the brain has no
 * target, the character faces its movement. Otherwise it faces the AIBrain target, or the
 * FollowTransform target when there is no brain. A missing target is filled with the
 * TopDown_custom_myCharacter instance, but in the brain case only for bosses. is_target_movePoint
 * switches to facing the movement again, and is_fix_face leaves the current facing untouched.
 */
using Dorsatra.Roguelike.TopDown_Custom;
using MoreMountains.TopDownEngine;
using MoreMountains.Tools;
using ProjectDawn.LocalAvoidance;
using UnityEngine;

namespace Dorsatra.Roguelike{
    public class Face_to_target_2D : MonoBehaviour
    {
        protected CharacterOrientation2D orientation;
        protected PolyNavAgent_with_TopDownEngine nav;
        protected TopDownController2D controller;
        protected AIBrain brain;
        protected FollowTransform follow_tr;

        public bool is_fix_face;
        public bool is_target_movePoint;
        private void Awake()
        {
            orientation = GetComponent<CharacterOrientation2D>();
            controller = GetComponent<TopDownController2D>();
            nav = GetComponent<PolyNavAgent_with_TopDownEngine>();
            brain = GetComponent<AIBrain>();
            follow_tr = GetComponent<FollowTransform>();
        }

        void Update()
        {
            if(is_fix_face) return;
            // This is the path-following case: the sign of the controller's current x direction
            // decides, and zero counts as left.
            if(nav != null && (brain == null || brain.Target == null) && nav.activePath != null)
            {
                orientation.FaceDirection(controller.CurrentDirection.x > 0 ? 1 : -1);
            }
            else 
            {
                
                // Stays facing right when neither a brain nor a usable follow target applies.
                int direction = 1;
                if(brain != null)
                {
                    if(brain.Target == null)
                    {
                        Enemy_info enemy_Info = GetComponent<Enemy_info>();
                        if(enemy_Info != null && enemy_Info.type == Enemy_tag.Boss && TopDown_custom_myCharacter.instance != null)
                        {
                            brain.Target = TopDown_custom_myCharacter.instance.transform;
                        }
                        else 
                        {
                            // A non-boss with no target keeps its previous facing this frame.
                            return;
                        }
                    }
                    // For a target at x=2 and this object at x=5 the result is -1. Equal x gives
                    // 1.
                    direction = (brain.Target.position.x < transform.position.x) ? -1 : 1;
                }
                else if(follow_tr != null && TopDown_custom_myCharacter.instance != null)
                {
                    if(follow_tr.Target == null)
                    {
                        follow_tr.Target = TopDown_custom_myCharacter.instance.transform;
                    }
                    direction = (follow_tr.Target.position.x < transform.position.x) ? -1 : 1;
                }
                if(is_target_movePoint)
                {
                    if(nav != null)
                    {
                        if(nav.isCanMove)
                        {
                            // A nav agent that may move faces where it moves; one that may not
                            // faces the brain target.
                            direction = controller.CurrentDirection.x > 0 ? 1 : -1;
                        }
                        else 
                        {
                            direction = (brain.Target.position.x < transform.position.x) ? -1 : 1;
                        }
                    }
                    else 
                    {
                        // Without a nav agent, the Rigidbody2D's horizontal velocity decides, and
                        // a velocity of zero or less means left.
                        direction = GetComponent<Rigidbody2D>().velocity.x>0?1:-1;
                    }

                }
                orientation.FaceDirection(direction);

            }
            
        }
    }

}
