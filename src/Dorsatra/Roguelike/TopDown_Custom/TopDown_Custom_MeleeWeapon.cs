/*
 * Gives a weapon a child trigger area that deals damage, and switches it on only for a short
 * window each time the weapon is used. Initialization builds the area once and copies the damage,
 * knockback, invincibility, feedback and target settings into a TopDown_Custom_DamageOnTouch on
 * it. It then leaves the area disabled. Each WeaponUse starts a coroutine that waits InitialDelay,
 * enables the collider for ActiveDuration and disables it again. _attackInProgress stops a use
 * during that window from opening a second one, and OnDisable clears the flag along with the area.
 */
using System.Collections;
using UnityEngine;
using MoreMountains.Tools;
using MoreMountains.Feedbacks;
using MoreMountains.TopDownEngine;

namespace Dorsatra.Roguelike.TopDown_Custom
{
    /// <summary>
    /// 근접 무기의 기본 틀 (공격 영역을 만들고 공격 시간 동안만 켠다)
    /// </summary>
    public class TopDown_Custom_MeleeWeapon : TopDown_custom_weapon
    {
        /// <summary>
        /// Rectangle, Box and Sphere all end up as a BoxCollider2D in CreateDamageArea; only Circle
        /// gets a collider of its own.
        /// </summary>
        public enum MeleeDamageAreaShapes { Rectangle, Circle, Box, Sphere }

        [MMInspectorGroup("Damage Area", true, 22)]
        public MeleeDamageAreaShapes DamageAreaShape = MeleeDamageAreaShapes.Circle;
        /// <summary>
        /// For Circle only AreaSize.x counts, as the diameter: the default (1,1) gives a radius of
        /// 0.5.
        /// </summary>
        public Vector3 AreaSize = new Vector3(1, 1);
        /// <summary>
        /// The box uses this as its collider offset, while the circle moves the whole area object
        /// by it, turned by the weapon's rotation.
        /// </summary>
        public Vector3 AreaOffset = new Vector3(1, 0);

        [MMInspectorGroup("Damage Area Timing", true, 23)]
        public float InitialDelay = 0f;
        /// <summary>
        /// Read once, on the first attack, into active_duration_wfs; later attacks reuse that same
        /// wait.
        /// </summary>
        public float ActiveDuration = 1f;

        [MMInspectorGroup("Damage Caused", true, 24)]
        public LayerMask TargetLayerMask;
        public int DamageCaused = 10;
        public DamageOnTouch.KnockbackStyles Knockback;
        public Vector3 KnockbackForce = new Vector3(10, 2, 0);
        public float InvincibilityDuration = 0.5f;
        public bool CanDamageOwner = false;
        public MMFeedbacks HitDamageableFeedback;
        public MMFeedbacks HitNonDamageableFeedback;

        public Vector3 RightFacingFlipValue { get { return RightFacingFlip; } set { RightFacingFlip = value; } }
        public Vector3 LeftFacingFlipValue { get { return LeftFacingFlip; } set { LeftFacingFlip = value; } }

        protected Collider _damageAreaCollider;
        protected Collider2D _damageAreaCollider2D;
        /// <summary>
        /// True from the start of the delay until the area is disabled again.
        /// </summary>
        protected bool _attackInProgress = false;
        protected BoxCollider _boxCollider;
        protected SphereCollider _sphereCollider;
        protected BoxCollider2D _boxCollider2D;
        protected CircleCollider2D _circleCollider2D;
        protected GameObject _damageArea;
        protected TopDown_Custom_DamageOnTouch _damageOnTouch;
        protected WaitForSeconds active_duration_wfs;

        public override void Initialization()
        {
            base.Initialization();

            // The null check keeps repeated Initialization calls from building a second area,
            // while Owner is still handed to the damage component on every call.
            if (_damageArea == null)
            {
                CreateDamageArea();
                DisableDamageArea();
            }
            if (Owner != null && _damageOnTouch != null)
            {
                _damageOnTouch.Owner = Owner.gameObject;
            }
        }

