using System;
using System.Reflection;
using Dorsatra.Roguelike.TopDown_Custom;
using MoreMountains.Tools;
using MoreMountains.TopDownEngine;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

// The Spark and Lormevan scenes: the example's Parasol scene (example/Scenes.cs) with the map's own run manager and the parts it finds.
public static class MapWorld
{
    public static Defense_core Core;

    // Unity starts at the title (its persistent managers), then the lobby's Game_start saves the map and loads its scene.
    public static Infinity_mode_game_manager Enter(string dataPath, string map, int level = 1, Action data = null)
    {
        Session.BootTitle(dataPath);
        data?.Invoke();                                 // data edits once the title has loaded the data file
        UnityHost.RegisterScene("Spark", Spark);
        UnityHost.RegisterScene("Lormevan", Lormevan);
        ES3.Save("Is_seen_tutorial", true);
        ES3.Save("Is_seen_spark_tutorial", true);
        ES3.Save("Selected_map", map);
        ES3.Save(map + "_security_level", level);
        ES3.Save(map + "_opened_security_level", level);
        MoreMountains.Tools.MMSceneLoadingManager.LoadScene(map, "Loading_scene");
        UnityHost.RunUntil(() => UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == map, 10f);
        UnityHost.Step();
        return Infinity_mode_game_manager.instance;
    }

    // The encounter the map scene's manager holds (the data's first encounter of that map; the boss test encounter where asked).
    public static string Encounter = "";

    // The Parasol scene's run manager becomes the map's own (same object, same serialized fields), its enemies under the map's label.
    static T Swap<T>(Type upTo) where T : Infinity_mode_game_manager
    {
        var old = UnityEngine.Object.FindObjectOfType<Closed_map_game_manager>();
        var m = old.gameObject.AddComponent<T>();
        for (var t = upTo; t != typeof(MonoBehaviour); t = t.BaseType)
            foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                if (!f.IsInitOnly) f.SetValue(m, f.GetValue(old));
        UnityEngine.Object.DestroyImmediate(old);
        // the scene holds the manager before its experience pools (their orbs read the manager as they fill)
        for (int i = 0; i < m.exp_currency_pools.Length; i++)
        {
            var p = m.exp_currency_pools[i];
            UnityEngine.Object.DestroyImmediate(p.gameObject);
            m.exp_currency_pools[i] = Scenes.Pooler(m.gameObject, p.name, p.GameObjectToPool, p.PoolSize).GetComponent<MoreMountains.Tools.MMSimpleObjectPooler>();
        }
        m.spawn_waves_name = Encounter;
        UnityEngine.AddressableAssets.Addressables.RegisterLabel(typeof(T) == typeof(Defense_map_game_manager) ? "Spark" : "Lormevan",
            Scenes.EnemyPrefab("Normal_slime", 30), Scenes.EnemyPrefab("Normal_bat", 20), Scenes.EnemyPrefab("Elite_golem", 120), BossPrefab());
        return m;
    }

    // The data's test boss (Boss_set) as a boss prefab holds it: health bar, behaviour tree (off until its intro ends).
    static GameObject BossPrefab()
    {
        var boss = Scenes.EnemyPrefab("Parasolime", 200);
        boss.AddComponent<MMHealthBar>();
        boss.AddComponent<NodeCanvas.BehaviourTrees.BehaviourTreeOwner>().enabled = false;
        return boss;
    }

    static GameObject Area(GameObject parent, string name, Vector3 at)
    {
        var g = Scenes.Child(parent, name);
        g.transform.position = at;
        var box = g.AddComponent<BoxCollider2D>(); box.size = new Vector2(4, 4); box.isTrigger = true;
        return g;
    }

