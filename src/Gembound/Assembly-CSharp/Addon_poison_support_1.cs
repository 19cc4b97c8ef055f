/*
 * Poison support addon whose levels raise poison damage at level 2 and cooldown at level 3 through
 * global modifiers. It also counts calls to its dart and mushroom methods toward repeatable
 * attack-speed and range bonuses. Both methods share one counter and one reward tally, and each
 * pushes its progress to a buff display after every call.
 */
using UnityEngine;
using Dorsatra.Roguelike.TopDown_Custom;

public class Addon_poison_support_1 : Addon_base
{
    public int level_1_infect_chance_percentage;
    public int level_1_infect_num = 1;

    public int dartCount = 250;
    public int mushRoomCount = 100;
    /// <summary>
    /// Shared by Get_dart_upgrade and Get_mushroom_upgrade, so calls to either method advance the
    /// same progress.
    /// </summary>
    public int count;

    public int getCount;
    

    public float level_2_atkSpeedUp_percentage = 0.1f;
    public float level_2_reloadSpeedPercentage = 1f;
    public int level_2_poisonDamage = 2;

    public int level_3_cooldown_percentage = 5;

    public float level3_range = 0.5f;

   
    BuffObject poison_support_1_2_buff;
    BuffObject poison_support_1_3_buff;
    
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

        
    }

    public void Get_dart_upgrade()
    {
        count += 1;

        // The comparison is strict: with dartCount 250 the bonus fires on the 251st call, then
        // count restarts at 0.
        if (count > dartCount)
        {
            CombatFomulas.Add_atk_speed_bonus_up(level_2_atkSpeedUp_percentage);
            
            count = 0;
            getCount += 1;
            

        }

        poison_support_1_2_buff.SetCheckCount(count, dartCount, getCount);

    }

    public void Get_mushroom_upgrade()
    {
        count += 1;

        if (count > mushRoomCount)
        {
            CombatFomulas.Add_atk_range_up(level3_range);

            count = 0;
            getCount += 1;
        }

        poison_support_1_3_buff.SetCheckCount(count, mushRoomCount, getCount);
    }

    public override void Level_up_and_set_value(int level)
    {

        
        base.Level_up_and_set_value(level);
        if (level == 2)
        {
            
            // Changes the shared value on Status_effect_manager rather than a field of this addon.
            Status_effect_manager.instance.poison_damage = Status_effect_manager.instance.poison_damage + level_2_poisonDamage;


        }
        else if (level == 3)
        {

            CombatFomulas.Add_coolDown_up(level_3_cooldown_percentage);
        }
    }

    public override void Activate_level_1_button()
    {
        base.Activate_level_1_button();

        Addon_manager.instance.addon_poison_support_1 = this;
    }
}
