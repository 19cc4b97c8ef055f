/*
 * Adds a bolt dash: activation initializes boltDashWeapon, sets the dash distance to 10 and hooks
 * ShootBoltDash to the player's dash start. Each dash spawns a damaging projectile parented to the
 * player's model, lasting as long as the dash. At level 3, each dash has a chance to restore a
 * dash charge; level 2 raises the dash damage.
 */
using Dorsatra.Roguelike.TopDown_Custom;
using UnityEngine;

public class Addon_bolt_dash_1 : Addon_base
{
    public int dashDamage = 70;
    public int level_2_addedDamage = 50;
    public int level_3_resetPercentage = 50;
    public Custom_weapon boltDashWeapon; 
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
        SetBoltWeapon();
        player.Delegate_dash_start += ShootBoltDash;        
    }

    public override void Deactive(TopDown_custom_myCharacter player)
    {
        base.Deactive(player);
        player.Delegate_dash_start -= ShootBoltDash;
    }


    public void SetBoltWeapon()
    {
        boltDashWeapon.Initialization();
        boltDashWeapon.gameObject.SetActive(true);

        if (TopDown_custom_myCharacter.instance.dash_script)
        {
            // The distance is set only when the player has a dash script, and it replaces the
            // previous value rather than adding to it.
            TopDown_custom_myCharacter.instance.dash_script.DashDistance = 10;
        }


    }

    public void ShootBoltDash(TopDown_custom_myCharacter player)
    {
        var boltDash = boltDashWeapon.SpawnProjectile(dashDamage, TopDown_custom_myCharacter.instance.transform.position, 1, 1, true);
        // Parenting to the model makes the projectile move with the player for the whole dash.
        boltDash.transform.position = TopDown_custom_myCharacter.instance._health.Model.transform.position;
        boltDash.transform.parent = TopDown_custom_myCharacter.instance._health.Model.transform;
        // The lifetime equals DashDuration, so the projectile ends when the dash does.
        boltDash.GetComponent<Custom_poolable_object>().LifeTime = TopDown_custom_myCharacter.instance.dash_script.DashDuration;

        if (is_level_3)
        {
            // Rolled with level_3_resetPercentage on every dash; a success calls
            // Recover_dash_count.
            if (CombatFomulas.Get_bool_by_random_value(level_3_resetPercentage))
            {
                TopDown_custom_myCharacter.instance.dash_script.Recover_dash_count();
            }
        }


    }

    public override void Level_up_and_set_value(int level)
    {
        base.Level_up_and_set_value(level);
        if (is_level_2)
        {
            // Example: 70 + 50 gives 120 damage for later dashes.
            dashDamage += level_2_addedDamage;
        }
    }

    public override void Activate_level_1_button()
    {
        base.Activate_level_1_button();
        Addon_manager.instance.addon_bolt_dash_1 = this;
    }

}
