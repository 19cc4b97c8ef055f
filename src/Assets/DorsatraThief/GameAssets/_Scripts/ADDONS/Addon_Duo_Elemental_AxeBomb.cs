/*
 * Duo addon that, on activation, turns the axe addon into axe-bomb mode and raises its starting
 * axe count. It sets the axe bomb's damage, including the ruin soul code bonus when that code is
 * on. It also unhooks the support cube remote bomb's Shoot from the player's attack-start
 * delegate.
 */
using Dorsatra.Roguelike.TopDown_Custom;

public class Addon_Duo_Elemental_AxeBomb : Addon_base
{
    public int axeBombDamage = 100;
    public int axeBomb_added_amount = 1;
    public override void Setting_addon_values()
    {
        base.Setting_addon_values();
    }
    public override void Activate(TopDown_custom_myCharacter player)
    {
        // Runs before base.Activate, so the axe addon is already configured when the base
        // activation logic runs.
        Set_AxeBomb_pooler();

        // 리모트 버튼 발사 델리게이트 해제
        player.Delegate_attack_start -= Addon_manager.instance.addon_RemoteBomb_Core_2_Support_cube.Shoot;

        base.Activate(player);
    }
    public override void Deactive(TopDown_custom_myCharacter player)
    {
        base.Deactive(player);
    }



    public void Set_AxeBomb_pooler()
    {
        Addon_manager.instance.addon_critical_core_1_cocAxe.is_axeBomb = true;
        // Adds to the axe addon's stored starting count; for example, 2 axes plus the default 1
        // become 3.
        Addon_manager.instance.addon_critical_core_1_cocAxe.initial_axe_amounts += axeBomb_added_amount;

        if(SoulCodeManager.Instance.is_sae_ruin_on)
        {
            axeBombDamage += SoulCodeManager.Instance.ruinBombSoulcode_addedDamage;
        }
        // The value passed on includes any soul code bonus; for example, 100 with a bonus of 25
        // sends 125.
        Addon_manager.instance.addon_critical_core_1_cocAxe.axeBomb_damage = axeBombDamage;
    }

    public override void Level_up_and_set_value(int level)
    {
        base.Level_up_and_set_value(level);

    }
}
