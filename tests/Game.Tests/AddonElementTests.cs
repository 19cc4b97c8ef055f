/*
 * Drives the element addons (critical, bolt, ice, poison, remote bomb and the copy drone) in a
 * live test world and checks what they do. Each test builds the world with AddonSupport.World,
 * places enemies with AddonSupport.Foe, takes addons by id, advances time with UnityHost.Step or
 * Run and raises character events by hand, then reads enemy wounds, spawned objects and the shared
 * character stats. Stat values are captured before an addon is taken and compared after, so base
 * values never matter. The deactivation tests require every stat to come back to exactly its
 * captured value. Step and ShootAt move the player and fire one aimed shot for the tests that need
 * a position.
 */
using System.Linq;
using Dorsatra.Roguelike.Status;
using Dorsatra.Roguelike.TopDown_Custom;
using MoreMountains.TopDownEngine;
using UnityEngine;
using Xunit;

public class AddonElementTests
{
    /// <summary>
    /// All tests read the stats through this one property; the stats object is reached through the
    /// type TopDown_custom_myCharacter, so it is whatever the current world set up.
    /// </summary>
    static Character_stats_base Stats { get { return TopDown_custom_myCharacter.character_status_base; } }

    [Fact]
    public void Critical_slash_axes_and_chain_strike_on_criticals_and_reloads()
    {
        AddonSupport.World();
        // This enemy is half a unit away and is kept to the end, where it is the one the reload
        // projectiles must wound.
        var enemy = AddonSupport.Foe(new Vector3(0.5f, 0, 0));
        UnityHost.Step(2);
        // Taken before the first addon, so each later check is a delta: +20 after one critical
        // addon, +40 after two.
        float chance = Stats.critical_chance.Value;
        AddonSupport.Take(Addon_type.Critical, "ACR_021");
        AddonSupport.NoErrors();
        Assert.Equal(chance + 20f, Stats.critical_chance.Value);
        var ahead = AddonSupport.Foe(new Vector3(3, 0, 0));   // the slash flies from the player the way it aims
        // The critical event is raised directly, with no attack behind it; 0.4 s later the enemy 3
        // units ahead must have lost exactly 50, one slash's worth.
        Roguelike_character_event.Trigger(Roguelike_character_event_type.Attack_crticial);
        UnityHost.Run(0.4f);
        AddonSupport.NoErrors();
        Assert.Equal(ahead.MaximumHealth - 50, ahead.CurrentHealth);

        AddonSupport.Take(Addon_type.Critical, "ACR_011");
        Assert.Equal(chance + 40f, Stats.critical_chance.Value);
        // each critical throws two axes to spots round the player; what stands in the way is hit
        Roguelike_character_event.Trigger(Roguelike_character_event_type.Attack_crticial);
        UnityHost.Step(1);
        // Unity's FindObjectsOfType returns only active objects here, so after one frame this
        // counts just the axes now in flight from the single critical.
        var axes = Object.FindObjectsOfType<Coc_projectile>();
        Assert.Equal(2, axes.Length);
        // The enemy is put halfway between the world origin and the first axe's landing spot, e.g.
        // arrivePos (4, 2, 0) gives (2, 1, 0), which lies on the axe's path while the player is at
        // the origin.
        var struck = AddonSupport.Foe(axes[0].arrivePos / 2);
        UnityHost.Run(0.6f);
        AddonSupport.NoErrors();
        // Exactly 30 lost means one axe hit it once during the 0.6 s.
        Assert.Equal(struck.MaximumHealth - 30, struck.CurrentHealth);

        // Both bonuses are captured just before ACR_012, so the strict greater-than checks below
        // see only that addon's change.
        float reload = Stats.reloadSpeed_bonus.Value, speed = Stats.atk_speed_bonus.Value;
        AddonSupport.Take(Addon_type.Critical, "ACR_012");
        AddonSupport.NoErrors();
        Assert.True(Stats.reloadSpeed_bonus.Value > reload && Stats.atk_speed_bonus.Value > speed);

        float multiple = Stats.critical_multiple.Value;
        AddonSupport.Take(Addon_type.Critical, "ACR_051");
        Assert.True(Stats.critical_multiple.Value > multiple);
        // Health is read after a further second, so wounds still landing from the earlier
        // criticals are already in the baseline and only the reload's projectiles count.
        UnityHost.Run(1f);
        float health = enemy.CurrentHealth;
        Roguelike_character_event.Trigger(Roguelike_character_event_type.Reload_start);
        UnityHost.Run(0.2f);
        AddonSupport.NoErrors();
        // Three backup projectiles must exist within 0.2 s of the reload starting.
        Assert.Equal(3, Object.FindObjectsOfType<BackUp_projectile>().Length);
        Assert.True(enemy.CurrentHealth < health, "enemy " + enemy.CurrentHealth);
    }

