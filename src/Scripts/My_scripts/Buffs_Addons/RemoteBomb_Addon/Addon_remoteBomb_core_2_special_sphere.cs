/*
 * Fires bursts of special sphere remote bombs every few attacks through the shared remote bomb
 * weapon. Activate enables that weapon and hooks Shoot onto the character's attack-start delegate;
 * Shoot counts attacks and starts Shoot_routine, which throws one bomb per throw tick toward a
 * random ring point or, from level 2, toward a nearby target. Damage has a stored base here, so
 * Setting_addon_values rebuilds damage, tick waits and bomb count from bases plus global bonuses.
 * Level_up_and_set_value edits only bases and then calls it.
 */
using Dorsatra.Roguelike.TopDown_Custom;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Addon_remoteBomb_core_2_special_sphere : Addon_base
{
    #region 성능관련 변수
    /// <summary>
    /// Base damage captured in Awake. The calamity soul code bonus is added here, and
    /// Setting_addon_values copies the result into special_remote_bomb_damage.
    /// </summary>
    public int initial_special_remote_bomb_damage;
    /// <summary>
    /// Live damage per bomb, overwritten from the base each time Setting_addon_values runs, so
    /// values written directly here last only until that call.
    /// </summary>
    public int special_remote_bomb_damage = 50;
    public int special_remoteBomb_spawn_amounts = 3;
    /// <summary>
    /// Base bomb count captured in Awake; level 4 raises it and Setting_addon_values adds the
    /// projectile bonus on top.
    /// </summary>
    private int initial_amounts;

    // 시간 관련 변수
    public float throwTick = 0.2f;
    WaitForSeconds special_remoteBomb_throw_tick;
    public float routineTick = 3f;
    WaitForSeconds special_remoteBomb_routine_tick;
    /// <summary>
    /// Number of attack starts per burst: with 6, attacks one to five only raise count and the
    /// sixth starts Shoot_routine.
    /// </summary>
    public int shootCount = 6;
    private int count;
    #endregion
    #region 강화 관련 변수
    public float min_distance = 6f;
    public float max_distance = 14f;
    public int level_3_added_damage = 5;
    public int level_4_normal_sphere_add_amounts = 3;
    #endregion
    /// <summary>
    /// Flight time written onto each bomb's Custom_howitzer_projectile, only while is_level_2 is
    /// set.
    /// </summary>
    public float reach_time;

   
    protected override void OnEnable()
    {
        base.OnEnable();
      
    }
    /// <summary>
    /// Captures damage and count bases before any recompute, and builds the first waits so an early
    /// burst still has delays.
    /// </summary>
    private void Awake()
    {
        initial_special_remote_bomb_damage = special_remote_bomb_damage;
        initial_amounts = special_remoteBomb_spawn_amounts;
        special_remoteBomb_throw_tick = new WaitForSeconds(throwTick);
        special_remoteBomb_routine_tick = new WaitForSeconds(routineTick);
    }
    public override void Activate(TopDown_custom_myCharacter player)
    {
        base.Activate(player);
        // The shared weapon is initialised, parented to the player and enabled only if it is not
        // already active in the hierarchy.
        if (!Addon_manager.instance.remote_bomb_weapon.gameObject.activeInHierarchy)
        {
            Addon_manager.instance.remote_bomb_weapon.Initialization();
            Addon_manager.instance.remote_bomb_weapon.transform.parent = player.transform;
            Addon_manager.instance.remote_bomb_weapon.gameObject.SetActive(true);
        }

        // The soul code bonus goes into the base, so it reaches special_remote_bomb_damage only
        // when Setting_addon_values next runs.
        if(SoulCodeManager.Instance.is_sae_calamity_on)
        {
            initial_special_remote_bomb_damage += SoulCodeManager.Instance.calamityBombSoulcode_addedDamage;
        }

        // Subscribes on the singleton character while Deactive unsubscribes from the passed
        // player, so the removal matches only when both are the same object.
        TopDown_custom_myCharacter.instance.Delegate_attack_start += new TopDown_custom_myCharacter.delegate_attack_start(Shoot);
    }
    public override void Deactive(TopDown_custom_myCharacter player)
    {
        base.Deactive(player);
        player.Delegate_attack_start -= new TopDown_custom_myCharacter.delegate_attack_start(Shoot);
    }
    public void Shoot(TopDown_custom_myCharacter player)
    {
        count++;
        if (count >= shootCount)
        {
            StartCoroutine(Shoot_routine());
            // The counter resets after the burst starts, so the next burst needs another full
            // shootCount attack starts.
            count = 0;
        }
    }
    /// <summary>
    /// Scatters sphere bombs at random points within 12 units of the character, one per throw tick.
    /// </summary>
    public IEnumerator ShootSphereToCharacterAround()
    {
       
        for (int x = 0; x < special_remoteBomb_spawn_amounts; x++)
        {
            Vector3 get_rand_pos = CombatFomulas.Get_random_pos_nearby_transform(12, TopDown_custom_myCharacter.instance.transform.position);

            Addon_manager.instance.remote_bomb_weapon.arrive_pos = get_rand_pos;
            Addon_manager.instance.remote_bomb_weapon.Spawn_Special_sphere_remoteBomb(special_remote_bomb_damage, TopDown_custom_myCharacter.instance.transform.position, 1, 1, true);
            yield return special_remoteBomb_throw_tick;
        }
        yield break;
    }
    public IEnumerator ShootSphereToTarget()
    {
        int continue_shooting = 0;

        for (int x = 0; x < special_remoteBomb_spawn_amounts; x++)
        {
            // Scatter grows with each shot. With spread_bonus 0.25, shot 4 may land up to 1 unit
            // off on both x and y.
            float rotZ = continue_shooting * TopDown_custom_myCharacter.character_status_base.spread_bonus.Value;

            Vector3 rot_vec = Input.mousePosition;
            if (Input_device_checker.instance.current_input == Input_type.GamePad)
            {
                if (Infinity_mode_game_manager.instance != null)
                {
                    // Under full auto-aim, auto_aim_dir is used unless the weapon is aiming in
                    // auto mode. The integer Random.Range puts the point 8 to 11 units from the
                    // character.
                    if (Infinity_mode_game_manager.instance.auto_aim_mode == Auto_aim_mode.Full && Input_device_checker.instance.current_input == Input_type.GamePad)
                    {
                        Weapon_input_changer weapon_Input_Changer = TopDown_custom_myCharacter.instance.myCurrentCustomMainWeapon.GetComponent<Weapon_input_changer>();
                        if (!weapon_Input_Changer.aiming_at_automode)
                            rot_vec = TopDown_custom_myCharacter.instance.transform.position + weapon_Input_Changer.auto_aim_dir * UnityEngine.Random.Range(8, 12);
                        else
                            rot_vec = TopDown_custom_myCharacter.instance.transform.position + TopDown_custom_myCharacter.instance.myCurrentCustomMainWeaponAimScript.CurrentAimAbsolute * UnityEngine.Random.Range(8, 12);
                    }
                    else
                    {
                        rot_vec = TopDown_custom_myCharacter.instance.transform.position + TopDown_custom_myCharacter.instance.myCurrentCustomMainWeaponAimScript.CurrentAimAbsolute * UnityEngine.Random.Range(8, 12);
                    }
                }
                else
                {
                    rot_vec = TopDown_custom_myCharacter.instance.transform.position + TopDown_custom_myCharacter.instance.myCurrentCustomMainWeaponAimScript.CurrentAimAbsolute * UnityEngine.Random.Range(8, 12);
                }
            }
            else
            {
                // Mouse aim: the screen position is converted to world space through the
                // character's main camera.
                rot_vec = TopDown_custom_myCharacter.instance.main_camera.ScreenToWorldPoint(rot_vec);
            }

            // Z is forced to 0 so the landing point stays on the 2D plane.
            rot_vec = new Vector3(rot_vec.x + UnityEngine.Random.Range(-rotZ, rotZ), rot_vec.y + UnityEngine.Random.Range(-rotZ, rotZ), 0);

            Addon_manager.instance.remote_bomb_weapon.arrive_pos = rot_vec;
            Addon_manager.instance.remote_bomb_weapon.Spawn_Special_sphere_remoteBomb(special_remote_bomb_damage, TopDown_custom_myCharacter.instance.transform.position, 1, 1, true);
            continue_shooting++;
            yield return special_remoteBomb_throw_tick;
        }
        yield break;
    }
    /// <summary>
    /// Spawns special_remoteBomb_spawn_amounts sphere bombs one throw tick apart, each from the
    /// character's current position.
    /// </summary>
    public IEnumerator Shoot_routine()
    {
        for (int x = 0; x < special_remoteBomb_spawn_amounts; x++)
        {

            GameObject bomb;
            if (!is_level_2)
            {
                // Below level 2, the landing point is random, between min_distance and
                // max_distance from the character.
                Vector3 get_rand_pos = CombatFomulas.Get_random_circle_pos_min_max_nearby_transform(min_distance,max_distance,TopDown_custom_myCharacter.instance.transform.position);
                Addon_manager.instance.remote_bomb_weapon.arrive_pos = get_rand_pos;
            }
            else
            {
                // At level 2, the target the character picks is used; when there is none, it falls
                // back to the random ring.
                MoreMountains.TopDownEngine.Character target = TopDown_custom_myCharacter.instance.current_random_nearest_target_character();
                Vector3 get_rand_pos = Vector3.zero;
                if (target != null)
                    get_rand_pos = target.transform.position;
                else
                    get_rand_pos = CombatFomulas.Get_random_circle_pos_min_max_nearby_transform(min_distance, max_distance, TopDown_custom_myCharacter.instance.transform.position);
                // The shared weapon's arrive_pos is also written by the cube addon, so it is set
                // right before the spawn call with no yield in between.
                Addon_manager.instance.remote_bomb_weapon.arrive_pos = get_rand_pos;
            }
            bomb = Addon_manager.instance.remote_bomb_weapon.Spawn_Special_sphere_remoteBomb(special_remote_bomb_damage, TopDown_custom_myCharacter.instance.transform.position, 1, 1, true);
            if (is_level_2)
                bomb.GetComponent<Custom_howitzer_projectile>().reach_time = reach_time;
            yield return special_remoteBomb_throw_tick;
        }
        yield break;
    }

    public override void Setting_addon_values()
    {
        base.Setting_addon_values();
        // Waits are rebuilt from the unscaled base ticks, so repeated calls never compound the
        // scaling.
        float delta_throwTick = CombatFomulas.Get_Cooldown_time(throwTick);
        special_remoteBomb_throw_tick = new WaitForSeconds(delta_throwTick);
        
        float delta_routineTick = CombatFomulas.Get_Cooldown_time(routineTick);
        special_remoteBomb_routine_tick = new WaitForSeconds(delta_routineTick);

        // Base plus truncated projectile bonus: base 3 with bonus 2.9 gives 5.
        int delta_special_remote_bomb_amounts = initial_amounts + (int)TopDown_custom_myCharacter.character_status_base.projectile_amounts_bonus.Value;
        special_remoteBomb_spawn_amounts = delta_special_remote_bomb_amounts;

        // Restores live damage from the base, picking up any soul code bonus that Activate added.
        special_remote_bomb_damage = initial_special_remote_bomb_damage;
    }

    public override void Level_up_and_set_value(int level)
    {
        base.Level_up_and_set_value(level);
        if (addon_level == 3) //강화 3단계
        {
            // Level 3 raises disaster_damage on the global Status_effect_manager, not this addon's
            // bomb damage.
            Status_effect_manager.instance.disaster_damage += level_3_added_damage;
        }
        else if (addon_level == 4) //강화 4단계
        {
            // Level 4 raises the base count; the call below makes it live: 3 + 3 = 6 before
            // bonuses.
            initial_amounts += level_4_normal_sphere_add_amounts;
        }
        Setting_addon_values();
    }

    public override void Activate_level_1_button()
    {
        base.Activate_level_1_button();
        // Stores this instance on Addon_manager under addon_RemoteBomb_Core_2_Special_sphere.
        Addon_manager.instance.addon_RemoteBomb_Core_2_Special_sphere = this;
    }
}
