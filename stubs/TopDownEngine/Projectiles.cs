// Replacement for the TopDown Engine's Projectile, BouncyProjectile and DamageOnTouch, written from the game's calls (not the vendor's code).
using System.Collections;
using System.Collections.Generic;
using MoreMountains.Feedbacks;
using MoreMountains.Tools;
using UnityEngine;

namespace MoreMountains.TopDownEngine
{
    public class Projectile : MMPoolableObject
    {
        public bool FaceDirection = true;
        public float Speed = 0;
        public float Acceleration = 0;
        public Vector3 Direction = Vector3.left;
        public bool DirectionCanBeChangedBySpawner = true;
        public Vector3 FlipValue = new Vector3(-1, 1, 1);
        public bool ProjectileIsFacingRight = true;
        public bool DamageOwner = false;
        public float InitialInvulnerabilityDuration = 0f;

        protected Weapon _weapon;
        protected GameObject _owner;
        protected Vector3 _movement;
        protected float _initialSpeed;
        protected SpriteRenderer _spriteRenderer;
        public DamageOnTouch _damageOnTouch;
        protected WaitForSeconds _initialInvulnerabilityDurationWFS;
        protected Collider _collider;
        protected Collider2D _collider2D;
        protected Rigidbody _rigidBody;
        protected Rigidbody2D _rigidBody2D;
        protected bool _facingRightInitially;
        protected bool _initialFlipX;
        protected Vector3 _initialLocalScale;
        public bool _shouldMove = true;
        public float minimumSpeed = 0f;
        protected MMPreventPassingThrough2D _prevent_passing_script;
        public Health _health;
        protected bool _spawnerIsFacingRight;

        protected virtual void Awake()
        {
            _facingRightInitially = ProjectileIsFacingRight;
            _initialSpeed = Speed;
            _health = GetComponent<Health>();
            _collider = GetComponent<Collider>();
            _collider2D = GetComponent<Collider2D>();
            _spriteRenderer = GetComponent<SpriteRenderer>();
            _damageOnTouch = GetComponent<DamageOnTouch>();
            _rigidBody = GetComponent<Rigidbody>();
            _rigidBody2D = GetComponent<Rigidbody2D>();
            _prevent_passing_script = GetComponent<MMPreventPassingThrough2D>();
            if (_prevent_passing_script == null) _prevent_passing_script = gameObject.AddComponent<MMPreventPassingThrough2D>();
            _initialInvulnerabilityDurationWFS = new WaitForSeconds(InitialInvulnerabilityDuration);
            if (_spriteRenderer != null) _initialFlipX = _spriteRenderer.flipX;
            _initialLocalScale = transform.localScale;
        }

        protected virtual IEnumerator InitialInvulnerability()
        {
            if (_damageOnTouch == null || _weapon == null) yield break;
            _damageOnTouch.ClearIgnoreList();
            if (_weapon.Owner != null) _damageOnTouch.IgnoreGameObject(_weapon.Owner.gameObject);
            yield return _initialInvulnerabilityDurationWFS;
            if (DamageOwner && _weapon.Owner != null) _damageOnTouch.StopIgnoringObject(_weapon.Owner.gameObject);
        }

        protected virtual void Initialization()
        {
            Speed = _initialSpeed;
            ProjectileIsFacingRight = _facingRightInitially;
            if (_spriteRenderer != null) _spriteRenderer.flipX = _initialFlipX;
            transform.localScale = _initialLocalScale;
            _shouldMove = true;
            if (_damageOnTouch != null) _damageOnTouch.InitializeFeedbacks();
            if (_collider != null) _collider.enabled = true;
            if (_collider2D != null) _collider2D.enabled = true;
        }

        protected virtual void FixedUpdate()
        {
            base.Update();
            if (_shouldMove) Movement();
        }

        /// <summary>
        /// This stub moves the projectile by writing straight into Rigidbody2D.position and the
        /// transform, and it never moves a 3D Rigidbody. The engine's Projectile moves through
        /// MovePosition on whichever Rigidbody or Rigidbody2D it has.
        /// </summary>
        public virtual void Movement()
        {
            _movement = Direction * (Speed / 10) * Time.deltaTime;
            if (_rigidBody2D != null)
            {
                Vector2 p = _rigidBody2D.position + (Vector2)_movement;
                _rigidBody2D.position = p;
                transform.position = new Vector3(p.x, p.y, transform.position.z);
            }
            else transform.position += _movement;
            Speed += Acceleration * Time.deltaTime;
        }