        protected virtual void CreateDamageArea()
        {
            _damageArea = new GameObject();
            _damageArea.name = this.name + "DamageArea";
            _damageArea.transform.position = this.transform.position;
            _damageArea.transform.rotation = this.transform.rotation;
            // Parented so the area follows the weapon as it moves and turns.
            _damageArea.transform.SetParent(this.transform);
            _damageArea.layer = this.gameObject.layer;

            if (DamageAreaShape == MeleeDamageAreaShapes.Circle)
            {
                _circleCollider2D = _damageArea.AddComponent<CircleCollider2D>();
                // Example: AreaOffset (1,0) with the weapon turned 90 degrees about z puts the
                // area one unit above the weapon.
                _circleCollider2D.transform.position = this.transform.position + this.transform.rotation * AreaOffset;
                _circleCollider2D.radius = AreaSize.x / 2;
                _damageAreaCollider2D = _circleCollider2D;
            }
            else
            {
                _boxCollider2D = _damageArea.AddComponent<BoxCollider2D>();
                _boxCollider2D.offset = AreaOffset;
                _boxCollider2D.size = AreaSize;
                _damageAreaCollider2D = _boxCollider2D;
            }
            _damageAreaCollider2D.isTrigger = true;

            // A 2D trigger only reports contacts when one side has a Rigidbody2D; kinematic keeps
            // gravity and forces from moving the area.
            Rigidbody2D body = _damageArea.AddComponent<Rigidbody2D>();
            body.isKinematic = true;

            _damageOnTouch = _damageArea.AddComponent<TopDown_Custom_DamageOnTouch>();
            _damageOnTouch.SetGizmoSize(AreaSize);
            _damageOnTouch.SetGizmoOffset(AreaOffset);
            _damageOnTouch.TargetLayerMask = TargetLayerMask;
            _damageOnTouch.DamageCaused = DamageCaused;
            _damageOnTouch.DamageCausedKnockbackType = Knockback;
            _damageOnTouch.DamageCausedKnockbackForce = KnockbackForce;
            _damageOnTouch.InvincibilityDuration = InvincibilityDuration;
            _damageOnTouch.HitDamageableFeedback = HitDamageableFeedback;
            _damageOnTouch.HitNonDamageableFeedback = HitNonDamageableFeedback;

            // The owner is excluded only if it is already known when the area is built.
            if (!CanDamageOwner && Owner != null)
            {
                _damageOnTouch.IgnoreGameObject(Owner.gameObject);
            }
        }

        public override void WeaponUse()
        {
            base.WeaponUse();
            // base.WeaponUse runs on every use, even when the coroutine returns at once because an
            // attack is still running.
            StartCoroutine(MeleeWeaponAttack());
        }

        protected virtual IEnumerator MeleeWeaponAttack()
        {
            if (_attackInProgress) { yield break; }

            _attackInProgress = true;
            if (InitialDelay > 0)
            {
                yield return new WaitForSeconds(InitialDelay);
            }
            EnableDamageArea();
            if (active_duration_wfs == null)
            {
                active_duration_wfs = new WaitForSeconds(ActiveDuration);
            }
            yield return active_duration_wfs;
            DisableDamageArea();
            _attackInProgress = false;
        }

        /// <summary>
        /// Unity stops this object's coroutines when it is disabled, so without clearing the flag
        /// here a half-finished attack would leave _attackInProgress true and block every later
        /// attack.
        /// </summary>
        protected virtual void OnDisable()
        {
            DisableDamageArea();
            _attackInProgress = false;
        }

        protected virtual void EnableDamageArea()
        {
            if (_damageAreaCollider2D != null) { _damageAreaCollider2D.enabled = true; }
            if (_damageAreaCollider != null) { _damageAreaCollider.enabled = true; }
        }

        protected virtual void DisableDamageArea()
        {
            if (_damageAreaCollider2D != null) { _damageAreaCollider2D.enabled = false; }
            if (_damageAreaCollider != null) { _damageAreaCollider.enabled = false; }
        }

        protected virtual void DrawGizmos()
        {
            // Draws a circle of diameter AreaSize.x at AreaOffset from the weapon, whatever the
            // chosen shape.
            Gizmos.DrawWireSphere(transform.position + AreaOffset, AreaSize.x / 2);
        }
    }
}
