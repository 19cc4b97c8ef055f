/*
 * Extends the engine's touch-damage component so that a hit can also apply status effects, scale
 * damage through the player's stats, spawn or attach follow-up objects, drain health and feed a
 * damage meter. Colliding filters each contact and sends it to OnCollideWithDamageable or
 * OnCollideWithNonDamageable. The damageable path rebuilds real_damage step by step and hands it
 * to the target's Health. Much state is shared with the TopDown_custom_myCharacter singleton (hit
 * lists, drain settings, stats), so that instance must exist before hits resolve. OnEnable
 * snapshots DamageCaused into origin_damage, which later pierce reductions and OnDisable restore
 * from.
 */
using System.Collections;
using System.Collections.Generic;
using MoreMountains.Tools;
using MoreMountains.TopDownEngine;
using MoreMountains.Feedbacks;
using UnityEngine;
using static MoreMountains.TopDownEngine.DamageOnTouch;
using MoreMountains.InventoryEngine;

namespace Dorsatra.Roguelike.TopDown_Custom
{
    /// <summary>
    /// Sits on pooled bullets and attack hitboxes. Because pooled objects are reused, OnEnable and
    /// OnDisable reset the per-activation fields, while inspector-set flags carry over between
    /// uses.
    /// </summary>
    public class TopDown_Custom_DamageOnTouch : DamageOnTouch
    {
        /// <summary>
        /// Only level 1 has an effect here: it forces stigma_stack_value to 5 on a stigma hit.
        /// Other levels keep whatever stigma_stack_value was assigned.
        /// </summary>
        public int stigma_level = 1;
        public bool is_mainWeapon;
        public bool NoCriticalEventBullet;
        public bool is_pierceDownDamage;
        /// <summary>
        /// Latches true on the first critical hit of an activation unless NoCriticalEventBullet is
        /// set. OnEnable clears it.
        /// </summary>
        bool criticalEventOn = false;
        /// <summary>
        /// Assigned only on player-owned main-weapon hits. Otherwise it keeps its previous value
        /// (false by default) and is still passed to Health.Damage.
        /// </summary>
        private bool isCritical;
        public bool is_wolf_target;
        public bool is_ice;
        public bool is_disaster;
        public bool is_ruin;
        public bool is_electricPause;
        public bool is_blind_electric_pause;
        public bool is_poison;
        /// <summary>
        /// Extra Get_Poison calls made per poisoned hit on top of the first one. Zero or negative
        /// adds none.
        /// </summary>
        public int poison_added_num;
        public bool is_dart;
        public bool is_stigma, is_burning;
        public bool is_mushroom;
        public bool blueBurn;
        public bool is_slow;
        public bool is_spawn_hitableObject;
        public MMSimpleObjectPooler hitableObjectPooler;
        public MMFeedbacks spawnHitableFeedbacks;
        /// <summary>
        /// Written into the spawned object's DamageCaused before it is activated, so that object's
        /// OnEnable records it as its own real_damage and origin_damage.
        /// </summary>
        public int hitableObjectDamage;
        private GameObject originParent;
        public bool is_attachToTarget;
        public MMSimpleObjectPooler attachObjectPooler;
        /// <summary>
        /// Point on the touched collider closest to the player, refreshed on every trigger enter.
        /// </summary>
        public Vector2 collidingPoint;
        public bool is_wolf;
        public bool is_chasing_target;
        /// <summary>
        /// Working damage for the current hit. It restarts from DamageCaused at each hit, and every
        /// scaling step then rewrites it.
        /// </summary>
        public int real_damage;
        /// <summary>
        /// DamageCaused as it was at enable time. Used to undo the per-hit pierce reduction.
        /// </summary>
        public int origin_damage;
        public bool is_pure_damage;
        public bool is_drain;
        public bool drainOn;
        /// <summary>
        /// Both percentages are on a 0–100 scale. The value percentage is multiplied by 0.01 when
        /// the heal is computed.
        /// </summary>
        public float drain_chance_percentage = 0f;
        public float drain_value_percentage = 0f;
        public string hit_particle_name;
        public MMSimpleObjectPooler hitParticle_onMe_Pooler;
        public MMSimpleObjectPooler hitparticle_onTarget_pooler;
        private TopDown_custom_character owner_character_script;
        private Weapon_gun gun_script;
        /// <summary>
        /// Ignores back-to-back hits on the same target. Only the single most recent target is
        /// remembered, so alternating between two enemies hits both each time.
        /// </summary>
        public bool is_block_same_enemy_hitted = false;
        public float stigma_stack_value;
        /// <summary>
        /// Counts damage applications during one activation. OnDisable pushes the count to the
        /// damage meter.
        /// </summary>
        public int hitted_enemies_count = 0;
        public bool excute_on = false;
        /// <summary>
        /// Health threshold for execution, as a percent of the target's maximum health.
        /// </summary>
        public float excute_percentage = 0f;

