using System.Collections;
using System.Collections.Generic;
using DarkTonic.MasterAudio;
using DG.Tweening;
using Kryz.CharacterStats;
using MoreMountains.Feedbacks;
using MoreMountains.Tools;
using MoreMountains.TopDownEngine;
using UnityEngine;
using Dorsatra.Roguelike.TopDown_Custom;

/// <summary>
/// Adds the component to the editor's Add Component menu under the custom weapons path; the class
/// derives from TopDown_Custom_MeleeWeapon and overrides its reload, damage-area and update hooks.
/// </summary>
[AddComponentMenu("TopDown Engine/Custom/Weapons/WhilrWind")]
public class Weapon_whirlWind : TopDown_Custom_MeleeWeapon
{
    /// <summary>
    /// iceFeebacks has three uses: the ice spike upgrade makes it the damage component's hit
    /// feedback, and core 2_3 makes it both the weapon start feedback and the new
    /// default_whirlwind_feedback.
    /// </summary>
    [MMInspectorGroup("Upgrades", true, 18)]
    public MMFeedbacks iceFeebacks;
    /// <summary>
    /// Copied into damage_on_cooltime.target_layer in CreateDamageArea, so it decides which layers
    /// take the ticking whirlwind damage; changing it after creation has no effect on the existing
    /// area.
    /// </summary>
    public LayerMask whirlwind_target_layer;
    /// <summary>
    /// Handed to damage_on_cooltime when the area is created, and played directly in
    /// EnableDamageArea whenever the knockback support rolls a success.
    /// </summary>
    public MMFeedbacks shakeFeedbacks;

    /// <summary>
    /// Given to every mace storm projectile as its hitParticle_onMe_Pooler right after it is
    /// spawned in MaceStorm.
    /// </summary>
    public MMSimpleObjectPooler hit_particle_pooler;
    /// <summary>
    /// Pool of objects with a LineRenderer; Hurricane_chain takes one per pulled enemy and
    /// deactivates it afterwards so it returns to the pool.
    /// </summary>
    public MMSimpleObjectPooler hook_chain_pooler;

    /// <summary>
    /// Started when WeaponUse enters storming, and stopped by the reload branch of Update and by
    /// TurnWeaponOff.
    /// </summary>
    public ParticleSystem[] WalkParticles;
    /// <summary>
    /// One flag shared by every entry in WalkParticles; the start and stop loops both check and set
    /// it inside the loop body, not per particle system.
    /// </summary>
    public bool _walkParticlesPlaying;

    public MMSimpleObjectPooler bladeStormAttachPooler;
    /// <summary>
    /// Assigned only in CreateDamageArea. Damage, knockback, drain, burn, poison and hit feedback
    /// upgrades all write into this component, so it must exist before any Get_ method runs.
    /// </summary>
    private Damage_on_cooltime damage_on_cooltime;
    /// <summary>
    /// Added next to the damage component in CreateDamageArea and kept here as a handle to that
    /// component.
    /// </summary>
    private Whirlwind_collider_check whirlwind_collider_check_script;
    /// <summary>
    /// The start feedback put back by the Lose_ methods of the big whirlwind upgrades, and the
    /// damage component's initial hit feedback; core 2_3 replaces it with iceFeebacks, after which
    /// those restores also give the ice feedback.
    /// </summary>
    public MMFeedbacks default_whirlwind_feedback;
    /// <summary>
    /// Its starting speed is saved in Initialization, and Setting_values rescales it by the clamped
    /// attack speed bonus.
    /// </summary>
    public Animator whirlwind_animator;

    /// <summary>
    /// idle means ready and not spinning, storming is set by WeaponUse, and reload is set by
    /// ReloadWeapon; Update and CaseWeaponReloadStop bring the state back to idle.
    /// </summary>
    public enum State { idle, storming, reload }


    #region 거대 폭풍
    [Header("거대 폭풍")]
    [MMInspectorButton("Big_whirlwind_core_1_1_on_off")]
    public bool _is_big_whirlwind_core_1_1;
    [MMReadOnly]
    [SerializeField] protected bool show_bigWhirlWind_core_1_1_upgrade;
    /// <summary>
    /// Used as a percentage of the current base range, not of the original: at base 10 and value 20
    /// the range becomes 10 + 10 * 20 * 0.01 = 12.
    /// </summary>
    public int big_whirlwind_core_1_1_range_up_value = 20;
    /// <summary>
    /// Added straight to the whirlwind damage base value by Add_whirlwind_damage_up.
    /// </summary>
    public int big_whirwind_core_1_1_damage_up_value = 8;
    public int big_whirlwind_maximum_batterySize = 10;
    /// <summary>
    /// Becomes WeaponStartMMFeedback when core 1_1 or 1_3 is gained.
    /// </summary>
    public MMFeedbacks big_whirlwind_feedback;

    StatModifier big_whirlwind_core_1_1_range_modifier = null;
    StatModifier big_whirlwind_core_1_1_damage_modifier = null;

    /// <summary>
    /// Inspector button target. The Application.isPlaying guard makes a click in edit mode do
    /// nothing, because the upgrade needs the scene singletons and the damage area that exist only
    /// at runtime. The flag flips through the property, which also updates the read-only display
    /// field, and then the matching Get_ or Lose_ method runs. Every other *_on_off method below
    /// follows this shape unless noted.
    /// </summary>
    public void Big_whirlwind_core_1_1_on_off()
    {
        if (!Application.isPlaying) { return; }

        is_big_whirlwind_core_1_1 = !is_big_whirlwind_core_1_1;

        if (is_big_whirlwind_core_1_1)
        {
            Get_big_whirlwind_core_1_1();
        }
        else
        {
            Lose_big_whirlwind_core_1_1();
        }
    }

    /// <summary>
    /// Keeps the serialized toggle and its MMReadOnly display copy in step, so the inspector shows
    /// the current state even though the button field itself is the one being flipped.
    /// </summary>
    public bool is_big_whirlwind_core_1_1
    {
        get
        {
            return _is_big_whirlwind_core_1_1;
        }

        set
        {
            _is_big_whirlwind_core_1_1 = value;
            show_bigWhirlWind_core_1_1_upgrade = value;
        }
    }

    /// <summary>
    /// The range increase is written into BaseValue instead of being added as a modifier, so it
    /// compounds with any later base change and percentage modifiers scale the new base. With base
    /// 10 and 20 percent the base becomes 12, and a 13.5 percent modifier then gives 13.62.
    /// </summary>
    public void Get_big_whirlwind_core_1_1()
    {
        _whirlwind_range.BaseValue += _whirlwind_range.BaseValue * big_whirlwind_core_1_1_range_up_value * 0.01f;

        // Raises the base damage and pushes the rounded total into damage_on_cooltime right away.
        Add_whirlwind_damage_up(big_whirwind_core_1_1_damage_up_value);

        WeaponStartMMFeedback = big_whirlwind_feedback;
        IncreaseBatterySize(0);
        // When the big whirlwind soul code is active on SoulCodeManager, this upgrade also makes
        // it set up its knives weapon.
        if (SoulCodeManager.Instance.is_sc_big_whirlwind == true)
        {
            SoulCodeManager.Instance.Setting_knivesWeapon();
        }
    }

    /// <summary>
    /// Only puts back the start feedback; the range and damage added on gain stay in the base
    /// values.
    /// </summary>
    public void Lose_big_whirlwind_core_1_1()
    {
        WeaponStartMMFeedback = default_whirlwind_feedback;
    }

    [MMInspectorButton("Big_whirlwind_core_1_2_on_off")]
    public bool _is_big_whirlwind_core_1_2;
    [SerializeField]
    [MMReadOnly]
    protected bool show_bigWhirlWind_core_1_2_upgrade;

    /// <summary>
    /// Percentage of the current base range, so it stacks on core 1_1: 12 becomes 12 + 12 * 10 *
    /// 0.01 = 13.2.
    /// </summary>
    public float big_whirlwind_core_1_2_range_up_value = 10f;
    public int core_1_2_whirlwindDamage = 4;
    StatModifier big_whirlwind_core_1_2_range_modifier = null;

    public void Big_whirlwind_core_1_2_on_off()
    {
        if (!Application.isPlaying) { return; }

        _is_big_whirlwind_core_1_2 = !_is_big_whirlwind_core_1_2;

        if (_is_big_whirlwind_core_1_2)
        {
            Get_big_whirlwind_core_1_2();
        }
        else
        {
            Lose_big_whirlwind_core_1_2();
        }
    }

    /// <summary>
    /// Same pattern as core 1_1: the base range grows by a percentage of itself and the base damage
    /// grows by core_1_2_whirlwindDamage, which is 4 by default.
    /// </summary>
    public void Get_big_whirlwind_core_1_2()
    {
        _whirlwind_range.BaseValue += _whirlwind_range.BaseValue * big_whirlwind_core_1_2_range_up_value * 0.01f;

        Add_whirlwind_damage_up(core_1_2_whirlwindDamage);

    }

    public void Lose_big_whirlwind_core_1_2()
    {
    }

    [MMInspectorButton("Big_whirlwind_core_1_3_on_off")]
    public bool _is_big_whirlwind_core_1_3;
    [SerializeField]
    [MMReadOnly]
    protected bool show_bigWhirlWind_core_1_3_upgrade;

    public float big_whirwind_core_1_3_atkSpeed_value = 10f;
    public float core_1_3_reloadSpeed_percentage = 10f;
    StatModifier big_whirlwind_core_1_3_atkSpeed_modifier = null;
    StatModifier core1_3_reloadSpeed_modifier = null;

    public void Big_whirlwind_core_1_3_on_off()
    {
        if (!Application.isPlaying) { return; }

        _is_big_whirlwind_core_1_3 = !_is_big_whirlwind_core_1_3;

        if (_is_big_whirlwind_core_1_3)
        {
            Get_big_whirlwind_core_1_3();
        }
        else
        {
            Lose_big_whirlwind_core_1_3();
        }
    }


    /// <summary>
    /// Both modifiers that CombatFomulas returns are kept in fields, so Lose_big_whirlwind_core_1_3
    /// can hand the same instances back for removal.
    /// </summary>
    public void Get_big_whirlwind_core_1_3()
    {
        big_whirlwind_core_1_3_atkSpeed_modifier = CombatFomulas.Add_atk_speed_bonus_up(core_1_3_reloadSpeed_percentage);
        core1_3_reloadSpeed_modifier = CombatFomulas.Add_reload_time_down(core_1_3_reloadSpeed_percentage);
        WeaponStartMMFeedback = big_whirlwind_feedback;
    }

    /// <summary>
    /// Removes the two stored modifiers and puts the default start feedback back; this relies on
    /// Get_big_whirlwind_core_1_3 having run first to fill them.
    /// </summary>
    public void Lose_big_whirlwind_core_1_3()
    {
        CombatFomulas.Remove_atk_speed_bonus_up(big_whirlwind_core_1_3_atkSpeed_modifier);
        CombatFomulas.Remove_reload_time_down(core1_3_reloadSpeed_modifier);
        WeaponStartMMFeedback = default_whirlwind_feedback;

    }

    #endregion
    #region 칼바람
    [MMInspectorButton("Whirlwind_mace_core_1_4_on_off")]
    [Header("Mace wind")]
    public bool _is_Whirlwind_mace_core_1_4;
    [SerializeField]
    [MMReadOnly]
    protected bool show_is_Whirlwind_mace_core_1_4;
    /// <summary>
    /// Gates the mace branch of EnableDamageArea, which picks targets within half the whirlwind
    /// range, and the cleanup of marked health scripts in DisableDamageArea.
    /// </summary>
    bool get_Whirlwind_mace_core_1_4;


    public void Whirlwind_mace_core_1_4_on_off()
    {
        if (!Application.isPlaying) { return; }

        is_Whirlwind_mace_core_1_4 = !is_Whirlwind_mace_core_1_4;

        if (is_Whirlwind_mace_core_1_4)
        {
            Get_Whirlwind_mace_core_1_4();
        }
        else
        {
            Lose_Whirlwind_mace_core_1_4();
        }
    }

    public bool is_Whirlwind_mace_core_1_4
    {
        get
        {
            return _is_Whirlwind_mace_core_1_4;
        }

        set
        {
            _is_Whirlwind_mace_core_1_4 = value;
            show_is_Whirlwind_mace_core_1_4 = value;
        }
    }
    /// <summary>
    /// Written into a target's health script as whirlwind_mace_value when the target stands in the
    /// outer ring of the damage area.
    /// </summary>
    public float Whirlwind_mace_core_1_4_damage_up_value = 50f;
    [Range(0.7f, 1f)]
    public float Whirlwind_mace_core_1_4_distance_value = 0.85f;
    /// <summary>
    /// Collects every health script marked during one EnableDamageArea so DisableDamageArea can
    /// zero their mace value and empty the list.
    /// </summary>
    private List<TopDown_custom_health> Whirlwind_mace_core_1_4_health_scripts = new List<TopDown_custom_health>();

    Custom_weapon bladeStorm_weapon;
    /// <summary>
    /// The current ring size. Setting_values rewrites it from initialBladeStormProjectileNums plus
    /// twice the projectile amount bonus, so editing this field at runtime lasts only until the
    /// next recompute.
    /// </summary>
    public int BladeStormProjetileNums = 24;
    int initialBladeStormProjectileNums;
    /// <summary>
    /// Turned into the cached WaitForSeconds projectileShootInterval when the blade storm weapon is
    /// set up.
    /// </summary>
    public float BladeStorm_projectile_interval = 0.001f;
    WaitForSeconds projectileShootInterval;
    public int BladeStormDamage = 10;
    public int core_1_4_elemental_penalty = 50;

    /// <summary>
    /// Sets up the blade storm weapon so each reload fires a ring, and applies the elemental attack
    /// penalty through CombatFomulas; the returned modifier is not kept.
    /// </summary>
    public void Get_Whirlwind_mace_core_1_4()
    {
        Setting_blade_storm_weapon();
        CombatFomulas.Elemental_attack_penalty_modifier(core_1_4_elemental_penalty);
    }

    public void Lose_Whirlwind_mace_core_1_4()
    {

    }

    [Header("칼바람 - 공통_보조_데미지")]
    [MMInspectorButton("WhirlWind_common_support_damage_core_1_support_1_on_off")]
    public bool _is_whirlWind_common_support_damage_core_1_support_1;
    [MMReadOnly]
    [SerializeField]
    protected bool show_whirlWind_common_support_damage_core_1_support_1;

    /// <summary>
    /// Uses the property form of the toggle, so the display flag follows the state without being
    /// set by hand here.
    /// </summary>
    public void WhirlWind_common_support_damage_core_1_support_1_on_off()
    {
        if (!Application.isPlaying) { return; }

        is_whirlWind_common_support_damage_core_1_support_1 = !is_whirlWind_common_support_damage_core_1_support_1;

        if (is_whirlWind_common_support_damage_core_1_support_1)
        {
            Get_whirlwind_common_support_damage_core_1_support_1();
        }
        else
        {
            Lose_whirlwind_common_support_damage_core_1_support_1();
        }
    }

    public bool is_whirlWind_common_support_damage_core_1_support_1
    {
        get
        {
            return _is_whirlWind_common_support_damage_core_1_support_1;
        }

        set
        {
            _is_whirlWind_common_support_damage_core_1_support_1 = value;
            show_whirlWind_common_support_damage_core_1_support_1 = value;
        }
    }

    /// <summary>
    /// Adds damage, attack speed and an elemental penalty in one step; only the damage goes through
    /// this class, and the two CombatFomulas modifiers are not stored.
    /// </summary>
    public void Get_whirlwind_common_support_damage_core_1_support_1()
    {
        Add_whirlwind_damage_up(support_damage_attack_damage_core_1_support_1_value);
        CombatFomulas.Add_atk_speed_bonus_up(core_1_support_1_atkSpeed_percentage);
        CombatFomulas.Elemental_attack_penalty_modifier(core_1_support_1_elementalPenatly_percentage);
    }

    public void Lose_whirlwind_common_support_damage_core_1_support_1()
    {
    }

    [MMInspectorButton("WhirlWind_common_support_damage_core_1_support_2_on_off")]
    public bool is_whirlWind_common_support_damage_core_1_support_2;
    [MMReadOnly]
    [SerializeField]
    protected bool show_whirlWind_common_support_damage_core_1_support_2;
    /// <summary>
    /// Holds the attack speed modifier from gaining support 2 so the lose path can remove exactly
    /// that instance.
    /// </summary>
    StatModifier core_1_support_2_atkSpeed_modifier = null;

    public void WhirlWind_common_support_damage_core_1_support_2_on_off()
    {
        if (!Application.isPlaying) { return; }

        is_whirlWind_common_support_damage_core_1_support_2 = !is_whirlWind_common_support_damage_core_1_support_2;

        if (is_whirlWind_common_support_damage_core_1_support_2)
        {
            Get_whirlwind_common_support_damage_core_1_support_2();
        }
        else
        {
            Lose_whirlwind_common_support_damage_core_1_support_2();
        }
    }

    /// <summary>
    /// Keeps the attack speed modifier so Lose can remove it; the damage bonus goes into the base
    /// damage value.
    /// </summary>
    public void Get_whirlwind_common_support_damage_core_1_support_2()
    {
        core_1_support_2_atkSpeed_modifier = CombatFomulas.Add_atk_speed_bonus_up(core_1_support_2_atkSpeed_percentage);
        Add_whirlwind_damage_up(support_damage_up_core_1_support_2_value);
    }

    public void Lose_whirlwind_common_support_damage_core_1_support_2()
    {
        CombatFomulas.Remove_atk_speed_bonus_up(core_1_support_2_atkSpeed_modifier);
    }

    [MMInspectorButton("WhirlWind_common_support_damage_core_1_support_3_on_off")]
    public bool is_whirlWind_common_support_damage_core_1_support_3;
    [MMReadOnly]
    [SerializeField]
    protected bool show_whirlWind_common_support_damage_core_1_support_3;

