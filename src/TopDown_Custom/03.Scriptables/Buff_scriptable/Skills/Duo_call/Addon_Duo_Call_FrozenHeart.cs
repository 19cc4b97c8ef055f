/*
 * Duo-call addon carrying smallIceZoneDamage. Its level-1 button registers this instance on
 * Addon_manager, while Activate and Deactive only defer to Addon_base.
 */
using Dorsatra.Roguelike.TopDown_Custom;
using UnityEngine;

public class Addon_Duo_Call_FrozenHeart : Addon_base
{
    public int smallIceZoneDamage = 20;

    private void Awake()
    {

    }

    public override void Activate(TopDown_custom_myCharacter player)
    {
        base.Activate(player);
    }

    public override void Deactive(TopDown_custom_myCharacter player)
    {
        base.Deactive(player);
    }

    public override void Activate_level_1_button()
    {
        base.Activate_level_1_button();

        Addon_manager.instance.addon_Duo_Call_FrozenHeart = this;
    }
}
