/*
 * On activation, this legend add-on sets core_2_legend_on and takes the body bomb weapon from
 * Addon_manager, then initializes it, switches it on and parents it to the player.
 * Shoot_body_bomb_projetile plays the feedback and spawns one bomb with the given damage, moves it
 * onto the given transform and activates it. Set_body_bomb_weapon must therefore run before any
 * bomb is shot.
 */
using Dorsatra.Roguelike.TopDown_Custom;
using MoreMountains.Feedbacks;
using UnityEngine;

public class Addon_critical_core_2_legend : Addon_base
{
    public bool core_2_legend_on;
    public GameObject body_bomb_weapon;
    public Custom_weapon body_bomb_weapon_script;
    public int body_bomb_damage;
    public MMFeedbacks bodyBombFeedback;


    public override void Activate(TopDown_custom_myCharacter player)
    {
        base.Activate(player);
        core_2_legend_on = true;
        Set_body_bomb_weapon();
    }

    public override void Deactive(TopDown_custom_myCharacter player)
    {
        base.Deactive(player);
    }

    public void Set_body_bomb_weapon()
    {
        body_bomb_weapon = Addon_manager.instance.body_bomb_weapon;
        body_bomb_weapon_script = body_bomb_weapon.GetComponent<Custom_weapon>();
        body_bomb_weapon_script.Initialization();
        body_bomb_weapon.SetActive(true);
        body_bomb_weapon.transform.parent = TopDown_custom_myCharacter.instance.transform;
    }

    public void Shoot_body_bomb_projetile(int damage, Transform spawn_pos)
    {
        bodyBombFeedback?.PlayFeedbacks();
        GameObject bomb = body_bomb_weapon_script.SpawnProjectile(damage, spawn_pos.position, 1, 1, true);
        bomb.transform.position = spawn_pos.transform.position;
        bomb.SetActive(true);
    }

    public override void Activate_level_1_button()
    {
        base.Activate_level_1_button();
        // Registers this instance on Addon_manager so other code can call it.
        Addon_manager.instance.addon_critical_core_2_legend = this;
    }
}