    /// <summary>
    /// This toggle sets its display flag directly in each branch instead of going through a
    /// property.
    /// </summary>
    public void WhirlWind_common_support_damage_core_1_support_3_on_off()
    {
        if (!Application.isPlaying) { return; }

        is_whirlWind_common_support_damage_core_1_support_3 = !is_whirlWind_common_support_damage_core_1_support_3;

        if (is_whirlWind_common_support_damage_core_1_support_3)
        {
            show_whirlWind_common_support_damage_core_1_support_3 = true;
            Get_core_1_support_3();
        }
        else
        {
            show_whirlWind_common_support_damage_core_1_support_3 = false;
            Lose_core_1_support_3();
        }
    }

    /// <summary>
    /// Stores both the reload and the movement speed modifiers in fields declared near the end of
    /// the class, for use by Lose_core_1_support_3.
    /// </summary>
    public void Get_core_1_support_3()
    {
        core_1_support_3_reloadSpeed_modifier = CombatFomulas.Add_reload_time_down(core_1_support_3_reloadSpeed_percentage);
        damage_addon_movementSpeed_core_1_support_3_modifier = CombatFomulas.Add_moveSpeed_bonus_up(damage_addon_movementSpeed_core_1_support_3_percentage);
    }

    public void Lose_core_1_support_3()
    {
        CombatFomulas.Remove_reload_time_down(core_1_support_3_reloadSpeed_modifier);
        CombatFomulas.Remove_moveSpeed_bonus_up(damage_addon_movementSpeed_core_1_support_3_modifier);
    }

    [MMInspectorButton("WhirlWind_common_support_damage_core_1_support_4_on_off")]
    public bool is_whirlWind_common_support_damage_core_1_support_4;
    [MMReadOnly]
    [SerializeField]
    protected bool show_whirlWind_common_support_damage_core_1_support_4;

    public void WhirlWind_common_support_damage_core_1_support_4_on_off()
    {
        if (!Application.isPlaying) { return; }

        is_whirlWind_common_support_damage_core_1_support_4 = !is_whirlWind_common_support_damage_core_1_support_4;

        if (is_whirlWind_common_support_damage_core_1_support_4)
        {
            show_whirlWind_common_support_damage_core_1_support_4 = true;
            Get_core_1_support_4();
        }
        else
        {
            show_whirlWind_common_support_damage_core_1_support_4 = false;
            Lose_core_1_support_4();
        }
    }

    /// <summary>
    /// Sets whirlNoStop on the player; this support is also checked in Update, where it stops the
    /// reload path from clearing the animator's Storming flag. The reload and elemental modifiers
    /// are applied without keeping the returned handles.
    /// </summary>
    public void Get_core_1_support_4()
    {
        TopDown_custom_myCharacter.instance.whirlNoStop = true;
        CombatFomulas.Add_reload_time_down(core_1_support_4_reloadSpeedUpPercentage);
        CombatFomulas.Elemental_attack_penalty_modifier(core_1_support_4_elementalPenaltyPercentage);
    }

    public void Lose_core_1_support_4()
    {
    }

    /// <summary>
    /// Takes the blade storm weapon that the player character owns, initializes and shows it,
    /// caches the shot interval, and saves the current ring size as the base that Setting_values
    /// adds bonuses to. It then subscribes StartBladeStorm to the reload-start delegate; each
    /// further call adds another subscription, and every subscription fires its own ring per
    /// reload.
    /// </summary>
    public void Setting_blade_storm_weapon()
    {
        bladeStorm_weapon = TopDown_custom_myCharacter.instance.blade_storm_weapon;
        bladeStorm_weapon.Initialization();
        bladeStorm_weapon.gameObject.SetActive(true);

        projectileShootInterval = new WaitForSeconds(BladeStorm_projectile_interval);

        // Saving the current count here means a later Setting_values gives this count plus the
        // bonus, not the bonus added again on top of an earlier result.
        initialBladeStormProjectileNums = BladeStormProjetileNums;

        TopDown_custom_myCharacter.instance.Upgrade_delegate_reload_start += StartBladeStorm;
    }
    /// <summary>
    /// Matches the player delegate signature; the player argument is not used, and the ring runs as
    /// a coroutine on this component.
    /// </summary>
    public void StartBladeStorm(TopDown_custom_myCharacter player)
    {
        StartCoroutine(BladeStorm());


    }
    /// <summary>
    /// Fires a full ring in one frame. The shared weapon transform turns 7 degrees first, then 360
    /// / count before each shot: with 24 projectiles each step is 15 degrees. The turns add up to
    /// 367 degrees per ring and are never reset, so each ring starts 7 degrees past the previous
    /// one.
    /// </summary>
    public IEnumerator BladeStorm()
    {
        MasterAudio.PlaySoundAndForget("Whirlwind_bladeStorm");
        float spawnAngle = 7;
        TopDown_custom_myCharacter.instance.blade_storm_weapon.transform.Rotate(bladeStorm_weapon.transform.forward, spawnAngle);
        float angle = 360f / BladeStormProjetileNums;

        for (int i = 0; i < BladeStormProjetileNums; i++)
        {
            TopDown_custom_myCharacter.instance.blade_storm_weapon.transform.Rotate(bladeStorm_weapon.transform.forward, angle);
            // Passes the shot index and total count so the spawning weapon can place or tag each
            // projectile by its position in the ring.
            bladeStorm_weapon.SpawnProjectile(BladeStormDamage, bladeStorm_weapon._projectileSpawnTransform.position, i, BladeStormProjetileNums, true);
        }

        // The single yield only lets this run as a coroutine; every projectile is already spawned
        // before it.
        yield return null;
    }

    [MMInspectorButton("WhirlWind_damage_core_1_legend_on_off")]
    public bool is_WhirlWind_damage_core_1_legend;
    [MMReadOnly]
    [SerializeField]
    protected bool show_WhirlWind_damage_core_1_legend;

    public void WhirlWind_damage_core_1_legend_on_off()
    {
        if (!Application.isPlaying) { return; }

        is_WhirlWind_damage_core_1_legend = !is_WhirlWind_damage_core_1_legend;

        if (is_WhirlWind_damage_core_1_legend)
        {
            show_WhirlWind_damage_core_1_legend = true;
            Get_core_1_legend();
        }
        else
        {
            show_WhirlWind_damage_core_1_legend = false;
            Lose_core_1_legend();
        }
    }

    /// <summary>
    /// Adds addedDamage to the blade storm damage on each gain: 10 becomes 30 with the default 20,
    /// and a second gain would make it 50.
    /// </summary>
    public void Get_core_1_legend()
    {
        BladeStormDamage += addedDamage;
    }

    public void Lose_core_1_legend()
    {

    }

    public void old_Blade_storm(TopDown_custom_myCharacter player)
    {
    }

    /// <summary>
    /// Same setup pattern as the blade storm: initialize and show the player's mace storm weapon,
    /// then subscribe StartMaceStorm to reload start.
    /// </summary>
    public void Setting_maceWeapon()
    {
        TopDown_custom_myCharacter.instance.maceStormWeapon.Initialization();
        TopDown_custom_myCharacter.instance.maceStormWeapon.gameObject.SetActive(true);

        TopDown_custom_myCharacter.instance.Upgrade_delegate_reload_start += StartMaceStorm;
    }
    public void StartMaceStorm(TopDown_custom_myCharacter player)
    {
        MaceStorm();
    }
    public int maceStormProjectileNums = 8;
    /// <summary>
    /// Base count for Setting_values, which adds the rounded projectile amount bonus to it.
    /// </summary>
    private int initialMaceStormProjectileNums = 8;
    public int maceStormDamage = 30;

    /// <summary>
    /// Fires the mace ring in the same frame, without a coroutine. The shared transform turns 7
    /// degrees, then 360 / count per shot; the default 8 gives 45 degree steps. Each projectile
    /// spawns at the player's position with count 1, and its damage component is given this
    /// weapon's hit particle pool.
    /// </summary>
    public void MaceStorm()
    {
        float spawnAngle = 7;
        TopDown_custom_myCharacter.instance.maceStormWeapon.transform.Rotate(TopDown_custom_myCharacter.instance.maceStormWeapon.transform.forward, spawnAngle);
        float angle = 360f / maceStormProjectileNums;

        for (int i = 0; i < maceStormProjectileNums; i++)
        {
            TopDown_custom_myCharacter.instance.maceStormWeapon.transform.Rotate(TopDown_custom_myCharacter.instance.maceStormWeapon.transform.forward, angle);
            TopDown_custom_myCharacter.instance.maceStormWeapon.SpawnProjectile(maceStormDamage, TopDown_custom_myCharacter.instance.transform.position, i, 1, true).GetComponent<TopDown_Custom_DamageOnTouch>().hitParticle_onMe_Pooler = hit_particle_pooler;
        }
    }
    #endregion

    /// <summary>
    /// Extra blade storm damage given by the core 1 legend each time it is gained.
    /// </summary>
    public int addedDamage = 20;
    #region 자기장
    [Header("공통_보조_시간")]
    [MMInspectorButton("WhirlWind_timeCharge_on_off")]
    public bool _is_whirlWind_timeCharge;
    [MMReadOnly]
    [SerializeField] protected bool show_whirlWind_timeCharge;
    [Range(0.1f, 1f)]
    public float range_value_up_ratio = 0.3f;
    /// <summary>
    /// Sets how fast the charge percentage in Update fills: with 4 seconds it rises by 25 per
    /// second and reaches the 100 cap after 4 seconds.
    /// </summary>
    [Range(1f, 10f)]
    public float timer_max_time = 4f;
    public StatModifier whirlWind_timeCharge_modifier;
    /// <summary>
    /// Gates the charge timer in Update; it is switched by Get_ and Lose_whirlWind_timeCharge.
    /// </summary>
    private bool get_support_time;
    private float support_time_timer;
    private float support_time_value;
    public void WhirlWind_timeCharge_on_off()
    {
        if (!Application.isPlaying) { return; }

        is_whirlWind_timeCharge = !is_whirlWind_timeCharge;

        if (is_whirlWind_timeCharge)
        {
            Get_whirlWind_timeCharge();
        }
        else
        {
            Lose_whirlWind_timeCharge();
        }
    }

    public bool is_whirlWind_timeCharge
    {
        get
        {
            return _is_whirlWind_timeCharge;
        }

        set
        {
            _is_whirlWind_timeCharge = value;
            show_whirlWind_timeCharge = value;
        }
    }

    /// <summary>
    /// Starts the charge accumulation in Update; the timer value itself is left as it is.
    /// </summary>
    public void Get_whirlWind_timeCharge()
    {
        get_support_time = true;
        show_whirlWind_timeCharge = true;
    }

    public void Lose_whirlWind_timeCharge()
    {
        get_support_time = false;
        show_whirlWind_timeCharge = false;
    }

    #endregion
    #region 고속회전
    [Header("고속회전")]
    [MMInspectorButton("High_speed_whirlwind_core_2_1_on_off")]
    public bool _is_high_speed_whirlwind_core_2_1;
    [MMReadOnly]
    [SerializeField]
    protected bool show_high_speed_whirlwind_upgrade_core_2_1;
    StatModifier high_speed_whirlwind_core_2_1_atk_speed_modifier = null;
    /// <summary>
    /// Percentage passed to CombatFomulas for the attack speed bonus.
    /// </summary>
    public float high_speed_whirlwind_core_2_1_atk_speed_up_value;
    /// <summary>
    /// Battery size added on gain and taken back on loss; the attack speed support 1 also uses this
    /// same field.
    /// </summary>
    public int core_2_1_batterySize_value;

    /// <summary>
    /// Unlike most toggles, the lose path runs only when a modifier was stored, so turning it off
    /// without a matching gain leaves the stats alone.
    /// </summary>
    public void High_speed_whirlwind_core_2_1_on_off()
    {
        if (!Application.isPlaying) { return; }

        is_high_speed_whirlwind_core_2_1 = !is_high_speed_whirlwind_core_2_1;

        if (is_high_speed_whirlwind_core_2_1)
        {
            Get_high_speed_whirlwind_core_2_1();
        }
        else
        {
            if (high_speed_whirlwind_core_2_1_atk_speed_modifier != null)
            {
                Lose_high_speed_whirlwind_core_2_1();
            }
        }
    }

    public bool is_high_speed_whirlwind_core_2_1
    {
        get
        {
            return _is_high_speed_whirlwind_core_2_1;
        }

        set
        {
            _is_high_speed_whirlwind_core_2_1 = value;
            show_high_speed_whirlwind_upgrade_core_2_1 = value;
        }
    }

    /// <summary>
    /// Adds attack speed and battery size. With the fast whirlwind soul code active it also adds a
    /// percentage range modifier through Add_whirlwind_range_up; that modifier's handle is not
    /// kept.
    /// </summary>
    public void Get_high_speed_whirlwind_core_2_1()
    {
        high_speed_whirlwind_core_2_1_atk_speed_modifier = CombatFomulas.Add_atk_speed_bonus_up(high_speed_whirlwind_core_2_1_atk_speed_up_value);
        IncreaseBatterySize(core_2_1_batterySize_value);

        if (SoulCodeManager.Instance.is_sc_fast_whirlwind == true)
        {
            Add_whirlwind_range_up(SoulCodeManager.Instance.sc_fast_whirlwind_range_value);
        }
    }

    /// <summary>
    /// Passes the negative battery value to undo the size added on gain.
    /// </summary>
    public void Lose_high_speed_whirlwind_core_2_1()
    {
        CombatFomulas.Remove_atk_speed_bonus_up(high_speed_whirlwind_core_2_1_atk_speed_modifier);
        IncreaseBatterySize(-core_2_1_batterySize_value);

    }

    [MMInspectorButton("High_speed_whirlwind_core_2_2_on_off")]
    public bool _is_high_speed_whirlwind_core_2_2;
    [SerializeField]
    [MMReadOnly]
    protected bool show_high_speed_whirlwind_upgrade_core_2_2;

    private Custom_weapon ice_spike_weapon_script;
    private GameObject ice_spike_weapon;
    public int counter;
    public int shoot_count;

    /// <summary>
    /// Percentage penalty on physical attacks, applied while core 2_2 is held.
    /// </summary>
    public float core_2_2_normal_penalty_percentage = 40f;
    public float core_2_2_range_bonus_percentage = 10f;
    StatModifier core_2_2_normal_penalty_modifier = null;
    StatModifier core_2_2_range_bonus_modifier = null;

    public void High_speed_whirlwind_core_2_2_on_off()
    {
        if (!Application.isPlaying) { return; }

        _is_high_speed_whirlwind_core_2_2 = !_is_high_speed_whirlwind_core_2_2;

        if (_is_high_speed_whirlwind_core_2_2)
        {
            Get_high_speed_whirlwind_core_2_2();
        }
        else
        {
            Lose_high_speed_whirlwind_core_2_2();
        }
    }

    /// <summary>
    /// Sets up the ice spike weapon before applying the physical penalty and range bonus, keeping
    /// both handles for Lose.
    /// </summary>
    public void Get_high_speed_whirlwind_core_2_2()
    {
        Set_ice_spike_weapon();

        core_2_2_normal_penalty_modifier = CombatFomulas.Physical_attack_penalty_modifier(core_2_2_normal_penalty_percentage);
        core_2_2_range_bonus_modifier = CombatFomulas.Add_atk_range_up(core_2_2_range_bonus_percentage);
    }

    public void Lose_high_speed_whirlwind_core_2_2()
    {
        CombatFomulas.Remove_Physical_attack_penalty(core_2_2_normal_penalty_modifier);
        CombatFomulas.Remove_atk_range_up(core_2_2_range_bonus_modifier);

    }

    /// <summary>
    /// Takes the shared ice spike weapon from Addon_manager and initializes it. It puts the object
    /// at the world origin before parenting it to the player; assigning transform.parent keeps the
    /// world position. It then switches the damage component's hit feedback to the ice feedback and
    /// subscribes Shoot_iceSpike to main-attack hits, so this needs CreateDamageArea to have run.
    /// </summary>
    public void Set_ice_spike_weapon()
    {
        ice_spike_weapon = Addon_manager.instance.ice_spike_weapon;
        ice_spike_weapon_script = ice_spike_weapon.GetComponent<Custom_weapon>();
        ice_spike_weapon_script.Initialization();
        ice_spike_weapon.transform.position = new Vector3(0, 0, 0);
        ice_spike_weapon.SetActive(true);
        ice_spike_weapon.transform.parent = TopDown_custom_myCharacter.instance.transform;
        damage_on_cooltime.damageCoolTimeOnFeedback = iceFeebacks;
        TopDown_custom_myCharacter.instance.Delegate_normal_mainAttackHitted += Shoot_iceSpike;
    }

    public void ice_spike_counter()
    {
        counter += 1;

    }

    /// <summary>
    /// Runs on every main-attack hit and starts one coroutine per hit, so fast hits can overlap
    /// several spike sequences.
    /// </summary>
    public void Shoot_iceSpike(TopDown_custom_myCharacter player)
    {
        StartCoroutine(Spawn_ice_spike_projectile(player));

    }

    public int ice_spike_damage = 60;
    /// <summary>
    /// Chance out of 100 that one hit starts a spike sequence; it is rolled once per hit, not once
    /// per spike.
    /// </summary>
    public int ice_spike_percentage = 20;

    /// <summary>
    /// Recomputed in Setting_values as 1 plus the projectile amount bonus truncated by an int cast,
    /// so a bonus of 1.9 gives 2 spikes and 0.9 gives 1.
    /// </summary>
    public int iceSpikeNum = 1;
    private int initialIceSpikeNum = 1;
    /// <summary>
    /// The 0.1 second gap between spikes in one sequence, cached so it is not allocated again on
    /// each wait.
    /// </summary>
    WaitForSeconds iceSpikeTerm = new WaitForSeconds(0.1f);

