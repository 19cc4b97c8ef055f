/*
 * A NodeCanvas action that ends as soon as it runs: it succeeds or fails depending on whether the
 * agent's Character is currently in one of the listed conditions, and return_type flips which
 * outcome a match gives.
 */
using System.Collections.Generic;
using UnityEngine;
using NodeCanvas.Framework;
using ParadoxNotion.Design;
using MoreMountains.TopDownEngine;
namespace Dorsatra.BehaviorTree
{
    [Category("EnemyAction")]
    public class Action_skip_pattern : ActionTask
    {
        public bool return_type = true;
        public List<CharacterStates.CharacterConditions> skip_conditions;
        protected Character _character;
        protected override string OnInit()
        {
            _character = agent.GetComponent<Character>();
            return null;
        }
        protected override void OnExecute()
        {
            // The condition state is read at execute time. With return_type true, a listed state
            // succeeds and any other state fails; with it false, both results are inverted.
            if (skip_conditions.Contains(_character.ConditionState.CurrentState))
            {
                EndAction(return_type);   
            }
            else
            {
                EndAction(!return_type);
            }
        }
    }
}
