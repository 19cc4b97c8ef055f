using System.Linq;
using Dorsatra.Roguelike;
using Dorsatra.Roguelike.TopDown_Custom;
using MoreMountains.Tools;
using MoreMountains.TopDownEngine;
using NodeCanvas.Framework;
using PixelCrushers.DialogueSystem;
using UnityEngine;
using Xunit;

// Bosses on Lormevan: each boss as the map's boss wave spawns it from the example's Lormevan scene, at the map centre.
public class BossDarkWizardTests
{
    [Fact]
    public void Once_he_has_closed_all_his_portals_his_next_round_may_open_his_most_again()
    {
        var portals = MapWorld.BossWave("Lormevan", "Dark_Wizard").GetComponent<Pattern_NetherPortal>();
        var bb = portals.GetComponent<Blackboard>();
        // Start from no portals, so two openings reach the most he opens.
        portals.Call_Destroy_All_Portal();
        portals.Call_Create_Portal(); portals.Call_Create_Portal();
        Assert.False(bb.GetVariableValue<bool>("Is_not_max_portal_count"));    // two: the most he opens
        // Closing them all resets the count for the next round.
        portals.Call_Destroy_All_Portal();
        portals.Call_Create_Portal();
        Assert.True(bb.GetVariableValue<bool>("Is_not_max_portal_count"));     // the new round's first: one more to come
    }

    [Fact]
    public void Lormevan_boss_wave_brings_Dark_wizard_in_at_the_map_centre_his_tree_sends_wander_souls_out_rages_them_explodes_them_on_the_player_calls_them_off_and_he_drops_the_relic_chest()
    {
        var boss = MapWorld.BossWave("Lormevan", "Dark_Wizard");
        var m = Infinity_mode_game_manager.instance;
        var player = TopDown_custom_myCharacter.instance;
        var souls = boss.GetComponent<Pattern_SpawnWanderSoul>();
        // The wave: the spawn flash showed where he stands, the map centre; his talk read, his bar up, the hunt on.
        var centre = GameObject.Find("Map_center").transform.position;
        Assert.Equal(centre, m.boss_spawn_vfx.transform.position);
        Assert.True(Vector3.Distance(centre, boss.transform.position) < 3f);       // (then nudged by what stands there)
        Assert.True(m.boss_profile_parent.activeSelf);
        Assert.Equal(QuestState.Active, QuestLog.GetQuestState("Dark_Wizard_slay"));
        boss.GetComponent<PolyNavAgent_with_TopDownEngine>().isCanMove = false;
        // The player is parked 12 units below the origin, out of the patterns' way.
        player.transform.position = new Vector3(0, -12);

        // His tree sends four souls out on a ring around him, and learns souls remain.
        UnityHost.RunUntil(() => souls.List_spawned_soulfire.Count == 4, 2f);
        var fires = souls.List_spawned_soulfire.ToList();
        Assert.Equal(4, fires.Count);
        // The souls sit on a ring of radius 3, with 0.05 of slack.
        Assert.All(fires, f => Assert.InRange(Vector3.Distance(f.transform.position, boss.transform.position), 2.95f, 3.05f));
        Assert.True(boss.GetComponent<Blackboard>().GetVariableValue<bool>("Is_SoulFire_Remain"));
        UnityHost.Run(1f);
        Assert.All(fires, f => Assert.True(Vector3.Distance(f.transform.position, boss.transform.position) > 3.5f));   // they wander outward

        // While they are out he rages his minions (his guardians are up): the souls too, their explosion doubled for a while.
        UnityHost.RunUntil(() => fires[0].rage_icon_obj.activeSelf, 4f);
        Assert.All(fires, f => Assert.True(f.rage_icon_obj.activeSelf));

        // Then he calls their explosion: warning circles, then each soul stops and blows up; the player next to one is hurt (raged: 2 × 15).
        UnityHost.RunUntil(() => BossWorld.Active(GameObject.Find("Global_pools").transform.Find("Warning_outline_pool").GetComponent<MMSimpleObjectPooler>()) == 4, 3f);
        // Half a unit from the first soul puts her inside its blast.
        player.transform.position = fires[0].transform.position + new Vector3(0.5f, 0);
        var hp = player.GetComponent<Health>().CurrentHealth;
        // 1.1 s carries her from the warnings through the blasts.
        UnityHost.Run(1.1f);
        Assert.All(fires, f => Assert.True(f.damage_obj.activeSelf));
        Assert.Equal(hp - 30, player.GetComponent<Health>().CurrentHealth);

        // Then his tree calls off the souls left on the field, and is told none remain.
        UnityHost.RunUntil(() => fires.All(f => !f.gameObject.activeSelf), 3f);
        Assert.All(fires, f => Assert.False(f.gameObject.activeSelf));
        Assert.Empty(souls.List_spawned_soulfire);
        Assert.False(boss.GetComponent<Blackboard>().GetVariableValue<bool>("Is_SoulFire_Remain"));

        UnityHost.Step();
        // The guardians fall first because their shield blocks the killing blow, as Adam's test
        // checks.
        BossWorld.KillGuardians(boss);        // (his shield is down once they fall)
        BossWorld.Kill(boss);
        UnityHost.Step(3);
        Assert.True(UnityHost.Exceptions.Count == 0, BossWorld.Errors());
        Assert.Contains(m.transform.Find("Relic_pool").GetComponent<MMSimpleObjectPooler>().PooledGameObjects, g => g.activeSelf);
    }

