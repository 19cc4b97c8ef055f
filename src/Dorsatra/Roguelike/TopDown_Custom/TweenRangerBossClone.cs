/*
 * Loops a ranged clone's attack pattern for as long as it is enabled. Each cycle waits, dashes to
 * a random spot while walking, plays the shoot animation and fires a whirlwind volley for three
 * seconds, then returns to idle. The loop starts over from the beginning each time the object is
 * enabled.
 */
using MoreMountains.Tools;
using MoreMountains.TopDownEngine;
using System.Collections;

namespace Dorsatra.Roguelike.TopDown_Custom
{
    using UnityEngine;

    public class TweenRangerBossClone : MoreMountains.Tools.MMMonoBehaviour
    {
        [MoreMountains.Tools.MMInspectorGroup("직렬화", true, 12)]
        public TweenCopyWhirlwindShooting WhirlwindShooting;
        public TweenCopyMoveRandPos MoveRandPos;

        public float StartIntervalTime;

        public Animator Anim;
        private void OnEnable()
        {
            StartCoroutine(PatternOneCycle());
        }

        IEnumerator PatternOneCycle()
        {
            while (true)
            {
                // The start interval is paid again before every cycle, not just the first.
                yield return new WaitForSeconds(StartIntervalTime);

                MoveRandPos.Call_Move();
                Anim.Play("Walking", 0, 0.0f);
                yield return new WaitForSeconds(2f);

                Anim.Play("CloneShoot", 0, 0.0f);

                WhirlwindShooting.Call_Shooting();
                yield return new WaitForSeconds(3f);

                Anim.Play("Idle", 0, 0.0f);

                // Shoot_End also stops every coroutine on the shooting component, which ends any
                // volley still running.
                WhirlwindShooting.Shoot_End();

            }
        }
    }
}
