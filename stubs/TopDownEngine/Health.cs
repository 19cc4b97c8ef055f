// Replacement for the TopDown Engine's Health (with the game's edits: critical Damage, Heal_health, heal_feedback, SelfDamage), written from the game's calls (not the vendor's code).
using System;
using System.Collections;
using MoreMountains.Feedbacks;
using MoreMountains.Tools;
using UnityEngine;

namespace MoreMountains.TopDownEngine
{
    [Serializable]
    public class MMLayer
    {
        [SerializeField] protected int _layerIndex = 0;
        public int LayerIndex { get { return _layerIndex; } }
        public void Set(int layerIndex) { if (layerIndex >= 0 && layerIndex < 32) _layerIndex = layerIndex; }
    }

    public class Health : MonoBehaviour
    {
        [MMReadOnly] public int CurrentHealth;
        [MMReadOnly] public bool Invulnerable = false;
        public int InitialHealth = 10;
        public int MaximumHealth = 10;
        public bool ImmuneToDamage = false;
        public bool ImmuneToKnockback = false;
        public MMFeedbacks DamageMMFeedbacks;
        public bool FeedbackIsProportionalToDamage = false;
        public MMFeedbacks DeathMMFeedbacks;
        public MMFeedbacks heal_feedback;
        public bool DestroyOnDeath = true;
        public float DelayBeforeDestruction = 0f;
        public int PointsWhenDestroyed;
        public bool RespawnAtInitialLocation = false;
        public bool DisableControllerOnDeath = true;
        public bool DisableModelOnDeath = true;
        public bool DisableCollisionsOnDeath = true;
        public bool DisableChildCollisionsOnDeath = false;
        public bool ChangeLayerOnDeath = false;
        public bool ChangeLayersRecursivelyOnDeath = false;
        public MMLayer LayerOnDeath = new MMLayer();
        public bool ResetHealthOnEnable = true;
        public GameObject Model;
        public Health MasterHealth;
        public int LastDamage { get; set; }
        public Vector3 LastDamageDirection { get; set; }
        public bool LastDamageCritical { get; set; }
        public GameObject LastInstigator { get; set; }
        public bool Initialized { get { return _initialized; } }

        public delegate void OnHitDelegate();
        public OnHitDelegate OnHit;
        public delegate void OnReviveDelegate();
        public OnReviveDelegate OnRevive;
        public delegate void OnDeathDelegate();
        public OnDeathDelegate OnDeath;

        public Character _character;
        protected Vector3 _initialPosition;
        protected Renderer _renderer;
        protected TopDownController _controller;
        protected MMHealthBar _healthBar;
        protected Collider2D _collider2D;
        protected Collider _collider3D;
        protected CharacterController _characterController;
        protected bool _initialized = false;
        protected Animator _animator;
        protected int _initialLayer;

        protected virtual void Awake()
        {
            Initialization();
            InitializeCurrentHealth();
        }

        public virtual void Initialization()
        {
            _character = this.gameObject.GetComponentInParent<Character>(true);
            if (_character != null && _character.CharacterHealth == null) { _character.CharacterHealth = this; _character._health = this; }
            if (Model != null) Model.SetActive(true);
            if (gameObject.GetComponentInParent<Renderer>() != null) _renderer = GetComponentInParent<Renderer>();
            if (_character != null && _character.CharacterModel != null && _character.CharacterModel.GetComponentInChildren<Renderer>() != null)
                _renderer = _character.CharacterModel.GetComponentInChildren<Renderer>();
            _animator = (_character != null) ? _character.CharacterAnimator : GetComponentInChildren<Animator>();
            _initialLayer = gameObject.layer;
            _healthBar = GetComponent<MMHealthBar>();
            _controller = GetComponent<TopDownController>();
            _characterController = GetComponent<CharacterController>();
            _collider2D = GetComponent<Collider2D>();
            _collider3D = GetComponent<Collider>();
            StoreInitialPosition();
            _initialized = true;
            DamageEnabled();
        }

        public virtual void SetInitialHealth() { InitialHealth = MaximumHealth > 0 ? Mathf.Min(InitialHealth, MaximumHealth) : InitialHealth; }

        public virtual void StoreInitialPosition() { _initialPosition = transform.position; }

        public virtual void InitializeCurrentHealth()
        {
            if (MasterHealth == null) SetHealth(InitialHealth);
            else
            {
                if (MasterHealth.Initialized) SetHealth(MasterHealth.CurrentHealth);
                else SetHealth(MasterHealth.InitialHealth);
            }
        }

