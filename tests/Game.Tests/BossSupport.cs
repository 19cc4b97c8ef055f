using System;
using Dorsatra.Roguelike;
using Dorsatra.Roguelike.TopDown_Custom;
using MoreMountains.Tools;
using MoreMountains.TopDownEngine;
using NodeCanvas.Framework;
using NodeCanvas.BehaviourTrees;
using TMPro;
using UnityEngine;

// Boss bodies for the hazards no scene holds, and the boss tests' steps (count the active pooled objects, the killing blow).
public static class BossWorld
{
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
            var model = Scenes.Child(go, "Model");
            model.AddComponent<SpriteRenderer>(); model.AddComponent<Animator>();
            Scenes.Child(go, "Feedbacks");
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
            var model = Scenes.Child(go, "Model"); model.AddComponent<SpriteRenderer>();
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
