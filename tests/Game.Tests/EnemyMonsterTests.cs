/*
 * Tests the run's enemy pools and the enemy events after TestWorld.Run has built them from the
 * encounter rows. Pool finds an enemy's pool under the game manager by name. The first case scales
 * a pooled slime by the security level and kills it with a player hit. It follows the death
 * through the exp drop, removal from the active list, and the body's return to its pool. The
 * second case triggers global monster events on two bats. It then fills a pool up to its capacity
 * with the slow-fill coroutine.
 */
using System.Linq;
using Dorsatra.Roguelike;
using Dorsatra.Roguelike.TopDown_Custom;
using MoreMountains.TopDownEngine;
using UnityEngine;
using Xunit;

// Enemies on the example's Parasol run: the enemy pools its manager built from the encounter's rows.
public class EnemyMonsterTests
{
    static EnemySimpleObjectPooler Pool(string name)
    {
        // Each enemy's pool is a child of the game manager named after the enemy with "_pool"
        // appended.
        return Infinity_mode_game_manager.instance.transform.Find(name + "_pool").GetComponent<EnemySimpleObjectPooler>();
    }

    [Fact]
    public void Pooled_enemy_is_scaled_by_the_security_level_and_its_death_drops_exp_through_Destroy_enemy()
    {
        var manager = TestWorld.Run();
        // The security bonuses are added before the slime is taken out, so its activation applies
        // them.
        CombatFomulas.Add_security_normal_enemy_bonusHealth(50);   // what Security_level_manager adds for the level
        CombatFomulas.Add_security_normal_moveSpeed(20);

        var pool = Pool("Normal_slime");
        var go = pool.GetPooledGameObject();
        var info = go.GetComponent<Enemy_info>();
        info.Set_info(C_Enemy_DT.GetEntity("Normal_slime"), Enemy_tag.Normal);
        go.transform.position = new Vector3(3, 4, 0);
        go.SetActive(true);
        manager.active_enemies.Add(info);
        // Health 30 with the 50 bonus gives 45, and it starts full.
        Assert.Equal(45, info.health.MaximumHealth);                // 30 and half again
        Assert.Equal(45, info.health.CurrentHealth);
        // The 20 move-speed bonus gives a walk speed of 2.4, compared to three decimals.
        Assert.Equal(2.4f, go.GetComponent<CharacterMovement>().WalkSpeed, 3);

        int deaths = 0;
        go.GetComponent<TopDown_custom_monster>().delegate_monster_death += () => deaths++;
        UnityHost.Step();
        // Damage of 60 exceeds the 45 health, so this single hit kills.
        info.health.Damage(60, TopDown_custom_myCharacter.instance.gameObject, 0, 0, Vector3.right, false);    // the player's hit
        UnityHost.Step();

        Assert.Equal(1, deaths);
        Assert.DoesNotContain(info, manager.active_enemies);
        // The one active object in the first exp pool is the drop. It lies where the slime died
        // and carries 1 exp.
        var drop = manager.exp_currency_pools[0].PooledGameObjects.Single(g => g.activeSelf);
        Assert.Equal(new Vector3(3, 4, 0), drop.transform.position);
        Assert.Equal(1f, drop.GetComponent<Exp_currency>().exp);

        UnityHost.Run(2.5f);                                         // the dead body leaves the field and goes back to its pool
        Assert.False(go.activeSelf);
        // The pool hands back the same object, now off, so the next activation reuses this body.
        Assert.Same(go, pool.GetPooledGameObject());
        go.SetActive(true);
        // On reactivation the health is 45 again, not 45 scaled once more.
        Assert.Equal(45, info.health.MaximumHealth);                // scaled from its prefab health again, not compounded
        Assert.Empty(UnityHost.Exceptions);
    }

    [Fact]
    public void Monster_events_reach_only_the_dead_and_the_slow_fill_tops_pools_up_to_capacity()
    {
        TestWorld.Run();
        var pool = Pool("Normal_bat");
        // Two bats out of the same pool, both on. Only a has move and critical handlers, and both
        // have death handlers.
        var a = pool.GetPooledGameObject(); a.SetActive(true);
        var b = pool.GetPooledGameObject(); b.SetActive(true);
        UnityHost.Step();
        var ma = a.GetComponent<TopDown_custom_monster>(); var mb = b.GetComponent<TopDown_custom_monster>();
        int moves = 0, crits = 0, deathsA = 0, deathsB = 0;
        ma.delegate_monster_move_start += () => moves++;
        ma.delegate_monster_critical_hitted += () => crits++;
        ma.delegate_monster_death += () => deathsA++;
        mb.delegate_monster_death += () => deathsB++;

        // The events are global triggers: move start and critical hit each reach a once.
        Roguelike_monster_event.Trigger(Roguelike_Monster_event_type.Move_start);
        Roguelike_monster_event.Trigger(Roguelike_Monster_event_type.Critical_hitted);
        Roguelike_monster_event.Trigger(Roguelike_Monster_event_type.Death);   // nobody is dead yet: ignored
        Assert.Equal((1, 1, 0, 0), (moves, crits, deathsA, deathsB));

        // Only a's health goes to 0, so only a reacts to the next death event, and only once
        // across two triggers.
        ma._health.SetHealth(0);
        Roguelike_monster_event.Trigger(Roguelike_Monster_event_type.Death);
        Roguelike_monster_event.Trigger(Roguelike_Monster_event_type.Death);   // a second death event is not counted twice
        Assert.Equal((1, 0), (deathsA, deathsB));
        Assert.True(ma.killed);

        // The bat pool holds 20 objects and its row allows 60. Registering it lets the coroutine
        // top it up.
        EnemyCachingManager.enemyPoolers.Add(pool);                            // 20 pooled, 60 the row's capacity
        // The coroutine is hosted on a live bat, since a coroutine needs an active MonoBehaviour
        // to run on.
        mb.StartCoroutine(EnemyCachingManager.SlowFillCoroutine());
        UnityHost.Run(8.3f);
        // After 8.3 s the pool is at 60, and finished pools leave the pooler list.
        Assert.Equal(60, pool.PooledGameObjects.Count);
        Assert.Empty(EnemyCachingManager.enemyPoolers);
        // Keys count from 0, so "Normal_bat-59" is the 60th bat's info.
        Assert.True(EnemyCachingManager.enemyInfos.ContainsKey("Normal_bat-59"));
        Assert.Empty(UnityHost.Exceptions);
    }
}
