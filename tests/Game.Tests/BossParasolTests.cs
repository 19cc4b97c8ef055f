using System.Linq;
using Dorsatra.Roguelike;
using Dorsatra.Roguelike.TopDown_Custom;
using MoreMountains.Tools;
using MoreMountains.TopDownEngine;
using NodeCanvas.BehaviourTrees;
using UnityEngine;
using Xunit;

// Bosses on the example's Parasol run: each Parasol boss brought in by its boss wave, its tree playing its patterns in turn.
public class BossParasolTests
{
    static MMSimpleObjectPooler Pool(Enemy_info boss, string name) { return boss.transform.Find(name).GetComponent<MMSimpleObjectPooler>(); }
    /// <summary>
    /// Degrees between `way` and the direction to `to`; 0 means aimed straight at it.
    /// </summary>
    static float Off(Transform from, Vector3 way, Transform to) { return Vector3.Angle(way, to.position - from.position); }
    /// <summary>
    /// Distance from p to segment a–b, the projection clamped to [0, 1]; a must differ from b. E.g.
    /// a=(0,0), b=(10,0), p=(12,1): clamped to b, distance √5 ≈ 2.24.
    /// </summary>
    static float OffPath(Vector3 p, Vector3 a, Vector3 b) { var ab = b - a; return Vector3.Distance(p, a + ab * Mathf.Clamp01(Vector3.Dot(p - a, ab) / ab.sqrMagnitude)); }

