/*
 * Legendary core-2 addon that, on activation, sets the shootCount of the two core-2 addons
 * registered in Addon_manager to legendShootCount.
 */
using UnityEngine;
using Dorsatra.Roguelike.TopDown_Custom;
using DG.Tweening;

public class Addon_remoteBomb_core_2_legend : Addon_base
{
    public int legendShootCount = 4;
    public override void Activate(TopDown_custom_myCharacter player)
    {
        base.Activate(player);

        Set_legend2();
    }

    public override void Deactive(TopDown_custom_myCharacter player)
    {
        base.Deactive(player);
    }


    public void Set_legend2()
    {
        // Assignment, not addition: both addons end up at exactly legendShootCount, whatever their
        // previous count.
        Addon_manager.instance.addon_RemoteBomb_Core_2_Special_sphere.shootCount = legendShootCount ; 
        Addon_manager.instance.addon_RemoteBomb_Core_2_Support_cube.shootCount = legendShootCount  ; 
        
    }

    public override void Activate_level_1_button()
    {
        base.Activate_level_1_button();

        Addon_manager.instance.addon_RemoteBomb_Core_2_Legend = this;
    }
}
