using System.Linq;
using Dorsatra.Roguelike;
using Dorsatra.Roguelike.TopDown_Custom;
using MoreMountains.Tools;
using MoreMountains.TopDownEngine;
using UnityEngine;
using Xunit;

public class EnemyMonsterTests
{
    // The run's enemy side: data manager with the security bonuses, the run manager's exp pools, and an enemy pooler
    // built the way Infinity_mode_game_manager builds one per enemy row.
    static Infinity_mode_game_manager Run()
    {
        FlowWorld.Reset();
        PlayerSupport.Reset();
        EnemyCachingManager.enemyInfos.Clear();
        EnemyCachingManager.enemyPoolers.Clear();
        Infinity_mode_game_manager manager = null;
        UnityHost.Batch(() =>
        {
            PlayerSupport.World();
            var mgo = new GameObject("Infinity_mode_game_manager");
            mgo.SetActive(false);                               // its scene Awake is the run's (job 4); here only its enemy side is used
            manager = mgo.AddComponent<Infinity_mode_game_manager>();
            var exp = UnityHost.Prefab("Exp_currency", go =>
            {
                go.AddComponent<CircleCollider2D>().isTrigger = true;
                go.AddComponent<TrailRenderer>();
                go.AddComponent<MMPoolableObject>();
                go.AddComponent<Exp_currency>().expArrow = FlowWorld.Child(go, "Arrow");
            });
            manager.exp_currency_pools = new[] { FlowWorld.Pool(mgo, "Exp_1", exp, 2), FlowWorld.Pool(mgo, "Exp_2", exp, 2), FlowWorld.Pool(mgo, "Exp_3", exp, 2) };
            foreach (var p in manager.exp_currency_pools) p.FillObjectPool();
            manager.add_exp_table = new System.Collections.Generic.List<float> { 2, 10 };
        });
        Infinity_mode_game_manager.instance = manager;
        return manager;
    }

    static EnemySimpleObjectPooler EnemyPool(string name, int hp, int size, int capacity)
    {
        var pooler = new GameObject(name + "_pool").AddComponent<EnemySimpleObjectPooler>();
        pooler.GameObjectToPool = FlowWorld.EnemyPrefab(name, hp);
        pooler.Capacity = capacity;
        pooler.PoolSize = size;
        pooler.FillObjectPool();
        return pooler;
    }

    [Fact]
    public void Pooled_enemy_is_scaled_by_the_security_level_and_its_death_drops_exp_through_Destroy_enemy()
    {
        var manager = Run();
        UnityHost.Step();
        CombatFomulas.Add_security_normal_enemy_bonusHealth(50);   // what Security_level_manager adds for the level
        CombatFomulas.Add_security_normal_moveSpeed(20);

        var pool = EnemyPool("Normal_slime", 10, 2, 4);
        Assert.Equal(new[] { "Normal_slime-0", "Normal_slime-1" }, EnemyCachingManager.enemyInfos.Keys.OrderBy(k => k));

        var go = pool.GetPooledGameObject();
        var info = EnemyCachingManager.enemyInfos[go.name];
        info.Set_info(C_Enemy_DT.GetEntity("Normal_slime"), Enemy_tag.Normal);
        go.transform.position = new Vector3(3, 4, 0);
        go.SetActive(true);
        manager.active_enemies.Add(info);
        Assert.Equal(15, info.health.MaximumHealth);
        Assert.Equal(15, info.health.CurrentHealth);
        Assert.Equal(2.4f, go.GetComponent<CharacterMovement>().WalkSpeed, 3);

        int deaths = 0;
        var monster = go.GetComponent<TopDown_custom_monster>();
        monster.delegate_monster_death += () => deaths++;
        UnityHost.Step();
        var player = PlayerSupport.Player(new Vector3(-5, 0, 0));
        info.health.Damage(20, player.gameObject, 0, 0, Vector3.right, false);    // the player's hit
        UnityHost.Step();

        Assert.Equal(1, deaths);
        Assert.DoesNotContain(info, manager.active_enemies);
        var drop = manager.exp_currency_pools[0].PooledGameObjects.Single(g => g.activeSelf);
        Assert.Equal(new Vector3(3, 4, 0), drop.transform.position);
        Assert.Equal(1f, drop.GetComponent<Exp_currency>().exp);

        UnityHost.Run(2.5f);                                         // the dead body leaves the field and goes back to its pool
        Assert.False(go.activeSelf);
        Assert.Same(go, pool.GetPooledGameObject());
        go.SetActive(true);
        Assert.Equal(15, info.health.MaximumHealth);                // scaled from its prefab health again, not compounded
        Assert.Empty(UnityHost.Exceptions);
    }

    [Fact]
    public void Monster_events_reach_only_the_dead_and_the_slow_fill_tops_pools_up_to_capacity()
    {
        Run();
        var pool = EnemyPool("Normal_bat", 10, 2, 4);
        var a = pool.GetPooledGameObject(); a.SetActive(true);
        var b = pool.GetPooledGameObject(); b.SetActive(true);
        UnityHost.Step();
        var ma = a.GetComponent<TopDown_custom_monster>(); var mb = b.GetComponent<TopDown_custom_monster>();
        int moves = 0, crits = 0, deathsA = 0, deathsB = 0;
        ma.delegate_monster_move_start += () => moves++;
        ma.delegate_monster_critical_hitted += () => crits++;
        ma.delegate_monster_death += () => deathsA++;
        mb.delegate_monster_death += () => deathsB++;

        Roguelike_monster_event.Trigger(Roguelike_Monster_event_type.Move_start);
        Roguelike_monster_event.Trigger(Roguelike_Monster_event_type.Critical_hitted);
        Roguelike_monster_event.Trigger(Roguelike_Monster_event_type.Death);   // nobody is dead yet: ignored
        Assert.Equal((1, 1, 0, 0), (moves, crits, deathsA, deathsB));

        ma._health.SetHealth(0);
        Roguelike_monster_event.Trigger(Roguelike_Monster_event_type.Death);
        Roguelike_monster_event.Trigger(Roguelike_Monster_event_type.Death);   // a second death event is not counted twice
        Assert.Equal((1, 0), (deathsA, deathsB));
        Assert.True(ma.killed);

        EnemyCachingManager.enemyPoolers.Add(pool);
        ma.StartCoroutine(EnemyCachingManager.SlowFillCoroutine());
        UnityHost.Run(1.5f);
        Assert.Equal(4, pool.PooledGameObjects.Count);
        Assert.Empty(EnemyCachingManager.enemyPoolers);
        Assert.True(EnemyCachingManager.enemyInfos.ContainsKey("Normal_bat-3"));
        Assert.Empty(UnityHost.Exceptions);
    }
}