        public virtual void SetDirection(Vector3 newDirection, Quaternion newRotation, bool spawnerIsFacingRight = true)
        {
            _spawnerIsFacingRight = spawnerIsFacingRight;
            if (DirectionCanBeChangedBySpawner) Direction = newDirection;
            if (ProjectileIsFacingRight != spawnerIsFacingRight) Flip();
            if (FaceDirection) transform.rotation = newRotation;
            if (_damageOnTouch != null) _damageOnTouch.SetKnockbackScriptDirection(newDirection);
        }

        protected virtual void Flip()
        {
            if (_spriteRenderer != null) _spriteRenderer.flipX = !_spriteRenderer.flipX;
            else transform.localScale = Vector3.Scale(transform.localScale, FlipValue);
        }

        public virtual void SetWeapon(Weapon newWeapon) { _weapon = newWeapon; }

        public virtual void SetOwner(GameObject newOwner)
        {
            _owner = newOwner;
            DamageOnTouch damageOnTouch = GetComponent<DamageOnTouch>();
            if (damageOnTouch != null)
            {
                damageOnTouch.Owner = newOwner;
                if (!DamageOwner)
                {
                    damageOnTouch.ClearIgnoreList();
                    damageOnTouch.IgnoreGameObject(newOwner);
                }
            }
        }

        public virtual GameObject GetOwner() { return _owner; }

        public virtual void StopAt()
        {
            if (_collider != null) _collider.enabled = false;
            if (_collider2D != null) _collider2D.enabled = false;
            _shouldMove = false;
        }

        protected virtual void OnDeath() { StopAt(); }

        protected override void OnEnable()
        {
            base.OnEnable();
            Initialization();
            if (InitialInvulnerabilityDuration > 0) StartCoroutine(InitialInvulnerability());
            if (_health != null) _health.OnDeath += OnDeath;
        }

        protected override void OnDisable()
        {
            base.OnDisable();
            if (_health != null) _health.OnDeath -= OnDeath;
        }
    }

    public class BouncyProjectile : Projectile
    {
        public LayerMask BounceLayers = 0;
        public MMFeedbacks BounceFeedback;
        [MMVector("Min", "Max")] public Vector2Int AmountOfBounces = new Vector2Int(10, 10);
        [Range(0f, 2f)] public float SpeedModifier = 1f;

        protected Vector3 _raycastDirection;
        protected Vector3 _reflectedDirection;
        protected Vector3 _positionLastFrame;
        protected int _randomAmountOfBounces;
        protected int _bouncesLeft;
        protected float _randomSpeedModifier;

        protected override void Initialization()
        {
            base.Initialization();
            _randomAmountOfBounces = Random.Range(AmountOfBounces.x, AmountOfBounces.y);
            _randomSpeedModifier = SpeedModifier;
            _bouncesLeft = _randomAmountOfBounces;
        }

        protected virtual void OnTriggerEnter2D(Collider2D collider) { Colliding(collider); }

        /// <summary>
        /// This stub takes the bounce normal from the trigger collider's ClosestPoint to the
        /// projectile. When that gives zero, it falls back to the reversed travel direction. The
        /// engine's BouncyProjectile finds the surface normal by raycasting along the travel
        /// direction.
        /// </summary>
        protected virtual void Colliding(Collider2D collider)
        {
            if (!BounceLayers.MMContains(collider.gameObject.layer)) return;
            _raycastDirection = transform.position - _positionLastFrame;
            if (_raycastDirection == Vector3.zero) _raycastDirection = Direction;
            Vector3 normal = ((Vector2)transform.position - collider.ClosestPoint(transform.position));
            if (normal == Vector3.zero) normal = -_raycastDirection;
            EvaluateHit(normal.normalized);
        }

        protected virtual void EvaluateHit(Vector3 normal)
        {
            if (_bouncesLeft > 0)
            {
                _reflectedDirection = Vector3.Reflect(Direction, normal);
                Direction = _reflectedDirection.normalized;
                transform.right = ProjectileIsFacingRight ? _reflectedDirection : -_reflectedDirection;
                Speed *= _randomSpeedModifier;
                _bouncesLeft--;
                BounceFeedback?.PlayFeedbacks();
            }
        }

        protected virtual void LateUpdate() { _positionLastFrame = transform.position; }
    }

    public class DamageOnTouch : MonoBehaviour
    {
        public enum KnockbackStyles { NoKnockback, AddForce }
        public enum KnockbackDirections { BasedOnOwnerPosition, BasedOnSpeed, BasedOnOtherObjectSpeed, BasedOnDirection, BasedOnScriptDirection }

