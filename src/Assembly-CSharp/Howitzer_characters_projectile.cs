/*
 * Flies one howitzer rocket along an arc and resolves its landing. SetOwner calls Movement, which
 * picks a flight time and arc height from the player's distance to arrivePos and the player's stat
 * bonuses, then starts a DOTween jump. While it flies, Head_rotate_timer samples the flight angle
 * every frame and FixedUpdate tilts or spins the model from it. When the jump completes, the
 * landing callback enables the damage collider and runs whichever weapon and soul-code effects are
 * switched on (pointed marking, self-damage and buffs, flame zones, water pools with pulling),
 * then kills the projectile through its Health. Much of the state it reads and writes lives on the
 * shared Weapon_howitzer and SoulCodeManager.
 */
using System.Collections;
using Dorsatra.Roguelike.TopDown_Custom;
using DarkTonic.MasterAudio;
using DG.Tweening;
using MoreMountains.Feedbacks;
using MoreMountains.Tools;
using MoreMountains.TopDownEngine;
using UnityEngine;

public class Howitzer_characters_projectile : TopDown_custom_projectile
{
    
    /// <summary>
    /// Set only in the landing callback and cleared on every enable; OnDeath runs the base death
    /// handling only while this is true.
    /// </summary>
    protected bool isTriggerOn = false;
    
    /// <summary>
    /// When set, Movement replaces the distance-based flight time and arc height with random
    /// values.
    /// </summary>
    public bool is_random_arrive_time;
    /// <summary>
    /// Landing point: the jump target, the end the distance tiers are measured to from the player,
    /// and where Flame_on places the flame zone.
    /// </summary>
    public Vector3 arrivePos;
    public MMFeedback sound_feedback; // 폭탄 소리 피드백
    public Animator animator;
    public SpriteRenderer sprite;
    public Sprite origin_bullet;
    public GameObject model;
    public bool fired;
    public bool is_self_damage;
    public int self_damage_value;
    
    // 3샷(각인)
    public bool is_three_shot_power_up;
    /// <summary>
    /// When set, Check_floor does not advance the weapon's shot counter on a hit.
    /// </summary>
    public bool power_up = false;
    
    public bool is_huge_bomb = false;
    public bool flameFloor;
    public bool basicFireRocketOn;
    public bool blueFireRocketOn;
    public GameObject basicFireParticle;
    public GameObject blueFireParticle;
    public GameObject[] flame_particles;
    public GameObject origin_dust_particle;
    public GameObject flame_dust_particle;
    public LayerMask flame_target_layer;
    public LayerMask base_target_layer;
    public bool damage_buff;
    public bool is_small_projectile;
    public bool is_sc_flameRocket;
    public bool shoot_sc_flameRocket;

    public bool is_zelda_bomb;
    
    [Header("Warlock")] 
    public bool is_warlock;
    public bool flipped;

    public GameObject damage_zone_sprite;
    /// <summary>
    /// Only x is read, and it is used as a diameter: the collider radius and the overlap radii in
    /// Check_floor and Check_floor_before_damage are x / 2.
    /// </summary>
    public Vector3 damage_zone_radius;
    /// <summary>
    /// Disabled by Create_damage_area and enabled only on landing, so the projectile deals no
    /// contact damage in flight.
    /// </summary>
    private CircleCollider2D _damageAreaCollider2D;
    
    /// <summary>
    /// This object's own Health; killing it is how the projectile ends after landing.
    /// </summary>
    MoreMountains.TopDownEngine.Health health;

    public Weapon_howitzer howitzerWeapon_script;
    public float howitzer_damage_up_buff_value;
    
    public Kryz.CharacterStats.StatVariable flame_damage;
    public int flame_cyclone_added_damage;
    public Vector3 origin_scale;
    
    [Header("Water")]
    public bool is_water_on = false;
    private WaitForSeconds checkFloorWfs = new WaitForSeconds(0.03f);
    public int shark_level;
    public int sharkDamage;
    public int sharkOriginDamage;
    
    private WaitForSeconds waitTerm = new WaitForSeconds(0.5f);
    private WaitForSeconds whiteFlameTerm = new WaitForSeconds(0.1f);
    private WaitForSeconds scWaterWfs = new WaitForSeconds(0.2f);
    private WaitForSeconds jericoWfs = new WaitForSeconds(0.1f);
    
    
    public MMFeedbacks normalExplosionFeedback;
    public MMFeedbacks blueExplosionFeedback;
    public MMFeedbacks waterExplosionFeedback;
    