    /// <summary>
    /// On a successful roll, plays the ice feedback and fires iceSpikeNum spikes 0.1 seconds apart.
    /// Each spike asks the player for its current nearest hit target, so later spikes can pick a
    /// different enemy. When there is no target the spike is skipped, but the wait still happens.
    /// </summary>
    public IEnumerator Spawn_ice_spike_projectile(TopDown_custom_myCharacter player)
    {
        
        if (CombatFomulas.Get_bool_by_random_value(ice_spike_percentage))
        {
            iceSpikeFeedbacks?.PlayFeedbacks();

            for (int i = 0; i < iceSpikeNum; i++)
            {
                GameObject target = player.current_hitted_nearest_target();
                if (target != null)
                {
                    Transform target_transform = target.transform;
                    Vector3 direction = target_transform.position - player.transform.position;
                    Vector3 normalized_direction = direction.normalized;
                    GameObject shootProjectile = ice_spike_weapon_script.SpawnProjectile(ice_spike_damage, target_transform.position, 1, 1, true);
                    // Turns the player-to-target direction into a Z rotation in degrees. A target
                    // straight above gives direction (0, 1), Atan2 gives 90 degrees, and the
                    // projectile faces up.
                    Quaternion shootRotation = Quaternion.Euler(Mathf.Clamp(Mathf.Atan2(normalized_direction.y, normalized_direction.x) * Mathf.Rad2Deg, -180, 180) * Vector3.forward);
                    shootProjectile.transform.rotation = shootRotation;
                }
                yield return iceSpikeTerm;
            }
        }
    }

    [MMInspectorButton("High_speed_whirlwind_core_2_3_on_off")]
    public bool _is_high_speed_whirlwind_core_2_3;
    [MMReadOnly]
    [SerializeField]
    protected bool show_high_speed_whirlwind_upgrade_core_2_3;
    Custom_weapon lightning_weapon;
    /// <summary>
    /// Radius of the lightning circle, refreshed in Set_Lightning_whirlwind_weapon and in every
    /// Setting_values from the whirlwind range times the attack range bonus.
    /// </summary>
    public float lightning_range_radius;
    private int count;
    /// <summary>
    /// Strikes per volley; Setting_values rewrites it from the initial amount plus 1.5 times the
    /// projectile bonus, truncated.
    /// </summary>
    public int lightningStorm_projectile_amounts = 2;
    private int initial_lightningStorm_projectiel_amounts = 2;
    public int lightning_damage = 60;
    /// <summary>
    /// Number of attack starts needed for one volley.
    /// </summary>
    public int lightning_shoot_count = 3;
    /// <summary>
    /// Written into the status effect manager as the burn damage when core 2_3 is gained.
    /// </summary>
    public int flameWhirlwindBurnDamage = 15;
    public MMFeedbacks iceSpikeFeedbacks;

    public float core_2_3_normal_penalty_percentage = 40f;
    public float core_2_3_cooldown_bonus_percentage = 10f;
    StatModifier core_2_3_normal_penalty_modifier = null;
    StatModifier core_2_3_cooldown_bonus_modifier = null;
    public void High_speed_whirlwind_core_2_3_on_off()
    {
        if (!Application.isPlaying) { return; }

        _is_high_speed_whirlwind_core_2_3 = !_is_high_speed_whirlwind_core_2_3;

        if (_is_high_speed_whirlwind_core_2_3)
        {
            Get_high_speed_whirlwind_core_2_3();
        }
        else
        {
            Lose_high_speed_whirlwind_core_2_3();
        }
    }

    /// <summary>
    /// Halves the whirlwind base damage, rounded by Mathf.RoundToInt, which rounds halves to even:
    /// a base of 15 gives 7.5 and becomes 8. It makes the ice feedback both the start feedback and
    /// the default, sets burn damage and turns on burn for the damage component, and enables the
    /// fire weapon with its fire projectile pool. The fire weapon then shoots from Update while
    /// storming.
    /// </summary>
    public void Get_high_speed_whirlwind_core_2_3()
    {
        Set_whirlwindDamage(Mathf.RoundToInt(_whirlwind_damage.BaseValue * 0.5f));
        WeaponStartMMFeedback = iceFeebacks;
        default_whirlwind_feedback = iceFeebacks;
        Status_effect_manager.instance.burn_damage = flameWhirlwindBurnDamage;
        damage_on_cooltime.is_burn = true;

        Addon_manager.instance.diableJambeWeapon.Initialization();
        Addon_manager.instance.diableJambeWeapon.gameObject.SetActive(true);
        Addon_manager.instance.diableJambeWeapon.Custom_weapon_ObjectPooler = Addon_manager.instance.diableJambeFireProjectilePooler;
        show_high_speed_whirlwind_upgrade_core_2_3 = true;

        core_2_3_normal_penalty_modifier = CombatFomulas.Physical_attack_penalty_modifier(core_2_3_normal_penalty_percentage);
        core_2_3_cooldown_bonus_modifier = CombatFomulas.Add_coolDown_up(core_2_3_cooldown_bonus_percentage);
    }

    /// <summary>
    /// Removes the stored penalty and cooldown modifiers and clears the display flag; the halved
    /// damage, burn and fire weapon stay as they are.
    /// </summary>
    public void Lose_high_speed_whirlwind_core_2_3()
    {
        show_high_speed_whirlwind_upgrade_core_2_3 = false;
        CombatFomulas.Remove_Physical_attack_penalty(core_2_3_normal_penalty_modifier);
        CombatFomulas.Remove_coolDown_up(core_2_3_cooldown_bonus_modifier);

    }

    /// <summary>
    /// Initializes and shows the player's lightning weapon, fixes the strike radius from the
    /// current scaled range, and subscribes Shoot_lightning to attack starts; Setting_values
    /// updates the radius again later.
    /// </summary>
    public void Set_Lightning_whirlwind_weapon()
    {
        lightning_weapon = TopDown_custom_myCharacter.instance.Lightning_storm_weapon;
        lightning_weapon.Initialization();
        lightning_weapon.gameObject.SetActive(true);

        lightning_range_radius = _whirlwind_range.Value * TopDown_custom_myCharacter.character_status_base.atk_range_bonus.Value;


        TopDown_custom_myCharacter.instance.Delegate_attack_start += Shoot_lightning;
    }

    /// <summary>
    /// Counts attack starts. When the count reaches lightning_shoot_count it resets and fires a
    /// volley, so with 3 a volley comes on every third attack. Each strike lands at a random
    /// whole-degree angle on a circle of 0.6 times the radius around the weapon's spawn point: a
    /// radius of 10 gives strikes 6 units out.
    /// </summary>
    public void Shoot_lightning(TopDown_custom_myCharacter player)
    {
        count++;
        if (count >= lightning_shoot_count)
        {
            count = 0;
            for (int i = 0; i < lightningStorm_projectile_amounts; i++)
            {
                Vector3 targetPosition = CombatFomulas.Get_circle_position(UnityEngine.Random.Range(0, 360), lightning_range_radius * 0.6f, lightning_weapon._projectileSpawnTransform.position);
                GameObject shootObejct = lightning_weapon.SpawnProjectile(lightning_damage, targetPosition, 1, 1, true);
                // Sets the position and active state on the returned object after spawning, so the
                // strike sits at the chosen circle point whatever the spawn call did.
                shootObejct.transform.position = targetPosition;
                shootObejct.SetActive(true);
            }
        }
    }

    [MMInspectorButton("High_speed_whirlwind_core_2_4_on_off")]
    public bool _is_high_speed_whirlwind_core_2_4;
    [SerializeField]
    [MMReadOnly]
    protected bool show_high_speed_whirlwind_upgrade_core_2_4;

    /// <summary>
    /// Attack speed percentage granted after storming nonstop for core_2_4_On_Time seconds.
    /// </summary>
    public float high_speed_whirlwind_core_2_4_speed_up_value = 30f;
    StatModifier high_speed_whirlwind_core_2_4_speed_modifier = null;
    public MMFeedbacks core_2_4_feedback;
    public float core_2_4_On_Time = 4f;
    private float core_2_4_timer = 0f;
    /// <summary>
    /// Marks that the timed core 2_4 buff is active; Update sets it and clears it again on reload
    /// or idle.
    /// </summary>
    public bool core_2_4_On;
    public int core_2_4_physicalDamage_penalty_value;
    BuffObject core_2_4_whirlwind_buff;

    /// <summary>
    /// Core 2_4 can be toggled only while core 2_1 is held; otherwise the click returns before the
    /// flag flips.
    /// </summary>
    public void High_speed_whirlwind_core_2_4_on_off()
    {
        if (!Application.isPlaying) { return; }

        if (!_is_high_speed_whirlwind_core_2_1)
        {
            return;
        }


        _is_high_speed_whirlwind_core_2_4 = !_is_high_speed_whirlwind_core_2_4;

        if (_is_high_speed_whirlwind_core_2_4)
        {
            Get_high_speed_whirlwind_core_2_4();
        }
        else
        {
            Lose_high_speed_whirlwind_core_2_4();
        }
    }

    /// <summary>
    /// Applies only the physical penalty here; the attack speed buff itself is handled in Update's
    /// storming branch.
    /// </summary>
    public void Get_high_speed_whirlwind_core_2_4()
    {
        CombatFomulas.Physical_attack_penalty_modifier(core_2_4_physicalDamage_penalty_value);
    }

    public void Lose_high_speed_whirlwind_core_2_4()
    {
    }


    #endregion
    #region 공통_보조_공속
    [Header("공통_보조_공속")]
    [MMInspectorButton("WhirlWind_common_support_attackSpeed_core_2_support_1_on_off")]
    public bool _is_whirlWind_common_support_attackSpeed_core_2_support_1;
    [MMReadOnly]
    [SerializeField] protected bool show_whirlWind_common_support_attackSpeed_core_2_support_1;
    /// <summary>
    /// These fields hold the handles for the attack speed, moving-while-attacking speed and reload
    /// modifiers added by attack speed support 1, so Lose can remove them.
    /// </summary>
    StatModifier attackSpeed_addon_atk_speed_up_core_2_support_1_modifier = null;
    public float support_speed_attack_speed_core_2_support_1_value;
    StatModifier core_2_support_1_movement_speed_up_modifier = null;
    public float core_2_support_1_movement_speed_up_value;
    public int core_2_support_1_normalDamagePenalty = 20;
    StatModifier core_2_support_1_reload_speed_modifier = null;
    public float core_2_support_1_reload_speed_percentage;
    public int core_2_support_1_batterySize_value;

    public void WhirlWind_common_support_attackSpeed_core_2_support_1_on_off()
    {
        if (!Application.isPlaying) { return; }

        is_whirlWind_common_support_attackSpeed_core_2_support_1 = !is_whirlWind_common_support_attackSpeed_core_2_support_1;

        if (is_whirlWind_common_support_attackSpeed_core_2_support_1)
        {
            Get_whirlwind_common_support_attackSpeed_core_2_support_1();
        }
        else
        {
            Lose_whirlwind_common_support_attackSpeed_core_2_support_1();
        }
    }

    public bool is_whirlWind_common_support_attackSpeed_core_2_support_1
    {
        get
        {
            return _is_whirlWind_common_support_attackSpeed_core_2_support_1;
        }

        set
        {
            _is_whirlWind_common_support_attackSpeed_core_2_support_1 = value;
            show_whirlWind_common_support_attackSpeed_core_2_support_1 = value;
        }
    }

    /// <summary>
    /// The physical penalty handle is not kept; the other three modifiers are, and the battery
    /// change uses core_2_1_batterySize_value in both gain and loss.
    /// </summary>
    public void Get_whirlwind_common_support_attackSpeed_core_2_support_1()
    {
        CombatFomulas.Physical_attack_penalty_modifier(core_2_support_1_normalDamagePenalty);
        attackSpeed_addon_atk_speed_up_core_2_support_1_modifier = CombatFomulas.Add_atk_speed_bonus_up(support_speed_attack_speed_core_2_support_1_value);
        core_2_support_1_movement_speed_up_modifier = CombatFomulas.Add_attackingMovementSpeedBonusModifier(core_2_support_1_movement_speed_up_value);
        core_2_support_1_reload_speed_modifier= CombatFomulas.Add_reload_time_down(core_2_support_1_reload_speed_percentage);
        IncreaseBatterySize(core_2_1_batterySize_value);
    }

    public void Lose_whirlwind_common_support_attackSpeed_core_2_support_1()
    {
        CombatFomulas.Remove_atk_speed_bonus_up(attackSpeed_addon_atk_speed_up_core_2_support_1_modifier);
        CombatFomulas.Remove_attackingMovementSpeedModifierBonus(core_2_support_1_movement_speed_up_modifier);
        CombatFomulas.Remove_reload_time_down(core_2_support_1_reload_speed_modifier);
        IncreaseBatterySize(-core_2_1_batterySize_value);
    }

    [MMInspectorButton("WhirlWind_common_support_attackSpeed_core_2_support_2_on_off")]
    public bool is_whirlWind_common_support_attackSpeed_core_2_support_2;
    [MMReadOnly]
    [SerializeField] protected bool show_whirlWind_common_support_attackSpeed_core_2_support_2;

    public float support_speed_attack_range_core_2_support_2_value = 10f;
    StatModifier attackSpeed_addon_atkSpeed_up_core_2_support_2_modifier = null;
    public int core_2_support_2_battertSize_value = 6;
    public float core_2_support_2_atkSpeed_percentage = 15;

    public void WhirlWind_common_support_attackSpeed_core_2_support_2_on_off()
    {
        if (!Application.isPlaying) { return; }

        is_whirlWind_common_support_attackSpeed_core_2_support_2 = !is_whirlWind_common_support_attackSpeed_core_2_support_2;

        if (is_whirlWind_common_support_attackSpeed_core_2_support_2)
        {
            Get_whirlwind_common_support_attackSpeed_core_2_support_2();
        }
        else
        {
            Lose_whirlwind_common_support_attackSpeed_core_2_support_2();
        }
    }

    /// <summary>
    /// Adds attack speed without keeping the handle, and grows the battery by
    /// core_2_support_2_battertSize_value, which Lose takes back.
    /// </summary>
    public void Get_whirlwind_common_support_attackSpeed_core_2_support_2()
    {
        CombatFomulas.Add_atk_speed_bonus_up(core_2_support_2_atkSpeed_percentage);
        IncreaseBatterySize(core_2_support_2_battertSize_value);

    }

    public void Lose_whirlwind_common_support_attackSpeed_core_2_support_2()
    {
        IncreaseBatterySize(-core_2_support_2_battertSize_value);

    }

    [MMInspectorButton("WhirlWind_common_support_attackSpeed_core_2_support_3_on_off")]
    public bool is_whirlWind_common_support_attackSpeed_core_2_support_3;
    public bool atk_speed_support_on;
    [MMReadOnly]
    [SerializeField] protected bool show_whirlWind_common_support_attackSpeed_core_2_support_3;

    StatModifier core_2_support_3_cooldown_modifier = null;
    public float core_2_support_3_cooldown_percentage = 10f;
    StatModifier core_2_support_3_movementSpeed_modifier = null;
    public float core_2_support_3_movementSpeed_percentage = 3f;

    public void WhirlWind_common_support_attackSpeed_core_2_support_3_on_off()
    {
        if (!Application.isPlaying) { return; }

        is_whirlWind_common_support_attackSpeed_core_2_support_3 = !is_whirlWind_common_support_attackSpeed_core_2_support_3;

        if (is_whirlWind_common_support_attackSpeed_core_2_support_3)
        {
            show_whirlWind_common_support_attackSpeed_core_2_support_3 = true;
            Get_whirlwind_common_support_attackSpeed_core_2_support_3();
        }
        else
        {
            show_whirlWind_common_support_attackSpeed_core_2_support_3 = false;
            Lose_whirlwind_common_support_attackSpeed_core_2_support_3();
        }
    }

    /// <summary>
    /// Both modifiers are stored for removal by the lose method.
    /// </summary>
    public void Get_whirlwind_common_support_attackSpeed_core_2_support_3()
    {
        core_2_support_3_cooldown_modifier = CombatFomulas.Add_coolDown_up(core_2_support_3_cooldown_percentage);
        core_2_support_3_movementSpeed_modifier = CombatFomulas.Add_attackingMovementSpeedBonusModifier(core_2_support_3_movementSpeed_percentage);
    }

    public void Lose_whirlwind_common_support_attackSpeed_core_2_support_3()
    {
        CombatFomulas.Remove_coolDown_up(core_2_support_3_cooldown_modifier);
        CombatFomulas.Remove_attackingMovementSpeedModifierBonus(core_2_support_3_movementSpeed_modifier);
    }

    [MMInspectorButton("WhirlWind_common_support_attackSpeed_core_2_support_4_on_off")]
    public bool is_whirlWind_common_support_attackSpeed_core_2_support_4;

    /// <summary>
    /// Moving while this support is held grants an attack speed buff through Update; a dash removes
    /// it and blocks it for core_2_support_4_penalty_end_time seconds.
    /// </summary>
    BuffObject core_2_support_4_buff;
    StatModifier attackSpeed_addon_atk_speed_core_2_support_4_modifier = null;
    public float attackSpeed_addon_atk_speed_core_2_support_4_value = 30f;
    public float core_2_support_4_penalty_end_time = 8f;
    float core_2_support_4_timer = 0f;
    /// <summary>
    /// True while the post-dash lockout is running; Update refuses to grant the buff during it.
    /// </summary>
    public bool core_2_support_4_penaltyOn = false;
    /// <summary>
    /// Cleared when a dash starts the lockout, and set again when the lockout ends or the buff is
    /// dropped for standing still.
    /// </summary>
    public bool core_2_support_4_ready = true;
    [MMReadOnly]
    [SerializeField] protected bool show_whirlWind_common_support_attackSpeed_core_2_support_4;
    public int core_2_support_4_physicalDamagePenalty = 30;

