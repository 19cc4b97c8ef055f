/*
 * Sets up the thunder wave skill. Activation adds a Bolt_skill_ability to the player the first
 * time and re-enables it on later activations, renews the skill entry, and pushes damage, freeze
 * duration and radius into it. Level 2 raises the damage and level 3 enlarges the radius and
 * replaces the freeze base. Setting_addon_values then writes the freeze time, scaled by the
 * duration formula, and the radius, scaled by the range bonus. Deactive only disables the
 * component, so it is reused later.
 */
using Dorsatra.Roguelike.TopDown_Custom;
using DamageNumbersPro;
using UnityEngine;

public class Addon_bolt_skill_thunder_wave : Addon_base
{
    public int thunder_wave_damage = 80;
    public float thunder_wave_freeze_duration = 3f;
    public float wave_radius = 6.2f;
    public float initial_wave_radius = 6.2f;
    private int need_attack_enemies_num;
    public int level_2_addedDamage = 50;
    public int level_3_rangePercentage = 25;
    float initial_freeze_duration;
    public int level_3_freeze_duration;
    private void Awake()
    {
        initial_freeze_duration = thunder_wave_freeze_duration;
        initial_wave_radius = wave_radius;
    }

    public override void Activate(TopDown_custom_myCharacter player)
    {
        if (!Addon_manager.instance.bolt_skill_script)
        {
            // The component is created once and stored in Addon_manager, so later activations
            // re-enable the same instance.
            Addon_manager.instance.bolt_skill_script = player.gameObject.AddComponent<Bolt_skill_ability>();
        }
        else
        {
            Addon_manager.instance.bolt_skill_script.enabled = true;
        }
        Addon_manager.instance.Renewal_skill(Addon_manager.instance.bolt_skill_script, "ABO_087");
        Addon_manager.instance.bolt_skill_script.damage = thunder_wave_damage;
        Addon_manager.instance.bolt_skill_script.freeze_duration = thunder_wave_freeze_duration;
        Addon_manager.instance.bolt_skill_script.thunder_wave_radius = wave_radius;
        // Runs after the skill component is configured, so the base activation sees the updated
        // values.
        base.Activate(player);

    }


    public override void Deactive(TopDown_custom_myCharacter player)
    {
        Addon_manager.instance.bolt_skill_script.enabled = false;
        base.Deactive(player);
    }



    protected override void Set_initial_value()
    {
        base.Set_initial_value();
    }

    public override void Level_up_and_set_value(int level)
    {
        base.Level_up_and_set_value(level);
        if (addon_level == 2)
        {           
          thunder_wave_damage += level_2_addedDamage;
          Addon_manager.instance.bolt_skill_script.damage = thunder_wave_damage;
        }
        else if (addon_level == 3)
        {
            // Example: 6.2 + 6.2 × 25 × 0.01 = 7.75, which Setting_addon_values then multiplies by
            // the range bonus.
            initial_wave_radius += initial_wave_radius * level_3_rangePercentage * 0.01f;
            thunder_wave_freeze_duration = initial_freeze_duration + ((initial_freeze_duration * level_3_rangePercentage) * 0.01f);
            // The skill's freeze time and the freeze base both take level_3_freeze_duration, which
            // replaces the value computed on the line above.
            Addon_manager.instance.bolt_skill_script.freeze_duration = level_3_freeze_duration;
            initial_freeze_duration = level_3_freeze_duration;
        }
        Setting_addon_values();
    }

    public override void Setting_addon_values()
    {
        base.Setting_addon_values();
        // Recomputed from the base on every call, so the duration bonus is applied once, not
        // stacked.
        Addon_manager.instance.bolt_skill_script.freeze_duration = CombatFomulas.Get_duration_time(initial_freeze_duration);
        Addon_manager.instance.bolt_skill_script.thunder_wave_radius = initial_wave_radius * TopDown_custom_myCharacter.character_status_base.atk_range_bonus.Value;
    }

    public override void Activate_level_1_button()
    {
        base.Activate_level_1_button();
        Addon_manager.instance.addon_bolt_skill_1 = this;
    }

}
