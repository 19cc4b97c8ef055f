using DamageNumbersPro;
using Dorsatra.Roguelike.TopDown_Custom;
using MoreMountains.Tools;
using MoreMountains.TopDownEngine;
using UnityEngine;
using Xunit;

public class PlayerHitTests
{
    [Fact]
    public void A_gun_bullet_flies_to_the_enemy_and_deals_its_damage()
    {
        PlayerSupport.Reset();
        PlayerSupport.World();
        var player = PlayerSupport.Player(Vector3.zero);
        var enemy = PlayerSupport.Enemy(new Vector3(4f, 0f, 0f), 100);
        UnityHost.Run(0.5f);

        UnityHost.SetButton("Player1_Shoot", true);
        UnityHost.Step(1);
        UnityHost.SetButton("Player1_Shoot", false);
        UnityHost.Step(1);
        var bullet = Object.FindObjectOfType<TopDown_custom_projectile>();
        Assert.NotNull(bullet);
        float x0 = bullet.transform.position.x;
        UnityHost.Step(3);
        Assert.True(bullet.transform.position.x > x0);

        UnityHost.RunUntil(() => enemy._health.CurrentHealth < 100, 2f);
        foreach (var e in UnityHost.Exceptions) System.Console.WriteLine(e);
        Assert.Equal(40, enemy._health.CurrentHealth);
        Assert.Contains(DamageNumber.Spawned, n => n.prefab == Damage_ui_manager.instance.physical_attack_damage && n.number == 60);
        UnityHost.Step(2);
        Assert.False(bullet.gameObject.activeSelf);
        Assert.Empty(UnityHost.Exceptions);
    }
}

public class PlayerProjectileRuleTests
{
    static TopDown_custom_myCharacter NewPlayer()
    {
        PlayerSupport.Reset();
        PlayerSupport.World();
        var player = PlayerSupport.Player(new Vector3(0f, -10f, 0f));
        UnityHost.Run(0.3f);
        return player;
    }

    [Fact]
    public void A_bullet_pierces_as_many_enemies_as_its_health_and_bounces_off_walls_as_set()
    {
        var player = NewPlayer();
        var prefab = PlayerSupport.Bullet("Pierce_bullet", 100f, 10);
        var a = PlayerSupport.Enemy(new Vector3(2f, 0f, 0f), 100);
        var b = PlayerSupport.Enemy(new Vector3(4f, 0f, 0f), 100);
        var c = PlayerSupport.Enemy(new Vector3(6f, 0f, 0f), 100);
        UnityHost.Step(1);
        var bullet = PlayerSupport.Fire(prefab, Vector3.zero, Vector3.right, player);
        bullet._health.CurrentHealth = 2;
        bullet.Get_pierce();
        UnityHost.Run(1.5f);
        Assert.Equal(90, a._health.CurrentHealth);
        Assert.Equal(90, b._health.CurrentHealth);
        Assert.Equal(100, c._health.CurrentHealth);
        Assert.False(bullet.gameObject.activeSelf);

        PlayerSupport.Wall(new Vector3(3f, 5f, 0f), new Vector2(1f, 4f));
        var bouncer = PlayerSupport.Fire(prefab, new Vector3(0f, 5f, 0f), Vector3.right, player);
        bouncer.is_bouncy = true;
        bouncer._bouncesLeft = 1;
        bouncer._health.CurrentHealth = 2;
        UnityHost.Run(0.5f);
        Assert.True(bouncer.gameObject.activeSelf);
        Assert.True(bouncer.Direction.x < 0f);
        Assert.True(bouncer.transform.position.x < 2.5f);
        Assert.Equal(0, bouncer._bouncesLeft);
        PlayerSupport.Wall(new Vector3(-3f, 5f, 0f), new Vector2(1f, 4f));
        UnityHost.Run(1f);
        Assert.False(bouncer.gameObject.activeSelf);
        Assert.True(bouncer.transform.position.x > -3f);
        Assert.Empty(UnityHost.Exceptions);
    }
}

public class PlayerDamageOnTouchTests
{
    static TopDown_custom_myCharacter player;
    static TopDown_custom_projectile prefab;
    static int lane;

    static void NewWorld()
    {
        PlayerSupport.Reset();
        PlayerSupport.World();
        lane = 0;
        player = PlayerSupport.Player(new Vector3(0f, -10f, 0f));
        prefab = PlayerSupport.Bullet("Hit_bullet", 100f, 20);
        UnityHost.Run(0.3f);
    }

    static TopDown_custom_character Hit(System.Action<TopDown_Custom_DamageOnTouch> set, int hp = 100, int current = 100)
    {
        float y = 3f * lane++;
        var enemy = PlayerSupport.Enemy(new Vector3(1f, y, 0f), hp);
        UnityHost.Step(1);
        enemy._health.CurrentHealth = current;
        var bullet = PlayerSupport.Fire(prefab, new Vector3(0f, y, 0f), Vector3.right, player);
        set(bullet.custom_damageOnTouch);
        UnityHost.Run(0.3f);
        return enemy;
    }

