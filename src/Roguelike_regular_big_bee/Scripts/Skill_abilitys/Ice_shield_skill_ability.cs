/*
 * Ice shield skill that, when cast, plays a sound and charges the player's ice shield through
 * TopDown_custom_health. At add-on level 3 it also starts an aura loop that spawns a pooled aura
 * effect at the player at the add-on's interval while the shield stays on. A shared iceOraOn flag
 * on the add-on keeps more than one loop from starting.
 */
using Dorsatra.Roguelike.TopDown_Custom;
using MoreMountains.Tools;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Ice_shield_skill_ability : Skill_custom_weapon
{
    TopDown_custom_health health;
    Coroutine shield_ora;

    protected override void Start()
    {
        if (custom_weapon_model == null)
        {
            custom_weapon_model = Addon_manager.instance.ice_ora_weapon_model;
        }
        // Cached once at start; every later cast uses this health component.
        health = TopDown_custom_myCharacter.instance.gameObject.GetComponent<TopDown_custom_health>();
        base.Start();
    }

    protected override void Skill_start()
    {
        base.Skill_start();
        Shoot_Ice_shield();
    }

    public void Shoot_Ice_shield()
    {
        DarkTonic.MasterAudio.MasterAudio.PlaySoundAndForget("IceShield");
        var g_shield = health.shield_ice;
        if (Addon_manager.instance.addon_Ice_Skill_2.is_level_2)
        {
            // Level 2 passes 2 as the second argument instead of 1.
            health.Shield_charge(g_shield, 2);
        }
        else
        {
            health.Shield_charge(g_shield, 1);
        }
        if (Addon_manager.instance.addon_Ice_Skill_2.is_level_3)
        {
            // The flag lives on the add-on, so any instance sees it and skips starting a second
            // loop while one runs.
            if (!Addon_manager.instance.addon_Ice_Skill_2.iceOraOn)
            {
                Addon_manager.instance.addon_Ice_Skill_2.iceOraOn = true;
                On_shield_ora();
            }    
        }
    }

    void On_shield_ora()
    {
        if (shield_ora != null)
        {
            StopCoroutine(shield_ora);
        }
        shield_ora = StartCoroutine(Ice_shield_ora_on());
    }

    IEnumerator Ice_shield_ora_on()
    {
        // Checked only between spawns, so one more aura may appear after the shield drops, up to
        // one interval later.
        while (health.shieldOn)
        {
            var g_ice_ora = Addon_manager.instance.addon_Ice_Skill_2.ice_shield_ora_pooler.GetPooledGameObject();
            g_ice_ora.transform.position = TopDown_custom_myCharacter.instance.transform.position;
            g_ice_ora.SetActive(true);

            yield return Addon_manager.instance.addon_Ice_Skill_2.iceOraWfs;
        }
        // Clearing the flag lets the next cast start a new loop once this one ends.
        Addon_manager.instance.addon_Ice_Skill_2.iceOraOn = false;
    }
}
