/*
 * Duo addon that, on activation, points the remote bomb weapon's special sphere pooler at the
 * manager's bomb-ball pooler. It also sets the special-sphere addon's starting damage to this
 * addon's electric damage. At level 1 it stores itself in the manager's
 * addon_duo_elemental_LivingBomb field.
 */
using Dorsatra.Roguelike.TopDown_Custom;
using UnityEngine;

public class Addon_Duo_Elemental_BombBall : Addon_base
{
    public int bombBall_electric_damage = 100;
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
        Set_bombBall_pooler();
    }
    public override void Deactive(TopDown_custom_myCharacter player)
    {
        base.Deactive(player);
    }

    public void Set_bombBall_pooler()
    {
        Addon_manager.instance.remote_bomb_weapon.special_sphere_bomb_pooler = Addon_manager.instance.bombBallPooler;
        // Assignment, not addition: with the default 100, the special remote bomb's initial damage
        // becomes 100 whatever it held before.
        Addon_manager.instance.addon_RemoteBomb_Core_2_Special_sphere.initial_special_remote_bomb_damage = bombBall_electric_damage;
    }

    public override void Level_up_and_set_value(int level)
    {
        base.Level_up_and_set_value(level);
    }

    public override void Activate_level_1_button()
    {
        base.Activate_level_1_button();

        Addon_manager.instance.addon_duo_elemental_LivingBomb = this;
    }
}
