/*
 * Raises the experience pickup range on activation and again at level 2, and the gold drop chance
 * at level 3, all through CombatFomulas. It also stores itself on Addon_manager.
 */
using Dorsatra.Roguelike.TopDown_Custom;
using UnityEngine;

public class Addon_remoteBomb_support_2 : Addon_base
{
    #region 강화 관련 변수
    /// <summary>
    /// Both range bonuses default to 0 unless set in the inspector.
    /// </summary>
    public int level_1_expRangeBonus;
    public int level_2_expRangeBonus;
    public int level_3_goldAmountBonus = 20;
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
        CombatFomulas.Add_Xp_range_bonus(level_1_expRangeBonus);
    }

    public override void Level_up_and_set_value(int level)
    {
        base.Level_up_and_set_value(level);
        // Only one branch runs per level-up call, and the level 2 check comes first.
        if (is_level_2) //강화 2단계
        {
            CombatFomulas.Add_Xp_range_bonus(level_2_expRangeBonus);
        }
        else if (is_level_3) //강화 3단계
        {
            CombatFomulas.Add_Gold_drop_chance_bonus(level_3_goldAmountBonus);
        }
    }

    public override void Activate_level_1_button()
    {
        base.Activate_level_1_button();
        Addon_manager.instance.addon_remoteBomb_support_2 = this;
    }
}