    public void WhirlWind_common_support_attackSpeed_core_2_support_4_on_off()
    {
        if (!Application.isPlaying) { return; }

        is_whirlWind_common_support_attackSpeed_core_2_support_4 = !is_whirlWind_common_support_attackSpeed_core_2_support_4;

        if (is_whirlWind_common_support_attackSpeed_core_2_support_4)
        {
            show_whirlWind_common_support_attackSpeed_core_2_support_4 = true;
            Get_whirlwind_common_support_attackSpeed_core_2_support_4();
        }
        else
        {
            show_whirlWind_common_support_attackSpeed_core_2_support_4 = false;
            Lose_whirlwind_common_support_attackSpeed_core_2_support_4();
        }
    }

    /// <summary>
    /// Subscribes the dash handler and applies the physical penalty; the movement check that grants
    /// the buff lives in Update.
    /// </summary>
    public void Get_whirlwind_common_support_attackSpeed_core_2_support_4()
    {
        TopDown_custom_myCharacter.instance.Delegate_dash_start += Core_2_support_4_penalty_on;
        CombatFomulas.Physical_attack_penalty_modifier(core_2_support_4_physicalDamagePenalty);
    }

    public void Lose_whirlwind_common_support_attackSpeed_core_2_support_4()
    {
        TopDown_custom_myCharacter.instance.Delegate_dash_start -= Core_2_support_4_penalty_on;

    }
    /// <summary>
    /// Starts a new lockout coroutine on each dash; the coroutine itself decides whether to begin a
    /// lockout or only restart one.
    /// </summary>
    public void Core_2_support_4_penalty_on(TopDown_custom_myCharacter player)
    {
        StartCoroutine(Core_2_support_4_dash_penalty_timer());
    }

    /// <summary>
    /// Resets the shared timer before checking the flag, so a dash during an active lockout
    /// restarts the running countdown and the new coroutine exits. Otherwise it drops the current
    /// buff and its display, then waits until the timer passes the end time: 8 seconds by default,
    /// counted with frame deltas. After that the buff can be granted again.
    /// </summary>
    public IEnumerator Core_2_support_4_dash_penalty_timer()
    {
        core_2_support_4_timer = 0f;
        if (core_2_support_4_penaltyOn == true)
        {
            yield break;
        }

        core_2_support_4_ready = false;
        core_2_support_4_penaltyOn = true;
        if (attackSpeed_addon_atk_speed_core_2_support_4_modifier != null)
        {
            if (core_2_support_4_buff != null)
            {
                BuffPanel.instance.OffDisplay(core_2_support_4_buff);
            }
            CombatFomulas.Remove_atk_speed_bonus_up(attackSpeed_addon_atk_speed_core_2_support_4_modifier);
            attackSpeed_addon_atk_speed_core_2_support_4_modifier = null;
        }
        while (core_2_support_4_timer <= core_2_support_4_penalty_end_time)
        {
            core_2_support_4_timer += Time.deltaTime;
            yield return null;
        }
        core_2_support_4_penaltyOn = false;
        core_2_support_4_ready = true;
    }

    #endregion
    #region 공통_보조_딜레이
    [MMInspectorButton("WhirlWind_core_2_legend_on_off")]
    public bool is_WhirlWind_core_2_legend;
    [MMReadOnly]
    [SerializeField]
    protected bool show_WhirlWind_core_2_legend;

    /// <summary>
    /// Battery size added when the legend is gained.
    /// </summary>
    public int core_2_legend_batterySizeValue = 20;

    public void WhirlWind_core_2_legend_on_off()
    {
        if (!Application.isPlaying) { return; }

        is_WhirlWind_core_2_legend = !is_WhirlWind_core_2_legend;

        if (is_WhirlWind_core_2_legend)
        {
            show_WhirlWind_core_2_legend = true;
            Get_WhirlWind_core_2_legend();
        }
        else
        {
            show_WhirlWind_core_2_legend = false;
            Lose_WhirlWind_core_2_legend();
        }
    }

    /// <summary>
    /// Saves the current lightning count as the base before setting up the lightning weapon, so the
    /// next Setting_values adds the projectile bonus to that base instead of compounding.
    /// </summary>
    public void Get_WhirlWind_core_2_legend()
    {
        IncreaseBatterySize(core_2_legend_batterySizeValue);
        initial_lightningStorm_projectiel_amounts = lightningStorm_projectile_amounts;
        Set_Lightning_whirlwind_weapon();
    }

    public void Lose_WhirlWind_core_2_legend()
    {

    }

    /// <summary>
    /// Seconds of storming before the fire weapon starts shooting.
    /// </summary>
    public float diableGazingTimer = 2f;
    /// <summary>
    /// Gap between fire shots once the start delay has passed.
    /// </summary>
    public float diableFireTermTimer = 0.3f;
    public float diableGazeCurrentTime;
    public float diableFireCurrentTimer;

    /// <summary>
    /// Spawns one fire projectile at the player's foot transform; Update calls this while storming
    /// with core 2_3 held.
    /// </summary>
    public void ShootDiableFire()
    {
        Addon_manager.instance.diableJambeWeapon.SpawnProjectile(TopDown_custom_myCharacter.instance.characterFootTransform.position, 1, 1, true);
    }
    #endregion
    #region 공통_보조_허리케인

    [Header("허리케인")]
    [MMInspectorButton("Hurricane_whirlwind_level_1_on_off")]
    public bool _is_hurricane_whirlwind_level_1;
    [SerializeField]
    [MMReadOnly]
    protected bool show_hurricane_whirlwind_upgrade_level_1;
    StatModifier core_3_support_1_hurricane_atk_speed_penalty_modifier = null;
    public float core_3_support_1_hurricane_atk_speed_down_value = -10f;
    public int core_3_support_1_cooldownHaste = 5;
    /// <summary>
    /// Read by EnableDamageArea: while true, each damage activation pulls nearby enemies toward the
    /// weapon.
    /// </summary>
    public bool hurricane_is_coming = false;
    /// <summary>
    /// How long an enemy stays marked after a pull before it can be pulled again; Hurricane_timer
    /// counts each target's own timer up to this value.
    /// </summary>
    public float hurricane_timer;
    /// <summary>
    /// The share of the gap to the weapon that a pulled object covers: 0.15 moves a target 10 units
    /// away 1.5 units closer.
    /// </summary>
    public float hurricaneValue = 0.15f;
    public LayerMask hurricane_target_layer;
    public int core_3_support_1_batterySize = 8;

    public void Hurricane_whirlwind_level_1_on_off()
    {
        if (!Application.isPlaying) { return; }

        is_hurricane_whirlwind_level_1 = !is_hurricane_whirlwind_level_1;

        if (is_hurricane_whirlwind_level_1)
        {
            Get_hurricane_whirlwind_level_1();
        }
        else
        {
            Lose_hurricane_whirlwind_level_1();
        }
    }

    public bool is_hurricane_whirlwind_level_1
    {
        get
        {
            return _is_hurricane_whirlwind_level_1;
        }

        set
        {
            _is_hurricane_whirlwind_level_1 = value;
            show_hurricane_whirlwind_upgrade_level_1 = value;
        }
    }

    /// <summary>
    /// Adds cooldown haste without keeping the handle, turns on the pull in EnableDamageArea, and
    /// grows the battery.
    /// </summary>
    public void Get_hurricane_whirlwind_level_1()
    {

        CombatFomulas.Add_coolDown_up(core_3_support_1_cooldownHaste);
        hurricane_is_coming = true;
        IncreaseBatterySize(core_3_support_1_batterySize);
    }

    /// <summary>
    /// Turns off the pull and takes back the battery size.
    /// </summary>
    public void Lose_hurricane_whirlwind_level_1()
    {
        CombatFomulas.Remove_atk_speed_bonus_up(core_3_support_1_hurricane_atk_speed_penalty_modifier);
        hurricane_is_coming = false;
        IncreaseBatterySize(-core_3_support_1_batterySize);
    }

    [MMInspectorButton("Hurricane_whirlwind_core_3_support_2_on_off")]
    public bool _is_hurricane_whirlwind_core_3_support_2;
    StatModifier hurricane_range_modifier_core_3_support_2 = null;
    public float hurricane_range_core_3_support_2_percentage = 20f;
    StatModifier hurricane_atk_speed_core_3_support_2_modifier = null;
    public float hurricane_atk_speed_core_3_support_2_value = -10f;

    [SerializeField]
    [MMReadOnly]
    protected bool show_hurricane_whirlwind_upgrade_core_3_support_2;

    public void Hurricane_whirlwind_core_3_support_2_on_off()
    {
        if (!Application.isPlaying) { return; }
        // Hurricane support 2 needs level 1 held; without it the click is ignored before the flag
        // flips.
        if (!is_hurricane_whirlwind_level_1) { return; }

        _is_hurricane_whirlwind_core_3_support_2 = !_is_hurricane_whirlwind_core_3_support_2;

        if (_is_hurricane_whirlwind_core_3_support_2)
        {
            Get_hurricane_whirlwind_level_2();
        }
        else
        {
            if (hurricane_range_modifier_core_3_support_2 != null)
            {
                Lose_hurricane_whirlwind_level_2();
            }
        }
    }

    /// <summary>
    /// Both modifiers are stored; the toggle's lose path checks the range one before calling
    /// Lose_hurricane_whirlwind_level_2.
    /// </summary>
    public void Get_hurricane_whirlwind_level_2()
    {
        hurricane_range_modifier_core_3_support_2 = CombatFomulas.Add_atk_range_up(hurricane_range_core_3_support_2_percentage);
        hurricane_atk_speed_core_3_support_2_modifier = CombatFomulas.Add_atk_speed_bonus_up(hurricane_atk_speed_core_3_support_2_value);
    }

    public void Lose_hurricane_whirlwind_level_2()
    {
        CombatFomulas.Remove_atk_range_up(hurricane_range_modifier_core_3_support_2);
        CombatFomulas.Remove_atk_speed_bonus_up(hurricane_atk_speed_core_3_support_2_modifier);

    }

    [MMInspectorButton("Hurricane_whirlwind_core_3_support_3_on_off")]
    public bool _is_hurricane_whirlwind_core_3_support_3;
    /// <summary>
    /// When true, each pulled enemy gets a slow debuff once its pull tween finishes.
    /// </summary>
    public bool hurricane_slow_on = false;
    public float hurricane_slow_value = 30f;
    public float hurricane_slow_duration = 3f;

    [SerializeField]
    [MMReadOnly]
    protected bool show_hurricane_whirlwind_upgrade_core_3_support_3;

    public void Hurricane_whirlwind_core_3_support_3_on_off()
    {
        if (!Application.isPlaying) { return; }

        _is_hurricane_whirlwind_core_3_support_3 = !_is_hurricane_whirlwind_core_3_support_3;

        if (_is_hurricane_whirlwind_core_3_support_3)
        {
            Get_hurricane_whirlwind_core_3_support_3();
        }
        else
        {
            Lose_hurricane_whirlwind_core_3_support_3();
        }
    }

    public void Get_hurricane_whirlwind_core_3_support_3()
    {
        hurricane_slow_on = true;
    }

    public void Lose_hurricane_whirlwind_core_3_support_3()
    {
        hurricane_slow_on = false;
    }

    [MMInspectorButton("Hurricane_whirlwind_core_3_support_4_on_off")]
    public bool _is_hurricane_whirlwind_core_3_support_4;
    /// <summary>
    /// When true, EnableDamageArea pulls every eligible target instead of capping at indices up to
    /// half the list.
    /// </summary>
    public bool hurricane_level_4 = false;
    public StatModifier core_3_support_4_cooldownModifier = null;
    public int core_3_support_4_cooldown_percentage = 20;
    public int core_3_support_4_skillgem = 1;

    public void Hurricane_whirlwind_core_3_support_4_on_off()
    {
        if (!Application.isPlaying) { return; }

        _is_hurricane_whirlwind_core_3_support_4 = !_is_hurricane_whirlwind_core_3_support_4;

        if (_is_hurricane_whirlwind_core_3_support_4)
        {
            Get_hurricane_whirlwind_core_3_support_4();
        }
        else
        {
            Lose_hurricane_whirlwind_core_3_support_4();
        }
    }

    /// <summary>
    /// Stores the cooldown modifier, lifts the pull cap, and adds skill gem bonus amounts through
    /// CombatFomulas.
    /// </summary>
    public void Get_hurricane_whirlwind_core_3_support_4()
    {
        core_3_support_4_cooldownModifier = CombatFomulas.Add_coolDown_up(core_3_support_4_cooldown_percentage);
        hurricane_level_4 = true;
        CombatFomulas.Add_skillGemBonus_amounts(core_3_support_4_skillgem);
    }

    public void Lose_hurricane_whirlwind_core_3_support_4()
    {
        hurricane_level_4 = false;
    }

    #endregion
    #region 공통_보조_토네이도
    [Header("공통_보조_토네이도")]
    [MMInspectorButton("WhirlWind_core_3_tornado_on_off")]
    [SerializeField]
    [MMReadOnly]
    protected bool show_whirlWind_core_3_tornado_level_1;
    /// <summary>
    /// While true, Update spawns tornadoes on a timer during storming.
    /// </summary>
    public bool is_whirlWind_core_3_tornado_level_1;
    /// <summary>
    /// The weapon that spawns the tornado projectiles; it is assigned in the inspector, not taken
    /// from the character.
    /// </summary>
    public Custom_weapon torandoWeapon;
    public int amounts_of_tornado = 1;
    /// <summary>
    /// Base count for Setting_values, which adds the rounded call amount bonus; tornado level 4
    /// sets it to 2 and its loss sets it back to 1.
    /// </summary>
    private int initial_tornado_amounts = 1;
    private float tornado_timer = 0;
    public int tornado_damage = 5;
    /// <summary>
    /// The 0.33 second gap between tornadoes from one spawn wave.
    /// </summary>
    WaitForSeconds tornadoTerm = new WaitForSeconds(0.33f);
    /// <summary>
    /// Seconds of storming between waves; Setting_values recomputes it from
    /// initial_tornado_spawn_time through the cooldown formula.
    /// </summary>
    public float tornado_spawn_time = 1f;
    private float initial_tornado_spawn_time = 1f;
    /// <summary>
    /// Half of the scaled whirlwind range, so tornadoes appear on the edge of the damage circle.
    /// </summary>
    public float tornadoSpawn_radius;
    /// <summary>
    /// Passed to each tornado's Orbit_object as its orbit speed.
    /// </summary>
    public float tornado_orbit_speed = 100f;
    public int core_3_1_atkSpeedPenaltyPercentage = -30;

    public void WhirlWind_core_3_tornado_on_off()
    {
        if (!Application.isPlaying) { return; }

        is_whirlWind_core_3_tornado_level_1 = !is_whirlWind_core_3_tornado_level_1;

        if (is_whirlWind_core_3_tornado_level_1)
        {
            show_whirlWind_core_3_tornado_level_1 = true;
            Set_whirlwind_tornado_weapon();
        }
        else
        {
            show_whirlWind_core_3_tornado_level_1 = false;
            Remove_whirlwind_tornado_weapon();
        }
    }

    /// <summary>
    /// Adds the attack speed penalty, whose default is negative, without keeping the handle. It
    /// saves the current count and spawn time as bases for Setting_values and sets the spawn radius
    /// from the scaled range.
    /// </summary>
    public void Set_whirlwind_tornado_weapon()
    {
        CombatFomulas.Add_atk_speed_bonus_up(core_3_1_atkSpeedPenaltyPercentage);
        initial_tornado_amounts = amounts_of_tornado;
        initial_tornado_spawn_time = tornado_spawn_time;

        tornadoSpawn_radius = _whirlwind_range.Value * TopDown_custom_myCharacter.character_status_base.atk_range_bonus.Value / 2;

    }

    public void Remove_whirlwind_tornado_weapon()
    {
    }

    /// <summary>
    /// Spreads the tornadoes evenly from a random starting angle: with 2 tornadoes and a start of
    /// 40 degrees they land at 40 and 220. Each one spawns at the player, moves onto the circle,
    /// and orbits around the player's health model. When the mother whirlwind soul code is active,
    /// its layer changes to 29. There is a 0.33 second wait after each tornado.
    /// </summary>
    public IEnumerator Shoot_whirlwind_tornado()
    {
        float angle = 360f / amounts_of_tornado;
        float randomSpawnAngle = UnityEngine.Random.Range(0, 360);

        for (int i = 0; i < amounts_of_tornado; i++)
        {
            GameObject tornado_object = torandoWeapon.SpawnProjectile(tornado_damage, TopDown_custom_myCharacter.instance.transform.position, i, amounts_of_tornado, true);
            tornado_object.transform.position = CombatFomulas.Get_circle_position(randomSpawnAngle + angle * i, tornadoSpawn_radius, TopDown_custom_myCharacter.instance.transform.position);
            if (SoulCodeManager.Instance.is_sc_mother_whirlwind == true) tornado_object.layer = 29;
            Orbit_object tornado_orbit = tornado_object.GetComponent<Orbit_object>();
            tornado_orbit.orbit_speed = tornado_orbit_speed;
            tornado_orbit.center = TopDown_custom_myCharacter.instance._health.Model;
            yield return tornadoTerm;
        }
    }

    [MMInspectorButton("WhirlWind_core_3_tornado_level_2_on_off")]
    public bool is_whirlWind_core_3_tornado_level_2;
    [SerializeField]
    [MMReadOnly]
    protected bool show_whirlWind_core_3_tornado_level_2;

    public StatModifier core_3_2_rangeBonus_modifier = null;
    public float core_3_2_rangeBonus_percentage = 10f;
    public int core_3_2_added_tornadoDamage = 3;

