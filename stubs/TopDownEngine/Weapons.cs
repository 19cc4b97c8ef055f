// Replacement for the TopDown Engine's weapons (Weapon state machine, ProjectileWeapon, WeaponAim/WeaponAim2D, AmmoDisplay), written from the game's calls (not the vendor's code).
using System;
using System.Collections;
using System.Collections.Generic;
using MoreMountains.Feedbacks;
using MoreMountains.Tools;
using UnityEngine;
using UnityEngine.UI;

namespace MoreMountains.TopDownEngine
{
    public class Weapon : MonoBehaviour
    {
        public enum TriggerModes { SemiAuto, Auto }
        public enum WeaponStates { WeaponIdle, WeaponStart, WeaponDelayBeforeUse, WeaponUse, WeaponDelayBetweenUses, WeaponStop, WeaponReloadNeeded, WeaponReloadStart, WeaponReload, WeaponReloadStop, WeaponInterrupted, WeaponChangeDelay }

        public string WeaponName;
        public string WeaponID { get; set; }
        public bool InitializeOnStart = false;
        public TriggerModes TriggerMode = TriggerModes.Auto;
        public float DelayBeforeUse = 0f;
        public bool DelayBeforeUseReleaseInterruption = true;
        public float TimeBetweenUses = 1f;
        public bool TimeBetweenUsesReleaseInterruption = true;
        public bool UseBurstMode = false;
        public int BurstLength = 3;
        public float BurstTimeBetweenShots = 0.1f;
        public bool MagazineBased = false;
        public int MagazineSize = 30;
        public bool AutoReload;
        public float ReloadTime = 2f;
        public int AmmoConsumedPerShot = 1;
        public int CurrentAmmoLoaded = 0;
        public Vector3 WeaponAttachmentOffset = Vector3.zero;
        public bool FlipWeaponOnCharacterFlip = true;
        public Vector3 RightFacingFlip = Vector3.one;
        public Vector3 LeftFacingFlip = new Vector3(-1, 1, 1);
        public Transform WeaponUseTransform;
        public bool WeaponShouldFlip = true;
        public bool ModifyMovementWhileAttacking = false;
        public float MovementMultiplier = 0f;
        public bool PreventAllMovementWhileInUse = false;
        public float RecoilForce = 0f;
        public List<Animator> Animators = new List<Animator>();
        public MMFeedbacks WeaponStartMMFeedback;
        public MMFeedbacks WeaponUsedMMFeedback;
        public MMFeedbacks WeaponStopMMFeedback;
        public MMFeedbacks WeaponReloadMMFeedback;
        public MMFeedbacks WeaponReloadNeededMMFeedback;
        public Character Owner { get; protected set; }
        public CharacterHandleWeapon CharacterHandleWeapon { get; set; }
        public bool Flipped { get; set; }
        public MMStateMachine<WeaponStates> WeaponState;
        public WeaponAmmo WeaponAmmo { get; protected set; }

        protected SpriteRenderer _spriteRenderer;
        protected WeaponAim _weaponAim;
        protected float _movementMultiplierStorage = 1f;
        protected float _delayBeforeUseCounter = 0f;
        protected float _delayBetweenUsesCounter = 0f;
        protected float _reloadingCounter = 0f;
        protected bool _triggerReleased = false;
        protected bool _reloading = false;
        protected TopDownController _controller;
        protected CharacterMovement _characterMovement;
        protected List<HashSet<int>> _animatorParameters;
        protected bool _controllerIsNull;
        protected float _lastShootRequestAt = -float.MaxValue;
        protected float _lastTurnWeaponOnAt = -float.MaxValue;
        protected bool _initialized = false;

        protected virtual void Start() { if (InitializeOnStart) Initialization(); }

        public virtual void Initialization()
        {
            Flipped = false;
            _spriteRenderer = GetComponent<SpriteRenderer>();
            WeaponState = new MMStateMachine<WeaponStates>(gameObject, true);
            WeaponState.ChangeState(WeaponStates.WeaponIdle);
            _animatorParameters = new List<HashSet<int>>();
            _weaponAim = GetComponent<WeaponAim>();
            WeaponAmmo = GetComponent<WeaponAmmo>();
            InitializeAnimatorParameters();
            CurrentAmmoLoaded = MagazineSize;
            InitializeFeedbacks();
            _initialized = true;
        }

