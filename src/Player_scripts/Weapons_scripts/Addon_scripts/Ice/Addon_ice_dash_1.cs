/*
 * Drops a damaging frost object at the player's position each time a dash ends. Activate looks up
 * the frost dash pool by name under Global_pools and subscribes iceDash to Delegate_dash_end.
 * iceDash takes a pooled object, sets its damage, position and level 3 knockback, and only then
 * activates it.
 */
using UnityEngine;
using Kryz.CharacterStats;
using DarkTonic.MasterAudio;
using Dorsatra.Roguelike.TopDown_Custom;
using MoreMountains.TopDownEngine;
using MoreMountains.Tools;

public class Addon_ice_dash_1 : Addon_base
{
    public int ice_dash_damage = 50;

    public int level_2_iceDash_added_damage = 50;

    private MMSimpleObjectPooler iceDashPooler;

    #region Dash

    public override void Activate(TopDown_custom_myCharacter player)
    {
        base.Activate(player);

        // The scene needs a Global_pools object with a FrostDashPool child that carries an
        // MMSimpleObjectPooler; if either object is missing, the chained lookup throws.
        iceDashPooler = GameObject.Find("Global_pools").transform.Find("FrostDashPool").GetComponent<MMSimpleObjectPooler>();

        player.Delegate_dash_end += iceDash;
    }

    public void iceDash(TopDown_custom_myCharacter player)
    {
        MasterAudio.PlaySoundAndForget("Frost_dash");

        GameObject a_iceDash = iceDashPooler.GetPooledGameObject();

        TopDown_Custom_DamageOnTouch dashDamageonTouch = a_iceDash.GetComponent<TopDown_Custom_DamageOnTouch>();
        dashDamageonTouch.DamageCaused = ice_dash_damage;

        a_iceDash.transform.position = player.transform.position;

        if (is_level_3)
        {
            dashDamageonTouch.DamageCausedKnockbackType = DamageOnTouch.KnockbackStyles.AddForce;
        }

        a_iceDash.SetActive(true);
    }

    public override void Deactive(TopDown_custom_myCharacter player)
    {
        base.Deactive(player);

        player.Delegate_dash_end -= iceDash;
    }

    public override void Level_up_and_set_value(int level)
    {
        base.Level_up_and_set_value(level);

        if (addon_level == 2)
        {
            // With the defaults, dash damage goes from 50 to 100 at level 2.
            ice_dash_damage += level_2_iceDash_added_damage;
        }

    }

    public override void Activate_level_1_button()
    {
        base.Activate_level_1_button();

        Addon_manager.instance.addon_Ice_Dash_1 = this;

    }

    #endregion
}
