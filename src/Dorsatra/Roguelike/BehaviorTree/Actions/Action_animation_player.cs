/*
 * Sets one parameter on the Animator of the agent's child named "Model" and then ends with success
 * in the same call. OnInit caches the Animator once, and OnExecute picks the setter from type and
 * parses value to match it.
 */
using MoreMountains.Tools;
using NodeCanvas.Framework;
using ParadoxNotion.Design;
using UnityEngine;

namespace Dorsatra.Roguelike.BehaviorTree
{
    [Category("EnemyAction")]
    public class Action_animation_player : ActionTask
    {
        public enum Animation_parameter_type
        {
            Int, 
            Float,
            Bool,
            Trigger
        }

        public string anim_name;
        /// <summary>
        /// Text form of the value, parsed with int.Parse, float.Parse or bool.Parse on each
        /// execution; text that does not parse as the chosen type throws. It is not used for
        /// Trigger.
        /// </summary>
        public string value;

        protected Animator animator;
        public Animation_parameter_type type = Animation_parameter_type.Bool;

        protected override string OnInit()
        {
            // Needs a direct child named "Model" that carries an Animator.
            animator = agent.transform.Find("Model").GetComponent<Animator>();
            
            return base.OnInit();
        }

        protected override void OnExecute()
        {
            switch(type)
            {
                case Animation_parameter_type.Int:
                    animator.SetInteger(anim_name, int.Parse(value));
                    break;
                case Animation_parameter_type.Float:
                    animator.SetFloat(anim_name, float.Parse(value));
                    break;
                case Animation_parameter_type.Bool:
                    animator.SetBool(anim_name, bool.Parse(value));
                    break;
                case Animation_parameter_type.Trigger:
                    animator.SetTrigger(anim_name);
                    break;
            }

            EndAction(true);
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
