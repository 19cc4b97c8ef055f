/*
 * Adds a flat critical chance on activation and, when the level 1 button is pressed, registers
 * itself with Addon_manager so other code can reach it.
 */
using Dorsatra.Roguelike.TopDown_Custom;
using UnityEngine;

public class Addon_critical_loop : Addon_base
{
    public int loop_critical_chance_value = 3;

    public override void Activate(TopDown_custom_myCharacter player)
    {
        base.Activate(player);

        CombatFomulas.Add_critical_chance(loop_critical_chance_value);
    }
    public override void Activate_level_1_button()
    {
        base.Activate_level_1_button();

        Addon_manager.instance.addon_critical_loop = this;
    }
}
