/*
 * Sets up a blind-shot skill. Activation readies a projectile weapon on the character model and
 * hands a Poison_skill_ability on the character to Addon_manager, and that ability fires from this
 * weapon. Setting_addon_values rebuilds the shot count from a base count plus the character's
 * projectile bonus, and level 2 raises that base. Activate_level_1_button stores this instance
 * where Poison_skill_ability reads the weapon, count and level.
 */
using UnityEngine;
using Dorsatra.Roguelike.TopDown_Custom;
using Cinemachine;

public class Addon_poison_skill_1 : Addon_base
{
    public Custom_weapon blindShotWeapon;
    public int blindShotAmounts = 5;
    /// <summary>
    /// Base count copied from the inspector value in Awake; level-ups add to it.
    /// </summary>
    int initialBlindShotAmounts;
    public int added_blindShot_amounts = 3;

    private void Awake()
    {
        initialBlindShotAmounts = blindShotAmounts;
    }

    public override void Setting_addon_values()
    {
        base.Setting_addon_values();
        // The int cast truncates the bonus: base 5 with a bonus of 1.6 gives 6 shots.
        blindShotAmounts = initialBlindShotAmounts + (int)TopDown_custom_myCharacter.character_status_base.projectile_amounts_bonus.Value;
    }

    public override void Activate(TopDown_custom_myCharacter player)
    {
        
        base.Activate(player);
        Set_blindShotWeapon();
    }


    public void Set_blindShotWeapon()
    {
        blindShotWeapon.Initialization();
        blindShotWeapon.gameObject.SetActive(true);
        blindShotWeapon.transform.position = TopDown_custom_myCharacter.instance._health.Model.transform.position;
        blindShotWeapon.transform.parent = TopDown_custom_myCharacter.instance._health.Model.transform;
        // Unity null check: the component is added once and only re-enabled on later activations,
        // so repeats don't stack duplicates.
        if (!Addon_manager.instance.poison_skill_ability)
        {
            Addon_manager.instance.poison_skill_ability = TopDown_custom_myCharacter.instance.gameObject.AddComponent<Poison_skill_ability>();
        }
        else
        {
            Addon_manager.instance.poison_skill_ability.enabled = true;
        }

        Addon_manager.instance.Renewal_skill(Addon_manager.instance.poison_skill_ability, "APO_087");


    }

    public override void Level_up_and_set_value(int level)
    {
        
        base.Level_up_and_set_value(level);
        if (addon_level == 2)
        {
            initialBlindShotAmounts += added_blindShot_amounts;
        }

    }

    public override void Activate_level_1_button()
    {
        base.Activate_level_1_button();

        Addon_manager.instance.addon_poison_skill_1 = this;
    }
}