    [Fact]
    public void Slash_and_axe_addons_take_back_their_critical_chance_and_level_bonuses_when_deactivated()
    {
        AddonSupport.World();
        float chance = Stats.critical_chance.Value, range = Stats.atk_range_bonus.Value;
        float speed = Stats.atk_speed_bonus.Value, reload = Stats.reloadSpeed_bonus.Value;
        // The slash line and the axe line are taken together; after them critical chance sits 40
        // above the start.
        foreach (var id in new[] { "ACR_021", "ACR_023", "ACR_024", "ACR_011", "ACR_012" }) AddonSupport.Take(Addon_type.Critical, id);
        AddonSupport.NoErrors();
        Assert.Equal(chance + 40f, Stats.critical_chance.Value);
        Assert.True(Stats.atk_range_bonus.Value > range && Stats.atk_speed_bonus.Value > speed && Stats.reloadSpeed_bonus.Value > reload);

        // The slash addon is deactivated first, then the axe addon; both must give back their
        // chance and their level bonuses.
        AddonSupport.Addons.addon_critical_core_1_support_cocSlash.Deactive(AddonSupport.Player);
        AddonSupport.Addons.addon_critical_core_1_cocAxe.Deactive(AddonSupport.Player);
        AddonSupport.NoErrors();
        // Comparing the arrays checks all four stats at once with exact float equality, so
        // deactivation must undo exactly what was added.
        Assert.Equal(new[] { chance, range, speed, reload }, new[] { Stats.critical_chance.Value, Stats.atk_range_bonus.Value, Stats.atk_speed_bonus.Value, Stats.reloadSpeed_bonus.Value });
    }

    [Fact]
    public void Critical_attack_addon_takes_back_its_level_stat_changes_when_deactivated()
    {
        AddonSupport.World();
        // Maximum health is an int on the player's health component, kept apart from the float
        // stats.
        int maxHealth = AddonSupport.Player.player_health.MaximumHealth;
        float speed = Stats.atk_speed_bonus.Value, physical = Stats.physical_damage_bonus.Value, elemental = Stats.elemental_damage_penalty.Value;
        foreach (var id in new[] { "ACR_041", "ACR_042", "ACR_044" }) AddonSupport.Take(Addon_type.Critical, id);
        AddonSupport.NoErrors();
        // This line trades health for speed: attack speed rises while maximum health falls.
        Assert.True(Stats.atk_speed_bonus.Value > speed && AddonSupport.Player.player_health.MaximumHealth < maxHealth);
        Assert.True(Stats.physical_damage_bonus.Value > physical && Stats.elemental_damage_penalty.Value < elemental);

        AddonSupport.Addons.addon_critical_core_2_criticalAttack.Deactive(AddonSupport.Player);
        // Two frames pass after Deactive before anything is compared.
        UnityHost.Step(2);
        AddonSupport.NoErrors();
        Assert.Equal(new[] { speed, physical, elemental }, new[] { Stats.atk_speed_bonus.Value, Stats.physical_damage_bonus.Value, Stats.elemental_damage_penalty.Value });
        Assert.Equal(maxHealth, AddonSupport.Player.player_health.MaximumHealth);
    }

