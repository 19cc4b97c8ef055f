// Replacement for the TopDown Engine's character abilities (CharacterAbility, movement, orientation, dash, handle weapon, pause), written from the game's calls (not the vendor's code).
using System.Collections;
using System.Collections.Generic;
using MoreMountains.Feedbacks;
using MoreMountains.Tools;
using UnityEngine;

namespace MoreMountains.TopDownEngine
{
    public class CharacterAbility : MonoBehaviour
    {
        public MMFeedbacks AbilityStartFeedbacks;
        public MMFeedbacks AbilityStopFeedbacks;
        public bool AbilityPermitted = true;
        public CharacterStates.MovementStates[] BlockingMovementStates;
        public CharacterStates.CharacterConditions[] BlockingConditionStates;
        public bool AbilityInitialized { get { return _abilityInitialized; } }

        public virtual bool AbilityAuthorized
        {
            get
            {
                if (_character != null)
                {
                    if (BlockingMovementStates != null && BlockingMovementStates.Length > 0)
                        foreach (var s in BlockingMovementStates) if (s == _character.MovementState.CurrentState) return false;
                    if (BlockingConditionStates != null && BlockingConditionStates.Length > 0)
                        foreach (var s in BlockingConditionStates) if (s == _character.ConditionState.CurrentState) return false;
                }
                return AbilityPermitted;
            }
        }

        protected Character _character;
        protected TopDownController _controller;
        protected TopDownController2D _controller2D;
        protected GameObject _model;
        protected Health _health;
        protected CharacterMovement _characterMovement;
        protected InputManager _inputManager;
        protected Animator _animator = null;
        protected CharacterStates _state;
        protected SpriteRenderer _spriteRenderer;
        protected MMStateMachine<CharacterStates.MovementStates> _movement;
        protected MMStateMachine<CharacterStates.CharacterConditions> _condition;
        protected bool _abilityInitialized = false;
        protected float _verticalInput;
        protected float _horizontalInput;
        protected bool _startFeedbackIsPlaying = false;

        protected virtual void Awake() { PreInitialization(); }
        protected virtual void Start() { Initialization(); }
        protected virtual void PreInitialization()
        {
            _character = GetComponentInParent<Character>();
            BindAnimator();
        }

        protected virtual void Initialization()
        {
            _character = GetComponentInParent<Character>();
            BindAnimator();
            _controller = GetComponentInParent<TopDownController>();
            _controller2D = GetComponentInParent<TopDownController2D>();
            _model = _character != null ? _character.CharacterModel : null;
            _characterMovement = _character != null ? _character.FindAbility<CharacterMovement>() : null;
            _spriteRenderer = GetComponentInParent<SpriteRenderer>();
            _health = (_character != null && _character.CharacterHealth != null) ? _character.CharacterHealth : GetComponentInParent<Health>();
            if (_character != null)
            {
                if (_character.MovementState == null) _character.MovementState = new MMStateMachine<CharacterStates.MovementStates>(_character.gameObject, true);
                if (_character.ConditionState == null) _character.ConditionState = new MMStateMachine<CharacterStates.CharacterConditions>(_character.gameObject, true);
                _state = _character.CharacterState;
                _movement = _character.MovementState;
                _condition = _character.ConditionState;
                if (_character.LinkedInputManager == null && _character.CharacterType == Character.CharacterTypes.Player) _character.GetInputManager();
                _inputManager = _character.LinkedInputManager;
                _character.RegisterAbility(this);
            }
            _abilityInitialized = true;
        }

        public virtual void SetInputManager(InputManager newInputManager) { _inputManager = newInputManager; }

        public virtual void BindAnimator()
        {
            if (_character != null) _animator = _character._animator != null ? _character._animator : _character.CharacterAnimator;
            if (_animator != null) InitializeAnimatorParameters();
        }

        protected virtual void InitializeAnimatorParameters() { }

        protected virtual void InternalHandleInput()
        {
            if (_inputManager == null) return;
            _horizontalInput = _inputManager.PrimaryMovement.x;
            _verticalInput = _inputManager.PrimaryMovement.y;
            HandleInput();
        }

        protected virtual void HandleInput() { }

