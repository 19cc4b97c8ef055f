using System.Reflection;
using UnityEngine;

// The boss run (BossWorld.Run) with the map's own run manager in place of the Parasol one: the Spark defense manager with
// its gates, boss field and BF arm marks, or the Lormevan manager with its map centre. The scene's manager already ran its
// Start, so the map manager takes over its state (fields) and its singleton; it is left disabled (no second Start).
public static class BossMoreWorld
{
    public static T Swap<T>(Infinity_mode_game_manager old) where T : Infinity_mode_game_manager
    {
        T m = null;
        old.StopAllCoroutines();
        old.enabled = false;
        UnityHost.Batch(() =>
        {
            if (typeof(T) == typeof(Lormevan_map_manager)) FlowWorld.Child(old.gameObject, "Hild_Ending").SetActive(false);
            m = old.gameObject.AddComponent<T>();
            for (var t = old.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
                if (t.IsAssignableFrom(typeof(T)))
                    foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (!f.IsInitOnly) f.SetValue(m, f.GetValue(old));
        });
        m.enabled = false;
        return m;
    }

    public static Defense_map_game_manager Spark(FlowWorld.Run run)
    {
        Defense_map_game_manager m = null;
        m = Swap<Defense_map_game_manager>(run.manager);
        var map = new GameObject("Spark_map");
        var gates = FlowWorld.Child(map, "Gates");
        m.shutters = new GameObject[4];
        for (int i = 0; i < 4; i++) { m.shutters[i] = FlowWorld.Child(gates, "Shutter" + i); m.shutters[i].AddComponent<Animator>().SetBool("Is_open", true); }
        var field = FlowWorld.Child(map, "Boss_field"); field.AddComponent<BoxCollider2D>().size = new Vector2(30, 30); field.GetComponent<Collider2D>().isTrigger = true;
        m.bf_arm_back_collider = FlowWorld.Child(map, "BF_arm_back_collider"); m.bf_arm_back_collider.SetActive(false);
        m.bf_arm_pos = FlowWorld.Child(map, "BF_arm_pos").transform; m.bf_arm_pos.position = new Vector3(0, 12);
        var core = new GameObject("Core"); core.AddComponent<MoreMountains.TopDownEngine.Health>();
        m.core_anim = core.AddComponent<Animator>();
        return m;
    }

    public static Lormevan_map_manager Lormevan(FlowWorld.Run run)
    {
        new GameObject("Map_center").transform.position = new Vector3(1, 2);
        return Swap<Lormevan_map_manager>(run.manager);
    }

    // The map manager's boss wave steps (its Get_boss_spawn_point, then its Boss_spawn), as BossWorld.WaveSpawn plays them.
    public static Vector3 WaveSpawn(Infinity_mode_game_manager m, GameObject boss, float waveDuration)
    {
        boss.SetActive(false);
        var info = boss.GetComponent<Dorsatra.Roguelike.Enemy_info>();
        var flags = BindingFlags.Instance | BindingFlags.NonPublic;
        var point = (Vector3)m.GetType().GetMethod("Get_boss_spawn_point", flags).Invoke(m, new object[] { info.enemy_id, boss });
        boss.transform.position = point;
        m.GetType().GetMethod("Boss_spawn", flags).Invoke(m, new object[] { boss.transform, waveDuration });
        m.boss_infos.Add(info);
        m.active_enemies.Add(info);
        return point;
    }
}
