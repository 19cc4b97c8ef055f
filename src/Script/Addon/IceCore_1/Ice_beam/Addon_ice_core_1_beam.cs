/*
 * Turns on the manager's ice beam weapon at activation, tweening it to its stored scale over 0.4 s
 * and moving it to the player every frame while the addon is active. Level-ups add attack range at
 * level 2, shorten the beam tick at level 3 if the weapon is an Ice_gun_weapon, and add damage at
 * level 4. Level_down undoes the level 2 and level 4 changes.
 */
using System.Collections;
using System.Collections.Generic;
using Dorsatra.Roguelike.TopDown_Custom;
using BansheeGz.BGDatabase;
using DG.Tweening;
using Kryz.CharacterStats;
using UnityEngine;

public class Addon_ice_core_1_beam : Addon_base
{
    public float ice_beam_range_percentage = 15f;
    public int ice_beam_damage;
    public float level_3_ice_beam_term = 0.25f;
    public float ice_beam_level_4_add_damage_percentage = 15f;
    Vector3 beam_origin_scale;
    public StatModifier ice_beam_level_2_range_modifier;
    public int added_ice_beam_damage;
    private void Awake()
    {
        
    }
    
    public override void Activate(TopDown_custom_myCharacter player)
    {
        base.Activate(player);
        // Read before the tween starts, so each activation tweens toward the scale the weapon had
        // at that moment.
        beam_origin_scale = Addon_manager.instance.ice_beam_weapon.transform.localScale;
        StartCoroutine(Chasing_player());
        Addon_manager.instance.ice_beam_weapon.Initialization();
        Addon_manager.instance.ice_beam_weapon.gameObject.SetActive(true);
        Addon_manager.instance.ice_beam_weapon.transform.DOScale(beam_origin_scale, 0.4f);
    }

    public IEnumerator Chasing_player()
    {
        // Waits one frame before each move, so following starts the frame after activation; the
        // loop ends once addon_activated is false.
        while (addon_activated)
        {
            yield return null;
            Addon_manager.instance.ice_beam_weapon.gameObject.transform.position = 
                TopDown_custom_myCharacter.instance.transform.position;
        }
    }
    
    
    public override void Deactive(TopDown_custom_myCharacter player)
    {
        base.Deactive(player);
    }
    
    public override void Level_up_and_set_value(int level)
    {
        base.Level_up_and_set_value(level);

        if (addon_level == 2)
        {
            // The returned modifier is kept so Level_down can remove exactly this range bonus.
            ice_beam_level_2_range_modifier = CombatFomulas.Add_atk_range_up(ice_beam_range_percentage);
        }
        else if(addon_level == 3)
        {
            Ice_gun_weapon weapon = Addon_manager.instance.ice_beam_weapon as Ice_gun_weapon;
            if (weapon != null)
            {
                weapon.initial_beam_tick_value = level_3_ice_beam_term;
            }
        }
        else if(addon_level == 4)
        {
            // Adds to both SoulCodeManager's beam damage and this addon's field; Level_down
            // subtracts the same amount from both.
            SoulCodeManager.Instance.iceBeamDamage += added_ice_beam_damage;
            ice_beam_damage += added_ice_beam_damage;
        }
    }

    public override void Level_down()
    {
        // Checked before the base call, so addon_level is read as it was on entry.
        if (addon_level == 2)
        {
            CombatFomulas.Remove_atk_range_up(ice_beam_level_2_range_modifier);
        }
        else if (addon_level == 4)
        {
            SoulCodeManager.Instance.iceBeamDamage -= added_ice_beam_damage;
            ice_beam_damage -= added_ice_beam_damage;
        }
        base.Level_down();
    }

    public override void Activate_level_1_button()
    {
        base.Activate_level_1_button();
        Addon_manager.instance.addon_ice_core_1_beam = this;
    }
}
