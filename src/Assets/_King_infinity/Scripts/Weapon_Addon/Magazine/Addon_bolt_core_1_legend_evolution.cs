/*
 * When activated, adds inspector-set amounts to the registered chain lightning addon's bolt_damage
 * and the support thunder addon's initial_target_num, both reached through Addon_manager. Those
 * addons must have registered there first.
 */
using Dorsatra.Roguelike.TopDown_Custom;
using UnityEngine;

public class Addon_bolt_core_1_legend_evolution : Addon_base
{
    public int chain_lightning_legend_added_damage;
    public int added_thudnerTargetNum;

    public override void Activate(TopDown_custom_myCharacter player)
    {
        base.Activate(player);
        Addon_manager.instance.addon_bolt_core_1_chain_lightning.bolt_damage += chain_lightning_legend_added_damage;
        Addon_manager.instance.addon_bolt_core_1_support_thunder.initial_target_num += added_thudnerTargetNum;
    }

    public override void Deactive(TopDown_custom_myCharacter player)
    {
        base.Deactive(player);
    }
    public override void Activate_level_1_button()
    {
        base.Activate_level_1_button();
        Addon_manager.instance.addon_bolt_core_1_legend_evolution = this;
    }
}
