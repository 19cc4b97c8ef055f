/*
 * Raises maximum health on activation and, while activated, turns damage the player takes into
 * permanent stat gains. Each MMDamageTakenEvent adds the damage to a counter; when it reaches the
 * threshold the counter resets and a gain is applied for the current level. Buff icons created at
 * level-up show the count, threshold and number of gains.
 */
using Dorsatra.Roguelike.TopDown_Custom;
using Kryz.CharacterStats;
using MoreMountains.Tools;
using MoreMountains.TopDownEngine;
using UnityEngine;

public class Addon_critical_support_2 : Addon_base,MMEventListener<MMDamageTakenEvent>
{
    public int level_1_added_maximumHealth_value = 20;

    /// <summary>
    /// Damage threshold that triggers one gain.
    /// </summary>
    public int effectOnCount;

    /// <summary>
    /// Damage accumulated toward the next gain; getCount is the number of gains so far.
    /// </summary>
    public int count;
    public int getCount;

    public int level_2_physicalDamageUp_percentage = 3;
    public int level_2_reloadSpeed_up_percentage = 3;

    public int level_3_atkSpeed_percentage = 3;
    public int level_3_moveSpeed_percentage = 1;

    public BuffObject level_2_buff;
    public BuffObject level_3_buff;
    void Awake()
    {

    }
    public override void Setting_addon_values()
    {
        base.Setting_addon_values();
    }

    public override void Activate(TopDown_custom_myCharacter player)
    {
        base.Activate(player);

        CombatFomulas.Add_health_bonus_up (level_1_added_maximumHealth_value);
    }


    public void OnMMEvent(MMDamageTakenEvent damageTaken_event)
    {
        // Events arrive whenever the component is enabled, so this flag gates counting to the
        // activated addon.
        if (addon_activated)
        {
            if (damageTaken_event.AffectedCharacter == null)
            {
                return;
            }

            // Only damage to the player counts; enemies hit by the player are ignored.
            if (damageTaken_event.AffectedCharacter.CharacterType != Character.CharacterTypes.Player)
            {
                return;
            }

            // The cast drops fractions, so a hit of 9.8 adds 9.
            count += (int)damageTaken_event.DamageCaused;
            if (count >= effectOnCount)
            {
                // Any excess is discarded: with a threshold of 100, hits of 60 and 50 reach 110
                // and the counter returns to 0, not 10.
                count = 0;
                getCount++;

                // Gains are cumulative and never removed here; level 2 adds 3 percent physical
                // damage and reload speed, level 3 adds attack and move speed.
                if (is_level_2)
                {
                    CombatFomulas.Physical_attack_bonus_modifier(level_2_physicalDamageUp_percentage);
                    CombatFomulas.Add_reload_time_down(level_2_reloadSpeed_up_percentage);
                }
                else if (is_level_3)
                {
                    CombatFomulas.Add_atk_speed_bonus_up(level_3_atkSpeed_percentage);
                    CombatFomulas.Add_moveSpeed_bonus_up(level_3_moveSpeed_percentage);
                }
            }

            // Runs on every counted hit so the icon shows progress, not only completed gains.
            if (level_2_buff != null)
            {
                level_2_buff.SetCheckCount(count, effectOnCount, getCount);
            }
            if (level_3_buff != null)
            {
                level_3_buff.SetCheckCount(count, effectOnCount, getCount);
            }
        }
    }

    public override void Level_up_and_set_value(int level)
    {
        base.Level_up_and_set_value(level);
        if (addon_level == 2)
        {
            level_2_buff = BuffPanel.instance.DisplayNoDurationBuff("ACR_102", true);
        }
        else if(addon_level == 3)
        {
            level_3_buff = BuffPanel.instance.DisplayNoDurationBuff("ACR_103", true);
        }
    }

    public override void Activate_level_1_button()
    {
        base.Activate_level_1_button();

        Addon_manager.instance.addon_critical_support_2 = this;
    }

    protected override void OnEnable()
    {
        base.OnEnable();
        this.MMEventStartListening<MMDamageTakenEvent>();
    }

    private void OnDisable()
    {
        this.MMEventStopListening<MMDamageTakenEvent>();
    }
}
