/*
 * Howitzer rocket whose behaviour is switched by flags the weapon sets (huge, small, fire,
 * soul-code flame, shark). OnEnable sizes it by the player's range stats and picks dust and fire
 * particles. OnDeath schedules extra bombs, spawns fire or water zones, pulls nearby enemies into
 * a water pool, spawns a shark by level and raises the Attack_end event, then hands over to the
 * base class. Most tuning values are read from howitzerWeapon_script and SoulCodeManager at
 * detonation time, so that reference must be set before the rocket explodes.
 */
using System.Collections.Generic;
using UnityEngine;
using MoreMountains.Tools;
using MoreMountains.Feedbacks;
using MoreMountains.TopDownEngine;
using DG.Tweening;
using System.Collections;
using Dorsatra.Roguelike.TopDown_Custom;
using Kryz.CharacterStats;
using BGDatabaseEnum;
using DarkTonic.MasterAudio;



public class New_howitzer_projectile : TopDown_custom_projectile
{
    protected bool isTriggerOn = false;

    public MMFeedback sound_feedback;
    
    public Animator animator;

    public SpriteRenderer sprite;
    public Sprite origin_bullet;


    public GameObject model;

    public bool fired = false;


    public bool is_huge_bomb = false;
    public bool flameFloor = false;
    public bool basicFireRocketOn = false;
    public bool blueFireRocketOn = false;

    public GameObject basicFireParticle;
    public GameObject blueFireParticle;

    public GameObject[] flame_particles;


    public GameObject origin_dust_particle;
    public GameObject flame_dust_particle;


    public LayerMask flame_target_layer;
    public LayerMask base_target_layer;

    public bool damage_buff = false;

    public bool is_small_projectile = false;

    public bool is_sc_flameRocket = false;
    public bool shoot_sc_flameRocket = false;

    Health health;

    public Weapon_howitzer_new howitzerWeapon_script;


    public int flame_cyclone_added_damage;



    [Header("Water")]
    public bool is_water_on = false;
    public int shark_level;
    public int sharkDamage;
    public int sharkOriginDamage;
    public MMFeedbacks normalExplosionFeedback;
    public MMFeedbacks blueExplosionFeedback;
    public MMFeedbacks waterExplosionFeedback;



    public Custom_poolable_object poolable_script;

    [Header("Head Rotate")]
    Vector3 projectile_direction = new Vector3();
    public Vector3 spawn_pos = new Vector3();
    float rotate_timer = 0;
    
    bool far_shoot = false;


    bool is_shoot = false;


    float final_angle;
    float angle;

    float calculated_speed;
    float calculated_reachTime;





    /// <summary>
    /// The wait objects are created once per instance and reused.
    /// </summary>
    WaitForSeconds checkFloorWfs = new WaitForSeconds(0.03f);
    WaitForSeconds scWaterWfs = new WaitForSeconds(0.2f);
    WaitForSeconds jericoWfs = new WaitForSeconds(0.1f);


    public StatModifier flame_cyclone_added_damage_modifier;


