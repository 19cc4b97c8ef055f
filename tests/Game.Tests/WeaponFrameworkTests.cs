/*
 * Enters a run holding a Weapon_gun and checks the weapon's response to the player character: the
 * automatic reload, with its events and slider, the magazine size and fire rate taken from the
 * stats, and the block on firing while the main weapon is disabled. Each test calls
 * PlayerRun.NoErrors at its end.
 */
using Dorsatra.Roguelike.TopDown_Custom;
using Kryz.CharacterStats;
using UnityEngine;
using Xunit;

public class WeaponFrameworkTests
{
    /// <summary>
    /// The three counters hang on the player's reload delegates, so each event is counted once per
    /// reload.
    /// </summary>
    [Fact]
    public void Empty_weapon_reloads_by_itself_raising_the_reload_events_and_moving_the_slider()
    {
        var gun = PlayerRun.Enter<Weapon_gun>();
        var player = PlayerRun.Player;
        int starts = 0, resets = 0, ends = 0;
        player.Normal_delegate_reload_start += p => starts++;
        player.Delegate_reload_for_reset += p => resets++;
        player.Delegate_reload_end += p => ends++;
        Assert.Equal(gun.MagazineSize, gun.CurrentAmmoLoaded);

        PlayerRun.Shoot(true);
        UnityHost.RunUntil(() => gun.CurrentAmmoLoaded == 0, 5f);
        PlayerRun.Shoot(false);
        Assert.Equal(0, gun.CurrentAmmoLoaded);

        // The slider shows only after the magazine empties, and its maxValue is the gun's
        // ReloadTime. Halfway through it must hold at least 0.1, and the reset event has already
        // fired once.
        UnityHost.RunUntil(() => player.reload_slider.gameObject.activeSelf, 1f);
        Assert.True(player.reload_slider.gameObject.activeSelf);
        Assert.Equal(gun.ReloadTime, player.reload_slider.maxValue);
        UnityHost.Run(gun.ReloadTime / 2);
        Assert.InRange(player.reload_slider.value, 0.1f, gun.ReloadTime);
        Assert.Equal(1, resets);

        UnityHost.Run(gun.ReloadTime);
        Assert.Equal(gun.MagazineSize, gun.CurrentAmmoLoaded);
        Assert.False(player.reload_slider.gameObject.activeSelf);
        Assert.Equal(0f, player.reload_slider.value);
        Assert.Equal(1, starts);
        Assert.Equal(1, ends);
        PlayerRun.NoErrors();
    }

    [Fact]
    public void Battery_size_and_weapon_values_follow_the_stats()
    {
        var gun = PlayerRun.Enter<Weapon_gun>();
        var player = PlayerRun.Player;
        int size = gun.MagazineSize;

        // Battery_size_up adds to the magazine size, clamped to 1..99. Going from size + 3 up by
        // 200 ends at 99 and refills the loaded ammo to 99, and going down by 500 ends at 1.
        player.Battery_size_up(3);
        Assert.Equal(size + 3, gun.MagazineSize);
        player.Battery_size_up(200);
        Assert.Equal(99, gun.MagazineSize);
        Assert.Equal(99, gun.CurrentAmmoLoaded);
        player.Battery_size_up(-500);
        Assert.Equal(1, gun.MagazineSize);

        float before = gun.TimeBetweenUses;
        // A +100% PercentAdd modifier on the base attack-speed bonus, applied with ReApply_stats,
        // must make the time between shots shorter.
        TopDown_custom_myCharacter.character_status_base.atk_speed_bonus.AddModifier(new StatModifier(1f, StatModType.PercentAdd, this));
        player.ReApply_stats();
        UnityHost.Step(2);
        Assert.True(gun.TimeBetweenUses < before, gun.TimeBetweenUses + " vs " + before);
        PlayerRun.NoErrors();
    }

    [Fact]
    public void A_weapon_does_not_fire_while_the_player_may_not_use_the_main_weapon()
    {
        var gun = PlayerRun.Enter<Weapon_gun>();
        var player = PlayerRun.Player;
        // While the flag is set, holding fire for 0.5 s spends no ammo and plays the cant-use
        // feedback. After it clears, one three-step shot spends exactly one round.
        player.is_cant_use_main_weapon = true;
        PlayerRun.Hold(0.5f);
        Assert.Equal(gun.MagazineSize, gun.CurrentAmmoLoaded);
        Assert.True(player.cant_use_feedbacks.PlayCount > 0);

        player.is_cant_use_main_weapon = false;
        UnityHost.Step(2);
        PlayerRun.Shoot(true);
        UnityHost.Step(3);
        PlayerRun.Shoot(false);
        Assert.Equal(gun.MagazineSize - 1, gun.CurrentAmmoLoaded);
        PlayerRun.NoErrors();
    }
}