        [Header("애드온 속성")]
        public bool boltAddon = false;
        /// <summary>
        /// When set, the remembered target is forgotten after sameTargetCheckTime seconds, so the
        /// same enemy can be hit again by a lingering object.
        /// </summary>
        public bool IsSameTargetTimeChecker = false;
        public float sameTargetCheckTime = 1f;
        public float sameTargetCheckTimer = 0f;

        /// <summary>
        /// Handle to the running timer coroutine, kept so a new hit can restart it.
        /// </summary>
        Coroutine checkCo;
        public GameObject current_bullet_hitted_target;
        /// <summary>
        /// Last object without a Health that was touched. SelfDamage pushes this object away from
        /// it.
        /// </summary>
        public GameObject nonCollider;

        public float sniper_max_value;
        public float beast_max_value;
        float calculated_sniper_damage_value;
        float calculated_beast_heart_damage_value;
        public float gun_distance_damage_up_value;

        public bool sniper;
        public float sniper_timer;
        public bool beast_heart;
        public float beast_heart_timer;

        protected override void Awake()
        {
            base.Awake();
        }



        /// <summary>
        /// Resolves the target hit-particle pool by name, looking for a child named
        /// hit_particle_name under the scene object "Global_pools". It runs once per component
        /// lifetime, not on each pooled reuse, and it requires that object to exist when a name is
        /// set and no pool was assigned.
        /// </summary>
        void Start()
        {
            if (hitparticle_onTarget_pooler == null)
            {
                if (hit_particle_name != null)
                {
                    // Transform.Find only searches direct children (or a slash path), so the pool
                    // must sit right under Global_pools.
                    Transform target = GameObject.Find("Global_pools").transform.Find(hit_particle_name);
                    if (target != null)
                    {
                        hitparticle_onTarget_pooler = target.GetComponent<MMSimpleObjectPooler>();
                    }
                }
            }
        }



        /// <summary>
        /// Runs each time a pooled instance is activated. Global drain can only raise the local
        /// chance and value, never lower them: a local chance of 10 with a global 25 becomes 25,
        /// while a local 40 stays 40. is_drain is set here but never cleared.
        /// </summary>
        protected override void OnEnable()
        {
            base.OnEnable();
            if (TopDown_custom_myCharacter.instance && TopDown_custom_myCharacter.instance.is_global_drain)
            {
                is_drain = true;
                if (TopDown_custom_myCharacter.instance.global_drain_percentage > drain_chance_percentage)
                {
                    drain_chance_percentage = TopDown_custom_myCharacter.instance.global_drain_percentage;
                }
                if (TopDown_custom_myCharacter.instance.global_drain_value > drain_value_percentage)
                {
                    drain_value_percentage = TopDown_custom_myCharacter.instance.global_drain_value;
                }
            }
            criticalEventOn = false;
            // Snapshot taken after the spawner has written DamageCaused, so each reuse starts from
            // its current configured damage.
            real_damage = DamageCaused;
            origin_damage = DamageCaused;

            // Clears the remembered target so the same-target block does not carry over from a
            // previous use of this pooled object.
            current_bullet_hitted_target = null;
            hitted_enemies_count = 0;
        }


        /// <summary>
        /// Restores per-activation values and, for non-"Enemy" objects while the player's weapon is
        /// on, appends this activation's hit count to the damage meter.
        /// </summary>
        void OnDisable()
        {
            drainOn = false;
            if (is_pierceDownDamage)
            {
                // Undoes the 0.7× reductions applied during this activation's pierce hits.
                DamageCaused = origin_damage;
            }
            gun_distance_damage_up_value = 0f;
            current_bullet_hitted_target = null;
            if (TopDown_custom_myCharacter.instance && !this.gameObject.CompareTag("Enemy") && TopDown_custom_myCharacter.instance.weapon_on == true)
            {
                // The key comes from Damage_meter_manager.SubstringLeft applied to the object's
                // string form. Each disable adds one entry under that key, and the list is created
                // on first use.
                var name = Damage_meter_manager.instance.SubstringLeft(this.gameObject.ToString(), 5);
                if(!Damage_meter_manager.instance.attacker_hitted_count_dic.ContainsKey(name))
                {
                    Damage_meter_manager.instance.attacker_hitted_count_dic.Add(name, new List<int>());
                    Damage_meter_manager.instance.attacker_hitted_count_dic[name].Add(hitted_enemies_count);
                }
                else
                {
                    Damage_meter_manager.instance.attacker_hitted_count_dic[name].Add(hitted_enemies_count);
                }
            }
        }



