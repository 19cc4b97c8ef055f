/*
 * Adds a Drone_skill_ability component to the player the first time this addon activates, or
 * re-enables the one already on record. The component is stored on Addon_manager so later
 * activations reuse it, and the manager is then asked to renew that skill. Each level-up call that
 * finds is_level_2 set adds level_2_addedCannonDamage to photonCannonDamage.
 */
using Dorsatra.Roguelike.TopDown_Custom;
using BansheeGz.BGDatabase;
using UnityEngine;

public class Addon_drone_skill_1 : Addon_base
{
    public int photonCannonDamage = 100;
    public int cannonBulletAmount = 1;

    public int level_2_addedCannonDamage = 30;
    public int level_3_lifeTime= 15;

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
        // The (bool) cast uses Unity's object test, so a destroyed component counts as missing and
        // a new one is added.
        if (!(bool)Addon_manager.instance.drone_skill_script)
        {
            Addon_manager.instance.drone_skill_script = player.gameObject.AddComponent<Drone_skill_ability>();
        }
        else
        {
            Addon_manager.instance.drone_skill_script.enabled = true;
        }
        
        // Renewal skill.
        Addon_manager.instance.Renewal_skill(Addon_manager.instance.drone_skill_script, "ADR_087");
    }
    
    public override void Level_up_and_set_value(int level)
    {
        base.Level_up_and_set_value(level);

        if (is_level_2)
        {
            photonCannonDamage += level_2_addedCannonDamage;
        }
    }

    public override void Activate_level_1_button()
    {
        base.Activate_level_1_button();
        Addon_manager.instance.addon_Drone_Skill_1 = this;
    }
}