    public void WhirlWind_core_3_tornado_level_2_on_off()
    {
        if (!Application.isPlaying) { return; }

        is_whirlWind_core_3_tornado_level_2 = !is_whirlWind_core_3_tornado_level_2;

        if (is_whirlWind_core_3_tornado_level_2)
        {
            show_whirlWind_core_3_tornado_level_2 = true;
            Get_core_3_2_tornado();
        }
        else
        {
            show_whirlWind_core_3_tornado_level_2 = false;
            Lose_core_3_2_tornado();
        }
    }

    /// <summary>
    /// Stores the range modifier and raises tornado damage directly: 5 becomes 8 with the default
    /// 3.
    /// </summary>
    public void Get_core_3_2_tornado()
    {
        core_3_2_rangeBonus_modifier = CombatFomulas.Add_atk_range_up(core_3_2_rangeBonus_percentage);
        tornado_damage += core_3_2_added_tornadoDamage;
    }

    public void Lose_core_3_2_tornado()
    {

    }

    [MMInspectorButton("WhirlWind_core_3_tornado_level_3_on_off")]
    public bool is_whirlWind_core_3_tornado_level_3;
    [MMReadOnly]
    [SerializeField]
    protected bool show_whirlWind_core_3_tornado_level_3;

    public StatModifier core_3_3_tornado_duration_modifier;
    public float core_3_3_tornado_duration_percentage = 10f;
    public StatModifier core_3_3_tornado_cooldown_modifier;
    public float core_3_3_tornado_cooldown_percentage = 10f;
    public void WhirlWind_core_3_tornado_level_3_on_off()
    {
        if (!Application.isPlaying) { return; }

        is_whirlWind_core_3_tornado_level_3 = !is_whirlWind_core_3_tornado_level_3;

        if (is_whirlWind_core_3_tornado_level_3)
        {
            show_whirlWind_core_3_tornado_level_3 = true;
            Get_core_3_3_tornado();
        }
        else
        {
            show_whirlWind_core_3_tornado_level_3 = false;
            Lose_core_3_3_tornado();
        }
    }

    /// <summary>
    /// Both modifiers are stored, and Lose_core_3_3_tornado removes the duration one.
    /// </summary>
    public void Get_core_3_3_tornado()
    {
        core_3_3_tornado_duration_modifier = CombatFomulas.Add_duration_up(core_3_3_tornado_duration_percentage);
        core_3_3_tornado_cooldown_modifier = CombatFomulas.Add_coolDown_up(core_3_3_tornado_cooldown_percentage);
    }

    public void Lose_core_3_3_tornado()
    {
        CombatFomulas.Remove_duration_up(core_3_3_tornado_duration_modifier);
    }

    [MMInspectorButton("WhirlWind_core_3_tornado_level_4_on_off")]
    public bool is_whirlWind_core_3_tornado_level_4;
    [SerializeField]
    [MMReadOnly]
    protected bool show_whirlWind_core_3_tornado_level_4;
    public float core_3_tornado_level_4_atk_speed_down_value = -30f;
    StatModifier core_3_tornado_level_4_atk_speed_penalty_modifier = null;

    public int core_3_4_tornado_amounts = 2;
    public int core_3_4_tornado_batteryValue = 20;

    public void WhirlWind_core_3_tornado_level_4_on_off()
    {
        if (!Application.isPlaying) { return; }

        is_whirlWind_core_3_tornado_level_4 = !is_whirlWind_core_3_tornado_level_4;

        if (is_whirlWind_core_3_tornado_level_4)
        {
            show_whirlWind_core_3_tornado_level_4 = true;
            Get_core_3_tornado_level_4();
        }
        else
        {
            show_whirlWind_core_3_tornado_level_4 = false;
            Lose_core_3_tornado_level_4();
        }
    }

    /// <summary>
    /// Setting the base count to 2 takes effect at the next Setting_values, which then gives 2 plus
    /// the rounded call amount bonus. The attack speed penalty and battery growth are undone in
    /// Lose.
    /// </summary>
    public void Get_core_3_tornado_level_4()
    {
        core_3_tornado_level_4_atk_speed_penalty_modifier = CombatFomulas.Add_atk_speed_bonus_up(core_3_tornado_level_4_atk_speed_down_value);
        initial_tornado_amounts = core_3_4_tornado_amounts;
        IncreaseBatterySize(core_3_4_tornado_batteryValue);
    }

    public void Lose_core_3_tornado_level_4()
    {
        CombatFomulas.Remove_atk_speed_bonus_up(core_3_tornado_level_4_atk_speed_penalty_modifier);
        initial_tornado_amounts = 1;
        IncreaseBatterySize(-core_3_4_tornado_batteryValue);
    }

    [MMInspectorButton("WhirlWind_core_3_legend_on_off")]
    public bool is_whirlWind_core_3_legend;
    [MMReadOnly]
    [SerializeField]
    protected bool show_whirlWind_core_3_legend;

    public void WhirlWind_core_3_legend_on_off()
    {
        if (!Application.isPlaying) { return; }

        is_whirlWind_core_3_legend = !is_whirlWind_core_3_legend;

        if (is_whirlWind_core_3_legend)
        {
            show_whirlWind_core_3_legend = true;
            Get_core_3_legend();
        }
        else
        {
            show_whirlWind_core_3_legend = false;
            Lose_core_3_legend();
        }
    }

    /// <summary>
    /// The legend only shows or hides the guardian tornado object the player character owns.
    /// </summary>
    public void Get_core_3_legend()
    {
        TopDown_custom_myCharacter.instance.guardian_tornado.SetActive(true);
    }

    public void Lose_core_3_legend()
    {
        TopDown_custom_myCharacter.instance.guardian_tornado.SetActive(false);
    }

    #endregion
    #region 정방향 - 이동속도
    [MMInspectorButton("Whirlwind_speed_up_support_1_1_on_off")]
    public bool is_Whirlwind_speed_up_support_1_1;
    [MMReadOnly]
    [SerializeField]
    protected bool show_Whirlwind_speed_up_support_1_1;

    public float Whirlwind_speed_up_support_1_1_movement_speed_up_value = 30f;
    public bool get_Whirlwind_speed_up_support_1_1;

    public void Whirlwind_speed_up_support_1_1_on_off()
    {
        if (!Application.isPlaying) { return; }

        is_Whirlwind_speed_up_support_1_1 = !is_Whirlwind_speed_up_support_1_1;

        if (is_Whirlwind_speed_up_support_1_1)
        {
            Get_speed_up_support_1_1();
        }
        else
        {
            Lose_speed_up_support_1_1();
        }
    }

    public void Get_speed_up_support_1_1()
    {
        // Adds speed for moving while attacking without keeping the handle.
        CombatFomulas.Add_attackingMovementSpeedBonusModifier(Whirlwind_speed_up_support_1_1_movement_speed_up_value);
    }

    public void Lose_speed_up_support_1_1()
    {

    }

    #endregion
    #region 정방향 - 공격력
    [MMInspectorButton("Whirlwind_speed_up_support_1_2_on_off")]
    public bool is_Whirlwind_speed_up_support_1_2;
    [MMReadOnly]
    [SerializeField]
    protected bool show_Whirlwind_speed_up_support_1_2;

    /// <summary>
    /// Added to drain_chance_value on each gain, so the drain chance grows by 1 per gain.
    /// </summary>
    public float support_1_2_drainPercentage = 1f;
    public int support_1_2_drain_hp_value = 1;

    public void Whirlwind_speed_up_support_1_2_on_off()
    {
        if (!Application.isPlaying) { return; }

        is_Whirlwind_speed_up_support_1_2 = !is_Whirlwind_speed_up_support_1_2;
        if (is_Whirlwind_speed_up_support_1_2)
        {
            show_Whirlwind_speed_up_support_1_2 = true;
            Get_support_1_2_start();
        }
        else
        {
            show_Whirlwind_speed_up_support_1_2 = false;

        }
    }

    /// <summary>
    /// Adds to the running drain chance and turns drain on for the damage component. The
    /// component's chance is raised only when the running total is higher, so a larger chance set
    /// elsewhere is kept. The drain amount is then copied from drain_amount_value.
    /// </summary>
    public void Get_support_1_2_start()
    {
        drain_chance_value += support_1_2_drainPercentage;
        damage_on_cooltime.is_drain = true;
        if (damage_on_cooltime.drain_chance_percentage < drain_chance_value)
        {
            damage_on_cooltime.drain_chance_percentage = drain_chance_value;
        }
        damage_on_cooltime.drain_value_percentage = drain_amount_value;
    }

    #endregion
    #region 정방향 - 회피율
    [MMInspectorButton("Whirlwind_speed_up_support_1_3_on_off")]
    public bool is_Whirlwind_speed_up_support_1_3;
    [MMReadOnly]
    [SerializeField]
    protected bool show_Whirlwind_speed_up_support_1_3;
    public bool get_Whirlwind_speed_up_support_1_3;


    /// <summary>
    /// Evasion support 3 runs in two parts: Update grants dodge while standing still, and the
    /// coroutine below gives a timed attack speed bonus.
    /// </summary>
    List<StatModifier> Whirlwind_movementSpeed_support_1_3_modifiers = new List<StatModifier>();
    public float Whirlwind_movementSpeed_support_1_3_value = 1f;
    public int support_1_3_speedUpPercentage = 20;
    public float support_1_3_effectDurationTime = 3f;
    public float support_1_3_timer = 0;
    public int support_1_3_added_evasion_value = 25;
    StatModifier support_1_3_evasion_modifier;

    /// <summary>
    /// Only flips the flags; the effect comes from Update, which reads
    /// is_Whirlwind_speed_up_support_1_3 every frame.
    /// </summary>
    public void Whirlwind_speed_up_support_1_3_on_off()
    {
        if (!Application.isPlaying) { return; }

        is_Whirlwind_speed_up_support_1_3 = !is_Whirlwind_speed_up_support_1_3;
        if (is_Whirlwind_speed_up_support_1_3)
        {
            show_Whirlwind_speed_up_support_1_3 = true;

        }
        else
        {
            show_Whirlwind_speed_up_support_1_3 = false;
        }
    }

    /// <summary>
    /// Matches the player delegate signature and starts the timed attack speed bonus.
    /// </summary>
    public void Get_support_1_3_start(TopDown_custom_myCharacter player)
    {
        StartCoroutine(Get_support_1_3_atkSpeedBonus());
    }

    /// <summary>
    /// If the bonus is already active, only the shared timer resets, which stretches the running
    /// effect. Otherwise it adds the attack speed modifier and waits until the timer passes the
    /// duration or the player's health reaches zero, then removes it. With 3 seconds, a second
    /// trigger 2 seconds in makes the bonus last about 5 seconds in total.
    /// </summary>
    public IEnumerator Get_support_1_3_atkSpeedBonus()
    {

        if (get_Whirlwind_speed_up_support_1_3)
        {
            support_1_3_timer = 0;
            yield break;
        }
        get_Whirlwind_speed_up_support_1_3 = true;
        StatModifier newMod = CombatFomulas.Add_atk_speed_bonus_up(support_1_3_speedUpPercentage);
        while (support_1_3_timer <= support_1_3_effectDurationTime && TopDown_custom_myCharacter.instance._health.CurrentHealth > 0)
        {
            support_1_3_timer += Time.deltaTime;
            yield return null;
        }
        CombatFomulas.Remove_atk_speed_bonus_up(newMod);
        support_1_3_timer = 0;
        get_Whirlwind_speed_up_support_1_3 = false;
    }

    #endregion
    #region 역방향_보조_1 - 넉백
    [MMInspectorButton("Whirlwind_support_2_1_on_off")]
    public bool is_Whirlwind_support_2_1;
    [MMReadOnly]
    [SerializeField]
    protected bool show_Whirlwind_support_2_1;


    /// <summary>
    /// Chance out of 100, rolled once per damage activation, to turn on knockback for that swing.
    /// </summary>
    public int support_2_1_effect_knockBackPercentage = 20;

    public void Whirlwind_support_2_1_on_off()
    {
        if (!Application.isPlaying) { return; }

        is_Whirlwind_support_2_1 = !is_Whirlwind_support_2_1;
        if (is_Whirlwind_support_2_1)
        {
            show_Whirlwind_support_2_1 = true;

            Get_support_2_1();
        }
        else
        {
            show_Whirlwind_support_2_1 = false;

        }
    }

    /// <summary>
    /// Switches the damage component to force-based knockback with a force of 500 on X;
    /// EnableDamageArea decides per swing whether knockback is on.
    /// </summary>
    public void Get_support_2_1()
    {
        damage_on_cooltime.DamageCausedKnockbackType = Damage_on_cooltime_KnockbackStyles.AddForce;
        damage_on_cooltime._knockbackForce = new Vector3(500, 0, 0);
    }
    #endregion
    #region 역방향_보조_2 - 재장전 모탄
    [MMInspectorButton("Whirlwind_support_2_2_on_off")]
    public MMFeedbacks support_2_2_feedback;
    public bool is_Whirlwind_support_2_2;

    /// <summary>
    /// Number of item pickups needed for each magazine reduction.
    /// </summary>
    public int support_2_2_targetItemNum = 30;
    [MMReadOnly]
    [SerializeField]
    protected bool show_Whirlwind_support_2_2;

    BuffObject whirlwind_support_2_2_buff;
    int support_2_2_get_value_num;
    int getItemNum;

    /// <summary>
    /// On gain, subscribes to item pickups and shows a counter buff; the buff handle is reused by
    /// Get_support_2_2 to update the counter.
    /// </summary>
    public void Whirlwind_support_2_2_on_off()
    {
        if (!Application.isPlaying) { return; }

        is_Whirlwind_support_2_2 = !is_Whirlwind_support_2_2;
        if (is_Whirlwind_support_2_2)
        {
            show_Whirlwind_support_2_2 = true;
            TopDown_custom_myCharacter.instance.Delegate_Get_item += Get_support_2_2;
            whirlwind_support_2_2_buff = BuffPanel.instance.DisplayNoDurationBuff("WWH_112" , true);

        }
        else
        {
            show_Whirlwind_support_2_2 = false;
            TopDown_custom_myCharacter.instance.Delegate_Get_item -= Get_support_2_2;
        }
    }

    /// <summary>
    /// Counts pickups only while MagazineSize is above 1. Every support_2_2_targetItemNum pickups
    /// the magazine shrinks by one, with a floor of 1. Starting from 3 with the default 30: 30
    /// pickups give 2, 60 give 1, and after that counting stops. The counter buff is refreshed on
    /// every pickup that is counted.
    /// </summary>
    public void Get_support_2_2(TopDown_custom_myCharacter player)
    {
        if (MagazineSize <= 1)
        {
            return;
        }

        getItemNum++;

        if (getItemNum >= support_2_2_targetItemNum)
        {
            support_2_2_feedback?.PlayFeedbacks();
            getItemNum = 0;
            support_2_2_get_value_num++;
            MagazineSize--;
            if (MagazineSize <= 0) { MagazineSize = 1; }
        }

        whirlwind_support_2_2_buff.SetCheckCount(getItemNum, support_2_2_targetItemNum, support_2_2_get_value_num);
    }

    #endregion
    #region 역방향_보조_3 - 탄창크기
    [MMInspectorButton("Whirlwind_support_2_3_on_off")]
    public bool is_Whirlwind_support_2_3;
    public MMFeedbacks support_2_3_feedback;

    /// <summary>
    /// Battery size added each time the pickup counter completes.
    /// </summary>
    public int support_2_3_batterySize = 3;
    public int support_2_3_maxCount = 1;

    [MMReadOnly]
    [SerializeField]
    protected bool show_Whirlwind_support_2_3;

    int support_2_3_counter;
    int support_2_3_get_value;
    BuffObject whirlwind_support_2_3_buff;


    public void Whirlwind_support_2_3_on_off()
    {
        if (!Application.isPlaying) { return; }

        is_Whirlwind_support_2_3 = !is_Whirlwind_support_2_3;
        if (is_Whirlwind_support_2_3)
        {
            show_Whirlwind_support_2_3 = true;
            TopDown_custom_myCharacter.instance.Delegate_Get_item += Get_support_2_3;
            whirlwind_support_2_3_buff = BuffPanel.instance.DisplayNoDurationBuff("WWH_113",true);
        }
        else
        {
            show_Whirlwind_support_2_3 = false;
            TopDown_custom_myCharacter.instance.Delegate_Get_item -= Get_support_2_3;
        }
    }

    /// <summary>
    /// Each pickup advances the counter. When it reaches the maximum, the battery grows and the
    /// completion total rises. With the default maximum of 1, every pickup triggers the growth and
    /// the buff shows 0 of 1 with the total count.
    /// </summary>
    public void Get_support_2_3(TopDown_custom_myCharacter player)
    {
        support_2_3_counter++;
        if (support_2_3_counter >= support_2_3_maxCount)
        {
            support_2_3_counter = 0;
            support_2_3_get_value++;
            IncreaseBatterySize(support_2_3_batterySize);
            support_2_3_feedback?.PlayFeedbacks();
        }

        whirlwind_support_2_3_buff.SetCheckCount(support_2_3_counter, support_2_3_maxCount,support_2_3_get_value);


    }
    #endregion
    #region 역방향_보조_4 - 이속비례 공속
    [MMInspectorButton("Whirlwind_moveSpeed_support_2_on_off")]
    [Header("이속 비례 공속")]
    public bool _is_Whirlwind_moveSpeed_support_2_on_off;
    [MMReadOnly]
    [SerializeField]
    protected bool show_is_Whirlwind_moveSpeed_support_2_on_off;
    StatModifier Whirlwind_moveSpeed_support_2_base_speed_modifier = null;
    StatModifier Whirlwind_moveSpeed_support_2_upgrade_speed_modifier = null;
    /// <summary>
    /// Read in Get_Whirlwind_moveSpeed_support_2, where both of its branches use the same formula.
    /// </summary>
    public int tail_wind_level = 1;

