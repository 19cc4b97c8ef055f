using System;
using Dorsatra.Roguelike;
using Dorsatra.Roguelike.TopDown_Custom;
using MoreMountains.Tools;
using MoreMountains.TopDownEngine;
using NodeCanvas.Framework;
using NodeCanvas.BehaviourTrees;
using TMPro;
using UnityEngine;

// A Parasol run (FlowWorld) with the boss HUD and the Steam manager, and boss bodies built as their prefabs hold them.
public static class BossWorld
{
    // Security level 3: three bosses a run; the first two drop the relic chest, the last ends the run.
    public static FlowWorld.Run Run(int level = 3)
    {
        // FlowWorld.StartRun, with the bosses' fence prefabs in the map's Addressables before they load.
        FlowWorld.Reset();
        UnityEngine.AddressableAssets.Addressables.ClearRegistry();
        foreach (var f in new[] { "Bunny_canon_fence", "Sword_queen_fence", "Parasolime_fence" })
            UnityEngine.AddressableAssets.Addressables.Register(f, FencePrefab(f), "Parasol_enemies");
        var run = FlowWorld.BuildRun("Parasol", level);
        UnityHost.Step(2);
        FlowWorld.SpawnPlayer();
        UnityHost.RunUntil(() => run.manager.is_set_upgrade, 5f);
        DamageNumbersPro.DamageNumber.Spawned.Clear();
        Steam_complete_manager.is_logined = false;
        Steam_complete_manager.save_file_name = "";
        var m = run.manager;
        m.maximum_enemy_count = 0;                  // the run's normal waves are held: the boss is the only foe here
        UnityHost.Batch(() =>
        {
            new GameObject("Steam_complete_manager").AddComponent<Steam_complete_manager>();
            var hud = new GameObject("Boss_HUD");
            m.boss_profile_parent = FlowWorld.Child(hud, "Boss_profile");
            m.boss_description = FlowWorld.Ui<TextMeshProUGUI>(hud, "Boss_description");
            var panel = FlowWorld.Child(hud, "Progress_panel"); panel.AddComponent<RectTransform>();
            m.progress_bar = FlowWorld.Ui<MMProgressBar>(panel, "Progress_bar");
            m.boss_hp_bar = FlowWorld.Ui<MMProgressBar>(hud, "Boss_hp_bar");
            m.boss_description.gameObject.AddComponent<Text_localizer>().table_name = "Enemy_name_DT";
            m.boss_profile_image = FlowWorld.Ui<UnityEngine.UI.Image>(hud, "Boss_profile_image");
            m.boss_spawn_warning_range = FlowWorld.Child(hud, "Boss_spawn_warning"); m.boss_spawn_warning_range.SetActive(false);
            m.boss_warning_panel = FlowWorld.Child(hud, "Boss_warning_panel"); m.boss_warning_panel.SetActive(false);
            m.boss_spawn_vfx = FlowWorld.Child(hud, "Boss_spawn_vfx"); m.boss_spawn_vfx.SetActive(false);
            new GameObject("CM_vcam").AddComponent<Cinemachine.CinemachineVirtualCamera>();
            Camera.main.gameObject.AddComponent<Cinemachine.CinemachineBrain>();
            // A fence already standing at the map centre, for the bosses whose wave is not played here.
            Fence = UnityEngine.Object.Instantiate(FencePrefab("Boss_fence")).GetComponent<Boss_fence>();
        });
        UnityHost.Step();
        return run;
    }

    public static Boss_fence Fence;

    // A boss fence prefab: its field, the warning strips of the slime wave and the spawn area.
    public static GameObject FencePrefab(string name)
    {
        return UnityHost.Prefab(name, fence =>
        {
            fence.tag = "Fence";
            var field = fence.AddComponent<BoxCollider2D>(); field.size = new Vector2(36, 24); field.isTrigger = true;
            var f = fence.AddComponent<Boss_fence>(); f.fence_range = new Vector2(10, 10); f.spawn_time = 0.2f;
            var warn = FlowWorld.Child(fence, "Warning_wave");
            for (int i = 0; i < 4; i++) FlowWorld.Child(warn, "Warning" + i).SetActive(false);
            var spawnArea = FlowWorld.Child(fence, "Spawn_area").AddComponent<BoxCollider2D>();
            spawnArea.size = new Vector2(34, 22); spawnArea.isTrigger = true;
        });
    }

