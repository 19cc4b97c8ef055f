/*
 * Grants critical chance on activation and one extra stat bonus at each of levels 2 and 3.
 */
using Dorsatra.Roguelike.TopDown_Custom;
using MoreMountains.TopDownEngine;
using UnityEngine;

public class Addon_critical_support_1 : Addon_base
{
    public int support_1_critical_chance_value = 10;

    public int level_2_physical_damage_percentage = 10;

    public int level_3_reloadSpeed_bonus_percentage = 15;

    void Awake()
    {
        
    }

    public override void Setting_addon_values()
    {
        base.Setting_addon_values();
    }

    public override void Activate(TopDown_custom_myCharacter player)
    {
        base.Activate(player);

        // Passes this addon along with the value, unlike the other critical chance calls in these
        // addons.
        CombatFomulas.Add_critical_chance(this, support_1_critical_chance_value);
    }

    public override void Level_up_and_set_value(int level)
    {
        base.Level_up_and_set_value(level);

        // Each bonus is added once, at the level-up that reaches that level: 10 percent physical
        // damage at level 2, 15 percent reload speed at level 3.
        if(addon_level == 2)
        {
            CombatFomulas.Physical_attack_bonus_modifier(level_2_physical_damage_percentage);
        }
        else if(addon_level == 3)
        {
            CombatFomulas.Add_reload_time_down(level_3_reloadSpeed_bonus_percentage);
        }
    }

    public override void Activate_level_1_button()
    {
        base.Activate_level_1_button();

        Addon_manager.instance.addon_critical_support_1 = this;
    }
}
