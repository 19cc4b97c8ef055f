/*
 * Legendary remote-bomb addon that, on activation, raises the base spawn count of both core-1 bomb
 * addons registered in Addon_manager and adds a remote bomb range bonus.
 */
using UnityEngine;
using Dorsatra.Roguelike.TopDown_Custom;
using DG.Tweening;

public class Addon_remoteBomb_core_1_legend : Addon_base
{
    public int addedAmounts = 1;


    public float added_range_bonus_percentage;
    public override void Activate(TopDown_custom_myCharacter player)
    {
        base.Activate(player);

        Set_Core_1_legend();
    }

    public override void Deactive(TopDown_custom_myCharacter player)
    {
        base.Deactive(player);
    }

    public void Set_Core_1_legend()
    {
       // Changes the stored base count; those addons fold it into their live spawn count the next
       // time their Setting_addon_values runs.
       Addon_manager.instance.addon_RemoteBomb_Core_1_Normal_sphere.initial_spawn_amounts += addedAmounts;
       Addon_manager.instance.addon_RemoteBomb_Core_1_Support_cube.initial_spawn_amounts += addedAmounts;
        CombatFomulas.Add_remote_bomb_range_up(added_range_bonus_percentage);
    }

    public override void Activate_level_1_button()
    {
        base.Activate_level_1_button();

        Addon_manager.instance.addon_RemoteBomb_Core_1_Legend = this;
    }
}
