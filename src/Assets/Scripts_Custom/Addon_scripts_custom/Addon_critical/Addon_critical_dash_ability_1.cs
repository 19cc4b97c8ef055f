/*
 * On each dash, temporarily raises critical chance and, at level 2 or level 3, adds a second bonus
 * for a duration scaled by CombatFomulas. A coroutine applies the stat modifiers, waits out the
 * shared timer and removes the same modifier instances. A dash while the bonus is active only
 * resets the timer and the buff displays, so the window is extended rather than stacked.
 */
using Dorsatra.Roguelike.TopDown_Custom;
using Kryz.CharacterStats;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Addon_critical_dash_ability_1 : Addon_base
{
    public float durationTime = 2f;
    /// <summary>
    /// Unscaled duration captured in Awake; Setting_addon_values derives durationTime from it each
    /// time.
    /// </summary>
    private float initialDruationTime = 2f;

    public int level_1_criticalChance_percentage = 15;

    public int level_2_criticalDamage_percentage = 30;

    public int level_3_criticalChance_percentage = 5;

    /// <summary>
    /// True while a CriticalDash coroutine holds the modifiers; later dashes check it to avoid
    /// adding them twice.
    /// </summary>
    bool addonOn = false;

    /// <summary>
    /// Shared by every CriticalDash run, so a reset from a new dash lengthens the run that is still
    /// waiting.
    /// </summary>
    float timer;

    StatModifier criticalChance_modifier;
    BuffObject level_1_buff;

    StatModifier level_2_criticalDamage_modifier;
    BuffObject level_2_buff;

    StatModifier level_3_criticalChance_modifier;
    BuffObject level_3_buff;

    void Awake()
    {
        initialDruationTime = durationTime;
    }

    public override void Setting_addon_values()
    {
        base.Setting_addon_values();

        durationTime = CombatFomulas.Get_duration_time(initialDruationTime);
    }

    public override void Activate(TopDown_custom_myCharacter player)
    {
        base.Activate(player);

        player.Delegate_dash_start += StartCriticalDash;
    }

    public override void Deactive(TopDown_custom_myCharacter player)
    {
        base.Deactive(player);
        player.Delegate_dash_start -= StartCriticalDash;
    }

    public void StartCriticalDash(TopDown_custom_myCharacter player)
    {      
        StartCoroutine(CriticalDash());
    }

    public IEnumerator CriticalDash()
    {
        // Reset before the addonOn check so that a dash during the active window restarts the
        // countdown of the coroutine already running.
        timer = 0f;

        if (level_1_buff != null)
        {
            level_1_buff.ResetBuff();
        }
        if(level_2_buff != null)
        {
            level_2_buff.ResetBuff();
        }
        if(level_3_buff != null)
        {
            level_3_buff.ResetBuff();
        }

        if (addonOn)
        {
            // The running coroutine keeps its modifiers and now waits a full durationTime from
            // this dash.
            yield break;
        }
        
        level_1_buff = BuffPanel.instance.DisplayDurationBuff(durationTime, "ACR_071");
        criticalChance_modifier = CombatFomulas.Add_critical_chance(level_1_criticalChance_percentage);

        // The level 2 and level 3 bonuses are exclusive because of the else-if; level 2 wins if
        // both flags are set.
        if(is_level_2)
        {
            level_2_buff = BuffPanel.instance.DisplayDurationBuff(durationTime, "ACR_072");
            level_2_criticalDamage_modifier = CombatFomulas.Add_critical_damage_multiple(level_2_criticalDamage_percentage);            
        }
        else if(is_level_3)
        {
            level_3_buff = BuffPanel.instance.DisplayDurationBuff(durationTime, "ACR_073");
            level_3_criticalChance_modifier = CombatFomulas.Add_critical_chance(level_3_criticalChance_percentage);
        }

        addonOn = true;
       
        // Counts scaled frame time, so the window pauses when Time.timeScale is 0.
        while (timer < durationTime)
        {
            timer += Time.deltaTime;       
            yield return null;
        }

        // Mirrors the branch used when applying, so only the modifier that was added is removed.
        if (is_level_2)
        {
            CombatFomulas.Remove_critical_multiple(level_2_criticalDamage_modifier);
            level_2_criticalDamage_modifier = null;
        }
        else if(is_level_3)
        {
            CombatFomulas.Remove_critical_chance(level_3_criticalChance_modifier);
            level_3_criticalChance_modifier = null;
        }
        CombatFomulas.Remove_critical_chance(criticalChance_modifier);
        criticalChance_modifier = null;

        addonOn = false;
               
    }

   

    public override void Level_up_and_set_value(int level)
    {
        base.Level_up_and_set_value(level);
    }
}
