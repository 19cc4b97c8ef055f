using Dorsatra.Roguelike;
using System.Linq;
using Dorsatra.Roguelike.TopDown_Custom;
using MoreMountains.Tools;
using MoreMountains.TopDownEngine;
using NodeCanvas.Framework;
using UnityEngine;
using Xunit;

// Bosses on Lormevan: the TweenBoss duo as the map's boss wave spawns it from the example's scene, each half played by its tree.
public class BossTweenTests
{
    /// <summary>
    /// Reads the private projectile_count by reflection. If the field is renamed, GetField gives
    /// null and this throws.
    /// </summary>
    static int Shots(GameObject orb) { return (int)typeof(Projectile_Scatter).GetField("projectile_count", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(orb.GetComponent<Projectile_Scatter>()); }

    [Fact]
    public void Tween_duo_trees_rain_on_the_warned_ring_grab_whirl_and_scatter_the_survivor_turns_berserk_when_one_falls_and_both_down_drop_the_relic_chest()
    {
        var duo = MapWorld.BossWave("Lormevan", "TweenBoss").GetComponent<Tween_Boss_Manager>();
        var m = Infinity_mode_game_manager.instance;
        var player = TopDown_custom_myCharacter.instance;
        var health = player.GetComponent<Health>();
        GameObject melee = duo.melee, ranger = duo.ranger;
        var grap = melee.GetComponent<Pattern_DariusGrap>();
        var scatter = ranger.GetComponent<Pattern_Projectile_Scatter>();
        var rain = ranger.GetComponent<Pattern_ArrowRain>();
        var rainPool = rain.arrow_rain_weapon.GetComponent<MMSimpleObjectPooler>();
        // A null parent shows the melee was taken out from under the manager.
        Assert.Null(melee.transform.parent);                                         // both leave the manager for the field
        // Before the berserk turn her pattern interval is 2. Afterwards it is 1.
        Assert.Equal(2f, duo.ranger_blackboard.GetVariableValue<float>("Pattern_interval_time"));

        // The ranger's tree warns a ring round the melee and rains on it: a field on each warning, that ticks on the player in it.
        var warnings = GameObject.Find("Global_pools").transform.Find("Warning_outline_pool").GetComponent<MMSimpleObjectPooler>();
        UnityHost.RunUntil(() => BossWorld.Active(rainPool) == 4, 2f);
        var ring = rainPool.PooledGameObjects.Where(g => g.activeSelf).Select(g => g.transform.position).ToList();
        // Unity's == on Vector3 allows a tiny tolerance, so each rain field must sit on a warning
        // outline.
        Assert.All(ring, p => Assert.Contains(warnings.PooledGameObjects, w => w.activeSelf && w.transform.position == p));
        player.transform.position = ring[0];
        var hp = health.CurrentHealth;
        UnityHost.Run(0.5f);
        // Only a drop is required: 0.5 s may hold one tick or more.
        Assert.True(health.CurrentHealth < hp, "the rain field ticks on the player");

        // The melee's tree chases the player, casts its grab (its indicator on) and grabs her: frozen, chained and pulled next to it;
        // both trees asked the manager for the same joint pattern.
        UnityHost.RunUntil(() => grap.grap_indicator.IsAiming, 3f);
        // Being frozen is the sign the grab landed.
        UnityHost.RunUntil(() => player.ConditionState.CurrentState == CharacterStates.CharacterConditions.Frozen, 2f);
        Assert.True(grap.chain.chainLine.enabled && !grap.grap_indicator.IsAiming);
        UnityHost.Run(0.55f);
        Assert.True(Vector3.Distance(player.transform.position, melee.transform.position) < 1.7f);   // (1.5 off; the ranger, dashed about, may stand in the way)
        // Both trees asked for the same joint pattern, so their Pattern_index values must match.
        Assert.Equal(duo.melee_blackboard.GetVariableValue<Tween_Boss_Manager.JointPattern>("Pattern_index"), duo.ranger_blackboard.GetVariableValue<Tween_Boss_Manager.JointPattern>("Pattern_index"));

        // Then its whirlwind: it spins at the player (stepped aside), its hammer hitting her for 10, and on to the field's edge.
        var hammer = melee.GetComponent<Pattern_HammeringWhirlwind>().wall_detector.transform.Find("Hammer").gameObject;
        // She is moved only once no longer frozen, so the grab can't hold her in place.
        UnityHost.RunUntil(() => player.ConditionState.CurrentState != CharacterStates.CharacterConditions.Frozen, 1f);
        player.transform.position = melee.transform.position + new Vector3(4, 0);
        health.SetHealth(100);                                                      // (the rain fell by the melee, where she was pulled)
        UnityHost.RunUntil(() => hammer.activeInHierarchy, 2f);
        hp = health.CurrentHealth;
        UnityHost.RunUntil(() => health.CurrentHealth < hp, 1f);
        Assert.Equal(hp - 10, health.CurrentHealth);
        UnityHost.RunUntil(() => !hammer.activeInHierarchy, 4f);
        // The field's edge: past 29 on either axis.
        Assert.True(Mathf.Abs(melee.transform.position.x) > 29f || Mathf.Abs(melee.transform.position.y) > 29f);

        // Its pattern over, the manager has the ranger set a new ring: the rain falls elsewhere. Her scatter sends out three orbs of two shots.
        UnityHost.RunUntil(() => rainPool.PooledGameObjects.Any(g => g.activeSelf && !ring.Contains(g.transform.position)), 8f);
        // List.Contains compares Vector3 exactly, so any shift of position counts as a new ring.
        Assert.Contains(rainPool.PooledGameObjects, g => g.activeSelf && !ring.Contains(g.transform.position));
        UnityHost.RunUntil(() => BossWorld.Active(scatter.scatter_object_pooler) > 0, 4f);
        // All three orbs must be out on the first step any is.
        Assert.Equal(3, BossWorld.Active(scatter.scatter_object_pooler));
        Assert.All(scatter.scatter_object_pooler.PooledGameObjects.Where(g => g.activeSelf), o => Assert.Equal(2, Shots(o)));

        // The melee falls (its death feedback tells the manager): the ranger turns angry (shield, healing to 80%), the duo is berserk;
        // the ranger's tree plays the berserk turn, then its scatter sends five orbs of four shots.
        var rangerHealth = ranger.GetComponent<Health>();
        health.MaximumHealth = 1000; health.SetHealth(1000);                       // (her berserk rain ticks harder)
        // Starting from 300, health above 800 after the shield shows the anger heal.
        rangerHealth.SetHealth(300);
        BossWorld.Kill(melee);
        // A single step must be enough for the death feedback to reach the manager.
        UnityHost.Step();
        Assert.True(duo.Is_berserk && duo.melee_dead && !duo.ranger_dead);
        Assert.True(duo.ranger_angry.angry_obj.activeSelf && rangerHealth.ImmuneToDamage);
        // The anger shield must be gone within 1.2 s.
        UnityHost.Run(1.2f);
        Assert.False(rangerHealth.ImmuneToDamage);
        Assert.True(rangerHealth.CurrentHealth > 800);
        UnityHost.RunUntil(() => BossWorld.Active(scatter.scatter_object_pooler) == 5, 12f);
        Assert.Equal(1f, duo.ranger_blackboard.GetVariableValue<float>("Pattern_interval_time"));
        Assert.All(scatter.scatter_object_pooler.PooledGameObjects.Where(g => g.activeSelf), o => Assert.Equal(4, Shots(o)));

        // Her berserk rain: a field placed once her bow is berserk outlasts the normal fields' life but is gone after the pattern's field life time.
        health.MaximumHealth = 1000; health.SetHealth(1000);   // (a sturdy player: the rain falls where she stands)
        UnityHost.RunUntil(() => rain.arrow_rain_weapon.is_berserk_mode, 10f);
        // Fields already up are dropped from the list once they go inactive. A pooled field reused
        // later then counts as new.
        var up = rainPool.PooledGameObjects.Where(g => g.activeSelf).ToList();
        GameObject field = null;
        UnityHost.RunUntil(() => { up.RemoveAll(g => !g.activeSelf); return (field = rainPool.PooledGameObjects.FirstOrDefault(g => g.activeSelf && !up.Contains(g))) != null; }, 10f);
        // Worked: still up at rain_life_time + 0.1, gone by field_life_time + 0.1. This needs
        // field_life_time above rain_life_time.
        UnityHost.Run(rain.rain_life_time + 0.1f);
        Assert.True(field.activeSelf);
        UnityHost.Run(rain.field_life_time - rain.rain_life_time);
        Assert.False(field.activeSelf);

        // The ranger falls too: the duo is dead and the relic chest drops.
        BossWorld.Kill(ranger);
        UnityHost.Step(3);
        // The duo's own character state must read Dead once both halves fall.
        Assert.Equal(CharacterStates.CharacterConditions.Dead, duo.character_state.ConditionState.CurrentState);
        Assert.Contains(m.transform.Find("Relic_pool").GetComponent<MMSimpleObjectPooler>().PooledGameObjects, g => g.activeSelf);
        Assert.True(UnityHost.Exceptions.Count == 0, BossWorld.Errors());
    }

    [Fact]
    public void Tween_melee_left_alone_turns_berserk_and_its_tree_grabs_the_player_and_strikes_her()
    {
        var duo = MapWorld.BossWave("Lormevan", "TweenBoss").GetComponent<Tween_Boss_Manager>();
        var player = TopDown_custom_myCharacter.instance;
        var health = player.GetComponent<Health>();
        var grap = duo.melee.GetComponent<Pattern_DariusGrap>();

        // The ranger falls: the melee's tree plays the berserk turn, then grabs the player near it and strikes her for 15.
        BossWorld.Kill(duo.ranger);
        // Her berserk flag is set once the berserk turn has played.
        UnityHost.RunUntil(() => grap.is_berserk, 10f);
        player.transform.position = duo.melee.transform.position + new Vector3(-3, 0);
        UnityHost.RunUntil(() => player.ConditionState.CurrentState == CharacterStates.CharacterConditions.Frozen, 3f);
        Assert.True(grap.chain.chainLine.enabled);
        // The strike comes only after its own indicator aims.
        UnityHost.RunUntil(() => grap.grap_and_attack_indicator.IsAiming, 1f);
        var hp = health.CurrentHealth;
        UnityHost.RunUntil(() => health.CurrentHealth < hp, 1.5f);
        Assert.Equal(hp - 15, health.CurrentHealth);
        Assert.True(UnityHost.Exceptions.Count == 0, BossWorld.Errors());
    }

    [Fact]
    public void Tween_ranger_tree_dashes_off_fires_her_volley_and_her_fan_that_bursts_into_stars_on_the_melee_and_berserk_spins_her_star_tornado()
    {
        var duo = MapWorld.BossWave("Lormevan", "TweenBoss").GetComponent<Tween_Boss_Manager>();
        var player = TopDown_custom_myCharacter.instance;
        var health = player.GetComponent<Health>();
        GameObject ranger = duo.ranger, melee = duo.melee;
        var bow = ranger.GetComponent<Pattern_MoveAndShooting>().projectile_weapon;
        // The star pooler is cast, since BossWorld.Active takes a simple pooler.
        var arrows = bow.GetComponent<MMSimpleObjectPooler>(); var stars = (MMSimpleObjectPooler)bow.star_pooler;
        var state = ranger.GetComponent<Character>().MovementState;
        health.MaximumHealth = 1000; health.SetHealth(1000);   // (a sturdy player: she stands through both phases)
        // The last active object in pool order, not always the newest shot.
        Transform Shot(MMSimpleObjectPooler pool) { return pool.PooledGameObjects.Last(g => g.activeSelf).transform; }
        // 1.5 along the shot's direction puts the player in its path.
        Vector3 Ahead(Transform shot) { return shot.position + shot.GetComponent<Projectile>().Direction * 1.5f; }
        void Hits(Transform shot, int damage)   // the player stood in a shot's way takes its damage
        {
            player.transform.position = Ahead(shot);
            var hp = health.CurrentHealth;
            UnityHost.RunUntil(() => health.CurrentHealth < hp, 0.5f);
            Assert.Equal(hp - damage, health.CurrentHealth);
        }

        // After her rain and scatter she dashes off to a point of the round field at least 4 from where she stood, turns back to the
        // player and fires her volley at her: its arrow hits her for 12.
        UnityHost.RunUntil(() => state.CurrentState == CharacterStates.MovementStates.Dashing, 8f);
        var from = ranger.transform.position;
        UnityHost.RunUntil(() => state.CurrentState != CharacterStates.MovementStates.Dashing, 1f);
        // The round field is taken as radius 14 about the origin.
        Assert.True(Vector3.Distance(from, ranger.transform.position) >= 4f && ranger.transform.position.magnitude <= 14f);
        UnityHost.RunUntil(() => BossWorld.Active(arrows) == 1, 1f);
        Hits(Shot(arrows), 12);

        // She draws and fires her fan of five arrows (hers) through the melee: on him an arrow bursts into six stars, and a star hits the player for 7.
        System.Collections.Generic.List<GameObject> fan = null;
        // A set owner is what tells the fan's arrows from the volley's.
        UnityHost.RunUntil(() => (fan = arrows.PooledGameObjects.Where(g => g.activeSelf && g.GetComponent<Dispersed_Projectile>().owner != null).ToList()).Count == 5, 3f);
        // Every fan arrow must fly within 25 degrees of the line to the melee.
        Assert.All(fan, a => Assert.True(Vector3.Angle(a.GetComponent<Projectile>().Direction, melee.transform.position - ranger.transform.position) < 25f));
        melee.GetComponent<Pattern_HammeringWhirlwind>().wall_detector.GetComponentInChildren<DamageOnTouch>(true).enabled = false;   // (only the stars hit her here)
        // The melee is set 1.5 ahead of the first fan arrow, so it bursts on him.
        melee.transform.position = Ahead(fan[0].transform);
        UnityHost.RunUntil(() => BossWorld.Active(stars) == 6, 0.5f);
        Hits(Shot(stars), 7);

        // The melee falls: once her berserk turn is played her fan is the raccoon tornado, arms of stars spinning out of her, that hit the player.
        BossWorld.Kill(melee);
        // 25 s covers the berserk turn and the tornado building to at least 20 stars.
        UnityHost.RunUntil(() => ranger.GetComponent<Pattern_ShootSpecialProjectile>().is_berserk && BossWorld.Active(stars) >= 20, 25f);
        Hits(Shot(stars), 7);
        Assert.True(UnityHost.Exceptions.Count == 0, BossWorld.Errors());
    }
}
