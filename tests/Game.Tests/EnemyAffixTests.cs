using System.Linq;
using Dorsatra.Roguelike;
using Dorsatra.Roguelike.TopDown_Custom;
using MoreMountains.Tools;
using MoreMountains.TopDownEngine;
using UnityEngine;
using Xunit;

public class EnemyAffixTests
{
    // An elite prefab as the map holds it: Enemy_info, monster, health, an Affixes_Manager and one child per affix
    // (list_monster_affixes indexed by Monster_Affixes.MonsterAffixes), all off until the manager picks them.
    static Affixes_Manager Elite(Vector3 at, Affixes_Manager.AffixesSettingOptions option, System.Action<Affixes_Manager> set)
    {
        Affixes_Manager manager = null;
        UnityHost.Batch(() =>
        {
            var go = new GameObject("Elite_golem");
            go.tag = "Enemy";
            go.layer = LayerMask.NameToLayer("Enemies");
            go.transform.position = at;
            go.AddComponent<CircleCollider2D>();
            go.AddComponent<TopDownController2D>();
            var health = go.AddComponent<TopDown_custom_health>();
            health.InitialHealth = 50; health.MaximumHealth = 50;
            go.AddComponent<CharacterMovement>();
            go.AddComponent<TopDown_custom_monster>();
            go.AddComponent<Enemy_info>().type = Enemy_tag.Elite;
            manager = go.AddComponent<Affixes_Manager>();
            manager.setting_option = option;
            manager.list_monster_affixes = new System.Collections.Generic.List<Monster_Affixes>();
            var kinds = new System.Type[] { typeof(Affixes_Shooting_Cobra), typeof(Affixes_Shooting_Cobra), typeof(Affixes_Catapult_Boomb),
                typeof(Affixes_Trap), typeof(Affixes_Chaining), typeof(Affixes_Spread_Mines), typeof(Affixes_Dash) };
            for (int i = 0; i < kinds.Length; i++)
            {
                var child = PlayerSupport.Child(go, ((Monster_Affixes.MonsterAffixes)i).ToString());
                child.SetActive(false);
                var affix = (Monster_Affixes)child.AddComponent(kinds[i]);
                affix.affixes_coolTime = 1f;
                var cobra = affix as Affixes_Shooting_Cobra;
                if (cobra != null)
                {
                    cobra.cobra_weapon = child.AddComponent<Custom_projectile_weapon>();
                    cobra.projectile_pool_name = "Cobra_projectile_pool";
                    cobra.projectile_speed = 8f;
                }
                manager.list_monster_affixes.Add(affix);
            }
            manager.list_will_set_affixeses = new System.Collections.Generic.List<Monster_Affixes.MonsterAffixes>();
            manager.list_will_rand_set_affixeses = new System.Collections.Generic.List<Monster_Affixes.MonsterAffixes>();
            set(manager);
        });
        return manager;
    }

    // The global pools hold the enemy bullets the cobra affix fires.
    static MMSimpleObjectPooler World()
    {
        PlayerSupport.Reset();
        PlayerSupport.World();
        var pools = GameObject.Find("Global_pools");
        pools.AddComponent<GlobalPoolManager>();
        var bullet = UnityHost.Prefab("Cobra_projectile", go =>
        {
            go.AddComponent<CircleCollider2D>().isTrigger = true;
            var p = go.AddComponent<Projectile>();
            p.LifeTime = 5f;
        });
        var pool = PlayerSupport.Child(pools, "Cobra_projectile_pool").AddComponent<MMSimpleObjectPooler>();
        pool.GameObjectToPool = bullet; pool.PoolSize = 10;
        pool.FillObjectPool();
        return pool;
    }

    [Fact]
    public void Elite_gets_its_listed_affix_and_fires_it_at_the_player_on_its_cooldown()
    {
        var bullets = World();
        var elite = Elite(new Vector3(5, 0, 0), Affixes_Manager.AffixesSettingOptions.Option_Only_In_List,
            m => m.list_will_set_affixeses.Add(Monster_Affixes.MonsterAffixes.Shooting_Projectile_BeaberBang));
        var affixes = elite.list_monster_affixes;
        Assert.Equal(new[] { false, true, false, false, false, false, false }, affixes.Select(a => a.gameObject.activeSelf));

        UnityHost.Run(1f);
        Assert.DoesNotContain(bullets.PooledGameObjects, b => b.activeSelf);          // no player yet: the affix waits for its target

        PlayerSupport.Player(new Vector3(-5, 0, 0));
        UnityHost.Step(2);
        var fired = bullets.PooledGameObjects.Where(b => b.activeSelf).ToList();
        Assert.Single(fired);
        UnityHost.Run(0.5f);
        Assert.True(fired[0].transform.position.x < 4.9f && Mathf.Abs(fired[0].transform.position.y) < 0.01f, "bullet at " + fired[0].transform.position);
        UnityHost.Run(1f);
        Assert.Equal(2, bullets.PooledGameObjects.Count(b => b.activeSelf));      // one more after its cooldown

        elite.GetComponent<Enemy_info>().isSpawning = true;                       // while spawning it holds fire
        UnityHost.Run(2f);
        Assert.Equal(2, bullets.PooledGameObjects.Count(b => b.activeSelf));

        elite.gameObject.SetActive(false);                                        // back to the pool: affixes switched off
        Assert.All(affixes, a => Assert.False(a.gameObject.activeSelf));
        Assert.Empty(UnityHost.Exceptions);
    }

    [Fact]
    public void Random_affixes_are_drawn_from_the_list_and_put_back_when_the_elite_returns_to_its_pool()
    {
        World();
        var elite = Elite(Vector3.zero, Affixes_Manager.AffixesSettingOptions.Option_In_List_And_Random, m =>
        {
            m.list_will_set_affixeses.Add(Monster_Affixes.MonsterAffixes.Shooting_Projectile_Cobra);
            m.will_set_rand_affixes_count = 1;
            m.list_will_rand_set_affixeses.Add(Monster_Affixes.MonsterAffixes.Shooting_Projectile_BeaberBang);
        });
        Assert.True(elite.list_monster_affixes[0].gameObject.activeSelf && elite.list_monster_affixes[1].gameObject.activeSelf);
        Assert.Empty(elite.list_will_rand_set_affixeses);                        // drawn affixes leave the random list

        elite.gameObject.SetActive(false);
        Assert.Equal(new[] { Monster_Affixes.MonsterAffixes.Shooting_Projectile_BeaberBang }, elite.list_will_rand_set_affixeses);
        elite.gameObject.SetActive(true);
        Assert.True(elite.list_monster_affixes[1].gameObject.activeSelf);
        Assert.Empty(UnityHost.Exceptions);
    }
}
