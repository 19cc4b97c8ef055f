/*
 * Checks, inside a quiet Parasol run entered with the gun, how the player's shots damage enemies.
 * The first test fires through real input and the gun's pool. The others build bullets by hand
 * with PlayerProjectileRuleTests.Fire, which PlayerDamageOnTouchTests reuses, then tune the bullet
 * or its damage-on-touch component before letting frames run. Every test ends with
 * PlayerRun.NoErrors, so an exception logged during the frames fails it even when the asserts
 * pass.
 */
using DamageNumbersPro;
using Dorsatra.Roguelike.TopDown_Custom;
using MoreMountains.Tools;
using UnityEngine;
using Xunit;

public class PlayerHitTests
{
    [Fact]
    public void A_gun_bullet_flies_to_the_enemy_and_deals_its_damage()
    {
        var gun = PlayerRun.Enter<Weapon_gun>();
        var enemy = PlayerRun.Enemy(new Vector3(2.5f, 0f, 0f), 100);
        // The enemy sits 2.5 units right of the player at the origin; pointing the mouse at it and
        // stepping two frames lets the aim turn there before the trigger is pressed.
        PlayerRun.AimAt(enemy.transform.position);
        UnityHost.Step(2);

        // The trigger is held for one frame and then released, so one shot is expected; the bullet
        // is then found as the active object among the gun's pooled objects, not created by the
        // test.
        PlayerRun.Shoot(true);
        UnityHost.Step(1);
        PlayerRun.Shoot(false);
        UnityHost.Step(1);
        var bullet = gun.GetComponent<MMSimpleObjectPooler>().PooledGameObjects.Find(b => b.activeSelf);
        Assert.NotNull(bullet);
        float x0 = bullet.transform.position.x;
        // Three more frames must carry the bullet further along +x, toward the enemy.
        UnityHost.Step(3);
        Assert.True(bullet.transform.position.x > x0);

        // Waits up to 2 seconds for the first damage. The enemy then has 40 of 100 left, so the
        // hit is expected to be 60, and a damage number of 60 with the physical-attack prefab must
        // have spawned.
        UnityHost.RunUntil(() => enemy.CurrentHealth < 100, 2f);
        Assert.Equal(40, enemy.CurrentHealth);
        Assert.Contains(DamageNumber.Spawned, n => n.prefab == Damage_ui_manager.instance.physical_attack_damage && n.number == 60);
        // Two frames after the hit, the bullet must be inactive, back in its pool.
        UnityHost.Step(2);
        Assert.False(bullet.activeSelf);
        PlayerRun.NoErrors();
    }
}

// Hits of the gun's own bullets, a fresh copy of its pool's bullet fired by hand as the weapon does (owner set, activated,
// direction set), as a plain (not main-weapon) shot.
public class PlayerProjectileRuleTests
{
    /// <summary>
    /// Returns a fresh copy of the equipped weapon's pool prefab, placed at from and moving along
    /// direction; the pool itself is left untouched.
    /// </summary>
    internal static TopDown_custom_projectile Fire(Vector3 from, Vector3 direction, int damage = 10)
    {
        var pool = PlayerRun.Player.myCurrentCustomMainWeapon.GetComponent<MMSimpleObjectPooler>();
        var bullet = Object.Instantiate(pool.GameObjectToPool, from, Quaternion.identity).GetComponent<TopDown_custom_projectile>();
        // Deactivated right after instantiation so the owner is already set when the activation
        // below happens, in the order the class comment gives.
        bullet.gameObject.SetActive(false);
        bullet.SetOwner(PlayerRun.Player.gameObject);
        bullet.gameObject.SetActive(true);
        bullet.SetDirection(direction, Quaternion.identity, true);
        // At 100 units per second, a bullet crosses the few units the tests use well within their
        // short Run calls.
        bullet.Speed = 100f;
        bullet.custom_damageOnTouch.DamageCaused = damage;
        // Keeps the shot plain; the critical case sets it back to true where it needs a
        // main-weapon hit.
        bullet.custom_damageOnTouch.is_mainWeapon = false;
        return bullet;
    }

