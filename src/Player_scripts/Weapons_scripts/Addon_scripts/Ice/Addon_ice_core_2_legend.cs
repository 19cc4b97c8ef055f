/*
 * Grants extra skill gems: Activate adds ice_legend_skill_gem_amounts to the skill gem bonus
 * through CombatFomulas, and the level 1 button registers the instance with Addon_manager.
 */
using UnityEngine;
using Kryz.CharacterStats;
using Dorsatra.Roguelike.TopDown_Custom;

public class Addon_ice_core_2_legend : Addon_base
{
    public int ice_legend_skill_gem_amounts = 2;

    public override void Activate(TopDown_custom_myCharacter player)
    {
        base.Activate(player);

        CombatFomulas.Add_skillGemBonus_amounts(ice_legend_skill_gem_amounts);
    }

    public override void Deactive(TopDown_custom_myCharacter player)
    {
        base.Deactive(player);
    }

    public override void Activate_level_1_button()
    {
        base.Activate_level_1_button();

        Addon_manager.instance.addon_Ice_Core_2_Legend = this;
    }
}
