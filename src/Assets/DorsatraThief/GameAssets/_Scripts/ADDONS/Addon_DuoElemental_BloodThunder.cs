/*
 * Duo addon that, once activated, initializes and switches on the blood-thunder weapon kept on
 * Addon_manager. Picking it at level 1 also stores it on the manager.
 */
using Dorsatra.Roguelike.TopDown_Custom;
using UnityEngine;

public class Addon_Duo_Elemental_BloodThunder : Addon_base
{
    public int BloodThunderDamage = 50;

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
        Set_BloodThunder_weapon();
    }
    public void Set_BloodThunder_weapon()
    {
        // Initialize before SetActive, so the weapon is already prepared when it becomes active.
        Addon_manager.instance.bloodThunderWeapon.Initialization();
        Addon_manager.instance.bloodThunderWeapon.gameObject.SetActive(true);

    }
    public override void Deactive(TopDown_custom_myCharacter player)
    {
        base.Deactive(player);

    }
    public override void Activate_level_1_button()
    {
        // Registered before the base call, so the manager already points at this addon while the
        // base level-1 logic runs.
        Addon_manager.instance.addon_Duo_Elemental_BloodThunder = this;
        base.Activate_level_1_button();
    }
}
