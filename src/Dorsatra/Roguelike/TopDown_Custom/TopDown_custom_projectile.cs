/*
 * Extends the engine projectile with player-stat scaling, homing, bouncing, piercing and
 * damage-effect flags. Awake captures the unmodified speed and scale. Each OnEnable rebuilds
 * speed, scale and layer masks from those originals and the player's current stats, so
 * reactivating the object does not compound bonuses. Movement either runs the base straight-line
 * motion or, once guided, gives one impulse and leaves motion to the rigidbody and SmartMissile2D.
 * Bounces come in through the trigger or PreventedCollision2D, are matched against health and
 * remaining bounces, raycast, and reflected using the position delta stored each LateUpdate.
 */
using System.Collections.Generic;
using UnityEngine;
using MoreMountains.Feedbacks;
using MoreMountains.Tools;
using MoreMountains.TopDownEngine;

namespace Dorsatra.Roguelike.TopDown_Custom
{
	/// <summary>
	/// Add this class to a Projectile and it will be able to deal damage to things with a Health and TopDownController2D components
	/// </summary>
	[AddComponentMenu("TopDown Engine/Custom/Weapons/Projectile")]
	public class TopDown_custom_projectile : Projectile 
	{
		public bool is_gun_bullet;
		public bool FixScale;
		public bool mainWeaponRocket;
		protected GameObject target;
		public TopDown_Custom_DamageOnTouch custom_damageOnTouch;
		public Damage_on_cooltime damage_on_cooltime_script;
		/// <summary>
		/// These bit masks are built in OnEnable from layer names and stay zero if OnEnable returns
		/// early for lack of a player instance.
		/// </summary>
		int layermask_obstacle;
		int layermask_enemy;
		int layermask_enemy_and_obstacle;
		float timer;
		public Weapon_gun gun_script;
		public bool is_just_model;
		public bool is_need_rotate_to_direction;
		public bool is_spread_bullet;

		/// <summary>
		/// projectileSpeed keeps the Speed value seen in Awake, and baseProjectileScale the scale,
		/// so each activation scales from the originals instead of from the last activation's
		/// results.
		/// </summary>
		[Header("Speed")]
		float projectileSpeed;
		public Vector3 baseProjectileScale;

		/// <summary>
		/// The pooler is resolved by name the first time Destroy runs.
		/// </summary>
		[Header("death particle")]
		MMSimpleObjectPooler deathParticlePooler;
		public string deathParticlePoolname;

		SmartMissile2D smart_missile_script;
		public float homing_projectils_speed;
		public float guided_timer;
		public bool _isGuided;
		public bool homing_fired;

		public float guided_duration = 1f;
		/// <summary>
		/// This list is filled once in Awake with every child trail and cleared on each disable.
		/// </summary>
		List<TrailRenderer> trailRenderer = new List<TrailRenderer>();

		public bool is_tornado;
		public float tornado_speed = 2f;
		public bool trail_tornado;

		float value;

        protected override void Awake()
        {
            base.Awake();
            TrailRenderer[] _renderer = GetComponentsInChildren<TrailRenderer>();
            for (int i = 0; i < _renderer.Length; i++)
            {
                trailRenderer.Add(_renderer[i]);
				
            }

			if(smart_missile_script == null)
            {
                smart_missile_script = GetComponent<SmartMissile2D>();
            }

            projectileSpeed = Speed;

			baseProjectileScale = transform.localScale;
        }

        public override void Destroy()
        {
			
			// The call that resolves the pool spawns no particle; one appears only on later calls,
			// once the pooler is cached and health is above zero.
			if(deathParticlePooler == null)
            {
				if(deathParticlePoolname != null)
                {
					deathParticlePooler = GlobalPoolManager.instance.ReturnPool(deathParticlePoolname);
				}

            }else if(_health != null && _health.CurrentHealth > 0)
            {
				GameObject _gameObject = deathParticlePooler.GetPooledGameObject();
				_gameObject.transform.position = transform.position;
				_gameObject.SetActive(true);
			}

			base.Destroy();
        }

        #region OnEnable OnDisable