        protected virtual void InitializeFeedbacks()
        {
            WeaponStartMMFeedback?.Initialization(gameObject);
            WeaponUsedMMFeedback?.Initialization(gameObject);
            WeaponStopMMFeedback?.Initialization(gameObject);
            WeaponReloadNeededMMFeedback?.Initialization(gameObject);
            WeaponReloadMMFeedback?.Initialization(gameObject);
        }

        public virtual void InitializeComboWeapons() { }
        /// <summary>
        /// This method is empty here, so the Animators list is never given weapon parameters or
        /// updated. The engine's Weapon registers and drives those animator parameters.
        /// </summary>
        public virtual void InitializeAnimatorParameters() { }

        public virtual void SetOwner(Character newOwner, CharacterHandleWeapon handleWeapon)
        {
            Owner = newOwner;
            if (Owner != null)
            {
                CharacterHandleWeapon = handleWeapon;
                _characterMovement = Owner.GetComponent<Character>()?.FindAbility<CharacterMovement>();
                _controller = Owner.GetComponent<TopDownController>();
                _controllerIsNull = _controller == null;
            }
        }

        public virtual void WeaponInputStart()
        {
            if (_reloading) return;
            if (WeaponState.CurrentState == WeaponStates.WeaponIdle)
            {
                _triggerReleased = false;
                TurnWeaponOn();
            }
        }

        protected virtual void TurnWeaponOn()
        {
            TriggerWeaponStartFeedback();
            WeaponState.ChangeState(WeaponStates.WeaponStart);
            _lastTurnWeaponOnAt = Time.time;
            if (_characterMovement != null && ModifyMovementWhileAttacking)
            {
                _movementMultiplierStorage = _characterMovement.MovementSpeedMultiplier;
                _characterMovement.MovementSpeedMultiplier = MovementMultiplier;
            }
            if (PreventAllMovementWhileInUse && _characterMovement != null && _controller != null)
            {
                _characterMovement.SetMovement(Vector2.zero);
                _characterMovement.MovementForbidden = true;
            }
        }

        protected virtual void Update()
        {
            FlipWeapon();
            ApplyOffset();
        }

        protected virtual void LateUpdate() { ProcessWeaponState(); }

        protected virtual void ProcessWeaponState()
        {
            if (WeaponState == null) return;
            switch (WeaponState.CurrentState)
            {
                case WeaponStates.WeaponIdle: CaseWeaponIdle(); break;
                case WeaponStates.WeaponStart: CaseWeaponStart(); break;
                case WeaponStates.WeaponDelayBeforeUse: CaseWeaponDelayBeforeUse(); break;
                case WeaponStates.WeaponUse: CaseWeaponUse(); break;
                case WeaponStates.WeaponDelayBetweenUses: CaseWeaponDelayBetweenUses(); break;
                case WeaponStates.WeaponStop: CaseWeaponStop(); break;
                case WeaponStates.WeaponReloadNeeded: CaseWeaponReloadNeeded(); break;
                case WeaponStates.WeaponReloadStart: CaseWeaponReloadStart(); break;
                case WeaponStates.WeaponReload: CaseWeaponReload(); break;
                case WeaponStates.WeaponReloadStop: CaseWeaponReloadStop(); break;
                case WeaponStates.WeaponInterrupted: CaseWeaponInterrupted(); break;
            }
        }

        public virtual void CaseWeaponIdle() { ResetMovementMultiplier(); }

        public virtual void CaseWeaponStart()
        {
            if (DelayBeforeUse > 0)
            {
                _delayBeforeUseCounter = DelayBeforeUse;
                WeaponState.ChangeState(WeaponStates.WeaponDelayBeforeUse);
            }
            else StartCoroutine(ShootRequestCo());
        }

        /// <summary>
        /// This stub sends a single ShootRequest and ignores UseBurstMode, BurstLength and
        /// BurstTimeBetweenShots. The engine's coroutine repeats the request to fire a burst.
        /// </summary>
        protected virtual IEnumerator ShootRequestCo()
        {
            ShootRequest();
            yield break;
        }

        public virtual void CaseWeaponDelayBeforeUse()
        {
            _delayBeforeUseCounter -= Time.deltaTime;
            if (_delayBeforeUseCounter <= 0) ShootRequest();
        }

