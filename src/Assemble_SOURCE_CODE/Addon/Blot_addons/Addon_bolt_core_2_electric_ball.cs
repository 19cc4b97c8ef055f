/*
 * While active, drops rings of electric balls around the player on a repeating timer, drawing a
 * pooled lightning bolt from the player to each new ball; Update keeps those bolts anchored to the
 * player as it moves. Awake records the inspector values as bases, and Setting_addon_values
 * rescales them from those bases with the range, cooldown and call-amount stats, rebuilding the
 * wait used between rings. When SoulCodeManager's is_sas_elecBall_on is set at activation, a
 * second routine also drops triangles of balls joined by line renderers. Level-ups apply global
 * stat changes and then re-run Setting_addon_values so the derived values follow.
 */
using System.Collections;
using System.Collections.Generic;
using Dorsatra.Roguelike.TopDown_Custom;
using Kryz.CharacterStats;
using UnityEngine;

public class Addon_bolt_core_2_electric_ball : Addon_base
{
    public float drop_ball_tick = 3;
    public float drop_ball_interval = .05f;
    public int ball_max_drop_num;//inspector no need
    public int initial_ball_max_drop_num;//inspector no need

    private float initial_drop_ball_tick;//inspector no need
    private WaitForSeconds drop_ball_tick_wfs;//inspector no need
    private WaitForSeconds drop_ball_interval_wfs;//inspector no need

    /// <summary>
    /// Bolts drawn to dropped balls; Update moves their start points to the player each frame until
    /// the pool deactivates them.
    /// </summary>
    List<LightningBolt2D> bolts = new List<LightningBolt2D>(60);
    public int elecball_bounce_max_num = 1;
    public float drop_ball_range = 8;
    private float initial_drop_ball_range;
    public float rod_radius = 3;
    public float attack_radius = 5;
    private float initial_rod_radius;
    private float initial_attack_radius;
    public float attack_tick = 1;
    public float find_target_tick = 0.3f;
    private float initial_attack_tick;
    private float initial_find_target_tick;

    public int level_3_dashcountBonusValue = 1;
    public int electric_ball_damage = 30;
    public float level_2_summon_damage_bonus_percentage = 15;
    public int level_2_atkSpeedPenaltyPercnetage = -10;
    public float level_3_range_bonus_percentage = 10;
    StatModifier level_2_coolDown_bonus_modifier;
    public int level_3_normalDamagePenaltyPercentage = 10;
    StatModifier level_3_range_bonus_modifier;

    public float level_3_call_damage_bonus_percentage = 10;
    StatModifier level_3_call_damage_bonus_modifier;

    public int level_4_added_damage = 50;
    void Awake()
    {
        // Bases are captured once so Setting_addon_values always multiplies from the inspector
        // values instead of compounding on earlier results. The interval wait is built only here,
        // so later changes to drop_ball_interval do not affect it.
        initial_ball_max_drop_num = ball_max_drop_num;
        initial_drop_ball_tick = drop_ball_tick;
        drop_ball_tick_wfs = new WaitForSeconds(drop_ball_tick);
        drop_ball_interval_wfs = new WaitForSeconds(drop_ball_interval);
        initial_rod_radius = rod_radius;
        initial_attack_radius = attack_radius;
        initial_attack_tick = attack_tick;
        initial_find_target_tick = find_target_tick;
        initial_drop_ball_range = drop_ball_range;
    }
    public override void Activate(TopDown_custom_myCharacter player)
    {
        base.Activate(player);
        StartCoroutine(Drop_electric_ball_routine()); //Drop electric Ball systems.
        // Turns on the shared explosion weapon object held by Addon_manager.
        Addon_manager.instance.electricBallExplosionWeapon.gameObject.SetActive(true);

        // The flag is checked once, here at activation.
        if (SoulCodeManager.Instance.is_sas_elecBall_on)
        {
            StartCoroutine(Drop_scElectric_ball_routine());
        }
    }