    /// <summary>
    /// On gain, if nothing is subscribed to the movement-speed-changed delegate yet, it first adds
    /// the base attack speed modifier, then subscribes the handler. On loss, it removes the base
    /// modifier and unsubscribes.
    /// </summary>
    public void Whirlwind_moveSpeed_support_2_on_off()
    {
        if (!Application.isPlaying) { return; }

        is_Whirlwind_moveSpeed_support_2_on_off = !is_Whirlwind_moveSpeed_support_2_on_off;

        if (is_Whirlwind_moveSpeed_support_2_on_off)
        {
            if (TopDown_custom_myCharacter.instance.Delegate_movement_speed_changed == null)
            {
                print("set");
                Set_Whirlwind_moveSpeed_support_2();
            }
            TopDown_custom_myCharacter.instance.Delegate_movement_speed_changed += Get_Whirlwind_moveSpeed_support_2;
        }
        else
        {
            Lose_Whirlwind_moveSpeed_support_2();

            if (TopDown_custom_myCharacter.instance.Delegate_movement_speed_changed != null)
            {
                TopDown_custom_myCharacter.instance.Delegate_movement_speed_changed -= Get_Whirlwind_moveSpeed_support_2;
            }
        }
    }

    public bool is_Whirlwind_moveSpeed_support_2_on_off
    {
        get
        {
            return _is_Whirlwind_moveSpeed_support_2_on_off;
        }

        set
        {
            _is_Whirlwind_moveSpeed_support_2_on_off = value;
            show_is_Whirlwind_moveSpeed_support_2_on_off = value;
        }
    }

    /// <summary>
    /// Uses the character's base movement speed value as the attack speed percentage: a base speed
    /// of 6 is passed as 6.
    /// </summary>
    public void Set_Whirlwind_moveSpeed_support_2()
    {
        float base_speed = TopDown_custom_myCharacter.character_status_base.movement_speed.BaseValue;
        Whirlwind_moveSpeed_support_2_base_speed_modifier = CombatFomulas.Add_atk_speed_bonus_up(base_speed);
    }

    /// <summary>
    /// Runs on every movement speed change. It first removes and clears every modifier in the
    /// player's shared whirlwind list, then adds one attack speed modifier of
    /// (movement_speed_bonus.Value - 1) * 100 percent: 1.25 gives 25, and 0.8 gives -20. While the
    /// weapon is idle, that single new modifier is removed at once, so the bonus stays only while
    /// the weapon is not idle. ReApply_stats then refreshes the character.
    /// </summary>
    public void Get_Whirlwind_moveSpeed_support_2(TopDown_custom_myCharacter player)
    {
        if (TopDown_custom_myCharacter.instance.movement_modifier_container.whirlwind_modifiers.Count > 0)
        {
            for (int i = 0; i < TopDown_custom_myCharacter.instance.movement_modifier_container.whirlwind_modifiers.Count; i++)
            {
                CombatFomulas.Remove_atk_speed_bonus_up(TopDown_custom_myCharacter.instance.movement_modifier_container.whirlwind_modifiers[i]);
            }
            TopDown_custom_myCharacter.instance.movement_modifier_container.whirlwind_modifiers.Clear();
        }

        float movement_speed = TopDown_custom_myCharacter.character_status_base.movement_speed_bonus.Value;

        StatModifier upgrade_speed_modifier = null;
        if (tail_wind_level == 1)
        {
            upgrade_speed_modifier = CombatFomulas.Add_atk_speed_bonus_up((movement_speed - 1) * 100);
        }
        else
        {
            upgrade_speed_modifier = CombatFomulas.Add_atk_speed_bonus_up((movement_speed - 1) * 100);
        }

        TopDown_custom_myCharacter.instance.movement_modifier_container.whirlwind_modifiers.Add(upgrade_speed_modifier);

        if (WeaponState.CurrentState == Weapon.WeaponStates.WeaponIdle && TopDown_custom_myCharacter.instance.movement_modifier_container.whirlwind_modifiers.Count == 1)
        {
            for (int i = 0; i < TopDown_custom_myCharacter.instance.movement_modifier_container.whirlwind_modifiers.Count; i++)
            {
                CombatFomulas.Remove_atk_speed_bonus_up(TopDown_custom_myCharacter.instance.movement_modifier_container.whirlwind_modifiers[i]);
            }
            TopDown_custom_myCharacter.instance.movement_modifier_container.whirlwind_modifiers.Clear();
        }

        TopDown_custom_myCharacter.instance.ReApply_stats();
    }

    public void Lose_Whirlwind_moveSpeed_support_2()
    {
        CombatFomulas.Remove_atk_speed_bonus_up(Whirlwind_moveSpeed_support_2_base_speed_modifier);
    }
    #endregion
    #region 반사
    #region 반사_Lv1 - 파이어 스톰
    [MMInspectorButton("WhirlWind_common_support_reflect_level_1_on_off")]
    [Header("공통_보조_반사")]
    public bool _is_whirlWind_common_support_reflect_level_1;
    [MMReadOnly]
    [SerializeField]
    protected bool show_whirlWind_common_support_reflect_level_1;

    /// <summary>
    /// On gain, subscribes the reflect check to attack starts; on loss, unsubscribes.
    /// </summary>
    public void WhirlWind_common_support_reflect_level_1_on_off()
    {
        if (!Application.isPlaying) { return; }

        is_whirlWind_common_support_reflect_level_1 = !is_whirlWind_common_support_reflect_level_1;

        if (is_whirlWind_common_support_reflect_level_1)
        {
            TopDown_custom_myCharacter.instance.Delegate_attack_start += Get_whirlwind_common_support_reflect;
        }
        else
        {
            TopDown_custom_myCharacter.instance.Delegate_attack_start -= Get_whirlwind_common_support_reflect;
        }
    }

    public bool is_whirlWind_common_support_reflect_level_1
    {
        get
        {
            return _is_whirlWind_common_support_reflect_level_1;
        }

        set
        {
            _is_whirlWind_common_support_reflect_level_1 = value;
            show_whirlWind_common_support_reflect_level_1 = value;
        }
    }

    /// <summary>
    /// Reflect chance out of 100; reflect level 2 switches it between 10 and 5.
    /// </summary>
    public int reflect_percentage = 5;
    /// <summary>
    /// Finds every collider inside the damage circle at the weapon's position and rolls for each
    /// one tagged Projectile. Random.Range(0, 100) returns an integer from 0 to 99, so a chance of
    /// 5 passes on 0 to 4, which is 5 percent. Without reflect level 3, the projectile takes damage
    /// equal to its maximum health. With level 3, its lifetime becomes 5 seconds and it starts
    /// orbiting the weapon.
    /// </summary>
    public void Get_whirlwind_common_support_reflect(TopDown_custom_myCharacter player_script)
    {
        Collider2D[] cols = Physics2D.OverlapCircleAll(transform.position, _circleCollider2D.radius);
        for (int i = 0; i < cols.Length; i++)
        {
            if (cols[i].gameObject.CompareTag("Projectile"))
            {
                if (UnityEngine.Random.Range(0, 100) < reflect_percentage)
                {
                    Health target_health_script = cols[i].gameObject.GetComponent<Health>();

                    if (!is_whirlWind_common_support_reflect_level_3)
                    {
                        target_health_script.Damage(target_health_script.MaximumHealth, cols[i].gameObject, 0, 0, Vector3.zero);
                    }
                    else
                    {
                        MMPoolableObject MMPoolable_script = target_health_script.GetComponent<MMPoolableObject>();
                        MMPoolable_script.LifeTime = 5f;
                        DamageOnTouch DamageOnTouch_script = target_health_script.GetComponent<DamageOnTouch>();
                        StartCoroutine(Orbit_bullet(target_health_script.gameObject, MMPoolable_script, DamageOnTouch_script));
                    }
                }
            }
        }
    }

    /// <summary>
    /// Points the bullet's damage at the Enemies and Breakable_obstacles layers and turns it around
    /// the weapon each frame by a step that grows by 0.3 degrees a frame: 0.3 on the first frame,
    /// 0.6 on the second, and so on. When the pooled bullet deactivates, its original lifetime and
    /// target mask are put back so it acts normally when reused.
    /// </summary>
    public IEnumerator Orbit_bullet(GameObject ob, MMPoolableObject poolable_script, DamageOnTouch damage_script)
    {

        float speed = 0f;
        LayerMask origin_target_layer = damage_script.TargetLayerMask;
        damage_script.TargetLayerMask = LayerMask.GetMask("Enemies", "Breakable_obstacles");
        while (ob.activeInHierarchy)
        {
            speed += 0.3f;
            ob.transform.RotateAround(this.transform.position, Vector3.forward, speed);
            yield return null;
        }

        poolable_script.LifeTime = poolable_script.origin_lifetime;
        damage_script.TargetLayerMask = origin_target_layer;

    }
    #endregion

    #region 반사_Lv2 - 볼라틸라이징
    [MMInspectorButton("WhirlWind_common_support_reflect_level_2_on_off")]
    public bool is_whirlWind_common_support_reflect_level_2;
    [MMReadOnly]
    [SerializeField]
    protected bool show_whirlWind_common_support_reflect_level_2;

    /// <summary>
    /// Level 2 only sets the reflect chance: 10 when gained and back to 5 when lost.
    /// </summary>
    public void WhirlWind_common_support_reflect_level_2_on_off()
    {
        if (!Application.isPlaying) { return; }

        is_whirlWind_common_support_reflect_level_2 = !is_whirlWind_common_support_reflect_level_2;

        if (is_whirlWind_common_support_reflect_level_2)
        {
            reflect_percentage = 10;
            show_whirlWind_common_support_reflect_level_2 = true;
        }
        else
        {
            reflect_percentage = 5;
            show_whirlWind_common_support_reflect_level_2 = false;
        }
    }
    #endregion

    #region 반사_Lv3 - 필드 보스 코어
    [MMInspectorButton("WhirlWind_common_support_reflect_level_3_on_off")]
    public bool is_whirlWind_common_support_reflect_level_3;
    [MMReadOnly]
    [SerializeField]
    protected bool show_whirlWind_common_support_reflect_level_3;

    /// <summary>
    /// Level 3 only sets the flag that makes the reflect check turn bullets into orbiters instead
    /// of destroying them.
    /// </summary>
    public void WhirlWind_common_support_reflect_level_3_on_off()
    {
        if (!Application.isPlaying) { return; }

        is_whirlWind_common_support_reflect_level_3 = !is_whirlWind_common_support_reflect_level_3;

        if (is_whirlWind_common_support_reflect_level_3)
        {
            show_whirlWind_common_support_reflect_level_3 = true;
        }
        else
        {
            show_whirlWind_common_support_reflect_level_3 = false;
        }
    }
    #endregion

    #endregion
    #region 휠윈드 루프
    [MMInspectorButton("Get_whirlwind_loop_1")]
    [Header("휠윈드_루프_1_이속")]
    public int whirlwind_loop_1_count;
    public int whirlwind_loop_increase_moveSpeed_value = 5;
    /// <summary>
    /// Each press adds another movement speed modifier and raises the count; nothing removes them,
    /// so the presses stack.
    /// </summary>
    public void Get_whirlwind_loop_1()
    {
        whirlwind_loop_1_count += 1;
        CombatFomulas.Add_moveSpeed_bonus_up(whirlwind_loop_increase_moveSpeed_value);
    }

    [Header("휠윈드_루프_2_회피")]
    [MMInspectorButton("Get_whirlwind_loop_2")]
    public int whirlwind_loop_2_count;
    public float whirlwind_loop_2_value = 1f;
    /// <summary>
    /// Each press adds another dodge modifier of whirlwind_loop_2_value.
    /// </summary>
    public void Get_whirlwind_loop_2()
    {
        CombatFomulas.Add_dodge_percentage_modifier(whirlwind_loop_2_value);
    }

    [Header("휠윈드_루프_3_공속")]
    [MMInspectorButton("Get_whirlwind_loop_3")]
    public int whirlwind_loop_3_count;
    public int whirlwind_loop_3_value;
    /// <summary>
    /// Each press adds another attack speed modifier and raises the count.
    /// </summary>
    public void Get_whirlwind_loop_3()
    {
        whirlwind_loop_3_count += 1;
        CombatFomulas.Add_atk_speed_bonus_up(whirlwind_loop_3_value);
    }
    [Header("휠윈드_루프_4_범위")]
    [MMInspectorButton("Get_whirlwind_loop_4")]
    public int whirlwind_loop_4_count;
    public int whirlwind_loop_4_value;
    /// <summary>
    /// Each press adds a percentage range modifier: a value of 10 adds 10 percent to the whirlwind
    /// and particle ranges, and the damage area follows at the next Setting_values.
    /// </summary>
    public void Get_whirlwind_loop_4()
    {
        whirlwind_loop_4_count += 1;
        Add_whirlwind_range_up(whirlwind_loop_4_value);
    }
    #endregion

    #region 휠윈드_속성
    [Header("State")]
    public State whirlwind_state;

    [Header("WhirlWind_속성")]
    public Transform center_of_whirlwind;
    /// <summary>
    /// StormStart turns the center 1.5 times this many degrees per frame: 20 gives 30 degrees per
    /// frame.
    /// </summary>
    public float storming_speed = 20f;
    /// <summary>
    /// Keeps the StormStart and Whirlwind_sound loops running; WeaponUse sets it and TurnWeaponOff
    /// clears it.
    /// </summary>
    public bool storming;
    public GameObject[] whirlwind_particles;
    public GameObject[] big_spin_particles;
    /// <summary>
    /// Scale saved in Initialization; Setting_values always scales from it, so repeated recomputes
    /// do not compound.
    /// </summary>
    public Vector3 origin_scale;

    /// <summary>
    /// Base set to 10 in Initialization; Setting_values treats 10 as the unscaled size and grows
    /// the scale by 10 percent per range unit above it.
    /// </summary>
    public StatVariable _whirlwind_range;
    /// <summary>
    /// This and the big spin range share every percentage modifier added to the whirlwind range,
    /// and their values become the particle objects' X and Y scale.
    /// </summary>
    public StatVariable _whirlwind_particle_range;
    public StatVariable _big_spin_particle_range;
    /// <summary>
    /// Stored as a rate, 1 / TimeBetweenUses, so percentage modifiers speed up attacks;
    /// Setting_values turns it back into an interval.
    /// </summary>
    public StatVariable _whirlwind_atkSpeed;
    public float _whirlwind_animator_origin_speed;

    /// <summary>
    /// Base taken from DamageCaused in Initialization; Add_whirlwind_damage_up and
    /// Set_whirlwindDamage change the base and copy the rounded Value into the damage component.
    /// </summary>
    public StatVariable _whirlwind_damage;

    /// <summary>
    /// Stored as a rate, 1 / ReloadTime, and turned back into seconds in Setting_values.
    /// </summary>
    public StatVariable _whirlwind_Reload_time;

    /// <summary>
    /// Copied into the damage component's drain amount by Get_support_1_2_start.
    /// </summary>
    public float drain_amount_value = 0;
    /// <summary>
    /// Running drain chance; each gain of support 1_2 raises it.
    /// </summary>
    public float drain_chance_value = 0;

    public MMFeedbacks whirlwind_sound_feedback;
    /// <summary>
    /// How long Whirlwind_sound waits each time through its loop while storming.
    /// </summary>
    public float sound_length;
    public bool is_sound_on = false;

    /// <summary>
    /// Only one of the idle, reload and storming models is shown at a time: WeaponUse and
    /// StormStart show storming, the reload branch of Update shows reload, and the idle branch and
    /// TurnWeaponOff show idle.
    /// </summary>
    public GameObject idel_model;
    public GameObject reload_model;
    public GameObject storming_model;
    #endregion

    /// <summary>
    /// Plays the reload sound at full volume with the pitch set to the reload speed bonus, so
    /// faster reloads sound higher. It then runs the base reload and marks the state as reload,
    /// which Update picks up to reset timers and show the reload model.
    /// </summary>
    protected override void ReloadWeapon()
    {
        MasterAudio.PlaySoundAndForget("WhirlwindReload", 1f, TopDown_custom_myCharacter.character_status_base.reloadSpeed_bonus.Value);
        base.ReloadWeapon();
        whirlwind_state = State.reload;
    }

    /// <summary>
    /// Ends the reload in the base class, then returns to idle so the idle branch of Update takes
    /// over.
    /// </summary>
    public override void CaseWeaponReloadStop()
    {
        base.CaseWeaponReloadStop();
        whirlwind_state = State.idle;
    }

    /// <summary>
    /// Registers this weapon and its aim as the player's current main weapon and saves the movement
    /// multiplier and animator speed. It sets the base range and particle sizes and turns the
    /// interval and reload time into rates. It then saves every projectile count as its base, adds
    /// a 13.5 percent range modifier, and runs Setting_values. This base range, 10 times 1.135,
    /// gives 11.35.
    /// </summary>
    public override void Initialization()
    {
        base.Initialization();

        TopDown_custom_myCharacter.instance.myCurrentCustomMainWeaponAimScript = GetComponent<WeaponAim>();
        TopDown_custom_myCharacter.instance.myCurrentCustomMainWeapon = this;

        TopDown_custom_myCharacter.instance.initialMyMainWeaponMoveSpeedModifier = this.MovementMultiplier;
        _whirlwind_animator_origin_speed = whirlwind_animator.speed;
        // Any base change made earlier, such as the big whirlwind range increase, is overwritten
        // here if Initialization runs afterwards.
        _whirlwind_range.BaseValue = 10f;
        _whirlwind_particle_range.BaseValue = 1.6f;
        _big_spin_particle_range.BaseValue = 3.2f;
        origin_scale = transform.localScale;
        // Conversion to a rate: a TimeBetweenUses of 0.5 seconds gives a base attack speed of 2
        // per second.
        _whirlwind_atkSpeed.BaseValue = 1f / TimeBetweenUses;
        _whirlwind_damage.BaseValue = DamageCaused;
        _whirlwind_Reload_time.BaseValue = 1f / ReloadTime;
        whirlwind_sound_feedback.Initialization();
        initialBladeStormProjectileNums = BladeStormProjetileNums;

        initial_lightningStorm_projectiel_amounts = lightningStorm_projectile_amounts;
        initial_tornado_amounts = amounts_of_tornado;
        initialBladeStormProjectileNums = BladeStormProjetileNums;
        initialMaceStormProjectileNums = maceStormProjectileNums;


        // Applied after the bases are set, so the range modifiers sum with it: a later 10 percent
        // loop upgrade gives 10 * (1 + 0.135 + 0.1) = 12.35.
        Add_whirlwind_range_up(13.5f);

        Setting_values();

    }