        public virtual void CaseWeaponUse()
        {
            WeaponUse();
            _delayBetweenUsesCounter = TimeBetweenUses;
            WeaponState.ChangeState(WeaponStates.WeaponDelayBetweenUses);
        }

        public virtual void CaseWeaponDelayBetweenUses()
        {
            if (_triggerReleased && TimeBetweenUsesReleaseInterruption)
            {
                TurnWeaponOff();
                return;
            }
            _delayBetweenUsesCounter -= Time.deltaTime;
            if (_delayBetweenUsesCounter <= 0)
            {
                if (TriggerMode == TriggerModes.Auto && !_triggerReleased) ShootRequest();
                else TurnWeaponOff();
            }
        }

        public virtual void CaseWeaponStop() { WeaponState.ChangeState(WeaponStates.WeaponIdle); }

        public virtual void CaseWeaponReloadNeeded()
        {
            ReloadNeeded();
            ResetMovementMultiplier();
            WeaponState.ChangeState(WeaponStates.WeaponIdle);
        }

        public virtual void CaseWeaponReloadStart()
        {
            ReloadWeapon();
            _reloadingCounter = ReloadTime;
            WeaponState.ChangeState(WeaponStates.WeaponReload);
        }

        public virtual void CaseWeaponReload()
        {
            ResetMovementMultiplier();
            _reloadingCounter -= Time.deltaTime;
            if (_reloadingCounter <= 0) WeaponState.ChangeState(WeaponStates.WeaponReloadStop);
        }

        /// <summary>
        /// This stub refills the magazine to MagazineSize at no cost. With a WeaponAmmo attached,
        /// the engine's Weapon refills it from that stock instead, which can leave it only partly
        /// filled.
        /// </summary>
        public virtual void CaseWeaponReloadStop()
        {
            _reloading = false;
            WeaponState.ChangeState(WeaponStates.WeaponIdle);
            CurrentAmmoLoaded = MagazineSize;
        }

        public virtual void CaseWeaponInterrupted()
        {
            TurnWeaponOff();
            ResetMovementMultiplier();
            WeaponState.ChangeState(WeaponStates.WeaponIdle);
        }

        public virtual void ShootRequest()
        {
            if (_reloading) return;
            _lastShootRequestAt = Time.time;
            if (WeaponAmmo != null)
            {
                if (WeaponAmmo.EnoughAmmoToFire()) { WeaponState.ChangeState(WeaponStates.WeaponUse); if (MagazineBased) CurrentAmmoLoaded -= AmmoConsumedPerShot; }
                else if (AutoReload && MagazineBased) InitiateReloadWeapon();
                else WeaponState.ChangeState(WeaponStates.WeaponReloadNeeded);
                return;
            }
            if (MagazineBased)
            {
                if (CurrentAmmoLoaded > 0)
                {
                    WeaponState.ChangeState(WeaponStates.WeaponUse);
                    CurrentAmmoLoaded -= AmmoConsumedPerShot;
                }
                else
                {
                    if (AutoReload) InitiateReloadWeapon();
                    else WeaponState.ChangeState(WeaponStates.WeaponReloadNeeded);
                }
            }
            else WeaponState.ChangeState(WeaponStates.WeaponUse);
        }

        public virtual void WeaponUse()
        {
            ApplyRecoil();
            TriggerWeaponUsedFeedback();
        }

        protected virtual void ApplyRecoil()
        {
            if (RecoilForce == 0f || _controller == null || Owner == null) return;
            _controller.Impact(-transform.right, RecoilForce);
        }

        public virtual void WeaponInputStop()
        {
            if (_reloading) return;
            _triggerReleased = true;
        }

        public virtual void Trigger_release_true() { _triggerReleased = true; }

        public virtual void TurnWeaponOff()
        {
            if (WeaponState == null) return;
            if (WeaponState.CurrentState == WeaponStates.WeaponIdle || WeaponState.CurrentState == WeaponStates.WeaponStop) return;
            _triggerReleased = true;
            TriggerWeaponStopFeedback();
            WeaponState.ChangeState(WeaponStates.WeaponStop);
            ResetMovementMultiplier();
            if (PreventAllMovementWhileInUse && _characterMovement != null) _characterMovement.MovementForbidden = false;
        }

