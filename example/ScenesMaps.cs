// Spark (the defense map) and Lormevan: the run's pieces (Run) with the map's own run manager, map parts and bosses.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Dorsatra.Roguelike;
using Dorsatra.Roguelike.BehaviorTree;
using Dorsatra.Roguelike.TopDown_Custom;
using MoreMountains.Feedbacks;
using MoreMountains.Tools;
using MoreMountains.TopDownEngine;
using NodeCanvas.BehaviourTrees;
using NodeCanvas.Framework;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using WalldoffStudios.Indicators;

public static partial class Scenes
{
    // ---- Spark: the defense map. The Core (tag and layer "Core") at the centre, four gates with shutters, the boss field and the camera rig ----
    public static void Spark()
    {
        var m = Run<Defense_map_game_manager>("Spark");
        m.spawn_waves_name = "Spark_final_01";
        m.playlist_name = "Spark_playlist";
        var map = new GameObject("Spark_map");
        // The four gates sit 14 units from the centre on each axis.
        m.up_spawn_area = SpawnArea(map, "Up_gate", new Vector3(0, 14));
        m.down_spawn_area = SpawnArea(map, "Down_gate", new Vector3(0, -14));
        m.left_spawn_area = SpawnArea(map, "Left_gate", new Vector3(-14, 0));
        m.right_spawn_area = SpawnArea(map, "Right_gate", new Vector3(14, 0));
        var gates = Child(map, "Gates");
        m.shutters = new GameObject[4];
        // Every shutter starts with Is_open set, so all gates are open at the start. The slots
        // follow the loop, Shutter0 to Shutter3.
        for (int i = 0; i < 4; i++) { m.shutters[i] = Child<Animator>(gates, "Shutter" + i); m.shutters[i].GetComponent<Animator>().SetBool("Is_open", true); }
        // Spark has no cars, so both arrays are empty, not null.
        m.push_cars = new GameObject[0]; m.crush_cars = new GameObject[0];
        // Only the real map shows at first; the broken one starts off.
        m.real_map = Child(map, "Real_map"); m.broken_map = Child(map, "Broken_map"); m.broken_map.SetActive(false);
        // the final boss's cut scenes (timelines) and the BF arm's marks: its back wall and where it stands
        m.bf_arm_change = Child<UnityEngine.Playables.PlayableDirector>(map, "BF_arm_change"); m.bf_arm_change.SetActive(false);
        m.broken_bf_arm = Child<UnityEngine.Playables.PlayableDirector>(map, "Broken_BF_arm"); m.broken_bf_arm.SetActive(false);
        m.brokenBFArmHard = Child<UnityEngine.Playables.PlayableDirector>(map, "Broken_BF_arm_hard"); m.brokenBFArmHard.SetActive(false);
        m.bf_arm_back_collider = Child<BoxCollider2D>(map, "BF_arm_back_collider"); m.bf_arm_back_collider.SetActive(false);
        // The arm stands at y 12, two units inside the Up gate at y 14.
        m.bf_arm_pos = Child(map, "BF_arm_pos").transform; m.bf_arm_pos.position = new Vector3(0, 12);
        // The boss field and the fence are both 30 by 30 triggers at the origin, spanning -15 to
        // 15. Each 4 by 4 gate area centred at 14 spans 12 to 16, so it straddles that edge. The
        // 40 by 40 level bounds, out to 20, hold all of it.
        var field = Child(map, "Boss_field"); var fieldBox = field.AddComponent<BoxCollider2D>(); fieldBox.size = new Vector2(30, 30); fieldBox.isTrigger = true;
        var fence = Child(map, "Fence"); fence.tag = "Fence"; var fenceBox = fence.AddComponent<BoxCollider2D>(); fenceBox.size = new Vector2(30, 30); fenceBox.isTrigger = true;
        Camera.main.gameObject.AddComponent<UnityEngine.Experimental.Rendering.Universal.PixelPerfectCamera>();
        new GameObject("CameraController").AddComponent<CinemachineCameraController>();
        // The scene must hold a LevelManager. FindObjectOfType returns null otherwise, and this
        // line throws.
        var bounds = UnityEngine.Object.FindObjectOfType<LevelManager>().gameObject.AddComponent<BoxCollider>(); // the level bounds
        bounds.size = new Vector3(40, 40, 1);

        // Unity throws when a tag is not defined in the project, so "Core", like "Fence", "Enemy"
        // and "BF_arm_properties", must be.
        var core = new GameObject("Core") { tag = "Core", layer = Layer("Core") };
        core.AddComponent<CircleCollider2D>().radius = 1.5f;
        var health = core.AddComponent<TopDown_custom_health>();
        // All three values are 200, so the core starts full. DestroyOnDeath off keeps its object,
        // and the Defense_core on it, in the scene after its death.
        health.MaximumHealth = 200; health.InitialHealth = 200; health.CurrentHealth = 200; health.DestroyOnDeath = false;
        m.core_anim = core.AddComponent<Animator>();
        core.AddComponent<MMHealthBar>();
        var canvas = Child(core, "Canvas");
        Child<Slider>(canvas, "Reload_slider");
        var dc = core.AddComponent<Defense_core>();
        // Index i holds i * 20. With level 1 at index 0, level 2 adds 20, level 5 adds 80, and
        // level 15, the last entry, adds 280.
        dc.core_hp_added_value = Enumerable.Range(0, 15).Select(i => i * 20).ToArray();   // added core HP per security level (level 1: none)
        dc.jewel_charging_slider = Child<Slider>(canvas, "Jewel_slider").GetComponent<Slider>();
        health.OnDeath += dc.OnDeath;                   // the core health's death event calls Defense_core.OnDeath
        // the scene's player stays on the field when it dies: the core's fall looks for it to bring the camera back
        UnityEngine.Object.FindObjectOfType<TopDown_custom_myCharacter>().GetComponent<Health>().DestroyOnDeath = false;
        SparkEnemies();
    }

    static BoxCollider2D SpawnArea(GameObject parent, string name, Vector3 at)
    {
        var g = Child(parent, name);
        g.transform.position = at;
        var box = g.AddComponent<BoxCollider2D>(); box.size = new Vector2(4, 4); box.isTrigger = true;
        return box;
    }

    // ---- Lormevan: the closed map with its Lormevan manager, the Hild ending runner and the map centre the bosses appear at ----
    public static void Lormevan()
    {
        // the round field the bosses' patterns pick their points in (CircleMap_Rand_Pos; it starts before the run manager, whose start
        // fills the boss pools, as Adam's moving lasers look for their first point as he is made)
        var circle = new GameObject("Circle_map"); var field = circle.AddComponent<CircleCollider2D>(); field.radius = 14f; field.isTrigger = true;
        circle.AddComponent<CircleMap_Rand_Pos>();
        var m = Run<Lormevan_map_manager>("Lormevan");
        m.spawn_waves_name = "Lormevan_final_01";
        m.playlist_name = "Lormevan_playlist";
        Child<Animator>(m.gameObject, "Hild_Ending").SetActive(false);
        // Made at the world origin, the same centre the nav bounds and the round field use.
        new GameObject("Map_center");
        // 60 by 60 about the origin spans -30 to 30, well past the round field's radius of 14. The
        // scene must hold a PolyNav2D.
        var nav = UnityEngine.Object.FindObjectOfType<PolyNav.PolyNav2D>(); nav.boundsCenter = Vector2.zero; nav.boundsSize = new Vector2(60, 60);   // the closed field's nav area
        m.hidden_item = Child(m.gameObject, "Hidden_item"); m.hidden_item.SetActive(false);
        // the duo's two health bars, names and profiles
        var hud = Child(GameObject.Find("UI"), "Tween_boss_HUD");
        m.melee_bar_panel = Child(hud, "Melee_bar_panel"); m.ranger_bar_panel = Child(hud, "Ranger_bar_panel");
        m.melee_healthbar_divide_left = Child<MMProgressBar>(m.melee_bar_panel, "Melee_bar").GetComponent<MMProgressBar>();
        m.ranger_healthbar_divide_right = Child<MMProgressBar>(m.ranger_bar_panel, "Ranger_bar").GetComponent<MMProgressBar>();
        m.melee_boss_description = Child<TextMeshProUGUI>(m.melee_bar_panel, "Melee_name").GetComponent<TextMeshProUGUI>();
        m.ranger_boss_description = Child<TextMeshProUGUI>(m.ranger_bar_panel, "Ranger_name").GetComponent<TextMeshProUGUI>();
        m.melee_boss_description.gameObject.AddComponent<Text_localizer>().table_name = "Enemy_name_DT";
        m.ranger_boss_description.gameObject.AddComponent<Text_localizer>().table_name = "Enemy_name_DT";
        m.TweenMeleeProfile = Child(hud, "Melee_profile"); m.TweenRangerProfile = Child(hud, "Ranger_profile");
        // Uses the scene's pool manager, or makes one when FindObjectOfType finds none.
        var gpm = UnityEngine.Object.FindObjectOfType<GlobalPoolManager>() ?? new GameObject("GlobalPoolManager").AddComponent<GlobalPoolManager>();
        // Made only when missing, so another run in the same scene keeps the pool of 2 already
        // there.
        if (gpm.transform.Find("Warning_carpet_pool") == null) Pooler(gpm.gameObject, "Warning_carpet_pool", UnityHost.Prefab("Warning_carpet", g =>
            { g.AddComponent<WarningCarpet>().carpet_sprite = g.AddComponent<SpriteRenderer>(); }), 2);   // Hild's rush lines
        LormevanEnemies();
    }

    // ---- the maps' enemies under their Addressables labels (AddressableDataManager loads the map's label as the run starts) ----
    static void SparkEnemies()
    {
        LineBombPools();
        // Spark's Adam id holds "spark", which AdamPrefab reads to pick his patterns.
        RegisterMap("Spark", BombLoverPrefab(), RangerPrefab(), BFArmPrefab(), AdamPrefab("Adam_spark_01"));
    }

    static void LormevanEnemies()
    {
        WarningPools(); LineBombPools();
        // Lormevan's Adam id holds "lormevan", which gives him the copied patterns.
        RegisterMap("Lormevan", DarkWizardPrefab(), TweenBossPrefab(), HildPrefab(), AdamPrefab("Adam_lormevan_02"));
    }

    static void RegisterMap(string label, params GameObject[] bosses)
    {
        var assets = BasicEnemies();
        // The map's bosses go in after the shared basic enemies.
        assets.AddRange(bosses);
        // a name the label already holds (the scene loaded again) is not registered twice
        var held = UnityEngine.AddressableAssets.Addressables.LoadAssetsAsync<GameObject>(label, null).Result;
        if (held != null) assets.RemoveAll(a => held.Any(h => h.name == a.name));
        UnityEngine.AddressableAssets.Addressables.RegisterLabel(label, assets.ToArray());
    }

    // The warning circles the Lormevan bosses' patterns take from the global pools.
    static void WarningPools()
    {
        var pools = GameObject.Find("Global_pools");
        Pooler(pools, "Warning_outline_pool", UnityHost.Prefab("Warning_outline", g => g.AddComponent<MMPoolableObject>()), 6);
        Pooler(pools, "Delay_attack_warning_pool", UnityHost.Prefab("Delay_warning", g => g.AddComponent<MMPoolableObject>()), 5);
    }

    static GameObject PointAt(GameObject parent, string name, Vector3 local) { var p = Child(parent, name); p.transform.localPosition = local; return p; }

    // A boss body: Boss-tagged Enemy_info, health, monster, movement, nav agent, dash, blackboard and tree owner (off until its
    // intro ends), health bar, a Model and Feedbacks, and the boss's parts (BossParts).
    public static GameObject BossBody(GameObject go, string id, int hp)
    {
        go.tag = "Enemy";
        go.layer = Layer("Enemies");
        go.AddComponent<CircleCollider2D>().radius = 1f;
        go.AddComponent<Rigidbody2D>();
        go.AddComponent<TopDownController2D>();
        var model = Child(go, "Model");
        model.AddComponent<SpriteRenderer>(); model.AddComponent<Animator>();
        Child(go, "Feedbacks");
        var health = go.AddComponent<TopDown_custom_health>();
        // Maximum, initial and current health all take hp, so a boss starts full; Adam starts at
        // 4000.
        health.InitialHealth = hp; health.MaximumHealth = hp; health.CurrentHealth = hp; health.Model = model;
        var monster = go.AddComponent<TopDown_custom_monster>(); monster.CharacterType = Character.CharacterTypes.AI;
        monster.status_effects_parent = StatusEffects(go);   // the status-effect visuals every enemy carries
        go.AddComponent<CharacterMovement>().WalkSpeed = 3f;
        go.AddComponent<CharacterOrientation2D>();
        Dash(go);
        go.AddComponent<AIBrain>();
        go.AddComponent<PolyNavAgent_with_TopDownEngine>();
        var info = go.AddComponent<Enemy_info>();
        info.enemy_id = id; info.type = Enemy_tag.Boss;
        // Existing: the health bar drives a progress bar already in place instead of making its
        // own.
        go.AddComponent<MMHealthBar>().HealthBarType = MMHealthBar.HealthBarTypes.Existing;
        go.AddComponent<Blackboard>();
        go.AddComponent<BehaviourTreeOwner>().enabled = false;
        BossParts(go);
        return go;
    }

