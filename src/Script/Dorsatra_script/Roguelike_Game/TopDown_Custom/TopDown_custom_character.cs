/*
 * Extends the TopDownEngine character with the buffs, debuffs and elemental status effects used in
 * the roguelike, for enemies and the player alike. Each Get_ method checks a per-effect stack
 * counter against a cap from Status_effect_manager and then either creates a Status_effect, which
 * Insert_status_effect activates and keeps in status_effects, or refreshes the existing one by
 * zeroing its timer. Update drives every Immediate effect each frame and hides the effect visuals
 * once health reaches zero. Several buffs change the player's shared character_status_base rather
 * than this character's own stats. OnDisable clears all of this so a pooled character comes back
 * clean.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using MoreMountains.TopDownEngine;
using MoreMountains.Tools;
using MoreMountains.Feedbacks;
using Kryz.CharacterStats;
using Dorsatra.Roguelike.TopDown_Custom;
using DamageNumbersPro;
using TMPro;
using UnityEngine.UI;

public class TopDown_custom_character : Character
{
    /// <summary>
    /// Filled from components on the same object during Initialization; any inspector value is
    /// replaced there.
    /// </summary>
    public CharacterHandleWeapon character_handle_weapon_script;
    public CharacterMovement character_movement_script;
    public bool move_interupped;

    public bool is_boss;
    public bool is_elite;

    /// <summary>
    /// The visual objects that Off_status_effects hides on death, filled during Initialization;
    /// status_effects below holds the live effect objects instead.
    /// </summary>
    public List<GameObject> status_effects_list = new List<GameObject>();
    public List<Status_effect> status_effects = new List<Status_effect>();
    public GameObject status_effects_parent;
    public Status_effects_collector status_effect_collector_script;
    public ParticleSystem disaster_effect;
    public GameObject freeze_effect;
    public GameObject redBurning_effct;
    public GameObject blueBurning_effect;
    public GameObject elec_pause_effect;
    /// <summary>
    /// Length in seconds of both electric pause coroutines.
    /// </summary>
    public float pauseDuration = 1.5f;
    public ParticleSystem ruin_effect;
    public ParticleSystem poison_effect;
    public ParticleSystem poisonExplosion;
    public ParticleSystem duoPoisonExplosion;
    float poisonExplosionVfxTime = 1f;
    /// <summary>
    /// Starts at 3 but Reset_Freeze sets it to 5, so every freeze created after the first reset
    /// lasts 5 seconds.
    /// </summary>
    public float freeze_duration = 3f;
    /// <summary>
    /// Number of ice hits needed to freeze; OnEnable sets it to 1 with the first ice support addon
    /// and to 2 without it.
    /// </summary>
    public int freeze_count = 2;
    public bool is_immune_freeze;

    /// <summary>
    /// The inspector button and group attributes decorate the stigma image field that follows them.
    /// </summary>
    [MMInspectorButton("Test_stigma"), MMInspectorGroup("Status Effects", true, 22)]
    [Header("Debuff_Stigma")]
    public UnityEngine.UI.Image stigma_effect_image;
    public TextMeshProUGUI stigma_effect_text;
    public int stigma_current_stack;

    [Header("Electric_pause")]
    public bool elecPauseOn;

    [Header("Debuff_ruin")]
    public int ruin_current_stack;
    public bool im_ruin;
    public Status_effect_debuff_ruin current_ruin_debuff;

    [Header("Wolf_target")]
    public int wolf_target_current_stack;
    public bool im_wolf_target;
    public Status_effect_wolf_target wolf_target_status_effect;

    [Header("Debuff_disaster")]
    public int disaster_current_stack;
    public bool im_disaster;
    public Status_effect_debuff_disaster current_disaster_debuff;

    [Header("Debuff_poison")]
    public int poison_current_stack;
    public bool im_poisoning;
    public Status_effect_debuff_poison current_poison_debuff;

    [MMInspectorButton("Get_freeze")]
    [Header("Debuff_Freeze")]
    public MMFeedbacks iceBreakFeedback;
    public MMFeedbacks iceShatterFeedback;
    public MMFeedbacks iceFormingFeedback;
    public int freeze_current_stack;
    /// <summary>
    /// Counts ice hits toward freeze_count in Hit_ice.
    /// </summary>
    public int count_hit_ice;
    public bool im_freezed;
    public Status_effect_debuff_freeze debuff_freeze;

    [MMInspectorButton("Get_Burn")]
    [Header("Burn")]
    public MMFeedback fire_burn_feedback;
    public int burn_current_stack;
    public bool blueFlame;
    public Status_effect_debuff_burn burn_debuff;

    public MMFeedback damage_up_buff_feedback;
    public int damage_up_buff_current_stack;
    public bool have_damage_up_buff;
    public float damage_up_value;
    /// <summary>
    /// The skill buff and the howitzer build buff each get their own slot, so their stacks and
    /// durations are tracked apart.
    /// </summary>
    Status_effect_buff_damage_up damage_up_buff_by_what;
    Status_effect_buff_damage_up damage_up_buff_by_skill;
    Status_effect_buff_damage_up damage_up_buff_howitzer_damage_up_build;
    [MMInspectorButton("Test_damage_up_buff")]
    [Header("Buff_damage_up_buff")]
    public int damage_up_buff_max_stack = 1;
    public float damage_up_buff_duration = 5f;

    [MMInspectorButton("Test_slow_debuff")]
    [Header("Terror_debuff")]
    public MMFeedback terror_feedback;
    public int terror_current_stack;
    public bool im_scared;
    float terror_timer;

    [MMInspectorButton("Test_slow_debuff")]
    [Header("Slow_debuff")]
    public MMFeedbacks slow_debuff_feedback;
    public int slow_debuff_current_stack;
    public bool imSlow;

    /// <summary>
    /// Starts at 0 and only carries the flat modifier added while this character is inside a
    /// howitzer target zone.
    /// </summary>
    public StatVariable howitzer_target_taken_damage_up_debuff_value = new StatVariable(0);
    public StatModifier howitzer_target_zone_debuff;

    public MMFeedbacks excute_feedback;
    public bool after_hurricane;
    public float hurricane_timer;

    public MMFeedbacks shatterFeedback;

    public MMFeedback Critical_build_dash_chance_up_buff_feedback;
    public int Critical_build_dash_chance_up_buff_current_stack;
    [MMInspectorButton("Critical_build_dashl_chance_up_buff")]
    [Header("Critical_build_dash_chance_up_buff")]
    public int Critical_build_dash_chance_up_buff_max_stack = 1;
    public float Critical_build_dash_chance_up_value;
    public StatModifier dash_critical_chance_up_modifier;

    public StatModifier new_whole_damage_up_modifier;

    /// <summary>
    /// Runs on each enable, after the OnDisable reset, so the addon choice of freeze_count replaces
    /// the default of 2 set by Reset_Freeze.
    /// </summary>
    protected override void OnEnable()
    {
        base.OnEnable();
        // Without an Addon_manager instance, freeze_count keeps whatever value it already has.
        if (Addon_manager.instance)
        {
            if (Addon_manager.instance.addon_ice_support_1)
            {
                freeze_count = 1;
            }
            else
            {
                freeze_count = 2;
            }
        }
    }

    /// <summary>
    /// base.Initialization runs before the lookups below, which read _health.
    /// </summary>
    protected override void Initialization()
    {
        base.Initialization();

        character_handle_weapon_script = GetComponent<CharacterHandleWeapon>();
        character_movement_script = GetComponent<CharacterMovement>();

        // Each visual reference left empty in the inspector is taken from the
        // Status_effects_collector on status_effects_parent; assigned references are kept. Without
        // a parent, none of this runs and status_effects_list stays empty.
        if (status_effects_parent != null)
        {
            status_effect_collector_script = status_effects_parent.GetComponent<Status_effects_collector>();

            if (disaster_effect == null)
            {
                disaster_effect = status_effect_collector_script.disaster_effect;
            }
            if (ruin_effect == null)
            {
                ruin_effect = status_effect_collector_script.ruin_effect;
            }

            if (freeze_effect == null)
            {
                freeze_effect = status_effect_collector_script.freeze_effect;
            }

            if (redBurning_effct == null)
            {
                redBurning_effct = status_effect_collector_script.redBurning_effct;
            }

            if (poison_effect == null)
            {
                poison_effect = status_effect_collector_script.poison_effect;
            }

            if (duoPoisonExplosion == null)
            {
                duoPoisonExplosion = status_effect_collector_script.duoPoisonExplosion;
            }

            if (elec_pause_effect == null)
            {
                elec_pause_effect = status_effect_collector_script.elec_pause_effect;
            }

            if (poisonExplosion == null)
            {
                poisonExplosion = status_effect_collector_script.poisonExplosion;
            }
            // The heal feedback is stored on the Health component rather than on this class.
            if (_health.heal_feedback == null)
            {
                _health.heal_feedback = status_effect_collector_script.healFeedback;
            }

            if (iceBreakFeedback == null)
            {
                iceBreakFeedback = status_effect_collector_script.iceBreakFeedback;
            }
            if (iceShatterFeedback == null)
            {
                iceShatterFeedback = status_effect_collector_script.iceShatterFeedback;
            }
            if (iceFormingFeedback == null)
            {
                iceFormingFeedback = status_effect_collector_script.iceFormingFeedback;
            }

            if (blueBurning_effect == null)
            {
                blueBurning_effect = status_effect_collector_script.blueBurning_effect;
            }

            // Seven visuals are registered here for hiding on death; blueBurning_effect and
            // duoPoisonExplosion are not among them.
            status_effects_list.Add(ruin_effect.gameObject);
            status_effects_list.Add(disaster_effect.gameObject);
            status_effects_list.Add(freeze_effect);
            status_effects_list.Add(redBurning_effct);
            status_effects_list.Add(poison_effect.gameObject);
            status_effects_list.Add(elec_pause_effect);
            status_effects_list.Add(poisonExplosion.gameObject);
        }
    }

    /// <summary>
    /// Order matters: DeActivate is called on every effect before the list is cleared, so each
    /// effect can undo its own changes before it is dropped. The stigma and freeze counters are
    /// reset last.
    /// </summary>
    public void Reset_buff_debuff()
    {
        Remove_howitzer_target_zone_debuff(howitzer_target_zone_debuff);

        Deactive_status_effects();
        status_effects.Clear();
        Reset_stigma();
        Reset_Freeze();
    }

    /// <summary>
    /// Clears the pause flag and restores the animator through UnFreeze before the buff reset, then
    /// hides the visuals if the character died.
    /// </summary>
    protected override void OnDisable()
    {
        base.OnDisable();

        elecPauseOn = false;
        UnFreeze();
        Reset_buff_debuff();
        Off_status_effects();
    }

    /// <summary>
    /// Runs the effects before the death check, so an effect that kills the character in this frame
    /// has its visuals hidden in the same frame.
    /// </summary>
    protected override void Update()
    {
        base.Update();

        Continue_status_effects();
        Off_status_effects();
    }

    /// <summary>
    /// Only acts when CurrentHealth is zero or below; a living character keeps its visuals
    /// untouched.
    /// </summary>
    public void Off_status_effects()
    {
        if (_health.CurrentHealth <= 0)
        {
            for (int i = 0; i < status_effects_list.Count; i++)
            {
                status_effects_list[i].SetActive(false);
            }
        }
    }

    /// <summary>
    /// MovementForbidden is set again on every frame of the wait rather than once, so it stays set
    /// for the whole duration. With &lt;= the loop runs at least one frame even when stop_duration
    /// is 0.
    /// </summary>
    public IEnumerator Stop_movement(float stop_duration)
    {
        character_movement_script.SetMovement(Vector2.zero);
        float timer = 0;
        while (timer <= stop_duration)
        {
            character_movement_script.MovementForbidden = true;
            timer += Time.deltaTime;
            yield return null;
        }
        character_movement_script.MovementForbidden = false;
    }

    /// <summary>
    /// Activate runs before the effect joins the list, so the first Continue_effect call in Update
    /// always comes after activation.
    /// </summary>
    public void Insert_status_effect(Status_effect status_effect)
    {
        status_effect.Activate();
        status_effects.Add(status_effect);
    }

    /// <summary>
    /// Only effects whose type is Immediate are advanced here; others sit in the list without
    /// per-frame updates from this class. Count is read on each pass, so an effect appended during
    /// the loop is reached in the same frame.
    /// </summary>
    public void Continue_status_effects()
    {
        if (status_effects.Count > 0)
        {
            for (int i = 0; i < status_effects.Count; i++)
            {
                if (status_effects[i].effect_type == Status_effect_type.Immediate)
                {
                    status_effects[i].Continue_effect();
                }
            }
        }
    }

    /// <summary>
    /// Deactivates without removing; Reset_buff_debuff clears the list afterwards.
    /// </summary>
    public void Deactive_status_effects()
    {
        if (status_effects.Count > 0)
        {
            for (int i = 0; i < status_effects.Count; i++)
            {
                status_effects[i].DeActivate();
            }
        }
    }

    public void Get_stigma()
    {
    }

    /// <summary>
    /// Player characters keep their stigma state; only other characters have the icon hidden and
    /// the stack and label set back to 0.
    /// </summary>
    public void Reset_stigma()
    {
        if (CharacterType == CharacterTypes.Player)
        {
            return;
        }

        if (stigma_effect_image != null)
        {
            stigma_effect_image.gameObject.SetActive(false);
        }
        stigma_current_stack = 0;

        if (stigma_effect_text != null)
        {
            stigma_effect_text.text = stigma_current_stack.ToString();
        }
    }

    /// <summary>
    /// Needs the pause visual object; without one no damage or pause happens.
    /// </summary>
    public void ElectricPauseStart()
    {
        if (!elec_pause_effect)
            return;

        StartCoroutine(Electric_pause());
    }

    /// <summary>
    /// A dead character takes no damage and no pause. The damage comes from the player's base stats
    /// and the manager's electricPause_damage, and the cast to int drops any fraction, so 12.8
    /// becomes 12.
    /// </summary>
    public IEnumerator Electric_pause()
    {
        if (_health.CurrentHealth <= 0)
        {
            yield break;
        }
        int electric_damage = (int)CombatFomulas.Calculate_Elemental_attack_instant_damage(Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_myCharacter.character_status_base, Status_effect_manager.instance.electricPause_damage, false);
        // The hit is credited to the player's elec_pause_attacker and sent from this character's
        // own position.
        _health.Damage(electric_damage, Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_myCharacter.instance.elec_pause_attacker, 0, 0, transform.position, false);
        // Bosses and elites take the damage but are not frozen.
        if (!is_boss && !is_elite)
            Freeze();
        if (elec_pause_effect != null)
        {
            elec_pause_effect.SetActive(true);
        }
        elecPauseOn = true;

        float pauseTime = pauseDuration;
        float timer = 0f;
        // The pause ends after pauseDuration seconds or as soon as the object leaves the active
        // hierarchy, and then the flag and visual are cleared.
        while (timer < pauseTime && gameObject.activeInHierarchy)
        {
            timer += Time.deltaTime;
            yield return null;
        }
        elecPauseOn = false;
        if (elec_pause_effect != null)
        {
            elec_pause_effect.SetActive(false);
        }
        // UnFreeze also restores the animator speed saved by Freeze.
        if (!is_boss)
            UnFreeze();
        
    }
    /// <summary>
    /// Same entry check as ElectricPauseStart but starts the blind shot variant.
    /// </summary>
    public void Blind_shot_ElectricPauseStart()
    {
        if (elec_pause_effect == null)
            return;
        StartCoroutine(Blind_shot_Electric_pause());
    }
    /// <summary>
    /// Identical to Electric_pause except that the damage is credited to
    /// Blind_shot_elec_pause_attacker, so the two sources can be told apart by whoever reads the
    /// attacker.
    /// </summary>
    public IEnumerator Blind_shot_Electric_pause()
    {
        if (_health.CurrentHealth <= 0)
        {
            yield break;
        }
        int electric_damage = (int)CombatFomulas.Calculate_Elemental_attack_instant_damage(Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_myCharacter.character_status_base, Status_effect_manager.instance.electricPause_damage, false);
        _health.Damage(electric_damage, Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_myCharacter.instance.Blind_shot_elec_pause_attacker, 0, 0, transform.position, false);
        if (!is_boss && !is_elite)
            Freeze();
        if (elec_pause_effect != null)
        {
            elec_pause_effect.SetActive(true);
        }
        elecPauseOn = true;

        float pauseTime = pauseDuration;
        float timer = 0f;
        while (timer < pauseTime && gameObject.activeInHierarchy)
        {
            timer += Time.deltaTime;
            yield return null;
        }
        elecPauseOn = false;
        if (elec_pause_effect != null)
        {
            elec_pause_effect.SetActive(false);
        }
        if (!is_boss)
            UnFreeze();
        
    }

    /// <summary>
    /// At the cap the stack does not grow; the visual is replayed and the timer of the existing
    /// effect zeroed, which extends the debuff. With a cap of 3, the fourth and later hits only
    /// refresh it.
    /// </summary>
    public void Get_Ruin()
    {
        if (ruin_current_stack >= Status_effect_manager.instance.ruin_max_stack)
        {
            im_ruin = true;
            if (current_ruin_debuff != null)
            {
                if (ruin_effect != null)
                {
                    ruin_effect.Play();
                }
                current_ruin_debuff.timer = 0;
            }
            return;
        }

        im_ruin = true;
        ruin_current_stack++;

        // Only one ruin effect object exists per character; later stacks raise ruin_current_stack
        // and reuse it.
        if (current_ruin_debuff == null)
        {
            current_ruin_debuff = new Status_effect_debuff_ruin(this, Status_effect_manager.instance.ruin_duration, Status_effect_manager.instance.ruin_max_stack, Status_effect_type.Immediate);

            Insert_status_effect(current_ruin_debuff);
        }
        else
        {
            if (current_ruin_debuff != null)
            {
                if (ruin_effect != null)
                {
                    ruin_effect.Play();
                }
                current_ruin_debuff.timer = 0;
            }
        }
    }

    /// <summary>
    /// Same pattern as Get_Ruin: below disaster_max_stack the stack grows and the single effect is
    /// created or its timer zeroed; at the cap it is only refreshed.
    /// </summary>
    public void Get_disaster()
    {
        if (disaster_current_stack >= Status_effect_manager.instance.disaster_max_stack)
        {
            im_disaster = true;

            if (current_disaster_debuff != null)
            {
                if (disaster_effect != null)
                {
                    disaster_effect.Play();
                }
                current_disaster_debuff.timer = 0;
            }


            return;
        }

        im_disaster = true;
        disaster_current_stack++;

        if (current_disaster_debuff == null)
        {
            current_disaster_debuff = new Status_effect_debuff_disaster(this, Status_effect_manager.instance.disaster_duration, Status_effect_manager.instance.disaster_max_stack, Status_effect_type.Immediate);

            Insert_status_effect(current_disaster_debuff);
        }
        else
        {
            if (current_disaster_debuff != null)
            {
                if (disaster_effect != null)
                {
                    disaster_effect.Play();
                }
                current_disaster_debuff.timer = 0;
            }
        }
    }

    public void On_Poison_explosion()
    {

    }
    /// <summary>
    /// Explosion cooldown state: get_poison_explosion stays true while Poison_explosion_timer runs
    /// and blocks Get_Poison from exploding again.
    /// </summary>
    float poison_explosion_timer;
    public bool get_poison_explosion;
    Coroutine Poison_explosion_co;
    /// <summary>
    /// Keeps get_poison_explosion true for poison_explosion_maxTimer seconds from the manager and
    /// then clears it.
    /// </summary>
    public IEnumerator Poison_explosion_timer()
    {
        poison_explosion_timer = 0;
        get_poison_explosion = true;
        while (poison_explosion_timer < Status_effect_manager.instance.poison_explosion_maxTimer)
        {
            poison_explosion_timer += Time.deltaTime;
            yield return null;
        }
        poison_explosion_timer = 0;
        get_poison_explosion = false;

    }
    private float poisonExplosionTimer = 0;
    private bool isPoisonExplosionReady;
    IEnumerator PoisonExplosionTimer()
    {
        while (true)
        {
            yield return null;
            poisonExplosionTimer += Time.deltaTime;
            if (poisonExplosionTimer < poisonExplosionVfxTime)
                isPoisonExplosionReady = false;
            else
                isPoisonExplosionReady = true;
        }
    }
    /// <summary>
    /// A poison hit on a target that is already at max poison stacks triggers an explosion instead
    /// of nothing, but only with the poison weapon addon at level 4, an existing poison effect and
    /// no explosion cooldown running.
    /// </summary>
    public void Get_Poison()
    {
        bool condition = Addon_manager.instance.addon_Poison_Core_1_PoisonWeapon &&
            poison_current_stack >= Status_effect_manager.instance.poison_max_stack
            && Addon_manager.instance.addon_Poison_Core_1_PoisonWeapon.addon_level == 4
            && current_poison_debuff != null && get_poison_explosion == false;
        if (condition)
        {
            // The steady poison visual is hidden so the explosion visual replaces it.
            if (poisonExplosion)
            {
                if (poison_effect != null)
                {
                    poison_effect.gameObject.SetActive(false);
                }
                poisonExplosion.gameObject.SetActive(true);
                poisonExplosion.Play();
            }
            // With the duo poison and ruin addon the explosion also spreads to other active
            // enemies within the addon's distance, skipping this character.
            if (Addon_manager.instance.Addon_Duo_Elemental_PoisonOfRuin)
            {
                List<Dorsatra.Roguelike.Enemy_info> targets = new List<Dorsatra.Roguelike.Enemy_info>();
                for (int i = 0; i < Infinity_mode_game_manager.instance.active_enemies.Count; i++)
                {
                    float dis = Vector3.Distance(transform.position, Infinity_mode_game_manager.instance.active_enemies[i].transform.position);
                    if (Infinity_mode_game_manager.instance.active_enemies[i].character != this && dis <= Addon_manager.instance.Addon_Duo_Elemental_PoisonOfRuin.distance)
                    {
                        targets.Add(Infinity_mode_game_manager.instance.active_enemies[i]);
                    }
                    // The count is checked after each candidate, so the scan stops as soon as
                    // max_count targets are collected.
                    if (targets.Count >= Addon_manager.instance.Addon_Duo_Elemental_PoisonOfRuin.max_count)
                    {
                        break;
                    }
                }

                if (targets.Count != 0)
                {
                    for (int i = 0; i < targets.Count; i++)
                    {
                        if (targets[i].character.poisonExplosion)
                        {
                            if (targets[i].character.poison_effect != null)
                            {
                                targets[i].character.poison_effect.gameObject.SetActive(false);
                            }
                            targets[i].character.poisonExplosion.gameObject.SetActive(true);
                            targets[i].character.poisonExplosion.Play();
                        }
                        // Boss damage starts from a share of the target's maximum health: 10000
                        // health with a percentage of 1 gives 10000 * 1 * 0.01 = 100, which goes
                        // through the dot damage formula, is rounded and is then capped at 90.
                        if (targets[i].character.is_boss)
                            {
                                float eliteDamage = CombatFomulas.Calculate_Elemental_attack_dot_damage(Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_myCharacter.character_status_base, targets[i].character._health.MaximumHealth * Addon_manager.instance.addon_Poison_Core_1_PoisonWeapon.poisonWeapon_level_4_maximumDamagePercentage_to_boss * 0.01f) ;
                                int elitedamage = Mathf.RoundToInt(eliteDamage);
                                if (elitedamage > 90)
                                    elitedamage = 90;
                                targets[i].character._health.Damage(elitedamage, Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_myCharacter.instance.poisonExplosion_attacker, 0, 0, Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_myCharacter.instance.transform.position, false);
                            }
                        else
                        {
                            // Non-boss splash targets get the normal percentage times 2.5, so 200
                            // health at a percentage of 4 gives 200 * 4 * 2.5 * 0.01 = 20 before
                            // the formula; the rounded result is capped at 50.
                            float mDamage = CombatFomulas.Calculate_Elemental_attack_dot_damage(Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_myCharacter.character_status_base, targets[i].character._health.MaximumHealth * Addon_manager.instance.addon_Poison_Core_1_PoisonWeapon.poisonWeapon_level_4_maximumDamagePercentage_to_normal * 2.5f* 0.01f);
                            int mdamage = Mathf.RoundToInt(mDamage);
                            if (mdamage > 50)
                                mdamage = 50;
                            targets[i].character._health.Damage(mdamage, Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_myCharacter.instance.poisonExplosion_attacker, 0, 0, Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_myCharacter.instance.transform.position, false);
                        }
                    }
                }
            }

            // The main target uses the same caps, 90 for bosses and 50 otherwise, but without the
            // 2.5 multiplier on non-bosses.
            if( current_poison_debuff.target != null){
                if (current_poison_debuff.target.is_boss)
                {
                    float mDamage = CombatFomulas.Calculate_Elemental_attack_dot_damage(Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_myCharacter.character_status_base, current_poison_debuff.target._health.MaximumHealth * Addon_manager.instance.addon_Poison_Core_1_PoisonWeapon.poisonWeapon_level_4_maximumDamagePercentage_to_boss * 0.01f);
                    int damage = Mathf.RoundToInt(mDamage);
                    if (damage > 90)
                        damage = 90;
                    current_poison_debuff.target._health.Damage(damage, Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_myCharacter.instance.poisonExplosion_attacker, 0, 0, Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_myCharacter.instance.transform.position, false);
                }
                else
                {
                    float mDamage = CombatFomulas.Calculate_Elemental_attack_dot_damage(Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_myCharacter.character_status_base, current_poison_debuff.target._health.MaximumHealth * Addon_manager.instance.addon_Poison_Core_1_PoisonWeapon.poisonWeapon_level_4_maximumDamagePercentage_to_normal * 0.01f);
                    int damage = Mathf.RoundToInt(mDamage);
                    if (damage > 50)
                        damage = 50;
                    current_poison_debuff.target._health.Damage(damage, Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_myCharacter.instance.poisonExplosion_attacker, 0, 0, Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_myCharacter.instance.transform.position, false);
                }
                // After the blast the poison effect is deactivated and the stack set to 0, so the
                // stacking code below counts this hit as the first new stack.
                if (current_poison_debuff != null)
                {
                    current_poison_debuff.DeActivate();
                    poison_current_stack = 0;
                }
            }
            // The cooldown starts even when the debuff had no target and nothing was reset.
            StartCoroutine(Poison_explosion_timer());
        }

        // Normal stacking, reached after any explosion too: at poison_max_stack the effect is only
        // refreshed, otherwise the stack grows and the single effect is created or refreshed.
        if (poison_current_stack >= Status_effect_manager.instance.poison_max_stack)
        {
            im_poisoning = true;
            if (current_poison_debuff != null)
            {
                if (poison_effect != null)
                {
                    poison_effect.Play();
                }
                current_poison_debuff.timer = 0;
            }

            return;
        }

        im_poisoning = true;
        poison_current_stack++;

        if (current_poison_debuff == null)
        {
            current_poison_debuff = new Status_effect_debuff_poison(this, Status_effect_manager.instance.poison_duration, Status_effect_manager.instance.poison_max_stack, Status_effect_type.Immediate);

            Insert_status_effect(current_poison_debuff);
        }
        else
        {
            if (current_poison_debuff != null)
            {
                if (poison_effect != null)
                {
                    poison_effect.Play();
                }
                current_poison_debuff.timer = 0;
            }
        }
    }

    /// <summary>
    /// Bosses, freeze-immune characters and those already at freeze_max_stack ignore ice hits
    /// entirely, and their hit counter does not move.
    /// </summary>
    public void Hit_ice()
    {
        if (freeze_current_stack >= Status_effect_manager.instance.freeze_max_stack || is_boss || is_immune_freeze)
        {
            return;
        }

        count_hit_ice++;

        // With freeze_count 2 the second counted hit freezes; with the ice support addon giving 1,
        // the first one does. The Frozen event and forming feedback fire before the effect is
        // created.
        if ( count_hit_ice >= freeze_count)
        {
            Roguelike_character_event.Trigger(Roguelike_character_event_type.Frozen);
            iceFormingFeedback?.PlayFeedbacks();
            debuff_freeze = new Status_effect_debuff_freeze(this, freeze_duration, Status_effect_manager.instance.freeze_max_stack, Status_effect_type.Immediate);

            Insert_status_effect(debuff_freeze);

            im_freezed = true;

            // The second ice support addon adds a bonus on freeze: at level 2 a random chance to
            // recover ammo, otherwise at level 3 flat damage to this character. Level 2 is checked
            // first, so the level 3 branch only runs when is_level_2 is false.
            if (Addon_manager.instance.addon_Ice_support_2)
            {
                if (Addon_manager.instance.addon_Ice_support_2.is_level_2)
                {
                    if (CombatFomulas.Get_bool_by_random_value(Addon_manager.instance.addon_Ice_support_2.level_2_recover_chance))
                    {
                        Addon_manager.instance.addon_Ice_support_2.Recover_ammo();
                    }
                }
                else if (Addon_manager.instance.addon_Ice_support_2.is_level_3)
                {
                    _health.Damage(Addon_manager.instance.addon_Ice_support_2.level_3_damage, Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_myCharacter.instance.freeze_support_attacker, 0, 0, Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_myCharacter.instance.transform.position, false);
                }
            }
        }
    }

    /// <summary>
    /// Sets the count back to 2 and the duration to 5 whatever the addons are; OnEnable applies the
    /// addon value of freeze_count again on the next enable.
    /// </summary>
    public void Reset_Freeze()
    {
        freeze_current_stack = 0;
        freeze_count = 2;
        freeze_duration = 5f;
    }

    /// <summary>
    /// Same stack and refresh pattern as the other debuffs, but without a visual replay. blueFlame
    /// is copied into the effect only when it is created, so changing it later does not affect a
    /// running burn.
    /// </summary>
    public void Get_Burn()
    {
        if (burn_current_stack >= Status_effect_manager.instance.burn_max_stack)
        {
            if (burn_debuff != null)
            {
                burn_debuff.timer = 0;
            }

            return;
        }

        burn_current_stack++;

        if (burn_debuff == null)
        {
            burn_debuff = new Status_effect_debuff_burn(this, Status_effect_manager.instance.burn_duration, Status_effect_manager.instance.burn_max_stack, Status_effect_type.Immediate);
            if (blueFlame)
            {
                burn_debuff.blueFlame = true;
            }
            Insert_status_effect(burn_debuff);
        }
        else
        {
            burn_debuff.timer = 0;
        }
    }

    /// <summary>
    /// Forwards to Get_howitzer_damage_up_buff with the same duration and value.
    /// </summary>
    public void Damage_up_buff_by_howtizer_damage_up_build(float duration, float damage_up_value)
    {
        Get_howitzer_damage_up_buff(duration, damage_up_value);
    }

    /// <summary>
    /// A live buff gains a stack; one that has ended or was never made is replaced by a new effect.
    /// The value is rounded to an int, so 12.6 becomes 13.
    /// </summary>
    public void Get_skill_damage_up_buff(float _duration, float _damage_up_value)
    {
        if (damage_up_buff_by_skill != null)
        {
            if (!damage_up_buff_by_skill.buff_end)
            {
                Stack_skill_damage_up_buff();
            }
            else
            {
                damage_up_buff_by_skill = new Status_effect_buff_damage_up(this, _duration, damage_up_buff_max_stack, Mathf.RoundToInt(_damage_up_value), Status_effect_type.Immediate);
                Insert_status_effect(damage_up_buff_by_skill);
            }
        }
        else
        {
            damage_up_buff_by_skill = new Status_effect_buff_damage_up(this, _duration, damage_up_buff_max_stack, Mathf.RoundToInt(_damage_up_value), Status_effect_type.Immediate);
            Insert_status_effect(damage_up_buff_by_skill);
        }
    }

    /// <summary>
    /// Only raises current_stack up to max_stack; it leaves the buff's timer as it is, so stacking
    /// does not extend the duration.
    /// </summary>
    public void Stack_skill_damage_up_buff()
    {
        if (damage_up_buff_by_skill == null)
        {
            return;
        }

        if (damage_up_buff_by_skill.current_stack >= damage_up_buff_by_skill.max_stack)
        {
            return;
        }

        damage_up_buff_by_skill.current_stack++;
    }

    /// <summary>
    /// Same logic as the skill buff but on its own slot, so the two buffs can be active and stacked
    /// at the same time.
    /// </summary>
    public void Get_howitzer_damage_up_buff(float _duration, float _damage_up_value)
    {
        if (damage_up_buff_howitzer_damage_up_build != null)
        {
            if (!damage_up_buff_howitzer_damage_up_build.buff_end)
            {
                Stack_howitzer_damage_up_buff();
            }
            else
            {
                damage_up_buff_howitzer_damage_up_build = new Status_effect_buff_damage_up(this, _duration, damage_up_buff_max_stack, Mathf.RoundToInt(_damage_up_value), Status_effect_type.Immediate);
                Insert_status_effect(damage_up_buff_howitzer_damage_up_build);
            }
        }
        else
        {
            damage_up_buff_howitzer_damage_up_build = new Status_effect_buff_damage_up(this, _duration, damage_up_buff_max_stack, Mathf.RoundToInt(_damage_up_value), Status_effect_type.Immediate);
            Insert_status_effect(damage_up_buff_howitzer_damage_up_build);
        }
    }

    public void Stack_howitzer_damage_up_buff()
    {
        if (damage_up_buff_howitzer_damage_up_build == null)
        {
            return;
        }

        if (damage_up_buff_howitzer_damage_up_build.current_stack >= damage_up_buff_howitzer_damage_up_build.max_stack)
        {
            return;
        }

        damage_up_buff_howitzer_damage_up_build.current_stack++;
    }

    /// <summary>
    /// The shared timer is zeroed before the cap check, so every call, even at the cap, restarts
    /// the scared time for the running coroutines.
    /// </summary>
    public void Get_terror()
    {
        terror_timer = 0;
        if (terror_current_stack >= Status_effect_manager.instance.terror_max_stack)
        {
            return;
        }

        if (terror_feedback)
        {
            terror_feedback.Play(transform.position, 1);
        }

        terror_current_stack++;
        im_scared = true;

        // Each new stack starts another Terror_timer; all of them share terror_timer and finish
        // together once it runs out.
        StartCoroutine(Terror_timer());
    }

    /// <summary>
    /// The elapsed time is compared with the manager's terror_max_stack value, so that number sets
    /// the seconds of fear. When the time passes, the character is no longer scared and the stack
    /// goes back to 0.
    /// </summary>
    IEnumerator Terror_timer()
    {
        while (terror_timer <= Status_effect_manager.instance.terror_max_stack)
        {
            terror_timer += Time.deltaTime;
            yield return null;
        }

        im_scared = false;
        terror_current_stack = 0;
    }

    /// <summary>
    /// Applies at most one slow at a time, gated on slow_debuff_current_stack being below 1, with
    /// duration and percentage from the manager.
    /// </summary>
    public void Get_slow_debuff()
    {
        if (slow_debuff_current_stack >= 1)
        {
            return;
        }

        imSlow = true;

        if (slow_debuff_feedback != null)
        {
            slow_debuff_feedback.PlayFeedbacks();
        }

        Status_effect_debuff_slow slow_dt = new Status_effect_debuff_slow(this, Status_effect_manager.instance.slowDuration, Status_effect_manager.instance.slowPercentage, 1, Status_effect_type.Immediate);
        Insert_status_effect(slow_dt);
    }

    /// <summary>
    /// While a zone modifier exists the coroutine exits at once, so overlapping zones neither stack
    /// nor extend the first one. A value of 10 adds +10 flat to the taken damage stat for duration
    /// seconds.
    /// </summary>
    public IEnumerator Get_take_damage_howitzer_target_zone_debuff(float value, float duration)
    {
        if (howitzer_target_zone_debuff != null)
        {
            yield break;
        }

        howitzer_target_zone_debuff = new StatModifier(value, StatModType.Flat);
        howitzer_target_taken_damage_up_debuff_value.AddModifier(howitzer_target_zone_debuff);
        float timer = 0;
        while (timer < duration)
        {
            timer += Time.deltaTime;
            yield return null;
        }
        Remove_howitzer_target_zone_debuff(howitzer_target_zone_debuff);
    }

    /// <summary>
    /// Clearing the field after the removal is what lets a later zone apply a new modifier.
    /// </summary>
    public void Remove_howitzer_target_zone_debuff(StatModifier mod)
    {
        howitzer_target_taken_damage_up_debuff_value.RemoveModifier(mod);
        howitzer_target_zone_debuff = null;
    }

    /// <summary>
    /// Changes the player's shared total_damage_bonus, not this character's stats. A null modifier
    /// is replaced by a flat one whose value is percentage as given; the last one used is kept in
    /// new_whole_damage_up_modifier.
    /// </summary>
    public void Buff_all_damage_up(float percentage, StatModifier new_mod)
    {
        if (new_mod == null)
        {
            new_mod = new StatModifier(percentage, StatModType.Flat);
        }
        new_whole_damage_up_modifier = new_mod;
        Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_myCharacter.character_status_base.total_damage_bonus.AddModifier(new_mod);
    }

    /// <summary>
    /// Callers pass the same modifier object that was added, for example
    /// new_whole_damage_up_modifier, for the removal to find it.
    /// </summary>
    public void Remove_Buff_all_damage_up(StatModifier new_mod)
    {
        Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_myCharacter.character_status_base.total_damage_bonus.RemoveModifier(new_mod);
    }

    public void Test_Critical_chance_up_buff()
    {
    }

    /// <summary>
    /// Capped by Critical_build_dash_chance_up_buff_max_stack, 1 by default, so a second call
    /// before removal does nothing. The modifier goes onto the player's shared critical chance
    /// stat.
    /// </summary>
    public void Get_Critical_build_dash_chance_up_buff(float value)
    {
        if (Critical_build_dash_chance_up_buff_current_stack >= Critical_build_dash_chance_up_buff_max_stack)
        {
            return;
        }

        Critical_build_dash_chance_up_buff_current_stack += 1;

        dash_critical_chance_up_modifier = new StatModifier(value, StatModType.Flat);
        Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_myCharacter.character_status_base.critical_chance.AddModifier(dash_critical_chance_up_modifier);
    }

    /// <summary>
    /// Removes the given modifier and sets the stack back to 0 in one step, so the next call to
    /// Get_ can apply again.
    /// </summary>
    public void Remove_Critical_build_dash_chance_up_buff(StatModifier mod)
    {
        Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_myCharacter.character_status_base.critical_chance.RemoveModifier(mod);

        Critical_build_dash_chance_up_buff_current_stack = 0;
    }

    /// <summary>
    /// Animator speed saved by Freeze and put back by UnFreeze.
    /// </summary>
    protected float origin_anim_speed = 1;

    /// <summary>
    /// Stops the animation by setting the animator speed to 0 after saving the previous speed.
    /// </summary>
    public override void Freeze()
    {
        base.Freeze();
        if (_animator != null)
        {
            origin_anim_speed = _animator.speed;
            _animator.speed = 0f;
        }
    }

    /// <summary>
    /// A saved speed of 0 means Freeze ran on an already stopped animator, for example twice in a
    /// row, so the speed falls back to 1 instead of staying at 0.
    /// </summary>
    public override void UnFreeze()
    {
        base.UnFreeze();
        if (_animator != null)
        {
            if (origin_anim_speed == 0)
            {
                _animator.speed = 1f;
            }
            else
            {
                _animator.speed = origin_anim_speed;
            }
        }
    }
}
