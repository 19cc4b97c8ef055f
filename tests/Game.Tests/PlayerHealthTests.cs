using System.Collections.Generic;
using DamageNumbersPro;
using Dorsatra.Roguelike.TopDown_Custom;
using MoreMountains.Tools;
using MoreMountains.TopDownEngine;
using UnityEngine;
using Xunit;

public class PlayerHealthTests
{
    class Deaths : MMEventListener<Roguelike_monster_event>, MMEventListener<TopDownEngineEvent>
    {
        public int monsterDeaths, playerDeaths;
        public void OnMMEvent(Roguelike_monster_event e) { if (e.eventType == Roguelike_Monster_event_type.Death) monsterDeaths++; }
        public void OnMMEvent(TopDownEngineEvent e) { if (e.EventType == TopDownEngineEventTypes.PlayerDeath) playerDeaths++; }
    }

    static TopDown_custom_myCharacter NewPlayer()
    {
        PlayerSupport.Reset();
        PlayerSupport.World();
        var player = PlayerSupport.Player(Vector3.zero);
        UnityHost.Run(0.3f);
        return player;
    }

    [Fact]
    public void Health_takes_damage_through_shields_and_dodge_shows_numbers_and_raises_death_events()
    {
        var player = NewPlayer();
        var deaths = new Deaths();
        MMEventManager.AddListener<Roguelike_monster_event>(deaths);
        MMEventManager.AddListener<TopDownEngineEvent>(deaths);
        var remains = PlayerSupport.Child(GameObject.Find("Global_pools"), "Slime_remains").AddComponent<MMSimpleObjectPooler>();
        remains.GameObjectToPool = UnityHost.Prefab("Slime_corpse");
        var enemy = PlayerSupport.Enemy(new Vector3(5f, 0f, 0f), 30, h => h.deathRemainPoolerName = "Slime_remains");
        var enemyHealth = (TopDown_custom_health)enemy._health;
        int kills = 0, hurts = 0, playerDeaths = 0;
        player.Delegate_kill_monster += p => kills++;
        player.Delegate_damaged += () => hurts++;
        player.Delegate_level_death += () => playerDeaths++;
        UnityHost.Step(1);
        var shot = PlayerSupport.Child(player.gameObject, "Shot");
        shot.tag = "Normal_attacker";

        enemyHealth.Damage(0, shot, 0f, 0f, Vector3.right, false);
        Assert.Equal(30, enemyHealth.CurrentHealth);
        Assert.Empty(DamageNumber.Spawned);
        enemyHealth.Damage(12, shot, 0f, 0f, Vector3.right, false);
        Assert.Equal(18, enemyHealth.CurrentHealth);
        Assert.Contains(DamageNumber.Spawned, n => n.prefab == Damage_ui_manager.instance.physical_attack_damage && n.number == 12);
        enemyHealth.Damage(40, shot, 0f, 0f, Vector3.right, false);
        Assert.Equal(0, enemyHealth.CurrentHealth);
        Assert.Equal(1, kills);
        Assert.Equal(1, deaths.monsterDeaths);
        Assert.False(enemy.gameObject.activeSelf);
        Assert.Contains(remains.PooledGameObjects, g => g.activeSelf && g.transform.position == new Vector3(5f, 0f, 0f));

        var claw = new GameObject("Claw") { tag = "Enemy" };
        var shield = PlayerSupport.Child(player.gameObject, "Shield_mech");
        player.player_health.shield_mech = shield;
        player.player_health.shield_ice = PlayerSupport.Child(player.gameObject, "Shield_ice");
        player.player_health.Shield_charge(shield, 1);
        UnityHost.Step(1);
        player.player_health.Damage(30, claw, 0f, 0.5f, Vector3.zero, false);
        Assert.Equal(100, player.player_health.CurrentHealth);
        Assert.False(player.player_health.shieldOn);
        Assert.False(shield.activeSelf);
        player.player_health.Damage(30, claw, 0f, 0.5f, Vector3.zero, false);
        Assert.Equal(100, player.player_health.CurrentHealth);
        UnityHost.Run(0.6f);

        player.dodgeChanceValue = 100f;
        player.player_health.Damage(30, claw, 0f, 0.5f, Vector3.zero, false);
        Assert.Equal(100, player.player_health.CurrentHealth);
        Assert.Contains(DamageNumber.Spawned, n => n.text == "Dodge!!");
        UnityHost.Run(0.6f);
        player.dodgeChanceValue = 0f;

        player.player_health.Damage(30, claw, 0f, 0f, Vector3.zero, false);
        Assert.Equal(70, player.player_health.CurrentHealth);
        Assert.Equal(1, hurts);
        player.player_health.Damage(100, claw, 0f, 0f, Vector3.zero, false);
        Assert.Equal(0, player.player_health.CurrentHealth);
        Assert.Equal(1, playerDeaths);
        Assert.Equal(1, deaths.playerDeaths);

        TopDownEngineEvent.Trigger(TopDownEngineEventTypes.GameOver, null);
        Assert.Equal(0, ES3.Load<int>("Dodge_count"));
        Assert.Empty(UnityHost.Exceptions);
    }
}

public class PlayerHealthSubclassTests
{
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
    public void Relic_hidden_item_and_hitable_bomb_healths_do_their_part_on_death()
    {
        PlayerSupport.Reset();
        PlayerSupport.World();
        var player = PlayerSupport.Player(Vector3.zero);
        var bombs = PlayerSupport.Child(GameObject.Find("Global_pools"), "Hitable_bomb_pool").AddComponent<MMSimpleObjectPooler>();
        bombs.GameObjectToPool = UnityHost.Prefab("Hitable_bomb");
        var drops = Drop_item_manager.instance;
        UnityHost.Run(0.3f);
        ES3.Save("Ninja_locked", false);
        var hit = PlayerSupport.Child(player.gameObject, "Hit");
        hit.tag = "Normal_attacker";

        var relic = Target<Relic_health>("Relic", new Vector3(5f, 0f, 0f), h => h.drop_gold_amounts = 3);
        var hidden = Target<Hidden_item_health>("Secret", new Vector3(-5f, 0f, 0f), h => h.hidden_key_code = "Parasol_find_secret_item");
        var bomb = Target<New_custom_hitable_bomb_health>("Bomb_box", new Vector3(0f, 5f, 0f), h => h.hitable_bomb_pool_name = "Hitable_bomb_pool");
        UnityHost.Step(1);
        foreach (var go in new[] { relic, hidden, bomb }) go.GetComponent<TopDown_custom_health>().Damage(50, hit, 0f, 0f, Vector3.zero, false);
        UnityHost.Run(1f);

        Assert.Equal(3, drops.drop_item_pool.PooledGameObjects.FindAll(g => g.activeSelf).Count);
        Assert.True(ES3.Load<bool>("Parasol_find_secret_item"));
        Assert.Contains(bombs.PooledGameObjects, g => g.activeSelf && g.transform.position == new Vector3(0f, 5f, 0f));

        var again = Target<Hidden_item_health>("Secret_again", new Vector3(-5f, 0f, 0f), h => h.hidden_key_code = "Parasol_find_secret_item");
        Assert.False(again.activeSelf);
        Assert.Empty(UnityHost.Exceptions);
    }
}