    [Fact]
    public void Bolt_chain_lightning_thunder_and_electric_ball_strike_enemies()
    {
        AddonSupport.World();
        // Two enemies on the x axis, 3 and 5 units out, so one lightning can be seen reaching
        // both.
        var first = AddonSupport.Foe(new Vector3(3, 0, 0));
        var second = AddonSupport.Foe(new Vector3(5, 0, 0));
        UnityHost.Step(2);
        AddonSupport.Take(Addon_type.Bolt, "ABO_011");
        AddonSupport.NoErrors();

        // Three attacks leave the first enemy whole; the fourth attack below brings the lightning
        // down on both.
        for (int i = 0; i < 3; i++) Roguelike_character_event.Trigger(Roguelike_character_event_type.Attack_start);
        UnityHost.Step(3);
        Assert.Equal(first.MaximumHealth, first.CurrentHealth);
        Roguelike_character_event.Trigger(Roguelike_character_event_type.Attack_start);
        UnityHost.Run(0.2f);
        AddonSupport.NoErrors();
        Assert.True(first.CurrentHealth < first.MaximumHealth, "first " + first.CurrentHealth);
        Assert.True(second.CurrentHealth < second.MaximumHealth, "second " + second.CurrentHealth);

        AddonSupport.Take(Addon_type.Bolt, "ABO_021");
        // The summed health of both enemies is the baseline for the thunder, since either may be
        // struck.
        float before = first.CurrentHealth + second.CurrentHealth;
        for (int i = 0; i < 6; i++) { Roguelike_character_event.Trigger(Roguelike_character_event_type.Attack_start); UnityHost.Step(1); }
        UnityHost.Run(0.5f);
        AddonSupport.NoErrors();
        // Exactly one active pooled object named Thunder_strike after six attacks.
        Assert.Single(Object.FindObjectsOfType<MoreMountains.Tools.MMPoolableObject>(), t => t.name.StartsWith("Thunder_strike"));
        Assert.True(first.CurrentHealth + second.CurrentHealth < before);

        AddonSupport.Take(Addon_type.Bolt, "ABO_041");
        UnityHost.Step(2);
        // Single throws unless exactly one electric ball is out.
        var ball = Object.FindObjectsOfType<Electric_ball>().Single();
        // The ball sits 8 units from the player, checked to two decimals.
        Assert.Equal(8f, Vector3.Distance(ball.transform.position, AddonSupport.Player.transform.position), 2);
        var under = AddonSupport.Foe(ball.transform.position);
        UnityHost.Run(1.6f);
        AddonSupport.NoErrors();
        // After 1.6 s the ball is gone and the enemy placed on it has lost exactly 30.
        Assert.False(ball.gameObject.activeSelf);
        Assert.Equal(under.MaximumHealth - 30, under.CurrentHealth);

        AddonSupport.Take(Addon_type.Bolt, "ABO_051");
        Roguelike_character_event.Trigger(Roguelike_character_event_type.Skill_start);
        UnityHost.Step(4);
        // Only orbiting balls are counted, so the ball checked above does not add to the two the
        // skill must bring.
        var orbs = Object.FindObjectsOfType<Electric_ball>().Where(b => b.is_orbit).ToList();
        Assert.Equal(2, orbs.Count);
        var orbited = AddonSupport.Foe(orbs[0].transform.position);
        UnityHost.Run(1.6f);
        AddonSupport.NoErrors();
        Assert.Equal(orbited.MaximumHealth - 25, orbited.CurrentHealth);

        // a projectile more: the thunder strikes two targets a charge, not two times two
        CombatFomulas.Add_projectile_amounts_bonus(1);
        // The addon's values are set again after the projectile bonus so the bonus is read in;
        // with it the thunder must make two strikes per charge, not four.
        AddonSupport.Addons.addon_bolt_core_1_support_thunder.Setting_addon_values();
        for (int i = 0; i < 6; i++) { Roguelike_character_event.Trigger(Roguelike_character_event_type.Attack_start); UnityHost.Step(1); }
        UnityHost.Run(0.5f);
        Assert.Equal(2, Object.FindObjectsOfType<MoreMountains.Tools.MMPoolableObject>().Count(t => t.name.StartsWith("Thunder_strike")));
    }

    [Fact]
    public void Thunder_addon_takes_back_its_normal_attack_penalties_and_attack_speed_when_deactivated()
    {
        AddonSupport.World();
        // Looked up among inactive children too, so the penalties can be set before the addon is
        // taken.
        var thunder = AddonSupport.Addons.addon_collector.GetComponentInChildren<Addon_bolt_core_1_support_thunder>(true);
        // Set to 10 and 20 so the result is known: the two penalties scale multiplicatively, e.g.
        // a penalty of 1 becomes 1 × 0.9 × 0.8 = 0.72.
        thunder.level_1_thunder_normal_damage_penalty_value = 10;
        thunder.level_4_thunder_normal_damage_penalty_value = 20;
        float normal = Stats.physical_damage_penalty.Value, special = Stats.elemental_damage_penalty.Value, speed = Stats.atk_speed_bonus.Value;
        foreach (var id in new[] { "ABO_021", "ABO_022", "ABO_024" }) AddonSupport.Take(Addon_type.Bolt, id);
        AddonSupport.NoErrors();
        Assert.Equal(normal * 0.9f * 0.8f, Stats.physical_damage_penalty.Value, 3);
        Assert.True(Stats.atk_speed_bonus.Value > speed);

        thunder.Deactive(AddonSupport.Player);
        AddonSupport.NoErrors();
        // The elemental penalty is checked too, though this addon line is expected to leave it as
        // it was.
        Assert.Equal(new[] { normal, special, speed }, new[] { Stats.physical_damage_penalty.Value, Stats.elemental_damage_penalty.Value, Stats.atk_speed_bonus.Value });
    }

