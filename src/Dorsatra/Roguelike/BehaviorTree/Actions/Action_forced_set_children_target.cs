/*
 * Points every collected AIBrain that has no target at the Player-tagged object, leaves existing
 * targets alone, and then ends with return_type.
 */
using MoreMountains.Tools;
using UnityEngine;
using NodeCanvas.Framework;
using ParadoxNotion.Design;

namespace Dorsatra.Roguelike.BehaviorTree
{
    [Category("EnemyAction")]
    public class Action_forced_set_children_target : ActionTask
    {
        public bool return_type = false;

        private AIBrain[] children_brains;
        
        protected override string OnInit()
        {
            // Collected once at init from the agent and its active children, so brains added or
            // activated later are not included.
            children_brains = agent.GetComponentsInChildren<AIBrain>();
            return null;
        }

        protected override void OnExecute()
        {
            for(int i = 0; i< children_brains.Length; i++)
            {
                if (children_brains[i].Target == null)
                {
                    // Looked up again for each brain that has no target, so an active
                    // Player-tagged object must exist at that moment.
                    children_brains[i].Target = GameObject.FindGameObjectWithTag("Player").transform;
                }
            }

            EndAction(return_type);
        }

        protected override void OnUpdate()
        {
        }

        protected override void OnStop()
        {
        }

        protected override void OnPause()
        {
        }
    }
}
