/*
 * Fires icicles from the shared icicle call weapon each time the player starts a skill. Activate
 * parents and initialises that weapon and subscribes Shoot_icicle to Delegate_skill_start. Below
 * level 2, a coroutine fires icicle_amounts icicles along the aim at a fixed spacing; from level
 * 2, a ring of them leaves in one frame. Level ups raise initial_amounts or, at level 3, add to
 * the freeze bonus shared through Addon_manager. Setting_addon_values derives icicle_amounts from
 * initial_amounts plus the call amount bonus.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Kryz.CharacterStats;
using Dorsatra.Roguelike.TopDown_Custom;
using MoreMountains.Tools;

#region Core support 2
public class Addon_ice_core_2_support : Addon_base
{
    public int icicle_damage = 50;
    public int icicle_amounts = 5;
    /// <summary>
    /// Awake copies the inspector count here before anything recalculates icicle_amounts.
    /// </summary>
    private int initial_amounts = 5;

    // 한틱당 쿨타임 고정
    private WaitForSeconds icicle_tick = new WaitForSeconds(0.27f);

    public int level_2_added_icicle_amounts = 1;
    public float icicle_core_2_support_ice_damage = 10;

    public int level_4_added_icicle_amounts = 3;

    /// <summary>
    /// Icicle_call reads this as the hit particle pool for its projectiles when they are enabled.
    /// </summary>
    public MMSimpleObjectPooler icicleHitPooler;

    private void Awake()
    {
        initial_amounts = icicle_amounts;
    }

    public override void Activate(TopDown_custom_myCharacter player)
    {
        base.Activate(player);

        // 얼음 콜 무기 세팅
        Addon_manager.instance.icicle_call_weapon.gameObject.transform.parent = player.transform;
        // This weapon has no shared on flag, so every Activate re-parents and re-initialises the
        // call weapon.
        Addon_manager.instance.icicle_call_weapon.Initialization();
        Addon_manager.instance.icicle_call_weapon.gameObject.SetActive(true);

        // This is paired with the removal in Deactive; each extra Activate would fire one more
        // burst per skill use.
        player.Delegate_skill_start += Shoot_icicle;
    }


    public void Shoot_icicle(TopDown_custom_myCharacter player)
    {
        if(is_level_2)
        {
            Shoot_icicle_nova();
        }
        else
        {
            StartCoroutine(Shoot_icicle_routine());
        }
    }


    public IEnumerator Shoot_icicle_routine()
    {
        for (int x = 0; x < icicle_amounts; x++)
        {
            Roguelike_character_event.Trigger(Roguelike_character_event_type.Icicle_attack_start);

            // 마우스 방향 따라서 발사 되게
            Vector3 dir = TopDown_custom_myCharacter.instance.myCurrentCustomMainWeaponAimScript.CurrentAimAbsolute;

            // Gamepad auto-aim overrides the aim only when an Infinity mode manager is present,
            // input is a gamepad, the aim component is not aiming_at_automode, and the mode is
            // Full.
            if (Infinity_mode_game_manager.instance != null)
            {
                if (Input_device_checker.instance.current_input == Input_type.GamePad)
                {
                    Weapon_input_changer game_pad_dir = TopDown_custom_myCharacter.instance.myCurrentCustomMainWeaponAimScript.GetComponent<Weapon_input_changer>();

                    if (Infinity_mode_game_manager.instance != null)
                    {
                        if (Input_device_checker.instance.current_input == Input_type.GamePad && !game_pad_dir.aiming_at_automode && Infinity_mode_game_manager.instance.auto_aim_mode == Auto_aim_mode.Full)
                        {
                            dir = game_pad_dir.auto_aim_dir;
                        }
                    }

                }
            }

            Vector3 dirNormal = dir.normalized;
            // The aim angle is in degrees about z, so aim (1, 1) gives 45.
            Quaternion weaponRotation = Quaternion.Euler(Mathf.Clamp(Mathf.Atan2(dirNormal.y, dirNormal.x) * Mathf.Rad2Deg, -180, 180) * Vector3.forward);
            Addon_manager.instance.icicle_call_weapon.gameObject.transform.rotation = weaponRotation;

            Addon_manager.instance.icicle_call_weapon.SpawnProjectile(icicle_damage, Addon_manager.instance.icicle_physical_weapon._projectileSpawnTransform.position, 1, 1, true);


            // The spacing is the fixed 0.27 second wait in icicle_tick and is not run through the
            // cooldown formula, so cooldown stats do not change it.
            yield return icicle_tick;
        }
    }

    public void Shoot_icicle_nova()
    {        
        Addon_manager.instance.icicle_call_weapon.transform.rotation = Quaternion.Euler(0, 0, Random.Range(0, 90));
        // With 6 icicles, each after the first turns the weapon 60 more degrees from a random 0 to
        // 89 start, so the ring covers the whole circle. With 0 icicles nothing fires, but the
        // spin animation still plays.
        for (int x = 0; x < icicle_amounts; x++)
        {
            Roguelike_character_event.Trigger(Roguelike_character_event_type.Icicle_attack_start);

            float angle_;

            if(x == 0)
            {
                angle_ = 0;
            }
            else
            {
                angle_ = (360f) / icicle_amounts;
                Addon_manager.instance.icicle_call_weapon.transform.Rotate(new Vector3(0, 0, angle_));
            }

            Addon_manager.instance.icicle_call_weapon.SpawnProjectile(icicle_damage, Addon_manager.instance.icicle_physical_weapon.transform.position, 1, 1, true);
        }

        TopDown_custom_myCharacter.instance.SpinAttackingAnimationOn_(0.5f);
    }

    public override void Deactive(TopDown_custom_myCharacter player)
    {
        base.Deactive(player);
        player.Delegate_skill_start -= Shoot_icicle;

    }

    public override void Level_up_and_set_value(int level)
    {
        base.Level_up_and_set_value(level);

        if (addon_level == 2)
        {
            initial_amounts += level_2_added_icicle_amounts;
        }
        else if (addon_level == 3)
        {
            Addon_manager.instance.ice_freeze_damage_on = true;
            // This percentage is a running total on Addon_manager that Addon_ice_loop also adds
            // to, so the two bonuses stack.
            Addon_manager.instance.ice_freeze_added_final_percentage += icicle_core_2_support_ice_damage;

        }
        else if(addon_level == 4)
        {
            initial_amounts += level_4_added_icicle_amounts;
        }

        Setting_addon_values();

    }


    public override void Setting_addon_values()
    {
        base.Setting_addon_values();

        // call_amounts_bonus is truncated to int, so a base of 6 plus a bonus of 1.5 gives 7.
        int projectile_amounts = initial_amounts + (int)TopDown_custom_myCharacter.character_status_base.call_amounts_bonus.Value;
        icicle_amounts = projectile_amounts;

    }

    public override void Activate_level_1_button()
    {
        base.Activate_level_1_button();

        Addon_manager.instance.addon_ice_core_2_support = this;

    }

}
#endregion