        /// <summary>
        /// Base handling runs first and resolves the hit. Only afterwards is collidingPoint
        /// refreshed, and that refresh is skipped when there is no player instance.
        /// </summary>
        public override void OnTriggerEnter2D(Collider2D collider)
        {
            base.OnTriggerEnter2D(collider);
            if(TopDown_custom_myCharacter.instance == null)
            {
                return;
            }
            collidingPoint = collider.ClosestPoint(TopDown_custom_myCharacter.instance.transform.position);
        }




        /// <summary>
        /// Restarts the forget-target timer on every new target. The timer is reset only when a
        /// previous coroutine handle exists; the first run starts from sameTargetCheckTimer's
        /// current value.
        /// </summary>
        void SameTargetCheck()
        {
            if (checkCo != null)
            {
                sameTargetCheckTimer = 0f;
                StopCoroutine(checkCo);
            }
            checkCo = StartCoroutine(SameTargetCheckerCo());
        }


        /// <summary>
        /// Adds frame time until the timer passes sameTargetCheckTime, then forgets the target. At
        /// 60 fps with a 1 s check this takes about 60 frames. Unity halts the coroutine when the
        /// object is deactivated, which can leave the timer mid-count until the next
        /// SameTargetCheck resets it.
        /// </summary>
        IEnumerator SameTargetCheckerCo()
        {
            while (sameTargetCheckTimer <= sameTargetCheckTime)
            {
                sameTargetCheckTimer += Time.deltaTime;
                yield return null;
            }
            sameTargetCheckTimer = 0f;
            current_bullet_hitted_target = null;
        }







