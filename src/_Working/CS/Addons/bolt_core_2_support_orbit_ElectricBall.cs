/*
 * Supports an orbit-ball addon: on every skill start, it spawns a ring of orbit electric balls
 * around the player, evenly spaced from a random start angle. Each ball gets a lightning bolt from
 * the player, and Update keeps the start of every active bolt on the player.
 * Activate_level_1_button registers this addon in Addon_manager, and Electric_ball.OnEnable then
 * copies its radius, tick and bounce values into orbit balls. Awake captures the initial_* bases,
 * and Setting_addon_values rescales them by character bonuses after every level-up. When the
 * soul-code skill flag is on at activation, each skill start also spawns triangles of soul-code
 * balls joined by lines.
 */
using Dorsatra.Roguelike.TopDown_Custom;
using Kryz.CharacterStats;
using MoreMountains.Tools;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Addon_bolt_core_2_support_orbit_ElectricBall : Addon_base
{
    /// <summary>
    /// Effective ball count, rebuilt by Setting_addon_values from initial_ball_max_spawn_num plus
    /// the character's call amount bonus.
    /// </summary>
    public int ball_max_spawn_num = 2;
    public int initial_ball_max_spawn_num = 2;
    public float spawn_ball_interval = 0.02f;
    private WaitForSeconds spawn_ball_interval_wfs;
    /// <summary>
    /// Bolts from the player to spawned balls; Update re-anchors them and drops the inactive ones.
    /// </summary>
    List<LightningBolt2D> bolts = new List<LightningBolt2D>(30);
    public int orbit_electricBall_damage = 10;
    public int level_2_dashcountBonusValue = 1;
    public float level_3_duration_percentage = 20f;
    public float level_3_cooldown_percentage = 2f;
    public int orbit_level_4_electball_add_num = 2;
    public int elecball_bounce_max_num = 1;
    public bool get_legend;
    public float spawn_ball_range = 4f;
    public float rod_radius = 3f;
    public float attack_radius = 5f;
    public float attack_tick = 0.33f;
    public float find_target_tick = 0.33f;
    public float orbit_speed = 50f;
    public float level_2_range_bonus_percentage = 10f;
    public int level_2_normalDamagePenaltyPercentage = 10;
    public float level_2_call_damage_bonus_percentage = 10f;
    StatModifier level_3_orbit_coolDown_statmodifier;
    /// <summary>
    /// Unscaled bases taken in Awake, so repeated Setting_addon_values calls do not compound the
    /// bonuses.
    /// </summary>
    float initial_spawn_ball_range;
    float initial_rod_radius;
    float initial_attack_radius;
    float initial_attack_tick;
    float initial_find_target_tick;
    float initial_orbit_speed;

    /// <summary>
    /// Level 2 adds attack range, level 3 adds cooldown, and level 4 raises the base ball count;
    /// each level then recomputes the scaled values so the change reaches the live fields.
    /// </summary>
    public override void Level_up_and_set_value(int level)
    {
        base.Level_up_and_set_value(level);

        if (addon_level == 2)
        {
            CombatFomulas.Add_atk_range_up(level_2_range_bonus_percentage);
        }
        else if (addon_level == 3)
        {
            CombatFomulas.Add_coolDown_up(level_3_cooldown_percentage);
        }

        else if (addon_level == 4)
        {
            // Example: a base of 2 plus 2 gives 4 balls before the call amount bonus is added.
            initial_ball_max_spawn_num += orbit_level_4_electball_add_num;
        }

        Setting_addon_values();
    }

    private void Awake()
    {
        // Overwrites the serialized initial_ball_max_spawn_num with ball_max_spawn_num, so the
        // base always starts from the inspector's ball count.
        initial_ball_max_spawn_num = ball_max_spawn_num;
        spawn_ball_interval_wfs = new WaitForSeconds(spawn_ball_interval);
        initial_rod_radius = rod_radius;
        initial_attack_radius = attack_radius;
        initial_attack_tick = attack_tick;
        initial_find_target_tick = find_target_tick;
        initial_spawn_ball_range = spawn_ball_range;
        initial_orbit_speed = orbit_speed;
    }

    public override void Setting_addon_values()
    {
        base.Setting_addon_values();

        // Example: a rod radius of 3 with a range bonus of 1.1 gives 3.3. The static character
        // status must already exist when this runs.
        rod_radius = initial_rod_radius * TopDown_custom_myCharacter.character_status_base.atk_range_bonus.Value;
        attack_radius = initial_attack_radius * TopDown_custom_myCharacter.character_status_base.atk_range_bonus.Value;
        attack_tick = CombatFomulas.Get_Cooldown_time(initial_attack_tick);
        find_target_tick = CombatFomulas.Get_Cooldown_time(initial_find_target_tick);
        // The cast truncates the bonus, so a bonus of 1.7 adds 1 ball.
        ball_max_spawn_num = initial_ball_max_spawn_num + (int)TopDown_custom_myCharacter.character_status_base.call_amounts_bonus.Value;
        spawn_ball_range = initial_spawn_ball_range * TopDown_custom_myCharacter.character_status_base.atk_range_bonus.Value;
        orbit_speed = initial_orbit_speed * TopDown_custom_myCharacter.character_status_base.projectile_speed_bonus.Value;  
    }
    public override void Activate(TopDown_custom_myCharacter player)
    {
        base.Activate(player);
        // The soul-code flag is checked only here, so turning it on later does not subscribe the
        // soul-code spawner until the next activation.
        TopDown_custom_myCharacter.instance.Delegate_skill_start += Spawn_balls;
        if (SoulCodeManager.Instance.is_sas_skillElecBall_on)
        {
            TopDown_custom_myCharacter.instance.Delegate_skill_start += Spawn_scSkill_electric_ball;
        }
    }

    public override void Deactive(TopDown_custom_myCharacter player)
    {
        base.Deactive(player);
        TopDown_custom_myCharacter.instance.Delegate_skill_start -= Spawn_balls;
        // Both handlers are removed; removing a handler that was never added leaves a C# delegate
        // unchanged.
        TopDown_custom_myCharacter.instance.Delegate_skill_start -= Spawn_scSkill_electric_ball;
    }

    public void Spawn_balls(TopDown_custom_myCharacter player)
    {
        StartCoroutine(Spawn_orbit_electric_ball(player));
    }

    public IEnumerator Spawn_orbit_electric_ball(TopDown_custom_myCharacter player)
    {
        int spawnAngle = UnityEngine.Random.Range(0, 360);
        // Integer division: 3 balls give 120° steps, while 7 give 51°, so the last gap is 54°. A
        // count of 0 throws DivideByZeroException here.
        int angle_term = 360 / ball_max_spawn_num;
        for (int i = 0; i < ball_max_spawn_num; i++)
        {
            GameObject ball = Addon_manager.instance.normal_electric_ball_pooler.GetPooledGameObject();            
            // Set before SetActive(true) because Electric_ball.OnEnable reads is_orbit to choose
            // the orbit settings.
            ball.GetComponent<Electric_ball>().is_orbit = true;                
            ball.transform.position = CombatFomulas.Get_circle_position(spawnAngle + (angle_term * i), spawn_ball_range, TopDown_custom_myCharacter.instance.transform.position);
            ball.SetActive(true);
            GameObject boltEffectPrefab = Addon_manager.instance.bolt_lightning_pooler.GetPooledGameObject();
            LightningBolt2D newBolt = boltEffectPrefab.GetComponent<LightningBolt2D>();
            // The bolt starts at the player's model, and Update later moves its start to the
            // player transform.
            newBolt.startPoint = TopDown_custom_myCharacter.instance._health.Model.transform.position;
            newBolt.endPoint = ball.transform.position;
            boltEffectPrefab.SetActive(true);
            bolts.Add(newBolt);

            GameObject complete_slash = Addon_manager.instance.bolt_normal_hit_effect_pooler.GetPooledGameObject();
            complete_slash.transform.position = ball.transform.position;
            complete_slash.SetActive(true);

            // Spawns one ball per frame instead of all of them at once.
            yield return null;
        }
    }
    public void Spawn_scSkill_electric_ball(TopDown_custom_myCharacter player)
    {
        // The angle is stored on SoulCodeManager, so every group and every later call continue
        // from the value left there.
        SoulCodeManager.Instance.scSkillElectricballSpawnAngle = UnityEngine.Random.Range(0, 360);

        int angle_term = 120;

        for (int i = 0; i < SoulCodeManager.Instance.scElectricBallSpawnNum; i++)
        {
            // Each group turns 180° from the previous one. Example: a start angle of 30 gives
            // balls at 210, 330 and 450, and the next group gives 390, 510 and 630.
            SoulCodeManager.Instance.scSkillElectricballSpawnAngle += 180;
            List<UnityEngine.GameObject> spawned_ball = new List<UnityEngine.GameObject>(3);            

            for (int j = 0; j < 3; j++)
            {
                GameObject ball = SoulCodeManager.Instance.scElectricBallPooler.GetPooledGameObject();
                ball.GetComponent<Electric_ball>().is_orbit = true;
                ball.transform.position = CombatFomulas.Get_circle_position(SoulCodeManager.Instance.scSkillElectricballSpawnAngle + (angle_term * j), SoulCodeManager.Instance.scSkillElectricballDropRange, TopDown_custom_myCharacter.instance.transform.position);
                ball.SetActive(true);
                spawned_ball.Add(ball);

                GameObject complete_slash = Addon_manager.instance.bolt_normal_hit_effect_pooler.GetPooledGameObject();
                complete_slash.transform.position = ball.transform.position;
                complete_slash.SetActive(true);
            }

            for (int k = 0; k < 3; k++)
            {
                GameObject boltEffectPrefab = SoulCodeManager.Instance.scBoltLinePooler.GetPooledGameObject();
                LineRenderer bolt_line = boltEffectPrefab.GetComponent<LineRenderer>();
                boltEffectPrefab.SetActive(true);

                // Lines join ball 0 to 1 and ball 1 to 2, and k == 2 closes the triangle from ball
                // 2 back to ball 0.
                if (k != 2) {
                    bolt_line.SetPosition(0, spawned_ball[k].transform.position);
                    bolt_line.SetPosition(1, spawned_ball[k+1].transform.position); 
                }
                else {
                    bolt_line.SetPosition(0, spawned_ball[k].transform.position);
                    bolt_line.SetPosition(1, spawned_ball[0].transform.position); 
                }

            }
        }
    }

    void Update()
    {       
        if (addon_activated)
        {
             if (bolts.Count > 0)
            {
                for (int i = 0; i < bolts.Count; i++)
                {
                    // Bolts are re-anchored only while they are active; inactive ones are removed
                    // from the tracking list.
                    if (bolts[i].gameObject.activeInHierarchy) {
                    bolts[i].startPoint = TopDown_custom_myCharacter.instance.transform.position;
                    }
                    else {
                        bolts.Remove(bolts[i]);
                    }
                }
            }
        }

    }

    public override void Activate_level_1_button()
    {
        base.Activate_level_1_button();
        // This registration is what Electric_ball.OnEnable checks before copying the orbit
        // settings.
        Addon_manager.instance.addon_bolt_core_2_support_orbit_ball = this;
    }

    protected override void OnEnable()
    {
        base.OnEnable();
    }

    void OnDisable()
    {
        
    }


}