    static GameObject MapBossPrefab(string id, int hp, Action<GameObject> parts)
    {
        // BossBody runs before `parts`, so the parts can look up what it made: the Model and
        // Feedbacks children, the health, the dash, the AIBrain and the blackboard.
        return UnityHost.Prefab(id, go => { BossBody(go, id, hp); parts(go); });
    }

    // A minion prefab with the body an enemy needs (collider, controller, health, character, movement, nav agent).
    public static GameObject MinionBody(string name, Action<GameObject> extra)
    {
        return UnityHost.Prefab(name, go =>
        {
            go.tag = "Enemy";
            go.layer = Layer("Enemies");
            go.AddComponent<CircleCollider2D>();
            go.AddComponent<TopDownController2D>();
            var model = Child(go, "Model"); model.AddComponent<SpriteRenderer>();
            var h = go.AddComponent<TopDown_custom_health>(); h.InitialHealth = 10; h.MaximumHealth = 10; h.Model = model;
            var monster = go.AddComponent<TopDown_custom_monster>(); monster.CharacterType = Character.CharacterTypes.AI;
            monster.status_effects_parent = StatusEffects(go);
            go.AddComponent<CharacterMovement>().WalkSpeed = 2f;
            go.AddComponent<AIBrain>();
            go.AddComponent<PolyNavAgent_with_TopDownEngine>();
            // extra runs last, so it can override the body's defaults: the guardian's 60 health,
            // the portal's walk speed of 0, the follow missile's speed of 5.
            extra(go);
        });
    }

    // A boss's shot with its Model (turned to its way) and its touch damage on the player.
    static GameObject PlainProjectile(string name, float speed, float life, int damage)
    {
        return UnityHost.Prefab(name, g =>
        {
            Child(g, "Model");
            g.layer = Layer("Projectiles");
            g.AddComponent<CircleCollider2D>().isTrigger = true;
            // The kinematic body lets the trigger report contacts while the Projectile moves it,
            // with no gravity acting on it.
            g.AddComponent<Rigidbody2D>().isKinematic = true;
            var p = g.AddComponent<Projectile>(); p.Speed = speed; p.LifeTime = life;
            var touch = g.AddComponent<DamageOnTouch>(); touch.TargetLayerMask = LayerMask.GetMask("Player"); touch.DamageCaused = damage;
        });
    }

    static IndicatorController BossIndicator(GameObject parent, string name, int lines = 0)
    {
        var i = Piece<IndicatorController>(parent, name);
        // With `lines` at 0 none are made. The flower and storm indicators have none, the rapid
        // indicator six and the moving one two.
        for (int k = 0; k < lines; k++) Child<LineIndicator>(i.gameObject, "Line" + k).AddComponent<IndicatorSettings>();   // each line with its settings
        return i;
    }

    // ---- Spark's bosses ----
    // A Bomb_lover_bomb (a pooled bomb whose range indicator holds its IndicatorSettings on a child); the line bomb (Bomb lover's
    // and Adam's, set on the floor) also has its line indicator, one IndicatorSettings per line it blows along (up, right, down, left).
    static GameObject LoverBomb(string name, bool line)
    {
        return UnityHost.Prefab(name, g =>
        {
            var b = Child(g, "Bomb"); b.AddComponent<Rigidbody2D>().isKinematic = true;
            var model = Piece<SpriteRenderer>(b, "Model");
            var ind = Piece<IndicatorController>(g, "Boom_range");
            // A range of 2 matches boom_radius 2 below, so the drawn range and the blast agree.
            var settings = Piece<IndicatorSettings>(ind.gameObject, "Settings"); settings.SetRange(2f); settings.SetFillSpeed(2f);
            var bl = g.AddComponent<Bomb_lover_bomb>();
            bl.bomb = b.transform; bl.model = model; bl.boom_range_indicator = ind; bl.damage_on_touch = Piece<TopDown_Custom_DamageOnTouch>(g, "Damage_on_touch");
            bl.shadow = Child(g, "Shadow"); bl.boom_vfx = Child(g, "Boom_vfx");
            bl.boom_radius = 2f; bl.boom_damage = 20; bl.throw_time = 0.5f;
            bl.target_layer = LayerMask.GetMask("Player");
            // A thrown or set bomb stops here. A line bomb goes on and lowers boom_damage from 20
            // to 15.
            if (!line) return;
            bl.is_linear_bomb = true; bl.boom_damage = 15; bl.small_boom_spawn_interval = 1.5f;
            bl.small_bomb_vfx = Child(g, "Small_bomb_vfx"); bl.small_bomb_vfx.SetActive(false);
            bl.line_boom_indicator = Piece<IndicatorController>(g, "Line_indicator");
            foreach (var up in new[] { Vector3.up, Vector3.right, Vector3.down, Vector3.left })
            {
                // transform.up turns each settings object along its line. Each takes range 6,
                // three times the round blast's 2.
                var s = Piece<IndicatorSettings>(bl.line_boom_indicator.gameObject, "Line_" + up); s.transform.up = up; s.SetRange(6f); s.SetFillSpeed(1f);
            }
        });
    }

    // The small blasts a line bomb leaves along its lines (Global_pools, found by name).
    static void LineBombPools()
    {
        var pools = GameObject.Find("Global_pools");
        // Spark and Lormevan both call this, and the check keeps one shared pool of 12.
        // Global_pools must be an active object in the scene: GameObject.Find skips inactive ones,
        // and a null here throws.
        if (pools.transform.Find("Bomb_lover_small_boom_pool") == null)
            Pooler(pools, "Bomb_lover_small_boom_pool", UnityHost.Prefab("Small_boom", g => g.AddComponent<MMPoolableObject>().LifeTime = 0.5f), 12);
    }

    // Bomb lover: her thrown and set bombs and her line bombs.
    static GameObject BombLoverPrefab()
    {
        return MapBossPrefab("Bomb_lover", 1000, go =>
        {
            var lover = go.AddComponent<Bomb_lover_script>();
            // Each boss keeps its own pools: 20 bombs and 3 line bombs here, while Adam builds his
            // own 3 line bombs.
            lover.bomb_pool = Pool(go, "Bomb_pool", LoverBomb("Bomb_lover_bomb", false), 20);
            lover.linear_bomb_pool = Pool(go, "Line_bomb_pool", LoverBomb("Line_bomb", true), 3);
            lover.throw_point = Child(go, "Throw_point").transform;
            lover.count_per_line = 3; lover.set_interval = 0.1f; lover.interval_ang = 36f; lover.spawn_line_bomb_interval = 0.3f;
            go.AddComponent<Death_event>().call = "OnDeath";   // her death feedback
            Wire(lover);
            // her tree: throw, walk setting bombs, the big bang, line bombs
            BossTree(go, BossTrigger("Throw_bomb_ready"), new Boss_clip { call = "Throw_bomb", length = 1.5f },
                new Boss_clip { call = "Move_and_set_bombs", length = 3f }, new Boss_clip { call = "Move_end", length = 0.5f },
                new Boss_clip { call = "Big_bang_ready", length = 2f }, new Boss_clip { call = "Big_bang", length = 0.5f },
                new Boss_clip { call = "Spawn_line_bomb", length = 3f });
        });
    }

    static GameObject RangerPrefab()
    {
        return MapBossPrefab("Ranger", 1000, go =>
        {
            RangerParts(go.AddComponent<Ranger_script>());
            // her tree: three moves inside the fence (the second aims the double shot), the double shot, the snipe, the rapid shot
            // (its six lines aimed, then fired), the death flower and the bullet storm (each: charge, spray while running, end)
            BossTree(go, new Boss_clip { call = "Moving", length = 0.8f }, new Boss_clip { call = "Moving", length = 0.8f },
                new Boss_clip { call = "Moving", length = 0.8f }, new Boss_clip { call = "Moving_shot", length = 0.5f }, new Boss_clip { call = "Snipe", length = 1.5f },
                new Boss_clip { call = "Set_rapid_shot_indicator", arg = true, length = 1f }, new Boss_clip { call = "Rapid_shot", length = 0.5f },
                new Boss_clip { call = "Death_flower_ready", length = 1f }, new Boss_clip { call = "Death_flower", length = 2f }, new Boss_clip { call = "Death_flower_end", length = 0.5f },
                new Boss_clip { call = "Bullet_storm_ready", length = 1f }, new Boss_clip { call = "Bullet_storm", length = 2f }, new Boss_clip { call = "Bullet_storm_end", length = 0.5f });
        });
    }

    // The ranger's indicators, gun and pools (the Ranger boss, and Adam's ranger clones).
    static void RangerParts(Ranger_script ranger)
    {
        var go = ranger.gameObject;
        // Six lines for the rapid shot, two for the moving shot.
        ranger.rapid_shot_indicator = BossIndicator(go, "Rapid_indicator", 6);
        ranger.moving_shot_indicator = BossIndicator(go, "Moving_indicator", 2);
        ranger.death_flower_indicator = BossIndicator(go, "Flower_indicator");
        ranger.bullet_storm_indicator = BossIndicator(go, "Storm_indicator");
        ranger.rapid_weapon = Piece<ProjectileWeapon>(go, "Rapid_weapon");
        ranger.shoot_vfx_pool = Pool(go, "Shoot_vfx_pool", UnityHost.Prefab("Shoot_vfx"), 6);
        ranger.snipe_pool = Pool(go, "Snipe_pool", UnityHost.Prefab("Snipe_mark"), 1);
        // One chained assignment gives all three the Player mask.
        ranger.rapid_shot_layer = ranger.death_flower_target_layer = ranger.bullet_storm_target_layer = LayerMask.GetMask("Player");
        ranger.rapid_shot_damage = 20;
        // the death flower's and bullet storm's range (their indicators' settings), mesh bounds and spray vfx
        ranger.death_flower_settings = Piece<IndicatorSettings>(ranger.death_flower_indicator.gameObject, "Settings"); ranger.death_flower_settings.SetRange(8f);
        ranger.bullet_storm_settings = Piece<IndicatorSettings>(ranger.bullet_storm_indicator.gameObject, "Settings"); ranger.bullet_storm_settings.SetRange(8f);
        ranger.death_flower_test = IndicatorMesh(go, "Flower_mesh"); ranger.bullet_storm_test = IndicatorMesh(go, "Storm_mesh");
        ranger.death_flower_vfx = Child(go, "Flower_vfx"); ranger.death_flower_vfx.SetActive(false);
        ranger.bullet_storm_vfx = Child(go, "Storm_vfx"); ranger.bullet_storm_vfx.SetActive(false);
        go.AddComponent<Death_event>().call = "OnDeath";   // its death feedback
        Wire(ranger);
    }

    // An indicator's mesh (Mesh_Testing, whose renderer's mesh bounds it widens so the indicator is always drawn).
    static Mesh_Testing IndicatorMesh(GameObject parent, string name)
    {
        // The MeshFilter goes in beside the renderer, since a MeshRenderer draws the mesh its
        // filter holds.
        var m = Piece<Mesh_Testing>(parent, name); m.meshRenderer = m.gameObject.AddComponent<MeshRenderer>(); m.gameObject.AddComponent<MeshFilter>(); return m;
    }

