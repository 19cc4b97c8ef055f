/*
 * Tests the elite's affix manager through the run's elite pool. Elite takes an elite out of its
 * pool while it is still off, lets the case change its Affixes_Manager, and only then switches it
 * on, so the changes are in place when affixes are set on activation. Each case starts the world
 * with TestWorld.Run and advances simulated time through UnityHost. It then checks which affix
 * children are active and which bullet pools have live projectiles. Switching the elite off and on
 * again is how the cases return it to its pool and draw it anew.
 */
using System.Linq;
using Dorsatra.Roguelike;
using Dorsatra.Roguelike.TopDown_Custom;
using MoreMountains.Tools;
using UnityEngine;
using Xunit;

// Enemy affixes on the example's Parasol run: its elite (Elite_golem) with one child per affix, and the global enemy bullet pools.
public class EnemyAffixTests
{
    // The run's elite, out of its pool at the spot; set: what the case changes on its manager before it comes out.
    static Affixes_Manager Elite(Vector3 at, System.Action<Affixes_Manager> set = null)
    {
        // The pool sits under the game manager as the child "Elite_golem_pool". The object it
        // hands out is switched on only below, after the case's changes.
        var go = Infinity_mode_game_manager.instance.transform.Find("Elite_golem_pool").GetComponent<EnemySimpleObjectPooler>().GetPooledGameObject();
        go.transform.position = at;
        // The flag is cleared before activation and again after it, so the elite stays at its
        // spawn point from its first frame. The cases measure bullet paths and dash distance from
        // that point.
        go.GetComponent<PolyNavAgent_with_TopDownEngine>().isCanMove = false;
        var manager = go.GetComponent<Affixes_Manager>();
        // Runs while the elite is still off, so list or cooldown edits are seen when activation
        // applies the affixes.
        set?.Invoke(manager);
        go.SetActive(true);
        go.GetComponent<PolyNavAgent_with_TopDownEngine>().isCanMove = false;
        return manager;
    }

    [Fact]
    public void Elite_gets_its_listed_affix_and_fires_it_at_the_player_on_its_cooldown()
    {
        TestWorld.Run();
        var player = TopDown_custom_myCharacter.instance;
        var bullets = GlobalPoolManager.instance.ReturnPool("Cobra_projectile_pool");
        player.gameObject.SetActive(false);                                        // no player yet
        // The first listed affix gets a 1 s cooldown. The player is switched off, so the affix has
        // no target yet.
        var elite = Elite(new Vector3(5, 0, 0), m => m.list_monster_affixes[0].affixes_coolTime = 1f);
        var affixes = elite.list_monster_affixes;
        // The elite carries seven affix children, and only the first, its listed affix, comes on.
        Assert.Equal(new[] { true, false, false, false, false, false, false }, affixes.Select(a => a.gameObject.activeSelf));

        UnityHost.Run(1f);
        Assert.DoesNotContain(bullets.PooledGameObjects, b => b.activeSelf);          // the affix waits for its target

        player.transform.position = new Vector3(-5, 0, 0);
        player.gameObject.SetActive(true);
        // Two steps after the player appears are enough for exactly one shot.
        UnityHost.Step(2);
        var fired = bullets.PooledGameObjects.Where(b => b.activeSelf).ToList();
        Assert.Single(fired);
        UnityHost.Run(0.5f);
        // The elite is at x = 5 and the player at x = -5, so after 0.5 s the bullet has moved left
        // along y = 0.
        Assert.True(fired[0].transform.position.x < 4.9f && Mathf.Abs(fired[0].transform.position.y) < 0.01f, "bullet at " + fired[0].transform.position);
        UnityHost.Run(1f);
        // The first bullet is still live. A 1 s cooldown within 1.5 s of the first shot gives one
        // more.
        Assert.Equal(2, bullets.PooledGameObjects.Count(b => b.activeSelf));      // one more after its cooldown

        elite.GetComponent<Enemy_info>().isSpawning = true;                       // while spawning it holds fire
        UnityHost.Run(2f);
        // Two seconds is two cooldowns, yet the count stays at 2 while isSpawning is set.
        Assert.Equal(2, bullets.PooledGameObjects.Count(b => b.activeSelf));

        elite.gameObject.SetActive(false);                                        // back to the pool: affixes switched off
        Assert.All(affixes, a => Assert.False(a.gameObject.activeSelf));
        Assert.Empty(UnityHost.Exceptions);
    }

