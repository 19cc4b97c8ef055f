/*
 * A boss pattern that surrounds the boss with a ring of pooled guardian minions and keeps the boss
 * shielded until they die. Spawn_Guardian_Monsters turns the shield on and places
 * will_spawn_guardian_count guardians evenly at spawn_distance, starting from a random angle. It
 * hooks each guardian's death to Boss_Damage_Enable_Check. That callback counts guardians down; at
 * zero it drops the shield and writes blackboard keys marking the guardians gone and setting the
 * next respawn time. OnEnable respawns the ring on every enable except the first, after choosing
 * the rotate speed from the upgrade flag.
 */
using DarkTonic.MasterAudio;
using MoreMountains.Tools;
using System;
using UnityEngine;
using NodeCanvas.Framework;
using MoreMountains.TopDownEngine;
using GALDETRA.UTILL;

public class Pattern_SpawnGuardian : Boss_Pattern
{
    [MMInspectorGroup("Upgrade_Pattern_Setting", true, 23)]
    public bool is_upgrade_pattern;
    public float upgrade_rotate_angle;

    [MMInspectorGroup("Pattern_Setting", true, 30)]
    public Pattern_Rage rage_pattern;
    public GameObject shield_obj;

    [MMInspectorGroup("Pattern_Options", true, 50)]
    public float respawn_behaviour_interval;
    public int will_spawn_guardian_count;

    [MMInspectorGroup("Will_Spawn_Guardian_Options", true, 40)]
    public float spawn_distance;
    public MMSimpleObjectPooler guardian_pooler;

    [MMInspectorGroup("Guardian_Rotate_Move_Options", true, 25)]
    public float rotate_angle;
    public bool is_clockwise;

    [MMInspectorGroup("Guardian_Distance_Move_Options", true, 42)]
    public float max_radius;
    public float min_radius;
    public float distance_correction_value;
    public float move_distance_time_range_min;
    public float move_distance_time_range_max;

    /// <summary>
    /// Blackboard keys: the time after which guardians may respawn, and whether no guardians are
    /// currently alive.
    /// </summary>
    protected const string spawn_guardian_interval_key = "Spawn_Guardian_interval_time";
    protected const string is_not_spawned_guardian_key = "Is_not_guardian_spawned";
    protected Blackboard blackboard;
    /// <summary>
    /// Guardians alive from this pattern: reset to 0 in OnEnable, raised for each spawn, lowered
    /// for each guardian death.
    /// </summary>
    protected int now_spawned_guardian_count = 0;
    protected TopDown_custom_health boss_health;
    /// <summary>
    /// Only set in OnEnable after the first enable, so spawns before that pass its default of 0 to
    /// the guardians.
    /// </summary>
    protected float guardian_rotate_speed;
    protected bool isInit;
    protected override void Start()
    {
        base.Start();
        boss_health = GetComponent<TopDown_custom_health>();

        blackboard = GetComponent<Blackboard>();
        test_logic += Spawn_Guardian_Monsters;
    }

    protected virtual void OnEnable()
    {
        // Unity runs the first OnEnable before Start, so that call only marks the component
        // initialised; later re-enables reset the count and spawn a fresh ring.
        if (isInit == false)
        {
            isInit = true;
            return;

        }
        if (is_upgrade_pattern)
        {
            guardian_rotate_speed = upgrade_rotate_angle;
        }
        else
        {
            guardian_rotate_speed = rotate_angle;
        }
        now_spawned_guardian_count = 0;
        Spawn_Guardian_Monsters();
    }

    public void Spawn_Guardian()
    {
        Spawn_Guardian_Monsters();
    }

    private void OnDrawGizmos()
    {
        Gizmos.DrawWireSphere(transform.position, spawn_distance);
    }

    protected void Boss_Damage_Enable_Check()
    {
        // Guardian death callback; only the step that reaches exactly 0 releases the shield and
        // updates the blackboard.
        now_spawned_guardian_count--;
        if (now_spawned_guardian_count == 0)
        {
            MasterAudio.PlaySoundAndForget("DarkWizardBreakShield");
            shield_obj.gameObject.SetActive(false);
            boss_health.is_shield_on = false;
            blackboard.SetVariableValue(is_not_spawned_guardian_key, true);
            // The respawn time is measured in seconds since level load, e.g. 42.0 plus an interval
            // of 10 writes 52.0.
            blackboard.SetVariableValue(spawn_guardian_interval_key, UnityEngine.Time.timeSinceLevelLoad + respawn_behaviour_interval);
        }
    }

    protected virtual void Spawn_Guardian_Monsters()
    {
        // Components are fetched here too, in case a spawn runs before Start has cached them.
        if (null == boss_health)
        {
            boss_health = GetComponent<TopDown_custom_health>();
        }
        boss_health.is_shield_on = true;
        shield_obj.gameObject.SetActive(true);
        if (null == blackboard)
        {
            blackboard = GetComponent<Blackboard>();
        }
        blackboard.SetVariableValue(is_not_spawned_guardian_key, false);
        MasterAudio.PlaySoundAndForget("DarkWizardGuardianAppear");
        float start_angle = UnityEngine.Random.Range(0f, 360f);
        // Even spacing: 4 guardians with a start angle of 30 are placed at 30, 120, 210 and 300
        // degrees.
        float interval_angle = 360f / will_spawn_guardian_count;
        for (int i = 0; i < will_spawn_guardian_count; i++)
        {
            GameObject spawn_monster = guardian_pooler.GetPooledGameObject();
            // An empty pool ends the loop early; the guardians already placed stay counted, so the
            // shield still drops once those die.
            if (spawn_monster == null)
            {
                return;
            }
            Guardian guardian = spawn_monster.GetComponent<Guardian>();
            spawn_monster.GetComponent<Wizard_Minion>().Register_Will_Rage_Monster(rage_pattern);
            guardian.Init_Guardian_Info(guardian_rotate_speed, is_clockwise, max_radius, min_radius, distance_correction_value, move_distance_time_range_min, move_distance_time_range_max, transform);

            Vector2 origin_pos = transform.position;

            Vector2 direction = BossUtill.Get_Direction_To_Angle(start_angle + interval_angle * i);

            // The spawn point is the boss position plus the unit direction scaled by
            // spawn_distance, the same radius that OnDrawGizmos draws.
            Vector2 will_spawn_pos = origin_pos + direction * spawn_distance;
            spawn_monster.transform.position = will_spawn_pos;

            // Activated only after positioning, so the guardian appears at its place on the ring.
            spawn_monster.SetActive(true);
            guardian.Active_Start();
            guardian.Protect_Chain_Active_On(transform);
            if (is_upgrade_pattern)
            {
                guardian.Protect_Field_Active_On();
            }
            guardian.action_guardian_dead += Boss_Damage_Enable_Check;
            Lormevan_map_manager.lormevan_instance.RegisterActiveEnemies(spawn_monster.GetComponent<Dorsatra.Roguelike.Enemy_info>());
            now_spawned_guardian_count++;
        }

    }

}