        protected virtual void ResetMovementMultiplier()
        {
            if (_characterMovement != null && ModifyMovementWhileAttacking) _characterMovement.MovementSpeedMultiplier = _movementMultiplierStorage;
        }

        protected virtual void ReloadNeeded() { TriggerWeaponReloadNeededFeedback(); }

        public virtual void InitiateReloadWeapon()
        {
            if (_reloading || !MagazineBased) return;
            if (WeaponState == null) return;
            WeaponState.ChangeState(WeaponStates.WeaponReloadStart);
            _reloading = true;
        }

        protected virtual void ReloadWeapon() { TriggerWeaponReloadFeedback(); }

        public virtual void FlipWeapon()
        {
            if (!WeaponShouldFlip || Owner == null) return;
            CharacterOrientation2D o = Owner.Orientation2D;
            if (o == null) return;
            bool flipped = !o.IsFacingRight;
            if (flipped == Flipped) return;
            Flipped = flipped;
            if (FlipWeaponOnCharacterFlip) FlipWeaponModel();
        }

        public virtual void FlipWeaponModel()
        {
            if (_spriteRenderer != null) _spriteRenderer.flipX = !_spriteRenderer.flipX;
            else { Vector3 s = transform.localScale; s.x = -s.x; transform.localScale = s; }
        }

        /// <summary>
        /// This method is empty in this stub, so WeaponAttachmentOffset is never applied. The
        /// engine's Weapon places itself from that offset relative to its attachment.
        /// </summary>
        public virtual void ApplyOffset() { }

        protected virtual void TriggerWeaponStartFeedback() { WeaponStartMMFeedback?.PlayFeedbacks(transform.position); }
        public virtual void TriggerWeaponUsedFeedback() { WeaponUsedMMFeedback?.PlayFeedbacks(transform.position); }
        protected virtual void TriggerWeaponStopFeedback() { WeaponStopMMFeedback?.PlayFeedbacks(transform.position); }
        protected virtual void TriggerWeaponReloadNeededFeedback() { WeaponReloadNeededMMFeedback?.PlayFeedbacks(transform.position); }
        protected virtual void TriggerWeaponReloadFeedback() { WeaponReloadMMFeedback?.PlayFeedbacks(transform.position); }
    }

    public class ProjectileWeapon : Weapon
    {
        public Vector3 ProjectileSpawnOffset = Vector3.zero;
        public int ProjectilesPerShot = 1;
        public Vector3 Spread = Vector3.zero;
        public bool RotateWeaponOnSpread = false;
        public bool RandomSpread = true;
        public MMObjectPooler ObjectPooler { get; set; }
        public Vector3 SpawnPosition = Vector3.zero;

        protected Vector3 _flippedProjectileSpawnOffset;
        protected Vector3 _randomSpreadDirection;
        protected bool _poolInitialized = false;
        protected Transform _projectileSpawnTransform;

        public override void Initialization()
        {
            base.Initialization();
            _weaponAim = GetComponent<WeaponAim>();
            if (!_poolInitialized)
            {
                if (GetComponent<MMMultipleObjectPooler>() != null) ObjectPooler = GetComponent<MMMultipleObjectPooler>();
                if (GetComponent<MMSimpleObjectPooler>() != null) ObjectPooler = GetComponent<MMSimpleObjectPooler>();
                if (ObjectPooler == null) ObjectPooler = GetComponent<MMObjectPooler>();
                _flippedProjectileSpawnOffset = ProjectileSpawnOffset;
                _flippedProjectileSpawnOffset.y = -_flippedProjectileSpawnOffset.y;
                _poolInitialized = true;
            }
        }

        public override void WeaponUse()
        {
            base.WeaponUse();
            DetermineSpawnPosition();
            for (int i = 0; i < ProjectilesPerShot; i++) SpawnProjectile(SpawnPosition, i, ProjectilesPerShot, true);
        }

