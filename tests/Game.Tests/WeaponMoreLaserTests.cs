using System.Linq;
using Dorsatra.Roguelike.TopDown_Custom;
using MoreMountains.Tools;
using UnityEngine;
using Xunit;

// The laser's upgrades that fire on the attack-start event (one per beam use).
public class WeaponMoreLaserTests
{
    // A bomb as the laser's bomb pools hold it: a howitzer shell that flies to its spot and leaves an explosion there.
    internal static GameObject Shell(string name)
    {
        return UnityHost.Prefab(name, g =>
        {
            g.layer = LayerMask.NameToLayer("Projectiles");
            var model = WeaponSupport.Child(g, "Model");
            var h = g.AddComponent<Custom_howitzer>();
            h.model = model;
            h.reach_time = 0.3f;
            h.Speed = 2f;
            h.LifeTime = 3f;
            h.isFixScale = true;
        });
    }

    internal static GameObject Blast(string name, float radius = 2f)
    {
        return UnityHost.Prefab(name, g =>
        {
            g.tag = "Special_attacker";
            g.AddComponent<MMPoolableObject>();
            g.AddComponent<CircleCollider2D>().isTrigger = true;
            g.GetComponent<CircleCollider2D>().radius = radius;
            g.AddComponent<Rigidbody2D>().isKinematic = true;
            var d = g.AddComponent<TopDown_Custom_DamageOnTouch>();
            d.TargetLayerMask = LayerMask.GetMask("Enemies");
        });
    }

    static Weapon_laser Equip()
    {
        WeaponSupport.World(am => am.weapon_laser = LaserPrefab());
        UnityHost.Step(2);
        WeaponSupport.Addons.Equip_laserWeapon();
        UnityHost.Step(2);
        return (Weapon_laser)WeaponSupport.Player.character_handle_weapon_script.CurrentWeapon;
    }

    internal static Weapon_laser LaserPrefab()
    {
        var prefab = WeaponLaserTests.LaserPrefab();
        var w = prefab.GetComponent<Weapon_laser>();
        w.particleBombExplosionPooler = WeaponSupport.Pooler(prefab, "particle_explosions", Blast("Particle_explosion"));
        w.particleBombPooler = WeaponSupport.Pooler(prefab, "particle_bombs", Shell("Particle_bomb"));
        w.blackHoleBombPooler = WeaponSupport.Pooler(prefab, "black_holes", Shell("Black_hole"));
        w.fireExplosionLaserPooler = WeaponSupport.Pooler(prefab, "fire_explosions", Blast("Fire_explosion", 3f));
        w.iceExplosionLaserPooler = WeaponSupport.Pooler(prefab, "ice_explosions", Blast("Ice_explosion", 3f));
        w.dodgeLaserExplosionPooler = WeaponSupport.Pooler(prefab, "dodge_explosions", Blast("Dodge_explosion"));
        w.subShooterPooler = WeaponSupport.Pooler(prefab, "sub_shooters", UnityHost.Prefab("Sub_shooter", g =>
        {
            g.AddComponent<MMPoolableObject>();
            var s = g.AddComponent<SubLaserShooter>();
            s.LaserHead = WeaponSupport.Child(g, "Head");
            foreach (var n in new[] { "fireLaser", "iceLaser", "elementalLaser", "pointLaser" })
                typeof(SubLaserShooter).GetField(n).SetValue(s, WeaponSupport.Child(s.LaserHead, n));
        }), 3);
        return w;
    }

    // The player prefab's dodge (the drone that drops the dodge laser), hidden until the upgrade shows it.
    internal static GameObject MainDodge(TopDown_custom_myCharacter player)
    {
        var dodge = WeaponSupport.Child(player.gameObject, "Main_dodge");
        dodge.SetActive(false);
        player.dodgeScript = dodge.AddComponent<LaserDodge>();
        player.dodgeScript.spawnPos = WeaponSupport.Child(dodge, "Spawn_pos");
        player.dodgeScript.spawnParticle = dodge.AddComponent<ParticleSystem>();
        player.main_dodge = dodge;
        return dodge;
    }

    static void Upgrade(System.Action toggle)
    {
        toggle();
        Roguelike_character_event.Trigger(Roguelike_character_event_type.Get_reward);
        UnityHost.Step(2);
    }

    // Holds the trigger at an enemy on the beam's line; returns the beam uses (ammo spent) and the attack starts heard.
    static int Hold(Weapon_laser laser, float seconds, out int starts)
    {
        int heard = 0;
        TopDown_custom_myCharacter.delegate_attack_start count = p => heard++;
        WeaponSupport.Player.Delegate_attack_start += count;
        int ammo = laser.CurrentAmmoLoaded;
        WeaponSupport.Shoot(true);
        UnityHost.Run(seconds);
        WeaponSupport.Shoot(false);
        UnityHost.Step(2);
        WeaponSupport.Player.Delegate_attack_start -= count;
        starts = heard;
        return ammo - laser.CurrentAmmoLoaded;
    }

    static System.Collections.Generic.List<GameObject> Active(MMSimpleObjectPooler pool)
    {
        return pool.PooledGameObjects.Where(o => o.activeSelf).ToList();
    }