    [Fact]
    public void A_bullet_pierces_as_many_enemies_as_its_health_and_bounces_off_walls_as_set()
    {
        PlayerRun.Enter<Weapon_gun>();
        // Three 100-health enemies 2 units apart on y = -10, away from the player at the origin.
        var a = PlayerRun.Enemy(new Vector3(2f, -10f, 0f), 100);
        var b = PlayerRun.Enemy(new Vector3(4f, -10f, 0f), 100);
        var c = PlayerRun.Enemy(new Vector3(6f, -10f, 0f), 100);
        UnityHost.Step(1);
        var bullet = Fire(new Vector3(0f, -10f, 0f), Vector3.right);
        // With bullet health 2, the test expects two hits: a and b lose 10 each, c keeps 100, and
        // the bullet ends inactive.
        bullet._health.CurrentHealth = 2;
        bullet.Get_pierce();
        UnityHost.Run(1.2f);
        Assert.Equal(90, a.CurrentHealth);
        Assert.Equal(90, b.CurrentHealth);
        Assert.Equal(100, c.CurrentHealth);
        Assert.False(bullet.gameObject.activeSelf);

        // A 1-by-4 wall on the Obstacles layer centred at x 3, so its left face at x 2.5 lies on
        // the bouncer's path at y 5.
        var wall = new GameObject("Wall") { layer = LayerMask.NameToLayer("Obstacles") };
        wall.transform.position = new Vector3(3f, 5f, 0f);
        wall.AddComponent<BoxCollider2D>().size = new Vector2(1f, 4f);
        var bouncer = Fire(new Vector3(0f, 5f, 0f), Vector3.right);
        bouncer.is_bouncy = true;
        // One bounce is allowed. After half a second the bouncer must still be active, moving
        // toward -x, left of the wall face, with no bounces left.
        bouncer._bouncesLeft = 1;
        bouncer._health.CurrentHealth = 2;
        UnityHost.Run(0.5f);
        Assert.True(bouncer.gameObject.activeSelf);
        Assert.True(bouncer.Direction.x < 0f);
        Assert.True(bouncer.transform.position.x < 2.5f);
        Assert.Equal(0, bouncer._bouncesLeft);
        PlayerRun.NoErrors();
    }

    [Fact]
    public void A_piercing_bullet_weakened_by_its_hit_comes_back_from_the_pool_at_full_damage()
    {
        PlayerRun.Enter<Weapon_gun>();
        PlayerRun.Enemy(new Vector3(2f, -14f, 0f), 100);
        UnityHost.Step(1);
        var bullet = Fire(new Vector3(0f, -14f, 0f), Vector3.right, 20);
        var touch = bullet.custom_damageOnTouch;
        // The full damage is read before the hit; the test expects the pierce-down weakening to be
        // undone when the bullet is activated again.
        int full = touch.origin_damage;
        touch.is_pierceDownDamage = true;
        UnityHost.Run(0.3f);
        // After 0.3 s the bullet has hit the enemy 2 units away and been deactivated. Activating
        // it again, as the pool does, must restore DamageCaused to the full value.
        Assert.False(bullet.gameObject.activeSelf);
        bullet.gameObject.SetActive(true);
        Assert.Equal(full, touch.DamageCaused);
        PlayerRun.NoErrors();
    }
}

public class PlayerDamageOnTouchTests
{
    /// <summary>
    /// Gives each Hit call its own row. It is static, so the test sets it to 0 before use.
    /// </summary>
    static int lane;

    /// <summary>
    /// Places an enemy with the given maximum and current health and fires a 20-damage bullet at it
    /// from 1 unit to its left. It lets set configure the damage-on-touch component, runs 0.3 s,
    /// then returns the enemy's character.
    /// </summary>
    static TopDown_custom_character Hit(System.Action<TopDown_Custom_DamageOnTouch> set, int hp = 100, int current = 100)
    {
        // Lane 0 gives y -3, lane 1 gives -6 and lane 2 gives -9, so earlier targets are never in
        // a later bullet's path.
        float y = -3f - 3f * lane++;   // each further from the player
        var enemy = PlayerRun.Enemy(new Vector3(1f, y, 0f), hp);
        UnityHost.Step(1);
        // Set after a frame so a target can start below its maximum, as the execute cases need.
        enemy.CurrentHealth = current;
        var bullet = PlayerProjectileRuleTests.Fire(new Vector3(0f, y, 0f), Vector3.right, 20);
        set(bullet.custom_damageOnTouch);
        UnityHost.Run(0.3f);
        return enemy.GetComponent<TopDown_custom_character>();
    }

