/*
 * Counts the player's main attacks and, on every maxShootCount-th one, fires a burst from the
 * shared icicle weapon held by Addon_manager. Activate attaches that weapon and subscribes Shoot
 * to Delegate_attack_start. Below level 2, Shoot_routine fires one icicle per wait along the
 * current aim. From level 2, Shoot_icicle_tornado fires a whole ring in one frame. Level ups raise
 * initial_amounts, and Setting_addon_values then derives icicle_amounts and the waits from the
 * base values instead of accumulating them.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Kryz.CharacterStats;
using DarkTonic.MasterAudio;
using Dorsatra.Roguelike.TopDown_Custom;
using MoreMountains.Tools;

public class Addon_ice_core_1_support : Addon_base
{
    public int icicle_amounts = 5;
    private int initial_amounts = 5;

    public int maxShootCount = 8; // 이만큼 공격해야 얼음 파편 발사
    private int currentShootCount = 0;

    public float icicle_term_tick = 0.33f;
    private WaitForSeconds icicle_term_wfs;

    public int icicle_damage;

    public MMSimpleObjectPooler icicleHitPooler;

    public int level_2_added_icicle_amounts = 1;
    private WaitForSeconds icicle_level_2_icicle_tornado_wfs = new WaitForSeconds(0.007f);
    public float icicle_tornado_tick = 0.01f;

    private StatModifier icicle_core_1_support_battery_chargeSpeed_modifier;
    public float icicle_core_1_support_battery_chargeSpeed_percentage = 20;

    public int level_4_added_icicle_amounts = 3;

    private void Awake()
    {
        // 틱 쿨타임 계산 wfs
        icicle_term_wfs = new WaitForSeconds(icicle_term_tick);
        icicle_level_2_icicle_tornado_wfs = new WaitForSeconds(icicle_tornado_tick);


        // This must run before Setting_addon_values first overwrites icicle_amounts, or the
        // projectile bonus would be counted into the base count.
        initial_amounts = icicle_amounts;
    }

    #region Level_1

    public override void Activate(TopDown_custom_myCharacter player)
    {
        base.Activate(player);

        // 빙결 효과 SAP 획득 시 오브젝트풀 변경
        if (SoulCodeManager.Instance.is_sap_icicle_on)
        {
            // With the soul code icicle flag on, the weapon takes projectiles from iceSpearPooler
            // instead of its own pool, and Shoot_routine switches the damage to match.
            Addon_manager.instance.icicle_physical_weapon.Custom_weapon_ObjectPooler = SoulCodeManager.Instance.iceSpearPooler;
        }

        // 얼음 창 무기 세팅
        if (Addon_manager.instance.icicle_weapon_on == false)
        {
            // icicle_weapon_on is a flag shared through Addon_manager, so the weapon is parented,
            // initialised and shown only by an Activate that finds it false.
            Addon_manager.instance.icicle_physical_weapon.gameObject.transform.parent = player.transform;
            Addon_manager.instance.icicle_physical_weapon.Initialization();
            Addon_manager.instance.icicle_physical_weapon.gameObject.SetActive(true);
            Addon_manager.instance.icicle_weapon_on = true;
        }



        // Each Activate adds one subscription and each Deactive removes one, so the calls must
        // stay paired or every attack would be counted more than once.
        player.Delegate_attack_start += Shoot;
    }

    public override void Deactive(TopDown_custom_myCharacter player)
    {
        base.Deactive(player);

        player.Delegate_attack_start -= Shoot;

        Addon_manager.instance.icicle_physical_weapon.gameObject.SetActive(false);
    }


    public void Shoot(TopDown_custom_myCharacter player)
    {
        // With maxShootCount 8, attacks 1 to 7 only count, and the 8th fires and resets the
        // counter to 0, so bursts land on attacks 8, 16, 24 and so on.
        currentShootCount++;

        if(currentShootCount >= maxShootCount)
        {
            if (is_level_2)
            {
                // 얼음 소용돌이
                TopDown_custom_myCharacter.instance.SpinAttackingAnimationOn(0.5f);

                StartCoroutine(Shoot_icicle_tornado());
            }
            else
            {
                StartCoroutine(Shoot_routine());
            }

            currentShootCount = 0;
        }

        
    }

    public IEnumerator Shoot_routine()
    {
        for (int x = 0; x < icicle_amounts; x++)
        {
            // 효과음
            if(x < 2)
            {
                MasterAudio.PlaySoundAndForget("AIC_icicleShoot");
            }
            

            Roguelike_character_event.Trigger(Roguelike_character_event_type.Icicle_attack_start);

            // 마우스 방향 따라서 발사 되게
            Vector3 dir = TopDown_custom_myCharacter.instance.myCurrentCustomMainWeaponAimScript.CurrentAimAbsolute;


            // The aim defaults to CurrentAimAbsolute. The gamepad auto-aim direction replaces it
            // only when an Infinity mode manager exists, input is a gamepad, the aim component is
            // not aiming_at_automode, and auto_aim_mode is Full.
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
            // Atan2 gives the angle about z in degrees, already within -180 to 180: aim (0, 1)
            // gives 90 and (-1, 0) gives 180. The weapon turns before each icicle, so later
            // icicles follow the aim as it moves.
            Quaternion weaponRotation = Quaternion.Euler(Mathf.Clamp(Mathf.Atan2(dirNormal.y, dirNormal.x) * Mathf.Rad2Deg, -180, 180) * Vector3.forward);
            Addon_manager.instance.icicle_physical_weapon.gameObject.transform.rotation = weaponRotation;

            int finalDamage = icicle_damage;
            if (SoulCodeManager.Instance.is_sap_icicle_on)
            {
                finalDamage = SoulCodeManager.Instance.iceSpearDamage;
            }

            Addon_manager.instance.icicle_physical_weapon.SpawnProjectile(finalDamage, Addon_manager.instance.icicle_physical_weapon._projectileSpawnTransform.position, 1, 1, true);

            yield return icicle_term_wfs;
        }
    }

    public IEnumerator Shoot_icicle_tornado()
    {
        // Random.Range with ints excludes its upper bound, so the ring starts at a random 0 to 89
        // degrees.
        Addon_manager.instance.icicle_physical_weapon.transform.rotation = Quaternion.Euler(0, 0, Random.Range(0, 90));
        for (int x = 0; x < icicle_amounts; x++)
        {
            // 효과음
            if (x < 2)
            {
                MasterAudio.PlaySoundAndForget("AIC_icicleShoot");
            }


            Roguelike_character_event.Trigger(Roguelike_character_event_type.Icicle_attack_start);

            float angle_;

            // Every icicle after the first turns the weapon a further 360/icicle_amounts degrees.
            // With 5 icicles they leave at the start angle, then +72, +144, +216 and +288. The
            // division runs only from x = 1 on.
            if(x == 0)
            {
                angle_ = 0;
            }
            else
            {
                angle_ = (360f) / icicle_amounts;
                Addon_manager.instance.icicle_physical_weapon.transform.Rotate(new Vector3(0, 0, angle_));
            }

            Addon_manager.instance.icicle_physical_weapon.SpawnProjectile(icicle_damage, Addon_manager.instance.icicle_physical_weapon.transform.position, 1, 1, true);
        }

        yield return null;
    }

    public override void Setting_addon_values()
    {
        base.Setting_addon_values();

        float skillBasedOnTime = CombatFomulas.Get_Cooldown_time(icicle_term_tick);
        icicle_term_wfs = new WaitForSeconds(skillBasedOnTime);

        float skillBasedOnTime_ = CombatFomulas.Get_Cooldown_time(icicle_tornado_tick);
        icicle_level_2_icicle_tornado_wfs = new WaitForSeconds(skillBasedOnTime_);

        // The bonus is truncated to int, so a base of 5 plus a bonus of 2.7 gives 7. Starting from
        // initial_amounts keeps repeated calls from stacking the bonus.
        int projectile_amounts = initial_amounts + (int)TopDown_custom_myCharacter.character_status_base.projectile_amounts_bonus.Value;
        icicle_amounts = projectile_amounts;

    }

    public override void Level_up_and_set_value(int level)
    {
        base.Level_up_and_set_value(level);

        // The branches read addon_level after the base call. Taken in order, a base of 5 becomes 6
        // at level 2, stays 6 at level 3 and becomes 9 at level 4.
        if(addon_level == 2)
        {
            initial_amounts += level_2_added_icicle_amounts;
        }
        else if(addon_level == 3)
        {
            icicle_core_1_support_battery_chargeSpeed_modifier = CombatFomulas.Add_reload_time_down(icicle_core_1_support_battery_chargeSpeed_percentage);
        }
        else if(addon_level == 4)
        {
            initial_amounts += level_4_added_icicle_amounts;
        }

        Setting_addon_values();
    }

    public override void Activate_level_1_button()
    {
        base.Activate_level_1_button();

        // Icicle_physical reads this registration to pick icicleHitPooler as the hit particle pool
        // for icicle hits.
        Addon_manager.instance.addon_ice_core_1_support = this;

    }

    #endregion
}