    [Fact]
    public void Ice_beam_icicles_and_aura_skill_hit_enemies_and_range_bonus_goes_on_level_down()
    {
        AddonSupport.World();
        var enemy = AddonSupport.Foe(new Vector3(3, 0, 0));
        UnityHost.Step(2);
        AddonSupport.Take(Addon_type.Ice, "AIC_011");
        UnityHost.Run(1f);
        AddonSupport.NoErrors();
        Assert.True(AddonSupport.Addons.ice_beam_weapon.gameObject.activeSelf);
        int wound = enemy.MaximumHealth - enemy.CurrentHealth;
        // With the enemy 3 units away, a wound of 50 or more in steps of 25 shows at least two
        // beams landed.
        Assert.True(wound >= 50 && wound % 25 == 0, "beam " + wound);   // a beam every third of a second, each its 25

        float range = Stats.atk_range_bonus.Value;
        AddonSupport.Take(Addon_type.Ice, "AIC_012");
        AddonSupport.NoErrors();
        Assert.True(Stats.atk_range_bonus.Value > range);
        // Level_down must take back exactly the range bonus the level gave.
        AddonSupport.Addons.addon_ice_core_1_beam.Level_down();
        Assert.Equal(range, Stats.atk_range_bonus.Value);

        Step(new Vector3(0, 3, 0));   // the icicles leave from the player, wherever it took them
        AddonSupport.Take(Addon_type.Ice, "AIC_021");
        var far = AddonSupport.Foe(new Vector3(9, 3, 0));   // past the beam's reach
        // The mouse is aimed at the far enemy by projecting its world position to the screen.
        UnityHost.SetMousePosition(Camera.main.WorldToScreenPoint(far.transform.position));
        // Seven attacks with a frame between them throw no icicles; the far enemy stays whole
        // until the eighth.
        for (int i = 0; i < 7; i++) { Roguelike_character_event.Trigger(Roguelike_character_event_type.Attack_start); UnityHost.Step(1); }
        UnityHost.Run(1.2f);
        Assert.Equal(far.MaximumHealth, far.CurrentHealth);
        Roguelike_character_event.Trigger(Roguelike_character_event_type.Attack_start);
        UnityHost.Run(1.5f);
        AddonSupport.NoErrors();
        Assert.Equal(far.MaximumHealth - 3 * 20, far.CurrentHealth);   // the eighth attack's three icicles

        Step(Vector3.zero);
        AddonSupport.Take(Addon_type.Ice, "AIC_047");
        UnityHost.Step(2);
        // Taking AIC_047 puts the ice aura skill in the equipped skill slot.
        Assert.IsType<Ice_ora_mei_skill_ability>(AddonSupport.Addons.current_equipped_skill_ability);
        var near = AddonSupport.Foe(new Vector3(0, -1.8f, 0));
        AddonSupport.Press("SecondaryShoot");
        UnityHost.Run(0.2f);
        AddonSupport.NoErrors();
        // The enemy 1.8 units below the player loses exactly 20 within 0.2 s of the skill.
        Assert.Equal(near.MaximumHealth - 20, near.CurrentHealth);
    }

    [Fact]
    public void Ice_beam_without_a_pool_waits_for_one_and_the_game_runs_on()
    {
        AddonSupport.World();
        var enemy = AddonSupport.Foe(new Vector3(3, 0, 0));
        UnityHost.Step(2);
        // The real pool is kept aside, then cleared before the beam is taken, so the beam starts
        // without one.
        var pool = AddonSupport.Addons.ice_beam_projectile_pooler;
        AddonSupport.Addons.ice_beam_projectile_pooler = null;
        AddonSupport.Take(Addon_type.Ice, "AIC_011");
        UnityHost.Run(1f);
        Assert.Equal(enemy.MaximumHealth, enemy.CurrentHealth);
        ((Ice_gun_weapon)AddonSupport.Addons.ice_beam_weapon).Custom_weapon_ObjectPooler = pool;
        UnityHost.Run(1f);
        AddonSupport.NoErrors();
        Assert.True(enemy.CurrentHealth < enemy.MaximumHealth);   // once it has one, the beam fires
    }

