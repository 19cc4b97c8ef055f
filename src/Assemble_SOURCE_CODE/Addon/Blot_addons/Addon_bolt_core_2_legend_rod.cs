/*
 * Legendary rod upgrade that, on activation, flags the electric ball addon with get_legend and
 * scales the ball counts of the electric ball and orbit ball addons by mutipleNum. Both addons
 * must already be registered in Addon_manager. Set_weapon separately takes the weapon from
 * Addon_manager, initializes it and attaches it to the player.
 */
using Dorsatra.Roguelike.TopDown_Custom;
using UnityEngine;

public class Addon_bolt_core_2_legend_rod : Addon_base
{
    public int thunder_damage;
    public Custom_weapon thunder_weapon;
    public int mutipleNum = 2;
    public void Multiple_electricBall()
    {
        // Rewrites each base so that base plus call bonus ends up multiplied. With base 3, bonus 1
        // and mutipleNum 2 the new base is (3+1)*2-1 = 7, and Setting_addon_values adding the
        // bonus back yields 8, twice the 4 before. Each call multiplies again.
        Addon_manager.instance.addon_bolt_core_2_electric_ball.initial_ball_max_drop_num = (int)(Addon_manager.instance.addon_bolt_core_2_electric_ball.initial_ball_max_drop_num + TopDown_custom_myCharacter.character_status_base.call_amounts_bonus.Value) * mutipleNum - (int)TopDown_custom_myCharacter.character_status_base.call_amounts_bonus.Value;
        Addon_manager.instance.addon_bolt_core_2_support_orbit_ball.initial_ball_max_spawn_num = (int)(Addon_manager.instance.addon_bolt_core_2_support_orbit_ball.initial_ball_max_spawn_num + TopDown_custom_myCharacter.character_status_base.call_amounts_bonus.Value) * mutipleNum - (int)TopDown_custom_myCharacter.character_status_base.call_amounts_bonus.Value;
    }
    public override void Activate(TopDown_custom_myCharacter player)
    {
        base.Activate(player);
        Addon_manager.instance.addon_bolt_core_2_electric_ball.get_legend = true;
        Multiple_electricBall();
    }
    public override void Deactive(TopDown_custom_myCharacter player)
    {
        Addon_manager.instance.addon_bolt_core_2_legend_rod = null;
        base.Deactive(player);
    }
    public void Set_weapon()
    {
        thunder_weapon = Addon_manager.instance.bolt_core_2_legend_weapon.GetComponent<Custom_weapon>();
        thunder_weapon.Initialization();
        // Parenting to the player makes the weapon follow the character.
        thunder_weapon.transform.parent = TopDown_custom_myCharacter.instance.transform;
        thunder_weapon.gameObject.SetActive(true);
    }
}