        public virtual void EarlyProcessAbility() { InternalHandleInput(); }
        public virtual void ProcessAbility() { }
        public virtual void LateProcessAbility() { }
        public virtual void UpdateAnimator() { }

        public virtual void PermitAbility(bool abilityPermitted) { AbilityPermitted = abilityPermitted; }
        public virtual void ResetAbility() { }

        public virtual void PlayAbilityStartFeedbacks()
        {
            AbilityStartFeedbacks?.PlayFeedbacks(transform.position);
            _startFeedbackIsPlaying = true;
        }
        public virtual void StopStartFeedbacks()
        {
            AbilityStartFeedbacks?.StopFeedbacks();
            _startFeedbackIsPlaying = false;
        }
        public virtual void PlayAbilityStopFeedbacks() { AbilityStopFeedbacks?.PlayFeedbacks(); }

        protected virtual void OnRespawn() { }
        protected virtual void OnDeath() { StopStartFeedbacks(); }
        protected virtual void OnHit() { }

        protected virtual void OnEnable()
        {
            if (_health == null) _health = GetComponentInParent<Health>();
            if (_health != null) { _health.OnRevive += OnRespawn; _health.OnDeath += OnDeath; _health.OnHit += OnHit; }
        }

        protected virtual void OnDisable()
        {
            if (_health != null) { _health.OnRevive -= OnRespawn; _health.OnDeath -= OnDeath; _health.OnHit -= OnHit; }
        }

        internal void CallOnRespawn() { OnRespawn(); }
    }

    public class CharacterMovement : CharacterAbility
    {
        public enum Movements { Free, Strict2DirectionsHorizontal, Strict2DirectionsVertical, Strict4Directions, Strict8Directions }
        public float MovementSpeed { get; set; }
        public bool MovementForbidden { get; set; }
        public Movements Movement = Movements.Free;
        public bool InputAuthorized = true;
        public bool AnalogInput = false;
        public bool ScriptDrivenInput = false;
        public float WalkSpeed = 6f;
        public bool ShouldSetMovement = true;
        public float IdleThreshold = 0.05f;
        public float Acceleration = 10f;
        public float Deceleration = 10f;
        public float MovementSpeedMaxMultiplier { get; set; } = float.MaxValue;
        public float MovementSpeedMultiplier { get; set; } = 1f;

        protected float _movementSpeedMultiplier;
        protected float _contextSpeedMultiplier = 1f;
        protected Vector3 _movementVector;
        protected Vector2 _currentInput = Vector2.zero;
        protected Vector2 _normalizedInput;
        protected Vector2 _lerpedInput = Vector2.zero;
        protected float _acceleration = 0f;

        protected override void Initialization()
        {
            base.Initialization();
            ResetSpeed();
            MovementForbidden = false;
            if (_movement != null) _movement.ChangeState(CharacterStates.MovementStates.Idle);
        }

        public override void ProcessAbility()
        {
            base.ProcessAbility();
            HandleFrozen();
            if (!AbilityAuthorized || (_condition.CurrentState != CharacterStates.CharacterConditions.Normal && _condition.CurrentState != CharacterStates.CharacterConditions.ControlledMovement))
            {
                if (AbilityAuthorized && _condition.CurrentState == CharacterStates.CharacterConditions.Dead) return;
                if (_controller != null) _controller.SetMovement(Vector3.zero);
                return;
            }
            HandleDirection();
            HandleMovement();
        }

        protected override void HandleInput()
        {
            if (ScriptDrivenInput) return;
            if (InputAuthorized)
            {
                _horizontalMovement = _horizontalInput;
                _verticalMovement = _verticalInput;
            }
            else { _horizontalMovement = 0f; _verticalMovement = 0f; }
        }

        public float _horizontalMovement;
        public float _verticalMovement;

        public virtual void SetMovement(Vector2 value) { _horizontalMovement = value.x; _verticalMovement = value.y; }
        public virtual void SetHorizontalMovement(float value) { _horizontalMovement = value; }
        public virtual void SetVerticalMovement(float value) { _verticalMovement = value; }