    static BF_arm_hand Hand(GameObject arm, string name, bool left, GameObject projectile)
    {
        // The left hand sits at (-4, -2) and the right at (4, -2) under the arm.
        var go = PointAt(arm, name, new Vector3(left ? -4 : 4, -2));
        var hand = go.AddComponent<BF_arm_hand>();
        hand.is_left_hand = left;
        hand.hand_image = Child(go, "Hand_image").transform;
        hand.shadow = Child(go, "Shadow").transform;
        hand.anim = go.AddComponent<Animator>();
        hand.rocket_punch_indicator = Piece<IndicatorController>(go, "Punch_indicator");
        hand.slam_indicator = Piece<IndicatorController>(go, "Slam_indicator");
        Piece<IndicatorSettings>(hand.slam_indicator.gameObject, "Settings");
        hand.sweep_indicator = Piece<IndicatorController>(go, "Sweep_indicator");
        hand.debugging_mesh = Piece<Mesh_Testing>(go, "Debug_mesh");
        hand.debugging_mesh.meshRenderer = hand.debugging_mesh.gameObject.AddComponent<MeshRenderer>();
        hand.debugging_mesh.gameObject.AddComponent<MeshFilter>();
        hand.slam_vfx = Child(go, "Slam_vfx"); hand.slam_vfx.SetActive(false);
        hand.slam_ready_vfx = Child(go, "Slam_ready_vfx"); hand.slam_ready_vfx.SetActive(false);
        hand.punch_collider = Child(go, "Punch_collider"); hand.punch_collider.SetActive(false);
        hand.sweep_collider = Child(go, "Sweep_collider"); hand.sweep_collider.SetActive(false);
        hand.slam_target_layer = LayerMask.GetMask("Player");
        // Each hand gets its own pool of 16, built from the one shared projectile prefab.
        hand.slam_projectile_pool = Pool(go, "Slam_projectile_pool", projectile, 16);
        hand.slam_projectile_spawner_pool = Pool(go, "Spawner_pool", UnityHost.Prefab("Projectile_spawner"), 4);
        hand.hands_up_time = 0.1f; hand.hands_down_time = 0.1f; hand.return_time = 0.2f;
        hand.slam_count = 1; hand.slam_indicator_time = 1f; hand.slam_stop_time = 0.2f; hand.slam_chase_speed = 30f;
        hand.slam_interval = 0.4f; hand.leaving_interval = 0f; hand.slam_damage = 20; hand.slam_damage_radius = 3f;
        hand.punch_indicator_time = 1f; hand.punch_pull_time = 0.5f; hand.punch_charge_time = 0.2f; hand.punch_chase_speed = 30f;
        hand.punch_move_time = 0.5f; hand.punch_move_distance = 20f; hand.punch_impact_count = 4; hand.punch_damage = 15; hand.punch_damage_radius = 3f;
        hand.sweep_positioning_time = 0.3f; hand.sweep_indicator_time = 0.3f; hand.sweep_speed = 40f; hand.sweep_stop_delay = 0.2f;
        Wire(hand);
        return hand;
    }

    // BF arm: two hands, the missile launchers, and the field marks it puts up (BF_arm_properties).
    static GameObject BFArmPrefab()
    {
        var props = UnityHost.Prefab("BF_arm_properties", g =>
        {
            g.tag = "BF_arm_properties";
            Child(g, "DroneSpawnPoints");
            var l = Child(g, "Sweep_to_left_point");
            // Sweep to the left: both hands travel 20 units leftward, the left from 10 to -10 and
            // the right from 14 to -6, so the right stays 4 units behind.
            PointAt(l, "Left_hand_start_point", new Vector3(10, 0)); PointAt(l, "Left_hand_end_point", new Vector3(-10, 0));
            PointAt(l, "Right_hand_start_point", new Vector3(14, 0)); PointAt(l, "Right_hand_end_point", new Vector3(-6, 0));
            var r = Child(g, "Sweep_to_right_point");
            // Sweep to the right, lower at y -4: the left from -14 to 6 and the right from -10 to
            // 10, again 20 units each, 4 apart.
            PointAt(r, "Left_hand_start_point", new Vector3(-14, -4)); PointAt(r, "Left_hand_end_point", new Vector3(6, -4));
            PointAt(r, "Right_hand_start_point", new Vector3(-10, -4)); PointAt(r, "Right_hand_end_point", new Vector3(10, -4));
            // At y 8 and 30 by 4, the area spans y 6 to 10 and x -15 to 15.
            var behind = PointAt(g, "Behind_area", new Vector3(0, 8)).AddComponent<BoxCollider2D>(); behind.size = new Vector2(30, 4); behind.isTrigger = true;
            PointAt(g, "Missile_start_left", new Vector3(-10, 6)); PointAt(g, "Missile_start_right", new Vector3(10, 6));
            // The missile limits at y 5 and -5 bound a band 10 units tall.
            PointAt(g, "Missile_limit_up", new Vector3(0, 5)); PointAt(g, "Missile_limit_down", new Vector3(0, -5));
        });
        // Speed 5, life 3, damage 10; both hands get this one prefab.
        var projectile = PlainProjectile("BF_slam_projectile", 5f, 3f, 10);
        // a nuclear: its range indicator fills, the bomb (model) drops, and the player within its range is hit
        var nuclear = UnityHost.Prefab("BF_nuclear", g =>
        {
            var n = g.AddComponent<BF_arm_nuclear>();
            n.indicator_ctrl = Piece<IndicatorController>(g, "Indicator");
            n.indicator_settings = Piece<IndicatorSettings>(n.indicator_ctrl.gameObject, "Settings"); n.indicator_settings.SetRange(3f); n.indicator_settings.SetFillSpeed(0.5f);
            // The model starts 6 units above the nuclear, the height the bomb drops from.
            n.model = PointAt(g, "Model", new Vector3(0, 6)).transform; n.vfx = Child(g, "Vfx"); n.vfx.SetActive(false);
            n.target_layer = LayerMask.GetMask("Player"); n.nulear_damage = 40;
        });
        // a follow missile: it chases the player, then flashes and blows up on what stands in its range
        var followMissile = MinionBody("BF_follow_missile", g =>
        {
            ChasePlayer(g.GetComponent<AIBrain>());
            // Walk speed and the nav agent's max speed are both 5.
            g.GetComponent<CharacterMovement>().WalkSpeed = 5f; g.GetComponent<PolyNavAgent_with_TopDownEngine>().maxSpeed = 5f;
            var m = g.AddComponent<BF_follow_missile>();
            m.model = g.transform.Find("Model");
            m.indicator = Piece<IndicatorController>(g, "Indicator");
            m.boom_vfx = Child(g, "Boom_vfx"); m.boom_vfx.SetActive(false);
            m.target_layer = LayerMask.GetMask("Player"); m.normal_chase_time = 2f; m.boom_radius = 2f; m.boom_damage = 20;
        });
        return MapBossPrefab("BF_arm", 3000, go =>
        {
            var arm = go.AddComponent<BF_arm_script>();
            arm.bf_arm_properties_prefab = props;
            // The Model child comes from BossBody, which runs before this.
            arm.model = go.transform.Find("Model");
            arm.camera_shake_feedback = Piece<MoreMountains.Feedbacks.MMFeedbacks>(go, "Camera_shake");
            arm.left_hand = Hand(go, "Left_hand", true, projectile); arm.right_hand = Hand(go, "Right_hand", false, projectile);
            arm.sweep_aftermath_pool = Pool(go, "Aftermath_pool", UnityHost.Prefab("Sweep_aftermath"), 4);
            arm.missile_pool = Pool(go, "Missile_pool", UnityHost.Prefab("BF_missile"), 20);
            arm.follow_missile_pool = Pool(go, "Follow_missile_pool", followMissile, 4);
            arm.is_allow_follow_missile = true;   // its slam and rocket punch send follow missiles after the player (the missile rain and sweep stop them)
            arm.missile_launch_trs = new[] { PointAt(go, "Launcher_L", new Vector3(-3, 0)).transform, PointAt(go, "Launcher_R", new Vector3(3, 0)).transform };
            arm.missile_radius = 2f; arm.missile_set_interval = 0.01f; arm.follow_missile_interval = 0.5f;
            arm.nuclear_pool = Pool(go, "Nuclear_pool", nuclear, 3); arm.nuclear_count = 2; arm.nuclear_interval = 1f;
            var health = go.GetComponent<TopDown_custom_health>();
            health.is_boss_health = true; health.DisableModelOnDeath = false;    // its death plays on the model
            go.AddComponent<Death_event>().call = "Death_anim_player";             // its death feedback
            Wire(arm);
            // its tree: the hands' slam, the missile rain, the rocket punch, the sweep, the nuclear launch (the hands slam where they are)
            BossTree(go, new Boss_clip { call = "Slam", length = 3f }, new Boss_clip { call = "Missile_rain", length = 2.5f },
                new Boss_clip { call = "Rocket_punch", length = 3.5f }, new Boss_clip { call = "Sweep", length = 3.5f }, new Boss_clip { call = "Nuclear_launch", length = 4f });
        });
    }

    // Adam: his BF ring, bunny clones, line bombs, blasts and the two ranger clones he holds off the field (inactive children).
    static GameObject AdamPrefab(string id)
    {
        return MapBossPrefab(id, 4000, go =>
        {
            var adam = go.AddComponent<Adam_script>();
            // The id is tested case-sensitively for lowercase "lormevan" and "spark".
            // "Adam_spark_01" sets only is_spark, and "Adam_lormevan_02" sets only is_lormevan. An
            // id holding neither gets no boss field, souls, guardians or map steps, only the
            // shared three.
            adam.is_lormevan = id.Contains("lormevan");
            adam.is_spark = id.Contains("spark");
            // his Spark hand and rapid shot (the ranger's gun), his Lormevan weapons
            Child(go.transform.Find("Model").gameObject, "2STAGE_Last_Boss-Hand (2)");
            // Made on both maps, though only Lormevan's Adam fills it. AdamLormevanWeapons and the
            // tree's put-away step both find their pieces under this name.
            Child(go, "Lormevan_Weapons");
            adam.rapid_shot_indicator = BossIndicator(go, "Rapid_indicator", 6);
            adam.rapid_weapon = Piece<ProjectileWeapon>(go, "Rapid_weapon");
            adam.shoot_vfx_pool = Pool(go, "Shoot_vfx_pool", UnityHost.Prefab("Shoot_vfx"), 6);
            adam.rapid_shot_layer = LayerMask.GetMask("Player");
            adam.spawner_particle = Child(go, "Spawner_particle"); adam.spawner_particle.SetActive(false);
            adam.shoot_particle = Piece<ParticleSystem>(go, "Shoot_particle");
            adam.bf_projectile_spawn_pos = Child(go, "Bf_spawn");
            adam.slam_interval = 0.3f; adam.shoot_time = 1;
            adam.slam_projectile_pool = Pool(go, "Slam_projectile_pool", PlainProjectile("Slam_projectile", 6f, 3f, 10), 8);
            adam.bunny_jump_carrot_pool = Pool(go, "Carrot_pool", EnemyBullet("Jump_carrot", 5f, 4), 16);
            adam.bunny_clone_pool = Pool(go, "Bunny_clone_pool", UnityHost.Prefab("Bunny_clone", g =>
            {
                var c = g.AddComponent<Bunny_clone_jump_shoot>(); c.bullet_count = 8; c.jump_time = 0.5f; c.stay_time = 0.3f;
            }), 2);
            // Two bunnies a time, matching the clone pool of 2.
            adam.spawn_bunny_count = 2; adam.bunny_drop_term = 0.1f;
            adam.linear_bomb_pool = Pool(go, "Line_bomb_pool", LoverBomb("Line_bomb", true), 3);
            if (adam.is_lormevan) { var f = Child(go, "Boss_field").AddComponent<BoxCollider2D>(); f.size = new Vector2(30, 30); f.isTrigger = true; adam.boss_field = f; }  // the field his line bombs ring (off Spark's fence)
            adam.line_bomb_count = 3; adam.spawn_line_bomb_interval = 0.1f;
            adam.explosion_pool = Pool(go, "Explosion_pool", UnityHost.Prefab("Hero_explosion"), 3);
            // At local x 30 this clone sits 30 units from Adam, past the 15-unit half width of a
            // 30-wide field while he is near its centre.
            adam.ranger_clone = RangerClone(go, "Ranger_clone", new Vector3(30, 0), true);    // held off the field, beside the stage
            // The second clone, at (-3, 0), starts off like the first.
            adam.ranger_clone_2 = RangerClone(go, "Ranger_clone_2", new Vector3(-3, 0), false);
            Wire(adam);
            // on Lormevan, his copy of the wizard's guardians (no rage): shielded until they fall
            if (adam.is_lormevan) Guardians<AdamPattern_SpawnGuardian>(go);
            // on Lormevan, his copy of the Dark wizard's souls: they circle him (a rotating ring) and blow up in turn
            var souls = adam.is_lormevan ? go.AddComponent<AdamPattern_CopySpawnWanderSoul>() : null;
            if (souls != null)
            {
                souls.soul_pool = Pool(go, "Adam_soul_pool", UnityHost.Prefab("Adam_soul", g =>
                {
                    var soul = g.AddComponent<AdamSoulFire>();
                    soul.model_obj = Child<SpriteRenderer>(g, "Model"); soul.model_renderer = soul.model_obj.GetComponent<SpriteRenderer>();
                    soul.explosion_damage_script = Piece<Collider_TriggerEnter_Damage_Script>(g, "Explosion");
                    soul.explosion_damage_script.gameObject.SetActive(false);
                }), 4);
                souls.rotateObject = Piece<MMAutoRotate>(go, "Soul_ring");
                // Four souls, matching the pool of 4.
                souls.wander_soul_count = 4; souls.spawn_distance = 3f; souls.distance_move_max = 5f; souls.distance_move_min = 2f; souls.explosion_interval_time = 10f;
            }
            // his tree: the BF ring, the jumping bunny clones, the line bombs (on Spark then the ranger's rapid shot, his two ranger clones
            // one after the other and the storm clone, which ends its storm itself; on Lormevan his souls, called off at the end)
            var steps = new List<ActionTask> { new Boss_clip { call = "Shoot_bf_projectile", length = 1.5f }, new Boss_clip { call = "Spawn_jump_bunny_start", length = 2f },
                new Boss_clip { call = "Spawn_line_bomb", length = 3f } };
            if (adam.is_spark) steps.AddRange(new[] { new Boss_clip { call = "Set_rapid_shot_indicator", arg = true, length = 1f }, new Boss_clip { call = "Rapid_shot", length = 0.5f },
                new Boss_clip { call = "Summon_rangers", length = 1f }, new Boss_clip { call = "Summon_rangers", length = 1f }, new Boss_clip { call = "Summon_storm", length = 5f } });
            if (souls != null) steps.AddRange(new[] { new Boss_clip { call = "Call_Spawn_Wander_Soul", length = 4f }, new Boss_clip { call = "Call_Destroy_SoulFire" } });
            if (adam.is_lormevan) steps.AddRange(AdamLormevanWeapons(go));
            // (on Lormevan, last, his guardians: when they are all down and their time has come)
            if (adam.is_lormevan) steps.Add(GuardianStep());
            BossTree(go, steps.ToArray());
            // his death feedback: its event plays his death acting on his model (Spark's Adam clears the first phase, Lormevan's is the last);
            // his body stays for his hacked time (the maps wait on it after the last boss)
            var health = go.GetComponent<TopDown_custom_health>();
            health.DisableModelOnDeath = false;
            // One chained assignment gives the hacked time and the delay before destruction the
            // same 12, so the two cannot drift apart.
            go.GetComponent<Enemy_info>().enemy_hacked_time = health.DelayBeforeDestruction = 12f;
            // DeathFeedback needs the Feedbacks child BossBody made. The phase name follows
            // is_lormevan, so Spark's Adam calls DeathActingPhase1.
            DeathFeedback(go, "Death_acting", adam, adam.is_lormevan ? "DeathActingPhase2" : "DeathActingPhase1");
        });
    }

