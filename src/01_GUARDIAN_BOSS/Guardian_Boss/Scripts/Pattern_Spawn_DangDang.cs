/*
 * A boss pattern that places one reused DangDangYee minion at a random spot in the circular map
 * and tracks, through a blackboard bool, whether it is out. The bool is set true at Start and
 * false on each spawn. It turns true again when the minion's death event fires or when
 * Destroy_DangDang hides it. The two spawn methods differ in the is_3dan_dangdang flag they set.
 */
using DarkTonic.MasterAudio;
using MoreMountains.Tools;
using UnityEngine;
using NodeCanvas.Framework;
using UnityEngine.Events;

public class Pattern_Spawn_DangDang : Boss_Pattern
{
    [MMInspectorGroup("Pattern_Setting", true, 30)]
    public Pattern_Rage rage_pattern;
    [MMInspectorGroup("Setting", true, 13)]
    public DangDangYee dangdang_obj;
    Blackboard blackboard;

    const string spawn_dangdang_bool_key = "Is_not_dangdang_spawned";

    protected override void Start()
    {
        base.Start();
        blackboard = GetComponent<Blackboard>();
        blackboard.SetVariableValue(spawn_dangdang_bool_key, true);
        // The listener is added once in Start, so every later death of the same reused object
        // resets the flag.
        dangdang_obj.action_on_dead.AddListener(() =>
        {
            VariableValueSet();
        });
    }

    public void Destroy_DangDang()
    {
        dangdang_obj.gameObject.SetActive(false);
        blackboard.SetVariableValue(spawn_dangdang_bool_key, true);
    }

    public void Spawn_3Dan_DangDangYee()
    {
        blackboard.SetVariableValue(spawn_dangdang_bool_key, false);

        Vector2 will_spawn_pos = CircleMap_Rand_Pos.Get_RandPos_In_Map();

        // Unparenting frees the minion from following the boss transform.
        dangdang_obj.gameObject.transform.parent = null;
        dangdang_obj.is_3dan_dangdang = true;
        // A null rage_pattern leaves the minion unregistered; otherwise it joins the rage
        // pattern's minions for this spawn.
        dangdang_obj.Register_Will_Rage_Monster(rage_pattern);
        dangdang_obj.gameObject.transform.position = will_spawn_pos;
        dangdang_obj.gameObject.transform.parent = null;
        dangdang_obj.gameObject.SetActive(true);
        
    }

    public void Spawn_DangDangYee()
    {
        blackboard.SetVariableValue(spawn_dangdang_bool_key, false);

        Vector2 will_spawn_pos = CircleMap_Rand_Pos.Get_RandPos_In_Map();
       
        dangdang_obj.is_3dan_dangdang = false;
        dangdang_obj.Register_Will_Rage_Monster(rage_pattern);
        dangdang_obj.gameObject.transform.position = will_spawn_pos;
        dangdang_obj.gameObject.transform.parent = null;

        dangdang_obj.gameObject.SetActive(true);
    }

    void VariableValueSet()
    {
        blackboard.SetVariableValue(spawn_dangdang_bool_key, true);
    }
}