        protected override void OnEnable()
        {
			base.OnEnable();
			// Without a player instance, stat scaling, gun speed and layer masks are all skipped
			// for this activation.
			if (TopDown_custom_myCharacter.instance == null)
			{
				return;
			}
			// The player's stats are read below, so they are built on demand if they don't exist
			// yet.
			if (TopDown_custom_myCharacter.character_status_base == null)
			{
				TopDown_custom_myCharacter.instance.Set_character();
			}

			// FixScale or mainWeaponRocket keeps the inspector scale; otherwise the range bonus
			// multiplies it, so a base of (1,1,1) with a bonus of 1.5 gives (1.5,1.5,1.5).
			if (!FixScale)
            {
				if (!mainWeaponRocket)
				{
					transform.localScale = baseProjectileScale * TopDown_custom_myCharacter.character_status_base.atk_range_bonus.Value;
				}
            }

			// Speed is rebuilt from the stored base each time, so a base of 10 with a bonus of 1.2
			// gives 12 on every activation, never 12 × 1.2 on reuse.
			float _tempSpeed = projectileSpeed;
			_tempSpeed *= TopDown_custom_myCharacter.character_status_base.projectile_speed_bonus.Value;

			_initialSpeed = _tempSpeed;
			Speed = _tempSpeed;

			// Gun bullets replace that base with the gun's gatling or normal bullet speed, still
			// multiplied by the same player bonus.
			if(gun_script != null)
            {
				if (is_gun_bullet)
				{
					if (gun_script.isGatlingShot_core_2_3)
					{
						_tempSpeed = gun_script.fireBullet_speed.Value;
						_tempSpeed *= TopDown_custom_myCharacter.character_status_base.projectile_speed_bonus.Value;

						_initialSpeed = _tempSpeed;
						Speed = _tempSpeed;
					}
					else
					{
						_tempSpeed = gun_script.bullet_speed.Value;
						_tempSpeed *= TopDown_custom_myCharacter.character_status_base.projectile_speed_bonus.Value;

						_initialSpeed = _tempSpeed;
						Speed = _tempSpeed;
					}
				}
			}

				

			if (is_spread_bullet)
			{
				// Each component is drawn on its own in [-1, 1], so both the angle and the length
				// of the direction vary from shot to shot.
				Direction = new Vector3(UnityEngine.Random.Range(-1f, 1f), UnityEngine.Random.Range(-1f, 1f), 0);
			}

			// homing_fired is reset so a reactivated guided projectile gets its homing impulse
			// again on its next moving frame.
			homing_fired = false;
			layermask_obstacle = 1 << LayerMask.NameToLayer("Breakable_obstacles");
			// Shift binds tighter than |, so this is the union of the two single-layer bits.
			layermask_enemy_and_obstacle = 1 << LayerMask.NameToLayer("Breakable_obstacles") | 1 << LayerMask.NameToLayer("Enemies");
			layermask_enemy = 1 << LayerMask.NameToLayer("Enemies");
		}

        /// <summary>
        /// On disable, we clear our trails
        /// </summary>
        protected override void OnDisable()
        {
            base.OnDisable();
			// Clearing old trail points stops a reused projectile from drawing a streak from where
			// it was disabled to where it next appears.
			if(trailRenderer.Count != 0)
            {
				for (int i = 0; i < trailRenderer.Count; i++)
				{
					trailRenderer[i].Clear();
				}
			}
		}

        #endregion

        #region guide

        /// <summary>
        /// Switches to physics-driven homing: it sets the missile script's range to 10 and angle to
        /// 90 and enables it, then makes the rigidbody dynamic without gravity and pushes it once
        /// along Direction.
        /// </summary>
        public void Get_guide()
        {
			smart_missile_script.m_searchRange = 10f;
			smart_missile_script.m_searchAngle = 90;
			smart_missile_script.enabled = true;

			_rigidBody2D.isKinematic = false;
			_rigidBody2D.gravityScale = 0;
			_rigidBody2D.AddForce(Direction * homing_projectils_speed, ForceMode2D.Impulse);
			// homing_fired marks the impulse as given, so Movement calls Get_guide only once per
			// activation.
			homing_fired = true;
		}

		public bool isGuided
		{
			get
            {
				return _isGuided;
            }
			set
            {
				_isGuided = value;
			}
        }