        /// <summary>
        /// Resolves one hit, in this order: same-target filter, hit particles, recording the target
        /// on the player, knockback, hit feedback, an early exit for invulnerable targets, damage
        /// scaling by owner and object tag, follow-ups (spawn, wolf heal, drain, bolt bonus,
        /// attach), applying damage, self-damage, chasing, and the pierce adjustment. The order
        /// matters, because drain reads real_damage before the bolt bonus is applied.
        /// </summary>
        protected override void OnCollideWithDamageable(Health health)
        {
            if (is_block_same_enemy_hitted)
            {
                if (current_bullet_hitted_target != null)
                {
                    // A repeat hit on the remembered target returns before anything else, so it
                    // produces no particles, no knockback and no damage.
                    if (current_bullet_hitted_target == health.gameObject)
                    {
                        return;
                    }
                    else
                    {
                        current_bullet_hitted_target = health.gameObject;
                    }
                }
                else
                {
                    current_bullet_hitted_target = health.gameObject;
                }
                // The timer starts only after a new target has been recorded. Blocked repeats do
                // not extend it.
                if(IsSameTargetTimeChecker)
                {
                    this.SameTargetCheck();
                }
                
            }
            if (hitParticle_onMe_Pooler)
            {
                GameObject particle = hitParticle_onMe_Pooler.GetPooledGameObject();
                particle.SetActive(true);
                particle.transform.position = this.transform.position;
            }

            if (hitparticle_onTarget_pooler)
            {
                GameObject particle = hitparticle_onTarget_pooler.GetPooledGameObject();
                particle.SetActive(true);
                particle.transform.position = health.gameObject.transform.position;
            }
            // These player-side lists are appended on every hit, including hits that later stop at
            // the invulnerable check. Nothing in this component clears them.
            TopDown_custom_myCharacter.instance.origin_hitted_target = health.gameObject;
            TopDown_custom_myCharacter.instance.origin_hitted_model = health.Model;
            TopDown_custom_myCharacter.instance.current_hitted_targets.Add(health.gameObject);
            TopDown_custom_myCharacter.instance.current_hitted_target_models.Add(health.Model);
            TopDown_custom_myCharacter.instance.current_hitted_targets_custom_character_script.Add(health.gameObject.GetComponent<TopDown_custom_character>());
            // Cached for knockback below and for SelfDamage, which reads it on later calls.
            _colliderTopDownController = health.gameObject.MMGetComponentNoAlloc<TopDownController>();
            _colliderRigidBody = health.gameObject.MMGetComponentNoAlloc<Rigidbody>();

            /// 넉백
            if ((_colliderTopDownController != null) && (DamageCausedKnockbackForce != Vector3.zero) && (!_colliderHealth.Invulnerable) && (!_colliderHealth.ImmuneToKnockback))
            {
                // Knockback needs a controller on the target, a nonzero force, and a target that
                // is neither invulnerable nor knockback-immune. The check reads _colliderHealth,
                // which Colliding set to this same health, so the method expects to be reached
                // through Colliding.
                _knockbackForce = DamageCausedKnockbackForce;
                if (_twoD)
                {
                    if (DamageCausedKnockbackDirection == KnockbackDirections.BasedOnOtherObjectSpeed)
                    {
                        Vector3 _newKnockbackForce = _colliderTopDownController.Speed + _velocity;
                        // With maxRadians 10 (more than π) RotateTowards turns the vector fully
                        // onto the target direction, and magnitude delta 0 keeps its length. For
                        // example, a force of (5,0,0) aimed at (0,1,0) becomes (0,5,0).
                        _knockbackForce = Vector3.RotateTowards(DamageCausedKnockbackForce, _newKnockbackForce.normalized, 10f, 0f);
                    }
                    if (DamageCausedKnockbackDirection == KnockbackDirections.BasedOnOwnerPosition)
                    {
                        if (Owner == null)
                        {
                            // With no owner, the push direction is measured from this object
                            // itself.
                            Owner = this.gameObject;
                        }
                        Vector3 _directionToOwner = _colliderTopDownController.transform.position - Owner.transform.position;
                        _knockbackForce = Vector3.RotateTowards(DamageCausedKnockbackForce, _directionToOwner.normalized, 10f, 0f);
                    }
                }
                else
                {
                    if (DamageCausedKnockbackDirection == KnockbackDirections.BasedOnOtherObjectSpeed)
                    {
                        Vector3 _newKnockbackForce = _colliderTopDownController.Speed + _velocity;
                        // In 3D this variant scales the configured force by the combined speed. A
                        // force of (2,0,0) with a speed magnitude of 3 gives (6,0,0).
                        _knockbackForce = DamageCausedKnockbackForce * _newKnockbackForce.magnitude;
                    }
                    if (DamageCausedKnockbackDirection == KnockbackDirections.BasedOnOwnerPosition)
                    {
                        if (Owner == null)
                        {
                            Owner = this.gameObject;
                        }
                        Vector3 _directionToOwner = _colliderTopDownController.transform.position - Owner.transform.position;
                        // x and z follow the direction away from the owner, while y keeps the
                        // configured vertical force.
                        _knockbackForce.x = _directionToOwner.normalized.x * DamageCausedKnockbackForce.x;
                        _knockbackForce.y = DamageCausedKnockbackForce.y;
                        _knockbackForce.z = _directionToOwner.normalized.z * DamageCausedKnockbackForce.z;
                    }
                }

                // Only the AddForce style is applied here. Impact receives the direction and the
                // strength separately.
                if (DamageCausedKnockbackType == KnockbackStyles.AddForce)
                {
                    _colliderTopDownController.Impact(_knockbackForce.normalized, _knockbackForce.magnitude);
                }
                    
            }


            // Plays even when the target turns out to be invulnerable just below.
            HitDamageableFeedback?.PlayFeedbacks(this.transform.position);
            // An invulnerable or immune target stops here. It gets the shield effect only when it
            // has a custom health with a shield set, and it receives no damage, no hit count and
            // no pierce adjustment, so DamageCaused is left unchanged.
            if (health.Invulnerable || health.ImmuneToDamage)
            {
                var custom_health = health as TopDown_custom_health;
                if (custom_health != null && custom_health.spark_monster_shield != null)
                {
                    custom_health.spark_monster_shield.Play();
                }
                return;
            }
            // Every hit restarts from DamageCaused, which pierce hits may already have reduced.
            real_damage = DamageCaused;
            // Pure damage skips all owner-based scaling, events, status effects and enemy
            // reinforcement. The later bolt bonus still applies.
            if (!is_pure_damage)
            {
                // An owner that is missing, or that lacks a TopDown_custom_character, is replaced
                // by the player. owner_character_script is not re-read after that swap, so it
                // stays null for the rest of this hit.
                if (Owner == null)
                {
                    Owner = TopDown_custom_myCharacter.instance.gameObject;
                }
                if (Owner != null)
                {
                    owner_character_script = Owner.GetComponent<TopDown_custom_character>();
                    if (owner_character_script == null)
                    {
                        Owner = TopDown_custom_myCharacter.instance.gameObject;
                    }
                }
                

                if (Owner != null)
                {
                    if (Owner.CompareTag("Player"))
                    {
                        // Normal attack objects raise a main or regular hit event, then
                        // Attack_end, on every hit.
                        if (this.gameObject.CompareTag("Projectile") || this.gameObject.CompareTag("Normal_attacker"))
                        {
                            if (is_mainWeapon)
                            {
                                Roguelike_character_event.Trigger(Roguelike_character_event_type.Normal_MainAttack_hitted);
                            }
                            else
                            {
                                Roguelike_character_event.Trigger(Roguelike_character_event_type.Normal_Attack_hitted);
                            }
                            Roguelike_character_event.Trigger(Roguelike_character_event_type.Attack_end);
                        }
                        TopDown_custom_character health_script = health.gameObject.GetComponent<TopDown_custom_character>();
                        
                        // Execution threshold example: maximum health 200 with excute_percentage
                        // 10 gives 20, so a target at 20 or below is killed outright. The method
                        // does not return here, so the remaining steps still run.
                        if (excute_on && health.CurrentHealth <= ((health.MaximumHealth * (excute_percentage * 0.01f))))
                        {
                            if (health_script != null)
                            {
                                health_script.excute_feedback?.PlayFeedbacks();
                            }
                            Roguelike_character_event.Trigger(Roguelike_character_event_type.Kill_monster, health.gameObject);
                            health.Kill();
                            
                        }
                        //치명타
                        //평타는 치명타 공식 비교, 메인 무기만 치명타 가능
                        if (is_mainWeapon)
                        {
                            // Crit chance is rounded to an integer before the roll. Only
                            // main-weapon hits roll.
                            isCritical = CombatFomulas.IsCritical(Mathf.RoundToInt(TopDown_custom_myCharacter.character_status_base.critical_chance.Value), health_script);
                            if(Addon_manager.instance.addon_Poison_Core_1_PoisonWeapon != null)
                            {
                                // Once the poison addon exists, main-weapon objects keep is_poison
                                // on for all later hits, since nothing here resets it.
                                is_poison = true;
                            }
                        }


                        // Status effects need the target's custom character script and are skipped
                        // when it is missing.
                        if (health_script != null)
                        {
                            if (is_stigma)
                            {
                                if(stigma_level == 1)
                                {
                                    // Set before Get_stigma. The value is consumed later by the
                                    // Special_attacker amplification step.
                                    stigma_stack_value = 5;
                                }
                                health_script.Get_stigma();
                            }
                            if (is_burning)
                            {
                                if (blueBurn)
                                {
                                    health_script.blueFlame = true;
                                }
                                health_script.Get_Burn();
                            }
                            if (is_ice && !health_script.im_freezed)
                            {
                                health_script.Hit_ice();
                            }
                            // Each effect is skipped while the target already has it active, and
                            // slow is never applied to bosses.
                            if(is_slow && !health_script.imSlow && !health_script.is_boss)
                            {
                                health_script.Get_slow_debuff();
                            }
                            if(is_electricPause && !health_script.elecPauseOn)
                            {
                                health_script.ElectricPauseStart();
                            }
                            if(is_blind_electric_pause && !health_script.elecPauseOn)
                            {
                                health_script.Blind_shot_ElectricPauseStart();
                            }
                            if (is_poison)
                            {
                                // Poison stacks per hit are 1, plus 1 on a successful level-2 dart
                                // roll, plus poison_added_num. With poison_added_num 2 and a dart
                                // success, that is 4 calls.
                                health_script.Get_Poison();
                                if (is_dart && Addon_manager.instance.addon_Poison_Core_1_Support_Poison_Dart && Addon_manager.instance.addon_Poison_Core_1_Support_Poison_Dart.is_level_2)
                                {
                                    if (CombatFomulas.Get_bool_by_random_value(Addon_manager.instance.addon_Poison_Core_1_Support_Poison_Dart.dart_level_2_infection_percentage))
                                    {
                                        health_script.Get_Poison();
                                    }
                                }
                                if (poison_added_num > 0)
                                {
                                    for (int i = 0; i < poison_added_num; i++)
                                    {
                                        health_script.Get_Poison();
                                    }
                                }
                            }
                            if (is_ruin)
                            {
                                health_script.Get_Ruin();
                            }
                            if (is_disaster)
                            {
                                health_script.Get_disaster();
                            }
                        }
                        // The object's tag selects the scaling formula. An object with none of
                        // these tags keeps the unscaled DamageCaused.
                        if (this.gameObject.CompareTag("Projectile") || this.gameObject.CompareTag("Normal_attacker"))
                        {
                            real_damage = Mathf.RoundToInt(CombatFomulas.Calculate_Physical_attack_damage(TopDown_custom_myCharacter.character_status_base, real_damage, isCritical));
                        }
                        else if (this.gameObject.CompareTag("Special_attacker"))
                        {
                            //원소 증폭 관련
                            if (health_script != null)
                            {
                                // Stigma amplification uses integer math. With real_damage 100, 3
                                // stacks and value 5, the bonus is 100*15/100 = 15, giving 115.
                                // With real_damage 7 it is 7*15/100 = 1, giving 8, because the
                                // division truncates.
                                real_damage = real_damage + (real_damage * Mathf.RoundToInt(health_script.stigma_current_stack * stigma_stack_value) / 100);
                            }
                            real_damage = Mathf.RoundToInt(CombatFomulas.Calculate_Elemental_attack_instant_damage(TopDown_custom_myCharacter.character_status_base, real_damage));
                        }
                        else if (this.gameObject.CompareTag("Special_dot_attacker"))
                        {
                            real_damage = Mathf.RoundToInt(CombatFomulas.Calculate_Elemental_attack_dot_damage(TopDown_custom_myCharacter.character_status_base, real_damage));
                        }
                        else if (this.gameObject.CompareTag("Call_attacker"))
                        {
                            real_damage = Mathf.RoundToInt(CombatFomulas.Calculate_Call_attack_damage(TopDown_custom_myCharacter.character_status_base, real_damage));
                        }

                        if (TopDown_custom_myCharacter.instance.isClosedExtraDamageOn)
                        {
                            if (health_script != null && Vector3.Distance(TopDown_custom_myCharacter.instance.transform.position, health_script.gameObject.transform.position) <= TopDown_custom_myCharacter.instance.closedDistance)
                            {
                                // Applied after the tag formula. For example, 100 damage with a
                                // bonus of 1.2 becomes 120 when the player is within
                                // closedDistance of the target.
                                real_damage = Mathf.RoundToInt((float)real_damage * TopDown_custom_myCharacter.character_status_base.closed_enemy_damage_bonus.Value);
                            }
                        }

                        if (isCritical)
                        {
                            // Latches only once per activation. OnEnable clears it.
                            if(criticalEventOn == false && !NoCriticalEventBullet)
                            {
                                criticalEventOn = true;
                            }
                        }
                    }
                    else if (Owner.CompareTag("Enemy"))
                    {
                        //강화로 인한 데미지 감소, 추가
                        Enemy_info target = GetComponent<Enemy_info>();
                        // Looks up Enemy_info on this object first, then in its parents.
                        // GetComponentsInParent lists this object and then its ancestors from
                        // nearest outward, and the first match is used.
                        if (target == null)
                        {
                            Enemy_info[] targets = GetComponentsInParent<Enemy_info>();
                            if(targets.Length > 0)
                            {
                                target = targets[0];
                            }
                        }
                        real_damage = Infinity_mode_data_manager.Instance.Reinforce_enemy_damage(target, real_damage);
                    }
                }
                else if (this.gameObject.CompareTag("Enemy"))
                {
                    //강화로 인한 데미지 감소, 추가
                    Enemy_info target = GetComponent<Enemy_info>();
                    real_damage = Infinity_mode_data_manager.Instance.Reinforce_enemy_damage(target, real_damage);
                }
            }
            if (is_spawn_hitableObject)
            {
                if (hitableObjectPooler != null)
                {
                    spawnHitableFeedbacks?.PlayFeedbacks();
                    //방향 구하기
                    Vector3 _directionToOwner = health.Model.gameObject.transform.position - this.transform.position;
                    Vector3 dir = _directionToOwner.normalized;

                    GameObject arrow = hitableObjectPooler.GetPooledGameObject();
                    arrow.transform.position = this.transform.position;
                    var hitObj = arrow.GetComponent<TopDown_Custom_DamageOnTouch>();
                    if (hitObj)
                    {
                        hitObj.DamageCaused = hitableObjectDamage;
                    }
                    // Atan2 gives radians in −π..π, and ×180/π converts them to degrees for a z
                    // rotation. For example, dir (0,1) gives 90°. The clamp leaves that range
                    // unchanged.
                    Quaternion rot = Quaternion.Euler(Mathf.Clamp((Mathf.Atan2(dir.y, dir.x) * 180 / Mathf.PI), -180, 180) * Vector3.forward);
                    arrow.transform.rotation = rot;

                    arrow.SetActive(true);
                }
            }

            // On the first hit this only caches the player's gun. The heal roll starts from the
            // next hit onward.
            if (is_wolf)
            {
                if(gun_script == null)
                {
                    gun_script = TopDown_custom_myCharacter.instance.myCurrentCustomMainWeapon as Weapon_gun;
                }
                else
                {
                    // Shares drainOn with the drain branch below, so at most one of the two heals
                    // fires per activation. It heals a fixed 1 point while the player is alive.
                    if (gun_script.is_Call_Core_3_3 && CombatFomulas.Get_bool_by_random_value(gun_script.drainPercentage) && !drainOn)
                    {
                        drainOn = true;
                        float healValue;
                        if (TopDown_custom_myCharacter.instance._health.CurrentHealth > 0)
                        {
                            healValue = 1f;
                            TopDown_custom_myCharacter.instance._health.Heal_health(Mathf.RoundToInt(healValue));
                        }
                    }
                }
            }
            // Fence-tagged targets never trigger drain.
            if (is_drain && !health.gameObject.CompareTag("Fence"))
            {
                if (CombatFomulas.Get_bool_by_random_value(drain_chance_percentage) && !drainOn)
                {
                    drainOn = true;
                    if (Owner != null && owner_character_script != null && owner_character_script._health && owner_character_script._health.CurrentHealth > 0)
                    {
                        // Heal amount example: 250 damage at 2% gives 5, and 20 damage at 2% gives
                        // 0.4, which is raised to 1. The bolt bonus is not yet included at this
                        // point.
                        float calculated_drain_value = real_damage * drain_value_percentage * 0.01f;
                        if (calculated_drain_value < 1)
                        {
                            calculated_drain_value = 1;
                        }
                        // Heals only when the full amount fits below the player's maximum health.
                        // A heal that would overshoot is skipped entirely rather than trimmed.
                        if (TopDown_custom_myCharacter.instance.player_health.CurrentHealth <= TopDown_custom_myCharacter.instance.player_health.MaximumHealth - calculated_drain_value)
                        {
                            owner_character_script._health.heal_feedback?.PlayFeedbacks();
                            Roguelike_character_event.Trigger(Roguelike_character_event_type.Drain);
                            owner_character_script._health.Heal_health(Mathf.RoundToInt(calculated_drain_value));
                        }
                    }
                }
            }

            if(boltAddon)
            {
                if(Addon_manager.instance)
                {
                    // Multiplies by the player's bolt stat. This step only requires the addon
                    // manager to exist.
                    real_damage = Mathf.RoundToInt((real_damage * TopDown_custom_myCharacter.character_status_base.boltDamageBonus.Value));
                }
            }

            if(is_attachToTarget)
            {
                // Attaches only when this hit will not kill the target. The method keeps running
                // after deactivation, so the damage below still applies.
                if (real_damage <= health.CurrentHealth && health.CurrentHealth > 0)
                {
                    AttachObjectToTarget(health);
                    this.gameObject.SetActive(false);
                }
            }
            // Uses the same value for both invincibility durations and forwards the crit flag to
            // the damage display.
            _colliderHealth.Damage(real_damage, this.gameObject, InvincibilityDuration, InvincibilityDuration, _damageDirection, isCritical);
            hitted_enemies_count++;
            // The hitting object damages itself when any self-damage is configured.
            if (DamageTakenEveryTime + DamageTakenDamageable > 0)
            {
                SelfDamage(DamageTakenEveryTime + DamageTakenDamageable);
            }
            if (is_chasing_target)
            {
                StartCoroutine(Chasing_target(health));
            }
            // Each hit while still active cuts later damage to 70%, rounded. For example, 100
            // becomes 70, then 49, then 34. An object deactivated during this hit restores
            // origin_damage instead.
            if (is_pierceDownDamage && this.gameObject.activeSelf)
            {
                DamageCaused = Mathf.RoundToInt(DamageCaused * 0.7f);
            }
            else
            {
                DamageCaused = origin_damage;
            }
        }


