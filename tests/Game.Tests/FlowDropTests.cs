/*
 * Drives a run through the shared test hosts and checks what falls when things die or break. An
 * enemy killed by the player leaves an exp pickup that travels to the player and pays into the
 * run's exp and coins. A death is paid out once, even if the enemy is destroyed afterwards. A
 * health potion waits until the player is hurt, and a shot item box leaves a field item. Each test
 * advances frames with UnityHost until a condition holds, then checks UnityHost.Exceptions so
 * errors thrown inside frames fail the test.
 */
using Dorsatra.Roguelike;
using MoreMountains.TopDownEngine;
using UnityEngine;
using Xunit;

public class FlowDropTests
{
    /// <summary>
    /// Holds the run pieces a drop test reads: the run manager, the player, and the drop and
    /// damage-meter managers found in the scene.
    /// </summary>
    class World { public Infinity_mode_game_manager manager; public Drop_item_manager drops; public Damage_meter_manager meter; public Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_myCharacter player; }

    // The example's Parasol run, its waves on, once the player stands in it.
    static World Run(bool waves)
    {
        var manager = TestWorld.Run(waves: waves);
        var player = AddonSupport.World(manager);
        // The two managers are looked up only after the run and player are set up, so the scene
        // already holds them when FindObjectOfType searches.
        return new World { manager = manager, player = player, drops = Object.FindObjectOfType<Drop_item_manager>(), meter = Object.FindObjectOfType<Damage_meter_manager>() };
    }

    [Fact]
    public void Killed_enemy_drops_exp_that_flies_to_the_player_and_coins_are_counted()
    {
        var run = Run(true);
        // The coin checks below rely on this setting, and they expect exactly one coin pickup from
        // this single kill.
        run.meter.drop_coin_chance = 100f;
        UnityHost.RunUntil(() => run.manager.active_enemies.Count > 0, 10f);
        Assert.Empty(UnityHost.Exceptions);
        Assert.NotEmpty(run.manager.active_enemies);

        var enemy = run.manager.active_enemies[0];
        // The enemy is placed 3 units from the player so its exp pickup can reach the player
        // within the 5-second wait.
        enemy.transform.position = run.player.transform.position + new Vector3(3f, 0f, 0f);
        int coins = run.drops.start_coin;
        // 10000 damage kills the enemy in one call. The asserts right after show the death is
        // handled inside that call: the enemy has left active_enemies and the exp pickup already
        // sits at its position.
        enemy.health.Damage(10000, run.player.gameObject, 0f, 0f, Vector3.zero, false);
        Assert.DoesNotContain(enemy, run.manager.active_enemies);
        var exp = run.drops.dropped_exp_currencies[0];
        Assert.Equal(enemy.transform.position, exp.transform.position);
        // Exp is still 0 on the kill; it is credited only when the pickup arrives.
        Assert.Equal(0f, run.manager.current_exp);
        // Waits on exp and coins together, since they can arrive on different frames.
        UnityHost.RunUntil(() => run.manager.current_exp > 0f && run.drops.start_coin > coins, 5f);
        Assert.Empty(UnityHost.Exceptions);
        Assert.Equal(enemy.info.F_f_exp, run.manager.current_exp);
        // Arrival means the pickup ends within 0.1 of the player and is deactivated.
        Assert.True(Vector3.Distance(exp.transform.position, run.player.transform.position) < 0.1f, exp.transform.position + " vs " + run.player.transform.position);
        Assert.False(exp.gameObject.activeSelf);
        Assert.True(run.drops.start_coin > coins, "coins " + run.drops.start_coin);
        Assert.Equal(1, run.meter.drop_coin_get_amount);
    }

    [Fact]
    public void A_dead_enemy_drops_once_and_the_elixir_is_only_taken_when_hurt()
    {
        var run = Run(true);
        UnityHost.RunUntil(() => run.manager.active_enemies.Count > 0, 10f);
        var enemy = run.manager.active_enemies[0];
        // At 20 units the exp pickup stays out of the player's way for the rest of this test.
        enemy.transform.position = run.player.transform.position + new Vector3(20f, 0f, 0f);
        enemy.health.Damage(10000, run.player.gameObject, 0f, 0f, Vector3.zero, false);
        int drops = run.drops.dropped_exp_currencies.Count;
        Assert.Equal(1, drops);
        // Destroying an enemy that is already dead must not drop again, so the count stays at 1.
        run.manager.Destroy_enemy(enemy);
        Assert.Equal(drops, run.drops.dropped_exp_currencies.Count);

        var health = run.player.player_health;
        // The potion lands 3 units from a player at full health; after a second it is still active
        // and health is unchanged.
        run.drops.Drop_HP_portion(run.player.transform.position + new Vector3(3f, 0f, 0f));
        var elixir = System.Array.Find(Object.FindObjectsOfType<Drop_item>(), d => d.Check_item_name("Elixir"));
        UnityHost.Run(1f);
        Assert.True(elixir.gameObject.activeSelf);
        Assert.Equal(health.MaximumHealth, health.CurrentHealth);

        // Once 50 health is missing, the potion is taken and heals 30, leaving MaximumHealth - 20.
        health.SetHealth(health.MaximumHealth - 50);
        Assert.Equal(health.MaximumHealth - 50, health.CurrentHealth);
        UnityHost.RunUntil(() => !elixir.gameObject.activeSelf, 3f);
        Assert.False(elixir.gameObject.activeSelf);
        Assert.Equal(health.MaximumHealth - 20, health.CurrentHealth);
        Assert.Empty(UnityHost.Exceptions);
    }

    [Fact]
    public void A_box_the_run_puts_down_is_broken_by_a_shot_and_drops_a_field_item()
    {
        // This test enters its run through PlayerRun with a gun and reaches the manager through
        // its static instance instead of Run().
        PlayerRun.Enter<Weapon_gun>();
        var box = Infinity_mode_game_manager.instance.GetComponent<Closed_map_game_manager>().item_box_pool.GetPooledGameObject();
        box.transform.position = new Vector3(2f, 0f, 0f);
        box.SetActive(true);
        // Aim at the box, fire for half a second, then let 1.5 s pass for the shots to land and
        // the box to break.
        PlayerRun.AimAt(box.transform.position);
        PlayerRun.Hold(0.5f);
        UnityHost.Run(1.5f);
        Assert.False(box.activeSelf);
        // The drop is matched by distance to the box, whose position still holds after it is
        // deactivated.
        var dropped = System.Array.Find(Object.FindObjectsOfType<Drop_item>(), d => Vector3.Distance(d.transform.position, box.transform.position) < 1.5f);
        Assert.NotNull(dropped);
        Assert.Contains(Drop_item_manager.instance.item_names, n => dropped.Check_item_name(n));
        PlayerRun.NoErrors();
    }
}
