/*
 * Manages the player avatar's special abilities. Awake registers one setup method per avatar code.
 * Reset_character removes the stat modifiers kept in this class's fields, reads the selected
 * avatar code and runs that code's setup. A setup does one or more of three things: it adds
 * CombatFomulas stat modifiers and stores the returned StatModifier so a later reset can remove
 * it; it adds handlers to character delegates or to the three event Actions; or it starts
 * coroutines for timed attacks. OnMMEvent forwards kill, damage and field-item events to those
 * Actions. Awake must run before Set_character_ability, because the lookup table is empty until
 * then.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Dorsatra.Roguelike.TopDown_Custom;
using static Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_myCharacter;
using MoreMountains.TopDownEngine;
using MoreMountains.Tools;
using UnityEngine.SceneManagement;
using Kryz.CharacterStats;
using DarkTonic.MasterAudio;
using DamageNumbersPro;
using MoreMountains.Feedbacks;
using System;
using DG.Tweening;

public class Avatar_ability_manager : MMMonoBehaviour, MMEventListener<Roguelike_character_event>
{
    /// <summary>
    /// Assigned in Awake, so it points at whichever manager woke last.
    /// </summary>
    public static Avatar_ability_manager instance;




    /// <summary>
    /// Looked up by the "Player" tag in OnMMEvent while it is still null. The mech shield handler
    /// reads health from it, and this lookup happens before that handler is dispatched.
    /// </summary>
    protected GameObject player;

    /// <summary>
    /// Avatar code to setup method. Filled in Awake and read by Is_character_has_ability and
    /// Set_character_ability.
    /// </summary>
    Dictionary<string, Action> abilities = new();

    /// <summary>
    /// OnMMEvent invokes these with the event's target object. Abilities append lambdas with +=, so
    /// every call of a subscribing method adds one more handler.
    /// </summary>
    Action<GameObject> kill_monster_event;
    Action<GameObject> damaged_event;
    Action<GameObject> get_field_item_event;

    [MMInspectorGroup("현재 아바타", true, 3)]
    public string current_avatar;

    #region Avatar abilites

    [MMInspectorGroup("기본 아바타", true, 3)]
    public int coin_heal_point = 3;

    #region 치즈


    public int cheese_attack_speed_percentage = 15;
    [MMInspectorGroup("치즈 마우스", true, 7)]
    public int cheese_elemental_percentage = 0;

    /// <summary>
    /// Attacks counted since the last poison gas spawn. It goes back to 0 when it reaches
    /// poisonGasShootCount.
    /// </summary>
    int poisonGasShootCurrentCount;
    public int poisonGasShootCount = 10;
    public MMSimpleObjectPooler poisonGas_pooler;
    #endregion

    #region 닌자
    public int ninja_attack_speed_percentage = 15;
    [MMInspectorGroup("닌자 원소 즉발", true, 6)]
    public int ninja_instant_elemental_percentage = 0;

    public Custom_weapon shuriken_weapon;
    public int shurikenDamage;
    public int shurikenNums = 1;
    #endregion

    #region 쿠노이치
    [MMInspectorGroup("쿠노이치", true, 5)]
    public int kuno_dodge_chance_percentage = 0;
    public int kuno_moveSpeed = 0;
    public int kuno_range_bonus = 0;
    #endregion

    #region 메카마우스

    [MMInspectorGroup("메카마우스", true, 5)]
    public int mech_hp_point = 0;

    /// <summary>
    /// Once true, the Mech_mouse damage handler returns at once, so the shield charges a single
    /// time.
    /// </summary>
    protected bool is_shield_on = false;
    #endregion

    #region 닭




    [MMInspectorGroup("치킨", true, 5)]
    public int chicken_summon_damage = 0;
    public int chicken_physical_damage_penalty = 0;
    public int chicken_elemental_damage_penalty = 0;
    public int chicken_summon_amount = 1;
    #endregion

    #region 역병의사

    [MMInspectorGroup("역병의사", true, 4)]
    public int doctor_cooldown_haste = 0;
    /// <summary>
    /// Kills counted by the Living_dead handler. A spawn happens at exactly 10, and then the count
    /// restarts at 0.
    /// </summary>
    protected int doctor_kill_count;
    public MMSimpleObjectPooler living_dead_pool;

    #endregion

    #region 샌드링

    [MMInspectorGroup("샌드링", true, 8)]
    public int sandring_physical_percentage = 0;

    /// <summary>
    /// Built from carrotShotTerm in Awake. Changing carrotShotTerm later does not change the delay
    /// between carrot shots.
    /// </summary>
    WaitForSeconds carrotShotWfs;
    public int carrotShotAmounts = 6;
    public float carrotShotTerm = 0.25f;

    public int carrotDamage;
    public Custom_weapon carrotWeapon;

    public MMSimpleObjectPooler carrotHitParticlePooler;

    public int sandring_dash_count_bonus = 1;

    #endregion

    #region 너드
    [MMInspectorGroup("너드", true, 9)]
    public int nerd_spell_gem = 0;
    public int nerd_physical_penalty_damage_percentage = 0;

    /// <summary>
    /// Built from laserShotTerm in Awake, so later edits to laserShotTerm have no effect on the
    /// volley pacing.
    /// </summary>
    WaitForSeconds laserShotWfs;
    public int laserShotAmounts = 6;
    public float laserShotTerm = 0.15f;
    public int laserDamage;
    public Custom_weapon laserWeapon;

    public MMSimpleObjectPooler laserPooler;

    public bool shootingLaser;
    #endregion

    #region 메이드
    [MMInspectorGroup("메이드", true, 9)]
    public int maid_atk_speed = 0;
    public int maid_hp_penalty = 0;
    #endregion

    #region 엔젤
    /// <summary>
    /// Seconds that Angel_lightning's timer must exceed before it fires a volley.
    /// </summary>
    public float angel_shoot_time = 2f;

    [MMInspectorGroup("엔젤", true, 9)]
    [MMInspectorButton("Angel_ability")]
    public MMSimpleObjectPooler angel_lightning_pooler;

    public int angel_lightning_damage = 30;

    public int angel_shoot_amount = 1;

    /// <summary>
    /// Base volley size. AvartarAbility_settingValues adds the projectile amount bonus to it.
    /// </summary>
    int initial_angel_shoot_amount = 1;

    /// <summary>
    /// Grows by Time.deltaTime every frame inside Angel_lightning and resets to 0 after each
    /// volley.
    /// </summary>
    public float angel_shoot_timer = 0;
    #endregion

    #region 데몬

    /// <summary>
    /// Seconds that Demon_dark_cloud's timer must exceed before it drops another cloud.
    /// </summary>
    public float demon_shoot_time = 3f;

    [MMInspectorGroup("데몬", true, 9)]
    [MMInspectorButton("Demon_ability")]
    public MMSimpleObjectPooler dark_cloud_pooler;

    public int demon_dark_cloud_damage = 10;

    public int demon_shoot_amount = 1;

    int initial_demon_shoot_amount = 1;

    public float demon_shoot_timer = 0;
    #endregion

    #region 오소리

    [MMInspectorGroup("오소리", true, 9)]
    public int virus_stack_max_count;

    /// <summary>
    /// Mushroom installs counted toward the next range bonus in Get_mushroom_upgrade.
    /// </summary>
    public int virus_stack_current_count;

    /// <summary>
    /// Attack range added through CombatFomulas each time the virus counter passes its maximum.
    /// </summary>
    public float virus_stack_range_bonus;

    public int virus_stack_get_count;

    BuffObject virus_stack_buff;
    #endregion

    #region 벌꿀 티모
    [MMInspectorGroup("벌꿀 티모", true, 9)]
    [MMInspectorButton("Bee_avatar_ability")]
    public bool is_bee_activate;

    public MMSimpleObjectPooler bee_mushroom_model_pooler;
    public MMSimpleObjectPooler bee_mushroom_explosion_pooler;

    public float bee_speed = 5;
    public float bee_reach_time = 1;

    /// <summary>
    /// Delay between bee mushroom throws. Check_mushroom_shot halves it at each upgrade.
    /// </summary>
    public float bee_mushroom_install_time = 0;

    public int bee_mushroom_explosion_damage = 0;

    WaitForSeconds bee_mushroom_install_wfs;
    public int bee_shot_upgrade_time;
    /// <summary>
    /// Mushroom shots counted toward the next halving of bee_mushroom_install_time.
    /// </summary>
    int bee_shot_checker;
    public float min_distance = 8;
    public float max_distance = 14;
    int mushroom_install_count;

    /// <summary>
    /// Buff panel entry, created in Install_bee_mushroom outside the lobby. It shows the progress
    /// toward the next upgrade.
    /// </summary>
    public BuffObject bee_stack_buff;

    public int bee_stack_get_count;
    #endregion

    #region 공듀
    [MMInspectorGroup("공듀", true, 9)]
    [MMInspectorButton("Ice_avatar_ability")]
    public bool button;

    /// <summary>
    /// Seconds since the last icicle shot, accumulated in Shoot_avatar_icicle.
    /// </summary>
    float icicle_shoot_timer;
    public Custom_weapon icicle_avatar_weapon;
    public int icicle_damage;
    /// <summary>
    /// Grows by 15 with each icicle shot and is passed to a relative Rotate.
    /// </summary>
    int icicle_angle;
    /// <summary>
    /// Shot interval in seconds. Get_icicle_stack halves it at each full stack, and so does a
    /// restart of Set_ice_ability.
    /// </summary>
    public float icicle_shoot_max_timer = 2;

    public int icicle_stack_max_count = 300;

    int icicle_stack_current_count;

    int icicle_stack_get_count;

    BuffObject icicle_stack_buff;

    /// <summary>
    /// Handle to the running icicle loop, kept so Set_ice_ability can stop it before starting a new
    /// one.
    /// </summary>
    Coroutine shoot_icicle_coroutine;
    #endregion

    #region 시게쿤
    [MMInspectorGroup("시게쿤", true, 9)]
    [MMInspectorButton("Sigekun_avatar_ability")]
    public bool button_1;
    public GameObject coin_bomb_parent;

    public MMSimpleObjectPooler coin_bomb_damage_pooler;
    public MMSimpleObjectPooler coin_bomb_particle_pooler;

    public int coin_explosion_damage = 100;
    #endregion

    #region 물리 그라운드 슬래시
    [MMInspectorGroup("물리 그라운드 슬래시", true, 10)]
    public int slashDamage;
    public MMSimpleObjectPooler groundSlashPooler;

    #endregion




    #endregion

    [MMInspectorGroup("Test", true, 11)]
    public bool testing;

    #region Bonus modifier

    /// <summary>
    /// Modifiers returned by CombatFomulas when an avatar setup applies a bonus. Null means not
    /// applied. Reset_character hands each non-null one back to the matching Remove call.
    /// </summary>
    StatModifier shinobi_moveSpeed;
    StatModifier shinobi_atk_range;
    StatModifier shinobi_dodge;

    StatModifier chicken_physical_penalty;
    StatModifier chicken_elemental_penalty;
    StatModifier chicken_summon;
    StatModifier chicken_summon_amount_mod;

    StatModifier maid_atk_speed_mod;
    StatModifier maid_hp_mod;
    StatModifier mech_hp_mod;

    StatModifier doctor_cooldown;

    StatModifier ninja_instant_mod;
    StatModifier ninja_attack_speed_mod;

    StatModifier cheese_dot_mod;
    StatModifier cheese_attack_speed_mod;

    StatModifier sandring_physical;
    StatModifier sandring_dash;

    StatModifier nerd_physical_penalty;
    StatModifier nerd_spell_gem_mod;
    StatModifier fish_reload_bonus;

    [MMInspectorGroup("붕어", true, 9)]
    public int fish_reload_speed = 80;

    [MMInspectorGroup("스컬", true, 9)]
    public int skul_atk_speed_bonus = 70;
    StatModifier skul_atk_speed_bonus_modifier;

    #endregion

    /// <summary>
    /// Runs on each poison mushroom install once Virus_stack_ability has subscribed it. The bonus
    /// needs the counter to exceed the maximum, not just reach it. With a maximum of 3, installs 1
    /// to 3 only count, and the 4th adds range, sets the counter to 0 and bumps the stack count.
    /// </summary>
    public void Get_mushroom_upgrade()
    {
        virus_stack_current_count++;
        if (virus_stack_current_count > virus_stack_max_count)
        {
            CombatFomulas.Add_atk_range_up(virus_stack_range_bonus);
            virus_stack_current_count = 0;
            virus_stack_get_count++;
        }
        // The buff display is updated only when a buff object exists. The counter logic runs
        // either way.
        if (virus_stack_buff)
        {
            virus_stack_buff.SetCheckCount(virus_stack_current_count, virus_stack_max_count, virus_stack_get_count);
        }
    }

    /// <summary>
    /// Coroutine that throws bee mushrooms around the player until the game ends.
    /// </summary>
    public IEnumerator Install_bee_mushroom()
    {
        // Returns early when the explosion pooler is unassigned, even though the loop below draws
        // from the model pooler.
        if (bee_mushroom_explosion_pooler == null)
            yield break;
        // Waits frame by frame until the character and its main weapon exist, because the loop
        // reads the character's position.
        while (true)
        {
            if (TopDown_custom_myCharacter.instance && TopDown_custom_myCharacter.instance.myCurrentCustomMainWeapon)
            {
                break;
            }
            yield return null;
        }

        if (SceneManager.GetActiveScene().name != "Lobby_scene")
        {
            bee_stack_buff = BuffPanel.instance.DisplayNoDurationBuff("AVA_004", true);
        }
        // The wait is rebuilt here and again in Check_mushroom_shot. The loop reads the field on
        // every pass, so a halved interval takes effect at the next wait.
        bee_mushroom_install_wfs = new WaitForSeconds(bee_mushroom_install_time);
        while (!CombatFomulas.Is_game_over())
        {
            var pooled_object = bee_mushroom_model_pooler.GetPooledGameObject();
            pooled_object.transform.position = TopDown_custom_myCharacter.instance.transform.position;
            // Target is a random point between min_distance and max_distance from the player.
            Vector3 target = CombatFomulas.Get_random_circle_pos_min_max_nearby_transform(min_distance, max_distance, TopDown_custom_myCharacter.instance.transform.position);

            pooled_object.SetActive(true);

            // The collider stays off during the jump and is enabled only in the tween's onComplete
            // callback, so the mushroom becomes touchable only where it lands.
            var collider = pooled_object.GetComponent<CircleCollider2D>();
            collider.enabled = false;
            pooled_object.transform.DOJump(target, bee_speed, 1, bee_reach_time).SetEase(Ease.Linear).onComplete += () =>
            {
                collider.enabled = true;
            };
            yield return bee_mushroom_install_wfs;
        }
    }
    /// <summary>
    /// Runs on each poison mushroom install. Every bee_shot_upgrade_time shots it halves the throw
    /// interval. With an interval of 4 and an upgrade time of 5, the interval is 2 after 5 shots
    /// and 1 after 10. An upgrade time of 0 or less upgrades on every call.
    /// </summary>
    public void Check_mushroom_shot()
    {
        mushroom_install_count++;
        bee_shot_checker++;
        if (bee_shot_checker >= bee_shot_upgrade_time)
        {
            bee_stack_get_count++;
            bee_mushroom_install_time *= 0.5f;
            bee_mushroom_install_wfs = new WaitForSeconds(bee_mushroom_install_time);
            bee_shot_checker = 0;
        }
        if (bee_stack_buff)
        {
            bee_stack_buff.SetCheckCount(bee_shot_checker, bee_shot_upgrade_time, bee_stack_get_count);
        }
    }
    /// <summary>
    /// Runs through Delegate_frozen. The character argument is not used. Unlike the virus counter
    /// this uses &gt;=, so with the default 300, the 300th freeze halves the shot interval, for
    /// example from 2 to 1 second, and resets the counter.
    /// </summary>
    public void Get_icicle_stack(TopDown_custom_myCharacter player)
    {
        icicle_stack_current_count++;
        if (icicle_stack_current_count >= icicle_stack_max_count)
        {
            icicle_stack_current_count = 0;
            icicle_shoot_max_timer *= 0.5f;
            icicle_stack_get_count++;
        }
        if (icicle_stack_buff)
        {
            icicle_stack_buff.SetCheckCount(icicle_stack_current_count, icicle_stack_max_count, icicle_stack_get_count);
        }
    }
    /// <summary>
    /// Icicle loop. It ends when the game is over or when current_avatar stops being "Ice_queen",
    /// so switching avatars stops the shots.
    /// </summary>
    public IEnumerator Shoot_avatar_icicle()
    {
        if (SceneManager.GetActiveScene().name == "Lobby_scene")
            yield break;
        while (!CombatFomulas.Is_game_over() && current_avatar == "Ice_queen")
        {
            // The yield comes first, so the timer gains at least one frame of deltaTime before
            // each check.
            yield return null;
            icicle_shoot_timer += Time.deltaTime;

            if (icicle_shoot_timer >= icicle_shoot_max_timer)
            {
                icicle_angle += 15;
                Roguelike_character_event.Trigger(Roguelike_character_event_type.Icicle_attack_start);
                // Rotate adds to the current rotation. Because icicle_angle grows 15, 30, 45 and
                // so on, the weapon's heading steps through 15, 45, 90 degrees and beyond.
                icicle_avatar_weapon.transform.Rotate(new Vector3(0, 0, icicle_angle));
                // Spawns one projectile from the weapon's position with the current icicle_damage.
                icicle_avatar_weapon.SpawnProjectile(icicle_damage, icicle_avatar_weapon.transform.position, 0, 1, true);
                icicle_shoot_timer = 0;
            }
        }
    }

    /// <summary>
    /// Handler added to Delegate_get_coin by Sigekun_avatar_ability. Each coin places a damage
    /// object carrying coin_explosion_damage and a particle object at the player, then activates
    /// both.
    /// </summary>
    public void Shoot_coin_explosion()
    {
        MasterAudio.PlaySoundAndForget("AvatarGoldExplosion");
        var pooled_object = coin_bomb_damage_pooler.GetPooledGameObject();
        pooled_object.transform.position = TopDown_custom_myCharacter.instance.transform.position;
        // The damage is written before SetActive, so the pooled object starts with the current
        // value.
        pooled_object.GetComponent<TopDown_Custom_DamageOnTouch>().DamageCaused = coin_explosion_damage;
        pooled_object.SetActive(true);

        var obj2 = coin_bomb_particle_pooler.GetPooledGameObject();
        obj2.transform.position = TopDown_custom_myCharacter.instance.transform.position;

        obj2.SetActive(true);
    }

    public void Test()
    {
    }

    /// <summary>
    /// Routes the three handled event types to their Action fields and ignores all others. Each
    /// Action is null-checked because no handlers exist until an ability adds one.
    /// </summary>
    public void OnMMEvent(Roguelike_character_event eventType)
    {
        if (player == null)
        {
            player = GameObject.FindGameObjectWithTag("Player");
        }

        switch (eventType.EventType)
        {
            case Roguelike_character_event_type.Kill_monster:
                if (kill_monster_event != null)
                {
                    kill_monster_event(eventType.target);
                }
                break;
            case Roguelike_character_event_type.Damaged:
                if (damaged_event != null)
                {
                    damaged_event(eventType.target);
                }
                break;
            case Roguelike_character_event_type.Get_field_item:
                if (get_field_item_event != null)
                {
                    get_field_item_event(eventType.target);
                }
                break;
        }
    }

    /// <summary>
    /// Sets the singleton, caches the shot waits and builds the avatar table. Everything else in
    /// this class depends on this running first.
    /// </summary>
    void Awake()
    {
        instance = this;
        carrotShotWfs = new WaitForSeconds(carrotShotTerm);
        laserShotWfs = new WaitForSeconds(laserShotTerm);

        // Keys are the codes passed to Set_character_ability, and some differ from the value their
        // method writes to current_avatar. For example, "Bunny" runs Sandring, which sets
        // "Sandring", and "Sparrow" runs Chicken, which sets "Chicken".
        abilities = new()
        {
            { "Normal", Normal_ability},
            { "Doctor", Doctor_ability},
            { "Ninja", Ninja},
            { "Shinobi", Shinobi},
            { "Mech_mouse", Mech_mouse_ability},
            { "Bunny", Sandring},
            { "Sparrow", Chicken},
            { "Maid", Maid},
            { "Nerd", Nerd},
            { "Cheese", Cheese_ability},
            { "Skul", Skul_ability},
            { "Fish", Fish_ability},
            { "Angel", Angel_ability},
            { "Demon", Demon_ability},
            { "Sigekun", Sigekun_avatar_ability},
            { "Ice_queen", Ice_avatar_ability},
            { "Bee", Bee_avatar_ability},
        };
    }

    /// <summary>
    /// Waits one second before resetting, which gives other objects in the lobby time to initialize
    /// first.
    /// </summary>
    IEnumerator Reset_character_co()
    {
        yield return new WaitForSeconds(1f);
        Reset_character();
    }

    /// <summary>
    /// The lobby gets a delayed Reset_character. Every scene starts listening for character events.
    /// </summary>
    private void OnEnable()
    {
        if (SceneManager.GetActiveScene().name == "Lobby_scene")
        {
            StartCoroutine(Reset_character_co());

        }
        this.MMEventStartListening<Roguelike_character_event>();
    }

    private void OnDisable()
    {
        this.MMEventStopListening<Roguelike_character_event>();
    }

    /// <summary>
    /// Lets callers check a code before calling Set_character_ability.
    /// </summary>
    public bool Is_character_has_ability(string avatar)
    {
        return abilities.ContainsKey(avatar);
    }

    /// <summary>
    /// The dictionary indexer throws KeyNotFoundException for an unregistered code and
    /// ArgumentNullException for a null one.
    /// </summary>
    public void Set_character_ability(string avatar_code)
    {
        abilities[avatar_code]();
    }
    /// <summary>
    /// Removes each stored stat modifier and then applies the selected avatar's setup. Only stat
    /// modifiers are undone here. Delegate handlers and coroutines started by earlier setups stay
    /// in place.
    /// </summary>
    public void Reset_character()
    {
        if (shinobi_moveSpeed != null)
        {
            CombatFomulas.Remove_moveSpeed_bonus_up(shinobi_moveSpeed);
            shinobi_moveSpeed = null;
        }
        if (shinobi_atk_range != null)
        {
            CombatFomulas.Remove_atk_range_up(shinobi_atk_range);
            shinobi_atk_range = null;
        }
        if (shinobi_dodge != null)
        {
            CombatFomulas.Remove_dodge_modifier(shinobi_dodge);
            shinobi_dodge = null;
        }

        if (chicken_physical_penalty != null)
        {
            CombatFomulas.Remove_Physical_attack_penalty(chicken_physical_penalty);
            chicken_physical_penalty = null;
        }
        if (chicken_elemental_penalty != null)
        {
            CombatFomulas.Remove_Elemental_attack_penalty(chicken_elemental_penalty);
            chicken_elemental_penalty = null;
        }
        if (chicken_summon != null)
        {
            CombatFomulas.Remove_Call_attack_bonus_modifier(chicken_summon);
            chicken_summon = null;
        }
        if (chicken_summon_amount_mod != null)
        {
            CombatFomulas.Remove_callObject_amounts_bonus_modifer(chicken_summon_amount_mod);
            chicken_summon_amount_mod = null;
        }


        if (maid_atk_speed_mod != null)
        {
            CombatFomulas.Remove_atk_speed_bonus_up(maid_atk_speed_mod);
            maid_atk_speed_mod = null;
        }
        if (maid_hp_mod != null)
        {
            CombatFomulas.Remove_health_bonus_up(maid_hp_mod);
            maid_hp_mod = null;
        }
        if (mech_hp_mod != null)
        {
            CombatFomulas.Remove_health_bonus_up(mech_hp_mod);
            mech_hp_mod = null;
        }

        if (doctor_cooldown != null)
        {
            CombatFomulas.Remove_coolDown_up(doctor_cooldown);
            doctor_cooldown = null;
        }

        if (sandring_physical != null)
        {
            CombatFomulas.Remove_Physical_attack_bonus_modifier(sandring_physical);
            sandring_physical = null;
        }
        if (sandring_dash != null)
        {
            CombatFomulas.Remove_dash_count(sandring_dash);
        }

        if (nerd_physical_penalty != null)
        {
            CombatFomulas.Remove_Physical_attack_penalty(nerd_physical_penalty);
            nerd_physical_penalty = null;
        }
        if (nerd_spell_gem_mod != null)
        {
            CombatFomulas.Remove_skillGemBonus_amounts(nerd_spell_gem_mod);
            nerd_spell_gem_mod = null;
        }

        // The ninja attack speed modifier is removed under this check because Ninja always creates
        // both ninja modifiers together.
        if (ninja_instant_mod != null)
        {
            character_status_base.elemental_instant_damage_bonus.RemoveModifier(ninja_instant_mod);
            CombatFomulas.Remove_atk_speed_bonus_up(ninja_attack_speed_mod);
            ninja_instant_mod = null;
        }

        if (fish_reload_bonus != null)
        {
            CombatFomulas.Remove_reload_time_down(fish_reload_bonus);
            fish_reload_bonus = null;
        }

        if (skul_atk_speed_bonus_modifier != null)
        {
            CombatFomulas.Remove_atk_speed_bonus_up(skul_atk_speed_bonus_modifier);
            skul_atk_speed_bonus_modifier = null;
        }

        if (cheese_attack_speed_mod != null)
        {
            CombatFomulas.Remove_atk_speed_bonus_up(cheese_attack_speed_mod);
            cheese_attack_speed_mod = null;
        }
        if (cheese_dot_mod != null)
        {
            character_status_base.elemental_dot_damage_bonus.RemoveModifier(cheese_dot_mod);
            cheese_dot_mod = null;
        }

        // BattleStaticData's selection is used when an Infinity_mode_data_manager instance exists.
        // Otherwise, or when that selection is null, the saved ES3 value is used.
        string selected_avatar = null;

        if (Infinity_mode_data_manager.Instance)
        {
            selected_avatar = BattleStaticData.selected_avatar;
        }
        if (selected_avatar == null)
        {
            selected_avatar = ES3.Load<string>("Selected_avatar");
        }

        Set_character_ability(selected_avatar);
    }
    /// <summary>
    /// Base avatar. It heals coin_heal_point whenever a picked-up field item passes the "Ethereum"
    /// name check.
    /// </summary>
    protected void Normal_ability()
    {
        current_avatar = "Normal";
        get_field_item_event += (GameObject item) =>
        {
            if (item.GetComponent<Drop_item>().Check_item_name("Ethereum"))
            {
                TopDown_custom_myCharacter.instance._health.Heal_health(coin_heal_point);
            }
        };
    }

    #region Shinobi

    /// <summary>
    /// Adds dodge, move speed and attack range bonuses. Move speed and range are skipped while
    /// their modifiers are already stored, so a second call without a reset does not add them
    /// twice.
    /// </summary>
    public void Shinobi()
    {
        current_avatar = "Shinobi";
        shinobi_dodge = CombatFomulas.Add_dodge_percentage_modifier(kuno_dodge_chance_percentage);
        if (shinobi_moveSpeed == null)
            shinobi_moveSpeed = CombatFomulas.Add_moveSpeed_bonus_up(kuno_moveSpeed);

        if (shinobi_atk_range == null)
            shinobi_atk_range = CombatFomulas.Add_atk_range_up(kuno_range_bonus);
    }

    #endregion

    #region Sparrow

    /// <summary>
    /// Applies physical and elemental attack penalties, a summon damage bonus and a summon count
    /// bonus. The first three are guarded by their stored modifier.
    /// </summary>
    public void Chicken()
    {
        current_avatar = "Chicken";
        if (chicken_physical_penalty == null)
            chicken_physical_penalty = CombatFomulas.Physical_attack_penalty_modifier(chicken_physical_damage_penalty);

        if (chicken_elemental_penalty == null)
            chicken_elemental_penalty = CombatFomulas.Elemental_attack_penalty_modifier(chicken_elemental_damage_penalty);

        if (chicken_summon == null)
            chicken_summon = CombatFomulas.Call_attack_bonus_modifier(chicken_summon_damage);

        chicken_summon_amount_mod = CombatFomulas.Add_CallObject_amounts_bonus(chicken_summon_amount);
    }

    #endregion

    #region  Maid

    /// <summary>
    /// Adds an attack speed bonus, guarded, and a health change from maid_hp_penalty, whose
    /// modifier is kept for Reset_character.
    /// </summary>
    public void Maid()
    {
        current_avatar = "Maid";

        if (maid_atk_speed_mod == null)
            maid_atk_speed_mod = CombatFomulas.Add_atk_speed_bonus_up(maid_atk_speed);

        maid_hp_mod = CombatFomulas.Add_health_bonus_up(maid_hp_penalty);
    }
    #endregion

    #region  Doctor

    /// <summary>
    /// Adds a cooldown modifier from doctor_cooldown_haste unless one is already stored.
    /// </summary>
    public void Doctor_ability()
    {
        current_avatar = "Doctor";

        if (doctor_cooldown == null)
            doctor_cooldown = CombatFomulas.Add_coolDown_up(doctor_cooldown_haste);
    }

    /// <summary>
    /// Not in the avatar table and called separately. Every tenth kill spawns a pooled object at
    /// the position of the monster that was just killed.
    /// </summary>
    public void Living_dead()
    {
        kill_monster_event += (GameObject target) =>
        {
            doctor_kill_count++;
            if (doctor_kill_count == 10)
            {
                Vector3 pos = target.transform.position;
                var obj = living_dead_pool.GetPooledGameObject();
                obj.transform.position = pos;
                obj.SetActive(true);

                doctor_kill_count = 0;
            }
        };
    }
    #endregion

    #region  Mech mouse

    /// <summary>
    /// Stores the health bonus modifier so Reset_character can remove it.
    /// </summary>
    protected void Mech_mouse_ability()
    {
        current_avatar = "Mech_mouse";
        mech_hp_mod = CombatFomulas.Add_health_bonus_up(mech_hp_point);
    }
    /// <summary>
    /// Adds a damage handler. The first time the player's health is below half of its maximum, it
    /// charges the mech shield; for example, 49 of 100 qualifies. After that, is_shield_on blocks
    /// further charges.
    /// </summary>
    public void Mech_mouse()
    {
        damaged_event += (GameObject target) =>
        {
            if (is_shield_on)
            {
                return;
            }
            TopDown_custom_health player_health = player.GetComponent<TopDown_custom_health>();
            if (player_health.CurrentHealth < player_health.MaximumHealth * 0.5f)
            {
                player_health.Shield_charge(player_health.shield_mech, 1);
                is_shield_on = true;
            }
        };
    }


    #endregion

    #region Ninja

    /// <summary>
    /// Both ninja modifiers are created under one check on ninja_instant_mod, which is why
    /// Reset_character removes them together.
    /// </summary>
    public void Ninja()
    {
        current_avatar = "Ninja";
        if (ninja_instant_mod == null)
        {
            ninja_instant_mod = CombatFomulas.Elemental_attack_instant_bonus_modifier(ninja_instant_elemental_percentage);
            ninja_attack_speed_mod = CombatFomulas.Add_atk_speed_bonus_up(ninja_attack_speed_percentage);
        }
    }
    /// <summary>
    /// On each attack start it turns the shuriken weapon to a random angle from 0 to 359 degrees
    /// and spawns shurikenNums projectiles from the player. Each projectile gets its index and the
    /// total so the weapon can spread them.
    /// </summary>
    public void Shuriken_ability()
    {
        shuriken_weapon.Initialization();
        var mainS = TopDown_custom_myCharacter.instance;

        TopDown_custom_myCharacter.instance.Delegate_attack_start += (TopDown_custom_myCharacter player) =>
        {
            shuriken_weapon.transform.rotation = Quaternion.Euler(0f, 0f, UnityEngine.Random.Range(0, 360));
            for (int i = 0; i < shurikenNums; i++)
            {
                shuriken_weapon.SpawnProjectile(shurikenDamage, TopDown_custom_myCharacter.instance.transform.position, i, shurikenNums, false);
            }


        };
    }

    #endregion

    #region Cheese

    /// <summary>
    /// Adds an elemental damage-over-time bonus and an attack speed bonus, each applied only when
    /// its modifier is not yet stored.
    /// </summary>
    public void Cheese_ability()
    {
        current_avatar = "Cheese";

        if (cheese_dot_mod == null)
        {
            cheese_dot_mod = CombatFomulas.Elemental_attack_dot_bonus_modifier(cheese_elemental_percentage);
        }
        if (cheese_attack_speed_mod == null)
            cheese_attack_speed_mod = CombatFomulas.Add_atk_speed_bonus_up(cheese_attack_speed_percentage);

    }

    #endregion

    #region Skul

    /// <summary>
    /// Flags the character as Skul and sets current and maximum health to 1 before adding an attack
    /// speed bonus.
    /// </summary>
    public void Skul_ability()
    {
        current_avatar = "Skul";
        TopDown_custom_myCharacter.instance.is_skul = true;
        TopDown_custom_myCharacter.instance.player_health.CurrentHealth = 1;
        TopDown_custom_myCharacter.instance.player_health.MaximumHealth = 1;

        if (skul_atk_speed_bonus_modifier == null)
        {
            skul_atk_speed_bonus_modifier = CombatFomulas.Add_atk_speed_bonus_up(skul_atk_speed_bonus);
        }

    }
    #endregion

    #region Fish



    /// <summary>
    /// Adds a reload time reduction of fish_reload_speed unless one is already stored.
    /// </summary>
    public void Fish_ability()
    {
        current_avatar = "Fish";

        if (fish_reload_bonus == null)
            fish_reload_bonus = CombatFomulas.Add_reload_time_down(fish_reload_speed);
    }
    #endregion

    #region Angel

    /// <summary>
    /// Sets current_avatar in every scene but starts the lightning loop only outside the lobby.
    /// </summary>
    public void Angel_ability()
    {
        current_avatar = "Angel";
        if (SceneManager.GetActiveScene().name.Equals("Lobby_scene"))
        {
            return;
        }
        else
            StartCoroutine(Angel_lightning());
    }

    /// <summary>
    /// Runs until the object is disabled or destroyed. A volley fires on the first frame the timer
    /// exceeds angel_shoot_time. Each of the angel_shoot_amount strikes takes a pooled object, sets
    /// its damage and places it on a target from Random_nearest_target_new. With no target, the
    /// object is left inactive.
    /// </summary>
    IEnumerator Angel_lightning()
    {
        current_avatar = "Angel";
        while (true)
        {
            if (angel_shoot_timer > angel_shoot_time)
            {
                angel_shoot_timer = 0;
                for (int i = 0; i < angel_shoot_amount; i++)
                {
                    var obj = angel_lightning_pooler.GetPooledGameObject();
                    obj.GetComponent<TopDown_Custom_DamageOnTouch>().DamageCaused = angel_lightning_damage;
                    if (TopDown_custom_myCharacter.instance.Random_nearest_target_new() != null)
                    {
                        obj.transform.position = TopDown_custom_myCharacter.instance.Random_nearest_target_new().transform.position;
                        obj.SetActive(true);
                    }
                }
            }
            angel_shoot_timer += Time.deltaTime;
            yield return null;
        }
    }
    #endregion

    #region Demon

    /// <summary>
    /// Starts the dark cloud loop outside the lobby. In the lobby it only records current_avatar.
    /// </summary>
    public void Demon_ability()
    {
        current_avatar = "Demon";
        if (SceneManager.GetActiveScene().name.Equals("Lobby_scene"))
        {
            return;
        }
        else
            StartCoroutine(Demon_dark_cloud());
    }

    /// <summary>
    /// Each time the timer exceeds demon_shoot_time, it drops one dark cloud carrying
    /// demon_dark_cloud_damage at the player's position and restarts the timer.
    /// </summary>
    IEnumerator Demon_dark_cloud()
    {
        while (true)
        {
            if (demon_shoot_timer > demon_shoot_time)
            {
                demon_shoot_timer = 0;

                var obj = dark_cloud_pooler.GetPooledGameObject();
                obj.GetComponent<TopDown_Custom_DamageOnTouch>().DamageCaused = demon_dark_cloud_damage;
                obj.transform.position = TopDown_custom_myCharacter.instance.transform.position;
                obj.SetActive(true);
            }
            demon_shoot_timer += Time.deltaTime;
            yield return null;
        }
    }
    #endregion

    #region Poison_gas_explosion

    /// <summary>
    /// Counts attack starts. With the default of 10, every tenth attack activates a poison gas
    /// object at the player and resets the count.
    /// </summary>
    public void Poison_gas_explosion()
    {
        TopDown_custom_myCharacter.instance.Delegate_attack_start += (TopDown_custom_myCharacter player) =>
        {
            poisonGasShootCurrentCount++;
            if (poisonGasShootCurrentCount >= poisonGasShootCount)
            {
                var temp = poisonGas_pooler.GetPooledGameObject();
                temp.SetActive(true);
                temp.transform.position = TopDown_custom_myCharacter.instance.transform.position;
                poisonGasShootCurrentCount = 0;
            }
        };
    }
    #endregion

    #region Sandring

    /// <summary>
    /// Both Sandring modifiers sit behind the one check on sandring_physical.
    /// </summary>
    public void Sandring()
    {
        current_avatar = "Sandring";
        if (sandring_physical == null)
        {
            sandring_physical = CombatFomulas.Physical_attack_bonus_modifier(sandring_physical_percentage);
            sandring_dash=CombatFomulas.Add_DashCount_bonus(sandring_dash_count_bonus);
        }
    }

    /// <summary>
    /// Starts the continuous aim loop and adds a reload-start handler. Every reload begins a new
    /// carrot volley, so volleys can overlap if reloads come quickly.
    /// </summary>
    public void CarrotShoot_ability()
    {
        carrotWeapon.Initialization();
        StartCoroutine(AimCarrotWeapon());
        TopDown_custom_myCharacter.instance.Normal_delegate_reload_start += (TopDown_custom_myCharacter player) =>
        {
            StartCoroutine(CarrotShot());

        };
    }

    /// <summary>
    /// Each frame, while this component is enabled, it turns the carrot weapon to the main weapon's
    /// absolute aim. Atan2 returns degrees between -180 and 180 after conversion, and the result is
    /// applied as a rotation about the z axis.
    /// </summary>
    IEnumerator AimCarrotWeapon()
    {      
        while (enabled)
        {
            Vector2 _direction = TopDown_custom_myCharacter.instance.myCurrentCustomMainWeaponAimScript.CurrentAimAbsolute;
            Vector3 direction = _direction.normalized;
            Quaternion rotation = Quaternion.Euler(Mathf.Clamp((Mathf.Atan2(direction.y, direction.x)) * Mathf.Rad2Deg, -180, 180) * Vector3.forward); 
            carrotWeapon.gameObject.transform.rotation = rotation;
            yield return null;
        }

    }

    /// <summary>
    /// Fires carrotShotAmounts projectiles, passing indices 1 to carrotShotAmounts, with a wait
    /// after each one. With the defaults that is 6 shots at 0.25-second spacing, so the volley
    /// spans 1.5 seconds.
    /// </summary>
    IEnumerator CarrotShot()
    {
        int shootCount = 0;
        while (shootCount < carrotShotAmounts)
        {
            shootCount++;

            carrotWeapon.SpawnProjectile(carrotDamage, TopDown_custom_myCharacter.instance.transform.position, shootCount, carrotShotAmounts, false);
            yield return carrotShotWfs;
        }
    }

    #endregion

    #region Nerd

    /// <summary>
    /// Adds the skill gem bonus and stores its modifier for Reset_character.
    /// </summary>
    public void Nerd()
    {
        current_avatar = "Nerd";

        nerd_spell_gem_mod = CombatFomulas.Add_skillGemBonus_amounts(nerd_spell_gem);
    }

    /// <summary>
    /// Points the laser weapon at laserPooler, activates it, and parents it to a randomly chosen
    /// side drone spawn point so it follows that point. Each skill start then starts a laser
    /// volley.
    /// </summary>
    public void LaserShoot_ability()
    {
        laserWeapon.Custom_weapon_ObjectPooler = laserPooler;
        laserWeapon.Initialization();
        laserWeapon.gameObject.SetActive(true);

        var randomed = UnityEngine.Random.Range(0, TopDown_custom_myCharacter.instance.sideDroneSpawnPos.Count);
        var objTr = TopDown_custom_myCharacter.instance.sideDroneSpawnPos[randomed].transform;
        laserWeapon.transform.parent = objTr;
        laserWeapon.transform.position = objTr.position;

        TopDown_custom_myCharacter.instance.Delegate_skill_start += (TopDown_custom_myCharacter player) =>
        {
            StartCoroutine(LaserShoot());
        };
    }

    /// <summary>
    /// Does nothing when there are no active enemies. Otherwise shootingLaser is true for the whole
    /// volley.
    /// </summary>
    IEnumerator LaserShoot()
    {
        if (Infinity_mode_game_manager.instance.Active_enemies.Count > 0)
        {
            shootingLaser = true;
            for (int i = 0; i < laserShotAmounts; i++)
            {
                // Each shot aims at a randomly picked active enemy, measured from the weapon's own
                // position, so targets can change from shot to shot.
                Vector2 _direction = Infinity_mode_game_manager.instance.Active_enemies[UnityEngine.Random.Range(0, Infinity_mode_game_manager.instance.Active_enemies.Count)].gameObject.transform.position - laserWeapon.transform.position;
                Vector3 direction = _direction.normalized;
                Quaternion rotation = Quaternion.Euler(Mathf.Clamp((Mathf.Atan2(direction.y, direction.x)) * Mathf.Rad2Deg, -180, 180) * Vector3.forward);                
                laserWeapon.gameObject.transform.rotation = rotation;



                GameObject damageObject = laserWeapon.SpawnProjectile(laserDamage, laserWeapon._projectileSpawnTransform.position, i, laserShotAmounts, false);
                // Each spawned projectile's hit particle pooler is overwritten with the red laser
                // hit pooler from SoulCodeManager.
                damageObject.GetComponent<TopDown_Custom_DamageOnTouch>().hitParticle_onMe_Pooler = SoulCodeManager.Instance.redLaserHItPooler;

                yield return laserShotWfs;
            }
            shootingLaser = false;
        }

    }

    #endregion

    #region

    public void GroundSlash_ability()
    {
    }


    #endregion

    #region Virus_stack

    /// <summary>
    /// Makes every poison mushroom install feed Get_mushroom_upgrade.
    /// </summary>
    public void Virus_stack_ability()
    {
        TopDown_custom_myCharacter.instance.Delegate_poisonMushroomInstall += Get_mushroom_upgrade;
    }
    #endregion

    #region Ice_avatar_ability

    /// <summary>
    /// Waits until the character has a main weapon, then parents the icicle weapon to the character
    /// at its model's position, shows the stack buff outside the lobby and subscribes
    /// Get_icicle_stack to freezes. If a previous icicle loop is running, it stops that loop and
    /// halves the shot interval before starting a new one.
    /// </summary>
    IEnumerator Set_ice_ability()
    {
        while (true)
        {
            if (TopDown_custom_myCharacter.instance)
            {
                if (TopDown_custom_myCharacter.instance.myCurrentCustomMainWeapon)
                {
                    break;
                }
            }
            yield return null;
        }
        icicle_avatar_weapon.Initialization();

        icicle_avatar_weapon.gameObject.SetActive(true);

        icicle_avatar_weapon.transform.parent = TopDown_custom_myCharacter.instance.transform;
        icicle_avatar_weapon.transform.position = TopDown_custom_myCharacter.instance.player_health.Model.transform.position;

        if (SceneManager.GetActiveScene().name != "Lobby_scene")
        {
            icicle_stack_buff = BuffPanel.instance.DisplayNoDurationBuff("AVA_002", true);
        }

        TopDown_custom_myCharacter.instance.Delegate_frozen += Get_icicle_stack;
        if (shoot_icicle_coroutine != null)
        {
            StopCoroutine(shoot_icicle_coroutine);
            shoot_icicle_coroutine = null;
            icicle_shoot_max_timer *= 0.5f;
        }
        shoot_icicle_coroutine = StartCoroutine(Shoot_avatar_icicle());
    }
    #endregion

    #region

    /// <summary>
    /// Subscribes Check_mushroom_shot to mushroom installs and starts the throwing loop.
    /// </summary>
    public void Bee_avatar_ability()
    {
        current_avatar = "Bee";


        TopDown_custom_myCharacter.instance.Delegate_poisonMushroomInstall += Check_mushroom_shot;
        StartCoroutine(Install_bee_mushroom());
    }
    #endregion

    #region Ice_avatar_ability

    /// <summary>
    /// The name must be set before Set_ice_ability starts the icicle loop, because that loop only
    /// runs while current_avatar is "Ice_queen".
    /// </summary>
    public void Ice_avatar_ability()
    {
        current_avatar = "Ice_queen";
        StartCoroutine(Set_ice_ability());
    }
    #endregion

    #region Sigekun_avatar_ability
    /// <summary>
    /// Activates the coin bomb object and makes every coin pickup call Shoot_coin_explosion.
    /// </summary>
    public void Sigekun_avatar_ability()
    {
        current_avatar = "Sigekun";
        coin_bomb_parent.SetActive(true);

        TopDown_custom_myCharacter.instance.Delegate_get_coin += Shoot_coin_explosion;
    }
    #endregion

    /// <summary>
    /// Sets the angel volley size to the base of 1 plus the projectile bonus, with the bonus
    /// truncated to an int. For example, a bonus of 2.7 gives 1 + 2 = 3 strikes.
    /// </summary>
    public void AvartarAbility_settingValues()
    {
        angel_shoot_amount = initial_angel_shoot_amount + (int)character_status_base.projectile_amounts_bonus.Value;
        CombatFomulas.Get_Cooldown_time(angel_shoot_time);
        CombatFomulas.Get_Cooldown_time(demon_shoot_time);
    }

}
