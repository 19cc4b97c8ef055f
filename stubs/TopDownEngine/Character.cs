// Replacement for the TopDown Engine's Character, CharacterStates and TopDownController(2D), written from the game's calls (not the vendor's code).
using System.Collections.Generic;
using MoreMountains.Tools;
using UnityEngine;

namespace MoreMountains.TopDownEngine
{
    public class CharacterStates
    {
        public enum CharacterConditions { Normal, ControlledMovement, Frozen, Paused, Dead, Stunned }
        public enum MovementStates { Null, Idle, Falling, Walking, Running, Crouching, Crawling, Dashing, Jetpacking, Jumping, Pushing, DoubleJumping, Attacking, FallingDownHole }
    }

    public class Character : MonoBehaviour
    {
        public enum CharacterTypes { Player, AI }
        public enum FacingDirections { West, East, North, South }
        public enum CharacterDimensions { Type2D, Type3D }

        public CharacterDimensions CharacterDimension { get { return CharacterDimensions.Type2D; } }
        public CharacterTypes CharacterType = CharacterTypes.AI;
        public string PlayerID = "";
        public CharacterStates CharacterState { get; protected set; }
        public Animator CharacterAnimator;
        public bool UseDefaultMecanim = true;
        public GameObject CharacterModel;
        public Health CharacterHealth;
        public GameObject Shadow;
        public Collider2D[] characterColliders = new Collider2D[0];
        public bool SendStateChangeEvents = true;
        public GameObject CameraTarget;
        public MMStateMachine<CharacterStates.MovementStates> MovementState;
        public MMStateMachine<CharacterStates.CharacterConditions> ConditionState;
        public InputManager LinkedInputManager { get; protected set; }
        public Animator _animator { get; protected set; }
        public HashSet<int> _animatorParameters { get; set; }
        public CharacterOrientation2D Orientation2D { get; protected set; }

        protected CharacterAbility[] _characterAbilities;
        protected bool _abilitiesCachedOnce = false;
        protected TopDownController _controller;
        public Health _health;
        protected bool _onReviveRegistered;
        protected CharacterStates.CharacterConditions _conditionStateBeforeFreeze;
        protected const string _aliveAnimationParameterName = "Alive";

        protected virtual void Awake() { Initialization(); }

        protected virtual void Initialization()
        {
            MovementState = new MMStateMachine<CharacterStates.MovementStates>(gameObject, SendStateChangeEvents);
            ConditionState = new MMStateMachine<CharacterStates.CharacterConditions>(gameObject, SendStateChangeEvents);
            CharacterState = new CharacterStates();
            _controller = GetComponent<TopDownController>();
            if (CharacterHealth == null) CharacterHealth = GetComponent<Health>();
            _health = CharacterHealth;
            if (_health != null) _health._character = this;
            CacheAbilitiesAtInit();
            Orientation2D = FindAbility<CharacterOrientation2D>();
            if (CameraTarget == null) CameraTarget = new GameObject("CameraTarget");
            CameraTarget.transform.SetParent(transform);
            CameraTarget.transform.localPosition = Vector3.zero;
            GetInputManager();
            AssignAnimator();
            MovementState.ChangeState(CharacterStates.MovementStates.Idle);
        }

        protected virtual void CacheAbilitiesAtInit()
        {
            if (_abilitiesCachedOnce) return;
            CacheAbilities();
        }

        public virtual void CacheAbilities()
        {
            var list = new List<CharacterAbility>(GetComponents<CharacterAbility>());
            foreach (var a in GetComponentsInChildren<CharacterAbility>(true)) if (!list.Contains(a)) list.Add(a);
            _characterAbilities = list.ToArray();
            _abilitiesCachedOnce = true;
        }

        public T FindAbility<T>() where T : CharacterAbility
        {
            CacheAbilitiesAtInit();
            foreach (CharacterAbility ability in _characterAbilities) if (ability is T) return (T)ability;
            T late = GetComponentInChildren<T>(true);
            if (late != null) CacheAbilities();
            return late;
        }

        internal void RegisterAbility(CharacterAbility ability)
        {
            if (_characterAbilities == null || System.Array.IndexOf(_characterAbilities, ability) < 0) CacheAbilities();
        }

        public virtual void AssignAnimator()
        {
            _animatorParameters = new HashSet<int>();
            if (CharacterAnimator != null) _animator = CharacterAnimator;
            else _animator = GetComponent<Animator>();
        }