		public override void Movement()
        {
            if (_shouldMove)
            {
                // we handle the acceleration
                if (Acceleration != 0)
                {
                    // Only the lower bound minimumSpeed is enforced, so positive acceleration
                    // keeps raising Speed for as long as the projectile moves.
                    Speed += Acceleration * Time.deltaTime;
                    // if our acceleration is too high, we make sure it doesn't exceed our limits
                    if (Speed < minimumSpeed)
                    {
                        Speed = minimumSpeed;
                    }
                }

				// A guided projectile gets its impulse on the first moving frame; after that,
				// base.Movement is skipped on every frame and physics plus the missile script move
				// it.
				if(isGuided && !homing_fired)
				{
					Get_guide();
				}else if(!isGuided)
				{
					base.Movement();
				}
            }

			// This runs even when the projectile isn't moving; atan2 of the normalized direction
			// gives the z angle, so direction (0, 1) gives 90 degrees.
			if (is_need_rotate_to_direction)
            {
				Vector2 direction = Direction.normalized;

				Quaternion rotation = Quaternion.Euler(Mathf.Clamp(Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg, -180, 180) * Vector3.forward);

				transform.rotation = rotation;
			}
		}

		public override void StopAt()
        {
            base.StopAt();
			// After Get_guide, a guided projectile moves by rigidbody velocity, so that velocity
			// is zeroed here as well.
			if(_isGuided)
            {
				_rigidBody2D.velocity = Vector3.zero;
            }
        }
        #endregion

        #region recover pierce
        /// <summary>
        /// Hooks a recovery onto the player's kill delegate, so each kill adds a bounce or a point
        /// of health. Delegates accept duplicates, so calling this twice recovers twice per kill;
        /// pair each call with Remove_recover_funce using the same flag, or the player keeps
        /// calling into this projectile.
        /// </summary>
        public void Set_recover_func(bool is_bounce)
        {
            if (is_bounce)
            {
                TopDown_custom_myCharacter.instance.Delegate_kill_monster += Recover_bounce;
            }
            else
            {
                TopDown_custom_myCharacter.instance.Delegate_kill_monster += Recover_pierce;
            }
        }
        public void Remove_recover_funce(bool is_bounce)
        {
            if (is_bounce)
            {
                TopDown_custom_myCharacter.instance.Delegate_kill_monster -= Recover_bounce;
            }
            else
            {
                TopDown_custom_myCharacter.instance.Delegate_kill_monster -= Recover_pierce;
            }
        }

		public void Recover_bounce(TopDown_custom_myCharacter player)
        {
			// _bouncesLeft has no upper limit here, so each kill raises it by one.
			_bouncesLeft += 1;
        }
		public void Recover_pierce(TopDown_custom_myCharacter player)
        {
			// Health goes up by one per kill but is capped: with a maximum of 3 and a current
			// value of 3, it becomes 4 and is set back to 3.
			_health.CurrentHealth += 1;
			if(_health.CurrentHealth >= _health.MaximumHealth)
            {
				_health.CurrentHealth = _health.MaximumHealth;
            }
        }
		#endregion

		#region bouncy
		[Header("Bounciness Tech")]
		/// the length of the raycast used to detect bounces, should be proportionate to the size and speed of your projectile
		[Tooltip("the length of the raycast used to detect bounces, should be proportionate to the size and speed of your projectile")]
		public float BounceRaycastLength = 1f;
		/// the layers you want this projectile to bounce on
		[Tooltip("the layers you want this projectile to bounce on")]
		public LayerMask BounceLayers = LayerManager.ObstaclesLayerMask;
		[Header("Bounciness")]
		/// the min and max amount of bounces (a value will be picked at random between both bounds)
		[Tooltip("the min and max amount of bounces (a value will be picked at random between both bounds)")]
		[MMVector("Min", "Max")]
		public Vector2Int AmountOfBounces = new Vector2Int(10, 10);
		/// the min and max speed multiplier to apply at every bounce (a value will be picked at random between both bounds)
		[Tooltip("the min and max speed multiplier to apply at every bounce (a value will be picked at random between both bounds)")]
		[MMVector("Min", "Max")]
		public Vector2 SpeedModifier = Vector2.one;
		/// a feedback to trigger at every bounce
		[Tooltip("a feedback to trigger at every bounce")]
		public MMFeedbacks BounceFeedback;

