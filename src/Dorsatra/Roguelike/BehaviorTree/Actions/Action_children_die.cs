using MoreMountains.Tools;
using UnityEngine;
using NodeCanvas.Framework;
using ParadoxNotion.Design;

namespace Dorsatra.Roguelike.BehaviorTree
{
    [Category("EnemyAction")]
    public class Action_children_die : ActionTask
    {
        Transform[] children;
        protected override string OnInit()
        {
            // The result also holds the agent's own transform at index 0, which is why the loop
            // starts at 1. Children that are inactive at init are left out.
            children = agent.GetComponentsInChildren<Transform>();
            return base.OnInit();
        }

        protected override void OnExecute() 
        {
            // Succeeds when at least one cached child is inactive. With no children it fails.
            bool result = false;
            for(int i = 1; i < children.Length; i++)
            {
                result |= !children[i].gameObject.activeSelf;
            }
            if (result)
                EndAction(true);
            else
                EndAction(false);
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
