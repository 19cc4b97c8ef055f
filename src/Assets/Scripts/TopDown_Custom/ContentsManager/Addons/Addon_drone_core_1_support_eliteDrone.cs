/*
 * Spawns and steers one elite drone. Set_Elite detaches it, prepares its normal weapon and missile
 * scripts, and starts Drone_moving_routine. Each movement cycle orbits a random point
 * distanceFromPlayer away from the player when more than three enemies are active, or heads for a
 * random enemy when one to three are active. FixedUpdate caps its speed at 3 within 12 units of
 * the player and at 10 beyond that. Setting_addon_values rescales missile counts, cooldowns and
 * homing damage from status bonuses, always starting from the initial_ values captured in Awake so
 * repeated calls don't compound. Level-ups add auto-fire, then item finding, then more homing
 * shots.
 */
using System.Collections;
using System.Collections.Generic;
using Dorsatra.Roguelike.TopDown_Custom;
using MoreMountains.Feedbacks;
using TwoDHomingMissiles;
using UnityEngine;



public class Addon_drone_core_1_support_eliteDrone : Addon_base
{
    public MMFeedbacks missileShotSoundFeedbacks;
    
    public float Elite_Shooting_Routine_time = 3;
    /// <summary>
    /// Each initial_ field is overwritten in Awake with the inspector value of its partner, and
    /// Setting_addon_values recomputes from these bases.
    /// </summary>
    private float initial_Elite_Shooting_Routine_time = 3;
    public float Elite_boss_moving_Routine_time = 2;
    private float initial_Elite_boss_moving_Routine_time = 2;
    public float movingOrder_time = 3;
    private float initial_movingOrder_time = 3;

    /// <summary>
    /// Radius of the orbit point around the player; FixedUpdate's speed threshold of 12 is a
    /// separate literal.
    /// </summary>
    public int distanceFromPlayer = 12;
    WaitForSeconds normalMissileTerm_wfs = new WaitForSeconds(0.2f);
    public int elite_normalMissile_damage = 50;
    public int elite_homingMissile_damage = 10;
    public int normalMissile_bullet_amounts = 5;
    private int initial_normalMissile_bullet_amounts = 5;
    public int homingMissile_bullet_shootingTime = 4;
    private int initial_homingMissile_bullet_shootingTime = 4;
    /// <summary>
    /// At level 4 this is added to both the base and the current homing shooting time.
    /// </summary>
    public int level_4_added_shootingTime = 4;
    WaitForSeconds settingWfs = new WaitForSeconds(0.3f);

    //생성하고자 하는 Elite Drone.
    public GameObject eliteDrone;

    //Elite Drone의 ai script
    private SpaceshipAI EliteAi;

    public Custom_weapon EliteNormalWeapon;
    public EliteDrone eliteDroneScript;
    private TwoDHomingMissiles.MissileLaunchScript missileScript;
    private Drop_item_finder finder;

    WaitForSeconds Elite_Shooting_Routine_wfs;
    WaitForSeconds bossMovingRoutine_wfs;
    WaitForSeconds movingOrderRoutine_wfs;

    /// <summary>
    /// Base for droneDamageBonus scaling, so the bonus is applied to the unscaled damage each time.
    /// </summary>
    int initialHomingMissileDamage;
    /// <summary>
    /// A single flag for this routine: only the first cycle waits the short settingWfs (0.3 s);
    /// every later cycle waits movingOrderRoutine_wfs.
    /// </summary>
    private bool settingDone = false;