        public LayerMask TargetLayerMask;
        public GameObject Owner;
        public int DamageCaused = 10;
        public KnockbackStyles DamageCausedKnockbackType = KnockbackStyles.AddForce;
        public KnockbackDirections DamageCausedKnockbackDirection = KnockbackDirections.BasedOnOwnerPosition;
        public Vector3 DamageCausedKnockbackForce = new Vector3(10, 10, 10);
        public float InvincibilityDuration = 0.5f;
        public int DamageTakenEveryTime = 0;
        public int DamageTakenDamageable = 0;
        public int DamageTakenNonDamageable = 0;
        public KnockbackStyles DamageTakenKnockbackType = KnockbackStyles.NoKnockback;
        public Vector3 DamageTakenKnockbackForce = Vector3.zero;
        public float DamageTakenInvincibilityDuration = 0.5f;
        public MMFeedbacks HitDamageableFeedback;
        public MMFeedbacks HitNonDamageableFeedback;
        public MMFeedbacks KillFeedback;
        public bool is_pierce_bullet;

        public delegate void OnHitDelegate();
        public OnHitDelegate OnHit;
        public OnHitDelegate OnHitDamageable;
        public OnHitDelegate OnHitNonDamageable;
        public OnHitDelegate OnKill;

        protected Vector3 _lastPosition, _velocity, _knockbackForce, _damageDirection;
        protected float _startTime = 0f;
        protected Health _colliderHealth;
        protected TopDownController _topDownController;
        protected TopDownController _colliderTopDownController;
        protected Rigidbody _colliderRigidBody;
        protected Health _health;
        protected List<GameObject> _ignoredGameObjects = new List<GameObject>();
        protected Color _gizmosColor;
        protected Vector3 _gizmoSize;
        protected Vector3 _gizmoOffset;
        protected bool _twoD;
        protected BoxCollider2D _boxCollider2D;
        protected CircleCollider2D _circleCollider2D;
        protected BoxCollider _boxCollider;
        protected SphereCollider _sphereCollider;
        protected Vector3 _knockbackScriptDirection;
        protected GameObject _collidingObject;

        protected virtual void Awake() { Initialization(); }

        public virtual void Initialization()
        {
            if (_ignoredGameObjects == null) _ignoredGameObjects = new List<GameObject>();
            _health = GetComponent<Health>();
            _topDownController = GetComponent<TopDownController>();
            _boxCollider2D = GetComponent<BoxCollider2D>();
            _circleCollider2D = GetComponent<CircleCollider2D>();
            _boxCollider = GetComponent<BoxCollider>();
            _sphereCollider = GetComponent<SphereCollider>();
            _twoD = _boxCollider == null && _sphereCollider == null;
            _lastPosition = transform.position;
            _gizmosColor = Color.red;
            _gizmosColor.a = 0.25f;
            InitializeFeedbacks();
        }

        public virtual void InitializeFeedbacks()
        {
            HitDamageableFeedback?.Initialization(gameObject);
            HitNonDamageableFeedback?.Initialization(gameObject);
        }

        protected virtual void OnEnable()
        {
            _startTime = Time.time;
            _lastPosition = transform.position;
            _velocity = Vector3.zero;
        }

        protected virtual void Update() { ComputeVelocity(); }

        protected virtual void ComputeVelocity()
        {
            if (Time.deltaTime != 0f)
            {
                _velocity = (_lastPosition - transform.position) / Time.deltaTime;
                _lastPosition = transform.position;
            }
        }

        /// <summary>
        /// These setters only store values here, and nothing in this stub draws gizmos from them.
        /// The engine's DamageOnTouch draws its damage area in OnDrawGizmos.
        /// </summary>
        public virtual void SetGizmoSize(Vector3 newGizmoSize) { _gizmoSize = newGizmoSize; }
        public virtual void SetGizmoOffset(Vector3 newOffset) { _gizmoOffset = newOffset; }
        public virtual void SetKnockbackScriptDirection(Vector3 newDirection) { _knockbackScriptDirection = newDirection; }

        public virtual void IgnoreGameObject(GameObject newIgnoredGameObject)
        {
            if (_ignoredGameObjects == null) _ignoredGameObjects = new List<GameObject>();
            if (newIgnoredGameObject != null && !_ignoredGameObjects.Contains(newIgnoredGameObject)) _ignoredGameObjects.Add(newIgnoredGameObject);
        }
        public virtual void StopIgnoringObject(GameObject ignoredGameObject) { if (_ignoredGameObjects != null) _ignoredGameObjects.Remove(ignoredGameObject); }
        public virtual void ClearIgnoreList() { if (_ignoredGameObjects == null) _ignoredGameObjects = new List<GameObject>(); _ignoredGameObjects.Clear(); }

