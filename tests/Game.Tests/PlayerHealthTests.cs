/*
 * Tests for damage through the custom health components. The first test fires hits from a gun
 * bullet and from an enemy object. It checks enemy health, damage numbers, kill delegates and
 * monster death events, then the player's shield, invincibility window, dodge, hurt and death
 * counts. The second builds relic and hidden-item targets with Target and checks what their deaths
 * drop and save. Deaths listens through MMEventManager and counts only the two death event types.
 */
using System.Collections.Generic;
using DamageNumbersPro;
using Dorsatra.Roguelike.TopDown_Custom;
using MoreMountains.Tools;
using MoreMountains.TopDownEngine;
using UnityEngine;
using Xunit;

public class PlayerHealthTests
{
    /// <summary>
    /// One object serves as listener for both event types; each OnMMEvent overload counts only its
    /// own death type.
    /// </summary>
    class Deaths : MMEventListener<Roguelike_monster_event>, MMEventListener<TopDownEngineEvent>
    {
        public int monsterDeaths, playerDeaths;
        public void OnMMEvent(Roguelike_monster_event e) { if (e.eventType == Roguelike_Monster_event_type.Death) monsterDeaths++; }
        public void OnMMEvent(TopDownEngineEvent e) { if (e.EventType == TopDownEngineEventTypes.PlayerDeath) playerDeaths++; }
    }

    [Fact]
    public void Health_takes_damage_through_shields_and_dodge_shows_numbers_and_raises_death_events()
    {
        PlayerRun.Enter<Weapon_gun>();
        var player = PlayerRun.Player;
        var deaths = new Deaths();
        MMEventManager.AddListener<Roguelike_monster_event>(deaths);
        MMEventManager.AddListener<TopDownEngineEvent>(deaths);
        var enemyHealth = PlayerRun.Enemy(new Vector3(5f, 0f, 0f), 30);
        var enemy = enemyHealth.gameObject;
        int kills = 0, hurts = 0, playerDeaths = 0;
        player.Delegate_kill_monster += p => kills++;
        player.Delegate_damaged += () => hurts++;
        player.Delegate_level_death += () => playerDeaths++;
        UnityHost.Step(1);
        // A pooled bullet from the gun is used as the instigator, so each hit counts as coming
        // from the player's weapon.
        var shot = player.myCurrentCustomMainWeapon.GetComponent<MMSimpleObjectPooler>().GetPooledGameObject();   // a gun bullet

        // A zero hit changes nothing and spawns no damage number.
        enemyHealth.Damage(0, shot, 0f, 0f, Vector3.right, false);
        Assert.Equal(30, enemyHealth.CurrentHealth);
        Assert.Empty(DamageNumber.Spawned);
        // 30 minus 12 leaves 18, and a physical damage number of 12 appears.
        enemyHealth.Damage(12, shot, 0f, 0f, Vector3.right, false);
        Assert.Equal(18, enemyHealth.CurrentHealth);
        Assert.Contains(DamageNumber.Spawned, n => n.prefab == Damage_ui_manager.instance.physical_attack_damage && n.number == 12);
        // 40 on 18 stops at 0; the kill delegate and the monster death event fire once each, and
        // the enemy is switched off.
        enemyHealth.Damage(40, shot, 0f, 0f, Vector3.right, false);
        Assert.Equal(0, enemyHealth.CurrentHealth);
        Assert.Equal(1, kills);
        Assert.Equal(1, deaths.monsterDeaths);
        Assert.False(enemy.gameObject.activeSelf);

        var claw = PlayerRun.Enemy(new Vector3(8f, 0f, 0f)).gameObject;
        var shield = player.player_health.shield_mech;
        // One shield charge absorbs the next hit entirely: health stays at 100 and the shield goes
        // off.
        player.player_health.Shield_charge(shield, 1);
        UnityHost.Step(1);
        player.player_health.Damage(30, claw, 0f, 0.5f, Vector3.zero, false);
        Assert.Equal(100, player.player_health.CurrentHealth);
        Assert.False(player.player_health.shieldOn);
        Assert.False(shield.activeSelf);
        // A second hit at once also leaves 100; Run(0.6f) then waits past the 0.5 passed to each
        // Damage call.
        player.player_health.Damage(30, claw, 0f, 0.5f, Vector3.zero, false);
        Assert.Equal(100, player.player_health.CurrentHealth);
        UnityHost.Run(0.6f);

        // A dodge chance of 100 makes the hit miss and shows the Dodge!! text.
        player.dodgeChanceValue = 100f;
        player.player_health.Damage(30, claw, 0f, 0.5f, Vector3.zero, false);
        Assert.Equal(100, player.player_health.CurrentHealth);
        Assert.Contains(DamageNumber.Spawned, n => n.text == "Dodge!!");
        UnityHost.Run(0.6f);
        player.dodgeChanceValue = 0f;

        // Only this hit counts as hurt: 100 minus 30 is 70, while the shielded, blocked and dodged
        // hits added nothing.
        player.player_health.Damage(30, claw, 0f, 0f, Vector3.zero, false);
        Assert.Equal(70, player.player_health.CurrentHealth);
        Assert.Equal(1, hurts);
        // 100 on 70 health is lethal; both the level-death delegate and the PlayerDeath event fire
        // once.
        player.player_health.Damage(100, claw, 0f, 0f, Vector3.zero, false);
        Assert.Equal(0, player.player_health.CurrentHealth);
        Assert.Equal(1, playerDeaths);
        Assert.Equal(1, deaths.playerDeaths);

        TopDownEngineEvent.Trigger(TopDownEngineEventTypes.GameOver, null);
        // After GameOver the saved Dodge_count is expected to be 0.
        Assert.Equal(0, ES3.Load<int>("Dodge_count"));
        PlayerRun.NoErrors();
    }
}

