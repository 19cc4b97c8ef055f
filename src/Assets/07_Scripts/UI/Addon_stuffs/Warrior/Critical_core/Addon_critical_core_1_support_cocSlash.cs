/*
 * Fires slash projectiles from this add-on's own weapon whenever the player lands a critical
 * attack, optionally joined by slashes from the soul-code slash weapons. Activate parents and
 * places the weapon, subscribes Shoot_slash to the critical-attack delegate and adds critical
 * chance keyed by this add-on; Deactive undoes the subscription and removes the keyed and stored
 * modifiers. Shoot_slash runs a coroutine that spawns projectile_amounts slashes 0.2 seconds
 * apart, choosing forward or back spawns from the facing and auto-aim state. It adds drain at
 * level 2 and an extra opposite slash at level 4, while level-ups add range at level 3 and
 * critical damage at level 4.
 */
using Dorsatra.Roguelike.TopDown_Custom;
using Kryz.CharacterStats;
using MoreMountains.Feedbacks;
using MoreMountains.TopDownEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Addon_critical_core_1_support_cocSlash : Addon_base
{
    public MMFeedbacks slashShootFeedbacks;
    public Custom_weapon slash_weapon_script;
    public int projectile_amounts = 1;
    public int initial_projectile_amounts = 1;
    public int slash_damage = 50;
    public ParticleSystem[] spawnParticles;
    
    /// <summary>
    /// One cached wait object is reused for every slash, so the coroutine allocates no new
    /// WaitForSeconds per projectile.
    /// </summary>
    WaitForSeconds slash_term = new WaitForSeconds(0.2f);

    public int level_1_critical_chance = 20;

    public float level_2_drain_chance_percentage = 0.1f;
    /// <summary>
    /// Only the level 4 extra slash uses this value; the main slash changes only its drain chance.
    /// </summary>
    public float level_2_drain_value_percentage = 10f;

    public float level_3_range_bonus_percentage = 10f;
    StatModifier level_3_range_modifier;

    public int level_4_critical_damage_value;
    

    Weapon_input_changer inputChanger;

    void Awake()
    {
        // Copies the inspector value as the base count, which the critical-chance legend add-on
        // may raise and Setting_addon_values then builds on.
        initial_projectile_amounts = projectile_amounts;
    }

    public override void Activate(TopDown_custom_myCharacter player)
    {
        base.Activate(player);

        Set_coc_slash_weapon(player);
        Set_initial_value();
        player.Delegate_attack_critical += Shoot_slash;
        CombatFomulas.Add_critical_chance(this, level_1_critical_chance);
    }

    public override void Deactive(TopDown_custom_myCharacter player)
    {
        base.Deactive(player);
        player.Delegate_attack_critical -= Shoot_slash;
        CombatFomulas.Remove_critical_chance(this);
        CombatFomulas.Remove_critical_multiple(this);
        CombatFomulas.Remove_atk_range_up(level_3_range_modifier);
    }

    public void Set_coc_slash_weapon(TopDown_custom_myCharacter player)
    {
        // Soul-code slash weapons are initialized only while is_sae_slash_on is set, and unlike
        // slash_weapon_script they are not reparented or moved here.
        if(SoulCodeManager.Instance.is_sae_slash_on)
        {
            for(var x=0; x<SoulCodeManager.Instance.SC_slash_weapons.Length; x++)
            {
                SoulCodeManager.Instance.SC_slash_weapons[x].Initialization();
            }
        }

        slash_weapon_script.Initialization();
        slash_weapon_script.transform.parent = player.transform;
        slash_weapon_script.gameObject.SetActive(true);
        // The weapon is parented and activated first, then placed on the health model, the same
        // point each spawned slash is later moved to.
        slash_weapon_script.gameObject.transform.position = player._health.Model.transform.position;
    }

    public void Shoot_slash(TopDown_custom_myCharacter player)
    {
        if(inputChanger == null)
        {
            // Fetched once from the current main weapon on the first critical and never refreshed,
            // so every later shot uses this same component.
            inputChanger = TopDown_custom_myCharacter.instance.myCurrentCustomMainWeapon.GetComponent<Weapon_input_changer>();
        }
        StartCoroutine(Shoot_critical_cocSlash(player));
    }

    public IEnumerator Shoot_critical_cocSlash(TopDown_custom_myCharacter player)
    {
        // Particles and the shoot feedback play once per critical, before the first slash, not
        // once per projectile.
        for(int x=0; x<spawnParticles.Length; x++)
        {
            spawnParticles[x].Play();
        }

        slashShootFeedbacks?.PlayFeedbacks();
        List<GameObject> scProjectiles = new List<GameObject>();

        for (int x=0; x<projectile_amounts; x++)
        {
            GameObject projectile = null;
            // The list is emptied at the start of every pass, so it holds only the soul-code
            // slashes spawned in the current pass.
            scProjectiles.Clear();

            bool isAiming;
            if(Infinity_mode_game_manager.instance.auto_aim_mode == Auto_aim_mode.Full)
            {
                isAiming = inputChanger.aiming_at_automode;
            }
            else
            {
                isAiming = false;
            }

            bool aimDir;
            if(TopDown_custom_myCharacter.instance.Orientation2D.IsFacingRight)
            {
                // aimDir is true only when the sprite is flipped on X, auto-aim is Full and the
                // input changer is not aiming in auto mode. Facing right with aimDir true spawns a
                // back slash, otherwise a forward one. The facing-left branch mirrors this choice,
                // and its main slash passes 1 instead of 0 as the fourth argument.
                aimDir = TopDown_custom_myCharacter.instance.modelRenderer.flipX
                && Infinity_mode_game_manager.instance.auto_aim_mode == Auto_aim_mode.Full
                && !inputChanger.aiming_at_automode;

                if (aimDir)
                {
                    projectile = slash_weapon_script.SpawnBackProjectile(slash_damage, player.CharacterModel.transform.position, 0, 0, true);
                }
                else
                {
                    projectile = slash_weapon_script.SpawnProjectile(slash_damage, player.CharacterModel.transform.position, 0, 0, true);
                }


                if(SoulCodeManager.Instance.is_sae_slash_on)
                {
                    // Every soul-code weapon fires one slash per pass with scSlashDamage, making
                    // the same forward or back choice as the main slash.
                    for(var j=0; j<SoulCodeManager.Instance.SC_slash_weapons.Length; j++)
                    {
                        GameObject newSCProjectile = null;
                        if(aimDir)
                        {
                            newSCProjectile = SoulCodeManager.Instance.SC_slash_weapons[j].SpawnBackProjectile(SoulCodeManager.Instance.scSlashDamage, player.CharacterModel.transform.position, 0, 0, true);
                        }
                        else
                        {
                            newSCProjectile = SoulCodeManager.Instance.SC_slash_weapons[j].SpawnProjectile(SoulCodeManager.Instance.scSlashDamage, player.CharacterModel.transform.position, 0, 0, true);
                        }
                        scProjectiles.Add(newSCProjectile);
                    }
                }
            }
            else
            {
                aimDir = TopDown_custom_myCharacter.instance.modelRenderer.flipX
                && Infinity_mode_game_manager.instance.auto_aim_mode == Auto_aim_mode.Full
                && !inputChanger.aiming_at_automode;

                if (aimDir)
                {
                    projectile = slash_weapon_script.SpawnProjectile(slash_damage, player.CharacterModel.transform.position, 0, 1, true);
                }
                else
                {
                    projectile = slash_weapon_script.SpawnBackProjectile(slash_damage, player.CharacterModel.transform.position, 0, 1, true);
                }

                if(SoulCodeManager.Instance.is_sae_slash_on)
                {
                    for(var j=0; j<SoulCodeManager.Instance.SC_slash_weapons.Length; j++)
                    {
                        GameObject newSCProjectile = null;
                        if(aimDir)
                        {
                            newSCProjectile = SoulCodeManager.Instance.SC_slash_weapons[j].SpawnProjectile(SoulCodeManager.Instance.scSlashDamage, player.CharacterModel.transform.position, 0, 0, true);
                        }
                        else
                        {
                            newSCProjectile = SoulCodeManager.Instance.SC_slash_weapons[j].SpawnBackProjectile(SoulCodeManager.Instance.scSlashDamage, player.CharacterModel.transform.position, 0, 0, true);
                        }
                        scProjectiles.Add(newSCProjectile);
                    }
                }

            }

            // The slash is spawned at CharacterModel's position and then moved onto the health
            // model's position.
            projectile.transform.position = TopDown_custom_myCharacter.instance._health.Model.transform.position;

            // Main slash: drain is switched on and the level 2 chance is added to whatever
            // drain_chance_percentage the projectile already carries; drain_value_percentage is
            // left unchanged.
            if (is_level_2)
            {
                TopDown_Custom_DamageOnTouch damageScript = projectile.GetComponent<TopDown_Custom_DamageOnTouch>();
                
                damageScript.is_drain = true;
                damageScript.drain_chance_percentage += level_2_drain_chance_percentage;
            }

            if(addon_level == 4)
            {
                GameObject extraProjectile = null;
                
                if(TopDown_custom_myCharacter.instance.Orientation2D.IsFacingRight)
                {
                    // Same aimDir test, but the extra slash takes the opposite spawn from the main
                    // slash in that state: facing right with aimDir true gives a forward slash
                    // here, where the main slash went back.
                    aimDir = TopDown_custom_myCharacter.instance.modelRenderer.flipX
                    && Infinity_mode_game_manager.instance.auto_aim_mode == Auto_aim_mode.Full
                    && !inputChanger.aiming_at_automode;

                    if (aimDir)
                    {
                        extraProjectile = slash_weapon_script.SpawnProjectile(slash_damage, player.CharacterModel.transform.position, 0, 0, true);
                    }
                    else
                    {
                        extraProjectile = slash_weapon_script.SpawnBackProjectile(slash_damage, player.CharacterModel.transform.position, 0, 0, true);
                    }

                    if(SoulCodeManager.Instance.is_sae_slash_on)
                    {
                        for(var j=0; j<SoulCodeManager.Instance.SC_slash_weapons.Length; j++)
                        {
                            GameObject newSCProjectile = null;
                            if(aimDir)
                            {
                                // The extra soul-code slashes use SpawnScSlashBackProjectile and
                                // SpawnBackScSlashProjectile, and in the facing-left branch they
                                // also pass the weapon index j as the third argument.
                                newSCProjectile = SoulCodeManager.Instance.SC_slash_weapons[j].SpawnScSlashBackProjectile(SoulCodeManager.Instance.scSlashDamage, player.CharacterModel.transform.position, 0, 0, true);
                            }
                            else
                            {
                                newSCProjectile = SoulCodeManager.Instance.SC_slash_weapons[j].SpawnBackScSlashProjectile(SoulCodeManager.Instance.scSlashDamage, player.CharacterModel.transform.position, 0, 0, true);
                            }
                            scProjectiles.Add(newSCProjectile);
                        }
                    }
                }
                else
                {
                    aimDir = TopDown_custom_myCharacter.instance.modelRenderer.flipX
                    && Infinity_mode_game_manager.instance.auto_aim_mode == Auto_aim_mode.Full
                    && !inputChanger.aiming_at_automode;

                    if (aimDir)
                    {
                        extraProjectile = slash_weapon_script.SpawnBackProjectile(slash_damage, player.CharacterModel.transform.position, 0, 0, true);
                    }
                    else
                    {
                        extraProjectile = slash_weapon_script.SpawnProjectile(slash_damage, player.CharacterModel.transform.position, 0, 0, true);
                    }

                    if(SoulCodeManager.Instance.is_sae_slash_on)
                    {
                        for(var j=0; j<SoulCodeManager.Instance.SC_slash_weapons.Length; j++)
                        {
                            GameObject newSCProjectile = null;
                            if(aimDir)
                            {
                                newSCProjectile = SoulCodeManager.Instance.SC_slash_weapons[j].SpawnBackScSlashProjectile(SoulCodeManager.Instance.scSlashDamage, player.CharacterModel.transform.position, j, 0, true);
                            }
                            else
                            {
                                newSCProjectile = SoulCodeManager.Instance.SC_slash_weapons[j].SpawnScSlashBackProjectile(SoulCodeManager.Instance.scSlashDamage, player.CharacterModel.transform.position, j, 0, true);
                            }
                            scProjectiles.Add(newSCProjectile);
                        }
                    }
                }

                extraProjectile.transform.position = TopDown_custom_myCharacter.instance._health.Model.transform.position;

                // Extra slash: the drain chance and drain value are assigned outright, not added.
                if (is_level_2)
                {
                    TopDown_Custom_DamageOnTouch damageScript = extraProjectile.GetComponent<TopDown_Custom_DamageOnTouch>();
                    
                    damageScript.is_drain = true;
                    damageScript.drain_chance_percentage = level_2_drain_chance_percentage;
                    damageScript.drain_value_percentage = level_2_drain_value_percentage;
                }
            }

            // Only the entry at index x of this pass's list is moved to the health model. With two
            // soul-code weapons and no extra slash, passes 0 and 1 each move one entry and later
            // passes move none.
            if(SoulCodeManager.Instance.is_sae_slash_on && scProjectiles.Count > x)
            {
                scProjectiles[x].transform.position = TopDown_custom_myCharacter.instance._health.Model.transform.position;
            }

            yield return slash_term;
        }
    }

    public override void Setting_addon_values()
    {
        base.Setting_addon_values();
        // The cast truncates the bonus: a base of 1 with a bonus of 1.9 gives 1 + 1 = 2 slashes,
        // unlike the rounding the axe add-on uses.
        projectile_amounts = initial_projectile_amounts + (int)TopDown_custom_myCharacter.character_status_base.projectile_amounts_bonus.Value;
        
    }

    protected override void Set_initial_value()
    {
        base.Set_initial_value();
    }

    public override void Level_up_and_set_value(int index)
    {
        base.Level_up_and_set_value(index);

        // Each branch runs only when addon_level equals its value after the base call. The level 3
        // range modifier is kept so Deactive can remove it, and the level 4 critical damage is
        // keyed by this add-on.
        if(addon_level == 3)
        {
            level_3_range_modifier = CombatFomulas.Add_atk_range_up(level_3_range_bonus_percentage);
        }
        else if(addon_level == 4)
        {
            CombatFomulas.Add_critical_damage_multiple(this, level_4_critical_damage_value);
        }
    }

    public override void Activate_level_1_button()
    {
        base.Activate_level_1_button();
        // Registers this instance on Addon_manager, where the critical-chance legend add-on reads
        // it to raise initial_projectile_amounts.
        Addon_manager.instance.addon_critical_core_1_support_cocSlash = this;
    }
}
