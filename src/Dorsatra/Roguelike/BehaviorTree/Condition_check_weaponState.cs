/*
 * A condition that compares the current weapon's state with a blackboard state. With isEqual true
 * it passes on a match; otherwise it passes on a mismatch. The CharacterHandleWeapon is looked up
 * once on the agent's own object at init, and a current weapon must exist whenever the check runs.
 */
using MoreMountains.TopDownEngine;
using NodeCanvas.Framework;
using UnityEngine;

namespace Dorsatra.Roguelike.BehaviorTree
{
    [ParadoxNotion.Design.Category("EnemyAction")]
    public class Condition_check_weaponState : ConditionTask
    {
        protected CharacterHandleWeapon TargetHandleWeaponAbility;

        public BBParameter<Weapon.WeaponStates> state;
        public BBParameter<bool> isEqual = true;

        protected override string OnInit()
        {
            // GetComponent searches only the agent's own object, not its parents.
            TargetHandleWeaponAbility = agent.GetComponent<CharacterHandleWeapon>();
            return null;
        }

        protected override void OnEnable()
        {
        }

        protected override void OnDisable()
        {
        }

        protected override bool OnCheck()
        {
            if (isEqual.value)
            {
                // Both isEqual and state are read fresh on each check, so either may change
                // between checks.
                if (TargetHandleWeaponAbility.CurrentWeapon.WeaponState.CurrentState == state.value)
                {
                    return true;
                }

                return false;
            }
            else
            {

                if (TargetHandleWeaponAbility.CurrentWeapon.WeaponState.CurrentState != state.value)
                {
                    return true;
                }

                return false;
            }
        }
    }
}