        protected virtual void HandleDirection()
        {
            switch (Movement)
            {
                case Movements.Strict2DirectionsHorizontal: _verticalMovement = 0f; break;
                case Movements.Strict2DirectionsVertical: _horizontalMovement = 0f; break;
                case Movements.Strict4Directions:
                    if (Mathf.Abs(_horizontalMovement) > Mathf.Abs(_verticalMovement)) _verticalMovement = 0f; else _horizontalMovement = 0f;
                    break;
            }
        }

        protected virtual void HandleMovement()
        {
            if (MovementForbidden) { _horizontalMovement = 0f; _verticalMovement = 0f; }
            if (_movement.CurrentState == CharacterStates.MovementStates.Walking || _movement.CurrentState == CharacterStates.MovementStates.Idle || _movement.CurrentState == CharacterStates.MovementStates.Running)
            {
                bool moving = Mathf.Abs(_horizontalMovement) > IdleThreshold || Mathf.Abs(_verticalMovement) > IdleThreshold;
                if (moving && _movement.CurrentState == CharacterStates.MovementStates.Idle) _movement.ChangeState(CharacterStates.MovementStates.Walking);
                if (!moving && _movement.CurrentState == CharacterStates.MovementStates.Walking) _movement.ChangeState(CharacterStates.MovementStates.Idle);
            }
            if (ShouldSetMovement) SetMovement();
        }

        protected virtual void SetMovement()
        {
            _movementVector = Vector3.zero;
            _currentInput = new Vector2(_horizontalMovement, _verticalMovement);
            _normalizedInput = _currentInput.normalized;
            float interpolationSpeed = 1f;
            if (Acceleration == 0 || Deceleration == 0) _lerpedInput = AnalogInput ? _currentInput : _normalizedInput;
            else
            {
                if (_normalizedInput.magnitude == 0) { _acceleration = Mathf.Lerp(_acceleration, 0f, Deceleration * Time.deltaTime); _lerpedInput = Vector2.Lerp(_lerpedInput, _lerpedInput * _acceleration, Time.deltaTime * Deceleration); interpolationSpeed = Deceleration; }
                else { _acceleration = Mathf.Lerp(_acceleration, 1f, Acceleration * Time.deltaTime); _lerpedInput = AnalogInput ? Vector2.ClampMagnitude(_currentInput, _acceleration) : Vector2.ClampMagnitude(_normalizedInput, _acceleration); interpolationSpeed = Acceleration; }
            }
            _movementVector.x = _lerpedInput.x;
            _movementVector.y = _lerpedInput.y;
            _movementSpeedMultiplier = Mathf.Min(MovementSpeedMultiplier * _contextSpeedMultiplier, MovementSpeedMaxMultiplier);
            _movementVector *= MovementSpeed * _movementSpeedMultiplier;
            if (_movementVector.magnitude > MovementSpeed * _movementSpeedMultiplier) _movementVector = Vector3.ClampMagnitude(_movementVector, MovementSpeed * _movementSpeedMultiplier);
            if (_currentInput.magnitude <= IdleThreshold && _controller != null && _controller.CurrentMovement.magnitude < IdleThreshold) _movementVector = Vector3.zero;
            if (_controller != null) _controller.SetMovement(_movementVector);
        }

        protected virtual void HandleFrozen()
        {
            if (_condition != null && _condition.CurrentState == CharacterStates.CharacterConditions.Frozen)
            {
                _horizontalMovement = 0f; _verticalMovement = 0f;
                if (_controller != null) _controller.SetMovement(Vector3.zero);
            }
        }

        public virtual void ResetSpeed() { MovementSpeed = WalkSpeed; }

        protected override void OnRespawn() { ResetSpeed(); MovementForbidden = false; }
        protected override void OnDeath() { base.OnDeath(); if (_controller != null) _controller.SetMovement(Vector3.zero); }
    }

    public class CharacterOrientation2D : CharacterAbility
    {
        public enum FacingModes { None, MovementDirection, WeaponDirection, Both, Default, LeftRight, Always }
        public FacingModes FacingMode = FacingModes.None;
        public Character.FacingDirections InitialFacingDirection = Character.FacingDirections.East;
        public bool ModelShouldFlip = false;
        public Vector3 ModelFlipValueLeft = new Vector3(-1, 1, 1);
        public Vector3 ModelFlipValueRight = new Vector3(1, 1, 1);
        public float AbsoluteThresholdMovement = 0.5f;
        public bool IsFacingRight = true;