    private void Awake()
    {
        initialHomingMissileDamage = elite_homingMissile_damage;
        
        initial_normalMissile_bullet_amounts = normalMissile_bullet_amounts;
        initial_homingMissile_bullet_shootingTime = homingMissile_bullet_shootingTime;
        initial_Elite_Shooting_Routine_time = Elite_Shooting_Routine_time;
        initial_Elite_boss_moving_Routine_time =Elite_boss_moving_Routine_time;
        initial_movingOrder_time = movingOrder_time;

        movingOrderRoutine_wfs = new WaitForSeconds(movingOrder_time);
        bossMovingRoutine_wfs = new WaitForSeconds(Elite_boss_moving_Routine_time);
        Elite_Shooting_Routine_wfs = new WaitForSeconds(Elite_Shooting_Routine_time);
    }
    
    
    public override void Setting_addon_values()
    {
        base.Setting_addon_values();

        // The float bonus is truncated by the int cast, for example 5 + (int)2.7 = 7.
        normalMissile_bullet_amounts = initial_normalMissile_bullet_amounts + (int)TopDown_custom_myCharacter.character_status_base.projectile_amounts_bonus.Value;

        homingMissile_bullet_shootingTime = initial_homingMissile_bullet_shootingTime + (int)TopDown_custom_myCharacter.character_status_base.projectile_amounts_bonus.Value;

        // Each cooldown is derived from its captured base through CombatFomulas, not from the
        // current value.
        Elite_Shooting_Routine_time =CombatFomulas.Get_Cooldown_time(initial_Elite_Shooting_Routine_time);
        Elite_boss_moving_Routine_time = CombatFomulas.Get_Cooldown_time(initial_Elite_boss_moving_Routine_time);
        movingOrder_time = CombatFomulas.Get_Cooldown_time(initial_movingOrder_time);

        // A WaitForSeconds keeps the duration it was built with, so the waits are rebuilt after
        // the times change.
        movingOrderRoutine_wfs = new WaitForSeconds(movingOrder_time);
        bossMovingRoutine_wfs = new WaitForSeconds(Elite_boss_moving_Routine_time);

        // eliteDroneScript can be null before Set_Elite runs; Set_Elite copies the shooting time
        // itself.
        if (eliteDroneScript != null)
        {
            eliteDroneScript.shootingTime = homingMissile_bullet_shootingTime;
        }
        // Example: base homing damage 10 with droneDamageBonus 1.5 gives 15.
        elite_homingMissile_damage = Mathf.RoundToInt(initialHomingMissileDamage * TopDown_custom_myCharacter.character_status_base.droneDamageBonus.Value);
        
        Elite_Shooting_Routine_wfs = new WaitForSeconds(Elite_Shooting_Routine_time);
    }

    void FixedUpdate()
    {
        // EliteAi is assigned in Set_Elite, so this depends on Set_Elite having run.
        if (addon_activated)
        {
            if (Vector3.Distance(eliteDrone.transform.position, TopDown_custom_myCharacter.instance.transform.position) < 12)
            {
                EliteAi.acceleration.maxSpeed = 3;
            }
            else
            {
                EliteAi.acceleration.maxSpeed = 10;
            }
        }
    }

    public override void Activate(TopDown_custom_myCharacter player)
    {
        base.Activate(player);
        
        Set_Elite();
    }

