/*
 * Holds the settings of a health-cost skill and installs the Critical_skill_ability component on
 * the player, which reads these values through Addon_manager. The effect length is the base
 * duration, raised at level 2, passed through CombatFomulas.Get_duration_time.
 */
using Dorsatra.Roguelike.TopDown_Custom;
using UnityEngine;

public class Addon_critical_skill_1 : Addon_base
{
    public float durationTime = 6f;
    public float initialDruationTime = 6f;

    public int consumeHealthValue = 10;

    public int level_1_atkSpeed_percentage = 10;

    public int level_1_criticalChance_percentage = 15;
    
    public int level_1_reloadSpeed_percentage = 15;

    public int level_2_durationValue = 2;

    public int level_3_physicalDamage_percentage = 15;

    /// <summary>
    /// Public because Critical_skill_ability resets and advances it for the running skill window.
    /// </summary>
    public float timer;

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

        Set_critical_skill_ability(player);
    }

    public override void Deactive(TopDown_custom_myCharacter player)
    {
        base.Deactive(player);
    }

    public void Set_critical_skill_ability(TopDown_custom_myCharacter player)
    {
        if (!Addon_manager.instance.critical_skill_ability)
        {
            // Added only once and then re-enabled on later activations, so the player never
            // carries two copies.
            Addon_manager.instance.critical_skill_ability = player.gameObject.AddComponent<Critical_skill_ability>();
        }
        else
        {
            Addon_manager.instance.critical_skill_ability.enabled = true;
        }

        Addon_manager.instance.Renewal_skill(Addon_manager.instance.critical_skill_ability, "ACR_087");
    }


    public override void Level_up_and_set_value(int level)
    {
        base.Level_up_and_set_value(level);

        if(is_level_2)
        {
            // Takes effect when Setting_addon_values next derives durationTime from this base.
            initialDruationTime += level_2_durationValue;
        }
    }

    public override void Activate_level_1_button()
    {
        base.Activate_level_1_button();

        Addon_manager.instance.addon_critical_skill_1 = this;
    }
}
