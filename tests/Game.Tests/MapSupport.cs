using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Dorsatra.Roguelike;
using UnityEngine;

// Map runs on the example's scenes, entered from the title as the lobby's Game_start enters them (Session.Enter).
public static class MapWorld
{
    public static Infinity_mode_game_manager Enter(string map, int level = 1, Action data = null)
    {
        // A fresh folder per run, so no save carries over from another run.
        string dir = Path.Combine(Path.GetTempPath(), "map_" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        return Session.Enter(dir, map, level, data);
    }

    // The map's encounter cut to its first wave (firstWave seconds, no enemies) and one boss wave (the last one when `last`, else the
    // wave `then` follows, a normal wave unless told): the wave spawns the scene's boss prefab, and its entrance talk is read through. From security level 3
    // the first boss drops the relic chest.
    public static GameObject BossWave(string map, string boss, float firstWave = 1f, int level = 3, bool last = false, string then = "Wave_02")
    {
        var m = Enter(map, level, () =>
        {
            var first = C_Wave_template_DT.GetEntity("Wave_01");
            // A spawn count of 0 leaves the first wave empty; it only delays the boss wave.
            first.F_f_wave_duration = firstWave; first.F_i_per_spawn_count = 0;
            var waves = new List<C_Wave_template_DT> { first, C_Wave_template_DT.GetEntity("Wave_boss_" + boss) };
            if (!last) waves.Add(C_Wave_template_DT.GetEntity(then));
            // This replaces the encounter's whole wave list.
            C_Spawn_waves_DT.GetEntity(map + "_waves").F_dt_waves = waves;
        });
        UnityHost.RunUntil(() => m.boss_infos.Count > 0 && m.boss_infos[0].gameObject.activeInHierarchy, 30f);
        // The entrance talk is stopped as soon as it starts.
        UnityHost.RunUntil(() => PixelCrushers.DialogueSystem.DialogueManager.isConversationActive, 15f);
        PixelCrushers.DialogueSystem.DialogueManager.StopConversation();
        var spawned = m.boss_infos[0].gameObject;
        // TweenBoss runs its tree on its ranger, not on the spawned object.
        var tree = (boss == "TweenBoss" ? spawned.GetComponent<Tween_Boss_Manager>().ranger : spawned).GetComponent<NodeCanvas.BehaviourTrees.BehaviourTreeOwner>();
        UnityHost.RunUntil(() => tree.enabled && Time.timeScale > 0.99f, 5f);   // its tree starts once the entrance (and the talk's pause) is over
        return spawned;
    }
}