    // Lormevan's Adam copies his map's bosses with his "Lormevan_Weapons" (put away at his death): the twin clone, the moving lasers and
    // Belial's spears; it returns their tree steps.
    static ActionTask[] AdamLormevanWeapons(GameObject go)
    {
        // Lormevan_Weapons must already exist under Adam. AdamPrefab makes it on both maps before
        // calling this; without it Find returns null and this throws.
        var weapons = go.transform.Find("Lormevan_Weapons").gameObject;
        var brain = go.GetComponent<AIBrain>();
        // the twin clone (off until he sends it): the melee clone whirls at the player and sends out crows; the ranger clone it carries
        // dashes to a field point away from the player and sprays a turning cross of shots
        var twin = go.AddComponent<AdamPattern_SpawnTweenClone>();
        var melee = twin.TweenClone = CloneBody(weapons, "Tween_clone");
        var meleeClone = melee.AddComponent<TweenMeleeBossClone>();
        meleeClone.animator = melee.transform.Find("Model").GetComponent<Animator>(); meleeClone.whirwindReadyTime = 0.8f; meleeClone.magpieReadyTime = 1.5f;
        var whirl = melee.AddComponent<TweenCopyWhirlwind>();
        whirl.min_dash_speed = 10f; whirl.max_dash_speed = 16f; whirl.change_dash_interval_time = 0.3f; whirl.dash_change_time = 0.5f;
        whirl.collider_on_interval_time = 0.1f; whirl.whirlwind_to_player = true; whirl.wall_layer = LayerMask.GetMask("Obstacles");
        whirl.whirlwind_dash_distance = 10f; whirl.wall_bound_count = 1; whirl.dash_curve = AnimationCurve.Linear(0, 0, 1, 1);
        // The clone's hammer hits for 10.
        whirl.wall_detector = WhirlHammer(melee, 10);
        var crows = melee.AddComponent<TweenCopyMagpie>();
        crows.scatter_object_pooler = Pool(melee, "Crow_pool", ScatterOrb(), 6); crows.pivot_transform = melee.transform;
        crows.transform_correction_value = 1.5f; crows.scatter_life_time = 5f; crows.create_scatter_count = 3;
        crows.scatter_shoot_delay_time = 1f; crows.scatter_rotate_speed = 90f; crows.one_time_projectile_count = 2;
        // A child of the melee clone, so hiding or showing the melee does the same to this ranger.
        var ranger = CloneBody(melee, "Ranger_clone");
        ranger.AddComponent<Face_to_target_2D>();
        var move = ranger.AddComponent<TweenCopyMoveRandPos>();
        move.move_curve = AnimationCurve.Linear(0, 0, 1, 1); move.moving_min_distance = 3f; move.moving_min_to_target_distnance = 5f; move.moving_speed = 0.4f;
        var spray = ranger.AddComponent<TweenCopyWhirlwindShooting>();
        spray.projectile_weapon = Pooler(ranger, "Whirlwind_gun", EnemyBullet("Clone_bullet", 7f, 5), 16).AddComponent<Custom_projectile_weapon>();
        spray.partner_trans = melee.transform; spray.bullet_spawn_point = ranger.transform; spray.animator = ranger.transform.Find("Model").GetComponent<Animator>();
        spray.berserkShootingMode = TweenCopyWhirlwindShooting.BerserkShootingMode.TransformTaegeuk; spray.branch_count = 4; spray.clock_wise_interval_angle = 15f;
        spray.shooting_time = 2.5f; spray.shooting_interval_time = 0.25f; spray.berserk_projectile_speed = 7f;
        var rangerClone = ranger.AddComponent<TweenRangerBossClone>();
        rangerClone.WhirlwindShooting = spray; rangerClone.MoveRandPos = move; rangerClone.StartIntervalTime = 0.5f; rangerClone.Anim = spray.animator;
        // The melee clone, and the ranger clone under it, is turned off last, once all its parts
        // are set. Boss_put_away turns it off again by its path.
        melee.SetActive(false);
        // the moving lasers: he dashes to a field point away from the player, his four lasers (left, right, upper left, upper right: his
        // second phase) turn near her and fire in turn, twice, then turn back
        var lasers = go.AddComponent<AdamPattern_MovingLaserShoot>();
        // The dash is the CharacterDash2D that BossBody's Dash made, and the orientation also
        // comes from BossBody.
        lasers.characterOrientation2D = go.GetComponent<CharacterOrientation2D>(); lasers.dash_component = go.GetComponent<CharacterDash2D>();
        lasers.ai_brain = brain; lasers.face_To_Target_2D = go.AddComponent<Face_to_target_2D>(); lasers.nav_agent = go.GetComponent<PolyNavAgent_with_TopDownEngine>();
        lasers.ListLasers = new List<GameObject> { PointAt(weapons, "Laser_left", new Vector3(-1.5f, 0)), PointAt(weapons, "Laser_right", new Vector3(1.5f, 0)),
            PointAt(weapons, "Laser_up_left", new Vector3(-1.5f, 1.5f)), PointAt(weapons, "Laser_up_right", new Vector3(1.5f, 1.5f)) };
        lasers.ListLasers.ForEach(l => Laser(l));
        lasers.moving_min_to_target_distnance = 5f; lasers.moving_speed = 0.4f; lasers.move_curve = AnimationCurve.Linear(0, 0, 1, 1);
        // The four fire 0.2 apart: left at 0, right at 0.2, upper left at 0.4, upper right at 0.6.
        lasers.left_shoot_delay = 0f; lasers.right_shoot_delay = 0.2f; lasers.left_up_shoot_delay = 0.4f; lasers.right_up_shoot_delay = 0.6f;
        lasers.pase_2 = true; lasers.laser_focusing_target_time = 0.8f; lasers.laser_rotate_speed = 10f; lasers.laser_recover_rotate_time = 0.5f;
        lasers.re_shooting_ready_delay = 1.5f; lasers.laser_shooting_count = 2;
        // Belial's spears: five appear on an arc above him, face the player, then rush at her one after the other
        var belial = go.AddComponent<AdamPattern_Belial>();
        belial.ai_brain = brain;
        belial.spear_object_pooler = Pool(weapons, "Spear_pool", UnityHost.Prefab("Belial_spear", g =>
        {
            Child(g, "Model");
            g.layer = Layer("Projectiles");
            g.AddComponent<CircleCollider2D>().isTrigger = true; g.AddComponent<Rigidbody2D>().isKinematic = true;
            var touch = g.AddComponent<DamageOnTouch>(); touch.TargetLayerMask = LayerMask.GetMask("Player"); touch.DamageCaused = 15;
            g.AddComponent<Weapon_Face_To_Target>(); g.AddComponent<SimpleRush>();
        }), 5);
        belial.appear_radius = 3f; belial.appear_angle = 120f; belial.appear_count = 5; belial.appear_interval = 0.1f;
        belial.spear_flying_speed = 0.6f; belial.spear_flying_distance = 18f; belial.flying_interval = 0.15f;
        // his tree's Lormevan steps: the crows set on his target, the twin clone sent out, and once it has fought, put away; the moving
        // lasers (he stands, dashes, fires, his lasers turn back, he moves again); Belial's spears
        return new ActionTask[] { new Boss_crows_target(), new Boss_clip { call = "SpawnTweenClone", length = 8f },
            new Boss_put_away { on = "Lormevan_Weapons/Tween_clone", variable = "Is_Tween_Spawned" },
            new Boss_clip { call = "CanMoveSet", arg = false }, new Boss_clip { call = "DashToRandPos", length = 0.6f }, new Boss_clip { call = "CallShooting", length = 4.8f },
            new Boss_clip { call = "WeaponRotationReset", length = 0.5f }, new Boss_clip { call = "CanMoveSet", arg = true },
            new Boss_clip { call = "CallSpawnSpear", length = 1f }, new Boss_clip { call = "CallShootSpear", length = 1.5f } };
    }

    // A clone Adam sends out (it can't be hit): its model, character, controller, orientation and dash.
    static GameObject CloneBody(GameObject parent, string name)
    {
        var g = Child(parent, name);
        Child<SpriteRenderer>(g, "Model").AddComponent<Animator>();
        // A plain Character with no health component, so nothing can damage the clone.
        g.AddComponent<Character>().CharacterType = Character.CharacterTypes.AI;
        g.AddComponent<TopDownController2D>();
        g.AddComponent<CharacterOrientation2D>();
        Dash(g);
        return g;
    }

    // The whirlwind's wall detector (off until the spin starts) with its hammer that hits the player (the tween melee's, and Adam's twin clone's).
    static Wall_Detector WhirlHammer(GameObject body, int damage)
    {
        var detector = Piece<Wall_Detector>(body, "Wall_detector");
        var hammer = Child(detector.gameObject, "Hammer");
        var reach = hammer.AddComponent<CircleCollider2D>(); reach.radius = 1.5f; reach.isTrigger = true;
        var hit = hammer.AddComponent<DamageOnTouch>(); hit.TargetLayerMask = LayerMask.GetMask("Player"); hit.DamageCaused = damage;
        // Turned off after the hammer is built under it, so the hammer starts off too.
        detector.gameObject.SetActive(false);
        return detector;
    }