    // The boss wave's steps for a pooled boss (Closed_map_game_manager's wave loop): the fence and spawn point, then Boss_spawn.
    // The scene's stand-by fence gives way to the one the wave puts up (Fence then names it).
    public static void WaveSpawn(Infinity_mode_game_manager m, GameObject boss, float waveDuration)
    {
        boss.SetActive(false);                      // the boss waits in its wave pool (pooled before its first frame)
        if (Fence != null) { UnityEngine.Object.Destroy(Fence.gameObject); UnityHost.Step(); }
        var info = boss.GetComponent<Enemy_info>();
        var point = (Vector3)typeof(Infinity_mode_game_manager).GetMethod("Get_boss_spawn_point", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(m, new object[] { info.enemy_id, boss });
        boss.transform.position = point;
        typeof(Infinity_mode_game_manager).GetMethod("Boss_spawn", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(m, new object[] { boss.transform, waveDuration });
        m.boss_infos.Add(info);
        m.active_enemies.Add(info);
        Fence = UnityEngine.Object.FindObjectOfType<Boss_fence>();
    }

    // A boss body: Boss-tagged Enemy_info, health, monster, movement, nav agent, dash, blackboard and tree owner, a Model and Feedbacks.
    public static GameObject Boss(string id, int hp, Vector3 at, Action<GameObject> extra = null)
    {
        return Boss<TopDown_custom_health>(id, hp, at, extra);
    }

    public static GameObject Boss<THealth>(string id, int hp, Vector3 at, Action<GameObject> extra = null) where THealth : TopDown_custom_health
    {
        GameObject go = null;
        UnityHost.Batch(() =>
        {
            go = new GameObject(id);
            go.tag = "Enemy";
            go.layer = LayerMask.NameToLayer("Enemies");
            go.AddComponent<CircleCollider2D>().radius = 1f;
            go.AddComponent<Rigidbody2D>();
            go.AddComponent<TopDownController2D>();
            var model = FlowWorld.Child(go, "Model");
            model.AddComponent<SpriteRenderer>(); model.AddComponent<Animator>();
            FlowWorld.Child(go, "Feedbacks");
            var health = go.AddComponent<THealth>();
            health.InitialHealth = hp; health.MaximumHealth = hp; health.Model = model;
            go.AddComponent<TopDown_custom_monster>().CharacterType = Character.CharacterTypes.AI;
            go.AddComponent<CharacterMovement>().WalkSpeed = 3f;
            go.AddComponent<CharacterOrientation2D>();
            go.AddComponent<CharacterDash2D>();
            go.AddComponent<AIBrain>();
            go.AddComponent<PolyNavAgent_with_TopDownEngine>();
            var info = go.AddComponent<Enemy_info>();
            info.enemy_id = id; info.type = Enemy_tag.Boss;
            go.AddComponent<MMHealthBar>().HealthBarType = MMHealthBar.HealthBarTypes.Existing;
            go.AddComponent<Blackboard>();
            go.AddComponent<BehaviourTreeOwner>();
            extra?.Invoke(go);
            go.transform.position = at;             // placed once built, so its parts sit where the prefab holds them
        });
        return go;
    }

    // A minion/bullet prefab with the body an enemy needs (collider, controller, health, character, movement, nav agent).
    public static GameObject Body(string name, Action<GameObject> extra = null)
    {
        return UnityHost.Prefab(name, go =>
        {
            go.tag = "Enemy";
            go.layer = LayerMask.NameToLayer("Enemies");
            go.AddComponent<CircleCollider2D>();
            go.AddComponent<TopDownController2D>();
            var model = FlowWorld.Child(go, "Model"); model.AddComponent<SpriteRenderer>();
            var h = go.AddComponent<TopDown_custom_health>(); h.InitialHealth = 10; h.MaximumHealth = 10; h.Model = model;
            go.AddComponent<TopDown_custom_monster>().CharacterType = Character.CharacterTypes.AI;
            go.AddComponent<CharacterMovement>().WalkSpeed = 2f;
            go.AddComponent<AIBrain>();
            go.AddComponent<PolyNavAgent_with_TopDownEngine>();
            extra?.Invoke(go);
        });
    }

    // An enemy bullet prefab: a pooled projectile that hurts the player on touch.
    public static GameObject Bullet(string name, float speed, int damage)
    {
        return UnityHost.Prefab(name, go =>
        {
            go.layer = LayerMask.NameToLayer("Projectiles");
            go.AddComponent<CircleCollider2D>().isTrigger = true;
            go.AddComponent<Rigidbody2D>().isKinematic = true;
            var p = go.AddComponent<Projectile>(); p.Speed = speed; p.LifeTime = 5f; p.Direction = Vector3.right;
            var touch = go.AddComponent<DamageOnTouch>();
            touch.TargetLayerMask = LayerMask.GetMask("Player"); touch.DamageCaused = damage;
        });
    }

    public static int Active(MMSimpleObjectPooler pool)
    {
        int n = 0;
        foreach (var g in pool.PooledGameObjects) if (g != null && g.activeSelf) n++;
        return n;
    }

    // The boss falls: its health is emptied as a killing blow would.
    public static void Kill(GameObject boss)
    {
        boss.GetComponent<Health>().Damage(100000, TopDown_custom_myCharacter.instance.gameObject, 0f, 0f, Vector3.zero);
    }

    // The boss as its wave left it: the run's first boss, among the active enemies.
    public static void Enter(Infinity_mode_game_manager m, GameObject boss)
    {
        m.boss_infos.Add(boss.GetComponent<Enemy_info>());
        m.active_enemies.Add(boss.GetComponent<Enemy_info>());
    }

    public static string Errors() { return string.Join("\n", UnityHost.Exceptions); }
}

// The example's Parasol run at a security level with its waves cut to one boss's wave (Wave_boss_<boss>): the boss as that
// wave brings it in (its fence up, its intro playing).
public static class ParasolBoss
{
    public static Enemy_info Wave(string boss, int level = 3, Action data = null)
    {
        string dir = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "test_" + Guid.NewGuid().ToString("N"));
        System.IO.Directory.CreateDirectory(dir);
        var gm = Session.Enter(dir, "Parasol", level, () =>
        {
            data?.Invoke();
            C_Spawn_waves_DT.GetEntity("Parasol_waves").F_dt_waves = new System.Collections.Generic.List<C_Wave_template_DT> { C_Wave_template_DT.GetEntity("Wave_boss_" + boss) };
        });
        UnityHost.RunUntil(() => gm.boss_infos.Count > 0, 30f);
        return gm.boss_infos[0];
    }

    // Its intro over: the behaviour tree is switched on and the talk that paused the run has ended.
    public static void Intro(Enemy_info boss)
    {
        UnityHost.RunUntil(() => boss.GetComponent<BehaviourTreeOwner>().enabled && !GameManager.Instance.Paused, 10f);
    }

    public static Boss_fence Fence() { return UnityEngine.Object.FindObjectOfType<Boss_fence>(); }
}