    [Header("Head Rotate")]
    private Vector3 projectile_direction;
    public Vector3 spawn_pos;
    /// <summary>
    /// Base flight time in seconds, before distance tiers, randomisation and the projectile speed
    /// bonus are applied.
    /// </summary>
    public  float reach_time = 1.0f;
    /// <summary>
    /// Seconds since enable, advanced by Head_rotate_timer; Head_rotate switches from tilting to
    /// nose-down at half of calculated_reachTime.
    /// </summary>
    private float rotate_timer;
    /// <summary>
    /// Latched once per flight on the first second-half Head_rotate call: true when the flight
    /// angle is above 28 degrees.
    /// </summary>
    private bool far_shoot;
    /// <summary>
    /// True from the start of Head_rotate_timer until Head_rotate has made its far_shoot decision.
    /// </summary>
    private bool is_shoot;
    /// <summary>
    /// Nose-down rotation added to on every second-half fixed step and then clamped, so it reaches
    /// its upper limit within a few steps.
    /// </summary>
    private float final_angle;
    /// <summary>
    /// Angle in degrees between the direction from spawn_pos to the current position and world up,
    /// 0 to 180.
    /// </summary>
    private float angle;
    /// <summary>
    /// Passed to DOJump as the jump power, which sets the arc height rather than a travel speed.
    /// </summary>
    private float calculated_speed;
    private float calculated_reachTime;
    
    public float small_proejctile_rotate_speed;
    
    public Kryz.CharacterStats.StatModifier flame_cyclone_added_damage_modifier;
    public int pointed_rocket_added_damage_percentage;
    
    protected override void OnEnable()
    {
        fired = true;
        base.OnEnable();
        // Cleared on each enable because pooled projectiles are reused; a stale true would let a
        // reused rocket run base death handling before it lands.
        isTriggerOn = false;
        rotate_timer = 0;
        
        // Without a player character, enable stops here: scaling, angle sampling and particle
        // selection are all skipped.
        if (TopDown_custom_myCharacter.instance == null)
        {
            return;
        }
        if (TopDown_custom_myCharacter.character_status_base == null)
        {
            TopDown_custom_myCharacter.instance.Set_character();
        }
        // Scale is rebuilt from baseProjectileScale each time, so bonuses do not compound across
        // reuses; bonuses of 1.2 and 1.5 give 1.8 times the base scale.
        transform.localScale = baseProjectileScale * TopDown_custom_myCharacter.character_status_base.rocketRangeBonus.Value * TopDown_custom_myCharacter.character_status_base.atk_range_bonus.Value;

        // The loop limit calculated_reachTime is re-read every frame, so the value Movement sets
        // after this still governs how long the angle is sampled.
        StartCoroutine(Head_rotate_timer());
        
        // Huge and small projectiles keep whatever particle state they already have.
        if (!is_huge_bomb && !is_small_projectile)
        {
            if (basicFireRocketOn || blueFireRocketOn)
            {
                if (origin_dust_particle != null)
                {
                    origin_dust_particle.SetActive(false);
                }

                if (flame_dust_particle != null)
                {
                    flame_dust_particle.SetActive(true);
                }
                
                // If both fire flags are set, the basic fire particle wins.
                if (basicFireRocketOn)
                {
                    basicFireParticle.SetActive(true);
                    blueFireParticle.SetActive(false);
                }
                else if (blueFireRocketOn)
                {
                    blueFireParticle.SetActive(true);
                    basicFireParticle.SetActive(false);
                }
            }
            else if (!basicFireRocketOn && !blueFireRocketOn)
            {
                if (origin_dust_particle != null)
                {
                    origin_dust_particle.SetActive(true);
                }

                if (flame_dust_particle != null)
                {
                    flame_dust_particle.SetActive(false);
                }
            }
        }
    }

