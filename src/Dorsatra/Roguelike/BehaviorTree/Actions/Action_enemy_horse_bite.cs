/*
 * Runs a horse enemy's bite as a coroutine. After appear_late_time, it teleports to a point around
 * the AI target, shows the mouth object for appear_time and watches the mouth's PlayerBite for a
 * successful bite. While a bite holds, navigation is frozen. When the window closes, the caught
 * player is released, the mouth is hidden, the body collider is re-enabled and the action
 * succeeds. OnUpdate only watches for death, which stops the coroutine and performs the same
 * cleanup.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using ParadoxNotion.Design;
using NodeCanvas.Framework;
using MoreMountains.Tools;
using MoreMountains.TopDownEngine;
using static MoreMountains.TopDownEngine.CharacterStates;
using MoreMountains.Feedbacks;

namespace Dorsatra.Roguelike.BehaviorTree
{

    public class Action_enemy_horse_bite : ActionTask
    {
        public BBParameter<MMFeedbacks> ready_feedback;
        public BBParameter<MMFeedbacks> start_feedback;
        public BBParameter<GameObject> horse_mouth;

        BoxCollider2D collider;
        protected Character _character;
        protected AIBrain brain;
        /// <summary>
        /// Latches true once any frame reports a bite, while bite_succes only mirrors the current
        /// frame. The latched value decides whether the player must be released.
        /// </summary>
        bool bite_succesed;
        bool bite_succes;
        public BBParameter<float> appear_late_time;
        public BBParameter<float> appear_time;
        public BBParameter<float> range_random_teleport;

        public BBParameter<int> bite_damage;
        PolyNavAgent_with_TopDownEngine nav_agent;
        PlayerBite horse_mouth_cs;
        Coroutine bite_routine;
        protected override void OnExecute()
        {
            bite_succes = false;
            brain = agent.GetComponent<AIBrain>();
            _character = agent.GetComponent<Character>();
            collider = agent.gameObject.GetComponent<BoxCollider2D>();
            nav_agent = agent.GetComponent<PolyNavAgent_with_TopDownEngine>();
            horse_mouth_cs = horse_mouth.value.GetComponent<PlayerBite>();
            Bite_Init();

            // The body collider stays off from the wind-up until cleanup.
            collider.enabled = false;

            ready_feedback.value?.PlayFeedbacks();

            bite_routine = StartCoroutine(Bite_Check_Logic());
        }

        protected override void OnUpdate()
        {
            DeadCheck();

        }

        bool DeadCheck()
        {
            if (_character.ConditionState.CurrentState == CharacterConditions.Dead)
            {
                // The coroutine is stopped first so it cannot later run its own cleanup and call
                // EndAction a second time.
                StopCoroutine(bite_routine);
                if (bite_succesed)
                {
                    horse_mouth_cs.Player_Release();
                }
                nav_agent.isCanMove = true;
                horse_mouth.value.gameObject.SetActive(false);
                collider.enabled = true;
                EndAction(true);
                return true;
            }
            return false;
        }

        private void Bite_Init()
        {
            // Before each bite, PlayerBite is given the same duration as the visible window, plus
            // the per-tick damage.
            horse_mouth_cs.bite_time = appear_time.value;
            horse_mouth_cs.bite_tick_damage = bite_damage.value;
        }

        private void Teleport_For_Bite()
        {
            // Places the horse at a point that CombatFomulas.Get_random_circle_point_position
            // derives from range_random_teleport and the target's current position.
            var point = CombatFomulas.Get_random_circle_point_position(range_random_teleport.value, brain.Target.position);
            agent.gameObject.transform.position = point;

        }
        IEnumerator Bite_Check_Logic()
        {
            bite_succesed = false;
            yield return new WaitForSeconds(appear_late_time.value);

            Teleport_For_Bite();

            start_feedback.value?.PlayFeedbacks();
            horse_mouth.value.gameObject.SetActive(true);
            float timer = Time.timeSinceLevelLoad + appear_time.value;
            // Polls once per frame until the deadline passes. appear_time 1.5 starting at 20 s
            // checks frames up to 21.5 s.
            while (timer >= Time.timeSinceLevelLoad)
            {
                bite_succes = horse_mouth_cs.Bite_Succes;
                if (bite_succes)
                {
                    nav_agent.isCanMove = false;
                    bite_succesed = true;
                }
                yield return null;
            }
            if (bite_succesed)
            {
                horse_mouth_cs.Player_Release();
            }
            nav_agent.isCanMove = true;
            horse_mouth.value.gameObject.SetActive(false);
            collider.enabled = true;
            EndAction(true);
        }

    }


}
