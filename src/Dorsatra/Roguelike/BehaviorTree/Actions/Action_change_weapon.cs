/*
 * Equips the Weapon component found on a GameObject taken from the blackboard, through the agent's
 * CharacterHandleWeapon, and then ends with success.
 */
using MoreMountains.Tools;
using MoreMountains.TopDownEngine;
using NodeCanvas.Framework;
using ParadoxNotion.Design;
using UnityEngine;

namespace Dorsatra.Roguelike.BehaviorTree
{
    [Category("EnemyAction")]
    public class Action_change_weapon : ActionTask
    {
        protected CharacterHandleWeapon handle_weapon;
        public BBParameter<GameObject> weapon;

        protected override string OnInit()
        {
            // Cached once at init from the agent's own GameObject.
            handle_weapon = agent.GetComponent<CharacterHandleWeapon>();

            return base.OnInit();
        }

        protected override void OnExecute() 
        {
            if (weapon == null) { return; }

            Weapon wp = weapon.value.GetComponent<Weapon>();
            // The weapon's own WeaponID is passed along with it, so the blackboard object must
            // carry a Weapon component.
            handle_weapon.ChangeWeapon(wp, wp.WeaponID, false);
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