    /// <summary>
    /// Recomputes every value that depends on stats, from the weapon's bases and the character's
    /// global bonuses. Call it after any stat change. Each count is rebuilt from its initial value,
    /// so calling it again does not add the bonuses twice.
    /// </summary>
    public override void Setting_values()
    {
        base.Setting_values();

        // Turns the reload rate back into seconds: with a base ReloadTime of 2 the rate is 0.5,
        // and a 1.25 reload bonus gives 1 / 0.625 = 1.6 seconds.
        ReloadTime = 1 / (_whirlwind_Reload_time.Value * TopDown_custom_myCharacter.character_status_base.reloadSpeed_bonus.Value);
        tornado_spawn_time = CombatFomulas.Get_Cooldown_time(initial_tornado_spawn_time);

        float finalAtkSpeedValue = TopDown_custom_myCharacter.character_status_base.atk_speed_bonus.Value;

        // Guards the division below: a zero or negative attack speed bonus is treated as 0.1,
        // which makes attacks ten times slower than the base instead of causing a divide-by-zero
        // or a negative interval.
        if (finalAtkSpeedValue <= 0)
        {
            finalAtkSpeedValue = 0.1f;
        }

        // The animator speed factor is clamped to between 1 and 1.6, so the spin never plays
        // slower than normal: a bonus of 1.3 plays at 1.3, 2 plays at 1.6, and 0.5 plays at 1.
        float animatorValue = TopDown_custom_myCharacter.character_status_base.atk_speed_bonus.Value;

        if (finalAtkSpeedValue >= 1.6f)
        {
            animatorValue = 1.6f;
        }
        else if (finalAtkSpeedValue < 1f)
        {
            animatorValue = 1f;
        }
        if (whirlwind_animator != null)
        {
            whirlwind_animator.speed = _whirlwind_animator_origin_speed * animatorValue;
        }

        // A base interval of 0.5 gives a rate of 2. With a 1.2 attack speed bonus and a 1.0
        // projectile speed bonus the interval becomes 1 / 2.4, about 0.417 seconds. ActiveDuration
        // gets the same value, so the damage area stays up for the whole interval.
        TimeBetweenUses = 1 / (_whirlwind_atkSpeed.Value * finalAtkSpeedValue * TopDown_custom_myCharacter.character_status_base.projectile_speed_bonus.Value);
        ActiveDuration = 1 / (_whirlwind_atkSpeed.Value * finalAtkSpeedValue * TopDown_custom_myCharacter.character_status_base.projectile_speed_bonus.Value);

        // WaitForSeconds keeps its duration from when it is created, so it is rebuilt every time
        // the active duration changes.
        active_duration_wfs = new WaitForSeconds(ActiveDuration);


        // The scale grows 10 percent per range unit above 10, times the attack range bonus: a
        // range of 11.35 with a bonus of 1 gives 1.135 times the saved scale. Both facing values
        // get the same scale, so turning around does not mirror the weapon.
        transform.localScale = origin_scale * (1 + (_whirlwind_range.Value - 10) * 0.1f) * TopDown_custom_myCharacter.character_status_base.atk_range_bonus.Value;
        RightFacingFlipValue = transform.localScale;
        LeftFacingFlipValue = transform.localScale;
        // The damage zone width is the full scaled range and the trigger radius is half of it, so
        // the range works as a diameter: 11.35 gives a radius of 5.675.
        damage_on_cooltime.damage_zone.x = _whirlwind_range.Value * TopDown_custom_myCharacter.character_status_base.atk_range_bonus.Value;
        _circleCollider2D.radius = _whirlwind_range.Value * TopDown_custom_myCharacter.character_status_base.atk_range_bonus.Value / 2;

        lightning_range_radius = _whirlwind_range.Value * TopDown_custom_myCharacter.character_status_base.atk_range_bonus.Value;

        tornadoSpawn_radius = _whirlwind_range.Value * TopDown_custom_myCharacter.character_status_base.atk_range_bonus.Value / 2;

        // 중복 방지
        BladeStormProjetileNums = initialBladeStormProjectileNums + Mathf.RoundToInt(TopDown_custom_myCharacter.character_status_base.projectile_amounts_bonus.Value * 2);
        // With a projectile bonus of 1.5: blade storm 24 + round(3) = 27, lightning 2 + (int)2.25
        // = 4, ice spikes 1 + 1 = 2, and mace 8 + RoundToInt(1.5) = 10, since halves round to
        // even. Tornadoes use the call amount bonus instead.
        lightningStorm_projectile_amounts = initial_lightningStorm_projectiel_amounts + (int)(TopDown_custom_myCharacter.character_status_base.projectile_amounts_bonus.Value * 1.5f);
        iceSpikeNum = initialIceSpikeNum + (int)TopDown_custom_myCharacter.character_status_base.projectile_amounts_bonus.Value;
        amounts_of_tornado = initial_tornado_amounts + Mathf.RoundToInt(TopDown_custom_myCharacter.character_status_base.call_amounts_bonus.Value);
        maceStormProjectileNums = initialMaceStormProjectileNums + Mathf.RoundToInt(TopDown_custom_myCharacter.character_status_base.projectile_amounts_bonus.Value);

    }

    /// <summary>
    /// Turns a percentage into a fraction, 13.5 into 0.135, and adds one PercentAdd modifier, with
    /// this weapon as source, to the range and both particle stats. Percentage modifiers on the
    /// same stat are summed before they multiply the base, so a particle base of 1.6 becomes 1.816.
    /// Particle objects are resized right away; the collider waits for Setting_values. The returned
    /// modifier is what Remove_whirlwind_range_up needs.
    /// </summary>
    public StatModifier Add_whirlwind_range_up(float value)
    {
        value /= 100f;
        StatModifier range_modifier = new StatModifier(value, StatModType.PercentAdd, this);
        _whirlwind_range.AddModifier(range_modifier);
        _whirlwind_particle_range.AddModifier(range_modifier);
        _big_spin_particle_range.AddModifier(range_modifier);

        for (int i = 0; i < whirlwind_particles.Length; i++)
        {
            whirlwind_particles[i].transform.localScale = new Vector3(_whirlwind_particle_range.Value, _whirlwind_particle_range.Value, 0f);
        }
        for (int i = 0; i < big_spin_particles.Length; i++)
        {
            big_spin_particles[i].transform.localScale = new Vector3(_big_spin_particle_range.Value, _big_spin_particle_range.Value, 0f);
        }

        return range_modifier;
    }

    /// <summary>
    /// Removes the modifier from all three stats and resizes the particles. The damage zone and
    /// radius are set here from the range Value alone; the next Setting_values applies the attack
    /// range bonus to them again.
    /// </summary>
    public void Remove_whirlwind_range_up(StatModifier modifier)
    {
        _whirlwind_range.RemoveModifier(modifier);
        _whirlwind_particle_range.RemoveModifier(modifier);
        _big_spin_particle_range.RemoveModifier(modifier);

        damage_on_cooltime.damage_zone.x = _whirlwind_range.Value;
        _circleCollider2D.radius = _whirlwind_range.Value / 2;

        for (int i = 0; i < whirlwind_particles.Length; i++)
        {
            whirlwind_particles[i].transform.localScale = new Vector3(_whirlwind_particle_range.Value, _whirlwind_particle_range.Value, 0f);
        }
        for (int i = 0; i < big_spin_particles.Length; i++)
        {
            big_spin_particles[i].transform.localScale = new Vector3(_big_spin_particle_range.Value, _big_spin_particle_range.Value, 0f);
        }
    }

    /// <summary>
    /// Adds to the base and copies the rounded total into the damage component: a base of 15 plus 8
    /// gives 23 per tick.
    /// </summary>
    public void Add_whirlwind_damage_up(int value)
    {
        _whirlwind_damage.BaseValue += value;
        damage_on_cooltime.DamageCaused = Mathf.RoundToInt(_whirlwind_damage.Value);
    }

    /// <summary>
    /// Replaces the base instead of adding to it, then updates the damage component the same way.
    /// </summary>
    public void Set_whirlwindDamage(int value)
    {
        _whirlwind_damage.BaseValue = value;
        damage_on_cooltime.DamageCaused = Mathf.RoundToInt(_whirlwind_damage.Value);
    }

    /// <summary>
    /// Removes every modifier that the given source added to the given stat.
    /// </summary>
    public void Remove_all_modifier(StatVariable stat, object source)
    {
        stat.RemoveAllModifiersFromSource(source);
    }

    private void OnDrawGizmos()
    {
        DrawGizmos();
    }

    /// <summary>
    /// Draws the circle area in the scene view with AreaSize.x as its diameter, matching the
    /// collider built in CreateDamageArea; other shapes draw nothing.
    /// </summary>
    protected override void DrawGizmos()
    {
        if (DamageAreaShape == MeleeDamageAreaShapes.Circle)
        {
            Gizmos.DrawWireSphere(transform.position + AreaOffset, AreaSize.x / 2);
        }
    }

    /// <summary>
    /// Tuning values for the core 1 supports, read by their Get_ methods further up.
    /// </summary>
    public int support_damage_attack_damage_core_1_support_1_value = 5;
    public int core_1_support_1_elementalPenatly_percentage = 10;
    public int core_1_support_1_atkSpeed_percentage = 20;
    public int support_damage_up_core_1_support_2_value = 3;
    public float core_1_support_2_atkSpeed_percentage = 10f;
    public float damage_addon_movementSpeed_core_1_support_3_percentage = 5f;
    public float core_1_support_3_reloadSpeed_percentage = 15f;
    /// <summary>
    /// Passed as a percentage to the reload time reduction when core 1 support 4 is gained.
    /// </summary>
    public int core_1_support_4_reloadSpeedUpPercentage = 150;
    public int core_1_support_4_elementalPenaltyPercentage = 20;

    #region 휠윈드_Statmodifier

    StatModifier damage_addon_movementSpeed_core_1_support_3_modifier = null;
    StatModifier core_1_support_3_reloadSpeed_modifier = null;

    #endregion
    #region 휠윈드_InspectorButton_기능
    /// <summary>
    /// While storming is true, turns the spin center every frame, keeps the player's 2D orientation
    /// off, and forces the storming model on; it ends on the first frame after storming is cleared.
    /// </summary>
    public IEnumerator StormStart()
    {
        while (storming)
        {
            center_of_whirlwind.RotateAround(center_of_whirlwind.position, Vector3.forward, storming_speed * 1.5f);
            TopDown_custom_myCharacter.instance.Orientation2D.enabled = false;
            storming_model.SetActive(true);
            reload_model.SetActive(false);
            idel_model.SetActive(false);
            yield return null;
        }
    }
    /// <summary>
    /// Runs the base update, then in order: the movement-driven attack speed buff, storming timers,
    /// the one-time reload transition, per-frame idle upkeep, the charge timer, and the
    /// standing-still evasion. The reload branch sets the state to idle at its end, so the idle
    /// branch runs in the same frame.
    /// </summary>
    protected override void Update()
    {

        base.Update();


        // Moving with support 4 held grants the attack speed buff once, if no lockout is running
        // and no buff exists yet. Standing still removes it and marks it ready, so the next
        // movement grants it again.
        if (is_whirlWind_common_support_attackSpeed_core_2_support_4)
        {

            if (TopDown_custom_myCharacter.instance.character_movement_script._verticalMovement != 0 || TopDown_custom_myCharacter.instance.character_movement_script._horizontalMovement != 0)
            {
                if (core_2_support_4_penaltyOn == false && core_2_support_4_ready && attackSpeed_addon_atk_speed_core_2_support_4_modifier == null)
                {
                    core_2_support_4_buff = BuffPanel.instance.DisplayNoDurationBuff("WWH_054",false);
                    TopDown_custom_myCharacter.instance.atkSpeedUpFeedbacks?.PlayFeedbacks();
                    attackSpeed_addon_atk_speed_core_2_support_4_modifier = CombatFomulas.Add_atk_speed_bonus_up(attackSpeed_addon_atk_speed_core_2_support_4_value);
                }
            }
            else
            {
                if (attackSpeed_addon_atk_speed_core_2_support_4_modifier != null)
                {
                    if (core_2_support_4_buff != null)
                    {
                        BuffPanel.instance.OffDisplay(core_2_support_4_buff);
                    }
                    CombatFomulas.Remove_atk_speed_bonus_up(attackSpeed_addon_atk_speed_core_2_support_4_modifier);
                    attackSpeed_addon_atk_speed_core_2_support_4_modifier = null;
                    core_2_support_4_ready = true;
                }
            }

        }

        if (whirlwind_state == State.storming)
        {
            // The gaze timer has to reach diableGazingTimer before the fire timer starts. With
            // defaults of 2 and 0.3 seconds, 2.9 seconds of storming fires roughly at 2.3, 2.6 and
            // 2.9 seconds.
            if (_is_high_speed_whirlwind_core_2_3)
            {
                diableGazeCurrentTime += Time.deltaTime;
                if (diableGazeCurrentTime >= diableGazingTimer)
                {
                    diableFireCurrentTimer += Time.deltaTime;
                    if (diableFireCurrentTimer >= diableFireTermTimer)
                    {
                        ShootDiableFire();
                        diableFireCurrentTimer = 0f;
                    }
                }
            }

            // Starts a tornado wave each time the timer reaches the spawn interval; both reload
            // and idle reset the timer, so waves appear only during storming without a break.
            if (is_whirlWind_core_3_tornado_level_1)
            {
                tornado_timer += Time.deltaTime;
                if (tornado_timer >= tornado_spawn_time)
                {
                    StartCoroutine(Shoot_whirlwind_tornado());
                    tornado_timer = 0;
                }
            }

            // After core_2_4_On_Time seconds of storming, shows the buff, adds the attack speed
            // modifier and plays the feedback. The modifier-null check stops it from being granted
            // twice in a row.
            if (_is_high_speed_whirlwind_core_2_4)
            {
                if (high_speed_whirlwind_core_2_4_speed_modifier == null)
                {
                    if (core_2_4_On == false)
                    {
                        core_2_4_timer += Time.deltaTime;
                        if (core_2_4_timer >= core_2_4_On_Time)
                        {
                            if (core_2_4_On == false)
                            {
                                core_2_4_whirlwind_buff = BuffPanel.instance.DisplayNoDurationBuff("WWH_044", false);
                                core_2_4_timer = 0;
                                core_2_4_On = true;
                                high_speed_whirlwind_core_2_4_speed_modifier = CombatFomulas.Add_atk_speed_bonus_up(high_speed_whirlwind_core_2_4_speed_up_value);
                                TopDown_custom_myCharacter.instance.atkSpeedUpFeedbacks.PlayFeedbacks();
                            }
                        }
                    }
                }
            }

        }


        // Runs once per reload because it sets the state to idle at the end. It resets the fire
        // and tornado timers, drops the core 2_4 buff, and gives orientation back. With core 1
        // support 4 held, the animator keeps its Storming flag. It then shows only the reload
        // model and stops the walk particles.
        if (whirlwind_state == State.reload && _reloading)
        {
            if (is_WhirlWind_core_2_legend)
            {
                diableFireCurrentTimer = 0f;
                diableGazeCurrentTime = 0f;
            }
            if (is_whirlWind_core_3_tornado_level_1)
            {
                tornado_timer = 0;
            }


            core_2_4_timer = 0f;
            if (_is_high_speed_whirlwind_core_2_4)
            {
                if (high_speed_whirlwind_core_2_4_speed_modifier != null)
                {
                    if (core_2_4_On == true)
                    {
                        if (core_2_4_whirlwind_buff != null)
                        {
                            BuffPanel.instance.OffDisplay(core_2_4_whirlwind_buff);
                        }

                        core_2_4_timer = 0f;
                        CombatFomulas.Remove_atk_speed_bonus_up(high_speed_whirlwind_core_2_4_speed_modifier);
                        high_speed_whirlwind_core_2_4_speed_modifier = null;
                        core_2_4_On = false;
                    }
                }
            }


            TopDown_custom_myCharacter.instance.Orientation2D.enabled = true;
            if (!is_whirlWind_common_support_damage_core_1_support_4)
            {
                TopDown_custom_myCharacter.instance._animator.SetBool("Storming", false);
            }

            if (storming_model.activeInHierarchy)
            {
                storming_model.SetActive(false);
            }
            if (idel_model.activeInHierarchy)
            {
                idel_model.SetActive(false);
            }
            if (reload_model.activeInHierarchy == false)
            {
                reload_model.SetActive(true);
            }
            foreach (ParticleSystem walkParticle in WalkParticles)
            {
                if (_walkParticlesPlaying == true)
                {
                    if (walkParticle != null)
                    {
                        walkParticle.Stop();
                        _walkParticlesPlaying = false;
                    }
                }
            }

            whirlwind_state = State.idle;
        }


        // Runs every frame while idle and not reloading: it keeps the fire and tornado timers at
        // zero, forces the idle model on, and drops any core 2_4 buff that is still active.
        if (whirlwind_state == State.idle && !_reloading)
        {
            if (is_WhirlWind_core_2_legend)
            {
                diableFireCurrentTimer = 0f;
                diableGazeCurrentTime = 0f;
            }
            if (is_whirlWind_core_3_tornado_level_1)
            {
                tornado_timer = 0;
            }

            reload_model.SetActive(false);
            idel_model.SetActive(true);


            if (_is_high_speed_whirlwind_core_2_4)
            {
                if (core_2_4_On == true)
                {
                    core_2_4_timer = 0f;
                    if (high_speed_whirlwind_core_2_4_speed_modifier != null)
                    {
                        if (core_2_4_whirlwind_buff != null)
                        {
                            BuffPanel.instance.OffDisplay(core_2_4_whirlwind_buff);
                        }

                        CombatFomulas.Remove_atk_speed_bonus_up(high_speed_whirlwind_core_2_4_speed_modifier);
                        high_speed_whirlwind_core_2_4_speed_modifier = null;
                        core_2_4_On = false;
                    }
                }
            }

        }


        // Turns elapsed time into a whole percentage of timer_max_time: with 4 seconds, 3 seconds
        // gives 75, and anything over 4 seconds stays at 100.
        if (get_support_time)
        {
            support_time_timer += Time.deltaTime;
            support_time_value = support_time_timer * (100f / timer_max_time);

            if (support_time_value > 100f)
            {
                support_time_value = 100f;
            }

            support_time_value = Mathf.RoundToInt(support_time_value);
        }




        // Standing still adds one dodge modifier and any movement removes it; the null checks keep
        // it from being added twice.
        if (is_Whirlwind_speed_up_support_1_3)
        {
            if (TopDown_custom_myCharacter.instance.character_movement_script._horizontalMovement == 0 && TopDown_custom_myCharacter.instance.character_movement_script._verticalMovement == 0)
            {
                if (support_1_3_evasion_modifier == null)
                {
                    support_1_3_evasion_modifier = CombatFomulas.Add_dodge_percentage_modifier(support_1_3_added_evasion_value);
                }
            }
            else
            {
                if (support_1_3_evasion_modifier != null)
                {
                    CombatFomulas.Remove_dodge_modifier(support_1_3_evasion_modifier);
                    support_1_3_evasion_modifier = null;
                }
            }
        }
    }

