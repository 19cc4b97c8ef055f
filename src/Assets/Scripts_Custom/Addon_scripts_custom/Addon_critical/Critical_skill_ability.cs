/*
 * Runs the critical skill: firing costs health, then a timed window adds attack speed, critical
 * chance and reload speed, plus physical damage at level 3. All settings and the shared timer come
 * from the addon registered as addon_critical_skill_1 in Addon_manager, so that addon must be
 * registered before the skill is used. Stat modifiers are kept in fields so removal targets the
 * same instances, and a second use during the window only restarts the timer and the buff display.
 */
using Dorsatra.Roguelike.TopDown_Custom;
using Kryz.CharacterStats;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Critical_skill_ability : Skill_ability
{
    bool addonOn = false;

    StatModifier level_1_atkSpeedModifier;
    StatModifier level_1_criticalChanceModifier;
    StatModifier level_1_reloadSpeedModifier;
    StatModifier level_3_physicalDamageModifier;

    BuffObject level_1_buff;
    BuffObject level_3_buff;

    public override void Skill_shoot(TopDown_custom_myCharacter player)
    {        
        // Health must be strictly above the cost: with a cost of 10, 10 health refuses the skill,
        // plays the need-HP feedback and returns before base.Skill_shoot.
        if (TopDown_custom_myCharacter.instance._health.CurrentHealth > Addon_manager.instance.addon_critical_skill_1.consumeHealthValue)
        {
            // The cost goes through the normal damage path with critical_skill_attacker as the
            // source, and the health bar is refreshed afterwards.
            TopDown_custom_myCharacter.instance.player_health.Damage(Addon_manager.instance.addon_critical_skill_1.consumeHealthValue, TopDown_custom_myCharacter.instance.critical_skill_attacker, 0, 1.0f, Vector3.one);
            TopDown_custom_myCharacter.instance._health.UpdateHealthBar(true);
        }
        else
        {
            player.needHPFeedback?.PlayFeedbacks();
            return;
        }
        base.Skill_shoot(player);
    }

    protected override void Skill_start()
    {
        base.Skill_start();

        StartCriticalSkill(TopDown_custom_myCharacter.instance);
    }
    public override void Setting_values()
    {
        base.Setting_values();
    }
    public void StartCriticalSkill(TopDown_custom_myCharacter player)
    {    
        StartCoroutine(CriticalSkill());       
    }
    
    public IEnumerator CriticalSkill()
    {
        // Reset before the addonOn check so that a repeat use extends the window of the coroutine
        // already running.
        Addon_manager.instance.addon_critical_skill_1.timer = 0f;

        if (addonOn)
        {
            if (level_1_buff != null)
            {
                level_1_buff.ResetBuff();
            }
            // The running coroutine keeps its modifiers; only the level 1 buff display is
            // restarted, not the level 3 one.
            yield break;
        }

        level_1_buff = BuffPanel.instance.DisplayDurationBuff(Addon_manager.instance.addon_critical_skill_1.durationTime, "ACR_087");
        TopDown_custom_myCharacter.instance.spartanSkillFeedback?.PlayFeedbacks();

        level_1_atkSpeedModifier = CombatFomulas.Add_atk_speed_bonus_up(Addon_manager.instance.addon_critical_skill_1.level_1_atkSpeed_percentage);

        level_1_criticalChanceModifier = CombatFomulas.Add_critical_chance(Addon_manager.instance.addon_critical_skill_1.level_1_criticalChance_percentage);

        level_1_reloadSpeedModifier = CombatFomulas.Add_reload_time_down(Addon_manager.instance.addon_critical_skill_1.level_1_reloadSpeed_percentage);


        if (Addon_manager.instance.addon_critical_skill_1.is_level_3)
        {
            level_3_buff = BuffPanel.instance.DisplayDurationBuff(Addon_manager.instance.addon_critical_skill_1.durationTime, "ACR_083");
            level_3_physicalDamageModifier = CombatFomulas.Physical_attack_bonus_modifier(Addon_manager.instance.addon_critical_skill_1.level_3_physicalDamage_percentage);
        }

        addonOn = true;

        // Uses <=, so the window ends once the timer exceeds durationTime.
        while (Addon_manager.instance.addon_critical_skill_1.timer <= Addon_manager.instance.addon_critical_skill_1.durationTime)
        {
            Addon_manager.instance.addon_critical_skill_1.timer += Time.deltaTime;
            yield return null;
        }


        CombatFomulas.Remove_atk_speed_bonus_up(level_1_atkSpeedModifier);
        CombatFomulas.Remove_critical_chance(level_1_criticalChanceModifier);
        CombatFomulas.Remove_reload_time_down(level_1_reloadSpeedModifier);

        // Level is checked again rather than the stored modifier, so the check must give the same
        // result as when the window started.
        if (Addon_manager.instance.addon_critical_skill_1.is_level_3)
        {
            CombatFomulas.Remove_Physical_attack_bonus_modifier(level_3_physicalDamageModifier);
        }

        addonOn = false;

    }

}
