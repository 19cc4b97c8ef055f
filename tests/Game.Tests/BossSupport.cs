using System;
using System.Linq;
using Dorsatra.Roguelike;
using Dorsatra.Roguelike.TopDown_Custom;
using MoreMountains.Tools;
using MoreMountains.TopDownEngine;
using NodeCanvas.Framework;
using NodeCanvas.BehaviourTrees;
using TMPro;
using UnityEngine;

// Boss bodies for the hazards no scene holds, and the boss tests' steps (count the active pooled objects, the killing blow).
public static class BossWorld
{
    // A hazard's body as the maps' boss bodies are built (Scenes.BossBody), placed once built.
    public static GameObject Boss(string id, int hp, Vector3 at, Action<GameObject> extra = null)
    {
        GameObject go = null;
        UnityHost.Batch(() =>
        {
            // Batch must run this before it returns, or go comes back null.
            go = Scenes.BossBody(new GameObject(id), id, hp);
            extra?.Invoke(go);
            go.transform.position = at;             // placed once built, so its parts sit where the prefab holds them
        });
        return go;
    }

    public static int Active(MMSimpleObjectPooler pool)
    {
        int n = 0;
        // Null entries are skipped, so destroyed pooled objects don't count.
        foreach (var g in pool.PooledGameObjects) if (g != null && g.activeSelf) n++;
        return n;
    }

    // The boss falls: its health is emptied as a killing blow would.
    public static void Kill(GameObject boss)
    {
        // 100000 is far beyond any boss's health. The player is passed as the damage's instigator,
        // as with her own blow.
        boss.GetComponent<Health>().Damage(100000, TopDown_custom_myCharacter.instance.gameObject, 0f, 0f, Vector3.zero);
    }

    // The boss's guardians (a Pattern_SpawnGuardian's) fall, as the player's hits would bring them down.
    public static void KillGuardians(GameObject boss)
    {
        // Taken as a list first, so the kills can't change the sequence being walked.
        foreach (var g in boss.GetComponent<Pattern_SpawnGuardian>().guardian_pooler.PooledGameObjects.Where(g => g.activeSelf).ToList()) Kill(g);
    }

    /// <summary>
    /// Joins the caught exceptions, one per line; empty when none were caught.
    /// </summary>
    public static string Errors() { return string.Join("\n", UnityHost.Exceptions); }
}

// The example's Parasol run at a security level with its waves cut to one boss's wave (Wave_boss_<boss>): the boss as that
// wave brings it in (its fence up, its intro playing).
public static class ParasolBoss
{
    public static Enemy_info Wave(string boss, int level = 3, Action data = null)
    {
        // A fresh folder per call, named by a new GUID, so runs never share files.
        string dir = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "test_" + Guid.NewGuid().ToString("N"));
        System.IO.Directory.CreateDirectory(dir);
        var gm = Session.Enter(dir, "Parasol", level, () =>
        {
            data?.Invoke();
            // The wave list is cut inside the callback handed to Session.Enter: only
            // Wave_boss_<boss> remains.
            C_Spawn_waves_DT.GetEntity("Parasol_waves").F_dt_waves = new System.Collections.Generic.List<C_Wave_template_DT> { C_Wave_template_DT.GetEntity("Wave_boss_" + boss) };
        });
        // The first boss the wave registers is returned; this waits up to 30 for it.
        UnityHost.RunUntil(() => gm.boss_infos.Count > 0, 30f);
        return gm.boss_infos[0];
    }

    // Its intro over: the behaviour tree is switched on and the talk that paused the run has ended.
    public static void Intro(Enemy_info boss)
    {
        // Both must hold: the tree switched on and the game unpaused once the talk ends.
        UnityHost.RunUntil(() => boss.GetComponent<BehaviourTreeOwner>().enabled && !GameManager.Instance.Paused, 10f);
    }

    public static Boss_fence Fence() { return UnityEngine.Object.FindObjectOfType<Boss_fence>(); }
}