    [Fact]
    public void Dark_wizard_shields_behind_his_circling_guardians_until_they_fall_opens_a_portal_that_sends_imps_sends_DangDang_to_bite_and_rages_it()
    {
        var boss = MapWorld.BossWave("Lormevan", "Dark_Wizard");
        var player = TopDown_custom_myCharacter.instance;
        var playerHealth = player.GetComponent<Health>();
        var health = boss.GetComponent<TopDown_custom_health>();
        var bb = boss.GetComponent<Blackboard>();
        var guard = boss.GetComponent<Pattern_SpawnGuardian>();
        boss.GetComponent<PolyNavAgent_with_TopDownEngine>().isCanMove = false;
        player.transform.position = new Vector3(0, -12);

        // He came in with three guardians on his chain around him, his shield up: a hit on him is blocked.
        var guardians = guard.guardian_pooler.PooledGameObjects.Where(g => g.activeSelf).Select(g => g.GetComponent<Guardian>()).ToList();
        Assert.Equal(3, guardians.Count);
        Assert.All(guardians, g => Assert.True(g.chain_to_boss_monster.gameObject.activeSelf));
        Assert.True(guard.shield_obj.activeSelf && health.is_shield_on);
        Assert.False(bb.GetVariableValue<bool>("Is_not_guardian_spawned"));
        var hp = health.CurrentHealth;
        health.Damage(100, player.gameObject, 0f, 0f, Vector3.up, false);
        Assert.Equal(hp, health.CurrentHealth);

        // They circle him, nearer and farther within their radii, the chain drawn from each to him.
        float Angle(Guardian g) { var d = g.transform.position - boss.transform.position; return Mathf.Atan2(d.y, d.x) * Mathf.Rad2Deg; }
        var before = guardians.Select(Angle).ToList();
        UnityHost.Run(0.5f);
        // The guardians' radii run from 2 to 3.5, with 0.05 of slack.
        Assert.All(guardians, g => Assert.InRange(Vector3.Distance(g.transform.position, boss.transform.position), 1.95f, 3.55f));
        // Each guardian must have turned more than 10° in 0.5 s. DeltaAngle takes the short way
        // across the ±180° seam.
        Assert.All(guardians.Select((g, i) => Mathf.Abs(Mathf.DeltaAngle(before[i], Angle(g)))), turned => Assert.True(turned > 10f));
        // The chain's second point sits on the boss.
        Assert.Equal(boss.transform.position, guardians[0].chain_to_boss_monster.chainLine.GetPosition(1));

        // A guardian hit for its ratio of its health shoots back at the player, and the shot hurts her.
        var shots = GlobalPoolManager.instance.ReturnPool("Guardian_projectile_pool");
        var first = guardians[0].GetComponent<Health>();
        // The player stands 3 units beyond the guardian, on the line from the boss through it. A
        // shot aimed at her therefore heads away from the boss.
        player.transform.position = first.transform.position + (first.transform.position - boss.transform.position).normalized * 3f;
        var php = playerHealth.CurrentHealth;
        // Half its initial health is the hit that makes a guardian shoot back.
        first.Damage(first.InitialHealth / 2, player.gameObject, 0f, 0f, Vector3.up, false);
        var shot = shots.PooledGameObjects.Single(g => g.activeSelf).GetComponent<Projectile>();
        // A dot product above 0.99 means the shot is within about 8° of her.
        Assert.True(Vector3.Dot(shot.Direction.normalized, (player.transform.position - first.transform.position).normalized) > 0.99f);
        UnityHost.RunUntil(() => playerHealth.CurrentHealth < php, 1f);
        Assert.Equal(php - 8, playerHealth.CurrentHealth);
        player.transform.position = new Vector3(0, -12);

        // When the last one falls his shield drops and he can be hurt; his tree notes when they may come back.
        BossWorld.KillGuardians(boss);
        Assert.False(guard.shield_obj.activeSelf || health.is_shield_on);
        health.Damage(100, player.gameObject, 0f, 0f, Vector3.up, false);
        Assert.True(health.CurrentHealth < hp);
        Assert.True(bb.GetVariableValue<bool>("Is_not_guardian_spawned"));
        // The interval must read now plus respawn_behaviour_interval, to one decimal place.
        Assert.Equal(Time.timeSinceLevelLoad + guard.respawn_behaviour_interval, bb.GetVariableValue<float>("Spawn_Guardian_interval_time"), 1);
        Assert.False(bb.GetVariableValue<bool>("Is_Minion_Alive"));

        // Once his souls are called off he opens a nether portal in the round field; an imp comes out of it, on the map's enemies and
        // his minions. The player breaks the portal and the imp.
        var portals = boss.GetComponent<Pattern_NetherPortal>().pooler_portal_object;
        UnityHost.RunUntil(() => BossWorld.Active(portals) == 1, 10f);
        var portal = portals.PooledGameObjects.Single(g => g.activeSelf).GetComponent<NetherPortal>();
        // The portal must open within 14 units of the world origin.
        Assert.True(portal.transform.position.magnitude <= 14f);
        UnityHost.Step();
        var imp = portal.imp_monster_pool.PooledGameObjects.Single(g => g.activeSelf);
        Assert.True(Vector3.Distance(imp.transform.position, portal.transform.position) < 0.5f);
        Assert.Contains(imp.GetComponent<Enemy_info>(), Infinity_mode_game_manager.instance.active_enemies);
        Assert.True(bb.GetVariableValue<bool>("Is_Minion_Alive"));
        // Breaking both must free a portal slot, clear the minion flag and take the imp off the
        // enemy list.
        BossWorld.Kill(portal.gameObject); BossWorld.Kill(imp);
        Assert.True(bb.GetVariableValue<bool>("Is_not_max_portal_count"));
        Assert.False(bb.GetVariableValue<bool>("Is_Minion_Alive"));
        Assert.DoesNotContain(imp.GetComponent<Enemy_info>(), Infinity_mode_game_manager.instance.active_enemies);

        // Then DangDang: it comes out in the field, waits, chases the player over its warning carpet and bites where it stops.
        var dangdang = boss.GetComponent<Pattern_Spawn_DangDang>().dangdang_obj;
        UnityHost.RunUntil(() => dangdang.gameObject.activeSelf, 2f);
        // No parent means DangDang is set loose at the scene root and not carried with the boss.
        Assert.Null(dangdang.transform.parent);
        Assert.False(dangdang.is_3dan_dangdang);
        Assert.False(bb.GetVariableValue<bool>("Is_not_dangdang_spawned"));
        // Four units to its side draws the chase over the carpet.
        player.transform.position = dangdang.transform.position + new Vector3(4, 0);
        UnityHost.RunUntil(() => dangdang.warning_carpet.activeSelf, 1f);
        php = playerHealth.CurrentHealth;
        UnityHost.RunUntil(() => dangdang.bite_object.skill_damage_script.gameObject.activeSelf, 3f);
        // The bite must land within biting_range, with 0.5 of slack.
        Assert.True(Vector3.Distance(dangdang.transform.position, player.transform.position) < dangdang.biting_range + 0.5f);
        UnityHost.Step(2);
        Assert.Equal(php - dangdang.damage, playerHealth.CurrentHealth);

        // Next time round, with DangDang out, he rages it (shielded while he casts): faster for a while, and his rage cools down.
        UnityHost.RunUntil(() => dangdang.shield_obj.activeSelf, 6f);
        Assert.True(dangdang.GetComponent<TopDown_custom_health>().is_shield_on);
        UnityHost.RunUntil(() => dangdang.rage_icon_obj.activeSelf, 1.5f);
        Assert.True(bb.GetVariableValue<bool>("Is_Rage_CoolTiming"));
        // The raged speed is follow_player_speed × upgrade_follow_speed_ratio.
        Assert.Equal(dangdang.follow_player_speed * dangdang.upgrade_follow_speed_ratio, dangdang.GetComponent<CharacterMovement>().WalkSpeed, 1);
        UnityHost.RunUntil(() => !dangdang.shield_obj.activeSelf, 2f);

        // Struck down while his rage cools, it comes back in its three-jaw form. Below half his health, the next portal he opens sends
        // a void wanderer instead of an imp. Then his guardians come back, his shield up again.
        BossWorld.Kill(dangdang.gameObject);
        Assert.True(bb.GetVariableValue<bool>("Is_not_dangdang_spawned"));
        // One point under half his maximum health.
        health.SetHealth(health.MaximumHealth / 2 - 1);
        UnityHost.RunUntil(() => BossWorld.Active(portals) == 1, 6f);
        portal = portals.PooledGameObjects.Single(g => g.activeSelf).GetComponent<NetherPortal>();
        UnityHost.Step();
        Assert.Equal(1, BossWorld.Active(portal.voidwanderer_monster_pool));
        Assert.Equal(0, BossWorld.Active(portal.imp_monster_pool));
        Assert.False(bb.GetVariableValue<bool>("Is_not_max_portal_count"));    // his second: the most he opens
        UnityHost.RunUntil(() => dangdang.gameObject.activeSelf, 2f);
        Assert.True(dangdang.is_3dan_dangdang);
        UnityHost.RunUntil(() => health.is_shield_on, 4f);
        Assert.Equal(3, BossWorld.Active(guard.guardian_pooler));
        Assert.True(UnityHost.Exceptions.Count == 0, BossWorld.Errors());
    }
}

