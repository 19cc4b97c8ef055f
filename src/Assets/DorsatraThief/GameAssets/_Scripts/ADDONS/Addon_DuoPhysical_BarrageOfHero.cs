/*
 * Duo addon that, on activation, unhooks the normal-sphere remote bomb's Shoot from the player's
 * reload-start delegate, so reloading no longer fires that bomb. When the hero bomb soul code is
 * on, it raises barrageDamage by that code's bonus. It registers itself on the manager at level 1.
 */
using Dorsatra.Roguelike.TopDown_Custom;
using UnityEngine;

public class Addon_Duo_physical_BarrageOfHero : Addon_base
{
    public int barrageDamage = 80;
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

        // 리모트 폭탄 버튼 헤제
        player.Upgrade_delegate_reload_start -= Addon_manager.instance.addon_RemoteBomb_Core_1_Normal_sphere.Shoot;

        // The bonus is added onto barrageDamage itself; for example, 80 with a bonus of 20 becomes
        // 120.
        if (SoulCodeManager.Instance.is_sap_heroBomb_on)
        {
            barrageDamage += SoulCodeManager.Instance.heroBombSoulcode_addedDamage;
        }
    }
    public override void Deactive(TopDown_custom_myCharacter player)
    {
        base.Deactive(player);
    }
    public override void Activate_level_1_button()
    {
        base.Activate_level_1_button();

        Addon_manager.instance.addon_Duo_Physical_BarrageOfHero = this;
    }
}