    [Fact]
    public void Poison_weapon_darts_mushrooms_and_floor_hurt_enemies()
    {
        AddonSupport.World();
        UnityHost.Step(2);
        float penalty = Stats.physical_damage_penalty.Value;
        AddonSupport.Take(Addon_type.Poison, "APO_011");
        AddonSupport.NoErrors();
        // Taking the poison weapon changes the physical damage penalty, in either direction.
        Assert.NotEqual(penalty, Stats.physical_damage_penalty.Value);
        var sick = AddonSupport.Foe(new Vector3(0, 4, 0));
        ShootAt(sick.transform.position);
        var character = sick.GetComponent<TopDown_custom_character>();
        // The one shot must leave a poison debuff on the enemy's character component.
        Assert.NotNull(character.current_poison_debuff);
        // Health right after the hit is the baseline, so only the poison's ticks over the next 3 s
        // are measured.
        float afterHit = sick.CurrentHealth;
        UnityHost.Run(3f);
        AddonSupport.NoErrors();
        Assert.True(sick.CurrentHealth < afterHit, "poisoned " + sick.CurrentHealth + " after hit " + afterHit);

        Step(new Vector3(4, 4, 0));   // the darts leave from the player, wherever it took them
        AddonSupport.Take(Addon_type.Poison, "APO_021");
        Roguelike_character_event.Trigger(Roguelike_character_event_type.Attack_start);
        UnityHost.Step(2);
        // After the first attack no poison darts are out; the second attack throws them.
        Assert.Equal(0, Object.FindObjectsOfType<TopDown_custom_projectile>().Count(p => p.name.StartsWith("Poison_dart")));
        Roguelike_character_event.Trigger(Roguelike_character_event_type.Attack_start);
        UnityHost.Step(1);
        var darts = Object.FindObjectsOfType<TopDown_custom_projectile>().Where(p => p.name.StartsWith("Poison_dart")).ToList();
        Assert.Equal(4, darts.Count);
        // Four darts, starting within a unit of the player.
        Assert.True(Vector3.Distance(darts[0].transform.position, AddonSupport.Player.transform.position) < 1f);
        // The enemy is placed 3 units along the first dart's direction and must lose exactly 15.
        var struck = AddonSupport.Foe(darts[0].transform.position + darts[0].Direction * 3);   // in the first dart's way
        UnityHost.Run(0.4f);
        AddonSupport.NoErrors();
        Assert.Equal(struck.MaximumHealth - 15, struck.CurrentHealth);

        AddonSupport.Take(Addon_type.Poison, "APO_041");
        UnityHost.Run(0.5f);
        AddonSupport.NoErrors();
        var mushrooms = Object.FindObjectsOfType<Custom_weapon_health>();
        Assert.Single(mushrooms);
        var offset = mushrooms[0].transform.position - AddonSupport.Player.transform.position;
        // The mushroom is set down within 3 units of the player on each axis.
        Assert.True(Mathf.Abs(offset.x) <= 3f && Mathf.Abs(offset.y) <= 3f, "mushroom at " + offset);
        var passer = AddonSupport.Foe(mushrooms[0].transform.position + new Vector3(0.3f, 0, 0));
        // A 5-point hit from the player breaks the mushroom, and the enemy 0.3 units beside it
        // must lose 35.
        mushrooms[0].Damage(5, AddonSupport.Player.gameObject, 0, 0, Vector3.zero, false);
        UnityHost.Run(0.2f);
        AddonSupport.NoErrors();
        Assert.Equal(passer.MaximumHealth - 35, passer.CurrentHealth);
        UnityHost.Run(2f);
        // Two seconds later exactly one mushroom is out again.
        Assert.Single(Object.FindObjectsOfType<Custom_weapon_health>());

        AddonSupport.Take(Addon_type.Poison, "APO_051");
        UnityHost.Step(2);
        var floor = Object.FindObjectsOfType<Damage_on_cooltime>().Single();
        // The floor lies 4 units from the player, to two decimals.
        Assert.Equal(4f, Vector3.Distance(floor.transform.position, AddonSupport.Player.transform.position), 2);
        var standing = AddonSupport.Foe(floor.transform.position);
        UnityHost.Run(1.2f);
        AddonSupport.NoErrors();
        // At least 24 lost in 1.2 s; more ticks also pass.
        Assert.True(standing.CurrentHealth <= standing.MaximumHealth - 24, "standing " + standing.CurrentHealth);
    }

