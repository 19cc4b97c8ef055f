/*
 * Sets up the ice shield skill and can strip skill options from the addon pools. Activate adds or
 * re-enables one Ice_shield_skill_ability on the player, installs it at once through
 * Renewal_skill, looks up the dashOraPool pooler under Global_pools and builds the iceOraWfs wait.
 * RemoveAllSkill deletes every ID ending in '7' from six of Addon_manager's available ID lists.
 * Both the level 1 button and each level up register this instance as addon_Ice_Skill_2.
 */
using System.Collections.Generic;
using UnityEngine;
using Kryz.CharacterStats;
using Dorsatra.Roguelike.TopDown_Custom;
using MoreMountains.TopDownEngine;
using MoreMountains.Tools;

#region Skill 2
public class Addon_ice_skill_2 : Addon_base
{
    public int recoveryHealthPercentage = 50;
    public int life = 1;
    public float shield_duration = 4;
    public int getMaximumHealthValue = 30;

    public MMSimpleObjectPooler ice_shield_ora_pooler;
    public WaitForSeconds iceOraWfs;
    public float iceOraTimer = 0.05f;
    public bool iceOraOn = false;

    public void OnMMEvent(MMDamageTakenEvent damageEvent)
    {
    }

    public override void Activate(TopDown_custom_myCharacter player)
    {
        base.Activate(player);

        // The component is added only the first time; later activations re-enable the same one
        // kept on Addon_manager.
        if (!Addon_manager.instance.ice_shield_skill_ability)
        {
            Addon_manager.instance.ice_shield_skill_ability = player.gameObject.AddComponent<Ice_shield_skill_ability>();
        }
        else
        {
            Addon_manager.instance.ice_shield_skill_ability.enabled = true;
        }

        // This needs Global_pools with a dashOraPool child carrying an MMSimpleObjectPooler; if
        // either object is missing, the chained lookup throws.
        ice_shield_ora_pooler = GameObject.Find("Global_pools").transform.Find("dashOraPool").GetComponent<MMSimpleObjectPooler>();

        Addon_manager.instance.Renewal_skill(Addon_manager.instance.ice_shield_skill_ability, "AIC_087");

        // The wait is built from iceOraTimer at activation, so a later change to iceOraTimer only
        // applies after the next Activate.
        iceOraWfs = new WaitForSeconds(iceOraTimer);

    }

    public void RemoveAllSkill()
    {
        // Each loop removes in place and steps x back after a removal, so the item that slid into
        // slot x is checked too. For example, [A1, B7, C7, D2] loses B7 at x = 1, steps back, then
        // loses C7, now at x = 1, leaving [A1, D2]. Remove drops the first equal item, which is
        // the one at x, because any earlier equal ID also ends in '7' and was already removed.
        for (int x = 0; x < Addon_manager.instance.addon_critical_available_id_list.Count; x++)
        {
            if (Addon_manager.instance.addon_critical_available_id_list[x].EndsWith('7'))
            {
                Addon_manager.instance.addon_critical_available_id_list.Remove(Addon_manager.instance.addon_critical_available_id_list[x]);
                x--;
            }
        }

        for (int x = 0; x < Addon_manager.instance.addon_bolt_available_id_list.Count; x++)
        {
            if (Addon_manager.instance.addon_bolt_available_id_list[x].EndsWith('7'))
            {
                Addon_manager.instance.addon_bolt_available_id_list.Remove(Addon_manager.instance.addon_bolt_available_id_list[x]);
                x--;
            }
        }

        for (int x = 0; x < Addon_manager.instance.addon_poison_available_id_list.Count; x++)
        {
            if (Addon_manager.instance.addon_poison_available_id_list[x].EndsWith('7'))
            {
                Addon_manager.instance.addon_poison_available_id_list.Remove(Addon_manager.instance.addon_poison_available_id_list[x]);
                x--;
            }
        }

        for (int x = 0; x < Addon_manager.instance.addon_drone_available_id_list.Count; x++)
        {
            if (Addon_manager.instance.addon_drone_available_id_list[x].EndsWith('7'))
            {
                Addon_manager.instance.addon_drone_available_id_list.Remove(Addon_manager.instance.addon_drone_available_id_list[x]);
                x--;
            }
        }

        for (int x = 0; x < Addon_manager.instance.addon_remoteBomb_available_id_list.Count; x++)
        {
            if (Addon_manager.instance.addon_remoteBomb_available_id_list[x].EndsWith('7'))
            {
                Addon_manager.instance.addon_remoteBomb_available_id_list.Remove(Addon_manager.instance.addon_remoteBomb_available_id_list[x]);
                x--;
            }
        }

        for (int x = 0; x < Addon_manager.instance.addon_ice_available_id_list.Count; x++)
        {
            if (Addon_manager.instance.addon_ice_available_id_list[x].EndsWith('7'))
            {
                Addon_manager.instance.addon_ice_available_id_list.Remove(Addon_manager.instance.addon_ice_available_id_list[x]);
                x--;
            }
        }
    }

    public override void Deactive(TopDown_custom_myCharacter player)
    {
        base.Deactive(player);
    }

    public override void Level_up_and_set_value(int level)
    {
        base.Level_up_and_set_value(level);

        Addon_manager.instance.addon_Ice_Skill_2 = this;
    }

    public override void Activate_level_1_button()
    {
        base.Activate_level_1_button();

        Addon_manager.instance.addon_Ice_Skill_2 = this;

    }

    private void OnDisable()
    {

    }
}
#endregion