    [Fact]
    public void Hits_deal_critical_damage_drain_execute_and_apply_the_status_effects_set()
    {
        NewWorld();
        var stats = TopDown_custom_myCharacter.character_status_base;
        var always = new Kryz.CharacterStats.StatModifier(100f, Kryz.CharacterStats.StatModType.Flat);
        stats.critical_chance.AddModifier(always);
        var crit = Hit(t => t.is_mainWeapon = true);
        Assert.Equal(100 - 22, crit._health.CurrentHealth);
        Assert.Contains(DamageNumber.Spawned, n => n.prefab == Damage_ui_manager.instance.player_critical_attack_damage && n.number == 22);
        var plain = Hit(t => { });
        Assert.Equal(80, plain._health.CurrentHealth);
        Assert.Same(crit.gameObject, player.current_hitted_nearest_target());
        Assert.Same(plain.gameObject, player.current_hitted_nearest_target());
        stats.critical_chance.RemoveModifier(always);

        player.player_health.SetHealth(50);
        int drains = 0;
        player.Delegate_drain_hp += () => drains++;
        Hit(t => { t.is_drain = true; t.drain_chance_percentage = 100f; t.drain_value_percentage = 50f; });
        Assert.Equal(60, player.player_health.CurrentHealth);
        Assert.Equal(1, drains);

        int kills = 0;
        player.Delegate_kill_monster += p => kills++;
        var weak = Hit(t => { t.excute_on = true; t.excute_percentage = 30f; }, 100, 25);
        Assert.Equal(0, weak._health.CurrentHealth);
        Assert.True(kills >= 1);
        var strong = Hit(t => { t.excute_on = true; t.excute_percentage = 30f; }, 100, 60);
        Assert.Equal(40, strong._health.CurrentHealth);

        var burnt = Hit(t => { t.is_burning = true; t.is_poison = true; t.is_slow = true; t.is_ruin = true; t.is_disaster = true; });
        Assert.True(burnt.burn_current_stack > 0);
        Assert.NotNull(burnt.burn_debuff);
        Assert.Equal(1, burnt.poison_current_stack);
        Assert.True(burnt.im_poisoning && burnt.imSlow && burnt.im_ruin && burnt.im_disaster);
        Assert.Contains(burnt.status_effects, e => e is Status_effect_debuff_slow);
        var iced = Hit(t => t.is_ice = true);
        Assert.Equal(1, iced.count_hit_ice);
        Assert.False(iced.im_freezed);
        Assert.Empty(UnityHost.Exceptions);
    }
}

public class PlayerBombTests
{
    static GameObject Explosion(string name)
    {
        return UnityHost.Prefab(name, go =>
        {
            go.AddComponent<CircleCollider2D>().radius = 2f;
            go.GetComponent<CircleCollider2D>().isTrigger = true;
            go.AddComponent<Rigidbody2D>().isKinematic = true;
            go.AddComponent<MMPoolableObject>().LifeTime = 0.2f;
            var touch = go.AddComponent<TopDown_Custom_DamageOnTouch>();
            touch.TargetLayerMask = LayerMask.GetMask("Enemies");
            touch.InvincibilityDuration = 0f;
            touch.DamageCausedKnockbackForce = Vector3.zero;
            touch.is_block_same_enemy_hitted = true;
        });
    }

    static Custom_weapon Bomber(GameObject on, string explosion, int damage)
    {
        var weapon = on.AddComponent<Custom_weapon>();
        weapon.custom_hitable_explosion_pooler = PlayerSupport.Child(on, explosion + "_pool").AddComponent<MMSimpleObjectPooler>();
        weapon.custom_hitable_explosion_pooler.GameObjectToPool = Explosion(explosion);
        weapon.customHitableExplosionDamage = damage;
        return weapon;
    }

    [Fact]
    public void A_hit_bomb_and_a_timed_double_bomb_explode_on_the_enemies_around_them()
    {
        PlayerSupport.Reset();
        PlayerSupport.World();
        var player = PlayerSupport.Player(new Vector3(0f, -10f, 0f));
        var nearBomb = PlayerSupport.Enemy(new Vector3(3f, 1f, 0f), 100);
        var nearDouble = PlayerSupport.Enemy(new Vector3(-6f, 1f, 0f), 100);
        var far = PlayerSupport.Enemy(new Vector3(3f, 8f, 0f), 100);
        UnityHost.Run(0.3f);

        UnityHost.Batch(() =>
        {
            var bomb = new GameObject("Hitable_bomb") { layer = LayerMask.NameToLayer("Enemies") };
            bomb.transform.position = new Vector3(3f, 0f, 0f);
            bomb.AddComponent<CircleCollider2D>().radius = 0.3f;
            Bomber(bomb, "Bomb_explosion", 25);
            var health = bomb.AddComponent<CustomHitableBomb_health>();
            health.InitialHealth = 1; health.MaximumHealth = 1;
        });
        PlayerSupport.Fire(PlayerSupport.Bullet("Bomb_bullet", 100f, 10), Vector3.zero, Vector3.right, player);
        UnityHost.Run(1f);
        Assert.Equal(75, nearBomb._health.CurrentHealth);
        Assert.Equal(100, far._health.CurrentHealth);

        UnityHost.Batch(() =>
        {
            var twin = new GameObject("Double_bomb");
            twin.transform.position = new Vector3(-6f, 0f, 0f);
            var life = twin.AddComponent<CustomDoubleBomb_poolableScript>();
            life.LifeTime = 0.5f;
            life.bomb_1_weapon = Bomber(PlayerSupport.Child(twin, "Bomb_1"), "Small_explosion", 10);
            life.bomb_2_weapon = Bomber(PlayerSupport.Child(twin, "Bomb_2"), "Big_explosion", 30);
        });
        UnityHost.Run(0.3f);
        Assert.Equal(100, nearDouble._health.CurrentHealth);
        UnityHost.Run(0.6f);
        Assert.Equal(60, nearDouble._health.CurrentHealth);
        Assert.Equal(100, far._health.CurrentHealth);
        Assert.Empty(UnityHost.Exceptions);
    }
}