    [Fact]
    public void Remote_sphere_and_cube_bombs_are_thrown_on_reload_and_blow_up_enemies_when_hit()
    {
        AddonSupport.World();
        UnityHost.Step(2);
        AddonSupport.Take(Addon_type.RemoteBomb, "ARE_011");
        AddonSupport.NoErrors();

        Roguelike_character_event.Trigger(Roguelike_character_event_type.Reload_start);
        UnityHost.Run(1.5f);
        AddonSupport.NoErrors();
        var bombs = Object.FindObjectsOfType<Custom_zelda_health>();
        // One reload throws two bombs.
        Assert.Equal(2, bombs.Length);
        var bomb = bombs[0];
        Assert.True(bomb.enabled);
        // The bomb has landed more than 2 units from the origin.
        Assert.True(Vector3.Distance(bomb.transform.position, Vector3.zero) > 2f);

        var enemy = AddonSupport.Foe(bomb.transform.position + new Vector3(0.7f, 0, 0));   // beside it, off the line of fire
        ShootAt(bomb.transform.position);
        AddonSupport.NoErrors();
        // The shot breaks the bomb, which goes inactive, and its blast takes exactly 40 from the
        // enemy beside it.
        Assert.False(bomb.gameObject.activeSelf);
        Assert.Equal(enemy.MaximumHealth - 40, enemy.CurrentHealth);

        AddonSupport.Take(Addon_type.RemoteBomb, "ARE_021");
        Roguelike_character_event.Trigger(Roguelike_character_event_type.Reload_start);
        UnityHost.Run(1.5f);
        AddonSupport.NoErrors();
        var cube = Object.FindObjectsOfType<Custom_zelda_health>().First(b => b.name.StartsWith("Cube_bomb"));
        // ARE_021 adds two cube bombs per reload; the first found is the one shot.
        Assert.Equal(2, Object.FindObjectsOfType<Custom_zelda_health>().Count(b => b.name.StartsWith("Cube_bomb")));
        var second = AddonSupport.Foe(cube.transform.position + new Vector3(0.7f, 0, 0));
        ShootAt(cube.transform.position);
        // A cube bomb's blast takes exactly 80 from the enemy beside it.
        Assert.Equal(second.MaximumHealth - 80, second.CurrentHealth);
    }

    /// <summary>
    /// Moves the player to the given point through its TopDownController's MovePosition.
    /// </summary>
    static void Step(Vector3 to) { AddonSupport.Player.GetComponent<TopDownController>().MovePosition(to); }

    // The player steps up to a spot, aims at it and fires one shot of the gun.
    static void ShootAt(Vector3 spot)
    {
        // The player stands 1.5 units below the spot, so the shot flies up into it.
        Step(spot + new Vector3(0, -1.5f, 0));
        UnityHost.SetMousePosition(Camera.main.WorldToScreenPoint(spot));
        // Two frames pass between aiming and pressing Shoot, then 0.8 s lets the bullet land.
        UnityHost.Step(2);
        AddonSupport.Press("Shoot");
        UnityHost.Run(0.8f);
    }

    [Fact]
    public void Copy_drones_take_their_slots_and_shoot_enemies()
    {
        AddonSupport.World();
        UnityHost.Step(2);
        AddonSupport.Take(Addon_type.Drone, "ADR_011");
        var copy = AddonSupport.Addons.addon_Drone_Core_1_CopyDrone;
        var enemy = AddonSupport.Foe(copy.Daggers[0].transform.position + new Vector3(3, 0, 0));   // their bullets fly to it
        UnityHost.Run(0.5f);
        AddonSupport.NoErrors();
        Assert.All(copy.Daggers, d => Assert.True(d.activeInHierarchy));
        // The first copy drone is parented to the player's first dagger spawn point.
        Assert.Equal(AddonSupport.Player.daggersSpawnPos[0].transform, copy.Daggers[0].transform.parent);
        Assert.True(enemy.CurrentHealth < enemy.MaximumHealth, "enemy " + enemy.CurrentHealth);

        float health = Stats.health_point_bonus.Value;
        AddonSupport.Take(Addon_type.Drone, "ADR_012");
        // ADR_012 raises the health bonus by exactly the copy drone's level 2 health bonus.
        Assert.Equal(health + copy.level_2_healthBonus, Stats.health_point_bonus.Value);
    }
}
