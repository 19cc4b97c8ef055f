/*
 * Brings out the battleCruiser object while the addon is active. SendBattleCruiserRoutine switches
 * it on whenever it is inactive, then waits shootWfs. SendBattleCruiser also switches it on once
 * the ammo counted per shot reaches shootCount. shootWfs is only created in Setting_addon_values.
 */
using System.Collections;
using System.Collections.Generic;
using Dorsatra.Roguelike.TopDown_Custom;
using UnityEngine;

public class Addon_drone_core_2_legend : Addon_base
{
    public int barrageDamage = 150;
    public int shootCount = 30;
    public float shootTime = 10;
    private float initialShootTime = 10;

    //배틀 크루저 오브젝트
    public GameObject battleCruiser;
    private int currentCount;

    WaitForSeconds shootWfs;

    private void Awake()
    {
        // initialShootTime starts at 10 and is private, so Awake sets shootTime to 10 whatever the
        // inspector holds.
        shootTime = initialShootTime;
    }
    
    public override void Setting_addon_values()
    {
        base.Setting_addon_values();
        
        shootTime = CombatFomulas.Get_Cooldown_time(initialShootTime);
        shootWfs = new WaitForSeconds(shootTime);
    }

    public override void Activate(TopDown_custom_myCharacter player)
    {
        base.Activate(player);
        StartCoroutine(SendBattleCruiserRoutine());
    }

    public void SendBattleCruiser(TopDown_custom_myCharacter player)
    {
        // Example: AmmoConsumedPerShot 2 and shootCount 30 launch after 15 shots. The count resets
        // only on launch and keeps growing while the cruiser is active.
        currentCount += player.character_handle_weapon_script.CurrentWeapon.AmmoConsumedPerShot;
        
        if (currentCount >= shootCount && battleCruiser.activeInHierarchy == false)
        {
            battleCruiser.SetActive(true);
            currentCount = 0;
        }
    }

    public IEnumerator SendBattleCruiserRoutine()
    {
        while (addon_activated)
        {
            if (!battleCruiser.activeInHierarchy)
            {
                battleCruiser.SetActive(true);
            }
            
            yield return shootWfs;
        }
    }


    public override void Activate_level_1_button()
    {
        base.Activate_level_1_button();
        Addon_manager.instance.addon_Drone_Core_2_Legend = this;
    }
}