        /// <summary>
        /// Spawns a pooled object at this object's position and rotation, parented to the target
        /// while keeping its world pose. It is mirrored on x when the target's x scale is negative
        /// and scaled by the attack-range bonus, so a bonus of 1.5 on a flipped target gives (−1.5,
        /// 1.5, 1.5).
        /// </summary>
        public void AttachObjectToTarget(Health targetHealth)
        {
            GameObject attachedObject = null;
            if (attachObjectPooler != null)
            {
                attachedObject = attachObjectPooler.GetPooledGameObject();
                attachedObject.transform.position = this.transform.position;
                attachedObject.transform.rotation = this.transform.rotation;
                attachedObject.transform.SetParent(targetHealth.transform, true);
                if (targetHealth.gameObject.transform.localScale.x < 0)
                {
                    attachedObject.transform.localScale = new Vector3(-1f, 1f, 1f) * TopDown_custom_myCharacter.character_status_base.atk_range_bonus.Value;
                }
                else
                {
                    attachedObject.transform.localScale = new Vector3(1f, 1f, 1f) * TopDown_custom_myCharacter.character_status_base.atk_range_bonus.Value;
                }
                attachedObject.gameObject.SetActive(true);
            }
        }

        /// <summary>
        /// Only objects on the "Obstacles" layer route physical collisions into the hit logic. On
        /// other layers, solid collisions are ignored here.
        /// </summary>
        public virtual void OnCollisionEnter2D(Collision2D col)
        {
            //접촉시 소멸해야할 오브젝트는 자체적으로 소멸하도록 임시 코드 작성
            if (gameObject.layer == LayerMask.NameToLayer("Obstacles"))
            {
                Colliding(col.gameObject);
            }
        }


