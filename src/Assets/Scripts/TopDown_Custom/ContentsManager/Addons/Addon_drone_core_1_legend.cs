/*
 * Makes the copy drones held by the copy-drone addon mirror the player's current main weapon type.
 * On activation, Setting_copyWeapon reads the player's weapon type and, where it reads a damage
 * value, sets copy damage to copyDamagePercentage percent of the main weapon's matching damage. It
 * then enables the matching copy weapon on every drone in allCopyDrones. It needs
 * Addon_manager.instance.addon_Drone_Core_1_CopyDrone to be set already, which the copy-drone
 * addon does in its own Activate_level_1_button. The WaitForSeconds fields are built once in
 * Awake, so changing the term fields later does not change those waits.
 */
using Dorsatra.Roguelike.TopDown_Custom;
using DamageNumbersPro;
using UnityEngine;

public class Addon_drone_core_1_legend : Addon_base
{
    //드론이 플레이어의 현재 무기 공격을 복제합니다.

    public float copyDamagePercentage;

    public int copyBulletPerShot = 2;
    public float copyBulletShootTerm = 1.5f;
    public WaitForSeconds copyBulletWfs;

    public Weapon_howitzer_new howitzer_weapon_script;
    public int copyRocketShotNum = 6;
    public float copyRocketShootTerm = .08f;
    
    public int copyRocketDamage;
    public float copyRocketShootRoutineTerm = 2.5f;

    public WaitForSeconds copyRocketShootTermWfs;
    public WaitForSeconds copyRocketShootRoutineWfs;
    
    public int copy_whirlwind_damage;
    public int copy_laser_damage;
    public int copy_turret_damage;
    
    private void Awake()
    {
        copyBulletWfs = new WaitForSeconds(copyBulletShootTerm);
        copyRocketShootTermWfs = new WaitForSeconds(copyRocketShootTerm);
        copyRocketShootRoutineWfs = new WaitForSeconds(copyRocketShootRoutineTerm);
    }

    public override void Setting_addon_values()
    {
        base.Setting_addon_values();
    }

    public override void Activate(TopDown_custom_myCharacter player)
    {
        base.Activate(player);

        Setting_copyWeapon();
    }