    [Fact]
    public void BeaberBang_fires_from_its_own_pool_and_the_dash_affix_dashes_its_distance()
    {
        TestWorld.Run();
        TopDown_custom_myCharacter.instance.transform.position = new Vector3(-5, 0, 0);
        // Replaces the listed affixes with BeaberBang shooting and Dash before activation.
        var elite = Elite(new Vector3(5, 0, 0), m => m.list_will_set_affixeses = new System.Collections.Generic.List<Monster_Affixes.MonsterAffixes>
            { Monster_Affixes.MonsterAffixes.Shooting_Projectile_BeaberBang, Monster_Affixes.MonsterAffixes.Dash });
        UnityHost.Run(0.5f);
        // BeaberBang bullets come from their own pool, and the Cobra pool stays unused.
        Assert.Single(GlobalPoolManager.instance.ReturnPool("BeaberBang_projectile_pool").PooledGameObjects, b => b.activeSelf);
        Assert.DoesNotContain(GlobalPoolManager.instance.ReturnPool("Cobra_projectile_pool").PooledGameObjects, b => b.activeSelf);
        // The precision of 1 compares the distance from (5, 0, 0), rounded to one decimal, with
        // the 4 of the dash.
        Assert.Equal(4f, Vector3.Distance(new Vector3(5, 0, 0), elite.transform.position), 1);
        Assert.Empty(UnityHost.Exceptions);
    }

    [Fact]
    public void Random_affixes_are_drawn_from_the_list_and_put_back_when_the_elite_returns_to_its_pool()
    {
        TestWorld.Run();
        var elite = Elite(Vector3.zero, m =>
        {
            // Listed plus random mode: the listed affix stays, and one affix is drawn from the
            // random list, which holds only BeaberBang.
            m.setting_option = Affixes_Manager.AffixesSettingOptions.Option_In_List_And_Random;
            m.will_set_rand_affixes_count = 1;
            m.list_will_rand_set_affixeses.Add(Monster_Affixes.MonsterAffixes.Shooting_Projectile_BeaberBang);
        });
        elite.gameObject.SetActive(false);                                       // its random count is taken as it goes back to the pool
        elite.gameObject.SetActive(true);
        // Index 0 is the listed affix, and index 1 is the child the drawn BeaberBang switched on.
        Assert.True(elite.list_monster_affixes[0].gameObject.activeSelf && elite.list_monster_affixes[1].gameObject.activeSelf);
        Assert.Empty(elite.list_will_rand_set_affixeses);                        // drawn affixes leave the random list

        elite.gameObject.SetActive(false);
        // Deactivation puts the drawn affix back into the random list, so the next activation can
        // draw it again.
        Assert.Equal(new[] { Monster_Affixes.MonsterAffixes.Shooting_Projectile_BeaberBang }, elite.list_will_rand_set_affixeses);
        elite.gameObject.SetActive(true);
        Assert.True(elite.list_monster_affixes[1].gameObject.activeSelf);
        Assert.Empty(UnityHost.Exceptions);
    }

    [Fact]
    public void A_random_count_above_the_random_list_sets_what_the_list_holds()
    {
        TestWorld.Run();
        var elite = Elite(Vector3.zero, m =>
        {
            // Only-random mode asks for 2 affixes from a list of 1, so just that one is set and
            // nothing throws.
            m.setting_option = Affixes_Manager.AffixesSettingOptions.Option_Only_Random;
            m.will_set_rand_affixes_count = 2;
            m.list_will_rand_set_affixeses.Add(Monster_Affixes.MonsterAffixes.Shooting_Projectile_BeaberBang);
        });
        elite.gameObject.SetActive(false);
        elite.gameObject.SetActive(true);
        Assert.True(elite.list_monster_affixes[1].gameObject.activeSelf);
        Assert.Empty(UnityHost.Exceptions);
    }
}
