/*
 * Duo-call addon holding electricPoisonThunderFloorDamage and elecPosionThunderAmounts. Its
 * level-1 button registers this instance on Addon_manager, and its other overrides only call
 * Addon_base.
 */
using Dorsatra.Roguelike.TopDown_Custom;
using UnityEngine;

public class Addon_Duo_Call_BzzzBubbleBubble : Addon_base
{
    public int electricPoisonThunderFloorDamage = 20;

    public int elecPosionThunderAmounts = 5;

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

    }

    public override void Deactive(TopDown_custom_myCharacter player)
    {
        base.Deactive(player);
    }

    public override void Activate_level_1_button()
    {
        base.Activate_level_1_button();

        Addon_manager.instance.Addon_Duo_Call_BzzzBubbleBubble = this;
    }
}