    // A scatter orb (the Valkyrie ranger's, and the crows of Adam's twin clone): it circles its pivot and fires curving shots that hurt the player.
    static GameObject ScatterOrb()
    {
        return UnityHost.Prefab("Scatter_orb", g =>
        {
            g.AddComponent<MMPoolableObject>();
            var orb = g.AddComponent<Projectile_Scatter>(); orb.sprite = g.AddComponent<SpriteRenderer>();
            // Four shots to start; the pool grows when more are asked for.
            orb.pooler = g.AddComponent<MMSimpleObjectPooler>(); orb.pooler.PoolSize = 4; orb.pooler.PoolCanExpand = true;
            orb.pooler.GameObjectToPool = UnityHost.Prefab("Scatter_shot", s =>
            {
                s.AddComponent<MMPoolableObject>(); s.layer = Layer("Projectiles");
                s.AddComponent<CircleCollider2D>().isTrigger = true; s.AddComponent<Rigidbody2D>().isKinematic = true;
                var touch = s.AddComponent<DamageOnTouch>(); touch.TargetLayerMask = LayerMask.GetMask("Player"); touch.DamageCaused = 5;
                var curve = s.AddComponent<Projectile_Bezier_Movement>(); curve.duration = 1f; curve.movement_curve = AnimationCurve.Linear(0, 0, 1, 1);
            });
            orb.movement_curve = AnimationCurve.Linear(0, 0, 1, 1); orb.projectile_bezier_duration = 1f; orb.shooting_interval = 0.1f;
            orb.real_end_point_correction_val = 3f; orb.min_control_point = 2f; orb.max_control_point = 4f;
            orb.min_control_point_angle = 20f; orb.max_control_point_angle = 40f; orb.correction_end_angle_min = 10f; orb.correction_end_angle_max = 20f;
        });
    }

    // A body's death feedback (Feedbacks/DeathFeedback, its health's death feedbacks) whose event calls `call` on `to`.
    static void DeathFeedback(GameObject body, string eventName, Component to, string call)
    {
        // The body must have a "Feedbacks" child, or Find returns null and this throws.
        var death = Piece<MMFeedbacks>(body.transform.Find("Feedbacks").gameObject, "DeathFeedback");
        var ev = Piece<Feedback_event>(death.gameObject, eventName); ev.to = to; ev.call = call;
        death.Feedbacks.Add(ev);
        // This replaces any death feedbacks the health held before.
        body.GetComponent<Health>().DeathMMFeedbacks = death;
    }

    static Ranger_script RangerClone(GameObject adam, string name, Vector3 local, bool storm)
    {
        // 500 health each; the clone's name doubles as its enemy id.
        var g = BossBody(PointAt(adam, name, local), name, 500);
        var r = g.AddComponent<Ranger_script>();
        RangerParts(r);
        r.is_clone = true; r.circleR = 6f; r.objSpeed = 90f;
        // the storm clone's tree (on while it is out): charge, the circling bullet storm, its end, then it calls itself off (Adam's Destroy_storm)
        if (storm) BossTree(g, new Boss_clip { call = "Bullet_storm_ready", length = 1f }, new Boss_clip { call = "Circle_bullet_storm", length = 3f },
            new Boss_clip { call = "Bullet_storm_end", length = 0.5f }, new Boss_clip { call = "End_circle_storm", length = 1f });
        // Only the storm clone's tree owner is turned on. The other clone keeps the disabled owner
        // BossBody gave it, and both stay off as objects.
        g.GetComponent<BehaviourTreeOwner>().enabled = storm;
        g.SetActive(false);
        return r;
    }

    // ---- Lormevan's bosses ----
    // Dark wizard: the guardians he calls on his chain (shielded until the last one falls: at his appearance, then again once they
    // have all fallen and his respawn time has passed); the wander souls he sends out and blows up; his rage on his minions (shielded
    // while he casts it, then faster and harder for a while, the souls out too); the nether portals he opens in the round field
    // (imps come out, void wanderers once he is below his HP ratio; once he has opened his most he closes them all); and DangDang,
    // who chases the player and bites where it stops (its three jaws while his rage cools down).
    static GameObject DarkWizardPrefab()
    {
        var soulFire = MinionBody("Soul_fire", g =>
        {
            g.AddComponent<TopDown_Custom_DamageOnTouch>().DamageCaused = 3;
            g.AddComponent<Warning_Outline_Use>();
            var soul = WizardMinion<SoulFire>(g);
            soul.movement = g.AddComponent<Zigzag_Movement>();
            soul.model_obj = g.transform.Find("Model").gameObject;
            soul.model_renderer = soul.model_obj.GetComponent<SpriteRenderer>();
            soul.custom_outline = new WarningOutLine();
            soul.damage_obj = Child(g, "Explosion");
            var blast = soul.damage_obj.AddComponent<CircleCollider2D>(); blast.radius = 2f; blast.isTrigger = true;
            soul.damage_obj.AddComponent<Rigidbody2D>().isKinematic = true;
            soul.explosion_damage_script = soul.damage_obj.AddComponent<Collider_TriggerEnter_Damage_Script>();
            // The event is set, not left null.
            soul.explosion_damage_script.event_On_Disable = new UnityEngine.Events.UnityEvent();
            soul.damage_obj.SetActive(false);
            soul.explosion_damage = 15; soul.explosion_life_time = 0.3f; soul.touch_damage = 3;
            // Raged, a soul's touch and explosion damage double (3 to 6, 15 to 30), and it moves
            // 1.5 times as fast.
            soul.upgrade_touch_damage_ratio = 2f; soul.upgrade_explosion_damage_ratio = 2f; soul.upgrade_movement_speed_ratio = 1.5f;   // raged
        });
        return MapBossPrefab("Dark_Wizard", 2000, go =>
        {
            var souls = go.AddComponent<Pattern_SpawnWanderSoul>();
            souls.soul_pool = Pool(go, "Soul_pool", soulFire, 4);
            souls.wander_soul_count = 4; souls.spawn_distance = 3f;
            // Min and max are both 10, so every soul lives 10.
            souls.wander_soul_life_time_min = 10f; souls.wander_soul_life_time_max = 10f;
            souls.move_speed = 2f; souls.move_start_interval = 0.2f; souls.zig_zag_correction_angle = 30f; souls.zig_zag_distance = 1f;
            souls.zig_zag_count_min = 1; souls.zig_zag_count_max = 2;
            souls.explosion_casting_time = 1f;
            var rage = go.AddComponent<Pattern_Rage>();
            rage.pattern_spawn_soul = souls; rage.cooltime = 8f; rage.rage_keep_time = 5f;
            Guardians<Pattern_SpawnGuardian>(go).rage_pattern = rage;
            var portals = go.AddComponent<Pattern_NetherPortal>();
            portals.rage_pattern = rage;
            portals.pooler_portal_object = Pool(go, "Portal_pool", NetherPortalPrefab(), 2);
            // The portal pool of 2 matches the most he opens. With 2000 health and a ratio of 0.5,
            // void wanderers replace imps once he falls below 1000.
            portals.max_portal_spawn_count = 2; portals.spawn_interval_time = 3f; portals.voidwanderer_spawn_ratio = 0.5f;
            var dangdang = go.AddComponent<Pattern_Spawn_DangDang>();
            dangdang.rage_pattern = rage; dangdang.dangdang_obj = DangDang(go);
            Wire(souls); Wire(rage); Wire(portals); Wire(dangdang);
            // his tree: his guardians (when they are all down and their time has come), the souls out, his rage on his minions (while
            // some are out and it has cooled down), the souls blown up and called off, the portals (all closed once the most are open,
            // else one more), DangDang (its three jaws while the rage cools)
            string[] minions = { "Is_Minion_Alive" }, cooling = { "Is_Rage_CoolTiming" }, portalsLeft = { "Is_not_max_portal_count" };
            // Both rage steps need minions out and no cooldown running. The Damage_Enabled step
            // plays only during the cooldown, undoing what Damage_Disabled set. The two portal
            // steps test the same key opposite ways, so exactly one of them plays each pass. Both
            // DangDang steps need it not spawned; the three-jaw one is tried first and also needs
            // the cooldown.
            BossTree(go, GuardianStep(),
                new Boss_clip { call = "Call_Spawn_Wander_Soul", length = 3f },
                new Boss_clip_if { when = minions, unless = cooling, call = "Damage_Disabled_Spawned_Minions", length = 1f },
                new Boss_clip_if { when = minions, unless = cooling, call = "Upgrade_Spawned_Minions", length = 1.5f },
                new Boss_clip_if { when = cooling, call = "Damage_Enabled_Spawned_Minions" },
                new Boss_clip { call = "Call_Explosion_Wander_Soul", length = 3f }, new Boss_clip { call = "Call_Destroy_SoulFire" },
                new Boss_clip_if { unless = portalsLeft, call = "Call_Destroy_All_Portal" }, new Boss_clip_if { when = portalsLeft, call = "Call_Create_Portal", length = 1f },
                new Boss_clip_if { when = new[] { "Is_not_dangdang_spawned", "Is_Rage_CoolTiming" }, call = "Spawn_3Dan_DangDangYee", length = 1f },
                new Boss_clip_if { when = new[] { "Is_not_dangdang_spawned" }, call = "Spawn_DangDangYee", length = 1f });
        });
    }

    // A wizard minion's parts: its rage icon and shield (off), no shield effects, and its death feedback: OnDead (off the map's
    // enemies, back from its rage) and UnRegister_Rage_Mosnter (off the rage pattern's minions).
    static T WizardMinion<T>(GameObject g) where T : Wizard_Minion
    {
        var m = g.AddComponent<T>();
        m.rage_icon_obj = Child(g, "Rage_icon"); m.rage_icon_obj.SetActive(false);
        m.shield_obj = Child(g, "Shield"); m.shield_obj.SetActive(false);
        // An empty array, not null: the minion has no shield effects to play.
        g.GetComponent<TopDown_custom_health>().shield_effects = new ParticleSystem[0];
        // DeathFeedback finds "Feedbacks" by name, and a MinionBody body has none. The child is
        // made here only when missing, so a BossBody body keeps its own.
        if (g.transform.Find("Feedbacks") == null) Child(g, "Feedbacks");
        DeathFeedback(g, "On_dead", m, "OnDead");
        // This reads the DeathMMFeedbacks that DeathFeedback has just set. The Off_rage event goes
        // into its list after On_dead.
        var off = Piece<Feedback_event>(g.GetComponent<Health>().DeathMMFeedbacks.gameObject, "Off_rage"); off.to = m; off.call = "UnRegister_Rage_Mosnter";
        g.GetComponent<Health>().DeathMMFeedbacks.Feedbacks.Add(off);
        return m;
    }

    // A boss's guardian pattern (the wizard's, Adam's copy): three guardians on his chain, circling him nearer and farther by turns;
    // his shield (its hit effect plays on a blocked hit); his blackboard's guardian keys as the graph holds them (none out yet, no wait).
    static T Guardians<T>(GameObject boss) where T : Pattern_SpawnGuardian
    {
        var p = boss.AddComponent<T>();
        p.shield_obj = Child(boss, "Guardian_shield"); p.shield_obj.SetActive(false);
        // This replaces the boss's shield_effects with the single Shield_hit effect.
        boss.GetComponent<TopDown_custom_health>().shield_effects = new[] { Piece<ParticleSystem>(p.shield_obj, "Shield_hit") };   // (played on a blocked hit)
        p.guardian_pooler = Pool(boss, "Guardian_pool", GuardianPrefab(), 3);
        // Three guardians from a pool of 3, with a respawn wait of 8.
        p.will_spawn_guardian_count = 3; p.spawn_distance = 2.5f; p.respawn_behaviour_interval = 8f;
        p.rotate_angle = 2f; p.upgrade_rotate_angle = 3f; p.is_clockwise = true;
        // They circle between radius 2 and 3.5 around the boss.
        p.max_radius = 3.5f; p.min_radius = 2f; p.distance_correction_value = 0.02f; p.move_distance_time_range_min = 1f; p.move_distance_time_range_max = 2f;
        var bb = boss.GetComponent<Blackboard>();
        // With Is_not_guardian_spawned true and an interval time of 0, GuardianStep passes on its
        // first visit.
        bb.SetVariableValue("Is_not_guardian_spawned", true); bb.SetVariableValue("Spawn_Guardian_interval_time", 0f);
        Wire(p);
        return p;
    }

    // The tree's guardian step: his guardians called when they are all down and their time has come.
    static ActionTask GuardianStep()
    {
        return new Boss_clip_if { when = new[] { "Is_not_guardian_spawned" }, after = "Spawn_Guardian_interval_time", call = "Spawn_Guardian", length = 1.5f };
    }

