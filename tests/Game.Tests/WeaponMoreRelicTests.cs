/*
 * Checks the relics that act through the equipped weapon. Each test enters a gun run and builds
 * its own relic database. It calls one relic function by key with the player object, then checks
 * the player, the weapon, the stats or the run lists that the relic changed.
 */
using System.Linq;
using Dorsatra.Roguelike.TopDown_Custom;
using MoreMountains.Tools;
using UnityEngine;
using Xunit;

// The relics that work through the equipped weapon (the later relic set: Standard_6, as the example's run holds it).
public class WeaponMoreRelicTests
{
    /// <summary>
    /// Enters a gun run, confirms the Standard_6 relic set and returns a new database. Per-instance
    /// counters such as dracula_drain_hp_stack therefore start fresh in every test.
    /// </summary>
    static Relic_func_database Relics(out Weapon_gun gun)
    {
        gun = PlayerRun.Enter<Weapon_gun>();
        Assert.Equal(Addon_manager.AddonNum.Standard_6, PlayerRun.Addons.gameVersion);
        return new Relic_func_database();
    }

    [Fact]
    public void Weapon_upgrade_relic_drops_an_upgrade_item_near_the_player()
    {
        Weapon_gun gun;
        var relics = Relics(out gun);
        var player = PlayerRun.Player;
        player.transform.position = new Vector3(2, 1, 0);
        UnityHost.Step(1);

        relics.relic_functions["Relic_15"](player.gameObject);
        var items = player.weapon_upgrader_item_pooler.PooledGameObjects.Where(i => i.activeSelf).ToList();
        Assert.Single(items);
        // The dropped item must land within 5 units of the player; the extra 0.01 allows for float
        // error.
        Assert.True(Vector3.Distance(items[0].transform.position, player.transform.position) <= 5.01f);
        // The relic also records itself in ES3 under its own key.
        Assert.True(ES3.Load<bool>("Relic_15"));
        PlayerRun.NoErrors();
    }

    [Fact]
    public void Dracula_relic_costs_health_makes_the_weapons_bullets_drain_and_every_fifty_drains_raise_damage()
    {
        Weapon_gun gun;
        var relics = Relics(out gun);
        var player = PlayerRun.Player;
        var s = TopDown_custom_myCharacter.character_status_base;
        // The bonuses are read before the relic runs, so the later checks measure only its change.
        float hp = s.health_point_bonus.Value, dmg = s.total_damage_bonus.Value;

        relics.relic_functions["Relic_18"](player.gameObject);
        Assert.Equal(hp - 50, s.health_point_bonus.Value);
        Assert.True(player.is_global_drain);
        // Holding fire for two steps puts at least one bullet in the gun's pool, and the test
        // reads that bullet's drain settings.
        PlayerRun.Shoot(true);
        UnityHost.Step(2);
        PlayerRun.Shoot(false);
        var bullet = gun.GetComponent<MMSimpleObjectPooler>().PooledGameObjects.First(b => b.activeSelf).GetComponent<TopDown_Custom_DamageOnTouch>();
        Assert.True(bullet.is_drain);
        Assert.Equal(3f, bullet.drain_chance_percentage);

        // each drain a bullet makes raises the event the relic counts
        for (int i = 0; i < 49; i++) Roguelike_character_event.Trigger(Roguelike_character_event_type.Drain);
        // Forty-nine drains leave damage unchanged. The fiftieth raises it and resets the stack to
        // 0, so the count starts again from zero.
        Assert.Equal(dmg, s.total_damage_bonus.Value);
        Roguelike_character_event.Trigger(Roguelike_character_event_type.Drain);
        Assert.True(s.total_damage_bonus.Value > dmg);
        Assert.Equal(0, relics.dracula_drain_hp_stack);
        PlayerRun.NoErrors();
    }

    [Fact]
    public void Twin_relic_gives_two_boss_relics_not_owned()
    {
        Weapon_gun gun;
        var relics = Relics(out gun);
        var run = Infinity_mode_game_manager.instance;
        // Five relics are owned beforehand. The count of 7 (5 + 2) shows that the relic added
        // exactly the two relics asserted above it, which were not yet owned.
        run.current_have_relics.AddRange(new[] { "Super_sian", "Praise_sun", "Steam_pack", "Infinite_bandana", "Green_hat_heart" });
        var s = TopDown_custom_myCharacter.character_status_base;
        float cool = s.coolDown_bonus.Value, cost = s.skill_cost_bonus.Value;

        relics.relic_functions["Relic_19"](PlayerRun.Player.gameObject);
        Assert.Contains("Doctor_eye", run.current_have_relics);
        Assert.Contains("Dia_pick", run.current_have_relics);
        Assert.Equal(7, run.current_have_relics.Count);
        // The cooldown and skill cost bonuses must differ from their values before the relic.
        Assert.NotEqual(cool, s.coolDown_bonus.Value);
        Assert.NotEqual(cost, s.skill_cost_bonus.Value);
        PlayerRun.NoErrors();
    }

