using System.Linq;
using Dorsatra.Roguelike.TopDown_Custom;
using MoreMountains.Tools;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The gun's wolves: the summon upgrade sends Bezier wolves from the gun's wolf weapon toward the aim on a timer.
public class WeaponMoreGunTests
{
    internal static GameObject Wolf()
    {
        return UnityHost.Prefab("Wolf_missile", g =>
        {
            g.tag = "Call_attacker";
            g.layer = LayerMask.NameToLayer("Projectiles");
            var c = g.AddComponent<CircleCollider2D>();
            c.isTrigger = true;
            c.radius = 0.4f;
            g.AddComponent<Rigidbody2D>().isKinematic = true;
            var p = g.AddComponent<Bezier_projectile>();
            p.LifeTime = 3f;
            p.FixScale = true;
            var d = g.AddComponent<TopDown_Custom_DamageOnTouch>();
            d.TargetLayerMask = LayerMask.GetMask("Enemies");
            p.custom_damageOnTouch = d;
            var h = g.AddComponent<MoreMountains.TopDownEngine.Health>();
            h.MaximumHealth = 1; h.InitialHealth = 1; h.CurrentHealth = 1;
        });
    }

    static Weapon_gun Equip()
    {
        WeaponSupport.World(am =>
        {
            var prefab = WeaponGunTests.GunPrefab();
            var gun = prefab.GetComponent<Weapon_gun>();
            prefab.AddComponent<MoreMountains.TopDownEngine.WeaponAim2D>().AimControl = MoreMountains.TopDownEngine.WeaponAim.AimControls.Mouse;   // the aim the wolves follow
            gun.gunSpriteRenderer = prefab.transform.Find("Model").GetComponent<SpriteRenderer>();
            gun.originGunColor = Color.white;
            gun.wolfDamage = 40;
            gun.wolfShootDistance = 6f;
            gun.wolfShootRadius = 0.3f;
            var wolves = WeaponSupport.Child(prefab, "Wolf_weapon");
            WeaponSupport.Child(wolves, "Model");
            var bezier = wolves.AddComponent<Bezier_projectile_weapon>();
            WeaponSupport.Serialized(bezier);
            bezier.InitializeOnStart = true;
            bezier.weaponGunScript = gun;
            bezier.projectile_objectPooler = WeaponSupport.Pooler(wolves, "wolves", Wolf(), 6);
            bezier.m_speed = 1.5f;
            gun.Activated_wolf_weapon = bezier;
            am.weapon_gun = gun;
            am.gun_button = new GameObject("gun_button").AddComponent<Button>();
        });
        UnityHost.Step(2);
        WeaponSupport.Addons.Equip_Gun_weapon();
        UnityHost.Step(2);
        return (Weapon_gun)WeaponSupport.Player.character_handle_weapon_script.CurrentWeapon;
    }

    [Fact]
    public void Summon_upgrade_sends_a_pack_of_wolves_every_cooldown_that_bite_the_enemy_at_the_aim()
    {
        var gun = Equip();
        var enemy = WeaponSupport.Enemy(new Vector3(6, 0, 0));
        var behind = WeaponSupport.Enemy(new Vector3(-6, 0, 0));
        WeaponSupport.AimAt(new Vector3(8, 0, 0));
        UnityHost.Step(3);
        int size = gun.MagazineSize;
        WeaponSupport.Addons.weaponUpgrade_connector_ui = new GameObject("Weapon_upgrader_ui");   // the panel the choice came from
        WeaponSupport.Addons.Get_gun_Core_3(1);
        Roguelike_character_event.Trigger(Roguelike_character_event_type.Get_reward);
        Assert.True(gun.is_Call_Core_3_1);
        Assert.Equal(size + gun.call_core_3_1_batterySizeValue, gun.MagazineSize);
        var pool = gun.Activated_wolf_weapon.projectile_objectPooler as MMSimpleObjectPooler;
        Assert.DoesNotContain(pool.PooledGameObjects, w => w.activeSelf);

        UnityHost.RunUntil(() => pool.PooledGameObjects.Any(w => w.activeSelf), gun.wolfShootTime + 0.5f);
        WeaponSupport.NoErrors();
        var pack = pool.PooledGameObjects.Where(w => w.activeSelf).ToList();
        Assert.Equal(gun.wolfNum, pack.Count);
        Assert.All(pack, w =>
        {
            var b = w.GetComponent<Bezier_projectile>();
            Assert.True(Vector3.Distance(b.targetPos, new Vector3(6, 0, 0)) <= gun.wolfShootRadius + 0.01f);
            Assert.Equal(40, b.custom_damageOnTouch.DamageCaused);
        });
        UnityHost.Run(1f);
        int bitten = enemy.MaximumHealth - enemy.CurrentHealth;
        Assert.True(bitten > 0 && bitten % 40 == 0, "bitten " + bitten);
        Assert.Equal(behind.MaximumHealth, behind.CurrentHealth);
        WeaponSupport.NoErrors();
    }

    // The copy drone's soul-code twin (activated by the copy-drone addon when its soul code is on) carries a Bezier weapon:
    // every few seconds it sends a volley of curving missiles to random points around the spot ahead of the aim.
    [Fact]
    public void Soul_code_copy_drone_sends_bezier_volleys_toward_the_aim()
    {
        var gun = Equip();
        WeaponSupport.AimAt(new Vector3(0, 8, 0));
        UnityHost.Step(3);
        Bezier_projectile_weapon bezier = null;
        UnityHost.Batch(() =>
        {
            var drone = new GameObject("SC_copy_drone");
            drone.SetActive(false);
            WeaponSupport.Child(drone, "Model");
            bezier = drone.AddComponent<Bezier_projectile_weapon>();
            WeaponSupport.Serialized(bezier);
            bezier.InitializeOnStart = true;
            bezier.weaponGunScript = gun;
            bezier.bezierDamage = 12;
            bezier.shot_amounts = 4;
            bezier.shootCircleDistanceFromWeapon = 8f;
            bezier.shootCircleRadius = 2f;
            bezier.projectile_objectPooler = WeaponSupport.Pooler(drone, "sc_missiles", Wolf(), 6);
            drone.AddComponent<SCCopyDrone>();
        });
        UnityHost.Step(1);
        bezier.gameObject.SetActive(true);
        var pool = (MMSimpleObjectPooler)bezier.projectile_objectPooler;
        var volley = new System.Collections.Generic.List<Bezier_projectile>();
        for (float t = 0; t < 1f; t += Time.deltaTime)
        {
            UnityHost.Step(1);
            foreach (var m in pool.PooledGameObjects.Where(m => m.activeSelf).Select(m => m.GetComponent<Bezier_projectile>()))
                if (!volley.Contains(m)) volley.Add(m);
        }
        Assert.Equal(4, volley.Count);
        Assert.All(volley, m =>
        {
            Assert.True(Vector3.Distance(m.targetPos, new Vector3(0, 8, 0)) <= 2.01f, "target " + m.targetPos);
            Assert.Equal(12, m.custom_damageOnTouch.DamageCaused);
            Assert.Same(bezier, m.weapon_script);
        });
        UnityHost.Run(1.5f);
        Assert.DoesNotContain(pool.PooledGameObjects, m => m.activeSelf);   // each dies at its curve's end
        UnityHost.Run(1f);
        Assert.Contains(pool.PooledGameObjects, m => m.activeSelf);        // the next volley
        WeaponSupport.NoErrors();
    }
}