// Lormevan's Adam: his copy of the wizard's guardians, after his own patterns.
public class BossAdamGuardianTests
{
    [Fact]
    public void Lormevan_Adam_calls_guardians_that_shield_him_until_they_fall()
    {
        var boss = MapWorld.BossWave("Lormevan", "Adam_lormevan_02");
        var guard = boss.GetComponent<AdamPattern_SpawnGuardian>();
        var health = boss.GetComponent<TopDown_custom_health>();
        var bb = boss.GetComponent<Blackboard>();
        boss.GetComponent<PolyNavAgent_with_TopDownEngine>().isCanMove = false;
        var player = TopDown_custom_myCharacter.instance.GetComponent<Health>();
        player.transform.position = new Vector3(0, -12);
        player.MaximumHealth = 1000; player.SetHealth(1000);   // (a sturdy player: she stands through his patterns before the guardians)
        Assert.False(health.is_shield_on);

        // His tree calls three guardians round him on his chain; his shield is up and blocks a hit.
        UnityHost.RunUntil(() => BossWorld.Active(guard.guardian_pooler) == 3, 40f);
        UnityHost.Step();
        Assert.True(guard.shield_obj.activeSelf && health.is_shield_on);
        Assert.False(bb.GetVariableValue<bool>("Is_not_guardian_spawned"));
        Assert.All(guard.guardian_pooler.PooledGameObjects.Where(g => g.activeSelf), g => Assert.InRange(Vector3.Distance(g.transform.position, boss.transform.position), 1.95f, 3.55f));
        var hp = health.CurrentHealth;
        // With the shield up, the killing blow must leave his health unchanged.
        BossWorld.Kill(boss);
        Assert.Equal(hp, health.CurrentHealth);

        // Once they fall his shield drops, and he falls to the killing blow.
        BossWorld.KillGuardians(boss);
        Assert.False(guard.shield_obj.activeSelf || health.is_shield_on);
        Assert.True(bb.GetVariableValue<bool>("Is_not_guardian_spawned"));
        BossWorld.Kill(boss);
        // The killing blow leaves him at exactly 0.
        Assert.Equal(0, health.CurrentHealth);
        Assert.True(UnityHost.Exceptions.Count == 0, BossWorld.Errors());
    }
}