        protected virtual void OnEnable()
        {
            if (ResetHealthOnEnable) InitializeCurrentHealth();
            if (Model != null) Model.SetActive(true);
            DamageEnabled();
            UpdateHealthBar(false);
        }

        protected virtual void OnDisable() { CancelInvoke(); }

        public virtual bool CanTakeDamageThisFrame()
        {
            if (Invulnerable || ImmuneToDamage) return false;
            if (!this.enabled) return false;
            if (CurrentHealth <= 0 && InitialHealth != 0) return false;
            return true;
        }

        public virtual void Damage(int damage, GameObject instigator, float flickerDuration, float invincibilityDuration, Vector3 damageDirection)
        {
            Damage(damage, instigator, flickerDuration, invincibilityDuration, damageDirection, false);
        }

        /// <summary>
        /// flickerDuration is never read in this stub, whereas the engine's Health flickers the
        /// renderer for that long when the value is positive.
        /// </summary>
        public virtual void Damage(int damage, GameObject instigator, float flickerDuration, float invincibilityDuration, Vector3 damageDirection, bool critical)
        {
            if (damage <= 0) { OnHit?.Invoke(); return; }
            if (!CanTakeDamageThisFrame()) return;

            int previousHealth = CurrentHealth;
            if (MasterHealth != null)
            {
                previousHealth = MasterHealth.CurrentHealth;
                MasterHealth.SetHealth(MasterHealth.CurrentHealth - damage);
            }
            else
            {
                SetHealth(CurrentHealth - damage);
            }
            LastDamage = damage;
            LastDamageDirection = damageDirection;
            LastDamageCritical = critical;
            LastInstigator = instigator;
            OnHit?.Invoke();

            if (invincibilityDuration > 0)
            {
                DamageDisabled();
                StartCoroutine(DamageEnabled(invincibilityDuration));
            }

            MMDamageTakenEvent.Trigger(_character, instigator, CurrentHealth, damage, previousHealth);

            if (_animator != null) _animator.SetTrigger("Damage");

            if (FeedbackIsProportionalToDamage) DamageMMFeedbacks?.PlayFeedbacks(this.transform.position, damage);
            else DamageMMFeedbacks?.PlayFeedbacks(this.transform.position);

            UpdateHealthBar(true);

            if (MasterHealth != null)
            {
                if (MasterHealth.CurrentHealth <= 0) { MasterHealth.CurrentHealth = 0; MasterHealth.Kill(); }
            }
            else if (CurrentHealth <= 0)
            {
                CurrentHealth = 0;
                Kill();
            }
        }

        public virtual void SelfDamage(int damage, GameObject instigator, float flickerDuration, float invincibilityDuration, Vector3 damageDirection)
        {
            Damage(damage, instigator, flickerDuration, invincibilityDuration, damageDirection, false);
        }

        public virtual void Kill()
        {
            if (ImmuneToDamage) return;
            if (_character != null)
            {
                _character.ConditionState.ChangeState(CharacterStates.CharacterConditions.Dead);
                _character.Reset();
                if (_character.CharacterType == Character.CharacterTypes.Player)
                    TopDownEngineEvent.Trigger(TopDownEngineEventTypes.PlayerDeath, _character);
            }
            SetHealth(0);
            DamageDisabled();
            DeathMMFeedbacks?.PlayFeedbacks(this.transform.position);
            if (PointsWhenDestroyed != 0) TopDownEnginePointEvent.Trigger(PointsMethods.Add, PointsWhenDestroyed);
            if (_animator != null) _animator.SetTrigger("Death");
            if (DisableCollisionsOnDeath)
            {
                if (_collider2D != null) _collider2D.enabled = false;
                if (_collider3D != null) _collider3D.enabled = false;
                if (_controller != null) _controller.CollisionsOff();
                if (DisableChildCollisionsOnDeath)
                {
                    foreach (Collider2D c in gameObject.GetComponentsInChildren<Collider2D>()) c.enabled = false;
                    foreach (Collider c in gameObject.GetComponentsInChildren<Collider>()) c.enabled = false;
                }
            }
            if (ChangeLayerOnDeath)
            {
                gameObject.layer = LayerOnDeath.LayerIndex;
                if (ChangeLayersRecursivelyOnDeath) transform.ChangeLayersRecursively(LayerOnDeath.LayerIndex);
            }
            OnDeath?.Invoke();
            MMLifeCycleEvent.Trigger(this, MMLifeCycleEventTypes.Death);
            if (DisableControllerOnDeath && _controller != null) _controller.enabled = false;
            if (DisableControllerOnDeath && _characterController != null) _characterController.enabled = false;
            if (DisableModelOnDeath && Model != null) Model.SetActive(false);
            if (DelayBeforeDestruction > 0f) Invoke("DestroyObject", DelayBeforeDestruction);
            else DestroyObject();
        }

