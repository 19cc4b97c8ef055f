// The run's enemies: enemy, experience and boss prefabs, fences, the map's enemy label (Addressables) and the global enemy pools.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Dorsatra.Roguelike;
using Dorsatra.Roguelike.BehaviorTree;
using Dorsatra.Roguelike.TopDown_Custom;
using DG.Tweening;
using MoreMountains.Feedbacks;
using MoreMountains.Tools;
using MoreMountains.TopDownEngine;
using NodeCanvas.BehaviourTrees;
using NodeCanvas.Framework;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>
    /// A plain enemy with the default health type, no extra setup and an Enemy_info.
    /// </summary>
    public static GameObject EnemyPrefab(string name, int health) { return EnemyPrefab<TopDown_custom_health>(name, health); }

    // An enemy prefab: body, monster, health (its Model the animated sprite), status-effect visuals, chasing brain and nav agent,
    // touch damage, Enemy_info, blackboard and behaviour-tree owner (a tree only where the enemy has one). No dash: the pulls
    // (the shark rocket's water, the hurricane) take only bodies without one; those that dash get it (Dash).
    public static GameObject EnemyPrefab<THealth>(string name, int health, Action<GameObject> extra = null, bool info = true) where THealth : TopDown_custom_health
    {
        return UnityHost.Prefab(name, g =>
        {
            g.tag = "Enemy"; g.layer = Layer("Enemies");
            var model = Child<SpriteRenderer>(g, "Model"); model.AddComponent<Animator>();
            Child<Animator>(g, "Find_VFX");
            Child(g, "Feedbacks");
            // Zero gravity keeps the top-down body from falling.
            g.AddComponent<Rigidbody2D>().gravityScale = 0;
            var body = g.AddComponent<CircleCollider2D>(); body.radius = 0.5f; body.isTrigger = true;
            var ch = g.AddComponent<TopDown_custom_monster>();
            ch.CharacterType = Character.CharacterTypes.AI;
            ch.status_effects_parent = StatusEffects(g);
            g.AddComponent<TopDownController2D>();
            g.AddComponent<CharacterMovement>().WalkSpeed = 2f;
            g.AddComponent<CharacterOrientation2D>();
            g.AddComponent<CharacterHandleWeapon>();
            g.AddComponent<Face_to_target_2D>();
            var h = g.AddComponent<THealth>();
            // All three values are set so the enemy starts at full health whatever the health type
            // reads first.
            h.MaximumHealth = health; h.InitialHealth = health; h.CurrentHealth = health; h.Model = model;
            g.AddComponent<AIDecisionDistanceToTarget>().Distance = 8f;
            ChasePlayer(g.AddComponent<AIBrain>());
            var agent = g.AddComponent<PolyNavAgent_with_TopDownEngine>();
            // Matches the 2 walk speed of CharacterMovement.
            agent.maxSpeed = 2f; agent.is_infinite_mode = true;
            var touch = g.AddComponent<TopDown_Custom_DamageOnTouch>();
            touch.TargetLayerMask = LayerMask.GetMask("Player"); touch.DamageCaused = 5;
            // Only minions pass info = false, so they carry no Enemy_info.
            if (info) g.AddComponent<Enemy_info>().enemy_id = name;
            g.AddComponent<Blackboard>();
            g.AddComponent<BehaviourTreeOwner>();
            extra?.Invoke(g);
        });
    }

    // The brain's one state: chase the player it detects (within 40).
    public static void ChasePlayer(AIBrain brain)
    {
        var detect = brain.gameObject.AddComponent<AIDecisionDetectTargetRadius2D>();
        // With obstacle detection off, walls do not hide the player.
        detect.Radius = 40f; detect.TargetLayer = LayerMask.GetMask("Player"); detect.ObstacleDetection = false;
        // The transition leads back into Chase, so the brain never leaves its one state.
        brain.States.Add(new AIState { StateName = "Chase", Transitions = { new AITransition { Decision = detect, TrueState = "Chase" } } });
    }

    // The status-effect visuals every enemy carries (Status_effects_collector on its effects child, each effect off).
    static GameObject StatusEffects(GameObject g)
    {
        var parent = Child(g, "Status_effects");
        var fx = parent.AddComponent<Status_effects_collector>();
        ParticleSystem Effect(string n) { return Child<ParticleSystem>(parent, n).GetComponent<ParticleSystem>(); }
        fx.disaster_effect = Effect("Disaster"); fx.ruin_effect = Effect("Ruin"); fx.poison_effect = Effect("Poison");
        fx.poisonExplosion = Effect("PoisonExplosion"); fx.duoPoisonExplosion = Effect("DuoPoisonExplosion");
        fx.freeze_effect = Child(parent, "Freeze"); fx.redBurning_effct = Child(parent, "RedBurning");
        fx.blueBurning_effect = Child(parent, "BlueBurning"); fx.elec_pause_effect = Child(parent, "ElecPause");
        // This runs before the four feedback children below are made, so only the particle and
        // object effects start off while the feedbacks stay active.
        foreach (Transform t in parent.transform) t.gameObject.SetActive(false);
        fx.healFeedback = Child<MMFeedbacks>(parent, "HealFeedback").GetComponent<MMFeedbacks>();
        fx.iceBreakFeedback = Child<MMFeedbacks>(parent, "IceBreakFeedback").GetComponent<MMFeedbacks>();
        fx.iceShatterFeedback = Child<MMFeedbacks>(parent, "IceShatterFeedback").GetComponent<MMFeedbacks>();
        fx.iceFormingFeedback = Child<MMFeedbacks>(parent, "IceFormingFeedback").GetComponent<MMFeedbacks>();
        return parent;
    }

    /// <summary>
    /// An experience pickup on the Drop_item layer, collected through its trigger.
    /// </summary>
    static GameObject ExpPrefab(string name)
    {
        return UnityHost.Prefab(name, g =>
        {
            g.layer = Layer("Drop_item");
            var col = g.AddComponent<CircleCollider2D>(); col.radius = 0.3f; col.isTrigger = true;
            g.AddComponent<TrailRenderer>();
            g.AddComponent<MMPoolableObject>().LifeTime = 0;
            g.AddComponent<Exp_currency>().expArrow = Child(g, "Exp_arrow");
        });
    }

    // The elite: an Affixes_Manager and one child per affix (list_monster_affixes indexed by Monster_Affixes.MonsterAffixes),
    // each off until the manager picks it; the elite is given the cobra shot. The shots fire from the global pools, the dash goes 4 in 0.4 s.
    static GameObject ElitePrefab(string name, int health)
    {
        return EnemyPrefab<TopDown_custom_health>(name, health, g =>
        {
            // The dash affix needs a CharacterDash2D on the body; EnemyPrefab gives none.
            Dash(g);   // (its dash affix's)
            var manager = g.AddComponent<Affixes_Manager>();
            // Only listed affixes are set and the random list below is empty, so the elite gets
            // just the cobra shot.
            manager.setting_option = Affixes_Manager.AffixesSettingOptions.Option_Only_In_List;
            manager.list_will_set_affixeses = new List<Monster_Affixes.MonsterAffixes> { Monster_Affixes.MonsterAffixes.Shooting_Projectile_Cobra };
            manager.list_will_rand_set_affixeses = new List<Monster_Affixes.MonsterAffixes>();
            manager.list_monster_affixes = new List<Monster_Affixes>();
            var kinds = new[] { typeof(Affixes_Shooting_Cobra), typeof(Affixes_Shooting_BeaberBang), typeof(Affixes_Catapult_Boomb),
                typeof(Affixes_Trap), typeof(Affixes_Chaining), typeof(Affixes_Spread_Mines), typeof(Affixes_Dash) };
            for (int i = 0; i < kinds.Length; i++)
            {
                // The child is named from the enum value at index i, so kinds must stay in the
                // same order as Monster_Affixes.MonsterAffixes; list_monster_affixes is indexed by
                // that enum, and a reordered array would hand an affix the wrong name and slot.
                var child = Child(g, ((Monster_Affixes.MonsterAffixes)i).ToString());
                child.SetActive(false);
                var affix = (Monster_Affixes)child.AddComponent(kinds[i]);
                // Every affix shares the same 3 s cooldown.
                affix.affixes_coolTime = 3f;
                if (affix is Affixes_Shooting_Cobra cobra)
                {
                    cobra.cobra_weapon = child.AddComponent<Custom_projectile_weapon>();
                    // These names must match pools built in EnemyPools; a BeaberBang affix
                    // reaching this branch takes its own pool, every other cobra affix the Cobra
                    // pool.
                    cobra.projectile_pool_name = affix is Affixes_Shooting_BeaberBang ? "BeaberBang_projectile_pool" : "Cobra_projectile_pool";
                    cobra.projectile_speed = 8f;
                }
                // A linear curve gives even speed: 4 units in 0.4 s is 10 units a second.
                if (affix is Affixes_Dash dash) { dash.dash_distance = 4f; dash.dash_time = 0.4f; dash.dash_curve = AnimationCurve.Linear(0, 0, 1, 1); }
                manager.list_monster_affixes.Add(affix);
            }
        });
    }

    // The dash of a body whose own code or tree dashes (the elite's dash affix, Parasolime's dash attack, the map bosses, Adam's clones): its tasks and patterns steer it (DashDirection).
    public static CharacterDash2D Dash(GameObject g)
    {
        var dash = g.AddComponent<CharacterDash2D>(); dash.DashMode = CharacterDash2D.DashModes.Fixed;
        return dash;
    }

    // An enemy bullet: a pooled projectile that hurts the player on touch.
    public static GameObject EnemyBullet(string name, float speed, int damage)
    {
        return UnityHost.Prefab(name, go =>
        {
            go.layer = Layer("Projectiles");
            go.AddComponent<CircleCollider2D>().isTrigger = true;
            go.AddComponent<Rigidbody2D>().isKinematic = true;
            var p = go.AddComponent<Projectile>(); p.Speed = speed; p.LifeTime = 5f; p.Direction = Vector3.right;
            var touch = go.AddComponent<DamageOnTouch>();
            touch.TargetLayerMask = LayerMask.GetMask("Player"); touch.DamageCaused = damage;
        });
    }

    // The run's GlobalPoolManager on Global_pools: the enemy bullets and blasts the affixes, hazards and enemy weapons name.
    static void EnemyPools(GameObject pools)
    {
        pools.AddComponent<GlobalPoolManager>();
        GameObject Poolable(string n) { return UnityHost.Prefab(n, p => p.AddComponent<MMPoolableObject>()); }
        // Pool names are the strings the affixes and hazards look up; renaming one here orphans
        // its user.
        Pooler(pools, "Cobra_projectile_pool", EnemyBullet("Cobra_projectile", 8f, 5), 10);
        Pooler(pools, "BeaberBang_projectile_pool", EnemyBullet("BeaberBang_projectile", 8f, 5), 10);
        Pooler(pools, "Catapult_projectile_pool", EnemyBullet("Catapult_projectile", 6f, 8), 5);
        Pooler(pools, "Delay_attack_warning_pool", Poolable("Delay_attack_warning"), 5);
        Pooler(pools, "Elite_mine_pool", Poolable("Elite_mine"), 5);
        Pooler(pools, "Elite_trap_pool", Poolable("Elite_trap"), 5);
        Pooler(pools, "Frog_mine_pool", Poolable("Frog_mine"), 5);
        Pooler(pools, "Warning_outline_pool", Poolable("Warning_outline"), 6);
        Pooler(pools, "Bomb_explosion_pool", UnityHost.Prefab("Bomb_explosion", g =>
        {
            g.AddComponent<MMPoolableObject>();
            var col = g.AddComponent<CircleCollider2D>(); col.isTrigger = true; col.radius = 2f;
            var touch = g.AddComponent<DamageOnTouch>(); touch.TargetLayerMask = LayerMask.GetMask("Player"); touch.DamageCaused = 1;
        }), 2);
        // Replace is ordinal and case-sensitive: "Single_explosion_particle_pool" gives a prefab
        // "Single_explosion_particle", while "GunHitParticlePool" contains no "_pool" and keeps
        // its name.
        foreach (var n in new[] { "Single_explosion_particle_pool", "GunHitParticlePool", "BlueHitParticlePool", "gold_hit_particle_pooler" })
            Pooler(pools, n, Poolable(n.Replace("_pool", "")), 5);
    }

    // A boss prefab: health bar, boss tag, its own health type, the boss's parts (BossParts); the behaviour tree is off until its intro ends.
    static GameObject BossPrefab(string name, int health = 200, Action<GameObject> extra = null) { return BossPrefab<TopDown_custom_health>(name, health, extra); }

    static GameObject BossPrefab<THealth>(string name, int health, Action<GameObject> extra = null) where THealth : TopDown_custom_health
    {
        return EnemyPrefab<THealth>(name, health, g =>
        {
            // Bosses get twice the default body radius of 0.5.
            g.GetComponent<CircleCollider2D>().radius = 1f;
            // Bosses rely on EnemyPrefab's default info = true; passing false would leave no
            // Enemy_info and this line would throw.
            g.GetComponent<Enemy_info>().type = Enemy_tag.Boss;
            g.AddComponent<MMHealthBar>().HealthBarType = MMHealthBar.HealthBarTypes.Existing;
            // BossTree, run inside extra, sets the tree's behaviour while the owner stays
            // disabled.
            g.GetComponent<BehaviourTreeOwner>().enabled = false;
            extra?.Invoke(g);
            // This runs after extra, so each boss's own setup is done before its parts are added;
            // it needs the Model child EnemyPrefab made.
            BossParts(g);
        });
    }

    // What every boss holds: its character marked a boss (freeze, slow and stun pass it by) and BossDieActing, which its death
    // event calls: explosions on the model while it stays up (3.5 s at most), its tree stopped.
    static void BossParts(GameObject boss)
    {
        // Without a TopDown_custom_character on the body this assignment throws.
        boss.GetComponent<TopDown_custom_character>().is_boss = true;
        var die = boss.AddComponent<BossDieActing>();
        die.model = boss.transform.Find("Model").gameObject;
        // Three pieces on the model, Die_bomb0 to Die_bomb2.
        die.bombEffects = Enumerable.Range(0, 3).Select(i => Piece<ParticleSystem>(die.model, "Die_bomb" + i)).ToList();
        die.isUseActiveTime = true;
        boss.AddComponent<Death_event>().call = "OnBossDieEffect";
    }

    // The boss's tree (an editor asset): the graph's steps in turn, repeated.
    static void BossTree(GameObject boss, params ActionTask[] steps)
    {
        var bt = ScriptableObject.CreateInstance<BehaviourTree>();
        bt.name = boss.name + "_tree";
        // Each step is one action node; the sequencer waits for each to end before the next.
        bt.primeNode = new Sequencer().Add(steps.Select(s => (BTNode)new ActionNode(s)).ToArray());
        boss.GetComponent<BehaviourTreeOwner>().behaviour = bt;
    }

    static Action_animation_player BossTrigger(string name)
    {
        // Fires the named trigger parameter on the boss's animator.
        return new Action_animation_player { anim_name = name, type = Action_animation_player.Animation_parameter_type.Trigger };
    }

    // A boss fence prefab: its field, the warning strips of the slime wave and the spawn area.
    static GameObject FencePrefab(string name)
    {
        return UnityHost.Prefab(name, fence =>
        {
            fence.tag = "Fence";
            var field = fence.AddComponent<BoxCollider2D>(); field.size = new Vector2(36, 24); field.isTrigger = true;
            var f = fence.AddComponent<Boss_fence>(); f.fence_range = new Vector2(10, 10); f.spawn_time = 0.2f;
            var warn = Child(fence, "Warning_wave");
            // Four warning strips, all off until the wave shows them.
            for (int i = 0; i < 4; i++) Child(warn, "Warning" + i).SetActive(false);
            var spawnArea = Child(fence, "Spawn_area").AddComponent<BoxCollider2D>();
            // The spawn area is one unit inside the 36 by 24 field on every side.
            spawnArea.size = new Vector2(34, 22); spawnArea.isTrigger = true;
        });
    }

    // Bunny canon: the carrot gatling walked across her barrels, the jump with its shadow, touch knockback on landing.
    static GameObject BunnyCanon(bool hard)
    {
        var gatling = UnityHost.Prefab("Carrot_gatling", g =>
        {
            // Six pooled carrots against a 0.05 s use interval, which allows up to 20 shots a
            // second.
            var pool = g.AddComponent<MMSimpleObjectPooler>(); pool.GameObjectToPool = EnemyBullet("Carrot", 8f, 5); pool.PoolSize = 6;
            var w = g.AddComponent<ProjectileWeapon>(); w.WeaponID = "Carrot_gatling"; w.TimeBetweenUses = 0.05f;
        });
        return BossPrefab(hard ? "Bunny_canon_hard" : "Bunny_canon", 1500, go =>
        {
            // EnemyPrefab set the id to the prefab name; both the normal and hard prefab report
            // the same id.
            go.GetComponent<Enemy_info>().enemy_id = "Bunny_canon";
            var bunny = go.AddComponent<Bunny_canon_funcs>();
            bunny.is_hard_mode = hard;
            var handle = go.GetComponent<CharacterHandleWeapon>();
            bunny.weapon_handle = handle;
            bunny.bullet_spawn_point = Child(go, "Bullet_spawn").transform;
            // The weapon handle spawns at the same point the bunny's script holds, so shots leave
            // from it as it moves between barrels.
            handle.ProjectileSpawn = bunny.bullet_spawn_point;
            // The barrels sit at x -1.5, 0 and 1.5, one unit below her, each named "Barrel" plus
            // its x.
            bunny.shoot_points = new[] { -1.5f, 0f, 1.5f }.Select(x => { var p = Child(go, "Barrel" + x); p.transform.localPosition = new Vector3(x, -1); return p.transform; }).ToArray();
            bunny.shoot_count = 3; bunny.shoot_switch_time = 0.3f;
            bunny.shadow = Child<SpriteRenderer>(go, "Jump_shadow").AddComponent<Parabola_shadow>(); bunny.jump_time = 0.8f;
            bunny.shadow.is_use_move = false;   // (it waits where she lands)
            // Knockback is off by default; her tree's Change_knockback_style clips switch it on
            // for the landing and off again.
            go.GetComponent<TopDown_Custom_DamageOnTouch>().DamageCausedKnockbackType = DamageOnTouch.KnockbackStyles.NoKnockback;   // (pushes only as she lands)
            // her tree: the gatling; the jump onto the player (its clip: the knockback on as she crouches, the take-off, the shadow at
            // the destination, the landing, the knockback off)
            BossTree(go, new Action_change_weapon { weapon = new BBParameter<GameObject> { value = gatling } },
                BossTrigger("Gatling"), new Boss_clip { call = "Switch_shoot_point" }, new Boss_clip { call = "ShootStart", length = 1f },
                new Boss_clip { call = "ShootStop", length = 2f },
                BossTrigger("Jump"), new Boss_clip { call = "Change_knockback_style", arg = true, length = 0.5f }, new Boss_jump { time = bunny.jump_time },
                new Boss_clip { call = "Jump_shadow", length = 1.5f }, new Boss_clip { call = "Change_knockback_style", arg = false, length = 1f });
        });
    }

    // Sword queen: her shield side blocks hits, swords called around the player, the shield shot and blade storm.
    static GameObject SwordQueen(bool hard)
    {
        return BossPrefab<Sword_queen_health>(hard ? "Sword_queen_hard" : "Sword_queen", 1000, go =>
        {
            go.GetComponent<Enemy_info>().enemy_id = "Sword_queen";
            var h = go.GetComponent<Sword_queen_health>();
            h.is_hard_mode = hard;
            h.immune_area = Child(go, "Immune_area").AddComponent<PolygonCollider2D>();
            // A 6 by 4 box from her origin upward: hits in it are blocked.
            h.immune_area.points = new[] { new Vector2(-3, 0), new Vector2(3, 0), new Vector2(3, 4), new Vector2(-3, 4) };  // the shield side (above her)
            h.immune_area.isTrigger = true;
            // Called swords live 3 s; five are pooled.
            h.sword_pool = Pool(go, "Sword_pool", UnityHost.Prefab("Called_sword", s => s.AddComponent<MMPoolableObject>().LifeTime = 3f), 5);
            var weapons = Child(go, "Weapons");
            var control = weapons.AddComponent<Sword_queen_weapon_control>();
            control.brain = go.GetComponent<AIBrain>();
            control.handle_weapon = go.GetComponent<CharacterHandleWeapon>();
            ProjectileWeapon Gun(string name)
            {
                var w = Child(weapons, name);
                var pool = w.AddComponent<MMSimpleObjectPooler>(); pool.GameObjectToPool = EnemyBullet(name + "_bullet", 8f, 5); pool.PoolSize = 3;
                var pw = w.AddComponent<ProjectileWeapon>(); pw.InitializeOnStart = true; pw.TimeBetweenUses = 5f;
                // Left unflipped so the weapon control's rotation is not undone.
                pw.WeaponShouldFlip = false;   // (her weapon control turns it)
                return pw;
            }
            control.shield_shooter = Gun("Shield_shooter");
            control.blade_storm = Gun("Blade_storm");
            // Overrides the 5 s interval Gun sets.
            var dance = Gun("Sword_dance"); dance.TimeBetweenUses = 0.2f;   // (a sword every 0.2 s while it spins)
            control.sword_dance_weapon = dance.transform;
            control.projectile_spawn = Child(weapons, "Projectile_spawn").transform;
            // Change_weapon's argument in her tree indexes this array: 0 is the shield shooter, 1
            // the blade storm; Sword_dance is not in it and is driven by its own WeaponInputStart
            // and WeaponInputStop.
            control.weapons = new[] { control.shield_shooter.gameObject, control.blade_storm.gameObject };
            control.swordShootFeedbacks = Piece<MMFeedbacks>(go.transform.Find("Feedbacks").gameObject, "Sword_shoot");
            Boss_clip On(string child, string call, object arg = null, float length = 0f) { return new Boss_clip { on = child, call = call, arg = arg, length = length }; }
            // her tree: the sword call; the shield shot turned after the player; the blade storm (its shuriken count picked, a throw);
            // the sword dance (spun round once, throwing); the impale (turned on the player, then the shield's shot), back to free turning
            BossTree(go, BossTrigger("Sword_call"), new Boss_clip { call = "Sword_call", length = 4f },
                BossTrigger("Shield_shoot"), On("Weapons", "Change_weapon", 0), On("Weapons", "Set_look_stop", false), On("Weapons", "Set_chase_rot", true),
                On("Weapons", "Shield_shoot", null, 4f), On("Weapons", "Shield_shoot_stop"), On("Weapons", "Set_chase_rot", false),
                BossTrigger("Blade_storm"), On("Weapons", "Change_weapon", 1), On("Weapons", "Change_shuriken_shoot_num"), On("Weapons/Blade_storm", "WeaponInputStart"),
                On("Weapons", "SwordShootFeedback", null, 2f), On("Weapons/Blade_storm", "WeaponInputStop"),
                BossTrigger("Sword_dance"), On("Weapons", "Rotate_sword_dance"), On("Weapons/Sword_dance", "WeaponInputStart", null, 1f), On("Weapons/Sword_dance", "WeaponInputStop", null, 0.5f),
                BossTrigger("Impale"), On("Weapons", "Change_weapon", 0), On("Weapons", "Set_look_stop", true), On("Weapons", "Change_rotate_speed", 5f),
                On("Weapons", "Impale_sword_targeting", 2f), On("Weapons", "Shield_shoot", null, 2.5f), On("Weapons", "Shield_shoot_stop"), On("Weapons", "Set_look_stop", false));
        });
    }

    static GameObject ParasolMinion(string name, Minion_slime.SlimeType type)
    {
        // Minions have 10 health and no Enemy_info.
        return EnemyPrefab<TopDown_custom_health>(name, 10, g =>
        {
            var m = g.AddComponent<Minion_slime>();
            m.type = type; m.model = g.transform.Find("Model").GetComponent<SpriteRenderer>();
            // Bursts within 3 units for 7 damage, hitting only the Player layer.
            m.boom_range = 3f; m.boom_damage = 7; m.target_layer = LayerMask.GetMask("Player");
        }, false);
    }

    // Parasolime (her script on the animated Model): minions at her fence, slime wave, split, tentacles, explosion, predation.
    static GameObject Parasolime(bool hard)
    {
        return BossPrefab(hard ? "Parasolime_hard" : "Parasolime", 3000, go =>
        {
            var info = go.GetComponent<Enemy_info>();
            info.enemy_id = "Parasolime"; info.enemy_hacked_time = 8f;
            var model = go.transform.Find("Model").gameObject;
            var slime = model.AddComponent<Parasolime_script>();
            slime.is_hard_mode = hard;
            slime.anim = model.GetComponent<Animator>();
            slime.health = go.GetComponent<Health>();
            slime.blackboard = go.GetComponent<Blackboard>();
            slime.normal_slime_pool = Pool(go, "Normal_pool", ParasolMinion("Minion_normal", Minion_slime.SlimeType.Normal), 3);
            slime.boom_slime_pool = Pool(go, "Boom_pool", ParasolMinion("Minion_boom", Minion_slime.SlimeType.Boom), 3);
            slime.heal_slime_pool = Pool(go, "Heal_pool", ParasolMinion("Minion_heal", Minion_slime.SlimeType.Heal), 3);
            slime.parasolimeJrPool = Pool(go, "Jr_pool", ParasolMinion("Minion_jr", Minion_slime.SlimeType.Jr), 3);
            slime.bubble_floor_pool = Pool(go, "Bubble_floor_pool", UnityHost.Prefab("Bubble_floor"), 3);
            slime.slime_fall_pool = Pool(go, "Slime_fall_pool", UnityHost.Prefab("Slime_fall", g =>
            {
                g.AddComponent<CircleCollider2D>();
                Child<SpriteRenderer>(g, "Parabola_shadow").AddComponent<Parabola_shadow>();
            }), 3);
            slime.x_wave_pool = Pool(go, "X_wave_pool", UnityHost.Prefab("X_wave", g => { Child<BoxCollider2D>(g, "Slimes"); Child<BoxCollider2D>(g, "BaseLine"); }), 3);
            slime.y_wave_pool = Pool(go, "Y_wave_pool", UnityHost.Prefab("Y_wave", g => { Child<BoxCollider2D>(g, "Slimes"); Child<BoxCollider2D>(g, "BaseLine"); }), 3);
            slime.tentacle_pool = Pool(go, "Tentacle_pool", UnityHost.Prefab("Tentacle", g =>
            {
                var t = g.AddComponent<Slime_tentacle>();
                t.col = g.AddComponent<BoxCollider2D>();
                t.model_root = Child(g, "Model_root").transform;
                t.plane_anim = g.AddComponent<Animator>();
                g.AddComponent<Health>().InitialHealth = 50;
                t.smash_indicator = Child<WalldoffStudios.Indicators.IndicatorController>(g, "Smash_indicator").GetComponent<WalldoffStudios.Indicators.IndicatorController>();
                t.damageCollider = Child<Collider_TriggerEnter_Damage_Script>(g, "Smash").GetComponent<Collider_TriggerEnter_Damage_Script>();
                t.damageCollider.gameObject.SetActive(false);
                t.start_smash_distance = 3f; t.indicatorFill_time = 0.5f; t.player_check_interval_time = 0.5f; t.smash_damage = 10;
            }), 3);
            slime.continue_go = Child(model, "Continue"); slime.continue_go.SetActive(false);
            slime.success_go = Child(model, "Success"); slime.success_go.SetActive(false);
            var feedbacks = go.transform.Find("Feedbacks").gameObject;
            Child<MMFeedbacks>(feedbacks, "DeathFeedback");
            slime.howling_feedbacks = Child<MMFeedbacks>(feedbacks, "Howling").GetComponent<MMFeedbacks>();
            // Marks the slime's own health, found through the Health reference above.
            slime.health.GetComponent<TopDown_custom_health>().is_boss_health = true;
            // BossParts later adds a second Death_event to this body; both subscribe, so one death
            // calls Death_anim_player on the Model and also OnBossDieEffect on the body.
            var death = go.AddComponent<Death_event>(); death.on = "Model"; death.call = "Death_anim_player";
            slime.normal_minion_max_count = 2; slime.boom_minion_max_count = 1; slime.heal_minion_max_count = 1;
            slime.fence_spawn_interval = new Vector2(0.1f, 0.1f);
            slime.tentacle_count = 2; slime.tentacle_interval = new Vector2(0.1f, 0.1f); slime.split_count = 3;
            // One explosion in each of three rounds.
            slime.explosion_counts = new[] { 1, 1, 1 };
            // her dash: its start feedback's event lays bubbles along the way (the feedback held on her blackboard)
            var dashStart = Piece<MMFeedbacks>(feedbacks, "Dash_start");
            var bubbles = Piece<Feedback_event>(dashStart.gameObject, "Bubbles_event"); bubbles.to = slime; bubbles.call = "Spawn_bubbles";
            dashStart.Feedbacks.Add(bubbles);
            // The variable name must match the BBParameter name read by Action_enemy_dash_attack
            // in her tree, or the dash step finds no feedback.
            slime.blackboard.SetVariableValue("Dash_start", dashStart);
            // 8 units in 0.6 s is about 13.3 units a second.
            var dash = Dash(go); dash.DashDistance = 8f; dash.DashDuration = 0.6f;
            // her tree: wave, split, tentacles, explosion, predation (she shakes as she eats), the bubble dash, the tentacles moved
            BossTree(go, BossTrigger("Slime_wave_ready"), new Boss_clip { on = "Model", call = "Slime_wave", length = 4f },
                BossTrigger("Slime_split_ready"), new Boss_clip { on = "Model", call = "Slime_split", length = 3f },
                BossTrigger("Slime_tentacle_ready"), new Boss_clip { on = "Model", call = "Slime_tentacle", length = 4f },
                BossTrigger("Slime_explosion_ready"), new Boss_clip { on = "Model", call = "Slime_explosion_ready", length = 3.5f },
                new Boss_clip { on = "Model", call = "Slime_explosion", length = 1f },
                BossTrigger("Predation_ready"), new Boss_clip { on = "Model", call = "Predation_shake", arg = 2f }, new Boss_clip { on = "Model", call = "Predation", length = 2f },
                new Action_enemy_dash_attack { dash_start_feedback = new BBParameter<MMFeedbacks> { name = "Dash_start" } },
                new Boss_clip { on = "Model", call = "Reposition_tentacle", length = 2f });
        });
    }

    // The enemies every map's waves send: the slime, the bat with its gun, the elite golem.
    static List<GameObject> BasicEnemies()
    {
        var batGun = UnityHost.Prefab("Bat_gun", g =>
        {
            var pool = g.AddComponent<MMSimpleObjectPooler>(); pool.GameObjectToPool = EnemyBullet("Bat_bullet", 6f, 3); pool.PoolSize = 10;
            var gun = g.AddComponent<ProjectileWeapon>(); gun.TriggerMode = Weapon.TriggerModes.SemiAuto; gun.TimeBetweenUses = 0.2f;
        });
        // The bat's handle starts with the pooled gun, firing one shot per press at most every 0.2
        // s.
        var bat = EnemyPrefab<TopDown_custom_health>("Normal_bat", 20, g => g.GetComponent<CharacterHandleWeapon>().InitialWeapon = batGun.GetComponent<Weapon>());
        return new List<GameObject> { EnemyPrefab("Normal_slime", 30), bat, ElitePrefab("Elite_golem", 120) };
    }

    // Parasol's enemies and bosses under the map's Addressables label (AddressableDataManager loads it as the run starts).
    static void ParasolEnemies()
    {
        // the encounter's boss waves (Bunny_canon, Sword_queen, Parasolime) each need the boss and its fence
        var assets = BasicEnemies();
        assets.AddRange(new[] { FencePrefab("Bunny_canon_fence"), FencePrefab("Sword_queen_fence"), FencePrefab("Parasolime_fence") });
        // Both difficulties are built; the hard ones differ by the hard flag and the "_hard"
        // prefab name.
        foreach (var hard in new[] { false, true }) assets.AddRange(new[] { BunnyCanon(hard), SwordQueen(hard), Parasolime(hard) });   // the higher security levels' bosses
        // a name the label already holds (the scene loaded again) is not registered twice
        var held = UnityEngine.AddressableAssets.Addressables.LoadAssetsAsync<GameObject>("Parasol", null).Result;
        // held is null when the label holds nothing yet. Matching is by name, so the normal and
        // hard bosses, whose prefab names differ, are each kept.
        if (held != null) assets.RemoveAll(a => held.Any(h => h.name == a.name));
        UnityEngine.AddressableAssets.Addressables.RegisterLabel("Parasol", assets.ToArray());
    }
}