public class BossHildTests
{
    [Fact]
    public void Hild_comes_in_at_the_map_centre_and_her_tree_slashes_twice_after_dashing_at_the_player_and_throws_spear_volleys_across_the_field()
    {
        var boss = MapWorld.BossWave("Lormevan", "Hild");
        var m = Infinity_mode_game_manager.instance;
        var player = TopDown_custom_myCharacter.instance;
        var hild = boss.GetComponent<Hild_script>();
        // The wave: on the field at the map centre, her hacked time as her death delay, no longer immune once her talk is read.
        Assert.True(Vector3.Distance(GameObject.Find("Map_center").transform.position, boss.transform.position) < 3f);
        // Her death delay must equal her hacked time.
        Assert.Equal(boss.GetComponent<Enemy_info>().enemy_hacked_time, boss.GetComponent<Health>().DelayBeforeDestruction);
        Assert.False(boss.GetComponent<Health>().ImmuneToDamage);
        Assert.Equal(QuestState.Active, QuestLog.GetQuestState("Hild_slay"));

        // Slash: she dashes at the player and cuts around her, then re-aims at the fleeing player and cuts again
        // (after the second of invincibility the first cut gave).
        var hp = player.GetComponent<Health>().CurrentHealth;
        UnityHost.RunUntil(() => player.GetComponent<Health>().CurrentHealth < hp, 1f);
        Assert.True(Vector3.Distance(boss.transform.position, player.transform.position) < 3.5f);
        // One cut costs 20.
        Assert.Equal(hp - 20, player.GetComponent<Health>().CurrentHealth);
        // She is moved 5 units to the left. The 1.2 s run lets the invincibility second pass, so
        // she can re-aim and cut again.
        player.transform.position = boss.transform.position + new Vector3(-5, 0);
        UnityHost.Run(1.2f);
        // On failure, the message carries both positions.
        Assert.True(Vector3.Distance(boss.transform.position, player.transform.position) < 3f, boss.transform.position + " " + player.transform.position);
        Assert.True(player.GetComponent<Health>().CurrentHealth < hp - 20);

        // Flying spears: a volley crosses the field in one of four directions from the shooter's strip.
        UnityHost.RunUntil(() => BossWorld.Active(hild.flying_spear_pool) == 4, 3f);
        var spears = hild.flying_spear_pool.PooledGameObjects.Where(g => g.activeSelf).ToList();
        // All spears share one up direction because a volley flies one way.
        Assert.All(spears, s => Assert.Equal(spears[0].transform.up, s.transform.up));
        // 2.5 s gives every spear time to cross and switch off.
        UnityHost.Run(2.5f);
        Assert.All(spears, s => Assert.False(s.activeSelf));

        BossWorld.Kill(boss);
        UnityHost.Step(3);
        Assert.True(UnityHost.Exceptions.Count == 0, BossWorld.Errors());
        Assert.Contains(m.transform.Find("Relic_pool").GetComponent<MMSimpleObjectPooler>().PooledGameObjects, g => g.activeSelf);
    }

