using Dorsatra.Roguelike;
using System.Linq;
using Dorsatra.Roguelike.TopDown_Custom;
using MoreMountains.Tools;
using MoreMountains.TopDownEngine;
using NodeCanvas.Framework;
using UnityEngine;
using Xunit;

// Job 45 on Lormevan: the TweenBoss duo as the map's boss wave spawns it from the example's scene, each half played by its tree.
public class BossTweenTests
{
    static int Shots(GameObject orb) { return (int)typeof(Projectile_Scatter).GetField("projectile_count", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(orb.GetComponent<Projectile_Scatter>()); }

    [Fact]
    public void Tween_duo_trees_grab_rain_arrows_and_scatter_the_survivor_turns_berserk_when_one_falls_and_both_down_drop_the_relic_chest()
    {
        var duo = MapWorld.BossWave("Lormevan", "TweenBoss").GetComponent<Tween_Boss_Manager>();
        var m = Infinity_mode_game_manager.instance;
        var player = TopDown_custom_myCharacter.instance;
        var health = player.GetComponent<Health>();
        var nav = Object.FindObjectOfType<PolyNav.PolyNav2D>();
        nav.boundsCenter = Vector2.zero; nav.boundsSize = new Vector2(60, 60);
        GameObject melee = duo.melee, ranger = duo.ranger;
        var grap = melee.GetComponent<Pattern_DariusGrap>();
        var scatter = ranger.GetComponent<Pattern_Projectile_Scatter>();
        var rainPool = ranger.GetComponent<Pattern_ArrowRain>().arrow_rain_weapon.GetComponent<MMSimpleObjectPooler>();
        Assert.Null(melee.transform.parent);                                         // both leave the manager for the field
        Assert.Equal(2f, duo.ranger_blackboard.GetVariableValue<float>("Pattern_interval_time"));

        // The melee's tree chases the player and grabs her: frozen, chained and pulled next to it; both trees asked the manager
        // for the same joint pattern.
        player.transform.position = melee.transform.position + new Vector3(-3, 0);
        UnityHost.RunUntil(() => player.ConditionState.CurrentState == CharacterStates.CharacterConditions.Frozen, 4f);
        Assert.True(grap.chain.chainLine.enabled);
        UnityHost.Run(0.55f);
        Assert.True(Mathf.Abs(Vector3.Distance(player.transform.position, melee.transform.position) - 1.5f) < 0.1f);
        Assert.Equal(duo.melee_blackboard.GetVariableValue<Tween_Boss_Manager.JointPattern>("Pattern_index"), duo.ranger_blackboard.GetVariableValue<Tween_Boss_Manager.JointPattern>("Pattern_index"));

        // The ranger's tree rains arrows (a field that ticks on the player standing in it) and sends out three scatter orbs of two shots.
        UnityHost.RunUntil(() => BossWorld.Active(rainPool) > 0, 4f);
        player.transform.position = rainPool.PooledGameObjects.First(g => g.activeSelf).transform.position;
        var hp = health.CurrentHealth;
        UnityHost.Run(0.5f);
        Assert.True(health.CurrentHealth < hp, "the rain field ticks on the player");
        UnityHost.RunUntil(() => BossWorld.Active(scatter.scatter_object_pooler) > 0, 4f);
        Assert.Equal(3, BossWorld.Active(scatter.scatter_object_pooler));
        Assert.All(scatter.scatter_object_pooler.PooledGameObjects.Where(g => g.activeSelf), o => Assert.Equal(2, Shots(o)));

        // The melee falls (its death feedback tells the manager): the ranger turns angry (shield, healing to 80%), the duo is berserk;
        // the ranger's tree plays the berserk turn, then its scatter sends five orbs of four shots.
        var rangerHealth = ranger.GetComponent<Health>();
        rangerHealth.SetHealth(300);
        BossWorld.Kill(melee);
        UnityHost.Step();
        Assert.True(duo.Is_berserk && duo.melee_dead && !duo.ranger_dead);
        Assert.True(duo.ranger_angry.angry_obj.activeSelf && rangerHealth.ImmuneToDamage);
        UnityHost.Run(1.2f);
        Assert.False(rangerHealth.ImmuneToDamage);
        Assert.True(rangerHealth.CurrentHealth > 800);
        UnityHost.RunUntil(() => BossWorld.Active(scatter.scatter_object_pooler) == 5, 12f);
        Assert.Equal(1f, duo.ranger_blackboard.GetVariableValue<float>("Pattern_interval_time"));
        Assert.All(scatter.scatter_object_pooler.PooledGameObjects.Where(g => g.activeSelf), o => Assert.Equal(4, Shots(o)));

        // The ranger falls too: the duo is dead and the relic chest drops.
        BossWorld.Kill(ranger);
        UnityHost.Step(3);
        Assert.Equal(CharacterStates.CharacterConditions.Dead, duo.character_state.ConditionState.CurrentState);
        Assert.Contains(m.transform.Find("Relic_pool").GetComponent<MMSimpleObjectPooler>().PooledGameObjects, g => g.activeSelf);
        Assert.True(UnityHost.Exceptions.Count == 0, BossWorld.Errors());
    }
}