		protected Vector3 _positionLastFrame;
		protected Vector3 _raycastDirection;
		protected Vector3 _reflectedDirection;
		protected int _randomAmountOfBounces;
		/// <summary>
		/// This public count is raised by Recover_bounce, lowered by Bounce2D, and compared with
		/// health in the trigger and prevented-collision checks.
		/// </summary>
		public int _bouncesLeft;
		protected float _randomSpeedModifier;
		public bool is_bouncy;

		public bool sniper;
		public bool beast_heart;
		public int sniper_level=1;
		public int beast_level=1;

		public int stigma_level;

		/// <summary>
		/// On Initialization, we grab our damage components and set up the sniper and beast heart values
		/// </summary>
		protected override void Initialization()
		{
			base.Initialization();
			custom_damageOnTouch = GetComponent<TopDown_Custom_DamageOnTouch>();
			damage_on_cooltime_script = GetComponent<Damage_on_cooltime>();
			// The modifier is picked once per initialization, so every bounce of this projectile
			// uses the same multiplier.
			_randomSpeedModifier = Random.Range(SpeedModifier.x, SpeedModifier.y);

			if(_collider2D != null)
            {
				_collider2D.enabled = false;
				_collider2D.enabled = true;
            }

			// Each flag is also written when off, so a true left from an earlier setup is cleared.
			if(custom_damageOnTouch != null)
            {
				if (sniper)
				{
					// Level 1 gives 10 and level 2 gives 25; any other value, including 0 or 5,
					// falls through to 40.
					if (sniper_level == 1)
					{
						custom_damageOnTouch.sniper_max_value = 10f;
					}else if(sniper_level == 2)
                    {
						custom_damageOnTouch.sniper_max_value = 25f;
					}
                    else
                    {
						custom_damageOnTouch.sniper_max_value = 40f;
					}
					custom_damageOnTouch.sniper = true;
				}
				else
				{
					custom_damageOnTouch.sniper = false;
				}

				if (beast_heart)
				{
					// The same mapping as for sniper applies: 1 gives 10, 2 gives 25, and anything
					// else gives 40.
					if (beast_level == 1)
					{
						custom_damageOnTouch.beast_max_value = 10f;
					}
					else if (beast_level == 2)
					{
						custom_damageOnTouch.beast_max_value = 25f;
					}
					else
					{
						custom_damageOnTouch.beast_max_value = 40f;
					}
					custom_damageOnTouch.beast_heart = true;
				}
				else
				{
					custom_damageOnTouch.beast_heart = false;
				}
			}

		}

		/// <summary>
		/// Detects whether we're colliding with something from its bounce list
		/// </summary>
		/// <param name="collider">Collider.</param>
		public virtual void OnTriggerEnter2D(Collider2D collider)
		{
			if (!is_bouncy)
			{
				return;
			}

			// A bounce is checked only when health is exactly one above the bounces left (for
			// example health 4 with 3 left); any other contact is ignored here.
			if(_health.CurrentHealth - 1 == _bouncesLeft)
            {
				Colliding(collider.gameObject);
			}
			
		}

		/// <summary>
		/// Checks whether the collided object is on a bounce layer and evaluates the bounce
		/// </summary>
		/// <param name="collider">Collider.</param>
		protected virtual void Colliding(GameObject collider)
		{
			if (!is_bouncy)
			{
				return;
			}

			if (!LayermaskExtensions.MMContains(BounceLayers, collider.layer))
			{
				return;
			}

			// The travel vector is this frame's position minus the one LateUpdate stored last
			// frame; Bounce2D reflects this vector, not Direction.
			_raycastDirection = this.transform.position - _positionLastFrame;

			// With any other bounds mode, no ray is cast and no bounce happens.
			if (BoundsBasedOn == WaysToDetermineBounds.Collider2D)
			{
				// The ray goes from the current position along Direction, for BounceRaycastLength,
				// against BounceLayers only.
				RaycastHit2D hit = MMDebug.RayCast(this.transform.position,
												   Direction.normalized,
													BounceRaycastLength,
													BounceLayers,
													MMColors.DarkOrange,
													true);

				EvaluateHit2D(hit);
			}
		}