    protected override void Initialization()
    {
        base.Initialization();
        // Flame damage base is reset to 10 whenever initialisation runs.
        flame_damage.BaseValue = 10.0f;
        animator = model.GetComponent<Animator>();
        _damageAreaCollider2D = GetComponent<CircleCollider2D>();
        health = GetComponent<MoreMountains.TopDownEngine.Health>();
        // Needs _damageAreaCollider2D from the line above; sizes the collider from
        // damage_zone_radius and leaves it disabled.
        Create_damage_area();

        if (is_small_projectile)
        {
            calculated_speed = Speed * 0.5f;
        }

        calculated_speed = Speed;
        calculated_reachTime = reach_time;
        
        // Distance from the player to arrivePos; with no player it stays 0 and the shortest tier
        // applies. A distance of 10 falls in the second tier, giving 0.7 times Speed and
        // reach_time. Movement recomputes these with its own thresholds before each flight.
        var distance = 0.0f;
        if (TopDown_custom_myCharacter.instance != null)
        {
            distance = Vector3.Magnitude(arrivePos - TopDown_custom_myCharacter.instance.transform.position);
        }

        if (distance <= 6.0f)
        {
            calculated_speed = Speed * 0.5f;
            calculated_reachTime = reach_time * 0.5f;
        }
        else if (distance <= 15.0f)
        {
            calculated_speed = Speed * 0.7f;
            calculated_reachTime = reach_time * 0.7f;
        }
        


    }

    protected override void OnDisable()
    {
        // Cancels all pending Invoke calls on this component.
        CancelInvoke();
        
        if (_health != null)
        {
            // Unsubscribes OnDeath so it is not called while the projectile sits disabled in a
            // pool.
            _health.OnDeath -= OnDeath;  
        }

        // Marks the projectile as not in flight; OnEnable sets it back to true.
        fired = false;
    }
    
    protected override void FixedUpdate()
    {
        // Only the model's rotation is handled here; position comes from the DOJump tween started
        // in Movement. Warlock and zelda bombs keep their rotation, small projectiles spin, and
        // all others tilt through Head_rotate.
        if (!is_warlock)
        {
            if (!is_small_projectile)
            {
                if (!is_zelda_bomb)
                {
                    Head_rotate();
                }
            }
        }

        if (is_small_projectile)
        {
            Small_projectile_rotate();
        }
    }
    

    public void Head_rotate()
    {
        // First half of the flight: the model tilts by the sampled flight angle, with the sign
        // chosen by flipped, and final_angle is held at 0.
        if (rotate_timer < calculated_reachTime * 0.5f)
        {
            final_angle = 0;
            if (flipped == true)
            {
                model.transform.rotation = Quaternion.AngleAxis(angle, transform.forward);
            }
            else
            {
                model.transform.rotation = Quaternion.AngleAxis(-angle, transform.forward);
            }
        }
        else
        {
            // On the first second-half call is_shoot is still true, so the far_shoot choice is
            // made once and kept for the rest of the flight.
            if (angle > 28 && is_shoot)
            {
                far_shoot = true;
                is_shoot = false;
            }
            else if( angle <= 28 && is_shoot)
            {
                is_shoot = false;
                far_shoot = false;
            }

            // Far shots add 80 + angle each step, clamped to 100..140; angle 40 gives 120 on the
            // first step and 140 from the next step on.
            if (far_shoot)
            {
                final_angle += 80.0f + angle;
                final_angle = Mathf.Clamp(final_angle, 100, 140);
                if (flipped == true)
                {
                    model.transform.rotation = Quaternion.AngleAxis(final_angle, transform.forward);
                }
                else
                {
                    model.transform.rotation = Quaternion.AngleAxis(-final_angle, transform.forward);
                }
            }
            else
            {
                // Near shots add 80 (angle up to 10) or 55, then 90 + angle, clamped to 100..180;
                // angle 5 gives 175 on the first step and 180 after, angle 20 gives 165 then 180.
                if (angle <= 10)
                {
                    final_angle += 80;
                }
                else
                {
                    if (angle > 10)
                    {
                        final_angle += 55;
                    }
                }

                final_angle += 90.0f + angle;
                final_angle = Mathf.Clamp(final_angle, 100, 180);
                
                if (flipped == true)
                {
                    model.transform.rotation = Quaternion.AngleAxis(final_angle, transform.forward);
                }
                else
                {
                    model.transform.rotation = Quaternion.AngleAxis(-final_angle, transform.forward);
                }
            }
            
            
        }
    }

    public void Small_projectile_rotate()
    {
        
        // Turns the model by small_proejctile_rotate_speed degrees about z on every fixed step, so
        // the spin rate follows the physics step rate.
        model.transform.Rotate(new Vector3(0, 0, small_proejctile_rotate_speed));

    }
    
