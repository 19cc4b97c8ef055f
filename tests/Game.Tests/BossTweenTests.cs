using Dorsatra.Roguelike;
using System.Linq;
using Dorsatra.Roguelike.TopDown_Custom;
using MoreMountains.Tools;
using MoreMountains.TopDownEngine;
using NodeCanvas.Framework;
using UnityEngine;
using WalldoffStudios.Indicators;
using Xunit;

// Job 45 on Lormevan: the TweenBoss duo as the map's boss wave spawns it from the example's scene.
public class BossTweenTests
{
    [Fact]
    public void Tween_duo_melee_grabs_ranger_rains_arrows_and_the_survivor_goes_berserk_when_one_falls()
    {
        var duo = MapWorld.BossWave("Lormevan", "TweenBoss").GetComponent<Tween_Boss_Manager>();
        var player = TopDown_custom_myCharacter.instance;
        var pools = GameObject.Find("Global_pools");
        var nav = Object.FindObjectOfType<PolyNav.PolyNav2D>();
        nav.boundsCenter = Vector2.zero; nav.boundsSize = new Vector2(60, 60);
        GameObject melee = duo.melee, ranger = duo.ranger;
        var grap = melee.GetComponent<Pattern_DariusGrap>();
        var rain = ranger.GetComponent<Pattern_ArrowRain>();
        // Each body's death calls its side of the manager (the prefabs' death feedbacks); their trees target the player.
        melee.GetComponent<Health>().OnDeath += duo.Melee_On_Dead;
        ranger.GetComponent<Health>().OnDeath += duo.Ranger_On_Dead;
        melee.GetComponent<AIBrain>().Target = player.transform;
        ranger.GetComponent<AIBrain>().Target = player.transform;
        UnityHost.Step(2);
        // Their trees move them between patterns; here they hold still.
        melee.GetComponent<PolyNavAgent_with_TopDownEngine>().isCanMove = false;
        ranger.GetComponent<PolyNavAgent_with_TopDownEngine>().isCanMove = false;
        Assert.True(UnityHost.Exceptions.Count == 0, BossWorld.Errors());
        Assert.Null(melee.transform.parent);                                         // both leave the manager for the field
        Assert.Equal(2f, duo.ranger_blackboard.GetVariableValue<float>("Pattern_interval_time"));

        // Pattern choice: the first pick only notes the target; with the player in grab range both get GrapAndShoot.
        player.transform.position = new Vector3(-2, 0);
        duo.Setting_Pattern_Index();
        duo.Setting_Pattern_Index();
        Assert.Equal(Tween_Boss_Manager.JointPattern.GrapAndShoot, duo.melee_blackboard.GetVariableValue<Tween_Boss_Manager.JointPattern>("Pattern_index"));
        Assert.Equal(Tween_Boss_Manager.JointPattern.GrapAndShoot, duo.ranger_blackboard.GetVariableValue<Tween_Boss_Manager.JointPattern>("Pattern_index"));

        // Melee grab: the player is frozen, chained and pulled next to the melee.
        grap.Call_Grap();
        UnityHost.Step();
        Assert.Equal(CharacterStates.CharacterConditions.Frozen, player.ConditionState.CurrentState);
        Assert.True(grap.chain.chainLine.enabled);
        UnityHost.Run(0.55f);
        Assert.True(Mathf.Abs(Vector3.Distance(player.transform.position, melee.transform.position) - 1.5f) < 0.1f, player.transform.position + " " + melee.transform.position);
        Assert.NotEqual(CharacterStates.CharacterConditions.Frozen, player.ConditionState.CurrentState);

        // Ranger arrow rain around her partner: warnings, then rain fields that tick on the player standing in one.
        rain.Call_Drawing();
        var warnings = pools.transform.Find("Warning_outline_pool").GetComponent<MMSimpleObjectPooler>();
        Assert.Equal(4, BossWorld.Active(warnings));
        rain.Call_Shooting_In_Grap_Range();
        var areas = rain.arrow_rain_weapon.GetComponent<MMSimpleObjectPooler>().PooledGameObjects.Where(g => g.activeSelf).ToList();
        Assert.Equal(4, areas.Count);
        Assert.All(areas, a => Assert.InRange(Vector3.Distance(a.transform.position, melee.transform.position), 2.9f, 3.1f));
        var hp = player.GetComponent<Health>().CurrentHealth;
        player.transform.position = areas[0].transform.position;
        UnityHost.Run(0.5f);
        Assert.True(player.GetComponent<Health>().CurrentHealth < hp, "the rain field ticks on the player");
        UnityHost.Run(3f);
        Assert.All(areas, a => Assert.False(a.activeSelf));                           // the fields end after their life time

        // The melee falls: the ranger turns angry (shield, healing to 80%) and the duo is berserk; the duo lives on.
        var rangerHealth = ranger.GetComponent<Health>();
        rangerHealth.SetHealth(300);
        BossWorld.Kill(melee);
        UnityHost.Step();
        Assert.True(duo.Is_berserk && duo.melee_dead && !duo.ranger_dead);
        Assert.Equal(Tween_Boss_Manager.JointPattern.Berserk, duo.ranger_blackboard.GetVariableValue<Tween_Boss_Manager.JointPattern>("Pattern_index"));
        Assert.True(duo.ranger_angry.angry_obj.activeSelf);
        Assert.True(rangerHealth.ImmuneToDamage);
        UnityHost.Run(1.2f);
        Assert.False(rangerHealth.ImmuneToDamage);
        Assert.True(rangerHealth.CurrentHealth > 800);
        Assert.NotEqual(CharacterStates.CharacterConditions.Dead, duo.character_state.ConditionState.CurrentState);
        duo.Setting_Pattern_Index();
        Assert.Equal(Tween_Boss_Manager.JointPattern.Berserk, duo.melee_blackboard.GetVariableValue<Tween_Boss_Manager.JointPattern>("Pattern_index"));

        // Berserk turn: faster intervals; the berserk arrow rain lands on the player's spots, one after another.
        Assert.False(duo.Is_played_turn_angry);
        Assert.True(duo.Is_played_turn_angry);
        Assert.Equal(1f, duo.ranger_blackboard.GetVariableValue<float>("Pattern_interval_time"));
        Assert.True(rain.is_berserk);
        var spot = player.transform.position = new Vector3(0, 3);
        rain.Call_Shooting();
        UnityHost.Run(1.6f);
        var berserkAreas = rain.arrow_rain_weapon.GetComponent<MMSimpleObjectPooler>().PooledGameObjects.Where(g => g.activeSelf).ToList();
        Assert.Equal(3, berserkAreas.Count);
        Assert.All(berserkAreas, a => Assert.True(Vector3.Distance(spot, a.transform.position) < 1f));   // where the player stood (its ticks nudge her)

        // The ranger falls too: the duo is dead.
        BossWorld.Kill(ranger);
        UnityHost.Step();
        Assert.Equal(CharacterStates.CharacterConditions.Dead, duo.character_state.ConditionState.CurrentState);
        Assert.True(UnityHost.Exceptions.Count == 0, BossWorld.Errors());
    }
}
