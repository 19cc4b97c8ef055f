/*
 * Shows the player's bonus stats as pairs of localized names and colored values, in one of two
 * layouts. SetAllBonusStat writes into one name text and one value text per stat, found by key
 * through two dictionaries. Set_bonus_stat puts every name into bonus_stat_text and every value
 * into bonus_stat_value, one line each. Both walk stat_list in order, so the inspector arrays and
 * the line order of Set_bonus_value must follow that order. Enabling refreshes the per-stat layout
 * and subscribes to setting events so that a language change redraws it.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using MoreMountains.TopDownEngine;
using Dorsatra.Roguelike.TopDown_Custom;
using MoreMountains.Tools;
 

public class Bonus_stat_display : MonoBehaviour, MMEventListener<Setting_event>
{

    /// <summary>
    /// Single text that receives every localized stat name, one per line, when Set_bonus_stat is
    /// used.
    /// </summary>
    public TextMeshProUGUI bonus_stat_text;
    /// <summary>
    /// Single text that receives every formatted value, one per line, in the same order as
    /// bonus_stat_text.
    /// </summary>
    public TextMeshProUGUI bonus_stat_value;

    /// <summary>
    /// Element i belongs to stat_list[i], so this array needs at least as many entries as stat_list
    /// (20), in the same order, or building the dictionaries throws.
    /// </summary>
    public TextMeshProUGUI[] bonusStatNameTexts;
    /// <summary>
    /// Indexed the same way as bonusStatNameTexts.
    /// </summary>
    public TextMeshProUGUI[] bonusStatValueTexts;

    private Dictionary<string, TextMeshProUGUI> bonusStatNameDict = new Dictionary<string, TextMeshProUGUI>();
    private Dictionary<string, TextMeshProUGUI> bonusStatValueDict = new Dictionary<string, TextMeshProUGUI>();

    /// <summary>
    /// Stat keys in display order. Each key is the row looked up in the localization table, the
    /// dictionary key for its texts and, for some keys, a case label in the switches below, so
    /// renaming one means renaming it in all of those places. Keys must stay unique because
    /// Dictionary.Add throws on a duplicate.
    /// </summary>
    private string[] stat_list = new string[]
    {
        "Physical_damage",
        "Dot_Elemental_damage",
        "Instant_Elemental_damage",
        "Call_damage",
        "Attack_speed",
        "Cool_down",
        "Charge_speed",
        "Projectile_speed",
        "Projectile_count",
        "Move_speed",
        "Range",
        "Duration",
        "Call_count",
        "Critical_damage",
        "Critical_chance",
        "Spell_gem_count",
        "Movement_speed_while_attacking",
        "Revive_count",
        "Dodge_chance",
        "Reroll_count",
    };

    /// <summary>
    /// Only language changes trigger a redraw, because stat names are read from the localization
    /// table on every refresh.
    /// </summary>
    public void OnMMEvent(Setting_event eventType)
    {
        if (eventType.EventType == Setting_type.Language)
        {
            SetAllBonusStat();
        }
    }

    private void OnEnable()
    {
        // Subscribing here and unsubscribing in OnDisable keeps events away while the component is
        // disabled; the immediate refresh picks up any language or stat change made in the
        // meantime.
        this.MMEventStartListening<Setting_event>();
        SetAllBonusStat();
    }

    /// <summary>
    /// Builds the key-to-text dictionaries if they are still empty, then for each stat looks up its
    /// localized name, colors some names, and writes the name and value into that stat's own pair
    /// of texts.
    /// </summary>
    private void SetAllBonusStat()
    {
        // An empty name dictionary marks the first call; later calls skip the fill, so Add never
        // meets a key it already holds.
        if (bonusStatNameDict.Count == 0)
        {
            for (int i = 0; i < stat_list.Length; i++)
            {
                bonusStatNameDict.Add(stat_list[i], bonusStatNameTexts[i]);
                bonusStatValueDict.Add(stat_list[i], bonusStatValueTexts[i]);
            }
        }

        for (int i = 0; i < stat_list.Length; i++)
        {
            string bonusNameText = Infinity_mode_data_manager.Instance.Get_localized_text("System_text_DT", stat_list[i]);

            // Only four stats get a colored name. The first three use TextMeshPro's short hex tag,
            // so a name X becomes <#00f3ff>X</color>, while Revive_count uses the named green
            // color.
            switch (stat_list[i])
            {
                case "Dot_Elemental_damage":
                    bonusNameText = String.Format("<{0}>{1}</color>", "#00f3ff", bonusNameText);
                    break;
                case "Instant_Elemental_damage":
                    bonusNameText = String.Format("<{0}>{1}</color>", "#00f3ff", bonusNameText);
                    break;
                case "Call_damage":
                    bonusNameText = String.Format("<{0}>{1}</color>", "#ffe600", bonusNameText);
                    break;
                case "Revive_count":
                    bonusNameText = String.Format("<color=green>{0}</color>", bonusNameText);
                    break;
            }

            SetBonusName(stat_list[i], bonusNameText);
            // Values are recomputed from the current character state on every refresh, so the
            // display is only as fresh as the last call.
            SetBonusValue(stat_list[i]);
        }
    }

    /// <summary>
    /// Fills the two combined texts instead of the per-stat pairs: names go into bonus_stat_text,
    /// then Set_bonus_value writes values in the same order, so line n of both texts describes
    /// stat_list[n].
    /// </summary>
    public void Set_bonus_stat()
    {
        System.Text.StringBuilder bonusNameBuilder;

        if (bonusStatNameDict.Count == 0)
        {
            for (int i = 0; i < stat_list.Length; i++)
            {
                bonusStatNameDict.Add(stat_list[i], bonusStatNameTexts[i]);
                bonusStatValueDict.Add(stat_list[i], bonusStatValueTexts[i]);
            }

        }

        bonusNameBuilder = new System.Text.StringBuilder();

        for (int i = 0; i < stat_list.Length; i++)
        {
            string bonusNameText = Infinity_mode_data_manager.Instance.Get_localized_text("System_text_DT", stat_list[i]);

            switch (stat_list[i])
            {
                case "Dot_Elemental_damage":
                    bonusNameText = String.Format("<{0}>{1}</color>", "#00f3ff", bonusNameText);
                    break;
                case "Instant_Elemental_damage":
                    bonusNameText = String.Format("<{0}>{1}</color>", "#00f3ff", bonusNameText);
                    break;
                case "Call_damage":
                    bonusNameText = String.Format("<{0}>{1}</color>", "#ffe600", bonusNameText);
                    break;
                case "Revive_count":
                    bonusNameText = String.Format("<color=green>{0}</color>", bonusNameText);
                    break;
            }

            // AppendLine ends every name with a newline, including the last; the value builder
            // does the same, which keeps the two columns aligned.
            bonusNameBuilder.AppendLine(bonusNameText);

        }

        bonus_stat_text.text = bonusNameBuilder.ToString();

        Set_bonus_value();
    }
    /// <summary>
    /// Repeats the per-stat formulas of SetBonusValue by hand in stat_list order, so a change to
    /// either must be copied to the other, and a stat added to stat_list needs its line at the same
    /// position here.
    /// </summary>
    private void Set_bonus_value()
    {
        System.Text.StringBuilder bonusBuilder = new System.Text.StringBuilder();
        // The four damage lines pass the base character status, 100 and false to the combat
        // formulas and show the result as a whole number without a percent sign.
        float physical = CombatFomulas.Calculate_Physical_attack_damage(Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_myCharacter.character_status_base, 100, false);
        bonusBuilder.AppendLine(Text_color_painting(physical, false));
        float dot = CombatFomulas.Calculate_Elemental_attack_dot_damage(Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_myCharacter.character_status_base, 100, false);
        bonusBuilder.AppendLine(Text_color_painting(dot, false));
        float instant = CombatFomulas.Calculate_Elemental_attack_instant_damage(Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_myCharacter.character_status_base, 100, false);
        bonusBuilder.AppendLine(Text_color_painting(instant, false));
        float call = CombatFomulas.Calculate_Call_attack_damage(Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_myCharacter.character_status_base, 100, false);
        bonusBuilder.AppendLine(Text_color_painting(call, false));
        // Multipliers become a percent change from 1: an attack speed multiplier of 1.25 gives
        // (1.25 - 1) * 100 = 25, shown as green 25%, and 0.9 gives -10, shown as red -10%.
        bonusBuilder.AppendLine(Text_color_painting((TopDown_custom_myCharacter.character_status_base.atk_speed_bonus.Value - 1) * 100, true));
        bonusBuilder.AppendLine(Text_color_painting((CombatFomulas.Get_coolDown_percentage() - 1) * 100, true));
        bonusBuilder.AppendLine(Text_color_painting((TopDown_custom_myCharacter.character_status_base.reloadSpeed_bonus.Value - 1) * 100, true));
        bonusBuilder.AppendLine(Text_color_painting((TopDown_custom_myCharacter.character_status_base.projectile_speed_bonus.Value - 1) * 100, true));
        // Counts such as projectile and call amounts are shown as stored, with no offset and no
        // percent sign.
        bonusBuilder.AppendLine(Text_color_painting(TopDown_custom_myCharacter.character_status_base.projectile_amounts_bonus.Value, false));
        bonusBuilder.AppendLine(Text_color_painting((TopDown_custom_myCharacter.character_status_base.movement_speed_bonus.Value - 1) * 100, true));
        bonusBuilder.AppendLine(Text_color_painting((TopDown_custom_myCharacter.character_status_base.atk_range_bonus.Value - 1) * 100, true));
        bonusBuilder.AppendLine(Text_color_painting((TopDown_custom_myCharacter.character_status_base.duration_bonus.Value - 1) * 100, true));
        bonusBuilder.AppendLine(Text_color_painting(TopDown_custom_myCharacter.character_status_base.call_amounts_bonus.Value, false));
        // Critical multiple and chance get a percent sign without the minus-one conversion.
        bonusBuilder.AppendLine(Text_color_painting(TopDown_custom_myCharacter.character_status_base.critical_multiple.Value, true));
        bonusBuilder.AppendLine(Text_color_painting(TopDown_custom_myCharacter.character_status_base.critical_chance.Value, true));
        // With no skill ability equipped, the spell gem line falls back to 1.
        if (Addon_manager.instance.current_equipped_skill_ability != null)
        {
            bonusBuilder.AppendLine(Text_color_painting(Addon_manager.instance.current_equipped_skill_ability.max_cost, false));
        }
        else
        {
            bonusBuilder.AppendLine(Text_color_painting(1, false));
        }
        bonusBuilder.AppendLine(Text_color_painting((TopDown_custom_myCharacter.character_status_base.moveSpeedWhileAttackingBonus.Value - 1) * 100, true));
        // With 3 lives this line reads 2; with 1 life it reads a white 0.
        bonusBuilder.AppendLine(Text_color_painting(TopDown_custom_myCharacter.instance.life - 1, false));
        bonusBuilder.AppendLine(Text_color_painting(TopDown_custom_myCharacter.instance.dodgeChanceValue, true));
        bonusBuilder.AppendLine(Text_color_painting(Infinity_mode_game_manager.instance.reroll_count, false));
        bonus_stat_value.text = bonusBuilder.ToString();
    }

    /// <summary>
    /// The key must be one of stat_list, since the dictionary indexer throws on any other key.
    /// </summary>
    private void SetBonusName(string bonusName, string value)
    {
        bonusStatNameDict[bonusName].text = value;
    }

    /// <summary>
    /// Uses the same formulas as Set_bonus_value for a single stat; a key with no case leaves its
    /// text untouched.
    /// </summary>
    private void SetBonusValue(string bonusName)
    {
        switch (bonusName)
        {
            case "Physical_damage":
                float physical = CombatFomulas.Calculate_Physical_attack_damage(Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_myCharacter.character_status_base, 100, false);
                bonusStatValueDict[bonusName].text = Text_color_painting(physical, false);
                break;
            case "Dot_Elemental_damage":
                float dot = CombatFomulas.Calculate_Elemental_attack_dot_damage(Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_myCharacter.character_status_base, 100, false);
                bonusStatValueDict[bonusName].text = Text_color_painting(dot, false);
                break;
            case "Instant_Elemental_damage":
                float instant = CombatFomulas.Calculate_Elemental_attack_instant_damage(Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_myCharacter.character_status_base, 100, false);
                bonusStatValueDict[bonusName].text = Text_color_painting(instant, false);
                break;
            case "Call_damage":
                float call = CombatFomulas.Calculate_Call_attack_damage(Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_myCharacter.character_status_base, 100, false);
                bonusStatValueDict[bonusName].text = Text_color_painting(call, false);
                break;
            case "Attack_speed":
                bonusStatValueDict[bonusName].text = Text_color_painting((TopDown_custom_myCharacter.character_status_base.atk_speed_bonus.Value - 1) * 100, true);
                break;
            case "Cool_down":
                bonusStatValueDict[bonusName].text = Text_color_painting(((CombatFomulas.Get_coolDown_percentage()) - 1) * 100, true);
                break;
            case "Charge_speed":
                bonusStatValueDict[bonusName].text = Text_color_painting((TopDown_custom_myCharacter.character_status_base.reloadSpeed_bonus.Value - 1) * 100, true);
                break;
            case "Projectile_speed":
                bonusStatValueDict[bonusName].text = Text_color_painting((TopDown_custom_myCharacter.character_status_base.projectile_speed_bonus.Value - 1) * 100, true);
                break;
            case "Projectile_count":
                bonusStatValueDict[bonusName].text = Text_color_painting((TopDown_custom_myCharacter.character_status_base.projectile_amounts_bonus.Value), false);
                break;
            case "Move_speed":
                bonusStatValueDict[bonusName].text = Text_color_painting((TopDown_custom_myCharacter.character_status_base.movement_speed_bonus.Value - 1) * 100, true);
                break;
            case "Range":
                bonusStatValueDict[bonusName].text = Text_color_painting((TopDown_custom_myCharacter.character_status_base.atk_range_bonus.Value - 1) * 100, true);
                break;
            case "Duration":
                bonusStatValueDict[bonusName].text = Text_color_painting((TopDown_custom_myCharacter.character_status_base.duration_bonus.Value - 1) * 100, true);
                break;
            case "Call_count":
                bonusStatValueDict[bonusName].text = Text_color_painting((TopDown_custom_myCharacter.character_status_base.call_amounts_bonus.Value), false);
                break;
            case "Critical_damage":
                bonusStatValueDict[bonusName].text = Text_color_painting((TopDown_custom_myCharacter.character_status_base.critical_multiple.Value), true);
                break;
            case "Critical_chance":
                bonusStatValueDict[bonusName].text = Text_color_painting((TopDown_custom_myCharacter.character_status_base.critical_chance.Value), true);
                break;
            case "Spell_gem_count":
                if (Addon_manager.instance.current_equipped_skill_ability != null)
                {
                    bonusStatValueDict[bonusName].text = Text_color_painting(Addon_manager.instance.current_equipped_skill_ability.max_cost, false);
                }
                else
                {
                    bonusStatValueDict[bonusName].text = Text_color_painting(1, false);
                }
                break;
            case "Movement_speed_while_attacking":
                bonusStatValueDict[bonusName].text = Text_color_painting((TopDown_custom_myCharacter.character_status_base.moveSpeedWhileAttackingBonus.Value - 1) * 100, true);
                break;
            case "Revive_count":
                bonusStatValueDict[bonusName].text = Text_color_painting(TopDown_custom_myCharacter.instance.life - 1, false);
                break;
            case "Dodge_chance":
                bonusStatValueDict[bonusName].text = Text_color_painting(TopDown_custom_myCharacter.instance.dodgeChanceValue, true);
                break;
            case "Reroll_count":
                bonusStatValueDict[bonusName].text = Text_color_painting(Infinity_mode_game_manager.instance.reroll_count, false);
                break;
        }
    }

    private void OnDisable()
    {
        this.MMEventStopListening<Setting_event>();
    }

    /// <summary>
    /// 숫자의 양 음에 대한 텍스트 색 변경자
    /// </summary>
    private string Text_color_painting(float value, bool is_percent)
    {
        // The color comes from the unrounded value, so 0.3 paints green even though it prints as
        // 0; exactly 0 stays white.
        string color = "white";
        if (value > 0)
        {
            color = "green";
        }
        else if (value < 0)
        {
            color = "red";
        }
        // Math.Round with no mode rounds halves to the even neighbor, so 2.5 shows 2 and 3.5 shows
        // 4.
        value = (float)Math.Round(value, 0);
        //소숫점 버리기
        string text = value.ToString();

        if (is_percent)
        {
            text += "%";
        }

        // For example, 25 with is_percent true becomes <color=green>25%</color>.
        text = "<color=" + color + ">" + text + "</color>";

        return text;
    }
}
