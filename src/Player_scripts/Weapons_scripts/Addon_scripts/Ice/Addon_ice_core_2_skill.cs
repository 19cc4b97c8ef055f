/*
 * Gives the player the ice aura skill. Activate attaches the shared aura model from Addon_manager
 * to the player and adds or re-enables one Ice_ora_mei_skill_ability. It copies the damage and the
 * model into that ability. It then starts a coroutine that waits for an equipped skill ability
 * before Renewal_skill installs the aura. Level ups add call damage and duration modifiers at
 * level 2 and physical and elemental attack bonuses at level 3.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Kryz.CharacterStats;
using Dorsatra.Roguelike.TopDown_Custom;
using MoreMountains.TopDownEngine;
using MoreMountains.Tools;

#region Core skill 2
// 얼음 오라 스킬
public class Addon_ice_core_2_skill : Addon_base
{
    /// <summary>
    /// This value is copied into the ability on Activate, so a later change reaches the ability
    /// only on the next Activate.
    /// </summary>
    public int ice_ora_damage = 20;
    public StatModifier level_2_skill_ora_call_damage_bonus_modifier;
    public float level_2_skill_ora_call_damage_bonus_percentage = 15;
    public StatModifier level_2_skill_ora_duration_bonus_modifier;
    public float level_2_skill_ora_duration_bonus_percentage = 10;
    public float level_3_physical_damage_bonus_percentage = 10;
    public float level_3_elemental_damage_bonus_percentage = 10;

    private StatModifier level_4_skill_gem_modifier;
    public float level_4_skill_ora_frozenGem_percentage = 20;

    private void Awake()
    {
    }



    public override void Activate(TopDown_custom_myCharacter player)
    {
        base.Activate(player);

        // 얼음 오라 세팅 필요 아이템 초기화
        Addon_manager.instance.ice_ora_weapon_model.transform.parent = player.transform;
        Addon_manager.instance.ice_ora_weapon_model.SetActive(true);
        Addon_manager.instance.ice_ora_weapon_model.transform.position = player.transform.position;

        // The component is added to the player only once and kept on Addon_manager, and later
        // activations just enable it again. The bool test on a Unity object is also false for a
        // destroyed component.
        if (!Addon_manager.instance.ice_ora_skill_ability)
        {
            Addon_manager.instance.ice_ora_skill_ability = player.gameObject.AddComponent<Ice_ora_mei_skill_ability>();
        }
        else
        {
            Addon_manager.instance.ice_ora_skill_ability.enabled = true;
        }

        // IceOra 세팅
        Addon_manager.instance.ice_ora_skill_ability.ice_ora_damage = ice_ora_damage;
        Addon_manager.instance.ice_ora_skill_ability.is_random_aim_weapon = true;
        Addon_manager.instance.ice_ora_skill_ability.custom_weapon_model = Addon_manager.instance.ice_ora_weapon_model;

        StartCoroutine(Renewal_skill_after_setting());

    }

    /// <summary>
    /// This polls once per frame until current_equipped_skill_ability is set, so Renewal_skill only
    /// runs once a skill slot exists. If it is never set, the coroutine keeps waiting.
    /// </summary>
    IEnumerator Renewal_skill_after_setting()
    {
        while (Addon_manager.instance.current_equipped_skill_ability == null)
        {
            yield return null;
        }

        Addon_manager.instance.Renewal_skill(Addon_manager.instance.ice_ora_skill_ability, "AIC_047");
    }

    public override void Deactive(TopDown_custom_myCharacter player)
    {
        base.Deactive(player);
    }

    public override void Level_up_and_set_value(int level)
    {
        base.Level_up_and_set_value(level);

        if(addon_level == 2)
        {
            // Level 2 keeps the returned modifiers in fields, while level 3 applies its bonuses
            // without keeping them.
            level_2_skill_ora_call_damage_bonus_modifier = CombatFomulas.Call_attack_bonus_modifier(level_2_skill_ora_call_damage_bonus_percentage);
            level_2_skill_ora_duration_bonus_modifier = CombatFomulas.Add_duration_up(level_2_skill_ora_duration_bonus_percentage);
        }
        else if(addon_level == 3)
        {
            CombatFomulas.Physical_attack_bonus_modifier(level_3_physical_damage_bonus_percentage);
            CombatFomulas.Elemental_attack_bonus_modifier(level_3_elemental_damage_bonus_percentage);
        }
    }

    public override void Setting_addon_values()
    {
        base.Setting_addon_values();

    }

    public override void Activate_level_1_button()
    {
        base.Activate_level_1_button();

        Addon_manager.instance.addon_ice_core_2_skill = this;

    }

}
#endregion