        public virtual GameObject SpawnProjectile(Vector3 spawnPosition, int projectileIndex, int totalProjectiles, bool triggerObjectActivation = true)
        {
            if (ObjectPooler == null) return null;
            GameObject nextGameObject = ObjectPooler.GetPooledGameObject();
            if (nextGameObject == null) return null;
            if (nextGameObject.GetComponent<MMPoolableObject>() == null)
                throw new Exception(gameObject.name + " is trying to spawn objects that don't have a PoolableObject component.");
            nextGameObject.transform.position = spawnPosition;
            if (_projectileSpawnTransform != null) nextGameObject.transform.position = _projectileSpawnTransform.position;
            Projectile projectile = nextGameObject.GetComponent<Projectile>();
            if (projectile != null)
            {
                projectile.SetWeapon(this);
                if (Owner != null) projectile.SetOwner(Owner.gameObject);
            }
            nextGameObject.gameObject.SetActive(true);
            if (projectile != null)
            {
                if (RandomSpread)
                {
                    _randomSpreadDirection.x = UnityEngine.Random.Range(-Spread.x, Spread.x);
                    _randomSpreadDirection.y = UnityEngine.Random.Range(-Spread.y, Spread.y);
                    _randomSpreadDirection.z = UnityEngine.Random.Range(-Spread.z, Spread.z);
                }
                else if (totalProjectiles > 1)
                {
                    _randomSpreadDirection.x = MMMaths.Remap(projectileIndex, 0, totalProjectiles - 1, -Spread.x, Spread.x);
                    _randomSpreadDirection.y = MMMaths.Remap(projectileIndex, 0, totalProjectiles - 1, -Spread.y, Spread.y);
                    _randomSpreadDirection.z = MMMaths.Remap(projectileIndex, 0, totalProjectiles - 1, -Spread.z, Spread.z);
                }
                else _randomSpreadDirection = Vector3.zero;
                Quaternion spread = Quaternion.Euler(_randomSpreadDirection);
                Vector3 newDirection = (spread * transform.right) * (Flipped ? -1 : 1);
                bool facingRight = Owner == null || Owner.Orientation2D == null || Owner.Orientation2D.IsFacingRight;
                projectile.SetDirection(newDirection, spread * transform.rotation, facingRight);
                if (RotateWeaponOnSpread) transform.rotation = transform.rotation * spread;
            }
            if (triggerObjectActivation)
            {
                MMPoolableObject poolable = nextGameObject.GetComponent<MMPoolableObject>();
                if (poolable != null) poolable.TriggerOnSpawnComplete();
            }
            return nextGameObject;
        }

        public virtual void SetProjectileSpawnTransform(Transform newSpawnTransform) { _projectileSpawnTransform = newSpawnTransform; }

        public virtual void DetermineSpawnPosition()
        {
            if (Flipped)
            {
                if (FlipWeaponOnCharacterFlip) SpawnPosition = transform.position - transform.rotation * _flippedProjectileSpawnOffset;
                else SpawnPosition = transform.position - transform.rotation * ProjectileSpawnOffset;
            }
            else SpawnPosition = transform.position + transform.rotation * ProjectileSpawnOffset;
            if (WeaponUseTransform != null) SpawnPosition = WeaponUseTransform.position;
        }
    }

    public class WeaponAim : MonoBehaviour
    {
        public enum AimControls { Off, PrimaryMovement, SecondaryMovement, Mouse, Script, SecondaryThenPrimaryMovement, PrimaryThenSecondaryMovement, CharacterRotateCameraDirection, Auto, Secondary_Movement, NoMouse_AllDirections }
        public enum RotationModes { Free, Strict4Directions, Strict8Directions, Strict2Directions }
        public enum ReticleTypes { None, Scene, UI }

        public AimControls AimControl = AimControls.SecondaryMovement;
        public RotationModes RotationMode = RotationModes.Free;
        public float WeaponRotationSpeed = 1f;
        public float MinimumAngle = -180f;
        public float MaximumAngle = 180f;
        public ReticleTypes ReticleType = ReticleTypes.None;
        public GameObject Reticle;
        public float ReticleDistance;
        public bool ReplaceMousePointer = true;
        public bool DisplayReticle = true;

        public float CurrentAngleAbsolute { get; protected set; }
        public float CurrentAngle { get; protected set; }
        public Vector3 CurrentAimAbsolute { get { return _currentAimAbsolute; } }
        public GameObject Reticle_instance { get { return _reticle; } }