// What a boss's animation clip does in the editor's assets: its event calls the pattern (on the boss or the named child), and the
// tree moves on when the clip has played (length seconds).
public class Boss_clip : ActionTask
{
    public string on = "", call;
    public float length; public object arg;   // (arg: the call's argument, where it takes one)
    /// <summary>
    /// A missing named child makes Find return null and this throws; a call with no receiver is
    /// ignored.
    /// </summary>
    protected override void OnExecute() { (on == "" ? agent.transform : agent.transform.Find(on)).SendMessage(call, arg, SendMessageOptions.DontRequireReceiver); }
    /// <summary>
    /// elapsedTime counts seconds since OnExecute; a length of 0 ends the step on its first update,
    /// one frame after the call.
    /// </summary>
    protected override void OnUpdate() { if (elapsedTime >= length) EndAction(true); }
}

// The graph's jump (its set-variable and move nodes): the player's position is the blackboard's jump_destination, and the body
// flies there in time seconds while the jump clip's events play.
public class Boss_jump : ActionTask
{
    public float time;
    protected override void OnExecute()
    {
        // The destination is taken once, when the step starts; the player moving during the jump
        // does not change it. With no object tagged Player this throws.
        var to = GameObject.FindGameObjectWithTag("Player").transform.position;
        blackboard.SetVariableValue("jump_destination", to);
        agent.transform.DOMove(to, time);
        // The action ends at once, so the next clip starts while the tween still runs; the 0.8 s
        // Bunny jump is covered by the 1.5 s Jump_shadow clip that follows.
        EndAction(true);
    }
}

// The prefab's death event (wired in the inspector): the named call on the body or its named child when its health dies.
public class Death_event : MonoBehaviour
{
    public string on = "", call;
    /// <summary>
    /// on and call are read only when death fires, so values set right after AddComponent still
    /// apply even if Awake has already run; a missing Health here throws in Awake.
    /// </summary>
    void Awake() { GetComponent<Health>().OnDeath += () => (on == "" ? transform : transform.Find(on)).SendMessage(call, SendMessageOptions.DontRequireReceiver); }
}
