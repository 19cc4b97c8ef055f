/*
 * Each frame after the base update, turns the weapon about the z axis toward the character's aim,
 * but only while the character's health is above zero. When a gamepad is in use under full
 * auto-aim, auto_aim_dir replaces the aim unless aiming_at_automode is set.
 */
using UnityEngine;

public class Custom_aimingWeapon : Custom_weapon
{
    protected override void Update()
    {
        base.Update();

        if (Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_myCharacter.instance._health.CurrentHealth > 0)
        {
            var Dir = Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_myCharacter.instance.myCurrentCustomMainWeaponAimScript.CurrentAimAbsolute;
            

            if (Infinity_mode_game_manager.instance != null && Input_device_checker.instance != null && Input_device_checker.instance.current_input == Input_type.GamePad 
                && Infinity_mode_game_manager.instance.auto_aim_mode == Auto_aim_mode.Full)
            {
                // This assumes the aim script's object carries a Weapon_input_changer.
                var weapon_input = Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_myCharacter.instance.myCurrentCustomMainWeaponAimScript.GetComponent<Weapon_input_changer>();
                if(!weapon_input.aiming_at_automode)
                {
                    Dir = weapon_input.auto_aim_dir;
                }
                else
                {
                    Dir = Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_myCharacter.instance.myCurrentCustomMainWeaponAimScript.CurrentAimAbsolute;
                }
            }

            var dir = Dir.normalized;
            // Atan2 gives the direction's angle in the XY plane, so an aim of (0,1) gives a 90°
            // turn about z. The clamp leaves the value as it is, because Atan2 already lies within
            // -180..180.
            var rotation = Quaternion.Euler((Mathf.Clamp((Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg), -180, 180)) * Vector3.forward);
            transform.rotation = rotation;

        }
    }

}
