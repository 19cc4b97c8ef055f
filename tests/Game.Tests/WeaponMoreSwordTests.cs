using Dorsatra.Roguelike.TopDown_Custom;
using MoreMountains.Tools;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The sword's swift strike: with the dash set to strike, a dash slashes toward the aim instead of a plain dash.
public class WeaponMoreSwordTests
{
    static GameObject SwordPrefab()
    {
        return WeaponSupport.WeaponPrefab<Weapon_sword>("Weapon_sword", (g, w) =>
        {
            w.MagazineBased = true;
            w.MagazineSize = 8;
            w.TimeBetweenUses = 0.3f;
            w.ReloadTime = 1f;
            g.AddComponent<MMSimpleObjectPooler>().GameObjectToPool = WeaponSupport.Bullet("Sword_slash", 150f, 0.5f);
            var strike = WeaponSupport.Bullet("Swift_strike", 150f, 0.5f);
            strike.GetComponent<TopDown_Custom_DamageOnTouch>().DamageCaused = 77;
            w.swift_strike_pooler = WeaponSupport.Pooler(g, "swift_strikes", strike, 3);
            w.trail = WeaponSupport.Child(g, "Trail").AddComponent<TrailRenderer>();
            w.trail.enabled = false;
            w.Animators.Add(WeaponSupport.Child(g, "Sword_model").AddComponent<Animator>());
        });
    }

    [Fact]
    public void Swift_strike_dash_slashes_toward_the_aim_untouchable_then_lets_the_player_be_hit_again()
    {
        WeaponSupport.World(am => { am.weapon_sword = SwordPrefab().GetComponent<Weapon_sword>(); am.sword_button = new GameObject("b").AddComponent<Button>(); });
        UnityHost.Step(2);
        WeaponSupport.Addons.Equip_Sword_weapon();
        UnityHost.Run(0.5f);
        var player = WeaponSupport.Player;
        var sword = (Weapon_sword)player.character_handle_weapon_script.CurrentWeapon;
        var dash = player.GetComponent<TopDown_custom_dash>();
        dash.sword_weapon = sword;
        dash.is_swift_strike = true;
        dash.swift_strike_invulnerable_time = 0.3f;
        int starts = 0, ends = 0;
        player.Delegate_attack_start += p => starts++;
        player.Delegate_attack_end += p => ends++;
        var enemy = WeaponSupport.Enemy(new Vector3(7, 0, 0));
        var behind = WeaponSupport.Enemy(new Vector3(-7, 0, 0));
        WeaponSupport.AimAt(new Vector3(8, 0, 0));
        UnityHost.Step(3);

        UnityHost.SetButton("Player1_Dash", true);
        UnityHost.Step(1);
        UnityHost.SetButton("Player1_Dash", false);
        Assert.True(dash.swift_striking);
        Assert.True(sword.trail.enabled);
        Assert.True(player._health.Invulnerable);
        Assert.Equal(1, starts);
        Assert.Single(sword.swift_strike_pooler.PooledGameObjects.FindAll(s => s.activeSelf));

        UnityHost.RunUntil(() => !dash.swift_striking, 2f);
        Assert.False(sword.trail.enabled);
        Assert.Equal(1, ends);
        Assert.True(player.transform.position.x - dash.DashOrigin.x > 1f, "dashed " + player.transform.position.x);
        Assert.InRange(player.transform.position.y, -0.1f, 0.1f);
        Assert.True(player._health.Invulnerable);
        UnityHost.Run(0.5f);
        Assert.False(player._health.Invulnerable);
        Assert.False(Physics2D.GetIgnoreLayerCollision(LayerMask.NameToLayer("Player"), LayerMask.NameToLayer("Enemies")));
        Assert.Equal(enemy.MaximumHealth - 77, enemy.CurrentHealth);
        Assert.Equal(behind.MaximumHealth, behind.CurrentHealth);
        WeaponSupport.NoErrors();
    }
}