    [Fact]
    public void Hits_deal_critical_damage_drain_execute_and_apply_the_status_effects_set()
    {
        PlayerRun.Enter<Weapon_gun>();
        var player = PlayerRun.Player;
        lane = 0;
        var stats = TopDown_custom_myCharacter.character_status_base;
        // A flat +100 critical chance makes every hit critical while the modifier is on. It is
        // removed again before the drain cases.
        var always = new Kryz.CharacterStats.StatModifier(100f, Kryz.CharacterStats.StatModType.Flat);
        stats.critical_chance.AddModifier(always);
        var crit = Hit(t => t.is_mainWeapon = true);
        // A 20-damage main-weapon hit is expected to take 22 as a critical, shown with the
        // player's critical prefab. The plain hit takes its usual 20.
        Assert.Equal(100 - 22, crit._health.CurrentHealth);
        Assert.Contains(DamageNumber.Spawned, n => n.prefab == Damage_ui_manager.instance.player_critical_attack_damage && n.number == 22);
        var plain = Hit(t => { });
        Assert.Equal(80, plain._health.CurrentHealth);
        // Two consecutive calls are expected to give the crit target first, then the plain one, in
        // hit order.
        Assert.Same(crit.gameObject, player.current_hitted_nearest_target());
        Assert.Same(plain.gameObject, player.current_hitted_nearest_target());
        stats.critical_chance.RemoveModifier(always);

        // With health at 50, a certain drain of 50% on a 20-damage hit must heal 10, reaching 60,
        // and raise the drain event once.
        player.player_health.SetHealth(50);
        int drains = 0;
        player.Delegate_drain_hp += () => drains++;
        Hit(t => { t.is_drain = true; t.drain_chance_percentage = 100f; t.drain_value_percentage = 50f; });
        Assert.Equal(60, player.player_health.CurrentHealth);
        Assert.Equal(1, drains);

        int kills = 0;
        player.Delegate_kill_monster += p => kills++;
        // Execute is set at 30%. A target at 25 of 100 is under the threshold and must die,
        // raising the kill event. One at 60 takes only the plain 20 and ends at 40.
        var weak = Hit(t => { t.excute_on = true; t.excute_percentage = 30f; }, 100, 25);
        Assert.Equal(0, weak._health.CurrentHealth);
        Assert.True(kills >= 1);
        var strong = Hit(t => { t.excute_on = true; t.excute_percentage = 30f; }, 100, 60);
        Assert.Equal(40, strong._health.CurrentHealth);

        // One hit with five status flags set must leave burn stacks and a burn debuff, exactly one
        // poison stack, the four status flags, and a slow effect in the list.
        var burnt = Hit(t => { t.is_burning = true; t.is_poison = true; t.is_slow = true; t.is_ruin = true; t.is_disaster = true; });
        Assert.True(burnt.burn_current_stack > 0);
        Assert.NotNull(burnt.burn_debuff);
        Assert.Equal(1, burnt.poison_current_stack);
        Assert.True(burnt.im_poisoning && burnt.imSlow && burnt.im_ruin && burnt.im_disaster);
        Assert.Contains(burnt.status_effects, e => e is Status_effect_debuff_slow);
        // A single ice hit counts once but must not freeze the target yet.
        var iced = Hit(t => t.is_ice = true);
        Assert.Equal(1, iced.count_hit_ice);
        Assert.False(iced.im_freezed);
        PlayerRun.NoErrors();
    }

    [Fact]
    public void An_execute_hit_kills_a_low_health_target_that_has_no_character()
    {
        PlayerRun.Enter<Weapon_gun>();
        // A bare object on the Enemies layer with only a collider and a Health, at 20 of 100. The
        // 5-damage hit alone would leave 15, so reaching 0 shows execute works without a character
        // component.
        var crate = new GameObject("Crate") { layer = LayerMask.NameToLayer("Enemies") };
        crate.transform.position = new Vector3(1f, -20f, 0f);
        crate.AddComponent<BoxCollider2D>();
        var health = crate.AddComponent<MoreMountains.TopDownEngine.Health>();
        health.MaximumHealth = 100; health.CurrentHealth = 20;
        UnityHost.Step(1);
        var bullet = PlayerProjectileRuleTests.Fire(new Vector3(0f, -20f, 0f), Vector3.right, 5);
        bullet.custom_damageOnTouch.excute_on = true; bullet.custom_damageOnTouch.excute_percentage = 30f;
        UnityHost.Run(0.3f);
        Assert.Equal(0, health.CurrentHealth);
        PlayerRun.NoErrors();
    }
}