        protected CharacterHandleWeapon _characterHandleWeapon;
        protected int _direction;
        protected int _directionLastFrame = 0;
        protected float _horizontalDirection;
        protected bool _initialized = false;

        protected override void Initialization()
        {
            base.Initialization();
            _characterHandleWeapon = _character != null ? _character.FindAbility<CharacterHandleWeapon>() : null;
            if (_controller != null) _controller.CurrentDirection = Vector3.zero;
            _initialized = true;
            if (InitialFacingDirection == Character.FacingDirections.West) { IsFacingRight = false; _direction = -1; }
            else { IsFacingRight = true; _direction = 1; }
            FaceDirection(_direction);
            _directionLastFrame = 0;
        }

        public override void ProcessAbility()
        {
            base.ProcessAbility();
            if (_condition != null && _condition.CurrentState != CharacterStates.CharacterConditions.Normal) return;
            if (!AbilityAuthorized) return;
            switch (FacingMode)
            {
                case FacingModes.None: return;
                case FacingModes.WeaponDirection: FlipToFaceWeaponDirection(); break;
                case FacingModes.Both:
                case FacingModes.Always:
                    if (!FlipToFaceWeaponDirection()) FlipToFaceMovementDirection();
                    break;
                default: FlipToFaceMovementDirection(); break;
            }
            _directionLastFrame = _direction;
        }

        protected virtual void FlipToFaceMovementDirection()
        {
            if (_controller == null) return;
            float threshold = AbsoluteThresholdMovement;
            float x = _controller.CurrentMovement.x;
            if (Mathf.Abs(x) > 0.001f && Mathf.Abs(x) >= Mathf.Min(threshold, Mathf.Abs(x)))
            {
                _horizontalDirection = x;
                FaceDirection(x > 0 ? 1 : -1);
            }
        }

        protected virtual bool FlipToFaceWeaponDirection()
        {
            if (_characterHandleWeapon == null || _characterHandleWeapon.CurrentWeapon == null) return false;
            WeaponAim aim = _characterHandleWeapon.CurrentWeapon.GetComponent<WeaponAim>();
            if (aim == null || !aim.enabled) return false;
            float x = aim.CurrentAimAbsolute.x;
            if (Mathf.Abs(x) < 0.0001f) return false;
            FaceDirection(x > 0 ? 1 : -1);
            return true;
        }

        public virtual void FaceDirection(int direction)
        {
            if (direction == 0) return;
            _direction = direction;
            IsFacingRight = direction > 0;
            FlipModel(direction);
        }

        public virtual void FlipModel(int direction)
        {
            if (ModelShouldFlip && _model != null) _model.transform.localScale = direction == 1 ? ModelFlipValueRight : ModelFlipValueLeft;
        }
    }

    public class CharacterDash2D : CharacterAbility
    {
        public enum DashModes { Fixed, MainMovement, SecondaryMovement, MousePosition }
        public DashModes DashMode = DashModes.MainMovement;
        public Vector3 DashDirection = Vector3.right;
        public float DashDistance = 10f;
        public float DashDuration = 0.5f;
        public AnimationCurve DashCurve = new AnimationCurve(new Keyframe(0f, 0f), new Keyframe(1f, 1f));
        public MMCooldown Cooldown = new MMCooldown();
        public MMFeedbacks DashFeedback;

        protected bool _dashing;
        protected float _dashTimer;
        protected Vector3 _dashOrigin;
        protected Vector3 _dashDestination;
        protected Vector3 _newPosition;
        protected Vector3 _dashAnimParameterDirection;
        protected bool _dashStartedThisFrame;
        protected Vector3 _inputPosition;
        protected Camera _mainCamera;

        protected override void Initialization()
        {
            base.Initialization();
            _dashing = false;
            _mainCamera = Camera.main;
            Cooldown.Initialization();
        }

        protected override void HandleInput()
        {
            base.HandleInput();
            if (!AbilityAuthorized || !Cooldown.Ready() || _condition.CurrentState != CharacterStates.CharacterConditions.Normal) return;
            if (_inputManager != null && _inputManager.DashButton.State.CurrentState == MMInput.ButtonStates.ButtonDown) DashStart();
        }

