/*
 * Holds one battle's summary figures: elapsed time, total damage, damage per second and kill
 * count, all set through the constructor and writable afterwards.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using Dorsatra.Roguelike;
using DarkTonic.MasterAudio;
public class Final_damage_meter_recorder
{
    public Final_damage_meter_recorder( float time , float damage , float dps , int killCount )
    {
        battle_time = time;
        battle_whole_damage = damage;
        battle_dps = dps;
        kill_count = killCount;
    }

    public float battle_time { get; set; }
    public float battle_whole_damage { get; set; }
    public float battle_dps { get; set; }
    public int kill_count { get; set; }

    public void Set_data()
    {
    }
}