        public virtual void GetInputManager()
        {
            if (CharacterType == CharacterTypes.AI) { LinkedInputManager = null; UpdateInputManagersInAbilities(); return; }
            if (!string.IsNullOrEmpty(PlayerID))
            {
                LinkedInputManager = null;
                foreach (InputManager im in FindObjectsOfType<InputManager>()) if (im.PlayerID == PlayerID) LinkedInputManager = im;
            }
            if (LinkedInputManager == null && InputManager.HasInstance) LinkedInputManager = InputManager.Instance;
            UpdateInputManagersInAbilities();
        }

        protected virtual void UpdateInputManagersInAbilities()
        {
            if (_characterAbilities == null) return;
            foreach (var a in _characterAbilities) a.SetInputManager(LinkedInputManager);
        }

        public virtual void SetPlayerID(string newPlayerID) { PlayerID = newPlayerID; GetInputManager(); }

        protected virtual void Update() { EveryFrame(); }

        protected virtual void EveryFrame()
        {
            EarlyProcessAbilities();
            ProcessAbilities();
            LateProcessAbilities();
            UpdateAnimators();
        }

        protected virtual void EarlyProcessAbilities()
        {
            foreach (CharacterAbility ability in _characterAbilities)
                if (ability != null && ability.enabled && ability.AbilityInitialized) ability.EarlyProcessAbility();
        }

        protected virtual void ProcessAbilities()
        {
            foreach (CharacterAbility ability in _characterAbilities)
                if (ability != null && ability.enabled && ability.AbilityInitialized) ability.ProcessAbility();
        }

        protected virtual void LateProcessAbilities()
        {
            foreach (CharacterAbility ability in _characterAbilities)
                if (ability != null && ability.enabled && ability.AbilityInitialized) ability.LateProcessAbility();
        }

        protected virtual void UpdateAnimators()
        {
            // The "Alive" bool is written straight to the animator. The engine's Character only
            // updates animator parameters it has registered in `_animatorParameters` as existing.
            // Here that set stays empty and is not consulted, so an animator with no "Alive"
            // parameter gets Unity's missing-parameter warning every frame.
            if (UseDefaultMecanim && _animator != null)
            {
                _animator.SetBool(_aliveAnimationParameterName, ConditionState.CurrentState != CharacterStates.CharacterConditions.Dead);
            }
            foreach (CharacterAbility ability in _characterAbilities)
                if (ability != null && ability.enabled && ability.AbilityInitialized) ability.UpdateAnimator();
        }

        public virtual void Freeze()
        {
            if (_controller != null) _controller.SetGravityActive(false);
            if (ConditionState.CurrentState != CharacterStates.CharacterConditions.Frozen) _conditionStateBeforeFreeze = ConditionState.CurrentState;
            ConditionState.ChangeState(CharacterStates.CharacterConditions.Frozen);
        }

        public virtual void UnFreeze()
        {
            if (_controller != null) _controller.SetGravityActive(true);
            if (ConditionState.CurrentState == CharacterStates.CharacterConditions.Frozen)
                ConditionState.ChangeState(_conditionStateBeforeFreeze == CharacterStates.CharacterConditions.Frozen ? CharacterStates.CharacterConditions.Normal : _conditionStateBeforeFreeze);
        }

        public virtual void Disable()
        {
            enabled = false;
            if (_controller != null) _controller.enabled = false;
        }

        public virtual void Reset()
        {
            if (_characterAbilities == null) return;
            foreach (CharacterAbility ability in _characterAbilities) if (ability != null && ability.enabled) ability.ResetAbility();
        }

        protected virtual void OnRevive()
        {
            if (_characterAbilities != null) foreach (CharacterAbility ability in _characterAbilities) if (ability != null && ability.enabled) ability.CallOnRespawn();
        }

        protected virtual void OnDeath()
        {
            if (MovementState.CurrentState != CharacterStates.MovementStates.FallingDownHole) MovementState.ChangeState(CharacterStates.MovementStates.Idle);
        }

        protected virtual void OnHit() { }

        protected virtual void OnEnable()
        {
            if (_health != null && !_onReviveRegistered) { _health.OnRevive += OnRevive; _health.OnDeath += OnDeath; _health.OnHit += OnHit; _onReviveRegistered = true; }
        }

        protected virtual void OnDisable()
        {
            if (_health != null && _onReviveRegistered) { _health.OnRevive -= OnRevive; _health.OnDeath -= OnDeath; _health.OnHit -= OnHit; _onReviveRegistered = false; }
        }
    }

