// The run's enemies: enemy, experience and boss prefabs, fences, and the map's enemy label (Addressables).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using MoreMountains.Tools;
using MoreMountains.TopDownEngine;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    public static GameObject EnemyPrefab(string name, int health)
    {
        return UnityHost.Prefab(name, g =>
        {
            g.tag = "Enemy"; g.layer = Layer("Enemies");
            Child<SpriteRenderer>(g, "Model");
            g.AddComponent<Rigidbody2D>().gravityScale = 0;
            var body = g.AddComponent<CircleCollider2D>(); body.radius = 0.5f; body.isTrigger = true;
            var ch = g.AddComponent<Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_monster>();
            ch.CharacterType = Character.CharacterTypes.AI;
            g.AddComponent<TopDownController2D>();
            var mv = g.AddComponent<CharacterMovement>(); mv.WalkSpeed = 2f;
            var h = g.AddComponent<TopDown_custom_health>();
            h.MaximumHealth = health; h.InitialHealth = health; h.CurrentHealth = health;
            var detect = g.AddComponent<AIDecisionDetectTargetRadius2D>();
            detect.Radius = 40f; detect.TargetLayer = LayerMask.GetMask("Player"); detect.ObstacleDetection = false;
            var brain = g.AddComponent<AIBrain>();
            brain.States.Add(new AIState { StateName = "Chase", Transitions = { new AITransition { Decision = detect, TrueState = "Chase" } } });
            var agent = g.AddComponent<Dorsatra.Roguelike.PolyNavAgent_with_TopDownEngine>();
            agent.maxSpeed = 2f; agent.is_infinite_mode = true;
            var touch = g.AddComponent<Dorsatra.Roguelike.TopDown_Custom.TopDown_Custom_DamageOnTouch>();
            touch.TargetLayerMask = LayerMask.GetMask("Player"); touch.DamageCaused = 5;
            var info = g.AddComponent<Dorsatra.Roguelike.Enemy_info>();
            info.enemy_id = name;
        });
    }

    static GameObject ExpPrefab(string name)
    {
        return UnityHost.Prefab(name, g =>
        {
            g.layer = Layer("Drop_item");
            var col = g.AddComponent<CircleCollider2D>(); col.radius = 0.3f; col.isTrigger = true;
            g.AddComponent<TrailRenderer>();
            g.AddComponent<MMPoolableObject>().LifeTime = 0;
            var e = g.AddComponent<Exp_currency>();
            e.expArrow = Child(g, "Exp_arrow");
        });
    }
    // A boss prefab (health bar; behaviour tree off until its intro ends) and a boss fence with its spawn area.
    static GameObject BossPrefab(string name)
    {
        var boss = EnemyPrefab(name, 200);
        boss.AddComponent<MMHealthBar>();
        boss.AddComponent<NodeCanvas.BehaviourTrees.BehaviourTreeOwner>().enabled = false;
        return boss;
    }

    static GameObject FencePrefab(string name)
    {
        return UnityHost.Prefab(name, f =>
        {
            f.tag = "Fence";
            f.AddComponent<Boss_fence>().fence_range = new Vector2(20, 20);
            Child<BoxCollider2D>(f, "Spawn_area").GetComponent<BoxCollider2D>().size = new Vector2(30, 30);
        });
    }

    // Parasol's enemies and bosses under the map's Addressables label (AddressableDataManager loads it as the run starts).
    static void ParasolEnemies()
    {
        var slime = EnemyPrefab("Normal_slime", 30);
        var bat = EnemyPrefab("Normal_bat", 20);
        var golem = EnemyPrefab("Elite_golem", 120);
        var boss = BossPrefab("Parasolime");
        var slimeModel = boss.transform.Find("Model").gameObject;
        var ps = Wire(slimeModel.AddComponent<Parasolime_script>());
        ps.anim = slimeModel.AddComponent<Animator>();
        ps.health = boss.GetComponent<Health>();
        // the encounter's boss waves (Bunny_canon, Sword_queen, Parasolime) each need the boss and its fence
        var assets = new List<GameObject> { slime, bat, golem, boss, FencePrefab("Parasolime_fence"),
            BossPrefab("Bunny_canon"), FencePrefab("Bunny_canon_fence"), BossPrefab("Sword_queen"), FencePrefab("Sword_queen_fence") };
        // a name the label already holds (the scene loaded again, or a test's own prefab) is not registered twice
        var held = UnityEngine.AddressableAssets.Addressables.LoadAssetsAsync<GameObject>("Parasol", null).Result;
        if (held != null) assets.RemoveAll(a => held.Any(h => h.name == a.name));
        UnityEngine.AddressableAssets.Addressables.RegisterLabel("Parasol", assets.ToArray());
    }
}
