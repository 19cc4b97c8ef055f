/*
 * Duo addon that, on activation, makes the remote bomb weapon spawn normal cube bombs from the
 * manager's frozen-bomb pooler. It also raises the support-cube addon's initial cube bomb damage
 * by frozenBomb_addedDamage. It registers itself on the manager at level 1.
 */
using Dorsatra.Roguelike.TopDown_Custom;
using UnityEngine;

public class Addon_Duo_physical_Frozen : Addon_base
{
    public int frozenBombFlakeDamage = 40;
    public int frozenBomb_addedDamage;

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

        Set_FrozenBomb();
    }
    public override void Deactive(TopDown_custom_myCharacter player)
    {
        base.Deactive(player);
    }

    public void Set_FrozenBomb()
    {
        Addon_manager.instance.remote_bomb_weapon.normal_cube_bomb_pooler = Addon_manager.instance.frozenBombModelPooler;
        // Adds to the stored base damage itself; for example, a base of 50 with an added 10
        // becomes 60.
        Addon_manager.instance.addon_RemoteBomb_Core_1_Support_cube.initial_normal_cube_remoteBomb_damage += frozenBomb_addedDamage;

    }

    public override void Activate_level_1_button()
    {
        base.Activate_level_1_button();

        Addon_manager.instance.addon_Duo_Physical_Frozen = this;
    }
}