        protected Camera _mainCamera;
        protected Weapon _weapon;
        protected Vector3 _currentAim = Vector3.zero;
        protected Vector3 _currentAimAbsolute = Vector3.zero;
        protected Quaternion _lookRotation;
        protected Vector3 _direction;
        protected float[] _possibleAngleValues;
        protected Vector3 _mousePosition;
        protected float _additionalAngle;
        protected Quaternion _initialRotation;
        protected GameObject _reticle;
        protected bool _initialized = false;

        protected virtual void Start() { Initialization(); }

        protected virtual void Initialization()
        {
            _weapon = GetComponent<Weapon>();
            _mainCamera = Camera.main;
            if (RotationMode == RotationModes.Strict4Directions) _possibleAngleValues = new float[] { -180f, -90f, 0f, 90f, 180f };
            if (RotationMode == RotationModes.Strict8Directions) _possibleAngleValues = new float[] { -180f, -135f, -90f, -45f, 0f, 45f, 90f, 135f, 180f };
            _initialRotation = transform.rotation;
            InitializeReticle();
            _initialized = true;
        }

        public virtual void ApplyAim() { Initialization(); }

        public virtual void SetCurrentAim(Vector3 newAim)
        {
            _currentAim = newAim;
            _currentAimAbsolute = newAim;
        }

        protected virtual void GetCurrentAim() { }

        protected virtual void Update() { }
        protected virtual void LateUpdate() { }

        protected virtual void DetermineWeaponRotation() { }

        /// <summary>
        /// The condition always holds, so the weapon snaps to the new rotation whatever
        /// WeaponRotationSpeed is. The engine's WeaponAim interpolates toward the new rotation when
        /// that speed is above zero.
        /// </summary>
        protected virtual void RotateWeapon(Quaternion newRotation)
        {
            if (WeaponRotationSpeed == 0f || true) transform.rotation = newRotation;
        }

        protected virtual void InitializeReticle()
        {
            if (_weapon == null || _weapon.Owner == null || Reticle == null || ReticleType == ReticleTypes.None) return;
            if (_reticle != null) return;
            _reticle = Instantiate(Reticle);
            if (ReticleType == ReticleTypes.Scene && _weapon.Owner != null) _reticle.transform.SetParent(transform);
            else if (ReticleType == ReticleTypes.UI && GUIManager.HasInstance) _reticle.transform.SetParent(GUIManager.Instance.transform);
            _reticle.transform.localPosition = ReticleDistance * Vector3.right;
        }

        protected virtual void HideMousePointer()
        {
            if (AimControl != AimControls.Mouse) return;
            if (!DisplayReticle) return;
            Cursor.visible = !ReplaceMousePointer;
        }

        protected virtual void HideReticle()
        {
            if (_reticle != null)
            {
                if (GameManager.HasInstance && GameManager.Instance.Paused) { _reticle.SetActive(false); return; }
                _reticle.SetActive(DisplayReticle);
            }
        }

        protected virtual void OnDisable() { if (_reticle != null) _reticle.SetActive(false); }
        protected virtual void OnDestroy() { if (_reticle != null) Destroy(_reticle); }
    }

    public class WeaponAim2D : WeaponAim
    {
        protected bool is_use_aim = true;
        public bool IsUseAim { get { return is_use_aim; } set { is_use_aim = value; } }
        protected Vector3 _scriptAim = Vector3.right;
        protected Vector3 _rawAim = Vector3.right;

        protected override void Initialization()
        {
            base.Initialization();
        }

