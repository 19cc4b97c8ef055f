/*
 * Shows a no-duration buff on activation and adds stat bonuses through CombatFomulas at later
 * levels: physical attack and attack range at level 2, and duration at level 3.
 */
using UnityEngine;
using Kryz.CharacterStats;
using Dorsatra.Roguelike.TopDown_Custom;

public class Addon_ice_support_1 : Addon_base
{
    public int iceResistanceValue = 50;
    public int level_2_physical_damage_percentage = 10;
    public int level_2_range_bonus = 7;

    public int level_3_durationBonus_percentage = 7;
    public int level_3_cooldownBonus_percentage = 7;

    private BuffObject iceAuraBuff;

    private void Awake()
    {
    }

    public override void Setting_addon_values()
    {
        base.Setting_addon_values();
    }

    public override void Activate(TopDown_custom_myCharacter player)
    {
        base.Activate(player);
        // The returned BuffObject is kept in iceAuraBuff; each Activate calls this again and
        // overwrites the reference.
        iceAuraBuff = BuffPanel.instance.DisplayNoDurationBuff("AIC_091", false);
    }

    public override void Level_up_and_set_value(int level)
    {
        base.Level_up_and_set_value(level);

        // The level bonuses are applied once per level up, and their returned modifiers are not
        // kept.
        if (addon_level == 2)
        {
            CombatFomulas.Physical_attack_bonus_modifier(level_2_physical_damage_percentage);
            CombatFomulas.Add_atk_range_up(level_2_range_bonus);
        }
        else if(addon_level == 3)
        {
            CombatFomulas.Add_duration_up(level_3_durationBonus_percentage);
        }
    }

    public override void Activate_level_1_button()
    {
        base.Activate_level_1_button();

        Addon_manager.instance.addon_ice_support_1 = this;

    }
}