    public override void Deactive(TopDown_custom_myCharacter player)
    {
        base.Deactive(player);
    }
    public void Set_Elite()
    {
        // Unparented, the drone moves in world space apart from its owner.
        eliteDrone.transform.parent = null;
        EliteNormalWeapon.Initialization();
        EliteNormalWeapon.Custom_weapon_ObjectPooler = Addon_manager.instance.eliteDroneNormalBulletPooler;

        EliteAi = eliteDrone.GetComponent<SpaceshipAI>();
        eliteDroneScript = eliteDrone.GetComponent<EliteDrone>();
        missileScript = eliteDrone.GetComponent<TwoDHomingMissiles.MissileLaunchScript>();
        
        //missile 수량 세팅
        eliteDroneScript.shootingTime = homingMissile_bullet_shootingTime;
        // shootingTime is set first so the value is in place when SetMissileSystem runs.
        eliteDroneScript.SetMissileSystem();

        eliteDrone.gameObject.SetActive(true);
        // The loop ends once the drone is no longer active in the hierarchy.
        StartCoroutine(Drone_moving_routine(eliteDrone));
    }
    public IEnumerator Drone_moving_routine(GameObject drone)
    {
        SpaceshipAI ai_script = EliteAi;

        while (drone.activeInHierarchy)
        {
            Vector3 temp_value;

            //적 수가 3보다 많으면 드론이 플레이어 주변을 돈다.
            if (Infinity_mode_game_manager.instance.Active_enemies.Count > 3)
            {
                // A random angle from 0 to 359 places the orbit point on a circle around the
                // player.
                temp_value = CombatFomulas.Get_circle_position(
                    Random.Range(0, 360)
                    , distanceFromPlayer, TopDown_custom_myCharacter.instance.transform.position);

                ai_script.ChangeFlyingStyle(SpaceshipAI.MovingType.OrbitPosition,
                    TopDown_custom_myCharacter.instance._health.Model.transform.position);
                ai_script.orbitTarget = temp_value;
            }
            else if (Infinity_mode_game_manager.instance.Active_enemies.Count != 0 &&
                     Infinity_mode_game_manager.instance.Active_enemies.Count <= 3)
            {
                // With one to three enemies, the drone chases one of them at random, and the cycle
                // waits an extra bossMovingRoutine_wfs before the usual wait. With zero enemies,
                // no new order is given.
                ai_script.ChangeFlyingStyle(SpaceshipAI.MovingType.MoveToPosition,
                    Infinity_mode_game_manager.instance.Active_enemies[Random
                            .Range(0, (Infinity_mode_game_manager.instance.Active_enemies.Count))]
                        .character.transform.position);

                yield return bossMovingRoutine_wfs;
            }

            // Reached on every cycle, including after the chase wait.
            if (!settingDone)
            {
                settingDone = true;
                yield return settingWfs;
            }
            else
            {
                yield return movingOrderRoutine_wfs;
            }

        }
    }
    /// <summary>
    /// Fires normalMissile_bullet_amounts shots 0.2 s apart, then waits Elite_Shooting_Routine_wfs.
    /// With 5 shots and 3 s, a volley plus its pause takes about 4 s.
    /// </summary>
    public IEnumerator Elite_normal_Shot_routine(Custom_weapon normalWeapon)
    {
        // The loop stops when the addon is deactivated or the weapon object goes inactive.
        while (addon_activated && normalWeapon.gameObject.activeInHierarchy)
        {
            for (int i = 0; i < normalMissile_bullet_amounts; i++)
            {
                normalWeapon.SpawnProjectile(elite_normalMissile_damage, normalWeapon._projectileSpawnTransform.position,1,1,true);
                yield return normalMissileTerm_wfs;
            }
            // This wait is rebuilt in Setting_addon_values, so each volley picks up the latest
            // cooldown.
            yield return Elite_Shooting_Routine_wfs;
        }
    }

    public override void Activate_level_1_button()
    {
        base.Activate_level_1_button();
        Addon_manager.instance.addon_Drone_Core_1_Support_EliteDrone = this;
    }

    public override void Level_up_and_set_value(int level)
    {
        base.Level_up_and_set_value(level);

        // AutoFireStart uses missileScript, which is only assigned by Set_Elite, so this level
        // needs Activate to have run.
        if (addon_level == 2)
        {
            //추가공격 휴먼시즈, 미사일 발사
            missileScript.AutoFireStart();
        }
        
        else if (addon_level == 3)
        {
            //아이템 탐색 기능 추가.
            finder = eliteDrone.AddComponent<Drop_item_finder>();
        }
        else if (addon_level == 4)
        {
            //향상 스텟
            initial_homingMissile_bullet_shootingTime += level_4_added_shootingTime;
            // Raising the base as well keeps the bonus through later Setting_addon_values calls;
            // for example, base 4 + 4 = 8 plus the projectile bonus.
            homingMissile_bullet_shootingTime += level_4_added_shootingTime;
            eliteDroneScript.shootingTime = homingMissile_bullet_shootingTime;
        }
    }
}