    public override void Deactive(TopDown_custom_myCharacter player)
    {
        // Clears the manager's reference set by Activate_level_1_button before the base teardown.
        Addon_manager.instance.addon_bolt_core_2_electric_ball = null;
        base.Deactive(player);
    }
    public override void Setting_addon_values()
    {
        base.Setting_addon_values();
        // Example: initial_rod_radius 3 with atk_range_bonus 1.2 gives 3.6.
        rod_radius = initial_rod_radius * TopDown_custom_myCharacter.character_status_base.atk_range_bonus.Value;
        attack_radius = initial_attack_radius * TopDown_custom_myCharacter.character_status_base.atk_range_bonus.Value;
        attack_tick = CombatFomulas.Get_Cooldown_time(initial_attack_tick);
        find_target_tick = CombatFomulas.Get_Cooldown_time(initial_find_target_tick);
        // The call bonus is truncated before adding, so 1.9 adds 1.
        ball_max_drop_num = initial_ball_max_drop_num + (int)TopDown_custom_myCharacter.character_status_base.call_amounts_bonus.Value;

        drop_ball_tick = CombatFomulas.Get_Cooldown_time(initial_drop_ball_tick);
        // A WaitForSeconds keeps the duration it was built with, so a new one is needed for the
        // rescaled tick; the drop routine picks it up on its next ring.
        drop_ball_tick_wfs = new WaitForSeconds(drop_ball_tick);
        drop_ball_range = initial_drop_ball_range * TopDown_custom_myCharacter.character_status_base.atk_range_bonus.Value;
    }
    void Update()
    {
        if (addon_activated)
        {
            if (bolts.Count > 0)
            {
                for (int i = 0; i < bolts.Count; i++)
                {
                    // Active bolts follow the player's position; once the pool has deactivated a
                    // bolt, it is dropped from the list so it is no longer moved.
                    if (bolts[i].gameObject.activeInHierarchy == true)
                    {
                        bolts[i].startPoint = TopDown_custom_myCharacter.instance.transform.position;
                    }
                    else
                    {
                        bolts.Remove(bolts[i]);
                    }
                }
            }
        }
    }
    public IEnumerator Drop_electric_ball_routine()
    {
        // Stops for good when the component is disabled, the player's health reaches 0, or the
        // game is over or cleared; only a new StartCoroutine, as in Activate, runs it again.
        while (enabled && TopDown_custom_myCharacter.instance._health.CurrentHealth > 0 && (Infinity_mode_game_manager.instance.state != Combat_state.Game_over && Infinity_mode_game_manager.instance.state != Combat_state.Game_clear))
        {
            // A random starting angle rotates each ring so balls do not land in the same spots
            // every time.
            float spawnAngle = Random.Range(0, 360);

            // With ball_max_drop_num at 0 the loop body never runs, so the division below is never
            // reached.
            for (int i = 0; i < ball_max_drop_num; i++)
            {
                GameObject electricBallObject = Addon_manager.instance.normal_electric_ball_pooler.GetPooledGameObject();

                if (addon_level == 4)
                {
                    electricBallObject.GetComponent<Electric_ball>().isDoubleShot = true;
                }

                // Integer division: 4 balls step 90 degrees, while 7 balls step 51, so the last
                // gap back to the first ball is 54.
                int degree = 360 / ball_max_drop_num;
                electricBallObject.transform.position = CombatFomulas.Get_circle_position(spawnAngle + degree * i, drop_ball_range, TopDown_custom_myCharacter.instance.transform.position);
                electricBallObject.SetActive(true);
                GameObject bolt = Addon_manager.instance.bolt_lightning_pooler.GetPooledGameObject();
                LightningBolt2D boltScript = bolt.GetComponent<LightningBolt2D>();
                // The bolt starts at the player's model and ends at the new ball; Update then
                // keeps the start on the player's transform.
                boltScript.startPoint = TopDown_custom_myCharacter.instance._health.Model.transform.position;
                boltScript.endPoint = electricBallObject.transform.position;
                bolt.SetActive(true);
                bolts.Add(boltScript);
                GameObject hit = Addon_manager.instance.bolt_normal_hit_effect_pooler.GetPooledGameObject();
                hit.transform.position = electricBallObject.transform.position;
                hit.SetActive(true);
                // Balls in one ring appear drop_ball_interval apart, and the next ring waits
                // drop_ball_tick after the last one.
                yield return drop_ball_interval_wfs;
            }
            yield return drop_ball_tick_wfs;
        }
    }

