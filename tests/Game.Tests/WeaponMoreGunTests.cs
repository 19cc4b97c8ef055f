/*
 * Checks the gun's wolf summon upgrade from start to finish. The test places one enemy on the aim
 * side and one behind the player, then grants the upgrade and fires the reward event. It waits one
 * wolf cooldown, checks the pack that leaves the wolf weapon's pool, and checks that only the
 * front enemy takes bite damage.
 */
using System.Linq;
using Dorsatra.Roguelike.TopDown_Custom;
using MoreMountains.Tools;
using UnityEngine;
using Xunit;

// The gun's wolves: the summon upgrade sends Bezier wolves from the gun's wolf weapon toward the aim on a timer.
public class WeaponMoreGunTests
{
    [Fact]
    public void Summon_upgrade_sends_a_pack_of_wolves_every_cooldown_that_bite_the_enemy_at_the_aim()
    {
        var gun = PlayerRun.Enter<Weapon_gun>();
        var enemy = PlayerRun.Enemy(new Vector3(6, 0, 0));
        var behind = PlayerRun.Enemy(new Vector3(-6, 0, 0));
        PlayerRun.AimAt(new Vector3(8, 0, 0));
        UnityHost.Step(3);
        int size = gun.MagazineSize;
        PlayerRun.Addons.Get_gun_Core_3(1);
        Roguelike_character_event.Trigger(Roguelike_character_event_type.Get_reward);
        Assert.True(gun.is_Call_Core_3_1);
        Assert.Equal(size + gun.call_core_3_1_batterySizeValue, gun.MagazineSize);
        var pool = gun.Activated_wolf_weapon.projectile_objectPooler as MMSimpleObjectPooler;
        // Before the timer fires, every wolf in the pool is inactive, so the wolves seen later
        // come from the timer.
        Assert.DoesNotContain(pool.PooledGameObjects, w => w.activeSelf);

        // The wait covers one cooldown plus a 0.5 s margin, and the test fails if no wolf is
        // active by then.
        UnityHost.RunUntil(() => pool.PooledGameObjects.Any(w => w.activeSelf), gun.wolfShootTime + 0.5f);
        PlayerRun.NoErrors();
        var pack = pool.PooledGameObjects.Where(w => w.activeSelf).ToList();
        // The whole pack starts together: wolfNum wolves are active at the same moment.
        Assert.Equal(gun.wolfNum, pack.Count);
        Assert.All(pack, w =>
        {
            var b = w.GetComponent<Bezier_projectile>();
            // Each wolf aims near the enemy at (6,0,0), inside wolfShootRadius; the extra 0.01
            // absorbs float error.
            Assert.True(Vector3.Distance(b.targetPos, new Vector3(6, 0, 0)) <= gun.wolfShootRadius + 0.01f);
            Assert.Equal(40, b.custom_damageOnTouch.DamageCaused);
        });
        UnityHost.Run(1f);
        int bitten = enemy.MaximumHealth - enemy.CurrentHealth;
        // More than one wolf can bite within the second, so the lost health only has to be a
        // positive multiple of 40, the damage set on each wolf. For example, three bites give 120.
        Assert.True(bitten > 0 && bitten % 40 == 0, "bitten " + bitten);
        Assert.Equal(behind.MaximumHealth, behind.CurrentHealth);
        PlayerRun.NoErrors();
    }
}
