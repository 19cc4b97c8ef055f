/*
 * Grants a timed stat buff each time the character dashes. Activate hooks StartLinkDash onto the
 * dash-start delegate, and each dash starts LinkDash, which applies stat modifiers and buff icons
 * for durationTime and removes the modifiers when that time runs out. The addonOn flag and the
 * shared timer field make a dash during an active buff restart the countdown instead of adding a
 * second set of modifiers.
 */
using Dorsatra.Roguelike.TopDown_Custom;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Addon_remoteBomb_dash_1 : Addon_base
{
    #region 강화 관련 변수
    public float durationTime = 2f;
    #endregion
    /// <summary>
    /// Base duration captured in Awake; Setting_addon_values derives durationTime from it, so
    /// repeated calls never compound the duration formula.
    /// </summary>
    private float initialDruationTime = 2f;
    private bool addonOn;
    /// <summary>
    /// Shared with the running LinkDash loop, so a later call that zeroes it extends the earlier
    /// call's countdown.
    /// </summary>
    private float timer;
    #region 강화별 수치 변수
    public int level_1_atkSpeed_percentage = 10;
    public int level_2_atkSpeed_percentage = 15;
    public int level_3_physicalDamage_percentage = 10;
    #endregion
    #region Modifier들
    Kryz.CharacterStats.StatModifier atkSpeed_modifier = null;
    #endregion
    #region BuffObject
    BuffObject bomb_dash_buff;
    BuffObject bomb_dash_buff2;
    #endregion

    Kryz.CharacterStats.StatModifier level_3_physicalDamage_modifier = null;
    BuffObject bomb_dash_buff3;

    private void Awake()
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
        player.Delegate_dash_start += new TopDown_custom_myCharacter.delegate_dash_start(StartLinkDash);
    }
    public void StartLinkDash(TopDown_custom_myCharacter player)
    {
        StartCoroutine(LinkDash());
    }

    public IEnumerator LinkDash()
    {
        // With durationTime 2, a dash at 0 s and another at 1.5 s: the second call zeroes timer
        // and exits, and the first loop keeps the buff until 3.5 s.
        timer = 0;
        // Existing buff icons are reset on every dash, even when the call then exits because the
        // buff is already running.
        if (bomb_dash_buff != null)
        { 
            bomb_dash_buff.ResetBuff();
        }
        if (bomb_dash_buff2 != null)
        {
            bomb_dash_buff2.ResetBuff();
        }
        if (bomb_dash_buff3 != null)
        {
            bomb_dash_buff3.ResetBuff();
        }

        if (addonOn)
        { 
            yield break;
        }
        TopDown_custom_myCharacter.instance.atkSpeedUpFeedbacks?.PlayFeedbacks();


        // The checks run in this order. Level 3 uses level_1_atkSpeed_percentage for attack speed
        // and adds a physical damage modifier.
        if (addon_level == 1)
        {
            bomb_dash_buff = BuffPanel.instance.DisplayDurationBuff(durationTime, "ARE_071");
            atkSpeed_modifier = CombatFomulas.Add_atk_speed_bonus_up(level_1_atkSpeed_percentage);
        }
        else if (is_level_2)
        {
            bomb_dash_buff = BuffPanel.instance.DisplayDurationBuff(durationTime, "ARE_071");
            bomb_dash_buff2 = BuffPanel.instance.DisplayDurationBuff(durationTime, "ARE_072");
            atkSpeed_modifier = CombatFomulas.Add_atk_speed_bonus_up(level_2_atkSpeed_percentage);
        }
        else if (is_level_3)
        {
            bomb_dash_buff = BuffPanel.instance.DisplayDurationBuff(durationTime, "ARE_071");
            bomb_dash_buff3 = BuffPanel.instance.DisplayDurationBuff(durationTime, "ARE_073");
            atkSpeed_modifier = CombatFomulas.Add_atk_speed_bonus_up(level_1_atkSpeed_percentage);
            level_3_physicalDamage_modifier = CombatFomulas.Physical_attack_bonus_modifier(level_3_physicalDamage_percentage);
        }
        // Marks the buff as running, so dashes that follow only reset the timer and icons.
        addonOn = true;
        while (timer < durationTime)
        {
            timer += Time.deltaTime;
            yield return null;
        }
        // Modifiers are removed and nulled before addonOn clears, so the next dash creates fresh
        // ones.
        if (is_level_3)
        {
            CombatFomulas.Remove_Physical_attack_bonus_modifier(level_3_physicalDamage_modifier);
            level_3_physicalDamage_modifier = null;
        }
        CombatFomulas.Remove_atk_speed_bonus_up(atkSpeed_modifier);
        atkSpeed_modifier = null;
        addonOn = false;
    }

    public override void Deactive(TopDown_custom_myCharacter player)
    {
        base.Deactive(player);
        player.Delegate_dash_start -= new TopDown_custom_myCharacter.delegate_dash_start(StartLinkDash);
    }

    public override void Level_up_and_set_value(int level)
    {
        base.Level_up_and_set_value(level);
    }

    public override void Activate_level_1_button()
    {
        base.Activate_level_1_button();
        Addon_manager.instance.addon_RemoteBomb_Dash_1 = this;
    }
}
