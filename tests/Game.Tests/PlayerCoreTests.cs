/*
 * Tests for the run's player. NewPlayer enters a run with a gun as the main weapon and the chosen
 * avatar saved. The tests check the avatar's stats, how the character event hub routes each event
 * type to the player's delegates, how ReApply_stats pushes stat modifiers into the weapon, health
 * and movement, and how an extra life revives the player once.
 */
using System.Collections.Generic;
using Dorsatra.Roguelike.TopDown_Custom;
using Kryz.CharacterStats;
using UnityEngine;
using Xunit;

public class PlayerCoreTests
{
    // The run's player with the avatar the lobby saved.
    static TopDown_custom_myCharacter NewPlayer(string avatar = "Normal")
    {
        // The data action saves Selected_avatar for the run to read at its start.
        PlayerRun.Enter<Weapon_gun>(data: () => ES3.Save("Selected_avatar", avatar));
        return PlayerRun.Player;
    }

    [Fact]
    public void Player_loads_the_chosen_avatar_and_its_stats()
    {
        var player = NewPlayer("Nerd");
        PlayerRun.NoErrors();
        Assert.Equal("Nerd", player.selected_avatar);
        // The Nerd has 80 health points, with a dash of 3 and a dash refill of 1.5 s.
        Assert.Equal(80f, TopDown_custom_myCharacter.character_status_base.health_point.Value);
        Assert.Equal(3f, player.dash_script.DashDistance);
        Assert.Equal(1.5f, player.dash_script.Cooldown.RefillDuration);
        Assert.True(Addon_manager.instance.gemCounters[1].gem_on);
        Assert.IsType<Weapon_gun>(player.myCurrentCustomMainWeapon);
    }

    [Fact]
    public void Event_hub_calls_the_delegates_of_each_event_type()
    {
        var player = NewPlayer();
        var calls = new List<string>();
        player.Delegate_dash_start += p => calls.Add("dash");
        player.Delegate_kill_monster += p => calls.Add("kill");
        player.Upgrade_delegate_reload_start += p => calls.Add("upgrade_reload");
        player.Normal_delegate_reload_start += p => calls.Add("normal_reload");

        Roguelike_character_event.Trigger(Roguelike_character_event_type.Dash_start);
        Roguelike_character_event.Trigger(Roguelike_character_event_type.Kill_monster);
        // With is_only_normal_reload false, a reload start reaches only the upgrade delegate.
        Roguelike_character_event.Trigger(Roguelike_character_event_type.Reload_start);
        player.is_only_normal_reload = true;
        Roguelike_character_event.Trigger(Roguelike_character_event_type.Reload_start);
        // With is_only_normal_reload still true, this hit event is expected to add a second
        // normal_reload entry and to raise physics_count to 1.
        Roguelike_character_event.Trigger(Roguelike_character_event_type.Normal_Attack_hitted);

        Assert.Equal(new[] { "dash", "kill", "upgrade_reload", "normal_reload", "normal_reload" }, calls);
        Assert.Equal(1, player.physics_count);
    }

    [Fact]
    public void ReApply_stats_reaches_health_movement_and_every_weapon()
    {
        var player = NewPlayer();
        var gun = (Weapon_gun)player.myCurrentCustomMainWeapon;
        float before = gun.TimeBetweenUses;
        var stats = TopDown_custom_myCharacter.character_status_base;
        // A PercentAdd of 1 is +100% attack speed, so the gun's time between uses is halved: 0.5 s
        // would become 0.25 s.
        stats.atk_speed_bonus.AddModifier(new StatModifier(1f, StatModType.PercentAdd));
        // A flat +20 on the base 100 gives 120, and the current health is raised with the maximum.
        stats.health_point_bonus.AddModifier(new StatModifier(20f, StatModType.Flat));

        player.ReApply_stats();
        UnityHost.Step(2);

        Assert.Equal(before / 2f, gun.TimeBetweenUses, 3);
        Assert.Equal(120, player.player_health.MaximumHealth);
        Assert.Equal(120, player.player_health.CurrentHealth);
        Assert.Equal(6f, player.character_movement_script.MovementSpeed);

        // A flat -500 would push health below zero; both the maximum and the current health are
        // expected to end at 1.
        stats.health_point_bonus.AddModifier(new StatModifier(-500f, StatModType.Flat));
        player.ReApply_stats();
        UnityHost.Step(2);
        Assert.Equal(1, player.player_health.MaximumHealth);
        Assert.Equal(1, player.player_health.CurrentHealth);
        PlayerRun.NoErrors();
    }

    [Fact]
    public void An_extra_life_revives_the_player_once()
    {
        var player = NewPlayer();
        player.life = 2;
        var claw = PlayerRun.Enemy(new Vector3(8, 0, 0)).gameObject;

        // A 150 hit on 100 health is lethal, but with two lives it uses one instead of killing.
        player.player_health.Damage(150, claw, 0f, 0f, Vector3.zero, false);
        Assert.Equal(1, player.life);
        UnityHost.RunUntil(() => player.player_health.CurrentHealth == player.player_health.MaximumHealth, 5f);
        // The revive pauses the game and unpauses it after a count; this waits up to 5 s for that.
        UnityHost.RunUntil(() => !MoreMountains.TopDownEngine.GameManager.Instance.Paused, 5f);   // the run unfreezes after a count
        Assert.Equal(100, player.player_health.CurrentHealth);
        Assert.False(MoreMountains.TopDownEngine.GameManager.Instance.Paused);
        Assert.False(player.revive_effect.activeSelf);
        Assert.False(ReviveMarkManager.Instance.insideMarks[0].activeSelf);

        // With one life left, the same hit kills: health 0 and the Dead condition.
        player.player_health.Damage(150, claw, 0f, 0f, Vector3.zero, false);
        Assert.Equal(0, player.player_health.CurrentHealth);
        Assert.Equal(MoreMountains.TopDownEngine.CharacterStates.CharacterConditions.Dead, player.ConditionState.CurrentState);
        PlayerRun.NoErrors();
    }
}
