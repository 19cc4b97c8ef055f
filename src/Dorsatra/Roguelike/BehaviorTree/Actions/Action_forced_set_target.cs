using MoreMountains.Tools;
using UnityEngine;
using NodeCanvas.Framework;
using ParadoxNotion.Design;
using Dorsatra.Roguelike.TopDown_Custom;

namespace Dorsatra.Roguelike.BehaviorTree
{
    [Category("EnemyAction")]
    public class Action_forced_set_target : ActionTask<AIBrain>
    {
        public bool is_target_core = false;

        public BBParameter<GameObject> setted_target;
        // Use for initialization. This is called only once in the lifetime of the task.
        // Return null if init was successfull. Return an error string otherwise
        protected override string OnInit() {
            return null;
        }

        protected override void OnExecute() {
            // Fails when no player character exists, because the fallback target below is that
            // instance.
            if (TopDown_custom_myCharacter.instance == null)
            {
                EndAction(false);
                return;
            }

            // A target is picked, and the blackboard written, only when none is set yet.
            if (agent.Target == null) { 
                GameObject core = GameObject.FindGameObjectWithTag("Core");
                
                // The Core is used only when is_target_core is on and a "Core"-tagged object
                // exists. Otherwise the player is used.
                if(is_target_core && core)
                {
                    agent.Target = core.transform;
                }
                else
                {
                    agent.Target = TopDown_custom_myCharacter.instance.transform;
                }

                setted_target.value = agent.Target.gameObject;
            }

            // Runs on every execute, so the path follows the target's current position.
            agent.GetComponent<PolyNavAgent_with_TopDownEngine>().SetDestination(agent.Target.position);
            EndAction(true);
        }


        // Called when the task is disabled.
        protected override void OnStop() {
        }

        // Called when the task is paused.
        protected override void OnPause() {
        }
    }
}
