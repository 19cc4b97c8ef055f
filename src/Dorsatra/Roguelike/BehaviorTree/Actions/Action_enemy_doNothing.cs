using MoreMountains.Tools;
using UnityEngine;
using NodeCanvas.Framework;
using ParadoxNotion.Design;

namespace Dorsatra.Roguelike.BehaviorTree
{
    /// <summary>
    /// Ends on its first execute with return_type and does no work, so it acts as a leaf with a
    /// fixed success or failure.
    /// </summary>
    [Category("EnemyAction")]
    public class Action_enemy_doNothing : ActionTask
    {
        public bool return_type = true;
        // Use for initialization. This is called only once in the lifetime of the task.
        // Return null if init was successfull. Return an error string otherwise
        protected override string OnInit() {
            return null;
        }

        protected override void OnExecute() {
            EndAction(return_type);
        }

        // Called once per frame while the action is active.
        protected override void OnUpdate() {
        }

        // Called when the task is disabled.
        protected override void OnStop() {
        }

        // Called when the task is paused.
        protected override void OnPause() {
        }
    }
}
