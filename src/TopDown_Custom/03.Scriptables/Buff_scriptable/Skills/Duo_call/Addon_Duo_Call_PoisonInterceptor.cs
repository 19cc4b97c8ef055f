/*
 * Duo-call addon that, on activation, adds addedAmounts to the drone mothership addon's
 * initial_spawn_amounts, and each Activate call adds it again. Its level-1 button registers this
 * instance on Addon_manager.
 */
using Dorsatra.Roguelike.TopDown_Custom;
using UnityEngine;

public class Addon_Duo_Call_PoisonInterCepter : Addon_base
{
    public int addedAmounts = 3;

    public int poisonDamage = 20;

    private void Awake()
    {

    }

    public override void Activate(TopDown_custom_myCharacter player)
    {
        base.Activate(player);

        Addon_manager.instance.addon_Drone_Core_2_MotherShip.initial_spawn_amounts += addedAmounts;
    }

    public override void Deactive(TopDown_custom_myCharacter player)
    {
        base.Deactive(player);
    }

    public override void Activate_level_1_button()
    {
        base.Activate_level_1_button();

        Addon_manager.instance.addon_Duo_Call_PoisonInterCepter = this;
    }
}