    // A guardian: it circles its master on its chain and shoots back at the player each time the damage it took reaches its ratio of its
    // health (its damage feedback counts the hit); its protect field (the upgraded pattern's) shields the minions in it.
    static GameObject GuardianPrefab()
    {
        var pools = GameObject.Find("Global_pools");
        // Built once in Global_pools and found by name. The guardian reaches it through
        // projectile_pool_name, so the two strings must match. Both the wizard and Lormevan's Adam
        // build guardians, and the check keeps a second pool from being made.
        if (pools.transform.Find("Guardian_projectile_pool") == null) Pooler(pools, "Guardian_projectile_pool", EnemyBullet("Guardian_projectile", 70f, 8), 6);
        return MinionBody("Guardian", g =>
        {
            var h = g.GetComponent<TopDown_custom_health>(); h.InitialHealth = 60; h.MaximumHealth = 60;
            g.AddComponent<Enemy_info>().type = Enemy_tag.Summon;
            var touch = g.AddComponent<TopDown_Custom_DamageOnTouch>(); touch.TargetLayerMask = LayerMask.GetMask("Player"); touch.DamageCaused = 5;
            var guardian = WizardMinion<Guardian>(g);
            guardian.model_renderer = g.transform.Find("Model").GetComponent<SpriteRenderer>(); guardian.max_hitEffectBlend = 1f;
            // With 60 health and a ratio of 0.25, the guardian fires back each time another 15
            // damage has been taken.
            guardian.attack_cycle_ratio = 0.25f; guardian.projectile_pool_name = "Guardian_projectile_pool"; guardian.projectile_speed = 70f;   // (7 units a second)
            guardian.weapon = Piece<Custom_projectile_weapon>(g, "Weapon"); guardian.shoot_pos = guardian.weapon.transform;
            guardian.monster_protect_field = Child(g, "Protect_field");
            var field = guardian.monster_protect_field.AddComponent<CircleCollider2D>(); field.radius = 3f; field.isTrigger = true;
            guardian.monster_protect_field.AddComponent<Rigidbody2D>().isKinematic = true;
            guardian.monster_protect_field.AddComponent<Damage_Disable_Field>();
            guardian.monster_protect_field.SetActive(false);
            var chain = Child(g, "Chain");
            guardian.chain_to_boss_monster = chain.AddComponent<Chaining_To_Target>();
            guardian.chain_to_boss_monster.chainLine = chain.AddComponent<LineRenderer>(); guardian.chain_to_boss_monster.chaining_pos = chain.transform;
            chain.SetActive(false);
            guardian.shadow = Child(g, "Shadow");
            guardian.upgrade_roate_speed_ratio = 2f; guardian.upgrade_damage_ratio = 2f;
            // This looks up the Feedbacks child that WizardMinion made above, so WizardMinion must
            // run first.
            var hit = Piece<MMFeedbacks>(g.transform.Find("Feedbacks").gameObject, "DamageFeedback");
            var taken = Piece<Feedback_event>(hit.gameObject, "Damage_takken"); taken.to = guardian; taken.call = "Damage_Takken";
            hit.Feedbacks.Add(taken); h.DamageMMFeedbacks = hit;
        });
    }

    // A nether portal (pooled, hurtable): once opened it sends out an imp each interval, a void wanderer instead once its master's health
    // is below the ratio; both chase the player, raged by his rage.
    static GameObject NetherPortalPrefab()
    {
        GameObject Summon<T>(string name, int hp) where T : Wizard_Minion
        {
            return EnemyPrefab<TopDown_custom_health>(name, hp, g =>
            {
                g.GetComponent<Enemy_info>().type = Enemy_tag.Summon;
                var m = WizardMinion<T>(g);
                // Imps and void wanderers take the same rage ratios: 1.5 times the walk speed and
                // double damage.
                if (m is Imp imp) { imp.upgrade_walk_speed_ratio = 1.5f; imp.upgrade_damage_ratio = 2f; }
                if (m is VoidWanderer w) { w.upgrade_walk_speed_ratio = 1.5f; w.upgrade_damage_ratio = 2f; }
                Wire(m);
            });
        }
        // Imps have 20 health, void wanderers 40.
        var imps = Summon<Imp>("Imp", 20);
        var wanderers = Summon<VoidWanderer>("Void_wanderer", 40);
        return MinionBody("Nether_portal", g =>
        {
            var h = g.GetComponent<TopDown_custom_health>(); h.InitialHealth = 40; h.MaximumHealth = 40;
            // A walk speed of 0 keeps the portal in place.
            g.GetComponent<CharacterMovement>().WalkSpeed = 0f;
            g.AddComponent<Enemy_info>().type = Enemy_tag.Summon;
            var portal = g.AddComponent<NetherPortal>();
            portal.imp_monster_pool = Pool(g, "Imp_pool", imps, 4);
            portal.voidwanderer_monster_pool = Pool(g, "Void_wanderer_pool", wanderers, 2);
        });
    }

    // DangDang (the wizard's child until he sends it out): after its ready time it chases the player over its warning carpets, stops
    // within biting range, warns and bites there; its three-jaw form bites three times, growing. Its jaws bite the player in their circle.
    static DangDangYee DangDang(GameObject wizard)
    {
        var body = EnemyPrefab<TopDown_custom_health>("DangDang", 60, g =>
        {
            g.GetComponent<Enemy_info>().type = Enemy_tag.Summon;
            g.AddComponent<Warning_Outline_Use>();
            var d = WizardMinion<DangDangYee>(g);
            d.custom_outline = new WarningOutLine { life_time = 0.5f };
            // The biting range of 1.5 matches each jaw's bite radius below.
            d.biting_range = 1.5f; d.follow_player_speed = 4f; d.follow_player_time = 3f; d.damage = 12;
            d.pattern_ready_time = 0.5f; d.pattern_bite_timing_interval_time = 0.2f; d.pattern_bite_end_delay_time = 0.8f; d.pattern_restart_interval_time = 2f;
            d.upgrade_touch_damage_ratio = 2f; d.upgrade_skill_damage_ratio = 2f; d.upgrade_follow_speed_ratio = 1.5f;
            d.upgrade_add_force_value = 2f; d.bite_interval_time = 0.8f; d.scale_up_value = 0.2f; d.max_scale = 1.6f;
            d.upgarde_bite_end_delay_time = 1f; d.upgarde_bite_restart_interval_time = 2f;
            d.warning_carpet = Child(g, "Warning_carpet"); d.warning_carpet.SetActive(false);
            d.warning_backcarpet = Child(g, "Warning_backcarpet"); d.warning_backcarpet.SetActive(false);
            // A local function capturing g: each jaw gets its own bite circle and the body's
            // health.
            DangDang_Apear_Skill Jaw(string name)
            {
                var jaw = Piece<DangDang_Apear_Skill>(g, name); jaw.life_time = 0.6f; jaw.main_health = g.GetComponent<TopDown_custom_health>();
                var bite = Child(jaw.gameObject, "Bite");
                var c = bite.AddComponent<CircleCollider2D>(); c.radius = 1.5f; c.isTrigger = true;
                bite.AddComponent<Rigidbody2D>().isKinematic = true;
                jaw.skill_damage_script = bite.AddComponent<Collider_TriggerEnter_Damage_Script>();
                jaw.skill_damage_script.event_On_Disable = new UnityEngine.Events.UnityEvent();
                // The bite circle and the jaw both start off.
                bite.SetActive(false); jaw.gameObject.SetActive(false);
                return jaw;
            }
            d.bite_object = Jaw("Bite_jaw");
            // Jaw0 to Jaw2 serve the three-jaw form; the single bite uses Bite_jaw.
            d.list_dangdang_skill_objects = Enumerable.Range(0, 3).Select(i => Jaw("Jaw" + i)).ToList();
            d.action_on_dead = new UnityEngine.Events.UnityEvent();
            Wire(d);
        });
        // With worldPositionStays false, DangDang keeps its local position under the wizard.
        body.transform.SetParent(wizard.transform, false);
        body.SetActive(false);
        return body.GetComponent<DangDangYee>();
    }

    // A laser spear (Hild_laser_spear with its beam, model, animator and muzzle particle) on the player's layer mask.
    static Hild_laser_spear Laser(GameObject go)
    {
        var l = go.AddComponent<Hild_laser_spear>();
        l.model = Child(go, "Model");
        l.line = Piece<LineRenderer>(l.model, "Beam");   // (on the model, which turns it to its aim)
        l.anim = go.AddComponent<Animator>();
        l.shoot_particle = Child(go, "Shoot_particle"); l.shoot_particle.SetActive(false);
        l.laser_target_layer = LayerMask.GetMask("Player");
        // A length of 80 carries a beam from a root 40 units out on one side to 40 units out on
        // the other.
        l.laser_damage = 30; l.show_delay = 0.2f; l.before_delay = 0.3f; l.laser_life_time = 0.5f; l.after_delay = 0.2f; l.laser_length = 80f;
        return l;
    }

    static GameObject LaserAt(GameObject parent, string name, Vector3 at, Vector3 up)
    {
        // The point is turned before the laser is added.
        var g = PointAt(parent, name, at); g.transform.up = up; Laser(g); return g;
    }

    // Hild: her spear slash, flying and laser spears, shock waves and the ultimate's field lasers (roots she leaves at the map centre).
    static GameObject HildPrefab()
    {
        var shooter = UnityHost.Prefab("Spear_shooter", g =>
        {
            // At local x 15 the strip sits on a 30-wide field's edge; at 2 by 10 it spans y -5 to
            // 5.
            var strip = PointAt(g, "Shoot_positions", new Vector3(15, 0)).AddComponent<BoxCollider2D>();   // the strip on the field's edge (turned with the shooter)
            strip.size = new Vector2(2, 10); strip.isTrigger = true;
        });
        return MapBossPrefab("Hild", 3000, go =>
        {
            var hild = go.AddComponent<Hild_script>();
            hild.anim = go.transform.Find("Model").GetComponent<Animator>();
            hild.shadow = Child(go, "Shadow");
            hild.warning = go.transform.Find("Model").gameObject.AddComponent<Warning_outline>();
            hild.slash_vfx = Child(go, "Slash_vfx");
            hild.spear_shooter_prefab = shooter;
            var ult = Child(Child(go, "Ultimate_root"), "Ultimate");
            // Each pair faces inward from 40 units out, with the second beam 1 unit off the
            // first's line: H0 at y 0 and H1 at y 1, V0 at x 0 and V1 at x 1.
            hild.ultimate_lasers = new[] { LaserAt(ult, "H0", new Vector3(-40, 0), Vector3.right), LaserAt(ult, "H1", new Vector3(40, 1), Vector3.left),
                LaserAt(ult, "V0", new Vector3(0, -40), Vector3.up), LaserAt(ult, "V1", new Vector3(1, 40), Vector3.down) };
            var last = Child(Child(go, "Last_root"), "Last");
            hild.ultimate_last_lasers = new[] { LaserAt(last, "Vertical", new Vector3(0, -40), Vector3.up), LaserAt(last, "Horizontal", new Vector3(-40, 0), Vector3.right) };
            // The EdgeCollider2D triggers give each wave line a hit shape.
            var wave = Piece<LineRenderer>(go, "Wave"); wave.gameObject.AddComponent<EdgeCollider2D>().isTrigger = true;
            var wave2 = Piece<LineRenderer>(go, "Wave2"); wave2.gameObject.AddComponent<EdgeCollider2D>().isTrigger = true;
            hild.shock_wave_lines = new[] { wave, wave2 };
            hild.damage_layer = LayerMask.GetMask("Player");
            hild.laser_spear_pool = Pool(go, "Laser_spear_pool", UnityHost.Prefab("Laser_spear", g => Laser(g)), 4);
            hild.flying_spear_pool = Pool(go, "Flying_spear_pool", UnityHost.Prefab("Flying_spear"), 6);
            // the rush: the small spears it throws out sideways from two points, two passes across the field
            hild.small_spear_pool = Pool(go, "Small_spear_pool", UnityHost.Prefab("Small_spear"), 8);
            hild.miniSpearPoints = new[] { PointAt(go, "Mini_spear_left", new Vector3(-1, 0)).transform, PointAt(go, "Mini_spear_right", new Vector3(1, 0)).transform };
            // Setting Transform.right makes the two points face outward, left and right.
            hild.miniSpearPoints[0].right = Vector3.left; hild.miniSpearPoints[1].right = Vector3.right;
            hild.rush_count = 2; hild.miniSpearShootInterval = 0.1f;
            hild.shoot_spear_count = 4; hild.shoot_spear_interval = 0.1f; hild.spear_move_time = 1f;
            hild.spear_slash_first_delay = 0.2f; hild.spear_slash_mid_delay = 0.8f; hild.spear_slash_last_delay = 0.2f;
            hild.spear_slash_atk_radius = 3f; hild.slash_damage = 20;
            hild.laser_set_start_dist = 20f; hild.laser_set_end_dist = 15f; hild.laser_spear_set_time = 0.3f; hild.laser_spear_life_time = 1.5f;
            hild.rampage_count = 3; hild.rampage_shoot_interval = 0.3f;
            hild.laser_spear_angle = 90f; hild.loop_count = 1; hild.laser_set_interval = 0.1f;
            hild.shock_wave_segments = 36; hild.shock_wave_start_radius = 2f; hild.shock_wave_end_radius = 12f; hild.shock_wave_time = 1f;
            hild.shock_wave_count = 2; hild.shock_wave_interval = 0.5f; hild.shock_wave_disappear_time = 0.3f;
            hild.ultimate_laser_expand_time = 0.5f; hild.ultimate_last_laser_time = 0.5f;
            go.AddComponent<Orientation_for_spark_bosses>();
            go.GetComponent<TopDown_custom_health>().is_boss_health = true;
            Wire(hild);
            // her tree: the spear slash, the flying spears, the laser ring and the laser rampage (each after its ready clip), the shock waves,
            // the ultimate, the rush, the super flying spears
            BossTree(go, new Boss_clip { call = "Spear_slash", length = 2.5f }, new Boss_clip { call = "Flying_spear", length = 3f },
                new Boss_clip { call = "Hild_wa_sans_ready", length = 0.5f }, new Boss_clip { call = "Hild_wa_sans", length = 3.5f },
                new Boss_clip { call = "Laser_spear_rampage_ready", length = 0.5f }, new Boss_clip { call = "Laser_spear_rampage", length = 3.5f },
                new Boss_clip { call = "Shock_wave", length = 3f }, new Boss_clip { call = "Ultimate_attck_ready", length = 1.6f },
                new Boss_clip { call = "Ultimate_attack", length = 2.9f }, new Boss_clip { call = "Ultimate_attck_end", length = 1.5f },
                new Boss_clip { call = "Spear_rush_ready", length = 1f }, new Boss_clip { call = "Spear_rush", length = 3.5f }, new Boss_clip { call = "Spear_rush_end", length = 1.6f },
                new Boss_clip { call = "Super_flying_spear", length = 2f });
            // A fixed dash of 5 in 0.2 covers 25 units a second. The cooldown is unlimited, so
            // only the tree paces it.
            var dash = go.GetComponent<CharacterDash2D>(); dash.DashMode = CharacterDash2D.DashModes.Fixed; dash.Cooldown.Unlimited = true; dash.DashDistance = 5f; dash.DashDuration = 0.2f;
        });
    }