    [Fact]
    public void Each_beam_use_raises_attack_start_and_the_particle_bombs_fall_around_the_spot_the_beam_hits()
    {
        var laser = Equip();
        var enemy = WeaponSupport.Enemy(new Vector3(6, 0, 0));
        int starts;
        int uses = Hold(laser, 0.5f, out starts);
        Assert.True(uses >= 2, "uses " + uses);
        Assert.Equal(uses, starts);

        laser = Equip();
        enemy = WeaponSupport.Enemy(new Vector3(6, 0, 0));
        laser.ParticleBombMaxShootCount = 2;
        laser.particleBombDamage = 33;
        laser.rangeFromTarget = 1f;   // within the blast's radius of the hit, so every bomb reaches the enemy
        Upgrade(laser.Laser_core_1_legend_on_off);
        int before = enemy.CurrentHealth;
        uses = Hold(laser, 0.5f, out starts);
        var bombs = Active(laser.particleBombPooler);
        Assert.Equal(uses / 2, bombs.Count);
        Assert.All(bombs, b => Assert.True(Vector3.Distance(b.GetComponent<Custom_howitzer>().arrivePos, new Vector3(6, 0, 0)) <= laser.rangeFromTarget + 0.5f));
        UnityHost.Run(0.5f);
        var blasts = Active(laser.particleBombExplosionPooler);
        Assert.NotEmpty(blasts);
        Assert.All(blasts, b => Assert.Equal(33, b.GetComponent<TopDown_Custom_DamageOnTouch>().DamageCaused));
        Assert.True((before - enemy.CurrentHealth) % 25 != 0, "the bombs hurt the enemy on top of the beam");
        WeaponSupport.NoErrors();
    }

    [Fact]
    public void Black_hole_bombs_fire_every_nth_use_far_from_the_player()
    {
        var laser = Equip();
        WeaponSupport.Enemy(new Vector3(6, 0, 0));
        laser.shoot_blackhole = 2;
        laser.blackHole_damage = 70;
        Upgrade(laser.Heavy_LaserCannon_core_1_support_4_on_off);
        int starts;
        int uses = Hold(laser, 0.7f, out starts);
        var holes = Active(laser.blackHoleBombPooler);
        Assert.Equal(uses / 2, holes.Count);
        Assert.All(holes, h =>
        {
            float d = Vector3.Distance(h.GetComponent<Custom_howitzer>().arrivePos, laser.transform.position);
            Assert.InRange(d, 8.9f, 10.1f);
            Assert.Equal(70, h.GetComponent<Custom_howitzer>().explosionDamage);
        });
        WeaponSupport.NoErrors();
    }

    [Fact]
    public void Elemental_explosion_turns_around_the_fire_point_after_enough_fire_beam_uses()
    {
        var laser = Equip();
        WeaponSupport.Enemy(new Vector3(6, 0, 0));
        laser.elementalExplosionShootCount = 2;
        Upgrade(laser.Elemental_Laser_core_2_2_on_off);
        Upgrade(laser.Elemental_Laser_core_2_4_on_off);
        WeaponSupport.Shoot(true);
        UnityHost.RunUntil(() => Active(laser.fireExplosionLaserPooler).Count > 0, 2f);
        var blast = Active(laser.fireExplosionLaserPooler).Single();
        UnityHost.Run(0.2f);
        WeaponSupport.Shoot(false);
        Assert.Equal(laser.FirePoint.transform.position, blast.transform.position);
        Assert.NotEqual(0f, blast.transform.eulerAngles.z);
        Assert.Empty(Active(laser.iceExplosionLaserPooler));
        WeaponSupport.NoErrors();
    }

    [Fact]
    public void Sub_shooters_appear_around_the_player_and_fire_the_beam_of_the_current_element()
    {
        var laser = Equip();
        WeaponSupport.Enemy(new Vector3(6, 0, 0));
        laser.subShooterSpawnPercentage = 100;
        Upgrade(laser.Elemental_Laser_core_2_3_on_off);
        Upgrade(laser.Laser_core_2_legend_on_off);
        int starts;
        Hold(laser, 0.25f, out starts);
        var shooters = Active(laser.subShooterPooler).Select(s => s.GetComponent<SubLaserShooter>()).ToList();
        Assert.NotEmpty(shooters);
        Assert.All(shooters, s =>
        {
            Assert.Same(laser, s.laserScript);
            Assert.True(Vector3.Distance(s.transform.position, laser.transform.position) <= laser.subShooterSpawnRadius + 0.01f);
        });
        // its model's animation calls Shoot: the ice beam is the one shown
        var model = shooters[0].gameObject.AddComponent<SubShooterModel>();
        model.subLaserShooter = shooters[0];
        model.Shoot();
        Assert.True(shooters[0].iceLaser.activeSelf);
        Assert.False(shooters[0].pointLaser.activeSelf);
        model.OffShoot();
        Assert.False(shooters[0].iceLaser.activeSelf);
        WeaponSupport.NoErrors();
    }

    [Fact]
    public void Dodge_laser_flies_above_the_beams_hit_and_drops_its_explosion_there()
    {
        var laser = Equip();
        var player = WeaponSupport.Player;
        var dodge = MainDodge(player);
        var enemy = WeaponSupport.Enemy(new Vector3(6, 0, 0));
        laser.dodgeLaserDamage = 44;
        Upgrade(laser.Laser_core_3_support_1_on_off);
        Assert.True(dodge.activeSelf);
        Assert.Null(dodge.transform.parent);

        int starts;
        Hold(laser, 0.25f, out starts);
        UnityHost.Run(0.3f);
        Assert.Equal(new Vector3(5.5f, 4.5f, 0), laser.dodge_center_Point);   // above the beam's hit on the enemy's near side
        Assert.Equal(laser.dodge_center_Point, dodge.transform.position);
        Assert.True(player.dodgeScript.spawnParticle.isPlaying);
        var blasts = Active(laser.dodgeLaserExplosionPooler);
        Assert.NotEmpty(blasts);
        Assert.All(blasts, b => Assert.Equal(44, b.GetComponent<TopDown_Custom_DamageOnTouch>().DamageCaused));
        WeaponSupport.NoErrors();
    }
}
