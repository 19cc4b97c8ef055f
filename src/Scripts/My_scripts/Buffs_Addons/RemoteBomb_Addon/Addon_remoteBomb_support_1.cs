/*
 * Applies lasting global stat changes through CombatFomulas. Activation adds a projectile count
 * bonus and a movement speed change. A level-up then adds a physical damage bonus at level 2 or an
 * elemental damage-over-time bonus at level 3.
 */
using Dorsatra.Roguelike.TopDown_Custom;
using UnityEngine;

public class Addon_remoteBomb_support_1 : Addon_base
{
    #region 강화 관련 변수
    public int level_1_projectileAmountBonus = 1;
    public int level_1_movementSpeedPenaltyPercentage = 15;
    public int level_2_physical_damage_bonus = 20;
    public int level_3_elemental_damage_bonus = 20;
    #endregion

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
        CombatFomulas.Add_projectile_amounts_bonus(level_1_projectileAmountBonus);
        // level_1_movementSpeedPenaltyPercentage is passed unchanged to the movement speed bonus
        // call.
        CombatFomulas.Add_moveSpeed_bonus_up(level_1_movementSpeedPenaltyPercentage);
    }

    public override void Level_up_and_set_value(int level)
    {
        base.Level_up_and_set_value(level);
        // Each level-up call applies at most one branch, and the level 2 check is tested first.
        if (is_level_2) //강화 2단계
        {
            CombatFomulas.Physical_attack_bonus_modifier(level_2_physical_damage_bonus);
        }
        else if (is_level_3) //강화 3단계
        {
            CombatFomulas.Elemental_attack_dot_bonus_modifier(level_3_elemental_damage_bonus);
        }
    }

    public override void Activate_level_1_button()
    {
        base.Activate_level_1_button();
    }
}