        public virtual void Revive()
        {
            if (!_initialized) return;
            if (_collider2D != null) _collider2D.enabled = true;
            if (_collider3D != null) _collider3D.enabled = true;
            if (DisableChildCollisionsOnDeath)
            {
                foreach (Collider2D c in gameObject.GetComponentsInChildren<Collider2D>()) c.enabled = true;
                foreach (Collider c in gameObject.GetComponentsInChildren<Collider>()) c.enabled = true;
            }
            if (ChangeLayerOnDeath)
            {
                gameObject.layer = _initialLayer;
                if (ChangeLayersRecursivelyOnDeath) transform.ChangeLayersRecursively(_initialLayer);
            }
            if (_characterController != null) _characterController.enabled = true;
            if (_controller != null) { _controller.enabled = true; _controller.CollisionsOn(); _controller.Reset(); }
            if (_character != null) _character.ConditionState.ChangeState(CharacterStates.CharacterConditions.Normal);
            if (RespawnAtInitialLocation) transform.position = _initialPosition;
            Initialization();
            InitializeCurrentHealth();
            UpdateHealthBar(false);
            OnRevive?.Invoke();
            MMLifeCycleEvent.Trigger(this, MMLifeCycleEventTypes.Revive);
        }

        protected virtual void DestroyObject()
        {
            if (!DestroyOnDeath) return;
            if (_character != null) gameObject.SetActive(false);
            else gameObject.SetActive(false);
        }

        public virtual void GetHealth(int health, GameObject instigator)
        {
            if (MasterHealth != null) { MasterHealth.GetHealth(health, instigator); return; }
            SetHealth(Mathf.Min(CurrentHealth + health, MaximumHealth));
            UpdateHealthBar(true);
        }

        public virtual void Heal_health(int value)
        {
            if (value <= 0) return;
            GetHealth(value, gameObject);
        }

        public virtual void ResetHealthToMaxHealth()
        {
            SetHealth(MaximumHealth);
            UpdateHealthBar(false);
        }

        public virtual void SetHealth(int newValue)
        {
            CurrentHealth = newValue;
            UpdateHealthBar(false);
            HealthChangeEvent.Trigger(this, newValue);
        }

        public virtual void UpdateHealthBar(bool show)
        {
            if (_healthBar != null) _healthBar.UpdateBar(CurrentHealth, 0f, MaximumHealth, show);
            if (_character != null && _character.CharacterType == Character.CharacterTypes.Player && GUIManager.HasInstance)
                GUIManager.Instance.UpdateHealthBar(CurrentHealth, 0f, MaximumHealth, _character.PlayerID);
        }

        public virtual void DamageDisabled() { Invulnerable = true; }
        public virtual void DamageEnabled() { Invulnerable = false; }

        public virtual IEnumerator DamageEnabled(float delay)
        {
            yield return new WaitForSeconds(delay);
            Invulnerable = false;
        }
    }

    public enum MMLifeCycleEventTypes { Death, Revive }
    public struct MMLifeCycleEvent
    {
        public Health AffectedHealth; public MMLifeCycleEventTypes MMLifeCycleEventType;
        public static void Trigger(Health affectedHealth, MMLifeCycleEventTypes lifeCycleEventType)
        { MMEventManager.TriggerEvent(new MMLifeCycleEvent { AffectedHealth = affectedHealth, MMLifeCycleEventType = lifeCycleEventType }); }
    }
    public struct HealthChangeEvent
    {
        public Health AffectedHealth; public float NewHealth;
        public static void Trigger(Health affectedHealth, float newHealth)
        { MMEventManager.TriggerEvent(new HealthChangeEvent { AffectedHealth = affectedHealth, NewHealth = newHealth }); }
    }
    public struct MMDamageTakenEvent
    {
        public Character AffectedCharacter; public GameObject Instigator; public float CurrentHealth; public float DamageCaused; public float PreviousHealth;
        public MMDamageTakenEvent(Character affectedCharacter, GameObject instigator, float currentHealth, float damageCaused, float previousHealth)
        { AffectedCharacter = affectedCharacter; Instigator = instigator; CurrentHealth = currentHealth; DamageCaused = damageCaused; PreviousHealth = previousHealth; }
        public static void Trigger(Character affectedCharacter, GameObject instigator, float currentHealth, float damageCaused, float previousHealth)
        { MMEventManager.TriggerEvent(new MMDamageTakenEvent(affectedCharacter, instigator, currentHealth, damageCaused, previousHealth)); }
    }
}
