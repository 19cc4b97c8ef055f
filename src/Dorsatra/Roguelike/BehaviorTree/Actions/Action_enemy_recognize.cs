using MoreMountains.Tools;
using UnityEngine;
using NodeCanvas.Framework;
using ParadoxNotion.Design;

namespace Dorsatra.Roguelike.BehaviorTree
{
    [Category("EnemyAction")]
    public class Action_enemy_recognize : ActionTask<AIBrain>
    {
        public bool return_type = false;
        public float recognize_time = 1f;

        public BBParameter<bool> is_recognize = false;

        private float start_time = 0;
        private Animator exclamation_anim; 
        // Use for initialization. This is called only once in the lifetime of the task.
        // Return null if init was successfull. Return an error string otherwise
        protected override string OnInit() {
            // The exclamation Animator must be on a direct child named "Find_VFX".
            exclamation_anim = agent.transform.Find("Find_VFX").GetComponent<Animator>();
            return null;
        }

        protected override void OnExecute() {
            // With no target, or once is_recognize is set, it ends at once. The reaction therefore
            // plays only once until something clears is_recognize.
            if (agent.Target == null) { EndAction(return_type); return; }
            else if (is_recognize.value == true) { EndAction(return_type); return; }

            // Movement stays blocked from here until recognize_time has passed. Started at 10.0
            // with recognize_time 1, it resumes after 11.0.
            start_time = Time.timeSinceLevelLoad;

            if (is_recognize.value == false)
            {
                exclamation_anim.SetTrigger("IsRecognize");
            }

            agent.GetComponent<PolyNavAgent_with_TopDownEngine>().isCanMove = false;

            is_recognize.value = true;
        }

        // Called once per frame while the action is active.
        protected override void OnUpdate() {
            if (Time.timeSinceLevelLoad > start_time + recognize_time)
            {
                agent.GetComponent<PolyNavAgent_with_TopDownEngine>().isCanMove = true;
                EndAction(return_type);
            }
        }

        // Called when the task is disabled.
        protected override void OnStop() {
        }

        // Called when the task is paused.
        protected override void OnPause() {
        }
    }
}