    /// <summary>
    /// Runs the base use and the melee attack coroutine every time, but switches visuals and
    /// animation to storming only from idle, so repeated uses while spinning do not restart it. It
    /// also turns on poison for the damage component once the poison addon weapon exists.
    /// </summary>
    public override void WeaponUse()
    {
        base.WeaponUse();

        StartCoroutine(MeleeWeaponAttack());

        if (whirlwind_state == State.idle)
        {
            foreach (ParticleSystem walkParticle in WalkParticles)
            {
                if (_walkParticlesPlaying == false)
                {
                    if (walkParticle != null)
                    {
                        walkParticle.Play();
                    }
                }
                _walkParticlesPlaying = true;
            }

            storming = true;
            TopDown_custom_myCharacter.instance.Orientation2D.enabled = false;
            TopDown_custom_myCharacter.instance._animator.SetBool("Storming", true);
            whirlwind_state = State.storming;


            storming_model.gameObject.SetActive(true);
            reload_model.gameObject.SetActive(false);
            idel_model.gameObject.SetActive(false);
        }


        if ((Addon_manager.instance.addon_Poison_Core_1_PoisonWeapon != null) && damage_on_cooltime.is_poison == false)
        {
            damage_on_cooltime.is_poison = true;
        }

    }

    /// <summary>
    /// Marks the sound as on and waits sound_length at a time until storming ends; the wait is
    /// created anew on each pass.
    /// </summary>
    public IEnumerator Whirlwind_sound()
    {
        is_sound_on = true;
        while (storming)
        {
            yield return new WaitForSeconds(sound_length);
        }
    }

    #endregion



    /// <summary>
    /// Builds the child damage object with a collider of the chosen shape, kinematic rigidbodies so
    /// its triggers report contacts, a disabled TopDown_Custom_DamageOnTouch, and the
    /// Damage_on_cooltime component that ticks the whirlwind damage. It is the only place
    /// damage_on_cooltime is assigned.
    /// </summary>
    protected override void CreateDamageArea()
    {
        _damageArea = new GameObject();
        _damageArea.name = this.name + "DamageArea";
        _damageArea.transform.position = this.transform.position;
        _damageArea.transform.rotation = this.transform.rotation;
        _damageArea.transform.SetParent(this.transform);
        _damageArea.layer = this.gameObject.layer;
        _damageArea.tag = this.gameObject.tag;

        if (DamageAreaShape == MeleeDamageAreaShapes.Box)
        {
            _boxCollider2D = _damageArea.AddComponent<BoxCollider2D>();
            _boxCollider2D.offset = AreaOffset;
            _boxCollider2D.size = AreaSize;
            _damageAreaCollider2D = _boxCollider2D;
            _damageAreaCollider2D.isTrigger = true;
        }
        if (DamageAreaShape == MeleeDamageAreaShapes.Circle)
        {
            _circleCollider2D = _damageArea.AddComponent<CircleCollider2D>();
            // Setting the collider's transform moves the whole damage object, placing it at the
            // area offset rotated by the weapon's rotation.
            _circleCollider2D.transform.position = this.transform.position + (this.transform.rotation * AreaOffset);
            _circleCollider2D.radius = AreaSize.x / 2;
            _damageAreaCollider2D = _circleCollider2D;
            _damageAreaCollider2D.isTrigger = true;
        }
        if ((DamageAreaShape == MeleeDamageAreaShapes.Box) || (DamageAreaShape == MeleeDamageAreaShapes.Circle))
        {
            Rigidbody2D body = _damageArea.AddComponent<Rigidbody2D>();
            body.isKinematic = true;
            // NeverSleep keeps the kinematic body reporting trigger contacts even when the player
            // and the targets stand still.
            body.sleepMode = RigidbodySleepMode2D.NeverSleep;
        }
        if (DamageAreaShape == MeleeDamageAreaShapes.Box)
        {
            _boxCollider = _damageArea.AddComponent<BoxCollider>();
            _boxCollider.center = AreaOffset;
            _boxCollider.size = AreaSize;
            _damageAreaCollider = _boxCollider;
            _damageAreaCollider.isTrigger = true;
        }
        if (DamageAreaShape == MeleeDamageAreaShapes.Sphere)
        {
            _sphereCollider = _damageArea.AddComponent<SphereCollider>();
            _sphereCollider.transform.position = this.transform.position + (this.transform.rotation * AreaOffset);
            _sphereCollider.radius = AreaSize.x / 2;
            _damageAreaCollider = _sphereCollider;
            _damageAreaCollider.isTrigger = true;
        }
        if ((DamageAreaShape == MeleeDamageAreaShapes.Box) || (DamageAreaShape == MeleeDamageAreaShapes.Sphere))
        {
            Rigidbody body = _damageArea.AddComponent<Rigidbody>();
            body.isKinematic = true;
        }
        _damageOnTouch = _damageArea.AddComponent<TopDown_Custom_DamageOnTouch>();

        // Created disabled; the ticking damage comes from the Damage_on_cooltime component added
        // below.
        _damageOnTouch.enabled = false;
        _damageOnTouch.SetGizmoSize(AreaSize);
        _damageOnTouch.SetGizmoOffset(AreaOffset);
        _damageOnTouch.TargetLayerMask = TargetLayerMask;
        _damageOnTouch.DamageCaused = DamageCaused;

        _damageOnTouch.DamageCausedKnockbackType = Knockback;
        _damageOnTouch.DamageCausedKnockbackForce = KnockbackForce;
        _damageOnTouch.InvincibilityDuration = InvincibilityDuration;
        _damageOnTouch.HitDamageableFeedback = HitDamageableFeedback;
        _damageOnTouch.HitNonDamageableFeedback = HitNonDamageableFeedback;

        damage_on_cooltime = _damageArea.AddComponent<Damage_on_cooltime>();
        damage_on_cooltime.hitParticlePooler = TopDown_custom_myCharacter.instance.whirlwindHiParticlePooler;
        damage_on_cooltime.shakeFeedbacks = shakeFeedbacks;
        damage_on_cooltime.is_mainWeapon = true;
        whirlwind_collider_check_script = _damageArea.AddComponent<Whirlwind_collider_check>();

        damage_on_cooltime.DamageCaused = DamageCaused;
        // The tick and the active duration start equal to the interval between uses;
        // Setting_values recomputes ActiveDuration later.
        damage_on_cooltime.tick = TimeBetweenUses;
        ActiveDuration = TimeBetweenUses;
        damage_on_cooltime.this_is_whirlwind = true;
        damage_on_cooltime.damage_zone.x = AreaSize.x;
        damage_on_cooltime.target_layer = whirlwind_target_layer;
        damage_on_cooltime.damageCoolTimeOnFeedback = default_whirlwind_feedback;
        damage_on_cooltime.DamageCausedKnockbackType = Damage_on_cooltime_KnockbackStyles.AddForce;
        // The default knockback is a force of 700 on X; knockback support 2_1 lowers it to 500
        // when gained.
        damage_on_cooltime.DamageCausedKnockbackForce = new Vector3(700, 0);

        // Stops the damage area from hitting the weapon's owner unless owner damage is allowed.
        if (!CanDamageOwner)
        {
            if (Owner != null)
            {
                _damageOnTouch.IgnoreGameObject(Owner.gameObject);
            }
        }
    }

    /// <summary>
    /// Runs at the start of each damage activation. It plays the reload feedback and rolls a
    /// critical hit that raises a character event. It then pulls or marks nearby targets for the
    /// hurricane and mace upgrades, rolls the knockback chance, and finally shows the area before
    /// the base enable.
    /// </summary>
    protected override void EnableDamageArea()
    {
        TriggerWeaponReloadFeedback();
        if (CombatFomulas.IsCritical((int)TopDown_custom_myCharacter.character_status_base.critical_chance.Value) == true)
        {
            Roguelike_character_event.Trigger(Roguelike_character_event_type.Attack_crticial);
        }

        if (hurricane_is_coming || get_Whirlwind_mace_core_1_4)
        {
            List<GameObject> targets;
            if (hurricane_is_coming)
            {
                // The hurricane searches the full whirlwind range; when only the mace is active,
                // the search uses half the range.
                targets = CombatFomulas.Get_nearest_enemies(_whirlwind_range.Value, this.gameObject.transform.position);

            }
            else
            {
                targets = CombatFomulas.Get_nearest_enemies(_whirlwind_range.Value*0.5f, this.gameObject.transform.position);

            }

            for (int i = 0; i < targets.Count; i++)
            {
                #region 허리케인
                if (hurricane_is_coming)
                {
                    // Fences are skipped. A character is pulled only if it is not a boss, has no
                    // 2D dash ability, and is not still marked from an earlier pull.
                    if (targets[i].CompareTag("Fence"))
                    {
                        continue;
                    }

                    TopDown_custom_character target_script = targets[i].gameObject.GetComponent<TopDown_custom_character>();
                    if (target_script != null && target_script.is_boss == false)
                    {

                        if (target_script.GetComponent<CharacterDash2D>() != null)
                        {
                            continue;
                        }

                        if (target_script.after_hurricane == false)
                        {
                            if (hurricane_level_4 == false)
                            {
                                // Without hurricane level 4, targets whose index is above half the
                                // list size are skipped: with 7 targets, Count / 2 is 3, so
                                // indices 0 to 3 are pulled and 4 to 6 are left.
                                if (i > targets.Count / 2)
                                {
                                    continue;
                                }
                            }

                            StartCoroutine(Hurricane_timer(target_script));
                            // Moves the target hurricaneValue of the way toward the weapon over 1
                            // second with an ease that starts fast; when hurricane support 3 is
                            // held, the slow applies after the move finishes.
                            Vector3 targetposition = Vector3.Lerp(target_script.transform.position, transform.position, hurricaneValue);
                            // Objects tagged MapObject are neither moved nor chained, but they
                            // still get the mark and the timer below.
                            if (!targets[i].gameObject.CompareTag("MapObject"))
                            {
                                StartCoroutine(Hurricane_chain(targets[i].gameObject, target_script));
                                targets[i].gameObject.transform.DOMove(targetposition, 1f).SetEase(Ease.OutExpo).onComplete += () =>
                                {
                                    if (hurricane_slow_on == true)
                                        target_script.Get_slow_debuff();
                                };
                            }
                            target_script.after_hurricane = true;

                        }
                    }

                    // Objects without a character component are also pulled. Howitzer projectiles
                    // still moving, with is_stop false, are left alone. These objects get no mark
                    // and no slow.
                    if (target_script == null)
                    {
                        Custom_howitzer_projectile projectile_script = targets[i].gameObject.GetComponent<Custom_howitzer_projectile>();

                        if (projectile_script != null && projectile_script.is_stop == false)
                        {
                            continue;
                        }

                        Vector3 targetposition = Vector3.Lerp(targets[i].transform.position, transform.position, hurricaneValue);
                        if (!targets[i].gameObject.CompareTag("MapObject"))
                        {
                            targets[i].gameObject.transform.DOMove(targetposition, 1f).SetEase(Ease.OutExpo).onComplete += () =>
                            {
                            };
                        }
                    }
                }
                #endregion
                #region 칼바람
                // Marks enemies beyond the outer-ring limit for bonus mace damage and clears the
                // mark for closer ones; every health script checked goes into the list that
                // DisableDamageArea resets.
                if (targets[i].CompareTag("Enemy") && get_Whirlwind_mace_core_1_4)
                {
                    float distance = Vector3.Distance(targets[i].transform.position, transform.position);
                    TopDown_custom_health health_script = targets[i].GetComponent<TopDown_custom_health>();
                    Whirlwind_mace_core_1_4_health_scripts.Add(health_script);
                    if (AreaSize.x * 0.5 * Whirlwind_mace_core_1_4_distance_value < distance)
                    {
                        health_script.whirlwind_mace = true;
                        health_script.whirlwind_mace_value = Whirlwind_mace_core_1_4_damage_up_value;
                    }
                    else
                    {
                        health_script.whirlwind_mace = false;
                    }
                }
                #endregion
            }
        }

        // A successful knockback roll plays the shake feedback and turns knockback on for this
        // activation only; DisableDamageArea turns it off again.
        if (is_Whirlwind_support_2_1 && CombatFomulas.Get_bool_by_random_value(support_2_1_effect_knockBackPercentage))
        {
            shakeFeedbacks?.PlayFeedbacks();
            damage_on_cooltime.On_knockback = true;
        }


        _damageArea.SetActive(true);
        base.EnableDamageArea();
    }

    /// <summary>
    /// Draws a line from the weapon to the pulled target each frame for up to 1 second, or until
    /// the target's health reaches zero, then deactivates the pooled line so it can be reused.
    /// </summary>
    private IEnumerator Hurricane_chain(GameObject target, TopDown_custom_character character_script)
    {
        GameObject hook_chain = hook_chain_pooler.GetPooledGameObject();
        LineRenderer line_chain = hook_chain.GetComponent<LineRenderer>();
        hook_chain.gameObject.SetActive(true);
        float timer = 0;
        while (timer <= 1f && character_script._health.CurrentHealth > 0)
        {
            line_chain.SetPosition(0, transform.position);
            line_chain.SetPosition(1, target.transform.position);
            timer += Time.deltaTime;
            yield return null;
        }
        hook_chain.SetActive(false);
    }
    /// <summary>
    /// Undoes the effects of one activation: knockback is turned off and every marked mace target's
    /// bonus value is set back to zero before the list is emptied.
    /// </summary>
    protected override void DisableDamageArea()
    {
        damage_on_cooltime.On_knockback = false;
        if ((get_Whirlwind_mace_core_1_4) && (Whirlwind_mace_core_1_4_health_scripts.Count != 0))
        {
            for (int i = 0; i < Whirlwind_mace_core_1_4_health_scripts.Count; i++)
            {
                Whirlwind_mace_core_1_4_health_scripts[i].whirlwind_mace_value = 0;
            }
            Whirlwind_mace_core_1_4_health_scripts.Clear();
        }
        _damageArea.SetActive(false);
        base.DisableDamageArea();
    }

    public override void IncreaseBatterySize(int num)
    {
        base.IncreaseBatterySize(num);
    }

    #region 허리케인_성좌_코루틴
    /// <summary>
    /// Counts time on the target's own hurricane_timer field, so each target keeps its own
    /// countdown. When it reaches the weapon's hurricane_timer, the field goes back to zero and the
    /// mark clears, so the target can be pulled again.
    /// </summary>
    public IEnumerator Hurricane_timer(TopDown_custom_character target_script)
    {
        while (target_script.hurricane_timer < hurricane_timer)
        {
            target_script.hurricane_timer += Time.deltaTime;
            yield return null;
        }
        target_script.hurricane_timer = 0f;
        target_script.after_hurricane = false;
    }


    #endregion

    /// <summary>
    /// Blocks firing while the player cannot use the main weapon and plays the matching feedback;
    /// otherwise it runs the base turn-on.
    /// </summary>
    protected override void TurnWeaponOn()
    {
        if (TopDown_custom_myCharacter.instance.is_cant_use_main_weapon)
        {
            TopDown_custom_myCharacter.instance.cant_use_feedbacks?.PlayFeedbacks();
            return;
        }

        base.TurnWeaponOn();
    }
    /// <summary>
    /// After the base turn-off, ends a storm in progress: the animator flag and orientation are
    /// restored, storming is cleared so the storm and sound loops stop, the idle model shows again,
    /// and the walk particles stop.
    /// </summary>
    public override void TurnWeaponOff()
    {
        base.TurnWeaponOff();
        if (whirlwind_state == State.storming)
        {
            TopDown_custom_myCharacter.instance._animator.SetBool("Storming", false);
            TopDown_custom_myCharacter.instance.Orientation2D.enabled = true;
            whirlwind_state = State.idle;

            storming = false;


            storming_model.SetActive(false);
            reload_model.gameObject.SetActive(false);
            idel_model.SetActive(true);

            foreach (ParticleSystem walkParticle in WalkParticles)
            {
                if (_walkParticlesPlaying == true)
                {
                    if (walkParticle != null)
                    {
                        walkParticle.Stop();
                        _walkParticlesPlaying = false;
                    }
                }
            }
        }

    }
}
