/*
 * Checks the whirlwind: held, it spins in its storming state and its zone keeps hurting enemies
 * close to the player, and each upgrade switch changes the spin. Spin holds the trigger for 60
 * steps next to an enemy and records every health drop, returning the common tick damage and the
 * number of ticks. The base tick is 15, which the damage checks add each upgrade's bonus to.
 * Further cases cover the hurricane pull, the blade storm thrown on reload and level 3 reflect on
 * an enemy bullet.
 */
using Dorsatra.Roguelike.TopDown_Custom;
using MoreMountains.TopDownEngine;
using UnityEngine;
using Xunit;

public class WeaponWhirlwindTests
{
    static Weapon_whirlWind Equip() { return PlayerRun.Enter<Weapon_whirlWind>("Dual Sword"); }

    [Fact]
    public void Whirlwind_spins_while_held_and_its_zone_keeps_hurting_enemies_around_the_player()
    {
        var whirl = Equip();
        var near = PlayerRun.Enemy(new Vector3(1.5f, 0, 0));
        var near2 = PlayerRun.Enemy(new Vector3(-1f, 1f, 0));
        var far = PlayerRun.Enemy(new Vector3(8, 0, 0));

        PlayerRun.Shoot(true);
        // After 1.1 seconds held, the weapon is storming and shows its storming model.
        UnityHost.Run(1.1f);
        Assert.Equal(Weapon_whirlWind.State.storming, whirl.whirlwind_state);
        Assert.True(whirl.storming_model.activeSelf);
        PlayerRun.Shoot(false);
        UnityHost.Run(0.5f);

        PlayerRun.NoErrors();
        Assert.Equal(Player_weapon_type.Whirlwind, PlayerRun.Player.player_weapon_type);
        // Damage comes in 15-point ticks, at least 3; both near enemies are hurt and the one at x
        // 8 is not.
        int ticks = (near.MaximumHealth - near.CurrentHealth) / 15;
        Assert.True(ticks >= 3, "ticks " + ticks);
        Assert.Equal(0, (near.MaximumHealth - near.CurrentHealth) % 15);
        Assert.True(near2.CurrentHealth < near2.MaximumHealth);
        Assert.Equal(far.MaximumHealth, far.CurrentHealth);
        Assert.NotEqual(Weapon_whirlWind.State.storming, whirl.whirlwind_state);
    }

    // Holds the spin for a second next to an enemy; returns the damage each tick dealt and how many ticks landed.
    static int Spin(Weapon_whirlWind whirl, out int ticks)
    {
        var enemy = PlayerRun.Enemy(new Vector3(1.5f, 0, 0));
        var hits = new System.Collections.Generic.List<int>();
        int last = enemy.CurrentHealth;
        PlayerRun.Shoot(true);
        for (int i = 0; i < 60; i++)
        {
            // Reading health after each single step catches every tick on its own, even two ticks
            // close together.
            UnityHost.Step(1);
            if (enemy.CurrentHealth != last) { hits.Add(last - enemy.CurrentHealth); last = enemy.CurrentHealth; }
        }
        PlayerRun.Shoot(false);
        UnityHost.Run(0.5f);
        Object.Destroy(enemy.gameObject);
        UnityHost.Step(1);
        ticks = hits.Count;
        // Returns -1 when no tick landed or the ticks were not all equal.
        return hits.Count > 0 && hits.TrueForAll(h => h == hits[0]) ? hits[0] : -1;
    }