public class PlayerHealthSubclassTests
{
    /// <summary>
    /// Builds a 10-health breakable target in one batch: map object tag, Breakable_obstacles layer,
    /// a 2D box collider, then the health subclass and its setup.
    /// </summary>
    static GameObject Target<T>(string name, Vector3 at, System.Action<T> setup) where T : TopDown_custom_health
    {
        GameObject go = null;
        UnityHost.Batch(() =>
        {
            go = new GameObject(name) { tag = "MapObject" };
            go.layer = LayerMask.NameToLayer("Breakable_obstacles");
            go.transform.position = at;
            go.AddComponent<BoxCollider2D>();
            var health = go.AddComponent<T>();
            health.InitialHealth = 10; health.MaximumHealth = 10;
            setup(health);
        });
        return go;
    }

    [Fact]
    public void Relic_and_hidden_item_healths_do_their_part_on_death()
    {
        PlayerRun.Enter<Weapon_gun>();
        var player = PlayerRun.Player;
        var drops = Drop_item_manager.instance;
        ES3.Save("Ninja_locked", false);
        var hit = player.myCurrentCustomMainWeapon.GetComponent<MMSimpleObjectPooler>().GetPooledGameObject();   // a gun bullet

        // The relic is set to drop 3 gold.
        var relic = Target<Relic_health>("Relic", new Vector3(5f, 0f, 0f), h => h.drop_gold_amounts = 3);
        var hidden = Target<Hidden_item_health>("Secret", new Vector3(-5f, 0f, 0f), h => h.hidden_key_code = "Parasol_find_secret_item");
        UnityHost.Step(1);
        // 50 damage is more than either target's 10 health, so both die.
        foreach (var go in new[] { relic, hidden }) go.GetComponent<TopDown_custom_health>().Damage(50, hit, 0f, 0f, Vector3.zero, false);
        // The drops appear one every 0.1 s, so this waits up to 1 s for three active items.
        UnityHost.RunUntil(() => drops.drop_item_pool.PooledGameObjects.FindAll(g => g.activeSelf).Count == 3, 1f);   // one each 0.1 s

        Assert.Equal(3, drops.drop_item_pool.PooledGameObjects.FindAll(g => g.activeSelf).Count);
        // The hidden item's death saves its key as found.
        Assert.True(ES3.Load<bool>("Parasol_find_secret_item"));

        var again = Target<Hidden_item_health>("Secret_again", new Vector3(-5f, 0f, 0f), h => h.hidden_key_code = "Parasol_find_secret_item");
        // A new hidden item with a key already found is expected to be inactive at once.
        Assert.False(again.activeSelf);
        PlayerRun.NoErrors();
    }
}