        /// <summary>
        /// Each frame it pins this object to the target's position. When the target's model becomes
        /// inactive, this object deactivates itself, and Unity then halts the coroutine.
        /// </summary>
        public IEnumerator Chasing_target(Health target)
        {
            while (this.gameObject.activeInHierarchy)
            {
                this.gameObject.transform.position = target.transform.position;
                if (!target.Model.activeInHierarchy)
                {
                    this.gameObject.SetActive(false);
                }
                yield return null;
            }
            this.gameObject.transform.parent = null;
        }


        /// <summary>
        /// Handles contact with an object that has no Health. It plays the hit particle, optionally
        /// spawns a follow-up object, and then runs the base behaviour last.
        /// </summary>
        protected override void OnCollideWithNonDamageable()
        {
            if(hitParticle_onMe_Pooler)
            {
                GameObject particle = hitParticle_onMe_Pooler.GetPooledGameObject();
                particle.SetActive(true);
                particle.transform.position = this.transform.position;
            }


            if (is_spawn_hitableObject)
            {
                if (hitableObjectPooler != null)
                {
                    spawnHitableFeedbacks?.PlayFeedbacks();
                    //방향 구하기
                    Vector3 _directionToOwner = this.gameObject.transform.position - TopDown_custom_myCharacter.instance.transform.position;
                    Vector3 dir = _directionToOwner.normalized;

                    GameObject arrow = hitableObjectPooler.GetPooledGameObject();
                    arrow.transform.position = this.transform.position;
                    var hitObj = arrow.GetComponent<TopDown_Custom_DamageOnTouch>();
                    if (hitObj)
                    {
                        hitObj.DamageCaused = hitableObjectDamage;
                    }
                    Quaternion rot = Quaternion.Euler(Mathf.Clamp((Mathf.Atan2(dir.y, dir.x) * 180 / Mathf.PI), -180, 180) * Vector3.forward);
                    arrow.transform.rotation = rot;

                    arrow.SetActive(true);
                }
            }
            base.OnCollideWithNonDamageable();


        }


