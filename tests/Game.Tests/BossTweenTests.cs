using Dorsatra.Roguelike;
using System.Linq;
using Dorsatra.Roguelike.TopDown_Custom;
using MoreMountains.Tools;
using MoreMountains.TopDownEngine;
using NodeCanvas.Framework;
using UnityEngine;
using WalldoffStudios.Indicators;
using Xunit;

public class BossTweenTests
{
    static Angry_Mode_On Angry(GameObject boss)
    {
        var a = boss.AddComponent<Angry_Mode_On>();
        a.model_renderer = boss.transform.Find("Model").GetComponent<SpriteRenderer>();
        a.angry_obj = FlowWorld.Child(boss, "Angry"); a.angry_obj.SetActive(false);
        a.indicators = new IndicatorController[0];
        a.translate_time = 1f;
        return a;
    }

    [Fact]
    public void Tween_duo_melee_grabs_ranger_rains_arrows_and_the_survivor_goes_berserk_when_one_falls()
    {
        var run = BossWorld.Run();
        var player = run.player;
        var pools = GameObject.Find("Global_pools");
        FlowWorld.Pool(pools, "Warning_outline_pool", UnityHost.Prefab("Warning_outline", g => g.AddComponent<MMPoolableObject>()), 5);
        FlowWorld.Pool(pools, "Delay_attack_warning_pool", UnityHost.Prefab("Delay_warning", g => g.AddComponent<MMPoolableObject>()), 5);
        var nav = Object.FindObjectOfType<PolyNav.PolyNav2D>();
        nav.boundsCenter = Vector2.zero; nav.boundsSize = new Vector2(60, 60);

        Pattern_DariusGrap grap = null; Pattern_ArrowRain rain = null;
        var melee = BossWorld.Boss("Tween_melee", 1000, new Vector3(-5, 0), go =>
        {
            grap = go.AddComponent<Pattern_DariusGrap>();
            var chain = FlowWorld.Child(go, "Chain");
            grap.chain = chain.AddComponent<Chaining_To_Target>();
            grap.chain.chainLine = chain.AddComponent<LineRenderer>(); grap.chain.chaining_pos = chain.transform;
            grap.grap_indicator = FlowWorld.Ui<IndicatorController>(go, "Grap_indicator");
            grap.grap_and_attack_indicator = FlowWorld.Ui<IndicatorController>(go, "Grap_attack_indicator");
            grap.animator = go.transform.Find("Model").GetComponent<Animator>();
            grap.grap_distance = 6f; grap.attraction_correction_range = 1.5f; grap.graping_time = 0.5f;
            grap.graping_curve = AnimationCurve.Linear(0, 0, 1, 1);
            go.AddComponent<Face_to_target_2D>();
            var whirl = go.AddComponent<Pattern_HammeringWhirlwind>();
            whirl.rock_weapon = FlowWorld.Ui<Rock_Fall_Weapon>(go, "Rock_weapon");
            whirl.wall_detector = FlowWorld.Ui<Wall_Detector>(go, "Wall_detector");
            Angry(go);
        });
        var ranger = BossWorld.Boss("Tween_ranger", 1000, new Vector3(5, 0), go =>
        {
            rain = go.AddComponent<Pattern_ArrowRain>();
            var bow = FlowWorld.Child(go, "Arrow_rain_weapon");
            var rainPool = bow.AddComponent<MMSimpleObjectPooler>();
            rainPool.GameObjectToPool = UnityHost.Prefab("Arrow_rain_area", g =>
            {
                g.AddComponent<MMPoolableObject>().LifeTime = 0f;
                g.AddComponent<CircleCollider2D>().isTrigger = true; g.GetComponent<CircleCollider2D>().radius = 1.5f;
                g.AddComponent<Collider_TickDamage_Script>();
            });
            rainPool.PoolSize = 6;
            rain.arrow_rain_weapon = bow.AddComponent<Arrow_Rain_Weapon>();
            rain.partner_buff_object = FlowWorld.Child(go, "Partner_buff");
            rain.partner_buff_object.AddComponent<Collider_TickDamage_Script>();
            rain.warning_outline = go.AddComponent<Warning_Outline_Use>();
            rain.normal_out_line_info = new WarningOutLine(); rain.berserker_out_line_info = new WarningOutLine();
            rain.animator = go.transform.Find("Model").GetComponent<Animator>();
            rain.rain_area_count = 4; rain.correction_value = 3f; rain.detect_wall_radius = 0.5f;
            rain.range_damage = 4; rain.damage_interval_time = 0.2f; rain.rain_life_time = 3f;
            rain.arrow_rain_count = 3; rain.arrow_shoot_interval_time = 0.3f; rain.warning_delay = 0.25f;
            rain.berserk_tick_damage = 9; rain.field_life_time = 2f;
            Angry(go);
        });
        Tween_Boss_Manager duo = null;
        UnityHost.Batch(() =>
        {
            var go = new GameObject("TweenBoss");
            duo = go.AddComponent<Tween_Boss_Manager>();
            duo.character_state = go.AddComponent<Character>();
            duo.melee = melee; duo.ranger = ranger;
            melee.transform.SetParent(go.transform); ranger.transform.SetParent(go.transform);
            duo.melee_blackboard = melee.GetComponent<Blackboard>(); duo.ranger_blackboard = ranger.GetComponent<Blackboard>();
            duo.melee_angry = melee.GetComponent<Angry_Mode_On>(); duo.ranger_angry = ranger.GetComponent<Angry_Mode_On>();
            duo.default_interval_time = 2f; duo.berserk_mode_interval_time = 1f; duo.pattern_grap_range = 7f;
        });
        // Each body's death calls its side of the manager, as the prefabs wire it.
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