    static Angry_Mode_On Angry(GameObject boss)
    {
        var a = boss.AddComponent<Angry_Mode_On>();
        a.model_renderer = boss.transform.Find("Model").GetComponent<SpriteRenderer>();
        a.angry_obj = Child(boss, "Angry"); a.angry_obj.SetActive(false);
        // Empty, not null.
        a.indicators = new IndicatorController[0];
        a.translate_time = 1f;
        return a;
    }

    // The TweenBoss duo: the manager (the wave's boss) holding the melee (grab, whirlwind) and the ranger (arrow rain); both leave it for the field.
    static GameObject TweenBossPrefab()
    {
        return UnityHost.Prefab("TweenBoss", go =>
        {
            go.tag = "Enemy"; go.layer = Layer("Enemies");
            go.AddComponent<CircleCollider2D>().isTrigger = true;
            go.AddComponent<AIBrain>();
            // The manager's 2000 equals its two halves' 1000 each.
            var h = go.AddComponent<TopDown_custom_health>(); h.InitialHealth = 2000; h.MaximumHealth = 2000;
            var duo = go.AddComponent<Tween_Boss_Manager>();
            duo.character_state = go.AddComponent<Character>();
            go.AddComponent<PolyNavAgent_with_TopDownEngine>();
            var info = go.AddComponent<Enemy_info>(); info.enemy_id = "TweenBoss"; info.type = Enemy_tag.Boss;
            go.AddComponent<BehaviourTreeOwner>().enabled = false;
            var melee = BossBody(Child(go, "Tween_melee"), "Valkyrie_Melee", 1000);   // (the halves' enemy ids the Lormevan manager knows)
            // The halves stand at x -5 and 5, 10 apart.
            melee.transform.localPosition = new Vector3(-5, 0);
            var grap = melee.AddComponent<Pattern_DariusGrap>();
            var chain = Child(melee, "Chain");
            grap.chain = chain.AddComponent<Chaining_To_Target>();
            grap.chain.chainLine = chain.AddComponent<LineRenderer>(); grap.chain.chaining_pos = chain.transform;
            grap.grap_indicator = Piece<IndicatorController>(melee, "Grap_indicator");
            grap.grap_and_attack_indicator = Piece<IndicatorController>(melee, "Grap_attack_indicator");
            grap.grap_indicator_fixing = IndicatorMesh(melee, "Grap_mesh"); grap.grap_and_attack_indicator_fixing = IndicatorMesh(melee, "Grap_attack_mesh");
            grap.animator = melee.transform.Find("Model").GetComponent<Animator>();
            // A grab reach of 6 sits inside the manager's grab range of 7, set below.
            grap.grap_distance = 6f; grap.attraction_correction_range = 1.5f; grap.graping_time = 0.5f;
            grap.graping_curve = AnimationCurve.Linear(0, 0, 1, 1);
            // the berserk grab: a short wait, the grab, then the blow on the player pulled in
            grap.berserk2_grap_ready_time = 0.3f; grap.berserk2_grap_distance = 6f; grap.berserk2_attack_ready_time = 0.5f; grap.berserk2_attack_timing_delay_time = 0.2f;
            grap.berserk2_attack_damage = 15; grap.berserk2_attack_range = 3f;
            melee.AddComponent<Face_to_target_2D>();
            var whirl = melee.AddComponent<Pattern_HammeringWhirlwind>();
            whirl.rock_weapon = Piece<Rock_Fall_Weapon>(melee, "Rock_weapon");
            // the whirlwind: it spins at the player and on off the field's edge, bouncing once; its hammer (on with the wall detector) hits the player
            whirl.custom_dash_speed = 12f; whirl.whirlwind_dash_distance = 10f; whirl.wall_bound_count = 1; whirl.collider_on_interval_time = 0.1f;
            // hammer_damage is set before WhirlHammer reads it, so the hammer hits for 10.
            whirl.wall_layer = LayerMask.GetMask("Obstacles"); whirl.hammer_damage = 10;
            whirl.wall_detector = WhirlHammer(melee, whirl.hammer_damage);
            duo.melee_angry = Angry(melee);
            var ranger = BossBody(Child(go, "Tween_ranger"), "Valkyrie_Ranger", 1000);
            ranger.transform.localPosition = new Vector3(5, 0);
            var rain = ranger.AddComponent<Pattern_ArrowRain>();
            rain.rain_area_count = 4; rain.correction_value = 3f; rain.detect_wall_radius = 0.5f;
            rain.range_damage = 4; rain.damage_interval_time = 0.2f; rain.rain_life_time = 3f;
            rain.arrow_rain_count = 3; rain.arrow_shoot_interval_time = 0.3f; rain.warning_delay = 0.25f;
            rain.berserk_tick_damage = 9; rain.field_life_time = 4f;   // (the fields' pooled life time, which ends the berserk ones; the normal ones end first, by their rain_life_time)
            var bow = Child(ranger, "Arrow_rain_weapon");
            var rainPool = bow.AddComponent<MMSimpleObjectPooler>();
            rainPool.GameObjectToPool = UnityHost.Prefab("Arrow_rain_area", g =>
            {
                // This reads rain.field_life_time, so that value is set above it.
                g.AddComponent<MMPoolableObject>().LifeTime = rain.field_life_time;
                var area = g.AddComponent<CircleCollider2D>(); area.isTrigger = true; area.radius = 1.5f;
                g.AddComponent<Collider_TickDamage_Script>();
            });
            // Six areas, more than the rain_area_count of 4.
            rainPool.PoolSize = 6;
            rain.arrow_rain_weapon = bow.AddComponent<Arrow_Rain_Weapon>();
            rain.partner_buff_object = Child(ranger, "Partner_buff");
            rain.partner_buff_object.AddComponent<Collider_TickDamage_Script>();
            rain.warning_outline = ranger.AddComponent<Warning_Outline_Use>();
            rain.normal_out_line_info = new WarningOutLine(); rain.berserker_out_line_info = new WarningOutLine();
            rain.animator = ranger.transform.Find("Model").GetComponent<Animator>();
            // the Valkyrie ranger's scatter: orbs circling her that fire curving shots at the target (its berserk counts when the duo turns)
            var scatter = ranger.AddComponent<Pattern_Projectile_Scatter>();
            scatter.scatter_object_pooler = Pool(ranger, "Scatter_pool", ScatterOrb(), 6);
            scatter.pivot_transform = ranger.transform; scatter.transform_correction_value = 1f; scatter.scatter_life_time = 3f; scatter.scatter_rotate_speed = 90f;
            scatter.create_scatter_count = 3; scatter.one_time_projectile_count = 2; scatter.scatter_shoot_delay_time = 1f;
            scatter.berserk_create_scatter_count = 5; scatter.berserk_one_time_projectile_count = 4; scatter.berserk_scatter_shoot_delay_time = 0.5f;
            scatter.berserk_projectile_speed = 9f;
            // her dash to a random point of the round field away from the player (MovingRandPos, with her facing, SB_Face_To_Target), and her
            // bow (RangerBow): a volley of arrows at the player (MoveAndShooting) and a fan through her partner (ShootSpecialProjectile, facing
            // him as she draws); berserk, the fan is the raccoon tornado, four arms of stars spinning out of her
            ranger.AddComponent<SB_Face_To_Target>();
            // DestroyImmediate removes the stock orientation at once. A deferred Destroy would
            // leave it on the body beside Custom_CharacterOrientation2D until the frame ends.
            // RangerBow reads that custom orientation's model, so this must stay above the
            // RangerBow call.
            UnityEngine.Object.DestroyImmediate(ranger.GetComponent<CharacterOrientation2D>());   // her orientation flips her sprite, whose side her bow shoots from
            var facing = ranger.AddComponent<Custom_CharacterOrientation2D>(); facing.model = rain.animator.GetComponent<SpriteRenderer>(); facing.ModelShouldFlip = true;
            ranger.GetComponent<CharacterDash2D>().Cooldown.Unlimited = true;   // (her dash has no cooldown: the tree paces it)
            var move = ranger.AddComponent<Pattern_MovingRandPos>();
            move.move_curve = AnimationCurve.Linear(0, 0, 1, 1); move.moving_min_distance = 4f; move.moving_min_to_target_distnance = 6f;
            move.moving_speed = 0.4f; move.berserk_moving_speed = 0.3f;
            var volley = ranger.AddComponent<Pattern_MoveAndShooting>();
            // A speed of 120 matches the arrow prefab's own speed in RangerBow.
            volley.projectile_weapon = RangerBow(ranger); volley.projectile_speed = 120f; volley.berserk_projectile_speed = 160f;
            var fan = ranger.AddComponent<Pattern_ShootSpecialProjectile>();
            // The fan shares the volley's bow.
            fan.projectile_weapon = volley.projectile_weapon; fan.partner_trans = melee.transform; fan.animator = rain.animator; fan.bullet_spawn_point = ranger.transform;
            fan.dispersed_count = 5; fan.dispersed_angle = 40f; fan.shoot_ready_time = 0.5f;
            fan.berserkShootingMode = Pattern_ShootSpecialProjectile.BerserkShootingMode.TransformTaegeuk; fan.branch_count = 4; fan.clock_wise_interval_angle = 15f;
            fan.shooting_time = 2f; fan.shooting_interval_time = 0.15f; fan.berserk_projectile_speed = 80f; fan.berserk_shoot_ready_time = 0.5f;
            // The ranger's tree reads these two names through Boss_call ("Arrow_rain",
            // "Special_shoot"). They must match its steps below and hold the patterns whose
            // Call_Shooting is invoked.
            ranger.GetComponent<Blackboard>().SetVariableValue("Arrow_rain", rain); ranger.GetComponent<Blackboard>().SetVariableValue("Special_shoot", fan);
            duo.ranger_angry = Angry(ranger);
            duo.melee = melee; duo.ranger = ranger;
            duo.melee_blackboard = melee.GetComponent<Blackboard>(); duo.ranger_blackboard = ranger.GetComponent<Blackboard>();
            duo.melee_health = melee.GetComponent<MMHealthBar>(); duo.ranger_health = ranger.GetComponent<MMHealthBar>();
            duo.default_interval_time = 2f; duo.berserk_mode_interval_time = 1f; duo.pattern_grap_range = 7f;
            Wire(duo); Wire(grap); Wire(whirl); Wire(rain); Wire(scatter); Wire(move); Wire(volley); Wire(fan);
            // each half: its death feedback tells the manager (before its death event reaches the map manager), its blackboard holds
            // the manager and the berserk turn's feedbacks, and its tree finds the player, asks the manager for the joint pattern, plays
            // its side, and once the pattern is Berserk plays the turn (once) and its berserk side
            foreach (var half in new[] { melee, ranger })
            {
                var feedbacks = half.transform.Find("Feedbacks").gameObject;
                DeathFeedback(half, "Manager_event", duo, half == melee ? "Melee_On_Dead" : "Ranger_On_Dead");
                var bb = half.GetComponent<Blackboard>();
                // HalfTree's BBParameters look up "Boss_manager", "Turn_start" and "Turn_end" by
                // name. Renaming one here means renaming it there too.
                bb.SetVariableValue("Boss_manager", duo);
                bb.SetVariableValue("Turn_start", Piece<MMFeedbacks>(feedbacks, "Turn_angry_start"));
                bb.SetVariableValue("Turn_end", Piece<MMFeedbacks>(feedbacks, "Turn_angry_end"));
            }
            // Every half's tree runs in this order: find the target, call the manager, play its
            // own steps, then Boss_check on Pattern_index. Only when that is Berserk do the turn
            // feedbacks play, with a 1 delay and a 0.5 end delay, and then the berserk steps.
            void HalfTree(GameObject half, ActionTask[] own, params ActionTask[] berserk)
            {
                // A BBParameter given only a name, read from the half's own blackboard variable
                // "Boss_manager" set above.
                var manager = new BBParameter<Tween_Boss_Manager> { name = "Boss_manager" };
                BossTree(half, new ActionTask[] { new Action_find_target { target = new BBParameter<GameObject>() }, new Action_call_simple_function { boss_manager = manager } }
                    .Concat(own).Concat(new ActionTask[] { new Boss_check { variable = "Pattern_index", value = Tween_Boss_Manager.JointPattern.Berserk },
                    new Action_call_simple_func_delay { boss_manager = manager, start_feedbacks = new BBParameter<MMFeedbacks> { name = "Turn_start" },
                        end_feedbacks = new BBParameter<MMFeedbacks> { name = "Turn_end" }, delay_time = 1f, end_delay = 0.5f } }).Concat(berserk).ToArray());
            }
            // the melee chases, casts its grab (its indicator) and grabs, spins its whirlwind, then tells the manager its pattern ended
            // (the ranger's ring is set anew); berserk, it grabs and strikes
            HalfTree(melee, new ActionTask[] { new Boss_clip { call = "Call_ChasingStart", length = 1.5f }, new Boss_clip { call = "Call_Casting_Grap", length = 1f },
                new Boss_clip { call = "Call_Grap", length = 1.5f }, new Boss_clip { call = "Hammering_Start", length = 3f },
                new Boss_call { variable = "Boss_manager", call = "Call_Pos_Reset_When_Melee_Pattern_End" } },
                new Boss_clip { call = "Call_BerserkOther_StartGrap", length = 1f }, new Boss_clip { call = "Call_BerserkOther_Attack", length = 1f });
            // the ranger warns a ring round the melee and rains on it, shoots its rain, sends out its scatter, dashes off for her dash's time
            // and turns back to the player, fires her volley, draws her fan and fires it (for the times her fan sets); her rain's and her
            // fan's Call_Shooting each called on its own pattern
            ActionTask WaitFor(string key) { return new NodeCanvas.Tasks.Actions.Wait { waitTime = new BBParameter<float> { name = key } }; }
            // The rain's and the fan's Call_Shooting go through Boss_call and the blackboard names
            // set above. A fixed wait of 2 follows the rain.
            HalfTree(ranger, new ActionTask[] { new Boss_clip { call = "Call_Drawing", length = 0.5f }, new Boss_clip { call = "Call_Shooting_In_Grap_Range", length = 0.5f },
                new Boss_call { variable = "Arrow_rain", call = "Call_Shooting" }, new NodeCanvas.Tasks.Actions.Wait { waitTime = 2f }, new Boss_clip { call = "Create_Projectile_Scatter", length = 1.5f },
                new Boss_clip { call = "Call_Move" }, WaitFor("Move_time"), new Boss_clip { call = "ReFacing" }, new Boss_clip { call = "Call_Shoot", length = 1f },
                new Boss_clip { call = "Shoot_Ready" }, WaitFor("SpecialShoot_ready_time"), new Boss_call { variable = "Special_shoot", call = "Call_Shooting" },
                WaitFor("SpecialShoot_shooting_time"), new Boss_clip { call = "Shoot_End", length = 0.5f } });
        });
    }