        /// <summary>
        /// Evaluates the specified 2D Raycast and decides what to do
        /// </summary>
        /// <param name="hit">Hit.</param>
        protected virtual void EvaluateHit2D(RaycastHit2D hit)
		{
			if (!is_bouncy)
			{
				return;
			}

			// A missed ray does nothing; a hit with no bounces left kills the projectile and plays
			// the non-damageable feedback instead of bouncing.
			if (hit)
			{
				if (_bouncesLeft > 0)
				{
					Bounce2D(hit);
				}
				else
				{
					_health.Kill();
					_damageOnTouch.HitNonDamageableFeedback?.PlayFeedbacks();
				}
			}
		}

		/// <summary>
		/// This is an entry point for a caller that already has a hit; it applies the same
		/// health-to-bounces match and also requires health above zero.
		/// </summary>
		public void PreventedCollision2D(RaycastHit2D hit)
        {
			if (!is_bouncy)
			{
				return;
			}

			if (_health.CurrentHealth - 1 == _bouncesLeft)
            {

				_raycastDirection = this.transform.position - _positionLastFrame;
				
				if (_health.CurrentHealth > 0)
				{
					EvaluateHit2D(hit);
				}
			}
        }

		/// <summary>
		/// Causes the projectile to bounce of the hit's surface
		/// </summary>
		/// <param name="hit">Hit.</param>
		protected virtual void Bounce2D(RaycastHit2D hit)
		{

			if (BounceFeedback != null)
			{
				BounceFeedback.PlayFeedbacks();
			}
			// we reorient our projectile
			_reflectedDirection = Vector3.Reflect(_raycastDirection, hit.normal);

			// Vector3.Reflect mirrors the travel vector about the normal, so moving (1,0) into a
			// wall with normal (-1,0) gives (-1,0).
			Direction = _reflectedDirection.normalized;

			// The right axis follows the new direction and is negated when the spawner was not
			// facing right.
			transform.right = _spawnerIsFacingRight ? _reflectedDirection.normalized : -_reflectedDirection.normalized;
			// we apply our random speed modifier to our projectile
			Speed *= _randomSpeedModifier;
			// Each bounce uses one, and the speed multiply above compounds: 10 with a modifier of
			// 0.8 becomes 8 after one bounce and 6.4 after two.
			_bouncesLeft -= 1;
		}
		/// <summary>
		/// Every frame, we store the position of the object to be able to work out our raycast at Bounce2D()
		/// </summary>
		protected virtual void LateUpdate()
		{
			// Colliding and PreventedCollision2D read this on the next frame to build the travel
			// vector.
			_positionLastFrame = this.transform.position;
		}

        #region pierce gimic

        /// <summary>
        /// Piercing drops Enemies from the prevent-passing mask and leaves only breakable
        /// obstacles; Lose_pierce restores both. Both rely on the masks OnEnable builds, which are
        /// zero if it returned early.
        /// </summary>
        public void Get_pierce()
        {

			if (_damageOnTouch != null)
			{
				_damageOnTouch.is_pierce_bullet = true;
			}

			_prevent_passing_script.ObstaclesLayerMask = layermask_obstacle;
		}

		public void Lose_pierce()
		{
			if (_damageOnTouch != null)
			{
				_damageOnTouch.is_pierce_bullet = false;
			}

			_prevent_passing_script.ObstaclesLayerMask = layermask_enemy_and_obstacle;
		}
		#endregion

		#region stigma gimic
		/// <summary>
		/// stigma_level is copied at call time, so a later change needs another call;
		/// custom_damageOnTouch must already have been found in Initialization.
		/// </summary>
		public void Get_stigma()
        {
			custom_damageOnTouch.is_stigma = true;
			custom_damageOnTouch.stigma_level = stigma_level;
		}

		public void Lose_stigma()
        {
			custom_damageOnTouch.is_stigma = false;
		}
		#endregion

		#region burn gimic
		/// <summary>
		/// This toggles burning on the custom damage component and, like stigma, relies on that
		/// component having been found.
		/// </summary>
		public void Get_burn()
        {
			custom_damageOnTouch.is_burning = true;
		}

		public void Lose_burn()
        {
			custom_damageOnTouch.is_burning = false;
		}
		#endregion
        #endregion
    }
}
