/*
 * Duo-call addon that, on activation, swaps the shared mushroom weapon's object pooler for the ice
 * mushroom model pooler, so later spawns from that weapon draw ice models. Its level-1 button
 * registers this instance on Addon_manager.
 */
using Dorsatra.Roguelike.TopDown_Custom;
using UnityEngine;

public class Addon_Duo_Call_FrozenMushroom : Addon_base
{
    public int FrozenMushRoomDamage = 70;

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

        Setting_frozenMushroom_weapon();
    }

    public override void Deactive(TopDown_custom_myCharacter player)
    {
        base.Deactive(player);
    }

    public void Setting_frozenMushroom_weapon()
    {
        Addon_manager.instance.mushroom_weapon.Custom_weapon_ObjectPooler = Addon_manager.instance.iceMushRoomModelPooler;
    }

    public override void Activate_level_1_button()
    {
        base.Activate_level_1_button();

        Addon_manager.instance.Addon_Duo_Call_FrozenMushroom = this;
    }
}