    [Fact]
    public void Hild_tree_readies_and_rings_the_field_with_lasers_readies_and_rampages_at_the_player_spreads_shock_waves_and_burns_the_field_from_the_air()
    {
        var boss = MapWorld.BossWave("Lormevan", "Hild");
        var hild = boss.GetComponent<Hild_script>();
        var player = TopDown_custom_myCharacter.instance;
        var health = player.GetComponent<Health>();
        boss.GetComponent<PolyNavAgent_with_TopDownEngine>().isCanMove = false;

        // Wa-sans: its ready clip first, then one laser spear per 90° set on the ring, slid in to the end distance, each aimed at the centre.
        UnityHost.RunUntil(() => hild.anim.__IsTriggerSet("Wa_sans"), 8f);
        // The trigger is set but no spear is out yet: the ready clip comes first.
        Assert.Equal(0, BossWorld.Active(hild.laser_spear_pool));
        UnityHost.RunUntil(() => BossWorld.Active(hild.laser_spear_pool) == 4, 1f);
        player.transform.position = Vector3.zero;
        // Health is reset to 100 so the hit can be measured.
        health.SetHealth(100);
        UnityHost.Run(0.45f);
        var ring = hild.laser_spear_pool.PooledGameObjects.Where(g => g.activeSelf).ToList();
        Assert.Equal(4, ring.Count);
        Assert.All(ring, g =>
        {
            // The ring's radius is 15, between 14.9 and 15.6.
            Assert.InRange(g.transform.position.magnitude, 14.9f, 15.6f);
            // Each spear's up must point at the origin, within about 8°.
            Assert.True(Vector3.Dot(g.transform.up, -g.transform.position.normalized) > 0.99f);
        });
        UnityHost.Run(0.4f);                                                     // the beams fire through the centre (one hit: then she is invulnerable)
        // 100 → 70 is a single 30-point hit, though four beams cross there.
        Assert.Equal(70, health.CurrentHealth);
        UnityHost.RunUntil(() => BossWorld.Active(hild.laser_spear_pool) == 0, 2f);   // each spear goes after its life time

        // Laser rampage: its ready clip first, then spears appear on the field's edge one per interval, aimed at the player.
        player.transform.position = new Vector3(3, -2);
        UnityHost.RunUntil(() => hild.anim.__IsTriggerSet("Laser_rampage"), 2f);
        Assert.Equal(0, BossWorld.Active(hild.laser_spear_pool));
        UnityHost.RunUntil(() => BossWorld.Active(hild.laser_spear_pool) == 3, 3f);
        Assert.All(hild.laser_spear_pool.PooledGameObjects.Where(g => g.activeSelf), g => Assert.True(Vector3.Dot(g.transform.up, (player.transform.position - g.transform.position).normalized) > 0.99f));

        // Shock waves: two rings spread out from her, drawn as a circle with its edge collider, then fade away.
        var line = hild.shock_wave_lines[0];
        // The wait lasts until the second ring is fully drawn with 37 points.
        UnityHost.RunUntil(() => hild.shock_wave_lines[1].positionCount == 37, 6f);
        var edge = line.GetComponent<EdgeCollider2D>();
        float r = edge.points[0].magnitude;
        // Every edge point lies the same distance from the local origin, to 3 places: a circle.
        Assert.All(edge.points, p => Assert.Equal(r, p.magnitude, 3));
        Assert.True(hild.shock_wave_lines[1].GetComponent<EdgeCollider2D>().points[0].magnitude < r);    // the second one went out later
        UnityHost.RunUntil(() => line.positionCount == 0 && hild.shock_wave_lines[1].positionCount == 0, 2.5f);

        // Ultimate: immune, she flies to the map centre and up; the field lasers burn the player at the centre, the last laser ends it.
        UnityHost.RunUntil(() => boss.GetComponent<Health>().ImmuneToDamage, 2f);
        UnityHost.Run(1.6f);
        // After 1.6 s she hovers at y = 5.
        Assert.Equal(5f, boss.transform.position.y, 1);
        // The shadow is unparented so it stays below while she is up. After landing it returns
        // under Model.
        Assert.Null(hild.shadow.transform.parent);
        player.transform.position = new Vector3(0.5f, 0.5f);
        health.SetHealth(100);
        UnityHost.RunUntil(() => hild.ultimate_lasers.Any(l => l.GetComponent<Animator>().__IsTriggerSet("Laser_on")), 1f);
        UnityHost.Run(0.3f);
        Assert.True(health.CurrentHealth < 100, "the field lasers burn the player at the centre");
        UnityHost.RunUntil(() => !boss.GetComponent<Health>().ImmuneToDamage, 4f);
        Assert.True(hild.anim.__IsTriggerSet("Ultimate_attack_end"));
        UnityHost.Run(1.1f);
        Assert.True(Vector3.Distance(GameObject.Find("Map_center").transform.position, boss.transform.position) < 2.5f);   // landed (then nudged)
        Assert.Same(boss.transform.Find("Model"), hild.shadow.transform.parent);

        // Rush: immune, she crosses the field along warned lines through the player, small spears flying out sideways; then she
        // comes back down to the map centre, hurtable again.
        var carpets = GlobalPoolManager.instance.ReturnPool("Warning_carpet_pool");
        UnityHost.RunUntil(() => BossWorld.Active(carpets) > 0, 3f);
        var carpet = carpets.PooledGameObjects.First(g => g.activeSelf).transform;
        // |carpet.right × (player − carpet)| is the player's distance from the carpet's line.
        // Under 0.1 means the line runs through her.
        Assert.True(Vector3.Cross(carpet.right, player.transform.position - carpet.position).magnitude < 0.1f);
        Assert.True(boss.GetComponent<Health>().ImmuneToDamage);
        UnityHost.RunUntil(() => BossWorld.Active(hild.small_spear_pool) > 0, 1f);
        Assert.True(BossWorld.Active(hild.small_spear_pool) > 0);
        UnityHost.RunUntil(() => !boss.GetComponent<Health>().ImmuneToDamage, 6f);
        // On coming back down she must be within 0.1 of the map centre.
        Assert.True(Vector3.Distance(GameObject.Find("Map_center").transform.position, boss.transform.position) < 0.1f);

        // Super flying spears: a volley from the turning shooter's strip across the map centre (within its box's half-diagonal, 6 at most).
        UnityHost.RunUntil(() => BossWorld.Active(hild.flying_spear_pool) == 4, 3f);
        // With up a unit vector, |up × position| is the distance from the origin to the spear's
        // line. Each line must pass within 6 of it.
        Assert.All(hild.flying_spear_pool.PooledGameObjects.Where(g => g.activeSelf), g => Assert.True(Vector3.Cross(g.transform.up, g.transform.position).magnitude <= 6f));
        Assert.True(UnityHost.Exceptions.Count == 0, BossWorld.Errors());
    }
}
