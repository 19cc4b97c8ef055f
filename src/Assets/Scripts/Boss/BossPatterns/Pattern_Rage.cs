/*
 * Boss pattern that tracks the boss's living minions and, on demand, empowers them for a while
 * together with the soul fires of a linked pattern. Minions add and remove themselves through
 * Register_Spawned_Minion and Delete_Spawned_Minion, which keep the Is_Minion_Alive blackboard
 * flag in step with whether the list is empty. Upgrade_Spawned_Minions starts a timed upgrade
 * coroutine on each of them and then holds the Is_Rage_CoolTiming flag true for cooltime seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using GALDETRA.UTILL;
using Dorsatra.Roguelike.TopDown_Custom;
using MoreMountains.Feedbacks;
using MoreMountains.Tools;
using MoreMountains.TopDownEngine;
using NodeCanvas.Framework;

public class Pattern_Rage : Boss_Pattern
{
    List<Wizard_Minion> list_spawned_minions = new List<Wizard_Minion>();


    [MMInspectorGroup("Pattern_Options", true, 50)]
    public float cooltime;
    /// <summary>
    /// Seconds each minion stays upgraded; passed to Upgrade_For_A_Moment.
    /// </summary>
    public float rage_keep_time;

    public Pattern_SpawnWanderSoul pattern_spawn_soul;

    private Blackboard blackboard;

    const string cool_time_bool_key = "Is_Rage_CoolTiming";
    const string minion_alive_bool_key = "Is_Minion_Alive";

    protected override void Start()
    {
        base.Start();
        blackboard = GetComponent<Blackboard>();
    }
    public void Destroy_All_Spawned_Minions()
    {
        foreach (Wizard_Minion minion in list_spawned_minions)
        {
            minion.gameObject.SetActive(false);
        }
        blackboard.SetVariableValue(cool_time_bool_key, false);
    }

    public void Damage_Disabled_Spawned_Minions()
    {
        foreach (Wizard_Minion minion in list_spawned_minions)
        {
            minion.Damage_Disabled();
        }
    }
    public void Damage_Enabled_Spawned_Minions()
    {
        foreach (Wizard_Minion minion in list_spawned_minions)
        {
            minion.Damage_Enabled();
        }
    }

    public void Upgrade_Spawned_Minions()
    {
        // Soul fires are iterated as Wizard_Minion so they receive the same timed upgrade as the
        // minions.
        List<SoulFire> soulFires = pattern_spawn_soul.List_spawned_soulfire;

        if (soulFires.Count != 0)
        {
            foreach (Wizard_Minion soulfire in soulFires)
            {
                // The upgrade coroutines run on this component, not on the minion.
                StartCoroutine(soulfire.Upgrade_For_A_Moment(rage_keep_time));
            }
        }
        
        foreach (Wizard_Minion minion in list_spawned_minions)
        {
            StartCoroutine(minion.Upgrade_For_A_Moment(rage_keep_time));
        }
        StartCoroutine(Rage_Cooltiming());
    }

    public void Register_Spawned_Minion(Wizard_Minion minion)
    {
        // Fetches the blackboard here too if Start has not set it yet.
        if(null == blackboard)
        {
            blackboard = GetComponent<Blackboard>();
        }

        list_spawned_minions.Add(minion);

        // The flag is set only when the list goes from empty to one entry; registering the same
        // minion twice still adds two entries.
        if(list_spawned_minions.Count == 1)
        {
            blackboard.SetVariableValue(minion_alive_bool_key, true);
        }
    }
    public void Delete_Spawned_Minion(Wizard_Minion minion)
    {
        list_spawned_minions.Remove(minion);

        // Remove takes out a single entry, so a minion registered twice keeps the flag true after
        // one delete.
        if(list_spawned_minions.Count == 0)
        {
            blackboard.SetVariableValue(minion_alive_bool_key, false);
        }
    }

    private IEnumerator Rage_Cooltiming()
    {
        blackboard.SetVariableValue(cool_time_bool_key, true);
        yield return new WaitForSeconds(cooltime);
        blackboard.SetVariableValue(cool_time_bool_key, false);
    }
}