        public virtual void DashStart()
        {
            if (!Cooldown.Ready()) return;
            Cooldown.Start();
            _movement.ChangeState(CharacterStates.MovementStates.Dashing);
            _dashing = true;
            _dashTimer = 0f;
            _dashOrigin = transform.position;
            if (_controller != null) _controller.FreeMovement = false;
            DashFeedback?.PlayFeedbacks(transform.position);
            PlayAbilityStartFeedbacks();
            _dashStartedThisFrame = true;
            switch (DashMode)
            {
                case DashModes.MainMovement:
                    Vector3 dir = _controller != null ? _controller.CurrentDirection : Vector3.right;
                    if (dir == Vector3.zero) dir = Vector3.right;
                    _dashDestination = transform.position + dir.normalized * DashDistance; break;
                case DashModes.Fixed: _dashDestination = transform.position + DashDirection.normalized * DashDistance; break;
                case DashModes.SecondaryMovement:
                    Vector2 sec = _character != null && _character.LinkedInputManager != null ? _character.LinkedInputManager.SecondaryMovement : Vector2.right;
                    _dashDestination = transform.position + (Vector3)sec.normalized * DashDistance; break;
                case DashModes.MousePosition:
                    if (_mainCamera == null) _mainCamera = Camera.main;
                    _inputPosition = _mainCamera != null ? _mainCamera.ScreenToWorldPoint(Input.mousePosition) : transform.position + Vector3.right;
                    _inputPosition.z = transform.position.z;
                    _dashDestination = transform.position + (_inputPosition - transform.position).normalized * DashDistance; break;
            }
        }

        public virtual void DashStop()
        {
            Cooldown.Stop();
            if (_movement != null) _movement.ChangeState(CharacterStates.MovementStates.Idle);
            _dashing = false;
            if (_controller != null) _controller.FreeMovement = true;
            StopStartFeedbacks();
            PlayAbilityStopFeedbacks();
        }

        public override void ProcessAbility()
        {
            base.ProcessAbility();
            Cooldown.Update();
            if (_dashing)
            {
                if (_dashTimer < DashDuration)
                {
                    _dashAnimParameterDirection = (_dashDestination - _dashOrigin).normalized;
                    float t = DashDuration <= 0f ? 1f : _dashTimer / DashDuration;
                    _newPosition = Vector3.Lerp(_dashOrigin, _dashDestination, DashCurve.Evaluate(t));
                    _dashTimer += Time.deltaTime;
                    if (_controller != null) _controller.MovePosition(_newPosition); else transform.position = _newPosition;
                }
                else
                {
                    if (_controller != null) _controller.MovePosition(_dashDestination); else transform.position = _dashDestination;
                    DashStop();
                }
            }
        }

        protected override void OnDeath() { base.OnDeath(); if (_dashing) DashStop(); }
    }

    public class CharacterHandleWeapon : CharacterAbility
    {
        public Weapon InitialWeapon;
        public Transform WeaponAttachment;
        public Transform ProjectileSpawn;
        public int AmmoDisplayID = 0;
        public bool ContinuousPress = false;
        public bool UseSecondaryAxisThresholdToShoot = false;
        public bool ForceWeaponAimControl = false;
        public WeaponAim.AimControls ForcedWeaponAimControl = WeaponAim.AimControls.PrimaryMovement;
        public bool ForceAlwaysShoot = false;
        public Weapon CurrentWeapon;
        public Animator CharacterAnimator { get; set; }
        public WeaponAim WeaponAimComponent { get { return _weaponAim; } }

        protected WeaponAim _weaponAim;
        protected ProjectileWeapon _projectileWeapon;
        protected WeaponIK _weaponIK;
        protected bool _initialized = false;

        protected override void Initialization()
        {
            base.Initialization();
            Setup();
        }

        public virtual void Setup()
        {
            _character = GetComponentInParent<Character>();
            CharacterAnimator = _animator;
            if (WeaponAttachment == null) WeaponAttachment = transform;
            if (_animator != null) _weaponIK = _animator.GetComponent<WeaponIK>();
            _initialized = true;
            if (InitialWeapon != null && CurrentWeapon == null) ChangeWeapon(InitialWeapon, InitialWeapon.WeaponName, false);
        }

