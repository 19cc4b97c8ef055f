/*
 * Checks the sword's swift strike end to end. The test wires the dash to the sword, presses Dash
 * for one frame and follows the strike until it ends. It then checks the invulnerability that
 * lasts after the strike, the restored collisions, and damage to the front enemy only.
 */
using Dorsatra.Roguelike.TopDown_Custom;
using UnityEngine;
using Xunit;

// The sword's swift strike: with the dash set to strike, a dash slashes toward the aim instead of a plain dash.
public class WeaponMoreSwordTests
{
    [Fact]
    public void Swift_strike_dash_slashes_toward_the_aim_untouchable_then_lets_the_player_be_hit_again()
    {
        var sword = PlayerRun.Enter<Weapon_sword>("Sword");
        var player = PlayerRun.Player;
        var dash = player.GetComponent<TopDown_custom_dash>();
        // The dash is given the sword directly and switched to strike mode, with 0.3 s of
        // invulnerability after the strike.
        dash.sword_weapon = sword;
        dash.is_swift_strike = true;
        dash.swift_strike_invulnerable_time = 0.3f;
        // These counters record how many times the attack start and attack end delegates fire
        // during the strike.
        int starts = 0, ends = 0;
        player.Delegate_attack_start += p => starts++;
        player.Delegate_attack_end += p => ends++;
        var enemy = PlayerRun.Enemy(new Vector3(7, 0, 0));
        var behind = PlayerRun.Enemy(new Vector3(-7, 0, 0));
        PlayerRun.AimAt(new Vector3(8, 0, 0));
        UnityHost.Step(3);

        // Dash is held for exactly one step, so only one strike can start.
        UnityHost.SetButton("Player1_Dash", true);
        UnityHost.Step(1);
        UnityHost.SetButton("Player1_Dash", false);
        Assert.True(dash.swift_striking);
        Assert.True(sword.trail.enabled);
        Assert.True(player._health.Invulnerable);
        Assert.Equal(1, starts);
        Assert.Single(sword.swift_strike_pooler.PooledGameObjects.FindAll(s => s.activeSelf));

        // Game time runs until the strike ends, up to 2 s.
        UnityHost.RunUntil(() => !dash.swift_striking, 2f);
        Assert.False(sword.trail.enabled);
        Assert.Equal(1, ends);
        // Invulnerability outlasts the strike itself.
        Assert.True(player._health.Invulnerable);
        // After 0.5 s, which is past the 0.3 s set above, the player can be hit again and
        // Player–Enemies collisions are back on.
        UnityHost.Run(0.5f);
        Assert.False(player._health.Invulnerable);
        Assert.False(Physics2D.GetIgnoreLayerCollision(LayerMask.NameToLayer("Player"), LayerMask.NameToLayer("Enemies")));
        // The enemy at (7,0,0) loses exactly 77, and the one behind the player loses nothing.
        Assert.Equal(enemy.MaximumHealth - 77, enemy.CurrentHealth);
        Assert.Equal(behind.MaximumHealth, behind.CurrentHealth);
        PlayerRun.NoErrors();
    }
}