    public class TopDownController : MonoBehaviour
    {
        public Vector3 Speed;
        public Vector3 Velocity;
        public Vector3 VelocityLastFrame;
        public Vector3 Acceleration;
        public Vector3 CurrentMovement;
        public Vector3 CurrentDirection;
        public float Friction;
        public Vector3 AddedForce;
        public bool FreeMovement = true;
        public bool GravityActive = true;
        public bool CollisionsEnabled { get; protected set; } = true;

        protected Vector3 _positionLastFrame;
        protected Vector3 _impact;

        protected virtual void Awake() { CurrentDirection = transform.forward; }
        protected virtual void Update() { Compute(); HandleFrozen(); }
        protected virtual void LateUpdate() { VelocityLastFrame = Velocity; }
        protected virtual void FixedUpdate() { }
        protected virtual void HandleFrozen() { }

        protected virtual void Compute()
        {
            float dt = Time.deltaTime;
            Speed = dt > 0f ? (transform.position - _positionLastFrame) / dt : Vector3.zero;
            Acceleration = dt > 0f ? (Speed - VelocityLastFrame) / dt : Vector3.zero;
            _positionLastFrame = transform.position;
        }

        public virtual void Impact(Vector3 direction, float force) { }
        public virtual void AddForce(Vector3 movement) { }
        public virtual void SetMovement(Vector3 movement) { }
        public virtual void MovePosition(Vector3 newPosition) { transform.position = newPosition; }
        public virtual void SetGravityActive(bool status) { GravityActive = status; }
        public virtual void CollisionsOn() { CollisionsEnabled = true; }
        public virtual void CollisionsOff() { CollisionsEnabled = false; }
        public virtual void Reset() { _impact = Vector3.zero; Speed = Vector3.zero; Velocity = Vector3.zero; CurrentMovement = Vector3.zero; AddedForce = Vector3.zero; }
    }

    public class TopDownController2D : TopDownController
    {
        public bool UpdateOrientationOnMovement = true;
        protected Rigidbody2D _rigidBody;
        protected Collider2D _collider;
        protected Vector3 _orientedMovement;

        protected override void Awake()
        {
            base.Awake();
            CurrentDirection = transform.right;
            _rigidBody = GetComponent<Rigidbody2D>();
            _collider = GetComponent<Collider2D>();
            _positionLastFrame = transform.position;
        }

        protected override void FixedUpdate()
        {
            base.FixedUpdate();
            ApplyImpact();
            if (!FreeMovement) return;
            if (Friction > 1) CurrentMovement = CurrentMovement / Friction;
            if (Friction > 0 && Friction < 1) CurrentMovement = Vector3.Lerp(Speed, CurrentMovement, Time.fixedDeltaTime * Friction);
            Vector2 newMovement = _rigidBody != null ? _rigidBody.position : (Vector2)transform.position;
            newMovement += (Vector2)(CurrentMovement + AddedForce) * Time.fixedDeltaTime;
            MovePosition(newMovement);
        }

        protected virtual void ApplyImpact()
        {
            if (_impact.magnitude > 0.2f)
            {
                Vector2 pos = (Vector2)transform.position + (Vector2)_impact * Time.fixedDeltaTime;
                MovePosition(pos);
            }
            else _impact = Vector3.zero;
            _impact = Vector3.Lerp(_impact, Vector3.zero, 5f * Time.fixedDeltaTime);
        }

        protected override void Update()
        {
            base.Update();
            Velocity = Speed;
        }

        public override void MovePosition(Vector3 newPosition)
        {
            if (_rigidBody != null)
            {
                _rigidBody.position = newPosition;
                transform.position = new Vector3(newPosition.x, newPosition.y, transform.position.z);
            }
            else transform.position = new Vector3(newPosition.x, newPosition.y, transform.position.z);
        }

        public override void Impact(Vector3 direction, float force)
        {
            direction = direction.normalized;
            _impact += direction * force;
        }

        public override void AddForce(Vector3 movement) { Impact(movement.normalized, movement.magnitude); }

        public override void SetMovement(Vector3 movement)
        {
            _orientedMovement = movement;
            CurrentMovement = _orientedMovement;
            if (UpdateOrientationOnMovement && movement != Vector3.zero) CurrentDirection = movement.normalized;
        }

        public override void CollisionsOn() { base.CollisionsOn(); if (_collider != null) _collider.enabled = true; }
        public override void CollisionsOff() { base.CollisionsOff(); if (_collider != null) _collider.enabled = false; }
        public override void Reset() { base.Reset(); if (_rigidBody != null) _rigidBody.velocity = Vector2.zero; }
    }
}