    // Spark: the defense map. The Core (tag and layer "Core") at the centre, four gates with shutters, the boss field and the camera rig.
    public static void Spark()
    {
        Scenes.Parasol();
        var m = Swap<Defense_map_game_manager>(typeof(Infinity_mode_game_manager));
        var map = new GameObject("Spark_map");
        m.up_spawn_area = Area(map, "Up_gate", new Vector3(0, 14)).GetComponent<BoxCollider2D>();
        m.down_spawn_area = Area(map, "Down_gate", new Vector3(0, -14)).GetComponent<BoxCollider2D>();
        m.left_spawn_area = Area(map, "Left_gate", new Vector3(-14, 0)).GetComponent<BoxCollider2D>();
        m.right_spawn_area = Area(map, "Right_gate", new Vector3(14, 0)).GetComponent<BoxCollider2D>();
        var gates = Scenes.Child(map, "Gates");
        m.shutters = new GameObject[4];
        for (int i = 0; i < 4; i++) { m.shutters[i] = Scenes.Child<Animator>(gates, "Shutter" + i); m.shutters[i].GetComponent<Animator>().SetBool("Is_open", true); }
        m.push_cars = new GameObject[0]; m.crush_cars = new GameObject[0];
        m.real_map = Scenes.Child(map, "Real_map"); m.broken_map = Scenes.Child(map, "Broken_map"); m.broken_map.SetActive(false);
        var field = Scenes.Child(map, "Boss_field"); field.AddComponent<BoxCollider2D>().size = new Vector2(30, 30);
        var fence = Scenes.Child(map, "Fence"); fence.tag = "Fence"; fence.AddComponent<BoxCollider2D>().size = new Vector2(30, 30);
        Camera.main.gameObject.AddComponent<UnityEngine.Experimental.Rendering.Universal.PixelPerfectCamera>();
        new GameObject("CameraController").AddComponent<CinemachineCameraController>();
        var bounds = UnityEngine.Object.FindObjectOfType<LevelManager>().gameObject.AddComponent<BoxCollider>(); // the level bounds
        bounds.size = new Vector3(40, 40, 1);

        var core = new GameObject("Core") { tag = "Core", layer = LayerMask.NameToLayer("Core") };
        core.AddComponent<CircleCollider2D>().radius = 1.5f;
        var health = core.AddComponent<TopDown_custom_health>();
        health.MaximumHealth = 200; health.InitialHealth = 200; health.CurrentHealth = 200; health.DestroyOnDeath = false;
        m.core_anim = core.AddComponent<Animator>();
        core.AddComponent<MMHealthBar>();
        var canvas = Scenes.Child(core, "Canvas");
        Scenes.Child<Slider>(canvas, "Reload_slider");
        Core = core.AddComponent<Defense_core>();
        Core.core_hp_added_value = new int[15];
        Core.jewel_charging_slider = Scenes.Child<Slider>(canvas, "Jewel_slider").GetComponent<Slider>();
        health.OnDeath += Core.OnDeath;                 // the core health's death event calls Defense_core.OnDeath
        Scenes.Wire(m);
        Hud(m);
    }

    // HUD parts the Parasol builder leaves out: the mission panel's inner panel and the coin counter.
    static void Hud(Infinity_mode_game_manager m)
    {
        // the player prefab stays on screen when it dies (the game-over curtain shows its model; Defense_core looks for it)
        UnityEngine.Object.FindObjectOfType<TopDown_custom_myCharacter>().GetComponent<Health>().DestroyOnDeath = false;
        Scenes.Child(m.mission_panel, "Real_panel");
        Scenes.Child<TextMeshProUGUI>(new GameObject("HUD_coin"), "Coin_text").AddComponent<Coin_text>();
    }

    // Lormevan: the closed map with its Lormevan manager, the Hild ending runner and the map centre the bosses appear at.
    public static void Lormevan()
    {
        Scenes.Parasol();
        var cm = UnityEngine.Object.FindObjectOfType<Closed_map_game_manager>();
        Scenes.Child<Animator>(cm.gameObject, "Hild_Ending").SetActive(false);
        var m = Swap<Lormevan_map_manager>(typeof(Closed_map_game_manager));
        new GameObject("Map_center");
        m.hidden_item = Scenes.Child(m.gameObject, "Hidden_item"); m.hidden_item.SetActive(false);
        Scenes.Wire(m);
        Hud(m);
    }
}
