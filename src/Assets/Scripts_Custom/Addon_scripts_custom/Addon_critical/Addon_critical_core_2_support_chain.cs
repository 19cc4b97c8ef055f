/*
 * Gives the player a critical damage bonus and fires a fan of chain projectiles from a weapon
 * parented to the player at each reload start. Activate applies the optional soul code bonuses to
 * the base count, spread and projectile speed, then sets up the weapon and subscribes Shoot_chain
 * to the reload delegate. Setting_addon_values rebuilds the live projectile count from the base
 * count plus the character's projectile bonus stat. Level-ups change the damage, the count and the
 * spread in place. The base count must be raised alongside the live one so that a later recompute
 * keeps level bonuses.
 */
using Dorsatra.Roguelike.TopDown_Custom;
using MoreMountains.Feedbacks;
using UnityEngine;

public class Addon_critical_core_2_support_chain : Addon_base
{
    public int projectile_amounts = 3;
    /// <summary>
    /// Base count that Setting_addon_values adds the stat bonus to; Awake overwrites the
    /// initializer with the inspector value of projectile_amounts.
    /// </summary>
    int initial_projectile_amounts = 3;
    public int chain_damage = 50;
    public Custom_weapon chain_weapon_script;
    public int level_1_critical_damage_percentage = 50;

    public int level_3_added_damage = 30;

    public Vector3 level_4_projectile_spread_value = new Vector3(0,0,30);
    public int level_4_added_projectile_amount = 2;

    public ParticleSystem[] spawnParticles;

    public MMFeedbacks chainShootFeedbacks;
    public MMFeedbacks chainBackFeedbacks;
    void Awake()
    {
        // Captures the inspector value before any Activate or level-up adds to it.
        initial_projectile_amounts = projectile_amounts;
    }

    public override void Activate(TopDown_custom_myCharacter player)
    {
        base.Activate(player);

        if (SoulCodeManager.Instance.is_sap_chain_on)
        {
            // Added to the base count, not the live one, so the extra chains survive every later
            // recompute in Setting_addon_values.
            initial_projectile_amounts += SoulCodeManager.Instance.added_chainSword_nums;       
            chain_weapon_script.Spread = new Vector3(0,0,40);

            CombatFomulas.Add_projectile_speed_up(SoulCodeManager.Instance.chainSwordSC_projectileSpeed_bonus_value);
        }

        Set_Chain_weapon(player);
        Set_initial_value();

        // From here on every reload start fires a volley; Deactive removes the same handler.
        player.Upgrade_delegate_reload_start += Shoot_chain;

        CombatFomulas.Add_critical_damage_multiple(level_1_critical_damage_percentage);        
    }

    public override void Deactive(TopDown_custom_myCharacter player)
    {
        base.Deactive(player);

        player.Upgrade_delegate_reload_start -= Shoot_chain;
    }

    public void Set_Chain_weapon(TopDown_custom_myCharacter player)
    {
        chain_weapon_script.Initialization();

        // Parenting makes the weapon follow the player; it is then placed on the health model's
        // position, which Shoot_chain also uses as the spawn point.
        chain_weapon_script.transform.parent = player.transform;
        chain_weapon_script.gameObject.SetActive(true);
        chain_weapon_script.gameObject.transform.position = player._health.Model.transform.position;
    }

    public void Shoot_chain(TopDown_custom_myCharacter player)
    {
        chainShootFeedbacks?.PlayFeedbacks();


        for (int i = 0; i < spawnParticles.Length; i++)
        {
            spawnParticles[i].Play();
        }

        // Defaults to the main weapon's absolute aim; it is replaced below only in infinity mode
        // on a gamepad with full auto-aim while the weapon is not already aiming in auto mode.
        Vector3 myAim_direction = TopDown_custom_myCharacter.instance.myCurrentCustomMainWeaponAimScript.CurrentAimAbsolute;

        if (Infinity_mode_game_manager.instance != null && Input_device_checker.instance.current_input == Input_type.GamePad)
        {
            Weapon_input_changer weapon_input_changer = TopDown_custom_myCharacter.instance.myCurrentCustomMainWeaponAimScript.GetComponent<Weapon_input_changer>();

            if (Infinity_mode_game_manager.instance != null && Input_device_checker.instance.current_input == Input_type.GamePad && !weapon_input_changer.aiming_at_automode)
            {
                if (Infinity_mode_game_manager.instance.auto_aim_mode == Auto_aim_mode.Full)
                {
                    myAim_direction = weapon_input_changer.auto_aim_dir;
                }
            }
        }

        Vector3 dir = myAim_direction.normalized;

        // Converts the aim to a rotation about z, for example dir (0,1) gives Atan2 = 90 degrees,
        // so the weapon faces up before the spread is applied.
        Quaternion rotate = Quaternion.Euler(Mathf.Clamp(Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg, -180f,180f) * Vector3.forward);

        chain_weapon_script.gameObject.transform.rotation = rotate;


        // The index and total are passed so the weapon can space each projectile across its
        // Spread; with 5 projectiles, i runs 0 to 4.
        for (int i = 0; i < projectile_amounts; i++)
        {        
            GameObject newProjectile = chain_weapon_script.SpawnProjectile(chain_damage, player.CharacterModel.transform.position, i, projectile_amounts, true);

            // Overrides the spawn position so every chain starts at the health model, matching
            // where the weapon was placed.
            newProjectile.transform.position = TopDown_custom_myCharacter.instance._health.Model.transform.position;

            BackUp_projectile chain_script = newProjectile.GetComponent<BackUp_projectile>();
            // Each projectile gets the shared return feedback so it can play when the chain comes
            // back.
            chain_script.backUpFeedbacks = chainBackFeedbacks;
        }
    }

    public override void Setting_addon_values()
    {
        base.Setting_addon_values();

        // Example: base 3, bonus stat 2 gives 5; after level 4 the base is 5, so the same bonus
        // gives 7. The cast truncates a fractional bonus.
        projectile_amounts = initial_projectile_amounts + (int)TopDown_custom_myCharacter.character_status_base.projectile_amounts_bonus.Value;

        // With the soul code on, the spread is set here: 70 at level 4, otherwise 40, instead of
        // the level-4 inspector value.
        if (SoulCodeManager.Instance.is_sap_chain_on)
        {
            if(addon_level == 4)
            {
                chain_weapon_script.Spread = new Vector3(0, 0, 70);
            }
            else
            {
                chain_weapon_script.Spread = new Vector3(0, 0, 40);
            }
        }
    }


    protected override void Set_initial_value()
    {
        base.Set_initial_value();
    }

    public override void Level_up_and_set_value(int index)
    {
        base.Level_up_and_set_value(index);

        if (addon_level == 3)
        {
            // Example: 50 becomes 80 with the default 30.
            chain_damage += level_3_added_damage;
        }

        if (addon_level == 4)
        {
            projectile_amounts += level_4_added_projectile_amount;
            // Raising the base too keeps the two extra projectiles when Setting_addon_values
            // recomputes the live count.
            initial_projectile_amounts += level_4_added_projectile_amount;

            if (!SoulCodeManager.Instance.is_sap_chain_on)
            {
                chain_weapon_script.Spread = level_4_projectile_spread_value;
            }          
        }
    }
}
