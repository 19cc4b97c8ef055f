/*
 * Each Update, decides whether this character faces right (+1) or left (-1) and passes that to
 * orientation.FaceDirection, unless is_fix_face is set. With a Facing_other_trans it faces that
 * transform. Otherwise it faces the brain's target or the follow_tr target, filling in the Player
 * when they are empty. When is_target_movePoint is set, the movement direction or velocity can
 * override that choice.
 */
using Dorsatra.Roguelike;
using UnityEngine;

public class SB_Face_To_Target : Face_to_target_2D
{
    private Transform facing_other_trans;
    /// <summary>
    /// Write-only: other code sets the transform to face, and setting null goes back to the
    /// brain/follow target logic.
    /// </summary>
    public Transform Facing_other_trans { set => facing_other_trans = value; }
    protected void Update()
    {
        if (is_fix_face)
        {
            return;
        }
        else
        {
            if (null != facing_other_trans)
            {
                // While pathing without a target, this faces the movement direction, but the
                // FaceDirection(signnum) call below runs later in the same frame, so its value is
                // what stays.
                if (nav != null && brain.Target == null && nav.activePath != null)
                {
                    orientation.FaceDirection(controller.CurrentDirection.x > 0 ? +1 : -1);
                }   //? AI_Astar 때문에 이펙트가 다른 공격들과 다를 때 사용 중
                #region "23.12.30 꼼수!!"
                int signnum = 1;
                // Compares x only: another transform at x = 2 and self at x = 5 gives -1 (face
                // left); equal x gives +1.
                signnum = facing_other_trans.position.x < transform.position.x ? -1 : 1;
                if (is_target_movePoint)
                {
                    if (nav != null)
                    {
                        if(nav.isCanMove)
                        {
                            // While the nav can move, the sign follows CurrentDirection.x; an x of
                            // exactly 0 gives -1.
                            signnum = controller.CurrentDirection.x > 0 ? +1 : -1;
                        }
                        else
                        {
                            signnum = facing_other_trans.position.x < transform.position.x ? -1 : 1;
                        }
                    }
                    else
                    {
                        // Without a nav, the sign follows the Rigidbody2D's horizontal velocity,
                        // and zero velocity gives -1.
                        signnum = GetComponent<Rigidbody2D>().velocity.x > 0 ? +1 : -1;
                    }
                }
                orientation.FaceDirection(signnum);
                #endregion
            }
            else
            {
                #region "24.03.26 꼼수222!!"
                if (nav != null && brain != null && brain.Target == null && nav.activePath != null)
                {
                    orientation.FaceDirection(controller.CurrentDirection.x > 0 ? +1 : -1);
                }   //? AI_Astar 때문에 이펙트가 다른 공격들과 다를 때 사용 중
                // Stays +1 (face right) when there is neither a brain nor a follow_tr and no
                // move-point override applies.
                int signnum = 1;
                if (brain != null)
                {
                    if (brain.Target == null)
                    {
                        // A Boss with no target gets the Player as its target. Any other enemy
                        // with a brain but no target leaves the method, so its facing does not
                        // change this frame.
                        Enemy_info info = GetComponent<Enemy_info>();
                        if (info != null && info.type == Enemy_tag.Boss)
                        {
                            brain.Target = GameObject.FindGameObjectWithTag("Player").transform;
                        }
                        else
                        {
                            return;
                        }
                    }
                    signnum = brain.Target.position.x < transform.position.x ? -1 : 1;
                }
                else if(follow_tr != null)
                {
                    if (follow_tr.Target == null)
                    {
                        follow_tr.Target = GameObject.FindGameObjectWithTag("Player").transform;
                    }
                    // A follow_tr with no target is given the Player, so the side check below
                    // always has a target.
                    signnum = follow_tr.Target.position.x < transform.position.x ? -1 : 1;
                }

                if (is_target_movePoint)
                {
                    if (nav != null)
                    {
                        if(nav.isCanMove)
                        {
                            signnum = controller.CurrentDirection.x > 0 ? +1 : -1;
                        }
                        else if (brain != null)
                        {
                            signnum = brain.Target.position.x < transform.position.x ? -1 : 1;
                        }
                    }
                    else
                    {
                        signnum = GetComponent<Rigidbody2D>().velocity.x > 0 ? +1 : -1;
                    }
                }
                orientation.FaceDirection(signnum);
                #endregion
            }
        }
    }
}