    [Fact]
    public void Parasolime_boss_wave_brings_her_in_then_her_tree_plays_wave_split_tentacles_explosion_predation_bubble_dash_and_tentacle_move_and_her_death_unlocks_Squishy()
    {
        var boss = ParasolBoss.Wave("Parasolime", 1);                               // level 1: Parasolime is the one, final boss
        var m = Infinity_mode_game_manager.instance;
        var slime = boss.GetComponentInChildren<Parasolime_script>();
        var player = TopDown_custom_myCharacter.instance;
        var fence = ParasolBoss.Fence();
        Assert.NotNull(fence);
        // During the appearance the game is paused and both sides are immune.
        Assert.Equal(Combat_state.BossAppear, m.state);                             // the appearance: game paused, both immune
        Assert.True(GameManager.Instance.Paused && slime.health.ImmuneToDamage && player._health.ImmuneToDamage);
        Assert.Same(m.silme_sprite, m.boss_profile_image.sprite);
        ParasolBoss.Intro(boss);
        Assert.False(GameManager.Instance.Paused || slime.health.ImmuneToDamage || player._health.ImmuneToDamage);
        Assert.Equal(Combat_state.Ordinary, m.state);
        Assert.True(m.boss_profile_parent.activeSelf);                              // boss HP shown

        // Slime wave: a wave crosses the fence from one side to the other with its warning shown.
        UnityHost.Step(2);
        // Single: exactly one wave is out across both the X and Y pools.
        var wave = Pool(boss, "X_wave_pool").PooledGameObjects.Concat(Pool(boss, "Y_wave_pool").PooledGameObjects).Single(w => w.activeSelf);
        Assert.Contains(fence.transform.Find("Warning_wave").Cast<Transform>(), t => t.gameObject.activeSelf);
        var start = wave.transform.position;
        UnityHost.Run(0.5f);
        Assert.NotEqual(start, wave.transform.position);
        Assert.Equal(4, slime.active_minions.Count);                                // meanwhile at her fence: 2 normal + 1 boom + 1 heal (each at its cap)
        // 0.5 + 3.5 = 4 s after the wave started.
        UnityHost.Run(3.5f);
        Assert.False(wave.activeSelf);

        // Split: slimes jump out and each leaves a bubble floor where it lands.
        UnityHost.Run(2.6f);
        Assert.Equal(3, BossWorld.Active(slime.bubble_floor_pool));
        // No falling slime is left once all have landed.
        Assert.Equal(0, BossWorld.Active(slime.slime_fall_pool));

        // Tentacles rise inside the fence's spawn area, and the count goes to the blackboard.
        UnityHost.Run(3.5f);
        Assert.Equal(2, slime.tentacle_list.Count);
        Assert.All(slime.tentacle_list, t => Assert.True(t.GetComponent<Collider2D>().enabled));
        Assert.Equal(2, slime.blackboard.GetVariableValue<int>("tentacle_count"));

        // Explosion: the minion nearest the player (they crowd round it) twinkles, then blows up on the player.
        UnityHost.Run(0.8f);
        // Snapshot before the pick; the one that leaves the list within 0.2 s is the chosen boom
        // slime.
        var before = slime.active_minions.ToList();
        int hp = player._health.CurrentHealth;
        UnityHost.Run(0.2f);
        var picked = before.Except(slime.active_minions).Single();
        // Compared to 1 decimal place: the picked minion is the nearest one.
        Assert.Equal(before.Min(mn => Vector3.Distance(mn.transform.position, player.transform.position)), Vector3.Distance(picked.transform.position, player.transform.position), 1);
        UnityHost.Run(3.6f);
        Assert.True(hp > player._health.CurrentHealth, "the boom slime hurt the player");
        // Either gone from the scene or dead.
        Assert.False(picked.gameObject.activeInHierarchy && picked.GetComponent<Health>().CurrentHealth > 0);

        // Predation: each remaining minion is eaten and heals the boss, who shakes as she eats.
        slime.health.SetHealth(1000);
        var eaten = slime.active_minions.ToList();
        Assert.NotEmpty(eaten);
        UnityHost.Run(1f);
        Assert.Equal(1000 + eaten.Count * 100, slime.health.CurrentHealth);
        Assert.All(eaten, mn => Assert.Equal(CharacterStates.CharacterConditions.Dead, mn.GetComponent<Character>().ConditionState.CurrentState));
        // Scale above 1.01 is her shaking while she eats.
        UnityHost.RunUntil(() => slime.transform.localScale.x > 1.01f, 0.3f);
        Assert.True(slime.transform.localScale.x > 1.01f);

        // The bubble dash: she dashes at the player, laying bubble floors along her way.
        var floors = slime.bubble_floor_pool.PooledGameObjects.Where(g => g.activeSelf).ToList();
        // Waits for a floor beyond those already out, which marks the dash starting.
        UnityHost.RunUntil(() => BossWorld.Active(slime.bubble_floor_pool) > floors.Count, 4f);
        var from = boss.transform.position;
        UnityHost.Run(0.7f);
        var laid = slime.bubble_floor_pool.PooledGameObjects.Where(g => g.activeSelf).Except(floors).ToList();
        Assert.True(laid.Count >= 3);
        Assert.True(Vector3.Distance(from, boss.transform.position) > 7f);
        // Each new floor lies within 0.1 of the straight line she dashed along.
        Assert.All(laid, b => Assert.True(OffPath(b.transform.position, from, boss.transform.position) < 0.1f));
        Assert.Equal(1, slime.transform.localScale.x, 2);

        // Then her standing tentacles move to new spots 10 away, inside the fence's spawn area.
        var spots = slime.tentacle_list.Select(t => t.transform.position).ToList();
        Assert.Equal(2, spots.Count);
        UnityHost.Run(2.5f);
        var area = fence.transform.Find("Spawn_area").GetComponent<Collider2D>().bounds;
        // Tentacles are paired with their old spots by index, so the list must keep its order
        // while they move.
        Assert.All(slime.tentacle_list.Select((t, i) => (t.transform.position, spots[i])), p => { Assert.Equal(10f, Vector3.Distance(p.Item1, p.Item2), 1); Assert.True(area.Contains(p.Item1)); });

        // Death: the first kill unlocks "Squishy" and her slay quest succeeds; as the run's last boss she drops no relic chest.
        BossWorld.Kill(boss.gameObject);
        UnityHost.Step(3);
        Assert.True(UnityHost.Exceptions.Count == 0, BossWorld.Errors());
        Assert.True(Steam_complete_manager.Instance.Is_get_achievement("Squishy"));
        Assert.Equal(PixelCrushers.DialogueSystem.QuestState.Success, PixelCrushers.DialogueSystem.QuestLog.GetQuestState("Parasolime_slay"));
        Assert.DoesNotContain(m.transform.Find("Relic_pool").GetComponent<MMSimpleObjectPooler>().PooledGameObjects, g => g.activeSelf);
        Assert.False(m.boss_profile_parent.activeSelf);
        Assert.DoesNotContain(boss, m.active_enemies);
    }