    /// <summary>
    /// 
    /// On enable
    /// 
    /// </summary>
    protected override void OnEnable()
    {
        base.OnEnable();

        // Without a player character nothing else is set up, so scale and particles keep their
        // previous state.
        if(TopDown_custom_myCharacter.instance == null)
        {
            return;
        }

        // Ensures the stat base exists before its bonuses are read.
        if (TopDown_custom_myCharacter.character_status_base == null)
        {
            TopDown_custom_myCharacter.instance.Set_character();
        }

        // Both range bonuses multiply the base scale; bonuses of 1.2 and 1.5 make it 1.8 times
        // baseProjectileScale.
        transform.localScale = baseProjectileScale * TopDown_custom_myCharacter.character_status_base.rocketRangeBonus.Value * TopDown_custom_myCharacter.character_status_base.atk_range_bonus.Value;
    


        // Only regular rockets change particles; huge bombs and small projectiles keep whatever is
        // active. Fire rockets swap origin dust for flame dust, and basic fire wins if both fire
        // flags are set.
        if(!is_huge_bomb && is_small_projectile == false)
        {
            if(basicFireRocketOn == true || blueFireRocketOn == true)
            {
                if(origin_dust_particle != null)
                {
                    origin_dust_particle.SetActive(false);
                }

                if(flame_dust_particle != null)
                {
                    flame_dust_particle.SetActive(true);
                }

                if (basicFireRocketOn == true)
                {

                    basicFireParticle.SetActive(true);
                    blueFireParticle.SetActive(false);

                }
                else if(blueFireRocketOn == true)
                {

                    blueFireParticle.SetActive(true);
                    basicFireParticle.SetActive(false);
                }

            }
            else if(basicFireRocketOn == false && blueFireRocketOn == false)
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
        
    }

    protected override void OnDeath()
    {
        // Without a weapon script this returns before base.OnDeath, so no death handling runs at
        // all.
        if(howitzerWeapon_script == null)
        {
            return;
        }

        // Extra bombs follow only regular rockets. The coroutine runs on the player character so
        // it outlives this projectile, and it fires after a random 10 to 50 percent of
        // calculated_reachTime.
        if(howitzerWeapon_script._is_Extra_bomb_core_1_4 == true && is_small_projectile == false && is_sc_flameRocket == false)
        {
            TopDown_custom_myCharacter.instance.StartCoroutine(Spawn_jerico(calculated_reachTime * UnityEngine.Random.Range(0.1f,0.5f)));
        }
        
        shoot_sc_flameRocket = false;

        // Effects are spawned only while the object is still active in the hierarchy; the base
        // OnDeath runs either way.
        if(transform != null && this.gameObject.activeInHierarchy == true)
        {
            sound_feedback?.Play(transform.position);

            if (is_small_projectile == true)
            {

                MasterAudio.PlaySoundAndForget("ExtraRocketBomb");
                
            }



            isTriggerOn = true;


      

           

            // Flame floors are skipped for small rockets and whenever the shark core is active.
            if (flameFloor == true && is_small_projectile == false && howitzerWeapon_script.is_Shark_rocket_core_3_1 == false)
            {

                Flame_on();

            }



            if (howitzerWeapon_script.is_Shark_rocket_core_3_1 == true && SoulCodeManager.Instance.is_shark_rocket == true)
            {

                StartCoroutine(Spawn_scWater());

            }


           

             // With the shark core, every rocket except a soul-code flame rocket opens a water
             // pool here, positioned and prepared with Spawn_model before activation.
             if (howitzerWeapon_script.is_Shark_rocket_core_3_1 == true && is_sc_flameRocket == false)
            {

                

                GameObject water_instance = (GameObject)howitzerWeapon_script.water_pool_pooler.GetPooledGameObject();

                Water_pool_script water_pool = water_instance.GetComponent<Water_pool_script>();



                water_instance.transform.position = this.transform.position;
                water_pool.Spawn_model();

                water_instance.SetActive(true);

                float custom_pull_radius = howitzerWeapon_script.core_3_1_pull_radius;

                // Core 3_4 replaces the core 3_1 pull radius. The search radius is AreaSize times
                // this value, so AreaSize 4 with a radius of 1.5 searches 6 units.
                if (howitzerWeapon_script.is_Shark_rocket_core_3_4 == true)
                {
                    custom_pull_radius = howitzerWeapon_script.core_3_4_pull_radius;
                }

                Collider2D[] colliders = Physics2D.OverlapCircleAll(transform.position, howitzerWeapon_script.AreaSize * custom_pull_radius, flame_target_layer);

                // Caps the pull at pull_maxNum: with 12 hits and a cap of 8, only the first 8
                // colliders are considered, and Fence hits skipped below still use up a slot.
                int detectable_collider_num = (howitzerWeapon_script.pull_maxNum >= colliders.Length) ? colliders.Length : howitzerWeapon_script.pull_maxNum;

                for (int i = 0; i < detectable_collider_num; i++)
                {
                    if(colliders[i].CompareTag("Fence"))
                    {
                        continue;
                    }

                    
                    TopDown_custom_character character = colliders[i].gameObject.GetComponent<TopDown_custom_character>();

                    if (character != null)
                    {
                        CharacterDash2D dash_controller = character.gameObject.GetComponent<CharacterDash2D>(); 

                            // Bosses and elites are never moved; an enemy with a dash controller
                            // has its dash stopped instead of being pulled.
                            if (!character.is_boss && !character.is_elite)
                            {
                                if(dash_controller != null)
                                {
                                    dash_controller.DashStop();
                                }
                                else
                                {
                                    // Lerp at 0.8 moves the target 80 percent of the way, so an
                                    // enemy 10 units away ends 2 units from the blast after the 1
                                    // second tween.
                                    Vector3 pullTo = Vector3.Lerp(colliders[i].transform.position, this.transform.position, 0.8f);

                                    colliders[i].gameObject.transform.DOMove(pullTo, 1f).SetEase(Ease.OutExpo);
                                }
                            }
                    }
                    else
                    {
                        Custom_howitzer_projectile ex_projectile = colliders[i].gameObject.GetComponent<Custom_howitzer_projectile>();

                        // Other howitzer projectiles still in flight are left alone; stopped ones
                        // and other objects are pulled if active.
                        if(ex_projectile != null && ex_projectile.is_stop == false)
                        {

                        }
                        else
                        {
                            Vector3 pullTo = Vector3.Lerp(colliders[i].transform.position, this.transform.position, 0.8f);

                            if (colliders[i].gameObject.activeInHierarchy == true)
                            {
                                colliders[i].gameObject.transform.DOMove(pullTo, 1f).SetEase(Ease.OutExpo);
                            }
                        }

                        

                    }

                }


                // Shark levels 1 to 3 pick the spawned shark; any other level spawns none.
                if (howitzerWeapon_script.shark_level == 1)
                {
                    water_pool.Spawn_baby();
                }
                else if (howitzerWeapon_script.shark_level == 2)
                {
                    water_pool.Spawn_mommy();
                }
                else if (howitzerWeapon_script.shark_level == 3)
                {
                    water_pool.Spawn_daddy();
                }

            }


            if (howitzerWeapon_script.is_Shark_rocket_core_3_support_2 == true)
            {


                howitzerWeapon_script.Slow_debuff_shark_core_3_support_2_zone(this.gameObject);

            }


            Roguelike_character_event.Trigger(Roguelike_character_event_type.Attack_end);

           
        }

        base.OnDeath();

    }


    IEnumerator Spawn_jerico(float shoot_time)
    {
        float timer = 0;

        // Waits shoot_time seconds frame by frame before firing.
        while(timer <= shoot_time)
        {
            timer += Time.deltaTime;
            yield return null;
        }

        for (int i = 0; i < howitzerWeapon_script.extra_bomb_num; i++)
        {
            
            GameObject bullet = (GameObject)howitzerWeapon_script.extra_bomb_pooler.GetPooledGameObject();

            Howitzer_characters_projectile projectileScript = bullet.GetComponent<Howitzer_characters_projectile>(); 

            // Each bomb is sized by the attack range bonus and released at this object's position
            // as it is when that bomb spawns.
            bullet.transform.localScale = new Vector3(1f, 1f, 1f) * TopDown_custom_myCharacter.character_status_base.atk_range_bonus.Value; 

            bullet.transform.position = this.transform.position;

            projectileScript.arrivePos = CombatFomulas.Get_random_pos_nearby_transform(howitzerWeapon_script.extra_bomb_range, this.transform.position);

            // The damage zone spans half the weapon's AreaSize on each axis. Damage is 30 percent
            // of the rocket explosion damage, rounded, so 47 gives 14.
            projectileScript.damage_zone_radius = new Vector3(howitzerWeapon_script.AreaSize * 0.5f, howitzerWeapon_script.AreaSize * 0.5f, howitzerWeapon_script.AreaSize * 0.5f);

            bullet.GetComponent<DamageOnTouch>().DamageCaused = Mathf.RoundToInt(howitzerWeapon_script.rocket_explosion_damage * 0.3f);

            bullet.SetActive(true);

            // Area and movement start after activation, and bombs are spaced 0.1 seconds apart.
            projectileScript.Create_damage_area();
            projectileScript.Movement();


            yield return jericoWfs;
        }
    }
    IEnumerator Spawn_scWater()
    {
        // After 0.2 seconds, places sc_water_pool_amounts soul-code water pools at points from
        // Get_random_circle_point_position, passing 6 and this rocket's position.
        yield return scWaterWfs;

        for (int i = 0; i < SoulCodeManager.Instance.sc_water_pool_amounts; i++)
        {
            GameObject water_instance = (GameObject)SoulCodeManager.Instance.sc_water_pooler.GetPooledGameObject();

            Vector3 pos = CombatFomulas.Get_random_circle_point_position(6f, this.transform.position);

            water_instance.transform.position = pos;

            

           

            water_instance.SetActive(true);
        }
    }



    public void Flame_on()
    {
        // Soul-code flame zones are used only when the fire-rocket soul code is on and this is a
        // soul-code flame rocket; every other case uses the regular flame bottle zone.
        GameObject flame_basic = null;

        if (SoulCodeManager.Instance.is_fire_rocket == false)
        {
            flame_basic = howitzerWeapon_script.Spawn_flame_bottle_zone();
        }
        else
        {

            if (is_sc_flameRocket == true)
            {
                flame_basic = howitzerWeapon_script.Spawn_scflame_bottle_zone();

            }
            else
            {

                flame_basic = howitzerWeapon_script.Spawn_flame_bottle_zone();

            }
        }

        flame_basic.transform.position = this.transform.position;

        // The zone is positioned and given this projectile's owner before being activated.
        flame_basic.GetComponent<Damage_on_cooltime>().owner = _owner;

        flame_basic.SetActive(true);




    }
}
