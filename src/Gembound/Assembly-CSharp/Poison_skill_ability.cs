/*
 * Skill ability that fires the blind-shot volley set up by the addon stored as
 * addon_poison_skill_1. It turns that addon's weapon toward the current aim direction, or toward
 * the gamepad auto-aim direction under full auto aim in infinity mode, then spawns one projectile
 * per shot in the count. At level 3 each dart is made poisonous.
 */
using UnityEngine;
using Dorsatra.Roguelike.TopDown_Custom;
using DarkTonic.MasterAudio;
public class Poison_skill_ability : Skill_ability
{
    // skill start = shoot blindshot
    protected override void Skill_start()
    {
        base.Skill_start();

        ShootBlindShot();

    }

    public void ShootBlindShot()
    {
        MasterAudio.PlaySoundAndForget("Dart_shoot");
        Vector3 dir = TopDown_custom_myCharacter.instance.myCurrentCustomMainWeaponAimScript.CurrentAimAbsolute;

        if (Infinity_mode_game_manager.instance != null && Input_device_checker.instance.current_input == Input_type.GamePad)
        {
            Weapon_input_changer weapon_Input_Changer = TopDown_custom_myCharacter.instance.myCurrentCustomMainWeaponAimScript.GetComponent<Weapon_input_changer>();

            // The auto-aim direction replaces the aim only when the weapon isn't already aiming in
            // auto mode and auto aim is set to Full.
            if (Infinity_mode_game_manager.instance != null && Input_device_checker.instance.current_input == Input_type.GamePad && !weapon_Input_Changer.aiming_at_automode && Infinity_mode_game_manager.instance.auto_aim_mode == Auto_aim_mode.Full)
            {
                dir = weapon_Input_Changer.auto_aim_dir;
            }
        }


        // Example: aiming along (0, 1) gives an angle of 90, so the weapon is turned 90 degrees
        // about Z.
        Vector3 normalizedDir = dir.normalized;
        // 벡터의 각도 구하기 (라디안 > 각도 단위)
        var angle = 57.29578f * Mathf.Atan2(normalizedDir.y, normalizedDir.x);

        // -180 ~ 180
        Quaternion rotation = Quaternion.Euler(Mathf.Clamp(angle, -180, 180) * Vector3.forward);
        Addon_manager.instance.addon_poison_skill_1.blindShotWeapon.gameObject.transform.rotation = rotation;

        for (int i = 0; i < Addon_manager.instance.addon_poison_skill_1.blindShotAmounts; i++)
        {
            Roguelike_character_event.Trigger(Roguelike_character_event_type.PoisonDartShoot);
            // Passes index i and the full count to SpawnProjectile; the event is raised once for
            // each dart spawned.
            GameObject go = Addon_manager.instance.addon_poison_skill_1.blindShotWeapon.SpawnProjectile(TopDown_custom_myCharacter.instance._health.Model.transform.position, i, Addon_manager.instance.addon_poison_skill_1.blindShotAmounts);
            if (Addon_manager.instance.addon_poison_skill_1.is_level_3)
            {
                TopDown_Custom_DamageOnTouch dot = go.GetComponent<TopDown_Custom_DamageOnTouch>();
                dot.is_poison = true;
                dot.poison_added_num = 2;
            }

        }
    }

   

}
