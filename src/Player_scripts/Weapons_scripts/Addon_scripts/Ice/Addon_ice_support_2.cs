/*
 * Adds a total damage bonus of level_1_total on activation, swaps the displayed no-duration buff
 * at levels 2 and 3, and provides Recover_ammo to top up the current main weapon's magazine.
 */
using UnityEngine;
using Kryz.CharacterStats;
using Dorsatra.Roguelike.TopDown_Custom;

public class Addon_ice_support_2 : Addon_base
{
    public int level_1_attackSpeedPercentage = 10;
    public int level_1_coolDownBonus = 10;
    public int level_1_total = 5;

    public int upgradeOnCount = 300;

    public int level_2_coolTimeBonus = 3;

    public int level_2_rangeBonus = 1;
    public float level_2_recover_chance = 5;
    public int level_2_recover_ammo_value = 1;

    public int level_3_physicalDamageBonus_percentage = 2;
    public int level_3_atkSpeedBonus_percentage = 3;

    public int level_3_damage = 25;


    private BuffObject iceBuff;


    private int count;
    private int getCount;



    public override void Activate(TopDown_custom_myCharacter player)
    {
        base.Activate(player);

        CombatFomulas.Total_damage_bonus_modifier(level_1_total);        
    }

    #region Level_1



    public override void Deactive(TopDown_custom_myCharacter player)
    {
        base.Deactive(player);
    }

    public void Recover_ammo()
    {
        // This adds level_2_recover_ammo_value and then clamps to MagazineSize: with a 30 round
        // magazine, 29 becomes 30, and a full 30 becomes 31 and is clamped back to 30.
        TopDown_custom_myCharacter.instance.myCurrentCustomMainWeapon.CurrentAmmoLoaded += level_2_recover_ammo_value;

        if(TopDown_custom_myCharacter.instance.myCurrentCustomMainWeapon.CurrentAmmoLoaded > TopDown_custom_myCharacter.instance.myCurrentCustomMainWeapon.MagazineSize)
        {
            TopDown_custom_myCharacter.instance.myCurrentCustomMainWeapon.CurrentAmmoLoaded = TopDown_custom_myCharacter.instance.myCurrentCustomMainWeapon.MagazineSize;
        }
    }

    public override void Level_up_and_set_value(int level)
    {
        base.Level_up_and_set_value(level);

        // Each level shows its own buff ID. iceBuff keeps only the most recent BuffObject, so the
        // level 2 reference is replaced at level 3.
        if (addon_level == 2)
        {
            iceBuff = BuffPanel.instance.DisplayNoDurationBuff("AIC_102", true);
        }
        else if (addon_level == 3)
        {
            iceBuff = BuffPanel.instance.DisplayNoDurationBuff("AIC_103", true);
        }
    }

    public override void Activate_level_1_button()
    {
        base.Activate_level_1_button();
        Addon_manager.instance.addon_Ice_support_2 = this;
    }

    #endregion
}