    private IEnumerator Head_rotate_timer()
    {
        // Re-arms the far_shoot decision for this flight.
        is_shoot = true;
        while (rotate_timer < calculated_reachTime)
        {
            // Measured from spawn_pos, so angle reflects the overall travel direction since
            // launch, not the last frame's motion.
            projectile_direction = (transform.position - spawn_pos).normalized;
            angle = Vector3.Angle(projectile_direction, Vector3.up);

            // Counted per rendered frame with Time.deltaTime, while Head_rotate reads it from
            // FixedUpdate.
            rotate_timer += Time.deltaTime;
            yield return null;
        }
    }

    private IEnumerator White_flameBomb()
    {
        // After 0.5 s, spawns fireRocketNums soul-code rockets from the current position, 0.1 s
        // apart, each aimed at a point from Get_random_circle_point_position with an integer
        // radius of 3 to 7.
        yield return waitTerm;
        for (var i = 0; i < SoulCodeManager.Instance.fireRocketNums; i++)
        {
            // Without a weapon script the loop still runs its count but spawns nothing and does
            // not wait.
            if (howitzerWeapon_script)
            {
                var spawnPos = transform.position;
                var targetPos = CombatFomulas.Get_random_circle_point_position(Random.Range(3, 8), spawnPos);
                howitzerWeapon_script.SpawnSCProjectile(transform.position, targetPos, 0, SoulCodeManager.Instance.fireRocketNums, true);
                yield return whiteFlameTerm;
            }
        }
    }
    
