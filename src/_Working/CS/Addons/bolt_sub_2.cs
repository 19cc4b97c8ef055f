/*
 * Activation adds a 15% experience bonus, level 2 adds another 10%, and level 3 adds 1 to skill
 * gem amounts, each through CombatFomulas; the level-1 button registers the addon in
 * Addon_manager.
 */
using Dorsatra.Roguelike.TopDown_Custom;
using UnityEngine;

public class Addon_bolt_sub_2 : Addon_base
{
    public int level_1_expAmount_bonus_percentage = 15;
    public int level_2_expAmount_bonus_percentage = 10;
    public int level_3_skillGemAmount_value = 1;

    public override void Setting_addon_values()
    {
        base.Setting_addon_values();
    }

    public override void Activate(TopDown_custom_myCharacter player)
    {
        base.Activate(player);

        // Adds to the bonus on each activation; Deactive is not overridden here, so deactivation
        // does not remove it.
        CombatFomulas.Add_Xp_amount_bonus(level_1_expAmount_bonus_percentage);
    }

    public override void Level_up_and_set_value(int level)
    {
        base.Level_up_and_set_value(level);

        if (addon_level == 2)
        {
            CombatFomulas.Add_Xp_amount_bonus(level_2_expAmount_bonus_percentage);
        }
        else if (addon_level == 3)
        {
            CombatFomulas.Add_skillGemBonus_amounts(level_3_skillGemAmount_value);
        }
    }

    public override void Activate_level_1_button()
    {
        base.Activate_level_1_button();
        Addon_manager.instance.addon_bolt_sub_2 = this;
    }

}
