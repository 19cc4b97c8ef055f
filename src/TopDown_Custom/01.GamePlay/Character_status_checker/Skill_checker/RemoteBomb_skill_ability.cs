/*
 * Remote-bomb skill that grants one random elemental boon per activation: water heals, lightning
 * raises attack speed, wind raises movement speed and fire raises total damage. The addon's level
 * decides which boons can roll. The three stat boons run as coroutines that hold their modifier
 * until the shared onGodCurrentTimer passes OnTimer, then remove it. While one runs, skillOn is
 * true, and a new activation starts no new stat boon; it resets the timer and buff icon, extending
 * the current boon.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Dorsatra.Roguelike.TopDown_Custom;

public class RemoteBomb_skill_ability : Skill_ability
{
    [SerializeField] private float initialOnTimer = 4f;

    public float OnTimer = 4f;

    private BuffObject bombSkill_buff;

    private bool skillOn = false;

    private float onGodCurrentTimer = 0f;

    protected override void Awake()
    {
        base.Awake();
    }
    protected override void Skill_start()
    {
        base.Skill_start();

        GetPower();
    }

    public void GetPower()
    {
        // Stays 0, which is water, when none of the level checks match.
        int random_index = 0;
        // Reset on every call; a boon coroutine that is already running reads this same field, so
        // its duration restarts from now.
        onGodCurrentTimer = 0f;


        if (Addon_manager.instance.addon_RemoteBomb_Skill_1.addon_level == 1)
        {
            // Random.Range with ints excludes the upper bound. Level 1 rolls 0 to 3 (any boon),
            // level 2 rolls 0 or 1 (water or lightning), and level 3 rolls 2 or 3 (wind or fire).
            random_index = Random.Range(0, 4);
        }
        else if (Addon_manager.instance.addon_RemoteBomb_Skill_1.is_level_2)
        {
            random_index = Random.Range(0, 2);
        }
        else if (Addon_manager.instance.addon_RemoteBomb_Skill_1.is_level_3)
        {
            random_index = Random.Range(2, 4);
        }

        // A boon is already active: a roll of 0 still heals, and any other roll only refreshes the
        // buff display, while the running boon keeps going with its timer restarted above.
        if (skillOn)
        {
            if (random_index == 0)
            {
                TopDown_custom_myCharacter.instance.waterGodFeedback?.PlayFeedbacks();

                TopDown_custom_myCharacter.instance._health.Heal_health(Addon_manager.instance.addon_RemoteBomb_Skill_1.water_healingValue);
            }
            else
            {
                if (bombSkill_buff != null)
                {
                    bombSkill_buff.ResetBuff();
                }
            }
        }
        else
        {
            // Shows a buff icon lasting OnTimer and keeps the reference so later activations can
            // reset it.
            bombSkill_buff = BuffPanel.instance.DisplayDurationBuff(OnTimer, "ARE_087");

            if (random_index == 0)
            {
                TopDown_custom_myCharacter.instance.waterGodFeedback?.PlayFeedbacks();

                TopDown_custom_myCharacter.instance._health.Heal_health(Addon_manager.instance.addon_RemoteBomb_Skill_1.water_healingValue);
            }
            else if (random_index == 1)
            {
                TopDown_custom_myCharacter.instance.thunderGodFeedback?.PlayFeedbacks();

                StartCoroutine(LightningGod());
            }
            else if (random_index == 2)
            {
                TopDown_custom_myCharacter.instance.windGodFeedback?.PlayFeedbacks();

                StartCoroutine(WindGod());
            }
            else if (random_index == 3)
            {
                TopDown_custom_myCharacter.instance.fireGodFeedback?.PlayFeedbacks();

                StartCoroutine(FireGod());
            }
        }
    }

    public IEnumerator LightningGod()
    {
        // The returned modifier is stored on the addon so the same instance can be removed when
        // the timer ends.
        Addon_manager.instance.addon_RemoteBomb_Skill_1.lightning_atkSpeed_modifier = CombatFomulas.Add_atk_speed_bonus_up(Addon_manager.instance.addon_RemoteBomb_Skill_1.lightning_atkSpeed_percentage);
        skillOn = true;

        // Example: with OnTimer 4, the boon ends once about 4 seconds of frame time have
        // accumulated, unless GetPower resets the timer first.
        while(onGodCurrentTimer <= OnTimer)
        {
            onGodCurrentTimer += Time.deltaTime;
            yield return null;
        }

        CombatFomulas.Remove_atk_speed_bonus_up(Addon_manager.instance.addon_RemoteBomb_Skill_1.lightning_atkSpeed_modifier);
        skillOn = false;
    }

    public IEnumerator WindGod()
    {
        Addon_manager.instance.addon_RemoteBomb_Skill_1.wind_movementSpeed_modifier = CombatFomulas.Add_moveSpeed_bonus_up(Addon_manager.instance.addon_RemoteBomb_Skill_1.wind_movementSpeed_percentage);
        skillOn = true;

        while (onGodCurrentTimer <= OnTimer)
        {
            onGodCurrentTimer += Time.deltaTime;
            yield return null;
        }

        skillOn = false;
        CombatFomulas.Remove_moveSpeed_bonus_up(Addon_manager.instance.addon_RemoteBomb_Skill_1.wind_movementSpeed_modifier);
    }

    public IEnumerator FireGod()
    {
        Addon_manager.instance.addon_RemoteBomb_Skill_1.fire_totalDamage_modifier = CombatFomulas.Total_damage_bonus_modifier(Addon_manager.instance.addon_RemoteBomb_Skill_1.fire_totalDamageBonusPercentage);
        skillOn = true;

        while (onGodCurrentTimer <= OnTimer)
        {
            onGodCurrentTimer += Time.deltaTime;
            yield return null;
        }
        skillOn = false;

        CombatFomulas.Remove_Total_damage_bonus_modifier(Addon_manager.instance.addon_RemoteBomb_Skill_1.fire_totalDamage_modifier);
    }

    public override void Setting_values()
    {
        base.Setting_values();

        // OnTimer is derived from the serialized base on each call, so repeated calls never stack
        // the duration formula.
        OnTimer = CombatFomulas.Get_duration_time(initialOnTimer);
    }
}