    public void Setting_copyWeapon()
    {
        // The weapon types are checked one by one; a type matching no branch leaves the drones
        // unchanged.
        if (TopDown_custom_myCharacter.instance.player_weapon_type == Player_weapon_type.Guntlet)
        {
            for (int i = 0; i < Addon_manager.instance.addon_Drone_Core_1_CopyDrone.allCopyDrones.Count; i++)
            {
                for (int x = 0; x < Addon_manager.instance.addon_Drone_Core_1_CopyDrone.allCopyDrones[i].copyGuns.Length; x++)
                {
                    // Gauntlet copies compute no damage here; each drone's copy guns are
                    // initialized before their objects are switched on.
                    Addon_manager.instance.addon_Drone_Core_1_CopyDrone.allCopyDrones[i].copyGuns[x].Initialization();
                    Addon_manager.instance.addon_Drone_Core_1_CopyDrone.allCopyDrones[i].copyGuns[x].gameObject
                        .SetActive(true);
                }
            }
            
        }
        else if (TopDown_custom_myCharacter.instance.player_weapon_type == Player_weapon_type.RocketLauncher)
        {
            // The main weapon is treated as a howitzer so its explosion damage can be read.
            howitzer_weapon_script =
                TopDown_custom_myCharacter.instance.myCurrentCustomMainWeapon as Weapon_howitzer_new;
            // Example: rocket_explosion_damage 120 with copyDamagePercentage 50 gives
            // RoundToInt(120 * 50 * 0.01) = 60.
            copyRocketDamage =
                Mathf.RoundToInt(howitzer_weapon_script.rocket_explosion_damage * copyDamagePercentage * 0.01f);

            for (int i = 0; i < Addon_manager.instance.addon_Drone_Core_1_CopyDrone.allCopyDrones.Count; i++)
            {
                Addon_manager.instance.addon_Drone_Core_1_CopyDrone.allCopyDrones[i].copyRocketLauncher.Initialization();
                Addon_manager.instance.addon_Drone_Core_1_CopyDrone.allCopyDrones[i].copyRocketLauncher.gameObject
                    .SetActive(true);
            }
            
            
        }
        else if (TopDown_custom_myCharacter.instance.player_weapon_type == Player_weapon_type.Whirlwind)
        {
            Weapon_whirlWind whirlwind =
                TopDown_custom_myCharacter.instance.myCurrentCustomMainWeapon as Weapon_whirlWind;

            // Example: whirlwind damage 75 at 50 percent gives 37.5, which Mathf.RoundToInt rounds
            // to the even value 38.
            copy_whirlwind_damage = Mathf.RoundToInt(whirlwind._whirlwind_damage.Value * 0.01f * copyDamagePercentage);
            
            for (int i = 0; i < Addon_manager.instance.addon_Drone_Core_1_CopyDrone.allCopyDrones.Count; i++)
            {
                // The copy whirlwind takes its damage through Damage_on_cooltime, and the drone's
                // normal model is swapped for the helicopter model.
                Addon_manager.instance.addon_Drone_Core_1_CopyDrone.allCopyDrones[i].copyWhirlwind.SetActive(true);
                Addon_manager.instance.addon_Drone_Core_1_CopyDrone.allCopyDrones[i].copyWhirlwind.GetComponent<Damage_on_cooltime>().DamageCaused = copy_whirlwind_damage;
                Addon_manager.instance.addon_Drone_Core_1_CopyDrone.allCopyDrones[i].originModel.SetActive(false);
                Addon_manager.instance.addon_Drone_Core_1_CopyDrone.allCopyDrones[i].helicopter_model.SetActive(true);
            }
            
            // This detaches every dagger and wingman from its parent and starts its moving
            // routine, so whirlwind copies fly toward enemies or orbit the player instead of
            // staying at their spawn points.
            Addon_manager.instance.addon_Drone_Core_1_CopyDrone.SetWhirlwindCopyWeapon();
        }
        else if (TopDown_custom_myCharacter.instance.player_weapon_type == Player_weapon_type.Laser)
        {
            Weapon_laser laser_weapon = TopDown_custom_myCharacter.instance.myCurrentCustomMainWeapon as Weapon_laser;
            // The laser copy damage is written straight into each drone's
            // LaserScript.customDamage.
            copy_laser_damage = Mathf.RoundToInt(laser_weapon.laserDamage*0.01f*copyDamagePercentage);
            for (int i = 0; i < Addon_manager.instance.addon_Drone_Core_1_CopyDrone.allCopyDrones.Count; i++)
            {
                Addon_manager.instance.addon_Drone_Core_1_CopyDrone.allCopyDrones[i].laserCustomWeapon
                    .gameObject.SetActive(true);
                Addon_manager.instance.addon_Drone_Core_1_CopyDrone.allCopyDrones[i].laserCustomWeapon.LaserScript
                    .customDamage = copy_laser_damage;
            }

            
        }
        else if (TopDown_custom_myCharacter.instance.player_weapon_type == Player_weapon_type.Hammer)
        {
            Weapon_hammer hammer =
                TopDown_custom_myCharacter.instance.myCurrentCustomMainWeapon as Weapon_hammer;
            // Turret copy damage is stored on this addon, and the hammer's
            // Set_copy_drone_turret_action is called before the drones' turret copies are enabled.
            copy_turret_damage = Mathf.RoundToInt(hammer.turret_physical_spike_projectile_damage*0.01f*copyDamagePercentage);
            hammer.Set_copy_drone_turret_action();

            for (int i = 0; i < Addon_manager.instance.addon_Drone_Core_1_CopyDrone.allCopyDrones.Count; i++)
            {
                Addon_manager.instance.addon_Drone_Core_1_CopyDrone.allCopyDrones[i].turret_copy_weapon.gameObject.SetActive(true);
                
            }
            
        }
    }


    public override void Activate_level_1_button()
    {
        // This instance is registered in Addon_manager before the base handler runs.
        Addon_manager.instance.addon_drone_core_1_legend = this;
        base.Activate_level_1_button();
    }




}