    public override void Movement()
    {
        // Stays true while airborne; the landing callback clears it.
        shoot_sc_flameRocket = true;
        
        // The rest of Movement and the landing callback read howitzerWeapon_script, so when it was
        // not assigned it is taken from the player's currently held weapon.
        if (howitzerWeapon_script == null)
        {
            var weapon_handle = TopDown_custom_myCharacter.instance.gameObject
                .GetComponent<CharacterHandleWeapon>();
            if (weapon_handle != null)
            {
                if (weapon_handle.CurrentWeapon != null)
                {
                    var current_weapon = weapon_handle.CurrentWeapon.GetComponent<Weapon_howitzer>();
                    if (current_weapon != null)
                    {
                        howitzerWeapon_script = current_weapon;
                    }
                }
            }
        }
        
        // Up to 5.5 units gives half of Speed and reach_time, up to 13 gives 0.7 times, farther
        // uses the full values; a distance of 20 keeps Speed and reach_time unchanged.
        var distance = Vector3.Magnitude(arrivePos - TopDown_custom_myCharacter.instance.transform.position);

        if (distance <= 5.5f)
        {
            calculated_speed = Speed * 0.5f;
            calculated_reachTime = reach_time * 0.5f;
        }
        else if (distance <= 13.0f)
        {
            calculated_speed = Speed * 0.7f;
            calculated_reachTime = reach_time * 0.7f;
        }
        else
        {
            calculated_speed = Speed;
            calculated_reachTime = reach_time;
        }

        // Random mode discards the tier: flight time becomes 0.65 to 1.3 times reach_time and arc
        // height 0.6 to 1.3 times Speed.
        if (is_random_arrive_time)
        {
            calculated_reachTime = Random.Range(reach_time * 0.65f, reach_time * 1.3f);
            calculated_speed = Random.Range(Speed * 0.6f, Speed * 1.3f);
        }

        // Same as dividing the flight time by the projectile speed bonus; 0.7 s with a bonus of
        // 1.4 becomes 0.5 s. This is also the limit Head_rotate_timer counts to.
        calculated_reachTime = 1.0f / (1.0f / calculated_reachTime * TopDown_custom_myCharacter.character_status_base.projectile_speed_bonus.Value);
        
        // Extra bombs run on the player's coroutine, so they still fire if this rocket is disabled
        // first; their delay is 10 to 50 percent of the flight time. Small and soul-code flame
        // rockets never spawn them.
        if (howitzerWeapon_script._is_Extra_bomb_core_1_4)
        {
            if (!is_small_projectile)
            {
                if (!is_sc_flameRocket)
                {
                    TopDown_custom_myCharacter.instance.StartCoroutine(Spawn_jerico(calculated_reachTime * Random.Range(0.1f, 0.5f)));
                }
            }
        }
        // movement
            
        transform.DOJump(arrivePos, calculated_speed, 1, calculated_reachTime).SetEase(Ease.OutQuad)
            .onComplete += () => {
            // Landing callback: runs once when the jump finishes.
            shoot_sc_flameRocket = false;
            // All landing effects are skipped when the projectile was disabled mid-flight.
            if (gameObject.transform != null && gameObject.activeInHierarchy)
            {
                if (!is_warlock)
                {
                    if ( sound_feedback != null )
                    {
                        sound_feedback.Play (this.gameObject.transform.position, 1.0f);
                    }

                    // Resets rotation state so a reused projectile starts its next flight level.
                    rotate_timer = 0;
                    model.transform.rotation = Quaternion.Euler(0, 0, 0);
                    final_angle = 0;
                    far_shoot = false;
                    is_shoot = false;
                }

                if (is_small_projectile)
                {
                    MasterAudio.PlaySoundAndForget("ExtraRocketBomb");
                }
                
                // From here on, OnDeath may run the base death handling.
                isTriggerOn = true;
                if (damage_zone_sprite != null)
                {
                    damage_zone_sprite.SetActive(false);
                }

                // Marks targets before the damage collider is switched on below.
                if (howitzerWeapon_script.core_1_support_4_on)
                {
                    Check_floor_before_damage();
                }

                // Check_floor kills the Health at once when nothing hittable is inside, or for
                // warlock bombs; otherwise the enabled collider stays live until Kill_mySelf.
                EnableDamageArea();
                Check_floor(this.health);

                if (flameFloor && !is_small_projectile)
                {
                    Flame_on();
                }

                // The shark-rocket soul code adds water pools around the blast only when the
                // weapon's shark core is also active.
                if (howitzerWeapon_script.is_Shark_rocket_core_3_1)
                {
                    if (SoulCodeManager.Instance.is_shark_rocket)
                    {
                        StartCoroutine(Spawn_scWater());
                    }
                }

                if (howitzerWeapon_script.is_Shark_rocket_core_3_1)
                {
                    if (!is_sc_flameRocket)
                    {
                        // Each non-flame landing with the shark core places a water pool here and
                        // pulls nearby targets toward the blast centre.
                        var newWater = howitzerWeapon_script.water_pool_pooler.GetPooledGameObject();
                        var waterScript = newWater.GetComponent<Water_pool_script>();
                        newWater.transform.position = transform.position;
                        waterScript.Spawn_model();
                        newWater.SetActive(true);
                        // Pull radius is a multiple of the damage collider radius; the 3_4 core
                        // value replaces the 3_1 value.
                        float pullRadius = howitzerWeapon_script.core_3_1_pull_radius;
                        
                        if (howitzerWeapon_script.is_Shark_rocket_core_3_4)
                        {
                            pullRadius = howitzerWeapon_script.core_3_4_pull_radius;
                        }
                        
                        var colliders = Physics2D.OverlapCircleAll(transform.position,  _damageAreaCollider2D.radius * pullRadius, flame_target_layer);
                        // Only the first pull_maxNum colliders, in the order Physics2D returns
                        // them, are handled; fences count toward that limit but are skipped.
                        int pullTargetCount =  howitzerWeapon_script.pull_maxNum >= colliders.Length?  colliders.Length : howitzerWeapon_script.pull_maxNum;

                        for(int i = 0; i < pullTargetCount; i ++)
                        {
                            if (!colliders[i].CompareTag("Fence"))
                            {
                                var each_character = colliders[i].gameObject.GetComponent<TopDown_custom_character>();
                                if (each_character != null)
                                {
                                    var dash = each_character.gameObject.GetComponent<CharacterDash2D>();
                                    // Bosses are never pulled. A character with CharacterDash2D
                                    // only has its dash stopped; others are tweened 80 percent of
                                    // the way to the blast over 1 s, so one 5 units away ends 1
                                    // unit away.
                                    if (!each_character.is_boss)
                                    {
                                        if (dash != null)
                                        {
                                            dash.DashStop();
                                        }
                                        else
                                        {
                                            var target = Vector3.Lerp(colliders[i].transform.position, transform.position, 0.8f);
                                            colliders[i].gameObject.transform.DOMove(target, 1).SetEase(Ease.InBounce);
                                        }
                                    }
                                }
                                else
                                {
                                    var each_projectile = colliders[i].gameObject.GetComponent<Custom_howitzer_projectile>();
                                    if (each_projectile != null)
                                    {
                                        // Other howitzer projectiles are pulled only while is_stop
                                        // is set; any other object is pulled if it is active.
                                        if (each_projectile.is_stop)
                                        {
                                            var target = Vector3.Lerp(colliders[i].transform.position, transform.position, 0.8f);
                                            if (colliders[i].gameObject.activeInHierarchy)
                                            {
                                                colliders[i].gameObject.transform.DOMove(target, 1).SetEase(Ease.InBounce);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        var target = Vector3.Lerp(colliders[i].transform.position, transform.position, 0.8f);
                                        if (colliders[i].gameObject.activeInHierarchy)
                                        {
                                            colliders[i].gameObject.transform.DOMove(target, 1).SetEase(Ease.InBounce);
                                        }
                                    }
                                
                                }
                            
                            }
                        }

                        // Shark level picks which shark spawns; levels other than 1 to 3 spawn
                        // none.
                        if (howitzerWeapon_script.shark_level == 1)
                        {
                            waterScript.Spawn_baby();
                        }
                        else if (howitzerWeapon_script.shark_level == 2)
                        {
                            waterScript.Spawn_mommy();
                        }
                        else if (howitzerWeapon_script.shark_level == 3)
                        {
                            waterScript.Spawn_daddy();
                        }
                    }
                }
                
                // Raises Attack_end, then ends the projectile after a short delay even when
                // Check_floor left it alive.
                Roguelike_character_event.Trigger(Roguelike_character_event_type.Attack_end);
                StartCoroutine(Kill_mySelf());
            }
        };
    }

    private IEnumerator Spawn_jerico(float shoot_time)
    {
        // Waits shoot_time seconds by summing frame deltas.
        var timer = 0.0f;
        while (timer <= shoot_time)
        {
            timer += Time.deltaTime;
            yield return null;
        }
        
        // Spawns extra_bomb_num bombs from the current position, 0.1 s apart, each landing at a
        // random point within extra_bomb_range.
        for (int i = 0; i < howitzerWeapon_script.extra_bomb_num; i++)
        {
            var newBomb = howitzerWeapon_script.extra_bomb_pooler.GetPooledGameObject();
            var newBombScript = newBomb.GetComponent<Howitzer_characters_projectile>();
            // If the pooled bomb is inactive, its OnEnable on SetActive below recomputes
            // localScale when a player exists, replacing this value.
            newBomb.transform.localScale =  new Vector3(1.0f, 1.0f, 1.0f) * TopDown_custom_myCharacter.character_status_base.atk_range_bonus.Value;
            newBomb.transform.position = transform.position;
            newBombScript.arrivePos = CombatFomulas.Get_random_pos_nearby_transform(howitzerWeapon_script.extra_bomb_range, transform.position);
            newBombScript.damage_zone_radius = howitzerWeapon_script.AreaSize * 0.5f;
            // Extra bombs deal 30 percent of the weapon damage, rounded; a weapon damage of 30
            // gives 9.
            newBomb.GetComponent<DamageOnTouch>().DamageCaused = Mathf.RoundToInt(howitzerWeapon_script.howitzer_damage.Value * 0.3f);
            newBomb.SetActive(true);
            // Called after damage_zone_radius is set so the collider takes the new size; Movement
            // is then called directly, so no owner is assigned to these bombs here.
            newBombScript.Create_damage_area();
            newBombScript.Movement();

            yield return jericoWfs;
        }
    }

    private IEnumerator Spawn_scWater()
    {
        // After 0.2 s, places sc_water_pool_amounts pools at points from
        // Get_random_circle_point_position with radius 6 around the landing spot.
        yield return scWaterWfs;
        
        for (int j = 0; j < SoulCodeManager.Instance.sc_water_pool_amounts; j++)
        {
            var newWater = SoulCodeManager.Instance.sc_water_pooler.GetPooledGameObject();
            var spawnTargetPos = CombatFomulas.Get_random_circle_point_position(6.0f, transform.position);
            newWater.transform.position = spawnTargetPos;
            newWater.SetActive(true);
        }
    }

    public void Flame_on()
    {
        GameObject newBottle = null;

        // The soul-code flame zone is used only when the fire-rocket soul code is on and this is a
        // soul-code flame rocket; every other case uses the normal flame zone.
        if (!SoulCodeManager.Instance.is_fire_rocket)
        {
            newBottle = howitzerWeapon_script.Spawn_flame_bottle_zone();
        }
        else
        {
            if (is_sc_flameRocket)
            {
                newBottle = howitzerWeapon_script.Spawn_scflame_bottle_zone();
            }
            else
            {
                newBottle = howitzerWeapon_script.Spawn_flame_bottle_zone();
            }
        }
        
        // Placed at arrivePos rather than the current position, and given this projectile's owner
        // so the zone's damage is credited to it.
        newBottle.transform.position = arrivePos;
        newBottle.GetComponent<Damage_on_cooltime>().owner = _owner;
        newBottle.SetActive(true);
    }

    public void Check_floor_before_damage()
    {
            // Queries the same radius as the damage collider, but marks only targets whose
            // transform is within half of it; x = 4 queries radius 2 and marks within 1.
            var colliders = Physics2D.OverlapCircleAll(transform.position, damage_zone_radius.x / 2.0f, flame_target_layer );
            foreach (var each_collider in colliders)
            {
                var target_distance = Vector3.Distance(each_collider.transform.position, transform.position);
                if (target_distance <= damage_zone_radius.x * 0.5f * 0.5f)
                {
                    var target_health = each_collider.gameObject.GetComponent<TopDown_custom_health>();
                    if (target_health != null)
                    {
                        target_health.is_pointed = true;
                        target_health.pointed_added_damage_percentage = pointed_rocket_added_damage_percentage;
                    }
                }

            }
    }

    public IEnumerator Self_damaged_buff()
    {
        // Runs on the player, so the cooldown bonus outlives this projectile. The timer lives on
        // the weapon, and Check_floor sets it back to 0 on each further self-hit instead of
        // starting another coroutine, which extends the buff.
        howitzerWeapon_script.self_damaged = true;
        howitzerWeapon_script.self_damage_level_1_coolDown_bonus = CombatFomulas.Add_coolDown_up(howitzerWeapon_script.self_damage_level_1_coolDown_percentage);
        if (howitzerWeapon_script.self_damage_cooldown_buff_feedback != null)
        {
            howitzerWeapon_script.self_damage_cooldown_buff_feedback.PlayFeedbacks();
        }
        
        while (howitzerWeapon_script.self_damaged_timer <= howitzerWeapon_script.selfDamage_coolDown_duration)
        {
            howitzerWeapon_script.self_damaged_timer += Time.deltaTime;
            
            yield return null;
        }

        howitzerWeapon_script.self_damaged_timer = 0.0f;
        howitzerWeapon_script.self_damaged = false;
        // Removes the same bonus value stored when the buff began.
        CombatFomulas.Remove_coolDown_up(howitzerWeapon_script.self_damage_level_1_coolDown_bonus);
    }
    
    public void Check_floor(MoreMountains.TopDownEngine.Health health)
    {
        // No layer mask: every collider inside the damage radius is checked, the player included.
        var colliders = Physics2D.OverlapCircleAll(transform.position ,damage_zone_radius.x / 2.0f);
        
        // Player effects run once for each Player-tagged collider found.
        if(is_self_damage || damage_buff)
        {
            for(int i = 0; i < colliders.Length; i ++)
            {
                if (colliders[i].gameObject.CompareTag("Player"))
                {
                    if (is_self_damage)
                    {
                        TopDown_custom_myCharacter.instance._health.Damage(self_damage_value, colliders[i].gameObject, 0, 0, transform.position, false);

                        // Only one stack track advances, with level 2 taking precedence over level
                        // 3. On reaching the threshold the stack resets to 0 and any excess is
                        // dropped; 10 damage per bomb with a threshold of 30 rewards on the third
                        // bomb.
                        if (howitzerWeapon_script.self_damage_level_2_bomb)
                        {
                            howitzerWeapon_script.self_damage_stack += self_damage_value;
                            if (howitzerWeapon_script.self_damage_stack >= howitzerWeapon_script.self_damage_reward_stack_point_level_2)
                            {
                                howitzerWeapon_script.self_damage_stack = 0;
                                howitzerWeapon_script.Get_battery_Self_damage_level_2();
                            }
                        }
                        else if (howitzerWeapon_script.self_damage_level_3_bomb)
                        {
                            howitzerWeapon_script.self_damage_stack += self_damage_value;
                            if (howitzerWeapon_script.self_damage_stack >= howitzerWeapon_script.self_damage_reward_stack_point_level_3)
                            {
                                howitzerWeapon_script.self_damage_stack = 0;
                                howitzerWeapon_script.Get_range_Self_damage_level_3();
                            }
                        }

                        // Starts the buff only when none is running; otherwise restarts its shared
                        // timer.
                        if (!howitzerWeapon_script.self_damaged)
                        {
                            TopDown_custom_myCharacter.instance.StartCoroutine(Self_damaged_buff());
                        }
                        else
                        {
                            howitzerWeapon_script.self_damaged_timer = 0.0f;
                        }
                        
                        
                    }

                    if (damage_buff)
                    {
                        // Grants the damage-up buff for 6 s; at damage buff level 3 a
                        // self-explosion bomb with half this projectile's real damage also spawns
                        // at the player.
                        colliders[i].gameObject.GetComponent<TopDown_custom_character>().Damage_up_buff_by_howtizer_damage_up_build(6.0f, howitzer_damage_up_buff_value);

                        if (howitzerWeapon_script.damage_buff_level == 3)
                        {
                            howitzerWeapon_script.damage_buff_self_bomb_feedback.PlayFeedbacks();
                            var newBomb = howitzerWeapon_script.damage_buff_self_explosion_bomb_pooler.GetPooledGameObject();
                            var damageOnTouch = newBomb.GetComponent<Dorsatra.Roguelike.TopDown_Custom.TopDown_Custom_DamageOnTouch>();
                            damageOnTouch.DamageCaused = (int) (custom_damageOnTouch.real_damage * 0.5f);
                            newBomb.SetActive(true);
                            newBomb.transform.position = TopDown_custom_myCharacter.instance.transform.position;
                        }
                    }
                }
            }

        }
        
        // The first enemy or breakable found ends the check: it counts toward the three-shot
        // power-up and, for a warlock bomb, kills the projectile; other projectiles are left for
        // Kill_mySelf.
        foreach (var t in colliders)
        {
            if (t.gameObject.layer == LayerMask.NameToLayer("Enemies") || t.gameObject.layer == LayerMask.NameToLayer("Breakable_obstacles"))
            {
                if (is_three_shot_power_up)
                {
                    if (!power_up)
                    {
                        howitzerWeapon_script.current_shot_point++;
                    }
                }
                
                
                if (is_warlock)
                {
                    health.Kill();
                }
                
                return;
            }
        }
        

            // Nothing hittable in range: the three-shot count resets and the projectile is killed
            // at once.
            if (is_three_shot_power_up)
            {
                howitzerWeapon_script.current_shot_point = 0;
            }
            

        // This is the parameter; the landing callback passes this projectile's own Health.
        health.Kill();
    }

    public IEnumerator Kill_mySelf()
    {
        // Keeps the damage collider enabled at landing live for 0.03 s before the projectile dies.
        yield return checkFloorWfs;
        health.Kill();
    }

    public void Create_damage_area()
    {
        // damage_zone_radius.x is a diameter, so it is halved; the collider stays off until
        // EnableDamageArea runs at landing.
        _damageAreaCollider2D.radius = damage_zone_radius.x / 2.0f;
        _damageAreaCollider2D.enabled = false;
    }
    
    private void EnableDamageArea()
    {
        if (_damageAreaCollider2D != null)
        {
            _damageAreaCollider2D.enabled = true;
        }
    }
    
    /// <summary>
    /// Describe what happens when the projectile's lifetime runs out
    /// </summary>
    protected override void OnDeath()
    {
        // A death before landing skips the base death handling.
        if (isTriggerOn)
        {
            base.OnDeath();
        }
    }

    /// <summary>
    /// When we set the projectile's owner, store it and its instigator (which might be different)
    /// </summary>
    /// <param name="newOwner">New owner.</param>
    public override void SetOwner(GameObject newOwner)
    {
        // Assigning an owner launches the projectile, so arrivePos, reach_time and the weapon
        // reference must be set before this call.
        base.SetOwner(newOwner);
        Movement();
    }
}
