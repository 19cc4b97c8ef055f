/*
 * Gives the player the remote bomb skill. Activate adds a RemoteBomb_skill_ability to the player's
 * object once, keeps it on Addon_manager and passes it to Renewal_skill; later activations
 * re-enable the stored component instead of adding another.
 */
using Dorsatra.Roguelike.TopDown_Custom;
using UnityEngine;

public class Addon_remoteBomb_skill_1 : Addon_base
{
    #region 강화 관련 변수
    public int water_healingValue = 2;
    #endregion

    #region 강화 마다 다른 수치 변수
    public int lightning_atkSpeed_percentage = 15;
    public int wind_movementSpeed_percentage = 20;
    public int fire_totalDamageBonusPercentage = 7;
    #endregion

    public Kryz.CharacterStats.StatModifier lightning_atkSpeed_modifier = null;
    public Kryz.CharacterStats.StatModifier wind_movementSpeed_modifier = null;
    public Kryz.CharacterStats.StatModifier fire_totalDamage_modifier = null;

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
        // Unity's Object bool check treats a destroyed component as missing, so a destroyed
        // ability is added again rather than re-enabled.
        if (!Addon_manager.instance.remoteBomb_skill_ability)
        {
            Addon_manager.instance.remoteBomb_skill_ability = player.gameObject.AddComponent<RemoteBomb_skill_ability>(); 
        }
        else
        {
            Addon_manager.instance.remoteBomb_skill_ability.enabled = true;
        }

        // Runs on every activation, whether the ability was just added or re-enabled.
        Addon_manager.instance.Renewal_skill(Addon_manager.instance.remoteBomb_skill_ability, "ARE_087");
    }

    public override void Deactive(TopDown_custom_myCharacter player)
    {
        base.Deactive(player);
    }

    public override void Level_up_and_set_value(int level)
    {
        base.Level_up_and_set_value(level);
    }

    public override void Activate_level_1_button()
    {
        base.Activate_level_1_button();
        // Stores this instance on Addon_manager under addon_RemoteBomb_Skill_1.
        Addon_manager.instance.addon_RemoteBomb_Skill_1 = this;
    }
}