        public override void ProcessAbility()
        {
            base.ProcessAbility();
            UpdateAmmoDisplay();
        }

        protected override void HandleInput()
        {
            if (!AbilityAuthorized || _condition.CurrentState != CharacterStates.CharacterConditions.Normal || _inputManager == null) return;
            if (_inputManager.ShootButton.State.CurrentState == MMInput.ButtonStates.ButtonDown || _inputManager.ShootAxis == MMInput.ButtonStates.ButtonDown) ShootStart();
            if (CurrentWeapon != null)
            {
                bool held = _inputManager.ShootButton.State.CurrentState == MMInput.ButtonStates.ButtonPressed || _inputManager.ShootAxis == MMInput.ButtonStates.ButtonPressed;
                if (ContinuousPress && CurrentWeapon.TriggerMode == Weapon.TriggerModes.Auto && held) ShootStart();
            }
            if (ForceAlwaysShoot) ShootStart();
            if (_inputManager.ReloadButton.State.CurrentState == MMInput.ButtonStates.ButtonDown) Reload();
            if (_inputManager.ShootButton.State.CurrentState == MMInput.ButtonStates.ButtonUp || _inputManager.ShootAxis == MMInput.ButtonStates.ButtonUp) ShootStop();
            if (CurrentWeapon != null && CurrentWeapon.WeaponState.CurrentState == Weapon.WeaponStates.WeaponUse
                && _inputManager.ShootAxis == MMInput.ButtonStates.Off && _inputManager.ShootButton.State.CurrentState == MMInput.ButtonStates.Off && !ForceAlwaysShoot)
                CurrentWeapon.WeaponInputStop();
            if (UseSecondaryAxisThresholdToShoot && _inputManager.SecondaryMovement.magnitude > _inputManager.Threshold.magnitude) ShootStart();
        }

        public virtual void ShootStart()
        {
            if (_condition == null && _character != null) _condition = _character.ConditionState;
            if (_condition == null) return;
            if (!AbilityAuthorized || CurrentWeapon == null || _condition.CurrentState != CharacterStates.CharacterConditions.Normal) return;
            PlayAbilityStartFeedbacks();
            CurrentWeapon.WeaponInputStart();
        }

        public virtual void ShootStop()
        {
            if (!AbilityAuthorized || CurrentWeapon == null) return;
            if (CurrentWeapon.WeaponState.CurrentState == Weapon.WeaponStates.WeaponIdle) return;
            if (CurrentWeapon.WeaponState.CurrentState == Weapon.WeaponStates.WeaponReload
                || CurrentWeapon.WeaponState.CurrentState == Weapon.WeaponStates.WeaponReloadStart
                || CurrentWeapon.WeaponState.CurrentState == Weapon.WeaponStates.WeaponReloadStop) return;
            if (CurrentWeapon.WeaponState.CurrentState == Weapon.WeaponStates.WeaponDelayBeforeUse && !CurrentWeapon.DelayBeforeUseReleaseInterruption) return;
            if (CurrentWeapon.WeaponState.CurrentState == Weapon.WeaponStates.WeaponDelayBetweenUses && !CurrentWeapon.TimeBetweenUsesReleaseInterruption) return;
            if (CurrentWeapon.WeaponState.CurrentState == Weapon.WeaponStates.WeaponUse) return;
            ForceStop();
        }

        public virtual void ForceStop()
        {
            StopStartFeedbacks();
            PlayAbilityStopFeedbacks();
            if (CurrentWeapon != null) CurrentWeapon.TurnWeaponOff();
        }

        public virtual void Reload()
        {
            if (CurrentWeapon != null) CurrentWeapon.InitiateReloadWeapon();
        }

        public virtual void ChangeWeapon(Weapon newWeapon, string weaponID, bool combo = false)
        {
            if (CurrentWeapon != null)
            {
                CurrentWeapon.TurnWeaponOff();
                if (!combo)
                {
                    ShootStop();
                    Destroy(CurrentWeapon.gameObject);
                }
            }
            if (newWeapon != null) InstantiateWeapon(newWeapon, weaponID, combo);
            else CurrentWeapon = null;
        }