    [Fact]
    public void Sword_queen_blocks_hits_from_inside_her_shield_and_her_tree_calls_swords_shoots_storms_dances_and_impales_at_the_player_and_she_drops_the_relic_chest()
    {
        var boss = ParasolBoss.Wave("Sword_queen");
        var m = Infinity_mode_game_manager.instance;
        var health = boss.GetComponent<Sword_queen_health>();
        var control = boss.GetComponentInChildren<Sword_queen_weapon_control>(true);
        var player = TopDown_custom_myCharacter.instance;
        // The appearance runs 0.8 s before she is checked as active.
        UnityHost.Run(0.8f);
        Assert.True(boss.gameObject.activeSelf);
        Assert.Same(m.sword_queen_sprite, m.boss_profile_image.sprite);
        ParasolBoss.Intro(boss);
        boss.GetComponent<PolyNavAgent_with_TopDownEngine>().isCanMove = false;

        // A hit from a player standing on the shield side is blocked; from below it lands; damage over time ignores the shield.
        player.transform.position = boss.transform.position + new Vector3(0, 2);
        int full = health.CurrentHealth;
        health.Damage(50, player.gameObject, 0f, 0f, Vector3.down, false);
        Assert.Equal(full, health.CurrentHealth);
        // A damage number ending in "!!" marks the block.
        Assert.Contains(DamageNumbersPro.DamageNumber.Spawned, n => n.text != null && n.text.EndsWith("!!"));
        player.transform.position = boss.transform.position + new Vector3(0, -4);
        health.Damage(50, player.gameObject, 0f, 0f, Vector3.up, false);
        Assert.Equal(full - 50, health.CurrentHealth);
        // The child tagged Special_dot_attacker stands in as the damage-over-time source.
        var dot = player.transform.Cast<Transform>().First(t => t.CompareTag("Special_dot_attacker")).gameObject;
        dot.transform.position = boss.transform.position + new Vector3(0, 2);
        health.Damage(10, dot, 0f, 0f, Vector3.zero, false);
        // 50 from below plus 10 over time: 60 lost, though the dot came from the shield side.
        Assert.Equal(full - 60, health.CurrentHealth);

        // Her opening shield shot flies out two seconds after she came in.
        var shots = control.shield_shooter.GetComponent<MMSimpleObjectPooler>();
        UnityHost.RunUntil(() => shots.PooledGameObjects.Any(g => g.activeSelf), 2.5f);
        var shot = shots.PooledGameObjects.Single(g => g.activeSelf);
        var from = shot.transform.position;
        UnityHost.Run(0.2f);
        Assert.NotEqual(from, shot.transform.position);

        // Her tree after the sword call: the shield shot, her shield turned after the player, stopped at the clip's end.
        UnityHost.RunUntil(() => control.is_chase_rot, 6f);
        // Two frames let her shield settle on the player before the 1° check.
        UnityHost.Step(2);
        Assert.True(Off(control.transform, control.transform.right, player.transform) < 1f);
        UnityHost.RunUntil(() => !control.is_chase_rot, 5f);

        // The blade storm: the shield put away, the shuriken count picked, one throw at the player with its feedback.
        var blades = control.blade_storm.GetComponent<MMSimpleObjectPooler>();
        UnityHost.RunUntil(() => BossWorld.Active(blades) > 0, 1f);
        Assert.False(control.shield_shooter.gameObject.activeSelf);
        // Every shuriken of one throw is out at once.
        Assert.Equal(control.blade_storm.ProjectilesPerShot, BossWorld.Active(blades));
        Assert.Equal(1, control.swordShootFeedbacks.PlayCount);

        // The sword dance: its weapon spun round once, a sword thrown every 0.2 s, each another way.
        var dance = control.sword_dance_weapon.GetComponent<MMSimpleObjectPooler>();
        UnityHost.RunUntil(() => BossWorld.Active(dance) > 0, 3f);
        UnityHost.Run(1f);
        var ways = dance.PooledGameObjects.Where(g => g.activeSelf).Select(g => g.GetComponent<Projectile>().Direction).ToList();
        Assert.True(ways.Count >= 4);
        // Directions are bucketed into 10° steps; as many buckets as swords means no two flew the
        // same way (14° and 16° fall in different steps, 11° and 14° in the same one).
        Assert.Equal(ways.Count, ways.Select(w => Mathf.Round(Mathf.Atan2(w.y, w.x) * Mathf.Rad2Deg / 10f)).Distinct().Count());

        // The impale: her shield back, it turns on the player over two seconds, then its shot flies at her.
        UnityHost.RunUntil(() => control.shield_shooter.gameObject.activeSelf, 3f);
        // 1.9 s into the two-second turn she must already be within 5°.
        UnityHost.Run(1.9f);
        Assert.True(Off(control.transform, control.transform.right, player.transform) < 5f);
        var before = shots.PooledGameObjects.Where(g => g.activeSelf).ToList();
        UnityHost.RunUntil(() => shots.PooledGameObjects.Any(g => g.activeSelf && !before.Contains(g)), 1f);
        // The impale shot is the one active now that was not before.
        var impale = shots.PooledGameObjects.Single(g => g.activeSelf && !before.Contains(g));
        Assert.True(Off(impale.transform, impale.GetComponent<Projectile>().Direction, player.transform) < 5f);

        // The sword call again, at 40% health: four swords land 12 units from the player, inside the fence.
        health.SetHealth(400);
        // Taken before the call: the swords land around where she stood then.
        var at = player.transform.position;
        UnityHost.RunUntil(() => health.sword_pool.PooledGameObjects.Count(g => g.activeSelf) == 4, 10f);
        var swords = health.sword_pool.PooledGameObjects.Where(g => g.activeSelf).ToList();
        Assert.Equal(4, swords.Count);
        var area = ParasolBoss.Fence().transform.Find("Spawn_area").GetComponent<Collider2D>().bounds;
        // Vector2 distance ignores depth; each sword is within 0.1 of 12 units.
        Assert.All(swords, s => { Assert.True(Mathf.Abs(Vector2.Distance(s.transform.position, at) - 12f) < 0.1f); Assert.True(area.Contains(s.transform.position)); });

        // Death: the relic chest and "Sword_confiscation"; her fence fades out after her death.
        BossWorld.Kill(boss.gameObject);
        UnityHost.Step(3);
        Assert.True(UnityHost.Exceptions.Count == 0, BossWorld.Errors());
        Assert.Contains(m.transform.Find("Relic_pool").GetComponent<MMSimpleObjectPooler>().PooledGameObjects, g => g.activeSelf);
        Assert.True(Steam_complete_manager.Instance.Is_get_achievement("Sword_confiscation"));
        // Fetched after her death, before the fade finishes.
        var fence = ParasolBoss.Fence();
        UnityHost.Run(0.4f);
        Assert.False(fence.gameObject.activeSelf);
    }

