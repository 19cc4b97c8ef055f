/*
 * Drives the player character in the roguelike: it turns gameplay and engine events into calls on
 * public delegate fields, picks enemy targets, rebuilds derived stats and keeps the single player
 * instance. OnEnable registers the event listeners and sets the static instance. Awake builds the
 * shared static stat block from the saved avatar. Start subscribes this object's own handlers to
 * several delegates and then runs a delayed setup step. When an event arrives, OnMMEvent invokes
 * the matching delegate, so other systems hook behaviour in by adding handlers to those fields.
 * ReApply_stats recomputes health, speed, weapon and addon values from the stat block after
 * rewards, and OnDisable adds the hit counts to the saved totals and resets them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Unity;
using UnityEngine;
using UnityEngine.UI;
using MoreMountains.Tools;
using MoreMountains.TopDownEngine;
using DarkTonic.MasterAudio;
using MoreMountains.Feedbacks;
using Dorsatra.Roguelike.Status;
using Kryz.CharacterStats;
using System.Linq;
using DG.Tweening;
using UnityEngine.SceneManagement;



namespace Dorsatra.Roguelike.TopDown_Custom
{
    /// <summary>
    /// Receives three event streams: roguelike character events, engine level events and
    /// damage-taken events. It listens to the roguelike stream only while its CharacterType is
    /// Player.
    /// </summary>
    public class TopDown_custom_myCharacter : TopDown_custom_character, MMEventListener<Roguelike_character_event>, MMEventListener<TopDownEngineEvent>, MMEventListener<MoreMountains.TopDownEngine.MMDamageTakenEvent>
    {
       
        /// <summary>
        /// When set, Reapply_stat_co always forces current and maximum health to 1.
        /// Set_stats_after_term does the same, but only when isStartPenaltyOn is set.
        /// </summary>
        public bool is_skul;
        public int life = 1;
        /// <summary>
        /// Shown while Revive_co pauses the game to refill health, and hidden again once the refill
        /// loop ends.
        /// </summary>
        public GameObject revive_effect;
        public TopDown_custom_health player_health;
        public MMSimpleObjectPooler reviveExplosion_pooler;
        public MMSimpleObjectPooler iceShieldBreakOra_pooler;
        public MMFeedbacks camera_shake_feedbacks;
        /// <summary>
        /// Read by Check_skill_count when a level completes; a value of zero there saves the
        /// no-spell flag.
        /// </summary>
        public int skill_shoot_count_for_avatar;
        /// <summary>
        /// Raised by Plus_attack_count on every Attack_start event and tested by Check_attack_count
        /// when a level completes. Zero means no attack began during the level.
        /// </summary>
        public int attack_count_for_avatar;
        public MMSimpleObjectPooler weapon_upgrader_item_pooler;
        public MMSimpleObjectPooler flame_zone_pooler;
        public bool isClosedExtraDamageOn;
        /// <summary>
        /// Turns on the start penalty in Set_stats_after_term: the penalty feedback plays and the
        /// health bar refreshes. On the lobby scene the penalty step is skipped.
        /// </summary>
        public bool isStartPenaltyOn;
        public int reloadEvent_double_chance;
        
        [Header("Relic")]
        public ParticleSystem physical_bonus_particle;
        public ParticleSystem elemental_bonus_particle;
        public ParticleSystem summon_bonus_particle;
        public Transform[] bonus_spawn_poses;
        public bool is_cant_use_main_weapon;
        public MMFeedbacks cant_use_feedbacks;
        public bool is_cant_use_spell;
        public MMFeedbacks cant_use_spell;
        public ParticleSystem refill_spell_particle;
        public bool is_global_drain;
        public float global_drain_percentage;
        public float global_drain_value;
        [Range(30f, 50f)] public int penalty_random_health;
        public bool auto_spell_shoot;
        public bool reload_shoot_spell;

        public float closedDistance = 8f;
        // 문양
        public int dashEvent_count = 1;
        //보석
        public int skill_Gem_count = 1;


        /// <summary>
        /// Whirlwind makes both spin-animation coroutines exit at once. It also multiplies the main
        /// weapon's movement multiplier by the extra whirlwind bonus in Reapply_stat_co.
        /// </summary>
        public Player_weapon_type player_weapon_type;
        /// <summary>
        /// Hit lists filled elsewhere and used up by the current_hitted_* pickers, which clear them
        /// once they pick a target. The three lists are cleared independently, so they can hold
        /// different numbers of entries.
        /// </summary>
        public List<GameObject> current_hitted_targets = new List<GameObject>(100);
        public List<TopDown_custom_character> current_hitted_targets_custom_character_script = new List<TopDown_custom_character>(100);
        public List<GameObject> current_hitted_target_models = new List<GameObject>(100);
        /// <summary>
        /// Returned by current_hitted_nearest_target and current_hitted_random_target when the hit
        /// list is empty at the time of the call.
        /// </summary>
        public GameObject origin_hitted_target;
        /// <summary>
        /// Returned by current_hitted_random_targets_model when the model list is empty.
        /// </summary>
        public GameObject origin_hitted_model;

        /// <summary>
        /// Scratch candidate lists used by the random target pickers. Each picker fills one and
        /// clears it before returning a result. Random_enemy uses its own list, so its candidates
        /// never mix with those of the other pickers.
        /// </summary>
        private List<GameObject> current_activate_enemies = new List<GameObject>(100);
        private List<GameObject> current_new_activate_enemies = new List<GameObject>(100);
        private List<Character> current_activate_chracters = new List<Character>(100);

        public Transform boltResetPoint;
        public Slider reload_slider;
        public int myWeaponDamage;
        /// <summary>
        /// Cached 0.1-second delay used by LevelUp_HealHealth before it heals.
        /// </summary>
        private WaitForSeconds levelUpHealTerm = new WaitForSeconds(0.1f);

        /// <summary>
        /// Recomputed in ReApply_stats as initial_dodge_chance plus the stat block's dodge bonus.
        /// For example, 5 plus a bonus of 3 gives 8.
        /// </summary>
        public float dodgeChanceValue;
        public float initial_dodge_chance;
        public GameObject main_dodge;
        public LaserDodge dodgeScript;

        //피드백
        [Header("피드백")]
        public MMFeedbacks gemRecoverIconFeedback;
        public MMFeedbacks doubleReloadEventFeedbacks;
        public MMFeedbacks thunder_extra_exp_feedback;
        public MMFeedbacks health_drain_feedbacks;
        public MMFeedbacks atkSpeedUpFeedbacks;
        public MMFeedbacks moveSpeedUpFeedbacks;
        public MMFeedbacks reloadSoundFeedbacks;
        public MMFeedbacks spartanSkillFeedback;
        public MMFeedbacks fireGodFeedback;
        public MMFeedbacks thunderGodFeedback;
        public MMFeedbacks windGodFeedback;
        public MMFeedbacks waterGodFeedback;
        public MMFeedbacks needHPFeedback;


        private static WaitForSeconds findCharacterWfs = new WaitForSeconds(0.1f);

        /// <summary>
        /// Maximum health from the previous Reapply_stat_co run. The change in maximum health is
        /// measured against it and passed on to current health. It starts at 100, so the first run
        /// compares the new maximum against 100.
        /// </summary>
        protected int before_max_hp = 100;

        public Transform[] thunder_start_poses;

        //보조 파티클
        [Header("보조 파티클")]
        public GameObject furyParticle;
        public bool whirlNoStop;

        /// <summary>
        /// One coroutine handle per spin-animation entry point. Starting a slot again stops only
        /// that slot's running coroutine. All slots drive the same "Storming" animator flag, so
        /// whichever coroutine finishes first clears the flag and shows the weapon model again.
        /// </summary>
        Coroutine whirlwindAnimationWhileAttacking;
        Coroutine whirlwindAnimationWhileAttacking_;
        Coroutine whirlwindAnimationWhileAttacking_2;
        Coroutine whirlwindAnimationCoroutine;

        /// <summary>
        /// Filled by Get_main_camera from every Camera in the scene.
        /// </summary>
        private Camera[] cameras;
        public Camera main_camera;


        /// <summary>
        /// Backing field for the instance property. OnEnable overwrites it with whichever
        /// Player-type character was enabled last.
        /// </summary>
        protected static TopDown_custom_myCharacter _instance;


        public TopDown_custom_dash dash_script;
        public Addon_manager addon_manager_script;
        public Damage_ui_manager damage_ui_manager_script;

        /// <summary>
        /// Static and shared: Set_character replaces it with a new stat block for the saved avatar.
        /// Every stat helper and Reapply_stat_co reads from it, so it must exist before those run.
        /// </summary>
        public static Character_stats_base character_status_base;

        /// <summary>
        /// A new container is created on each OnEnable of the player, so modifiers held in an
        /// earlier container are not carried over.
        /// </summary>
        public Movement_modifier_container movement_modifier_container;

        /// <summary>
        /// Each delegate field is a multicast hook. OnMMEvent invokes a hook only when it is
        /// non-null, so a hook with no subscribers is skipped without error. Handlers that take a
        /// player receive this character.
        /// </summary>
        public delegate void delegate_poisonDartShoot();
        public delegate_poisonDartShoot Delegate_poisonDartShoot;

        public delegate void delegate_poisonMushroomInstall();
        public delegate_poisonMushroomInstall Delegate_poisonMushroomInstall;

        public delegate void delegate_Icicle_start();
        public delegate_Icicle_start Delegate_icicle_start;

        public delegate void delegate_drain_hp();
        public delegate_drain_hp Delegate_drain_hp;

        public delegate void delegate_get_item(TopDown_custom_myCharacter player);
        public delegate_get_item Delegate_Get_item;

        public delegate void delegate_Break_obstacle(TopDown_custom_myCharacter player);
        public delegate_Break_obstacle Delegate_Break_Obstacle;

        public delegate void delegate_Special_attack_hitted(TopDown_custom_myCharacter player);
        public delegate_Special_attack_hitted Delegate_special_attack_hitted;

        public delegate void delegate_call_attack_hitted(TopDown_custom_myCharacter player);
        public delegate_call_attack_hitted Delegate_call_attack_hitted;

        public delegate void delegate_normal_attack_hitted(TopDown_custom_myCharacter player);
        public delegate_normal_attack_hitted Delegate_normal_attack_hitted;

        public delegate void delegate_mainWeapon_normalAttackHitted(TopDown_custom_myCharacter player);
        public delegate_mainWeapon_normalAttackHitted Delegate_normal_mainAttackHitted;


        public delegate void delegate_attack_start(TopDown_custom_myCharacter player);
        public delegate_attack_start Delegate_attack_start;

        public delegate void delegate_attack_end(TopDown_custom_myCharacter player);
        public delegate_attack_end Delegate_attack_end;

        public delegate void delegate_reload_start(TopDown_custom_myCharacter player);
        /// <summary>
        /// Both hooks run on Reload_start, upgrade hook first. The upgrade hook is skipped while
        /// is_only_normal_reload is set.
        /// </summary>
        public delegate_reload_start Upgrade_delegate_reload_start;
        public delegate_reload_start Normal_delegate_reload_start;

        public delegate void delegate_reload_for_reset(TopDown_custom_myCharacter player);
        public delegate_reload_for_reset Delegate_reload_for_reset;

        public delegate void delegate_reload_end(TopDown_custom_myCharacter player);
        public delegate_reload_end Delegate_reload_end;

        public delegate void delegate_attack_critical(TopDown_custom_myCharacter player);
        public delegate_attack_critical Delegate_attack_critical;
        public bool weapon_on;
        public TopDown_custom_weapon myCurrentCustomMainWeapon;
        public MMProgressBar ammo_progressbar;
        public WeaponAim myCurrentCustomMainWeaponAimScript;
        /// <summary>
        /// Base movement multiplier of the main weapon. Reapply_stat_co scales it by the
        /// attacking-move-speed bonus and never writes it back, so repeated recomputes do not
        /// compound.
        /// </summary>
        public float initialMyMainWeaponMoveSpeedModifier;

        public delegate void delegate_dash_start(TopDown_custom_myCharacter playe);
        public delegate_dash_start Delegate_dash_start;

        public delegate void delegate_dash_end(TopDown_custom_myCharacter player);
        public delegate_dash_end Delegate_dash_end;

        public delegate void delegate_skill(TopDown_custom_myCharacter player);
        public delegate_skill Delegate_skill_start;

        public delegate void delegate_frozen(TopDown_custom_myCharacter player);
        public delegate_frozen Delegate_frozen;

        public delegate void delegate_movement_speed_changed(TopDown_custom_myCharacter player);
        public delegate_movement_speed_changed Delegate_movement_speed_changed;

        public delegate void delegate_dot_damage_kill();
        public delegate_dot_damage_kill Delegate_dot_kill;

        public SpriteRenderer modelRenderer;

        public delegate void delegate_get_reward();
        public delegate_get_reward Delegate_get_reward;

        public delegate void delegate_kill_monster(TopDown_custom_myCharacter player);
        public delegate_kill_monster Delegate_kill_monster;

        public delegate void delegate_gameOver();
        public delegate_gameOver Delegate_gameOver;

        public delegate void delegate_levelComplete();
        public delegate_levelComplete Delegate_levelComplete;

        public delegate void delegate_level_start();
        public delegate_level_start Delegate_level_start;

        public delegate void delegate_level_death();
        public delegate_level_death Delegate_level_death;

        public delegate void delegate_level_stop();
        public delegate_level_stop Delegate_level_end;

        public delegate void delegate_damaged();
        public delegate_damaged Delegate_damaged;

        public delegate void delegate_level_up();
        public delegate_level_up Delegate_level_up;

        public delegate void delegate_boss_start();
        public delegate_boss_start Delegate_boss_start;

        public delegate void delegate_get_coin();
        public delegate_get_coin Delegate_get_coin;

        public List<GameObject> daggersSpawnPos = new List<GameObject>();
        public List<GameObject> wingmansSpawnPos = new List<GameObject>();
        public List<GameObject> SCdaggersSpawnPos = new List<GameObject>();
        public GameObject droneParent;
        public List<GameObject> sideDroneSpawnPos = new List<GameObject>();
        public GameObject sideDroneParent;



        public delegate void delegate_spell_kill();
        public delegate_spell_kill Delegate_spell_kill;

        public delegate void delegate_summon_damage_kill();
        public delegate_spell_kill Delegate_summon_damage_kill;

        /// <summary>
        /// Reapply_stat_co calls Setting_values on each weapon in this list; null entries are
        /// skipped.
        /// </summary>
        public List<TopDown_custom_weapon> myWeapons = new List<TopDown_custom_weapon>();

        /// <summary>
        /// Entries that are active in the hierarchy are switched off and on again on each
        /// recompute, so their disable and enable logic runs once more with the new stats. Inactive
        /// entries stay untouched.
        /// </summary>
        public List<GameObject> needReSpawnObjects = new List<GameObject>();

        [Header("Addon Property")]
        public bool double_dice;

        public GameObject Chain_lightning_attacker;
        public GameObject thunder_bolt_attacker;
        public GameObject static_attacker;
        public GameObject poisonExplosion_attacker;

        public MMSimpleObjectPooler charging_bullet;

        public LightningBolt2D elementalLaser;
        public LightningBolt2D fireLaser;
        public LightningBolt2D iceLaser;
        public GameObject chargingOrb;
        public GameObject maxChargingGlow;
        public MMSimpleObjectPooler gunHitParticlePooler;
        public MMSimpleObjectPooler fireHitParticlePooler;
        public MMSimpleObjectPooler whirlwindHiParticlePooler;
        public Transform characterFootTransform;

        /// <summary>
        /// When true, Reload_start fires only the normal reload hook.
        /// </summary>
        public bool is_only_normal_reload;
        /// <summary>
        /// Per-session hit counters. OnMMEvent raises them for physical, elemental and summon hits,
        /// and Save_battle_data_es3 adds them to the saved totals and resets them to zero.
        /// </summary>
        public int physics_count;
        public int elemental_count;
        public int summon_count;


        public GameObject critical_skill_attacker;

        //서브 웨폰
        [Header("서브 웨폰")]
        public PunchProjectileWeapon bouncyWeapon;
        public PunchProjectile currentPunchProjectile;

        public Basic_skill_ability basicSpellAbility;

        public Custom_weapon blade_storm_weapon;
        public Custom_weapon maceStormWeapon;
        public Custom_weapon Lightning_storm_weapon;

        public Weapon_fan fan_weapon;
        public GameObject guardian_tornado;

        public Custom_weapon ice_beam_gun;
        public GameObject burning_attacker;
        public GameObject blueBurning_attacker;
        public GameObject freeze_attacker;
        public GameObject freeze_support_attacker;
        public GameObject poison_attacker;
        public GameObject ruin_attacker;
        public GameObject disaster_attacker;
        public GameObject elec_pause_attacker;
        public GameObject Blind_shot_elec_pause_attacker;

        public Transform battleSpawnPos;
        public Transform battleBarragePos;
        public Transform battleEndPos;

        public string selected_avatar;

        public MMFeedbacks start_penalty_feedback;

        /// <summary>
        /// Subscribed to level completion in Start. A zero spell count saves the no-spell flag,
        /// then the avatar unlock is checked. The unlock requires the avatar's open condition to be
        /// true, the saved locked flag to be true and the name to be absent from the unlocked list.
        /// Because &amp;&amp; stops at the first false test, the saved locked flag is only loaded
        /// once the condition holds. Unlocking clears the flag, shows the notice and adds the name,
        /// so the list check stops a second unlock.
        /// </summary>
        public void Check_skill_count()
        {
            if (skill_shoot_count_for_avatar == 0)
            {
                ES3.Save("Doctor_no_spell", true);

                if (Avatar_condition_data.avatar_open_conditions["Doctor"]() && ES3.Load<bool>("Doctor_locked") == true && !Avatar_condition_data.unlocked_avatar_list.Contains("Doctor"))
                {
                    ES3.Save("Doctor_locked", false);
                    Infinity_mode_game_manager.instance.Open_avatar_unlock_notice("Doctor");
                    Avatar_condition_data.unlocked_avatar_list.Add("Doctor");
                }
            }
        }
        /// <summary>
        /// The player parameter exists only to match the attack-start delegate signature so this
        /// method can be subscribed in Start.
        /// </summary>
        public void Plus_attack_count(TopDown_custom_myCharacter player)
        {
            attack_count_for_avatar++;
        }
        /// <summary>
        /// Runs on level completion after Check_skill_count, because of the order of subscription
        /// in Start. Nothing is saved when at least one attack began.
        /// </summary>
        public void Check_attack_count()
        {
            if (attack_count_for_avatar == 0)
            {
                ES3.Save("No_use_attack", true);
            }
        }


        public void Revive()
        {                
            StartCoroutine(Revive_co());
        }
        /// <summary>
        /// Pauses with no pause menu and shows the revive effect, but only when the game is not
        /// paused already. UnPause at the end runs in either case. Health is refilled 1 point per
        /// frame, so going from 0 to a maximum of 100 takes 100 frames. yield return null still
        /// advances while time is scaled to zero. PlayerReviving stays true for the whole refill.
        /// If health is already full, the loop is skipped and the explosion plays at once.
        /// </summary>
        IEnumerator Revive_co()
        {
            if (!GameManager.Instance.Paused)
            {
                GameManager.Instance.Pause(PauseMethods.NoPauseMenu);
                revive_effect.SetActive(true);
                string reviveNumberText = string.Format("{0}!", "Extra Life");
                Damage_ui_manager.instance.player_discript_number.Spawn(new Vector3(this.gameObject.transform.position.x, this.gameObject.transform.position.y + 3, this.gameObject.transform.position.z), reviveNumberText);
            }
                

            GameManager.Instance.PlayerReviving = true;            

            while (player_health.CurrentHealth < player_health.MaximumHealth)
            {
                player_health.Heal_health(1);
                yield return null;
            }

            GameManager.Instance.PlayerReviving = false;            
            MasterAudio.PlaySoundAndForget("PlayerResurrection");
            
            // The pooled explosion is moved to the player before it is enabled, so it does not
            // appear at its old position for a frame.
            GameObject revive = reviveExplosion_pooler.GetPooledGameObject();
            revive.transform.position = transform.position;
            revive.SetActive(true);
            
            revive_effect.SetActive(false);

            
            GameManager.Instance.UnPause(PauseMethods.NoPauseMenu);
        }

        /// <summary>
        /// Two-stage random pick. First, active enemies within 20 units are gathered, and null
        /// entries are removed from the manager's list along the way. Then random draws are made
        /// from those candidates. A draw within 15 units is returned; a draw outside 15 is dropped
        /// from the candidates. If no draw hits, the method falls back to any active enemy
        /// regardless of distance. It returns null only when the manager has no active enemies.
        /// </summary>
        public GameObject Find_random_nearest_target()
        {
            GameObject current_nearest_enemy = null;

            for (int i = 0; i < Infinity_mode_game_manager.instance.Active_enemies.Count; i++)
            {
                if (Infinity_mode_game_manager.instance.Active_enemies[i]== null)
                {
                    Infinity_mode_game_manager.instance.Active_enemies.Remove(Infinity_mode_game_manager.instance.Active_enemies[i]);
                    continue;
                }
                
                float dist = (Infinity_mode_game_manager.instance.Active_enemies[i].transform.position - this.transform.position).magnitude;

                // Distance is measured from the manager entry's own transform, but the object
                // stored and later returned is its character's GameObject.
                if (dist <= 20f && !current_activate_enemies.Contains(Infinity_mode_game_manager.instance.Active_enemies[i].character.gameObject))
                {
                    current_activate_enemies.Add(Infinity_mode_game_manager.instance.Active_enemies[i].character.gameObject);
                }
            }

            if (current_nearest_enemy == null && current_activate_enemies.Count!=0)
            {
                for (int j=0; j< current_activate_enemies.Count; j++)
                {
                    // Draws can repeat, and the loop ends when j reaches the shrinking count, so
                    // the number of draws is at most the starting candidate count.
                    GameObject each_monster = current_activate_enemies[UnityEngine.Random.Range(0, current_activate_enemies.Count)];

                    if ((each_monster.transform.position - this.transform.position).magnitude <= 15f)
                    {
                        current_nearest_enemy = each_monster;
                        current_activate_enemies.Clear();
                        return current_nearest_enemy;
                    }
                    else
                    {
                        current_activate_enemies.Remove(each_monster);
                    }

                }
            }

            // Reached only when no draw returned, so the shared scratch list is always empty once
            // the method exits.
            current_activate_enemies.Clear();

            if (Infinity_mode_game_manager.instance.Active_enemies.Count > 0)
            {
                current_nearest_enemy = Infinity_mode_game_manager.instance.Active_enemies[UnityEngine.Random.Range(0, Infinity_mode_game_manager.instance.Active_enemies.Count)].character.gameObject;
            }
            return current_nearest_enemy;
        }

        /// <summary>
        /// Random pick inside 22 units with no wide fallback: it returns null when there are no
        /// active enemies or when no random draw passes the second 22-unit check. Missed draws are
        /// not removed, so the same candidate can be drawn more than once.
        /// </summary>
        public GameObject Random_nearest_target_new()
        {
            GameObject current_nearest_enemy = null;

            if (Infinity_mode_game_manager.instance.Active_enemies.Count <= 0)
                return null;

            for (int i = 0; i < Infinity_mode_game_manager.instance.Active_enemies.Count; i++)
            {
                if (Infinity_mode_game_manager.instance.Active_enemies[i] == null)
                {
                    Infinity_mode_game_manager.instance.Active_enemies.Remove(Infinity_mode_game_manager.instance.Active_enemies[i]);
                    continue;
                }

                float dist = (Infinity_mode_game_manager.instance.Active_enemies[i].transform.position - this.transform.position).magnitude;

                if (dist <= 22f && !current_activate_enemies.Contains(Infinity_mode_game_manager.instance.Active_enemies[i].character.gameObject))
                {
                    current_activate_enemies.Add(Infinity_mode_game_manager.instance.Active_enemies[i].character.gameObject);
                }
            }

            if (current_nearest_enemy == null && current_activate_enemies.Count != 0)
            {
                for (int j = 0; j < current_activate_enemies.Count; j++)
                {
                    GameObject each_monster = current_activate_enemies[UnityEngine.Random.Range(0, current_activate_enemies.Count)];

                    // This second check uses the candidate character's transform, while the
                    // gathering pass measured the manager entry's transform.
                    if ((each_monster.transform.position - this.transform.position).magnitude <= 22f)
                    {
                        current_nearest_enemy = each_monster;
                        current_activate_enemies.Clear();
                        return current_nearest_enemy;
                    }
                }

                    current_nearest_enemy = null;
            }
            else
            {
                current_nearest_enemy = null;
            }

            current_activate_enemies.Clear();
            return current_nearest_enemy;
        }

        /// <summary>
        /// Same pattern as Random_nearest_target_new with a 30-unit radius. It uses
        /// current_new_activate_enemies, so calls made while another picker is running do not
        /// disturb each other's candidates.
        /// </summary>
        public GameObject Random_enemy()
        {
            GameObject current_nearest_enemy = null;

            for (int i = 0; i < Infinity_mode_game_manager.instance.Active_enemies.Count; i++)
            {
                if (Infinity_mode_game_manager.instance.Active_enemies[i] == null)
                {
                    Infinity_mode_game_manager.instance.Active_enemies.Remove(Infinity_mode_game_manager.instance.Active_enemies[i]);
                    continue;
                }

                float dist = (Infinity_mode_game_manager.instance.Active_enemies[i].transform.position - this.transform.position).magnitude;

                if (dist <= 30f && !current_new_activate_enemies.Contains(Infinity_mode_game_manager.instance.Active_enemies[i].character.gameObject))
                {
                    current_new_activate_enemies.Add(Infinity_mode_game_manager.instance.Active_enemies[i].character.gameObject);
                }
            }

            if (current_nearest_enemy == null && current_new_activate_enemies.Count != 0)
            {
                for (int j = 0; j < current_new_activate_enemies.Count; j++)
                {
                    GameObject each_monster = current_new_activate_enemies[UnityEngine.Random.Range(0, current_new_activate_enemies.Count)];

                    if ((each_monster.transform.position - this.transform.position).magnitude <= 30f)
                    {
                        current_nearest_enemy = each_monster;
                        current_new_activate_enemies.Clear();
                        return current_nearest_enemy;
                    }
                }

                current_nearest_enemy = null;
            }

            else
            {
                current_nearest_enemy = null;
            }

            current_new_activate_enemies.Clear();
            return current_nearest_enemy;
        }

        /// <summary>
        /// Same two-stage pick as Find_random_nearest_target, but it returns Character components.
        /// Candidates are gathered within 20 units and accepted within 18. A miss is removed, and
        /// with no hit the method falls back to any active enemy's character.
        /// </summary>
        public Character current_random_nearest_target_character()
        {
            Character current_nearest_enemey = null;

            for (int i = 0; i < Infinity_mode_game_manager.instance.Active_enemies.Count; i++)
            {
                if (Infinity_mode_game_manager.instance.Active_enemies[i] == null)
                {
                    Infinity_mode_game_manager.instance.Active_enemies.Remove(Infinity_mode_game_manager.instance.Active_enemies[i]);
                    continue;
                }

                float dist = (Infinity_mode_game_manager.instance.Active_enemies[i].transform.position - this.transform.position).magnitude;

                if (dist <= 20f && !current_activate_chracters.Contains(Infinity_mode_game_manager.instance.Active_enemies[i].character as Character))
                {
                    current_activate_chracters.Add(Infinity_mode_game_manager.instance.Active_enemies[i].character as Character);
                }
            }

            if (current_nearest_enemey == null && current_activate_chracters.Count != 0)
            {
                for (int j = 0; j < current_activate_chracters.Count; j++)
                {
                    Character each_character = current_activate_chracters[UnityEngine.Random.Range(0, current_activate_chracters.Count)];

                    if ((each_character.transform.position - this.transform.position).magnitude <= 18f)
                    {
                        current_nearest_enemey = each_character;
                        current_activate_chracters.Clear();
                        return current_nearest_enemey;
                    }
                    else
                    {
                        current_activate_chracters.Remove(each_character);
                    }

                }
            }

            current_activate_chracters.Clear();

            if (Infinity_mode_game_manager.instance.Active_enemies.Count > 0)
            {
                current_nearest_enemey = Infinity_mode_game_manager.instance.Active_enemies[UnityEngine.Random.Range(0, Infinity_mode_game_manager.instance.Active_enemies.Count)].character;
            }
            return current_nearest_enemey;
        }

        /// <summary>
        /// Picks the nearest entry from the hit list. Each pass builds a distance list from the
        /// entries, finds the smallest distance and looks up the entry at that same index. An
        /// active winner clears the hit list and the script list, which ends the while loop. An
        /// inactive winner is removed and the pass repeats. If no entry is left, it returns null.
        /// With an empty list on entry, it returns origin_hitted_target, so a second call right
        /// after a successful pick returns that fallback.
        /// </summary>
        public GameObject current_hitted_nearest_target()
        {


            GameObject current_nearest_enemy = null;
            List<float> current_distances = new List<float>();

            if (current_hitted_targets.Count > 0)
            {
                while (current_hitted_targets.Count > 0)
                {
                    int index;
                    for (index = 0; index < current_hitted_targets.Count; index++)
                    {
                        if (current_hitted_targets[index] != null)
                        {
                            current_distances.Add(Vector3.Magnitude(this.transform.position - current_hitted_targets[index].transform.position));
                        }
                        else
                        {
                            current_hitted_targets.Remove(current_hitted_targets[index]);
                        }

                    }

                    if (current_hitted_targets.Count > 0 && current_distances.Count > 0)
                    {
                        // For example, with distances [6, 2, 9] the smallest is 2 at index 1, so
                        // current_hitted_targets[1] is the candidate.
                        var nearest = current_hitted_targets[current_distances.IndexOf(current_distances.Min())];
                        if (nearest.activeInHierarchy)
                        {
                            current_nearest_enemy = nearest;
                            current_hitted_targets_custom_character_script.Clear();
                            current_hitted_targets.Clear();
                            current_distances.Clear();
                        }
                        else
                        {
                            current_hitted_targets.Remove(nearest);
                            current_distances.Clear();
                        }
                    }
                    else
                    {
                        break;
                    }

                }

                return current_nearest_enemy;
            }

            current_nearest_enemy = origin_hitted_target;

            return current_nearest_enemy;
        }

        /// <summary>
        /// Skipped entirely in the lobby, apart from the base update. Each soul-code toggle below
        /// holds at most one stat modifier: it is added when its condition starts to hold and the
        /// stored reference is null, and it is removed and the reference nulled when the condition
        /// ends. Clearing the reference is what lets the modifier be added again later.
        /// </summary>
        protected override void Update()
        {
            base.Update();

            if (Lobby_manager.instance != null)
                return;

            if (SoulCodeManager.Instance.is_support_4_sc_fortress)
            {
                // Fortress condition: both movement inputs are exactly zero, so the summon bonus
                // applies only while the player stands still.
                if (character_movement_script._horizontalMovement == 0 && character_movement_script._verticalMovement == 0)
                {
                    if (SoulCodeManager.Instance.sc_fortress_summon_damage_modifier == null)
                    {
                        SoulCodeManager.Instance.sc_fortress_summon_damage_modifier = CombatFomulas.Call_attack_bonus_modifier(SoulCodeManager.Instance.sc_fortress_summon_damage_percentage);
                    }

                }
                else
                {
                    if (SoulCodeManager.Instance.sc_fortress_summon_damage_modifier != null)
                    {
                        CombatFomulas.Remove_Call_attack_bonus_modifier(SoulCodeManager.Instance.sc_fortress_summon_damage_modifier);
                        SoulCodeManager.Instance.sc_fortress_summon_damage_modifier = null;
                    }
                }
            }

            if (SoulCodeManager.Instance.is_support_7_sc_deathTouch)
            {
                // Death-touch condition: current health at or below 10 points. For example, 10 HP
                // qualifies and 11 does not.
                if (player_health.CurrentHealth <= 10)
                {

                    if (SoulCodeManager.Instance.sc_deathTouch_total_damage_modifier == null)
                    {
                        SoulCodeManager.Instance.sc_deathTouch_total_damage_modifier = CombatFomulas.Total_damage_bonus_modifier(SoulCodeManager.Instance.sc_deathTouch_total_damage_percentage);
                    }
                }
                else
                {
                    if (SoulCodeManager.Instance.sc_deathTouch_total_damage_modifier != null)
                    {
                        CombatFomulas.Remove_Total_damage_bonus_modifier(SoulCodeManager.Instance.sc_deathTouch_total_damage_modifier);
                        SoulCodeManager.Instance.sc_deathTouch_total_damage_modifier = null;
                    }
                }
            }

            if (SoulCodeManager.Instance.is_support_8_sc_protection_touch)
            {
                // Protection-touch condition: health exactly full. Any damage removes the bonus
                // until health is full again.
                if (player_health.CurrentHealth == player_health.MaximumHealth)
                {
                    if (SoulCodeManager.Instance.sc_protectionTouch_total_damage_modifier == null)
                    {
                        SoulCodeManager.Instance.sc_protectionTouch_total_damage_modifier = CombatFomulas.Total_damage_bonus_modifier(SoulCodeManager.Instance.sc_protectionTouch_total_damage_percentage);
                    }
                }
                else
                {
                    if (SoulCodeManager.Instance.sc_protectionTouch_total_damage_modifier != null)
                    {
                        CombatFomulas.Remove_Total_damage_bonus_modifier(SoulCodeManager.Instance.sc_protectionTouch_total_damage_modifier);
                        SoulCodeManager.Instance.sc_protectionTouch_total_damage_modifier = null;
                    }
                }
            }

            // If the player is not frozen but the model's animator speed is still 0 or less, speed
            // is put back to 1. The model is looked up every frame through the static instance and
            // a child named "KoalaModel".
            if (ConditionState.CurrentState != CharacterStates.CharacterConditions.Frozen)
            {
                Animator frozen_animator = instance.transform.Find("KoalaModel").GetComponent<Animator>();
                if (frozen_animator != null && frozen_animator.speed <= 0)
                {
                    frozen_animator.speed = 1;
                }
            }


        }

        /// <summary>
        /// Goes through the hit list in order and takes the first non-null entry that is active in
        /// the hierarchy. Taking it clears the hit list and the script list, which ends both loops.
        /// Inactive and null entries are removed as they are met. It returns null if every entry
        /// was dropped, and origin_hitted_target if the list was empty on entry.
        /// </summary>
        public GameObject current_hitted_random_target()
        {
            GameObject current_random_enemy = null;

            if (current_hitted_targets.Count > 0)
            {
                while (current_hitted_targets.Count > 0)
                {
                    int index;
                    for (index = 0; index < current_hitted_targets.Count; index++)
                    {
                        if (current_hitted_targets[index] != null)
                        {
                            GameObject random_enemy = current_hitted_targets[index];
                            if (random_enemy.activeInHierarchy)
                            {
                                current_random_enemy = random_enemy;
                                current_hitted_targets_custom_character_script.Clear();
                                current_hitted_targets.Clear();
                                continue;
                            }
                            else
                            {
                                current_hitted_targets.Remove(random_enemy);
                                continue;
                            }
                        }
                        else
                        {
                            current_hitted_targets.Remove(current_hitted_targets[index]);
                        }


                    }

                }

                return current_random_enemy;
            }

            current_random_enemy = origin_hitted_target;

            return current_random_enemy;
        }

        /// <summary>
        /// Takes random draws from the model list. An active draw is returned, and the model list
        /// and the script list are cleared. An inactive draw is removed and another draw follows.
        /// current_hitted_targets is not cleared here. An empty list on entry returns
        /// origin_hitted_model.
        /// </summary>
        public GameObject current_hitted_random_targets_model()
        {
            GameObject current_random_enemy = null;

            if (current_hitted_target_models.Count > 0)
            {
                while (current_hitted_target_models.Count > 0)
                {
                    GameObject random_enemy = current_hitted_target_models[UnityEngine.Random.Range(0, current_hitted_target_models.Count)];
                    if (random_enemy.activeInHierarchy)
                    {
                        current_random_enemy = random_enemy;
                        current_hitted_targets_custom_character_script.Clear();
                        current_hitted_target_models.Clear();
                        continue;
                    }
                    else
                    {
                        current_hitted_target_models.Remove(random_enemy);
                        continue;
                    }

                }


                return current_random_enemy;
            }

            current_random_enemy = origin_hitted_model;

            return current_random_enemy;
        }


        /// <summary>
        /// The three entry points share one coroutine body but keep separate handles, so a call to
        /// one does not stop the others.
        /// </summary>
        public void SpinAttackingAnimationOn(float duration)
        {
            if (whirlwindAnimationWhileAttacking != null)
            {
                StopCoroutine(whirlwindAnimationWhileAttacking);
            }
            whirlwindAnimationWhileAttacking = StartCoroutine(StartSpinAnimationWhileAttacking(duration));
        }
        public void SpinAttackingAnimationOn_(float duration)
        {
            if (whirlwindAnimationWhileAttacking_ != null)
            {
                StopCoroutine(whirlwindAnimationWhileAttacking_);
            }
            whirlwindAnimationWhileAttacking_ = StartCoroutine(StartSpinAnimationWhileAttacking(duration));
        }
        public void SpinAttackingAnimationOn_2(float duration)
        {
            if (whirlwindAnimationWhileAttacking_2 != null)
            {
                StopCoroutine(whirlwindAnimationWhileAttacking_2);
            }
            whirlwindAnimationWhileAttacking_2 = StartCoroutine(StartSpinAnimationWhileAttacking(duration));
        }
        /// <summary>
        /// Hides the main weapon model and turns off Orientation2D so the body does not flip while
        /// spinning. It sets the "Storming" animator flag for the duration in scaled seconds, then
        /// restores all three. If the coroutine is stopped during the wait, the restore step never
        /// runs; the restart that stopped it sets the same state again.
        /// </summary>
        private IEnumerator StartSpinAnimationWhileAttacking(float duration)
        {
            if (player_weapon_type == Player_weapon_type.Whirlwind)
            {
                yield break;
            }

            if (myCurrentCustomMainWeapon.model)
            {
                myCurrentCustomMainWeapon.model.SetActive(false);
            }
            this.Orientation2D.enabled = false;
            _animator.SetBool("Storming", true);


            yield return new WaitForSeconds(duration);

            Orientation2D.enabled = true;
            _animator.SetBool("Storming", false);

            if (myCurrentCustomMainWeapon.model)
            {
                myCurrentCustomMainWeapon.model.SetActive(true);
            }
        }

        /// <summary>
        /// Same pattern as SpinAttackingAnimationOn, with its own handle for reload spins.
        /// </summary>
        public void SpinReloadAnimationOn(float duration)
        {
            if (whirlwindAnimationCoroutine != null)
            {
                StopCoroutine(whirlwindAnimationCoroutine);
            }
            whirlwindAnimationCoroutine = StartCoroutine(StartSpinAnimationWhileReload(duration));
        }
        private IEnumerator StartSpinAnimationWhileReload(float duration)
        {
            if (player_weapon_type == Player_weapon_type.Whirlwind)
            {
                yield break;
            }

            if (myCurrentCustomMainWeapon.model)
            {
                myCurrentCustomMainWeapon.model.SetActive(false);
            }
            this.Orientation2D.enabled = false;
            _animator.SetBool("Storming", true);

            yield return new WaitForSeconds(duration);

            Orientation2D.enabled = true;
            _animator.SetBool("Storming", false);

            if (myCurrentCustomMainWeapon.model)
            {
                myCurrentCustomMainWeapon.model.SetActive(true);
            }
        }



        /// <summary>
        /// Runs at the end of Reapply_stat_co, after health has been settled. Shield duration is
        /// the initial time times the duration bonus, so 2 seconds with a bonus of 1.5 gives 3. The
        /// method then restarts active respawn objects, makes every weapon, addon and equipped
        /// skill reread its values, and sets coin drop chance to the initial chance plus the bonus,
        /// for example 0.1 + 0.05 = 0.15.
        /// </summary>
        void ReApply_myWeapons_values()
        {
            player_health.shield_duration_time = player_health.initial_shield_duration_time * character_status_base.duration_bonus.Value;

            for (int i = 0; i < needReSpawnObjects.Count; i++)
            {
                if (needReSpawnObjects[i].activeInHierarchy)
                {
                    needReSpawnObjects[i].SetActive(false);
                    needReSpawnObjects[i].SetActive(true);
                }
            }

            for (int j = 0; j < myWeapons.Count; j++)
            {
                if (myWeapons[j] != null)
                {
                    myWeapons[j].Setting_values();
                }
            }

            Addon_manager.instance.Activate_addons_reset_value();
            if (Addon_manager.instance.current_equipped_skill_ability != null)
            {
                Addon_manager.instance.current_equipped_skill_ability.Setting_values();
            }

            if (Damage_meter_manager.instance)
            {
                Damage_meter_manager.instance.drop_coin_chance = Damage_meter_manager.instance.initial_drop_coin_chance + character_status_base.coinGet_chance_bonus.Value;
            }
        }

        /// <summary>
        /// Subscribed to the reward hook in Start. Dodge chance is updated at once; everything else
        /// waits one frame inside Reapply_stat_co.
        /// </summary>
        public void ReApply_stats()
        {
            dodgeChanceValue = initial_dodge_chance + character_status_base.dodge_percentage_bonus.Value;
            StartCoroutine(Reapply_stat_co());
        }

        /// <summary>
        /// The first yield delays the recompute by one frame.
        /// </summary>
        protected IEnumerator Reapply_stat_co()
        {
            yield return null;
            if (_health == null)
            {
                _health = player_health;
            }

            // Maximum health is the base plus the bonus, rounded. For example, 100 + 20.4 gives
            // 120.
            _health.MaximumHealth = Mathf.RoundToInt(character_status_base.health_point.Value + character_status_base.health_point_bonus.Value);

            // Current health moves by the same amount as the maximum. With a previous maximum of
            // 100, a new one of 120 and current 80, current becomes 100. Going from 120 down to
            // 100 with current 110 gives 90.
            if (_health.MaximumHealth != before_max_hp)
            {
                int increaseValue = _health.MaximumHealth - before_max_hp;

                _health.SetHealth(_health.CurrentHealth + increaseValue);
            }

            // Health is topped up to the new maximum when it would meet or pass it, and also
            // whenever the infinity-mode manager is absent.
            if (_health.CurrentHealth >= _health.MaximumHealth || Infinity_mode_game_manager.instance == null)
            {
                _health.ResetHealthToMaxHealth();
            }

            // The two floors keep both maximum and current health at 1 or more, so a recompute
            // never leaves the player at zero.
            if (_health.MaximumHealth <= 0)
            {
                _health.MaximumHealth = 1;
            }

            if (_health.CurrentHealth <= 0)
            {
                _health.CurrentHealth = 1;
            }

            if (is_skul)
            {
                _health.CurrentHealth = 1;
                _health.MaximumHealth = 1;
            }

            if (currentPunchProjectile != null)
            {
                currentPunchProjectile.SettingValues();
            }

            this.ReApply_myWeapons_values();
            

            if (character_movement_script == null)
            {
                character_movement_script = this.GetComponent<CharacterMovement>();
            }
            // Speed is the base times the bonus multiplier. For example, 5 × 1.2 gives 6.
            character_movement_script.MovementSpeed = character_status_base.movement_speed.Value * character_status_base.movement_speed_bonus.Value;
            if (myCurrentCustomMainWeapon)
            {
                if (player_weapon_type == Player_weapon_type.Whirlwind)
                {
                    myCurrentCustomMainWeapon.MovementMultiplier = initialMyMainWeaponMoveSpeedModifier * character_status_base.moveSpeedWhileAttackingBonus.Value * character_status_base.whirlwind_moveSpeed_while_attacking_bonus.Value;                                        
                }
                else
                {
                    myCurrentCustomMainWeapon.MovementMultiplier = initialMyMainWeaponMoveSpeedModifier * character_status_base.moveSpeedWhileAttackingBonus.Value;
                }
            }
            

            if (dash_script)
            {
                dash_script.Set_dash_status(instance);
            }


            // Stored only after the difference has been applied, so the next recompute passes on
            // only the new change and does not count this one twice.
            before_max_hp = _health.MaximumHealth;

            if (SoulCodeManager.Instance)
            {
                SoulCodeManager.Instance.Setting_soulCode_values();
            }
            if (Avatar_ability_manager.instance)
            {
                Avatar_ability_manager.instance.AvartarAbility_settingValues();
            }
        }



        /// <summary>
        /// Returns the cached player, or looks up the first instance of this type in the scene when
        /// the cache is null.
        /// </summary>
        public static TopDown_custom_myCharacter instance
        {
            get
            {
                if (_instance == null)
                    _instance = FindObjectOfType<TopDown_custom_myCharacter>();

                return _instance;
            }
        }

        /// <summary>
        /// Rolls the chance through CombatFomulas. On success the damage is taken straight off
        /// CurrentHealth, and Kill is called once health reaches 0 or less. The roll is skipped
        /// when current health is already negative.
        /// </summary>
        public void Self_damage_by_percentage(float percentage, int damage)
        {

            if (CombatFomulas.Get_bool_by_random_value(percentage) && _health.CurrentHealth >= 0)
            {
                _health.CurrentHealth -= damage;

                if (_health.CurrentHealth <= 0)
                {
                    _health.Kill();
                }
            }
        }
        

        /// <summary>
        /// Maps each roguelike event type to its hook. Hit events also raise the matching counter:
        /// normal and main-weapon hits count as physical, elemental hits as elemental and call hits
        /// as summon. The counters rise even when no handler is subscribed. Event types with no
        /// case here are ignored.
        /// </summary>
        public void OnMMEvent(Roguelike_character_event roguelike_event)
        {
            switch (roguelike_event.EventType)
            {
                case Roguelike_character_event_type.Summon_kill:
                    if (Delegate_summon_damage_kill != null)
                    {
                        Delegate_summon_damage_kill();
                    }
                    break;
                case Roguelike_character_event_type.Dot_kill:
                    if (Delegate_dot_kill != null)
                    {
                        Delegate_dot_kill();
                    }
                    break;
                case Roguelike_character_event_type.Spell_kill:
                    if (Delegate_spell_kill != null)
                    {
                        Delegate_spell_kill();
                    }
                    break;
                case Roguelike_character_event_type.Get_coin:
                    if (Delegate_get_coin != null)
                    {
                        Delegate_get_coin();
                    }
                    break;
                case Roguelike_character_event_type.Frozen:
                    if (Delegate_frozen != null)
                    {
                        Delegate_frozen(this);
                    }
                    break;
                case Roguelike_character_event_type.Drain:
                    if (Delegate_drain_hp != null)
                    {
                        Delegate_drain_hp();
                    }
                    break;
                case Roguelike_character_event_type.PoisonDartShoot:
                    if (Delegate_poisonDartShoot != null)
                    {
                        Delegate_poisonDartShoot();
                    }
                    break;
                case Roguelike_character_event_type.PoisonMushroomInstall:
                    if (Delegate_poisonMushroomInstall != null)
                    {
                        Delegate_poisonMushroomInstall();
                    }
                    break;
                case Roguelike_character_event_type.Icicle_attack_start:
                    if (Delegate_icicle_start != null)
                    {
                        Delegate_icicle_start();
                    }
                    break;
                case Roguelike_character_event_type.Get_field_item:
                    if (Delegate_Get_item != null)
                    {
                        Delegate_Get_item(this);
                    }
                    break;
                case Roguelike_character_event_type.Break_obstacle:
                    if (Delegate_Break_Obstacle != null)
                    {
                        Delegate_Break_Obstacle(this);
                    }
                    break;
                case Roguelike_character_event_type.Attack_start:
                    if (Delegate_attack_start != null)
                    {
                        Delegate_attack_start(this);
                    }
                    break;
                case Roguelike_character_event_type.Normal_Attack_hitted:
                    if (Delegate_normal_attack_hitted != null)
                    {
                        Delegate_normal_attack_hitted(this);
                    }
                    physics_count++;
                    break;

                case Roguelike_character_event_type.Normal_MainAttack_hitted:
                    if (Delegate_normal_mainAttackHitted != null)
                    {
                        Delegate_normal_mainAttackHitted(this);
                    }
                    physics_count++;
                    break;

                case Roguelike_character_event_type.Elemental_attack_hitted:
                    if (Delegate_special_attack_hitted != null)
                    {
                        Delegate_special_attack_hitted(this);
                    }
                    elemental_count++;
                    break;
                case Roguelike_character_event_type.Call_attack_hitted:
                    if (Delegate_call_attack_hitted != null)
                    {
                        Delegate_call_attack_hitted(this);
                    }
                    summon_count++;
                    break;
                case Roguelike_character_event_type.Attack_crticial:
                    if (Delegate_attack_critical != null)
                    {
                        Delegate_attack_critical(this);
                    }
                    break;
                case Roguelike_character_event_type.Attack_end:
                    if (Delegate_attack_end != null)
                    {
                        Delegate_attack_end(this);
                    }
                    break;
                case Roguelike_character_event_type.Reload_start:
                    if (Upgrade_delegate_reload_start != null && !is_only_normal_reload)
                    {
                        Upgrade_delegate_reload_start(this);
                    }
                    if (Normal_delegate_reload_start != null)
                    {
                        Normal_delegate_reload_start(this);
                    }
                    break;
                case Roguelike_character_event_type.Reload_for_reset:
                    if (Delegate_reload_for_reset != null)
                    {
                        Delegate_reload_for_reset(this);
                    }
                    break;
                case Roguelike_character_event_type.Reload_end:
                    if (Delegate_reload_end != null)
                    {
                        Delegate_reload_end(this);
                    }
                    break;
                case Roguelike_character_event_type.Dash_start:
                    if (Delegate_dash_start != null)
                    {
                        Delegate_dash_start(this);
                    }
                    break;
                case Roguelike_character_event_type.Dash_end:
                    if (Delegate_dash_end != null)
                    {
                        Delegate_dash_end(this);
                    }
                    break;
                case Roguelike_character_event_type.Get_reward:
                    if (Delegate_get_reward != null)
                    {
                        Delegate_get_reward();
                    }
                    break;
                case Roguelike_character_event_type.Skill_start:
                    if (Delegate_skill_start != null)
                    {
                        Delegate_skill_start(this);
                    }
                    break;
                case Roguelike_character_event_type.Movement_speed_changed:
                    if (Delegate_movement_speed_changed != null)
                    {
                        Delegate_movement_speed_changed(this);
                    }
                    break;
                case Roguelike_character_event_type.Kill_monster:
                    if (Delegate_kill_monster != null)
                    {
                        Delegate_kill_monster(this);
                    }
                    break;
                case Roguelike_character_event_type.Damaged:
                    if (Delegate_damaged != null)
                    {
                        Delegate_damaged();
                    }
                    break;
                case Roguelike_character_event_type.Level_up:
                    if (Delegate_level_up != null)
                    {
                        Delegate_level_up();
                    }
                    break;
                case Roguelike_character_event_type.Death:
                    if (Delegate_level_death != null)
                    {
                        Delegate_level_death();
                    }
                    break;
                case Roguelike_character_event_type.Boss_start:
                    if (Delegate_boss_start != null)
                    {
                        Delegate_boss_start();
                    }
                    break;
            }
        }

        /// <summary>
        /// Passes engine level-start, level-complete, game-over and level-end events on to their
        /// hooks; other engine events are ignored.
        /// </summary>
        public void OnMMEvent(TopDownEngineEvent TopDown_event)
        {
            switch (TopDown_event.EventType)
            {
                case TopDownEngineEventTypes.LevelStart:
                    if (Delegate_level_start != null)
                    {
                        Delegate_level_start();
                    }
                    break;
                case TopDownEngineEventTypes.LevelComplete:
                    if (Delegate_levelComplete != null)
                    {
                        Delegate_levelComplete();
                    }
                    break;
                case TopDownEngineEventTypes.GameOver:
                    if (Delegate_gameOver != null)
                    {
                        Delegate_gameOver();
                    }
                    break;
                case TopDownEngineEventTypes.LevelEnd:
                    if (Delegate_level_end != null)
                    {
                        Delegate_level_end();
                    }
                    break;
            }
        }

        /// <summary>
        /// Present so the damage-taken listener can be registered; damage-taken events cause no
        /// action here.
        /// </summary>
        public void OnMMEvent(MoreMountains.TopDownEngine.MMDamageTakenEvent damageTaken_event)
        {
        }

        /// <summary>
        /// Subscribed to the level-up hook in Start. It heals 10 points after a 0.1-second wait.
        /// </summary>
        public void Heal_levelUp()
        {
            StartCoroutine(LevelUp_HealHealth());
        }

        IEnumerator LevelUp_HealHealth()
        {
            yield return levelUpHealTerm;
            player_health.Heal_health(10);
        }

        /// <summary>
        /// Loads the saved avatar name and builds the shared stat block from that avatar's table
        /// entry, adding bonus stats. Dash duration, distance and cooldown are copied from the
        /// block. The Nerd avatar also switches on the second gem counter and makes its image and
        /// frame opaque white.
        /// </summary>
        public void Set_character()
        {
            selected_avatar = ES3.Load<string>("Selected_avatar");
            character_status_base = new Character_stats_base(C_Character_stat_DT.GetEntity(selected_avatar));
            character_status_base.Set_bonus_stat();

            dash_script = this.GetComponent<TopDown_custom_dash>();
            dash_script.DashDuration = character_status_base.dash_speed.Value;
            dash_script.DashDistance = character_status_base.dash_distance.Value;
            dash_script.Cooldown.RefillDuration = character_status_base.dash_coolDown.Value;
            player_health = this.GetComponent<TopDown_custom_health>();

            if (selected_avatar == "Nerd")
            {
                Addon_manager.instance.gemCounters[1].gem_on = true;
                Addon_manager.instance.gemCounters[1].GetComponent<Image>().color = new Color(1, 1, 1, 1);
                Addon_manager.instance.gemCounters[1].frameUI.color = new Color(1, 1, 1, 1);
            }

        }

        /// <summary>
        /// base.Awake runs first so inherited setup is done before the stat block and health
        /// reference are created. The model renderer comes from the child named "KoalaModel".
        /// </summary>
        protected override void Awake()
        {
          
            base.Awake();            
            Set_character();
            Addon_manager.instance.SetAddonsWeight();
            modelRenderer = transform.Find("KoalaModel").GetComponent<SpriteRenderer>();
        }


        /// <summary>
        /// Start runs once per object, so these subscriptions are made once even if the object is
        /// re-enabled. player_health was set in Awake, so the Dodge_count subscriptions bind to the
        /// right component. Subscription order sets call order on level completion: skill check,
        /// attack check, then Dodge_count.
        /// </summary>
        void Start()
        {
            Delegate_get_reward += ReApply_stats;
            Delegate_levelComplete += Check_skill_count;
            Delegate_levelComplete += Check_attack_count;
            Delegate_attack_start += Plus_attack_count;
            Delegate_level_up += Heal_levelUp;
            Delegate_levelComplete += player_health.Dodge_count;
            Delegate_gameOver += player_health.Dodge_count;

            StartCoroutine(Set_stats_after_term());
        }

        /// <summary>
        /// Waits 1.5 scaled seconds so other startup code has time to run first. Addon weights are
        /// set again at the end; that step is skipped on the lobby scene only when the start
        /// penalty is on, because of the early exit.
        /// </summary>
        IEnumerator Set_stats_after_term()
        {
            yield return new WaitForSeconds(1.5f);

            if(isStartPenaltyOn)
            {
                if (SceneManager.GetActiveScene().name == "Lobby_scene")
                {
                    yield break;
                }

                start_penalty_feedback?.PlayFeedbacks();
                if (is_skul)
                {
                    _health.CurrentHealth = 1;
                    _health.MaximumHealth = 1;
                }

                player_health.UpdateHealthBar(true);
            }

            Addon_manager.instance.SetAddonsWeight();
        }

        /// <summary>
        /// Activates and initialises the bouncy weapon, binds it to this character's weapon handler
        /// and fires it once. The arena's bounce wall is enabled if the manager has one.
        /// </summary>
        public void ShootBouncyPunchProjectile()
        {
            bouncyWeapon.gameObject.SetActive(true);
            bouncyWeapon.Initialization();
            bouncyWeapon.SetOwner(this, this.character_handle_weapon_script);
            bouncyWeapon.WeaponUse();

            if (Infinity_mode_game_manager.instance.bouncyWall != null)
            {
                Infinity_mode_game_manager.instance.bouncyWall.SetActive(true);
            }
        }


        /// <summary>
        /// Revive state is cleared on every enable. Only a Player-type character becomes the static
        /// instance and listens to roguelike events. It also finds its managers if they are not
        /// already set, gets a new movement-modifier container and looks up the main camera.
        /// </summary>
        protected override void OnEnable()
        {
            base.OnEnable();

            GameManager.Instance.PlayerReviving = false;

            this.EventStartListening<TopDownEngineEvent>();
            this.EventStartListening<MoreMountains.TopDownEngine.MMDamageTakenEvent>();
            
            if (CharacterType == CharacterTypes.Player)
            {
                _instance = this;
                this.EventStartListening<Roguelike_character_event>();

                if (addon_manager_script == null)
                {
                    addon_manager_script = FindObjectOfType<Addon_manager>();
                }

                if (damage_ui_manager_script == null)
                {
                    damage_ui_manager_script = FindObjectOfType<Damage_ui_manager>();
                }

                movement_modifier_container = new Movement_modifier_container();
                Get_main_camera();
            }
        }
        /// <summary>
        /// When several cameras carry the MainCamera tag, the last one in the array wins. With
        /// none, main_camera keeps its earlier value.
        /// </summary>
        public void Get_main_camera()
        {
            cameras = Camera.FindObjectsOfType<Camera>();
            for (int i = 0; i < cameras.Length; i++)
            {
                if(cameras[i].gameObject.CompareTag("MainCamera"))
                {
                    main_camera = cameras[i];
                }
            }

        }

        /// <summary>
        /// Battle data is saved on every disable, whatever the character type. Listening to
        /// roguelike events stops only for Player-type characters.
        /// </summary>
        protected override void OnDisable()
        {
            base.OnDisable();
            if (CharacterType == CharacterTypes.Player)
            {
                this.EventStopListening<Roguelike_character_event>();
            }

            Save_battle_data_es3();

            this.EventStopListening<TopDownEngineEvent>();
            this.EventStopListening<MoreMountains.TopDownEngine.MMDamageTakenEvent>();
        }

        /// <summary>
        /// A counter is added to its saved total only when that key already exists. All three
        /// counters are reset afterwards in every case, so counts for a missing key are not stored.
        /// For example, a saved total of 40 plus 7 physical hits becomes 47.
        /// </summary>
        public void Save_battle_data_es3()
        {
            if (ES3.KeyExists("PhysicalAttack_hitNum"))
            {
                ES3.Save("PhysicalAttack_hitNum", ES3.Load<int>("PhysicalAttack_hitNum") + physics_count);                
            }
            if (ES3.KeyExists("ElementalAttack_hitNum"))
            {
                ES3.Save("ElementalAttack_hitNum", ES3.Load<int>("ElementalAttack_hitNum") + elemental_count);                
            }
            if (ES3.KeyExists("CallAttack_hitNum"))
            {
                ES3.Save("CallAttack_hitNum", ES3.Load<int>("CallAttack_hitNum") + summon_count);                
            }

            physics_count = 0;
            elemental_count = 0;
            summon_count = 0;
        }

        /// <summary>
        /// Penalty and bonus helpers for the three damage groups. Overloads that return the new
        /// modifier let the caller later remove that exact modifier. Overloads that take a source
        /// tag it, so the matching Remove-by-source call drops every modifier with that source at
        /// once.
        /// </summary>
        public StatModifier Add_normal_attack_damage_penalty(float value)
        {
            StatModifier modifier_ = new StatModifier(value, StatModType.percentPanelty);
            character_status_base.physical_damage_penalty.AddModifier(modifier_);
            return modifier_;
        }

        public void Add_normal_attack_damage_penalty(float value, object source)
        {
            StatModifier modifier_ = new StatModifier(value, StatModType.percentPanelty, source);
            character_status_base.physical_damage_penalty.AddModifier(modifier_);
        }

        public void Remove_normal_attack_penalty(object source)
        {
            character_status_base.physical_damage_penalty.RemoveAllModifiersFromSource(source);
        }

        public void Remove_normal_attack_penalty(StatModifier modifier)
        {
            character_status_base.physical_damage_penalty.RemoveModifier(modifier);
        }

        public StatModifier Add_normal_attack_damage_increase(float value)
        {
            StatModifier modifier_ = new StatModifier(value, StatModType.Flat);
            character_status_base.physical_damage_bonus.AddModifier(modifier_);
            return modifier_;
        }

        public void Add_normal_attack_damage_increase(float value, object source)
        {
            StatModifier modifier_ = new StatModifier(value, StatModType.Flat, source);
            character_status_base.physical_damage_bonus.AddModifier(modifier_);
        }

        public void Remove_normal_attack_damage_increase(StatModifier modifier)
        {
            character_status_base.physical_damage_bonus.RemoveModifier(modifier);
        }

        public void Remove_normal_attack_damage_increase(object source)
        {
            character_status_base.physical_damage_bonus.RemoveAllModifiersFromSource(source);
        }

        public StatModifier Add_special_attack_damage_penalty(float value)
        {
            StatModifier modifier_ = new StatModifier(value, StatModType.percentPanelty);
            character_status_base.elemental_damage_penalty.AddModifier(modifier_);
            return modifier_;
        }

        public void Add_special_attack_damage_penalty(float value, object source)
        {
            StatModifier modifier_ = new StatModifier(value, StatModType.percentPanelty, source);
            character_status_base.elemental_damage_penalty.AddModifier(modifier_);
        }

        public void Remove_special_attack_damage_penalty(StatModifier modifier)
        {
            character_status_base.elemental_damage_penalty.RemoveModifier(modifier);
        }

        public void Remove_special_attack_damage_penalty(object source)
        {
            character_status_base.elemental_damage_penalty.RemoveAllModifiersFromSource(source);
        }

        public StatModifier Add_special_attack_damage_increase(float value)
        {
            StatModifier modifier_ = new StatModifier(value, StatModType.Flat);
            character_status_base.elemental_damage_bonus.AddModifier(modifier_);
            return modifier_;
        }

        public StatModifier Add_special_attack_damage_increase(float value, object source)
        {
            StatModifier modifier_ = new StatModifier(value, StatModType.Flat, source);
            character_status_base.elemental_damage_bonus.AddModifier(modifier_);
            return modifier_;
        }

        public void Remove_special_attack_damage_increase(StatModifier modifier)
        {
            character_status_base.elemental_damage_bonus.RemoveModifier(modifier);
        }

        /// <summary>
        /// Removes every elemental bonus modifier added with the given source.
        /// </summary>
        public void Remove_special_attack_damage_increase(StatModifier modifier, object source)
        {
            character_status_base.elemental_damage_bonus.RemoveAllModifiersFromSource(source);
        }


        public StatModifier Add_call_attack_damage_penalty(float value)
        {
            StatModifier modifier_ = new StatModifier(value, StatModType.percentPanelty);
            character_status_base.call_damage_penalty.AddModifier(modifier_);
            return modifier_;
        }

        /// <summary>
        /// The argument order here is source first, then value, unlike the other source overloads.
        /// </summary>
        public void Add_call_attack_damage_penalty(object source, float value)
        {
            StatModifier modifier_ = new StatModifier(value, StatModType.percentPanelty, source);
            character_status_base.call_damage_penalty.AddModifier(modifier_);
        }

        public void Remove_call_damage_penalty(StatModifier modifier)
        {
            character_status_base.call_damage_penalty.RemoveModifier(modifier);
        }

        public void Remove_call_damage_penalty(object source)
        {
            character_status_base.call_damage_penalty.RemoveAllModifiersFromSource(source);
        }

        public StatModifier Add_call_attack_damage_increase(float value)
        {
            StatModifier modifier_ = new StatModifier(value, StatModType.Flat);
            character_status_base.call_damage_bonus.AddModifier(modifier_);
            return modifier_;
        }

        public void Remove_call_attack_damage_increase(StatModifier modifier)
        {
            character_status_base.call_damage_bonus.RemoveModifier(modifier);
        }

        /// <summary>
        /// Does nothing when there is no main weapon.
        /// </summary>
        public void Battery_size_up(int value)
        {
            if (myCurrentCustomMainWeapon)
            {
                myCurrentCustomMainWeapon.IncreaseBatterySize(value);
            }
            
        }

        public void Kill_after_time(float time)
        {
            StartCoroutine(Kill_after_time_co(time));
        }

        /// <summary>
        /// The timer counts unscaled time, so it keeps running while the game is paused; 3 seconds
        /// means about 3 real seconds. It stops early if the player dies, and SuperKill is called
        /// only if the player is still alive when time runs out.
        /// </summary>
        IEnumerator Kill_after_time_co(float time)
        {
            for (float timer = 0; timer < time; timer += Time.unscaledDeltaTime)
            {
                if (ConditionState.CurrentState == CharacterStates.CharacterConditions.Dead)
                {
                    yield break;
                }
                yield return null;
            }

            if (ConditionState.CurrentState != CharacterStates.CharacterConditions.Dead)
            {
                player_health.SuperKill();
            }
        }
    }
}
