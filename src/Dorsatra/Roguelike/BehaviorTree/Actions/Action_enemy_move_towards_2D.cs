/*
 * Steers a Character toward the object tagged "Player", one axis at a time, and fails when the
 * radius detection component's Decide returns true. When the isShooting flag is set, each update
 * also points the current weapon's aim along the controller's current direction. The aim component
 * is fetched lazily. The movement ability, weapon ability, controller and detector are cached at
 * init, and stopping zeroes both movement axes.
 */
using MoreMountains.TopDownEngine;
using NodeCanvas.Framework;
using UnityEngine;
using MoreMountains.Tools;
using UnityEngine.Serialization;

namespace Dorsatra.Roguelike.BehaviorTree
{
    [ParadoxNotion.Design.Category("EnemyAction")]
    public class Action_enemy_move_towards_2D : ActionTask
    {
        /// the minimum distance from the target this Character can reach.
        [Tooltip("the minimum distance from the target this Character can reach.")]
        public BBParameter<float> MinimumDistance = 1f;

        protected CharacterMovement _characterMovement = null;

        protected GameObject target;

        protected int _numberOfJumps;
        public BBParameter<bool> isShooting;

        protected Vector3 _weaponAimDirection;

        protected TopDownController _controller;

        protected CharacterHandleWeapon _characterHandleWeapon;

        protected WeaponAim _weaponAim;

        protected AIDecisionDetectTargetRadius2D radius2D;

        protected override string OnInit()
        {
            _characterMovement = agent.GetComponentInParent<Character>()?.FindAbility<CharacterMovement>();
            _characterHandleWeapon = agent.GetComponentInParent<Character>()?.FindAbility<CharacterHandleWeapon>();
            _controller = agent.GetComponentInParent<TopDownController>();
            radius2D = agent.GetComponent<AIDecisionDetectTargetRadius2D>();
            return null;
        }

        protected override void OnExecute()
        {
            // A true decision zeroes both axes and fails the action; the target lookup and aim
            // grab that follow still run in this call.
            if (radius2D.Decide())
            {
                _characterMovement?.SetHorizontalMovement(0f);
                _characterMovement?.SetVerticalMovement(0f);
                EndAction(false);
            }
            target = GameObject.FindGameObjectWithTag("Player");

            GrabWeaponAim();
        }

        protected override void OnUpdate()
        {
            // Re-evaluated every frame, so the action fails on the first frame Decide reports
            // true.
            if (radius2D.Decide())
            {
                _characterMovement?.SetHorizontalMovement(0f);
                _characterMovement?.SetVerticalMovement(0f);
                EndAction(false);
                return;
            }

            if (isShooting.value)
            {
                // Aim follows the controller's current movement direction, not the target's
                // position.
                _weaponAimDirection = _controller.CurrentDirection;
                if (_weaponAim == null)
                {
                    GrabWeaponAim();
                }

                // If the weapon still has no WeaponAim, the update returns here and Move is
                // skipped for this frame.
                if (_weaponAim == null)
                {
                    return;
                }

                _weaponAim.SetCurrentAim(_weaponAimDirection);
            }

            Move();
        }

        protected override void OnStop()
        {
            _characterMovement?.SetHorizontalMovement(0f);
            _characterMovement?.SetVerticalMovement(0f);
        }

        protected override void OnPause()
        {
        }

        /// <summary>
        /// Makes the Character move.
        /// </summary>
        protected virtual void Move()
        {
            if (target == null)
            {
                return;
            }

            // The sign points toward the target: with the agent at x 2 and the target at x 5, the
            // input is +1.
            if (agent.transform.position.x < target.transform.position.x)
            {
                _characterMovement.SetHorizontalMovement(1f);
            }
            else
            {
                _characterMovement.SetHorizontalMovement(-1f);
            }

            if (agent.transform.position.y < target.transform.position.y)
            {
                _characterMovement.SetVerticalMovement(1f);
            }
            else
            {
                _characterMovement.SetVerticalMovement(-1f);
            }

            // Dead zone: with MinimumDistance 1 and dx 0.4, horizontal input is zeroed while
            // vertical may continue; the action does not end here.
            if (Mathf.Abs(agent.transform.position.x - target.transform.position.x) < MinimumDistance.value)
            {
                _characterMovement.SetHorizontalMovement(0f);
            }

            if (Mathf.Abs(agent.transform.position.y - target.transform.position.y) < MinimumDistance.value)
            {
                _characterMovement.SetVerticalMovement(0f);
            }
        }

        /// <summary>
        /// Stores the weapon aim component.
        /// </summary>
        protected virtual void GrabWeaponAim()
        {
            // Both the ability and its current weapon must exist; otherwise _weaponAim keeps
            // whatever value it had.
            if (_characterHandleWeapon != null && _characterHandleWeapon.CurrentWeapon != null)
            {
                // Searched on the weapon's own GameObject only.
                _weaponAim = _characterHandleWeapon.CurrentWeapon.gameObject.MMGetComponentNoAlloc<WeaponAim>();
            }
        }
    }
}