    [Fact]
    public void Bunny_canon_tree_takes_the_gatling_and_walks_its_shots_across_the_barrels_jumps_with_a_shadow_and_drops_the_relic_chest()
    {
        var boss = ParasolBoss.Wave("Bunny_canon");
        var m = Infinity_mode_game_manager.instance;
        var bunny = boss.GetComponent<Bunny_canon_funcs>();
        UnityHost.Run(0.8f);
        Assert.Same(m.bunny_sprite, m.boss_profile_image.sprite);
        ParasolBoss.Intro(boss);
        boss.GetComponent<PolyNavAgent_with_TopDownEngine>().isCanMove = false;

        // Gatling: the tree changes to it, then a burst of shoot_count, the spawn point moving barrel to barrel.
        UnityHost.Step(2);
        var weapon = (ProjectileWeapon)bunny.weapon_handle.CurrentWeapon;
        Assert.Equal("Carrot_gatling", weapon.WeaponID);
        // A burst of 3, 0.3 s apart, walks the spawn point over shoot_points 0, 1 and 2.
        Assert.Equal(3, weapon.BurstLength);
        Assert.Equal(0.3f, weapon.BurstTimeBetweenShots);
        Assert.Equal(bunny.shoot_points[0].position, bunny.bullet_spawn_point.position);
        // 0.33 s passes just one 0.3 s interval.
        UnityHost.Run(0.33f);
        Assert.Equal(bunny.shoot_points[1].position, bunny.bullet_spawn_point.position);
        // Though given the weapon's position, the shot leaves from the moved spawn point.
        var shot = weapon.SpawnProjectile(weapon.transform.position, 0, 1, true);
        Assert.Equal(bunny.shoot_points[1].position, shot.transform.position);
        UnityHost.Run(0.3f);
        Assert.Equal(bunny.shoot_points[2].position, bunny.bullet_spawn_point.position);
        Assert.NotEmpty(((MMSimpleObjectPooler)weapon.ObjectPooler).PooledGameObjects.Where(g => g.activeSelf));

        // Jump (her tree, its clip's events): her touch knockback comes on as she crouches; she jumps where the player stands, her
        // shadow waiting there for the jump time, and lands on the player, who is hit and thrown off; the knockback goes off after.
        var player = TopDown_custom_myCharacter.instance;
        var touch = boss.GetComponent<TopDown_Custom_DamageOnTouch>();
        // Knockback is off until the crouch.
        Assert.Equal(DamageOnTouch.KnockbackStyles.NoKnockback, touch.DamageCausedKnockbackType);
        UnityHost.RunUntil(() => bunny.shadow.gameObject.activeSelf, 4f);
        var spot = boss.GetComponent<NodeCanvas.Framework.Blackboard>().GetVariableValue<Vector3>("jump_destination");
        Assert.Equal(player.transform.position, spot);
        Assert.Equal(spot, bunny.shadow.transform.position);
        // The shadow waits 0.8 s: her jump time.
        Assert.Equal(0.8f, bunny.shadow.reach_time);
        Assert.Equal(DamageOnTouch.KnockbackStyles.AddForce, touch.DamageCausedKnockbackType);
        int hp = player._health.CurrentHealth;
        // 0.9 s outlasts the 0.8 s jump.
        UnityHost.Run(0.9f);
        Assert.True(Vector3.Distance(boss.transform.position, spot) < 0.1f, "she landed on the spot");
        Assert.Equal(hp - 5, player._health.CurrentHealth);
        Assert.True(Vector3.Distance(player.transform.position, spot) > 1f, "the landing threw the player off");
        UnityHost.RunUntil(() => touch.DamageCausedKnockbackType == DamageOnTouch.KnockbackStyles.NoKnockback, 2.5f);
        Assert.Equal(DamageOnTouch.KnockbackStyles.NoKnockback, touch.DamageCausedKnockbackType);

        BossWorld.Kill(boss.gameObject);
        UnityHost.Step(3);
        Assert.True(UnityHost.Exceptions.Count == 0, BossWorld.Errors());
        Assert.Contains(m.transform.Find("Relic_pool").GetComponent<MMSimpleObjectPooler>().PooledGameObjects, g => g.activeSelf);
        Assert.True(Steam_complete_manager.Instance.Is_get_achievement("rabbit_keeper"));
    }
}
