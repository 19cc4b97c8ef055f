/*
 * Movement addon that pushes its bonuses into global CombatFomulas modifiers. It adds move speed
 * on activation, then adds a dash charge or move speed while attacking when a level-up finds the
 * base class's level-2 or level-3 flag set.
 */
using UnityEngine;
using Dorsatra.Roguelike.TopDown_Custom;
using DG.Tweening;
public class Addon_poison_support_2 : Addon_base
{
    public int level_1_movementSpeedBonus_percentage = 5;
    public int level_2_dashCount_value = 1;

    public int level_3_movementSpeedWhileAttack_percentage = 30;

    

    private void Awake()
    {
    }

    public override void Setting_addon_values()
    {
        base.Setting_addon_values();
    }

    public override void Activate(TopDown_custom_myCharacter player)
    {
        base.Activate(player);

        CombatFomulas.Add_moveSpeed_bonus_up(level_1_movementSpeedBonus_percentage);

        
        
    }

    public override void Activate_level_1_button()
    {
        base.Activate_level_1_button();
    }

    public override void Level_up_and_set_value(int level)
    {
        
        base.Level_up_and_set_value(level);

        // Branches on the base class's level flags, not on the level argument; if both flags were
        // set, only the dash bonus would apply.
        if (is_level_2)
        {
            
            CombatFomulas.Add_DashCount_bonus(level_2_dashCount_value);


        }
        else if (is_level_3)
        {
            CombatFomulas.Add_attackingMovementSpeedBonusModifier(level_3_movementSpeedWhileAttack_percentage);
        }
    }
}