        protected virtual void InstantiateWeapon(Weapon newWeapon, string weaponID, bool combo = false)
        {
            if (WeaponAttachment == null) WeaponAttachment = transform;
            if (!combo)
            {
                CurrentWeapon = (Weapon)Instantiate(newWeapon, WeaponAttachment.position + newWeapon.WeaponAttachmentOffset, WeaponAttachment.rotation);
            }
            CurrentWeapon.name = newWeapon.name;
            CurrentWeapon.transform.SetParent(WeaponAttachment);
            CurrentWeapon.transform.localPosition = newWeapon.WeaponAttachmentOffset;
            CurrentWeapon.SetOwner(_character, this);
            CurrentWeapon.WeaponID = weaponID;
            _weaponAim = CurrentWeapon.gameObject.GetComponent<WeaponAim>();
            if (_weaponAim != null && ForceWeaponAimControl) _weaponAim.AimControl = ForcedWeaponAimControl;
            if (_weaponAim != null) _weaponAim.ApplyAim();
            _projectileWeapon = CurrentWeapon.gameObject.GetComponent<ProjectileWeapon>();
            if (_projectileWeapon != null && ProjectileSpawn != null) _projectileWeapon.SetProjectileSpawnTransform(ProjectileSpawn);
            CurrentWeapon.Initialization();
            CurrentWeapon.InitializeComboWeapons();
            CurrentWeapon.InitializeAnimatorParameters();
            InitializeAnimatorParameters();
        }

        public virtual void UpdateAmmoDisplay()
        {
            if (GUIManager.HasInstance && _character != null && _character.CharacterType == Character.CharacterTypes.Player && CurrentWeapon != null)
            {
                GUIManager.Instance.SetAmmoDisplays(CurrentWeapon.MagazineBased, _character.PlayerID, AmmoDisplayID);
                GUIManager.Instance.UpdateAmmoDisplays(CurrentWeapon.MagazineBased, 0, 0, CurrentWeapon.CurrentAmmoLoaded, CurrentWeapon.MagazineSize, _character.PlayerID, AmmoDisplayID, false);
            }
        }

        protected override void OnHit() { base.OnHit(); }
        protected override void OnDeath() { base.OnDeath(); ShootStop(); if (CurrentWeapon != null) CurrentWeapon.TurnWeaponOff(); }
        protected override void OnRespawn() { base.OnRespawn(); Setup(); }
    }

    /// <summary>
    /// With no override, the secondary handler reads the same ShootButton and ReloadButton as the
    /// primary one; TopDown Engine's CharacterHandleSecondaryWeapon listens to the secondary shoot
    /// input.
    /// </summary>
    public class CharacterHandleSecondaryWeapon : CharacterHandleWeapon
    {
    }

    /// <summary>
    /// WeaponIK does nothing here, so no hand placement follows the weapon; TopDown Engine's
    /// WeaponIK drives the animator's hand IK towards the weapon's attachment points.
    /// </summary>
    public class WeaponIK : MonoBehaviour { }
    /// <summary>
    /// This and CharacterJump3D have empty bodies and never jump; the engine's jump abilities start
    /// a jump from the jump button.
    /// </summary>
    public class CharacterJump2D : CharacterAbility { }
    public class CharacterJump3D : CharacterAbility { }

    public static class LayerManager
    {
        public static LayerMask ObstaclesLayerMask { get { return LayerMask.GetMask("Obstacles"); } }
    }

    public class CharacterPause : CharacterAbility
    {
        protected override void HandleInput()
        {
            if (_inputManager.PauseButton.State.CurrentState == MMInput.ButtonStates.ButtonDown) TriggerPause();
        }
        protected virtual void TriggerPause()
        {
            if (_condition != null && _condition.CurrentState == CharacterStates.CharacterConditions.Dead) return;
            if (!AbilityAuthorized) return;
            TopDownEngineEvent.Trigger(TopDownEngineEventTypes.TogglePause, null);
        }
        public virtual void PauseCharacter()
        {
            if (!enabled) return;
            _condition?.ChangeState(CharacterStates.CharacterConditions.Paused);
        }
        public virtual void UnPauseCharacter()
        {
            if (!enabled) return;
            if (_condition != null && _condition.CurrentState == CharacterStates.CharacterConditions.Paused) _condition.RestorePreviousState();
        }
    }
}