    // The Valkyrie ranger's bow (Custom_projectile_weapon, its arrow pool on it): arrows from the shoot point on her facing side (outside
    // her body) that burst into stars on an enemy they cross (Dispersed_Projectile), and its star pool, which it fires itself berserk.
    static Custom_projectile_weapon RangerBow(GameObject ranger)
    {
        var arrow = PlainProjectile("Ranger_arrow", 120f, 3f, 12);
        // Six stars per burst, so the star pool of 24 holds four full bursts.
        var burst = arrow.AddComponent<Dispersed_Projectile>(); burst.is_init = true; burst.dispersed_count = 6; burst.dispersed_projectile_speed = 80f;
        var star = PlainProjectile("Ranger_star", 80f, 2f, 7); star.AddComponent<Dispersed_Projectile>();
        var bow = Pooler(ranger, "Bow", arrow, 8).AddComponent<Custom_projectile_weapon>();
        bow.star_pooler = Pool(bow.gameObject, "Star_pool", star, 24);
        // The ranger must already carry Custom_CharacterOrientation2D. Otherwise GetComponent
        // returns null and this throws.
        bow.sprite_renderer = ranger.GetComponent<Custom_CharacterOrientation2D>().model;
        // The shoot points sit at x -2 and 2.
        bow.left_shoot_point = PointAt(ranger, "Shoot_left", new Vector3(-2, 0)).transform; bow.right_shoot_point = PointAt(ranger, "Shoot_right", new Vector3(2, 0)).transform;
        bow.weapon_owner = ranger.GetComponent<Character>();
        return bow;
    }

    // ---- loop boundaries: walking into one edge of the map puts the walker just inside the opposite edge ----
    public static void LoopBoundaries(float half)
    {
        var edges = new GameObject("Loop_map_boundaries");
        // With half at 20, the left box sits at x -20, 2 wide and 40 tall, spanning x -21 to -19
        // and y -20 to 20. The up and down boxes span x -20 to 20. The boxes overlap in each
        // corner, so a walker there touches two edges at once.
        LoopEdge(edges, Loop_boundary_type.Left, new Vector3(-half, 0), new Vector2(2, 2 * half));
        LoopEdge(edges, Loop_boundary_type.Right, new Vector3(half, 0), new Vector2(2, 2 * half));
        LoopEdge(edges, Loop_boundary_type.Up, new Vector3(0, half), new Vector2(2 * half, 2));
        LoopEdge(edges, Loop_boundary_type.Down, new Vector3(0, -half), new Vector2(2 * half, 2));
    }

    static void LoopEdge(GameObject parent, Loop_boundary_type type, Vector3 at, Vector2 size)
    {
        // Named from the enum, as "Left_boundary".
        var g = PointAt(parent, type + "_boundary", at);
        var box = g.AddComponent<BoxCollider2D>(); box.size = size; box.isTrigger = true;
        var b = g.AddComponent<Loop_map_boundary>();
        // The offset of 2 equals the boxes' thickness of 2.
        b.boundary_type = type; b.offset = 2f; b.recognize_interval = 0.2f;
        // Players and enemies both loop.
        b.target_layer = LayerMask.GetMask("Player", "Enemies");
    }
}

// A feedback of a prefab's MMFeedbacks whose play event (wired in the inspector, as MMFeedbackEvents, or an animation clip's event)
// calls a method on another of its objects.
public class Feedback_event : MMFeedback
{
    public Component to;
    public string call;
    /// <summary>
    /// base.Play runs first, and the message goes out only while this feedback is Active.
    /// SendMessage reaches every MonoBehaviour on `to`'s GameObject that has a method named `call`,
    /// not only `to`. By default it logs an error when none has one. `to` must be set, or this
    /// throws.
    /// </summary>
    public override void Play(Vector3 position, float feedbacksIntensity = 1.0f) { base.Play(position, feedbacksIntensity); if (Active) to.SendMessage(call); }
}

// The graph's guarded clip (its CheckVariable and time conditions before the clip): it plays only while each `when` variable is true,
// no `unless` one is, and the level's time has reached the `after` one; else the tree goes on past it.
public class Boss_clip_if : Boss_clip
{
    /// <summary>
    /// Both default to empty arrays, never null, so All and Any can run on them.
    /// </summary>
    public string[] when = new string[0], unless = new string[0];
    /// <summary>
    /// Null means no time gate.
    /// </summary>
    public string after;
    /// <summary>
    /// A variable counts only if it exists and holds a boxed true. A missing variable or any
    /// non-bool value reads as false, so a misspelt key in `when` keeps the clip from ever playing,
    /// and one in `unless` never blocks it.
    /// </summary>
    bool Holds(string variable) { var v = blackboard.GetVariable(variable); return v != null && Equals(v.value, true); }
    protected override void OnExecute()
    {
        var time = after == null ? null : blackboard.GetVariable(after);
        // All three gates must pass for the clip to play. An empty `when` passes, since All over
        // nothing is true. An empty `unless` blocks nothing, since Any over nothing is false. A
        // null `after`, or an `after` name the blackboard lacks, drops the time gate. The time
        // value is converted to a float, so a stored 0, as the guardian interval starts, passes
        // from the level's first frame.
        if (when.All(Holds) && !unless.Any(Holds) && (time == null || Time.timeSinceLevelLoad >= Convert.ToSingle(time.value))) base.OnExecute();
        else EndAction(true);
    }
}

// The graph's call of a method on a blackboard variable's component (NodeCanvas's ExecuteFunction task): on that component only.
public class Boss_call : ActionTask
{
    public string variable, call;
    /// <summary>
    /// The variable must exist and hold a Component, or this throws before any call. `call` must
    /// name a public method with no parameters on the value's runtime type. A method that takes
    /// arguments throws when invoked with none, and GetMethod throws on an overloaded name.
    /// </summary>
    protected override void OnExecute() { var c = (Component)blackboard.GetVariable(variable).value; c.GetType().GetMethod(call).Invoke(c, null); EndAction(true); }
}

// The graph's check of a blackboard variable (NodeCanvas's CheckVariable condition): the branch after it plays only while it holds.
public class Boss_check : ActionTask
{
    public string variable;
    public object value;
    /// <summary>
    /// The match is object.Equals on the boxed values, so the types must agree as well as the
    /// values: a JointPattern value never equals the same number stored as an int. A missing
    /// variable ends the task as failed, not with an error.
    /// </summary>
    protected override void OnExecute() { var v = blackboard.GetVariable(variable); EndAction(v != null && Equals(v.value, value)); }
}

// The graph's SetField: the twin clone's crows aim at his target (TweenCopyMagpie.testTarget, his AIBrain's Target).
public class Boss_crows_target : ActionTask
{
    /// <summary>
    /// Searching inactive children is needed here. The twin clone that holds the TweenCopyMagpie is
    /// built turned off, and a plain GetComponentInChildren would skip it and return null.
    /// </summary>
    protected override void OnExecute() { agent.GetComponentInChildren<TweenCopyMagpie>(true).testTarget = agent.GetComponent<AIBrain>().Target; EndAction(true); }
}

// The graph's SetObjectActive and SetBoolean: his child `on` put away and the blackboard's `variable` cleared.
public class Boss_put_away : ActionTask
{
    public string on, variable;
    /// <summary>
    /// `on` is a path below the agent, as "Lormevan_Weapons/Tween_clone". Transform.Find follows it
    /// through inactive children as well, and a path that finds nothing throws here. The bool is
    /// cleared right after the object is hidden, so the two stay in step.
    /// </summary>
    protected override void OnExecute() { agent.transform.Find(on).gameObject.SetActive(false); blackboard.SetVariableValue(variable, false); EndAction(true); }
}