    [Fact]
    public void Each_whirlwind_upgrade_switch_changes_the_spin()
    {
        int ticks, plainTicks;
        var whirl = Equip();
        Assert.Equal(15, Spin(whirl, out plainTicks));
        // The plain zone size is read so the big whirlwind can be compared to it.
        float plainZone = whirl.transform.localScale.x;

        whirl = Equip(); PlayerRun.Upgrade(whirl.Big_whirlwind_core_1_1_on_off);
        Assert.Equal(15 + whirl.big_whirwind_core_1_1_damage_up_value, Spin(whirl, out ticks));
        Assert.True(whirl.transform.localScale.x > plainZone);

        whirl = Equip(); PlayerRun.Upgrade(whirl.Big_whirlwind_core_1_2_on_off);
        Assert.Equal(15 + whirl.core_1_2_whirlwindDamage, Spin(whirl, out ticks));

        whirl = Equip(); PlayerRun.Upgrade(whirl.WhirlWind_common_support_damage_core_1_support_2_on_off);
        Assert.Equal(15 + whirl.support_damage_up_core_1_support_2_value, Spin(whirl, out ticks));

        // Battery size and attack speed are set before the switch: the magazine grows by 5, and a
        // faster spin lands more ticks in the same 60 steps.
        whirl = Equip(); int size = whirl.MagazineSize; whirl.core_2_1_batterySize_value = 5; whirl.high_speed_whirlwind_core_2_1_atk_speed_up_value = 100; PlayerRun.Upgrade(whirl.High_speed_whirlwind_core_2_1_on_off);
        Assert.Equal(size + 5, whirl.MagazineSize);
        Spin(whirl, out ticks);
        Assert.True(ticks > plainTicks, ticks + " vs " + plainTicks);

        // Hurricane: the spin hooks the enemy around it and pulls it in (hurricaneValue of the way)
        whirl = Equip(); PlayerRun.Upgrade(whirl.Hurricane_whirlwind_level_1_on_off);
        var hooked = AddonSupport.Foe(new Vector3(4, 0, 0));   // (one of the run's enemies, as a wave sends it)
        PlayerRun.Hold(1f);
        // The pull moves the hooked foe hurricaneValue of the way in: with a value of 0.5, it goes
        // from x 4 to x 2.
        Assert.Equal(4f * (1 - whirl.hurricaneValue), hooked.transform.position.x, 2);

        // Blade storm: each reload sends the player's sub-weapon's blades out all around, owned by the player
        whirl = Equip();
        var player = PlayerRun.Player;
        var sub = player.blade_storm_weapon;
        var blades = sub.GetComponent<MoreMountains.Tools.MMSimpleObjectPooler>();
        PlayerRun.Upgrade(whirl.Whirlwind_mace_core_1_4_on_off);
        Assert.Contains(sub, player.myWeapons);
        var west = PlayerRun.Enemy(new Vector3(-4, 0, 0));
        // An empty magazine sets off the reload that throws the blades.
        whirl.CurrentAmmoLoaded = 0;
        UnityHost.Run(0.4f);
        var bladesOut = blades.PooledGameObjects.FindAll(b => b.activeSelf);
        Assert.Equal(whirl.BladeStormProjetileNums, bladesOut.Count);
        Assert.All(bladesOut, b => Assert.Equal(whirl.BladeStormDamage, b.GetComponent<TopDown_Custom_DamageOnTouch>().DamageCaused));
        // The blades belong to the player, not to the whirlwind itself.
        Assert.All(bladesOut, b => Assert.Same(player.gameObject, b.GetComponent<TopDown_custom_projectile>().GetOwner()));
        UnityHost.Run(0.3f);
        // The blades reach the enemy at x -4, on the far side from the aim.
        Assert.True(west.CurrentHealth <= west.MaximumHealth - whirl.BladeStormDamage);
        PlayerRun.NoErrors();
    }

    [Fact]
    public void Reflect_level_3_turns_a_caught_enemy_bullet_away_from_the_player_while_it_circles_and_back_once_it_is_gone()
    {
        var whirl = Equip();
        PlayerRun.Upgrade(whirl.WhirlWind_common_support_reflect_level_1_on_off);
        PlayerRun.Upgrade(whirl.WhirlWind_common_support_reflect_level_3_on_off);
        // At 100 every caught bullet is reflected.
        whirl.reflect_percentage = 100;
        var player = PlayerRun.Player._health;
        // An enemy bullet next to the player, tagged and with a health as the reflect looks for
        var bullet = GlobalPoolManager.instance.ReturnPool("Cobra_projectile_pool").GetPooledGameObject();
        // The tag and the health are what the reflect looks for on a bullet.
        bullet.tag = "Projectile"; bullet.AddComponent<Health>();
        bullet.transform.position = whirl.transform.position + new Vector3(0.5f, 0, 0);
        bullet.SetActive(true);

        // The attack-start event is raised by hand, the event on which the reflect acts.
        Roguelike_character_event.Trigger(Roguelike_character_event_type.Attack_start);
        UnityHost.Run(1f);
        Assert.True(bullet.activeSelf);
        // A second later the bullet still circles and the player is unhurt.
        Assert.Equal(player.MaximumHealth, player.CurrentHealth);
        UnityHost.RunUntil(() => !bullet.activeSelf, 6f);
        // Once the bullet is put away, its damage targets the Player layer again.
        Assert.Equal(LayerMask.GetMask("Player"), (int)bullet.GetComponent<DamageOnTouch>().TargetLayerMask);
        PlayerRun.NoErrors();
    }
}
