/*
 * Finds the Player-tagged object, sets it as the AIBrain's Target and stores it in the blackboard
 * target, then succeeds.
 */
using MoreMountains.Tools;
using UnityEngine;
using NodeCanvas.Framework;
using ParadoxNotion.Design;
using Dorsatra.Roguelike.TopDown_Custom;

namespace Dorsatra.Roguelike.BehaviorTree
{
    [Category("EnemyAction")]
    public class Action_find_target : ActionTask<AIBrain>
    {
        public BBParameter<GameObject> target;
        protected override string OnInit() {
            return null;
        }

        protected override void OnExecute() 
        {
            // Returns null when no active object has the tag, so a player must be present when
            // this runs.
            GameObject tg = GameObject.FindGameObjectWithTag("Player");

            agent.Target = tg.transform;
            target.value = tg;

            EndAction(true);
        }

        protected override void OnStop() {
        }
    }
}