    [Fact]
    public void Gem_eater_relic_grows_health_and_the_weapons_magazine_on_each_skill_use()
    {
        Weapon_gun gun;
        var relics = Relics(out gun);
        var s = TopDown_custom_myCharacter.character_status_base;
        float hp = s.health_point_bonus.Value;
        int size = gun.MagazineSize;

        relics.relic_functions["Relic_21"](PlayerRun.Player.gameObject);
        // The relic alone does not change the magazine; growth comes only from skill use.
        Assert.Equal(size, gun.MagazineSize);
        Roguelike_character_event.Trigger(Roguelike_character_event_type.Skill_start);
        Roguelike_character_event.Trigger(Roguelike_character_event_type.Skill_start);
        // Each Skill_start adds 1 to the magazine and 1 to the health bonus, so two uses give +2
        // on each.
        Assert.Equal(size + 2, gun.MagazineSize);
        Assert.Equal(hp + 2, s.health_point_bonus.Value);
        PlayerRun.NoErrors();
    }

    [Fact]
    public void Punch_relic_fires_the_bouncy_punch_from_the_player_and_raises_the_bouncy_wall()
    {
        Weapon_gun gun;
        var relics = Relics(out gun);
        var player = PlayerRun.Player;
        var pool = (MMSimpleObjectPooler)player.bouncyWeapon.ObjectPooler;
        var wall = Infinity_mode_game_manager.instance.bouncyWall;
        wall.SetActive(false);
        var enemy = PlayerRun.Enemy(new Vector3(4, 0, 0));
        UnityHost.Step(1);

        relics.relic_functions["Relic_25"](player.gameObject);
        Assert.True(player.bouncyWeapon.gameObject.activeSelf);
        Assert.True(wall.activeSelf);
        // Exactly one punch is active in the bouncy weapon's pool after the relic fires.
        Assert.Single(pool.PooledGameObjects, p => p.activeSelf);
        UnityHost.Run(0.5f);
        // The enemy at (4,0,0) must lose exactly 55 within half a second.
        Assert.Equal(enemy.MaximumHealth - 55, enemy.CurrentHealth);
        PlayerRun.NoErrors();
    }

    [Fact]
    public void Loki_relic_keeps_the_basic_spell_drops_the_other_skills_from_the_offers_and_grows_it_with_spell_kills()
    {
        Weapon_gun gun;
        var relics = Relics(out gun);
        var am = PlayerRun.Addons;
        var basic = PlayerRun.Player.basicSpellAbility;
        Assert.Same(basic, am.current_equipped_skill_ability);
        // These lists mix IDs the relic must strip (the ACR_08, AIC_04 and AIC_08 prefixes) with
        // IDs it must keep.
        am.addon_critical_available_id_list.AddRange(new[] { "ACR_081", "ACR_011" });
        am.addon_ice_available_id_list.AddRange(new[] { "AIC_041", "AIC_081", "AIC_021" });
        int shots = basic.projectileNums;

        relics.relic_functions["Relic_24"](PlayerRun.Player.gameObject);
        Assert.Same(basic, am.current_equipped_skill_ability);
        Assert.DoesNotContain(am.addon_critical_available_id_list, id => id.StartsWith("ACR_08"));
        Assert.Contains("ACR_011", am.addon_critical_available_id_list);
        Assert.DoesNotContain(am.addon_ice_available_id_list, id => id.StartsWith("AIC_04") || id.StartsWith("AIC_08"));
        Assert.Contains("AIC_021", am.addon_ice_available_id_list);
        // Spell kills are fired until the projectile count changes, capped at 200 so the test ends
        // even if it never grows.
        for (int i = 0; i < 200 && basic.projectileNums == shots; i++)
            Roguelike_character_event.Trigger(Roguelike_character_event_type.Spell_kill);
        Assert.Equal(shots + 1, basic.projectileNums);
        Assert.Equal(new Vector3(0, 0, 10), basic.Spread);
        PlayerRun.NoErrors();
    }
}