        /// <summary>
        /// Replaces the base filter. A contact is dropped when this component is inactive, when the
        /// other object's layer is outside TargetLayerMask, or when Time.time is still 0 (contacts
        /// at startup).
        /// </summary>
        protected override void Colliding(GameObject collider)
        {
            if (!this.isActiveAndEnabled)
            {
                return;
            }

            // if what we're colliding with isn't part of our target layers, we do nothing and exit
            if (!MMLayers.LayerInLayerMask(collider.layer, TargetLayerMask))
            {
                return;
            }

            if (Time.time == 0)
            {
                return;
            }

            _colliderHealth = collider.gameObject.MMGetComponentNoAlloc<Health>();
            if (_colliderHealth != null)
            {
                // An object with a Health at zero or below gets neither path: no damage and no
                // non-damageable effects.
                if (_colliderHealth.CurrentHealth > 0)
                {
                    OnCollideWithDamageable(_colliderHealth);
                }
            }
            else
            {
                // Stored before the non-damageable path so SelfDamage can push away from this
                // object.
                nonCollider = collider;
                OnCollideWithNonDamageable();
            }
        }



        
        /// <summary>
        /// Damages this object's own Health with an upward direction and no flicker time. When a
        /// controller exists and the taken knockback's x is positive, it also pushes this object.
        /// </summary>
        protected override void SelfDamage(int damage)
        {
            if (_health != null)
            {
                _damageDirection = Vector3.up;
                _health.SelfDamage(damage, gameObject, 0.0f, DamageTakenInvincibilityDuration, _damageDirection);
            }
            if ((_topDownController != null) && (DamageTakenKnockbackForce.x > 0f))
            {
                Vector2 _newSpeed = _velocity;
                // The default push follows this object's own velocity direction, with its length
                // kept by the zero magnitude delta.
                Vector2 _knockbackForce = Vector3.RotateTowards(DamageTakenKnockbackForce, _newSpeed.normalized, 10f, 0f);
                Vector3 _directionToOwner = _velocity;
                if (_colliderTopDownController)
                {
                    _newSpeed = _colliderTopDownController.Speed + _velocity;
                }
                // The direction choice reads DamageCausedKnockbackDirection, the same setting used
                // for knockback on targets.
                if (DamageCausedKnockbackDirection == KnockbackDirections.BasedOnOwnerPosition)
                {
                    if (Owner == null)
                    {
                        Owner = this.gameObject;
                    }
                    if (nonCollider != null)
                    {
                        // Points from the last non-damageable object toward the owner, so the push
                        // moves away from what was hit. Without a stored object, the velocity
                        // direction is used.
                        _directionToOwner = Owner.transform.position - nonCollider.transform.position;
                    }
                    _knockbackForce = Vector3.RotateTowards(DamageTakenKnockbackForce, _directionToOwner.normalized, 10f, 0f);
                }

                if (DamageTakenKnockbackType == KnockbackStyles.AddForce)
                    _topDownController.AddForce(_knockbackForce);
            }

        }
        

    }




}