        /// <summary>
        /// Only the 2D trigger callbacks exist in this stub, so 3D trigger colliders never cause
        /// damage. The engine's DamageOnTouch also handles OnTriggerEnter and OnTriggerStay for 3D
        /// colliders.
        /// </summary>
        public virtual void OnTriggerStay2D(Collider2D collider) { Colliding(collider.gameObject); }
        public virtual void OnTriggerEnter2D(Collider2D collider) { Colliding(collider.gameObject); }

        protected virtual void Colliding(GameObject collider)
        {
            if (!isActiveAndEnabled) return;
            if (_ignoredGameObjects != null && _ignoredGameObjects.Contains(collider)) return;
            if (!MMLayers.LayerInLayerMask(collider.layer, TargetLayerMask)) return;
            _collidingObject = collider;
            _colliderHealth = collider.gameObject.MMGetComponentNoAlloc<Health>();
            OnHit?.Invoke();
            if (_colliderHealth != null)
            {
                if (_colliderHealth.CurrentHealth > 0) OnCollideWithDamageable(_colliderHealth);
            }
            else OnCollideWithNonDamageable();
        }

        protected virtual void OnCollideWithDamageable(Health health)
        {
            _colliderHealth = health;
            _colliderTopDownController = health.gameObject.MMGetComponentNoAlloc<TopDownController>();
            _colliderRigidBody = health.gameObject.MMGetComponentNoAlloc<Rigidbody>();
            if (_colliderTopDownController != null && DamageCausedKnockbackForce != Vector3.zero && !_colliderHealth.Invulnerable && !_colliderHealth.ImmuneToKnockback)
            {
                _knockbackForce = DamageCausedKnockbackForce;
                if (DamageCausedKnockbackDirection == KnockbackDirections.BasedOnOtherObjectSpeed || DamageCausedKnockbackDirection == KnockbackDirections.BasedOnSpeed)
                {
                    Vector3 totalVelocity = _colliderTopDownController.Speed + _velocity;
                    _knockbackForce = Vector3.RotateTowards(DamageCausedKnockbackForce, totalVelocity.normalized, 10f, 0f);
                }
                else if (DamageCausedKnockbackDirection == KnockbackDirections.BasedOnScriptDirection)
                {
                    _knockbackForce = _knockbackScriptDirection.normalized * DamageCausedKnockbackForce.magnitude;
                }
                else
                {
                    if (Owner == null) Owner = gameObject;
                    Vector3 toOwner = _colliderTopDownController.transform.position - Owner.transform.position;
                    _knockbackForce = Vector3.RotateTowards(DamageCausedKnockbackForce, toOwner.normalized, 10f, 0f);
                }
                if (DamageCausedKnockbackType == KnockbackStyles.AddForce) _colliderTopDownController.Impact(_knockbackForce.normalized, _knockbackForce.magnitude);
            }
            HitDamageableFeedback?.PlayFeedbacks(transform.position);
            _damageDirection = (health.transform.position - transform.position).normalized;
            int before = _colliderHealth.CurrentHealth;
            _colliderHealth.Damage(DamageCaused, gameObject, InvincibilityDuration, InvincibilityDuration, _damageDirection);
            OnHitDamageable?.Invoke();
            if (before > 0 && _colliderHealth.CurrentHealth <= 0) { OnKill?.Invoke(); KillFeedback?.PlayFeedbacks(transform.position); }
            if (DamageTakenEveryTime + DamageTakenDamageable > 0) SelfDamage(DamageTakenEveryTime + DamageTakenDamageable);
        }

        protected virtual void OnCollideWithNonDamageable()
        {
            if (DamageTakenEveryTime + DamageTakenNonDamageable > 0) SelfDamage(DamageTakenEveryTime + DamageTakenNonDamageable);
            OnHitNonDamageable?.Invoke();
            HitNonDamageableFeedback?.PlayFeedbacks(transform.position);
        }

        protected virtual void SelfDamage(int damage)
        {
            if (_health != null)
            {
                _damageDirection = Vector3.up;
                _health.Damage(damage, gameObject, 0f, DamageTakenInvincibilityDuration, _damageDirection);
            }
            if (_topDownController != null && DamageTakenKnockbackType == KnockbackStyles.AddForce && DamageTakenKnockbackForce != Vector3.zero)
            {
                Vector3 knock = Vector3.RotateTowards(DamageTakenKnockbackForce, (-_velocity).normalized, 10f, 0f);
                _topDownController.AddForce(knock);
            }
        }
    }
}