        protected override void GetCurrentAim()
        {
            if (_weapon == null || _weapon.Owner == null) return;
            InputManager im = _weapon.Owner.LinkedInputManager;
            Vector3 raw = _rawAim;
            switch (AimControl)
            {
                case AimControls.Off: raw = Vector3.right; break;
                case AimControls.Script:
                case AimControls.Auto: raw = _scriptAim; break;
                case AimControls.PrimaryMovement:
                    if (im != null && im.PrimaryMovement.magnitude > 0.001f) raw = im.PrimaryMovement;
                    break;
                case AimControls.SecondaryMovement:
                case AimControls.Secondary_Movement:
                case AimControls.NoMouse_AllDirections:
                    if (im != null && im.SecondaryMovement.magnitude > 0.001f) raw = im.SecondaryMovement;
                    break;
                case AimControls.SecondaryThenPrimaryMovement:
                    if (im == null) break;
                    if (im.SecondaryMovement.magnitude > 0.001f) raw = im.SecondaryMovement;
                    else if (im.PrimaryMovement.magnitude > 0.001f) raw = im.PrimaryMovement;
                    break;
                case AimControls.PrimaryThenSecondaryMovement:
                    if (im == null) break;
                    if (im.PrimaryMovement.magnitude > 0.001f) raw = im.PrimaryMovement;
                    else if (im.SecondaryMovement.magnitude > 0.001f) raw = im.SecondaryMovement;
                    break;
                case AimControls.Mouse:
                    if (_mainCamera == null) _mainCamera = Camera.main;
                    if (_mainCamera == null) break;
                    _mousePosition = Input.mousePosition;
                    _mousePosition.z = 10;
                    Vector3 world = _mainCamera.ScreenToWorldPoint(_mousePosition);
                    world.z = transform.position.z;
                    raw = world - transform.position;
                    break;
            }
            _rawAim = raw;
            _currentAimAbsolute = raw;
            bool facingRight = _weapon.Owner.Orientation2D == null || _weapon.Owner.Orientation2D.IsFacingRight;
            _currentAim = facingRight ? raw : -raw;
            _direction = _currentAim;
        }

        public override void SetCurrentAim(Vector3 newAim)
        {
            base.SetCurrentAim(newAim);
            _scriptAim = newAim;
            _rawAim = newAim;
        }

        protected override void Update()
        {
            HideMousePointer();
            HideReticle();
            if (GameManager.HasInstance && GameManager.Instance.Paused) return;
            if (!is_use_aim) return;
            GetCurrentAim();
            DetermineWeaponRotation();
        }

        protected override void DetermineWeaponRotation()
        {
            if (_currentAim != Vector3.zero)
            {
                if (_direction != Vector3.zero)
                {
                    CurrentAngle = Mathf.Atan2(_currentAim.y, _currentAim.x) * Mathf.Rad2Deg;
                    CurrentAngleAbsolute = Mathf.Atan2(_currentAimAbsolute.y, _currentAimAbsolute.x) * Mathf.Rad2Deg;
                    if (RotationMode == RotationModes.Strict4Directions || RotationMode == RotationModes.Strict8Directions) CurrentAngle = MMMaths.RoundToClosest(CurrentAngle, _possibleAngleValues);
                    if (RotationMode == RotationModes.Strict2Directions) CurrentAngle = 0f;
                    CurrentAngle += _additionalAngle;
                    CurrentAngle = Mathf.Clamp(CurrentAngle, MinimumAngle, MaximumAngle);
                    _lookRotation = Quaternion.Euler(CurrentAngle * Vector3.forward);
                    RotateWeapon(_lookRotation);
                }
            }
            else
            {
                CurrentAngle = 0f;
                RotateWeapon(_initialRotation);
            }
        }
    }

    public class WeaponAmmo : MonoBehaviour
    {
        public int MaxAmmo = 100;
        public int CurrentAmmoAvailable;
        protected Weapon _weapon;
        protected virtual void Start() { _weapon = GetComponent<Weapon>(); CurrentAmmoAvailable = MaxAmmo; }
        /// <summary>
        /// This stub compares only the loaded magazine against AmmoConsumedPerShot and never reads
        /// CurrentAmmoAvailable. The engine's WeaponAmmo also counts the ammo held in an inventory.
        /// </summary>
        public virtual bool EnoughAmmoToFire() { return _weapon == null || _weapon.CurrentAmmoLoaded >= _weapon.AmmoConsumedPerShot; }
    }

    public class AmmoDisplay : MonoBehaviour
    {
        public string PlayerID = "Player1";
        public int AmmoDisplayID = 0;
        public Text TextDisplay;
        public string LastText { get; protected set; }
        public virtual void UpdateTextDisplay(string newText) { LastText = newText; if (TextDisplay != null) TextDisplay.text = newText; }
        public virtual void UpdateAmmoDisplays(bool magazineBased, int totalAmmo, int maxAmmo, int ammoInMagazine, int magazineSize, bool displayTotal)
        {
            UpdateTextDisplay(magazineBased ? ammoInMagazine + "/" + magazineSize : totalAmmo + "/" + maxAmmo);
        }
    }
}