    public IEnumerator Drop_scElectric_ball_routine()
    {
        // Unlike the normal routine, this one checks only the game state, not enabled or player
        // health.
        while (Infinity_mode_game_manager.instance.state != Combat_state.Game_over && Infinity_mode_game_manager.instance.state != Combat_state.Game_clear)
        {
            // Stored on SoulCodeManager and advanced 180 degrees per group, so consecutive
            // triangles point opposite ways. Example: a roll of 30 places the first group's balls
            // at 210, 330 and 450 (90) degrees.
            SoulCodeManager.Instance.scNormalElectricballSpawnAngle = UnityEngine.Random.Range(0, 360);

            for (int i = 0; i < SoulCodeManager.Instance.scElectricBallSpawnNum; i++)
            {
                SoulCodeManager.Instance.scNormalElectricballSpawnAngle += 180;
                List<GameObject> electricBalls = new List<GameObject>(3);

                // Three balls 120 degrees apart at scNormalElectricballDropRange form a triangle
                // around the player.
                for (int j = 0; j < 3; j++)
                {
                    GameObject electricBallObject = SoulCodeManager.Instance.scElectricBallPooler.GetPooledGameObject();

                    electricBalls.Add(electricBallObject);

                    int degree = 120;
                    electricBallObject.transform.position = CombatFomulas.Get_circle_position(SoulCodeManager.Instance.scNormalElectricballSpawnAngle + degree * j, SoulCodeManager.Instance.scNormalElectricballDropRange, TopDown_custom_myCharacter.instance.transform.position);
                    electricBallObject.SetActive(true);
                    GameObject hit = Addon_manager.instance.bolt_normal_hit_effect_pooler.GetPooledGameObject();
                    hit.transform.position = electricBallObject.transform.position;
                    hit.SetActive(true);
                }
                // Links ball 0 to 1, 1 to 2, and 2 back to 0, so the three lines close the
                // triangle.
                for (int j = 0; j < 3; j++)
                {
                    var _scbolt = SoulCodeManager.Instance.scBoltLinePooler.GetPooledGameObject();
                    var _scBoltLineRenderer = _scbolt.GetComponent<LineRenderer>();
                    _scbolt.SetActive(true);

                    if (j != 2)
                    {
                        _scBoltLineRenderer.SetPosition(0, electricBalls[j].transform.position);
                        _scBoltLineRenderer.SetPosition(1, electricBalls[j + 1].transform.position);
                    }
                    else
                    {
                        _scBoltLineRenderer.SetPosition(0, electricBalls[j].transform.position);
                        _scBoltLineRenderer.SetPosition(1, electricBalls[0].transform.position);
                    }                   
                }
            }
            // All groups drop at once; the wait comes only after the whole batch.
            yield return SoulCodeManager.Instance.scBallDropWfs;
        }
    }

    public override void Level_up_and_set_value(int level)
    {
        base.Level_up_and_set_value(level);
        if (addon_level == 2)
        {
            // Level 2 raises call damage and applies the attack speed change, whose field defaults
            // to -10.
            CombatFomulas.Call_attack_bonus_modifier(level_2_summon_damage_bonus_percentage);
            CombatFomulas.Add_atk_speed_bonus_up(level_2_atkSpeedPenaltyPercnetage);
        }
        else if (addon_level == 3)
        {
            CombatFomulas.Add_DashCount_bonus(level_3_dashcountBonusValue);
        }
        else
        {
            if (addon_level == 4)
            {
                
            }
        }
        // Re-derives values so stat changes from this level-up take effect immediately.
        Setting_addon_values();
    }
    public override void Activate_level_1_button()
    {
        base.Activate_level_1_button();
        // Registers this instance so Addon_bolt_core_2_legend_rod and other code can reach it
        // through Addon_manager.
        Addon_manager.instance.addon_bolt_core_2_electric_ball = this;
    }
    protected override void OnEnable()
    {
        base.OnEnable();
    }

    void OnDisable()
    {

    }

    /// <summary>
    /// Set to true by Addon_bolt_core_2_legend_rod when it activates.
    /// </summary>
    public bool get_legend = false;
}
