// The run: what every map scene holds (managers, HUD, player, run manager); Parasol is the first map.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using MoreMountains.Tools;
using MoreMountains.TopDownEngine;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    // ---- Parasol: the first map's run ----
    public static void Parasol()
    {
        ParasolEnemies();
        // Run returns the Closed_map_game_manager it added, so the wave and playlist names are set
        // on it after the whole scene has been built and wired.
        var cm = Run<Closed_map_game_manager>("Parasol");
        cm.spawn_waves_name = "NewWave_final_00";
        cm.playlist_name = "Parasol_playlist";
        LoopBoundaries(40f);
    }

    // The pieces every map scene holds; the map's own run manager (T) sits under Level/Combat.
    public static T Run<T>(string map) where T : Infinity_mode_game_manager
    {
        // The main camera gets the brain that drives the virtual camera made on the next line.
        MainCamera().gameObject.AddComponent<Cinemachine.CinemachineBrain>();
        new GameObject("CM vcam").AddComponent<Cinemachine.CinemachineVirtualCamera>();
        var managers = new GameObject("Managers");
        Child<Roguelike_gameManager>(managers, "GameManager");   // awake before the pools: a pooled relic's OnEnable reads GameManager.Instance
        var pools = new GameObject("Global_pools");
        // The last argument is the pool size; Pooler returns the pool's object, from which the
        // MMSimpleObjectPooler is read where the pool is kept.
        Pooler(pools, "Spawn_warning_pool", UnityHost.Prefab("Spawn_warning", w => w.AddComponent<MMPoolableObject>()), 5);
        Pooler(pools, "random_single_relic_pooler", SingleRelicPrefab(), 2);
        Pooler(pools, "SoulcodeGroundAxeHitPool", UnityHost.Prefab("SoulcodeGroundAxeHit"), 2);
        EnemyPools(pools);

        var gui = new GameObject("UI");
        Child<UnityEngine.EventSystems.EventSystem>(gui, "EventSystem").AddComponent<UnityEngine.EventSystems.StandaloneInputModule>();
        Child(gui, "Relic_canvas");
        // Child<T> hands back the new child object, so the component is fetched from it with
        // GetComponent.
        var dim = Child<Drop_item_manager>(managers, "Drop_item_manager").GetComponent<Drop_item_manager>();
        dim.item_names = new List<string> { "Ethereum", "Elixir" };
        // One sprite slot per entry of item_names, at the same index; both are empty here.
        dim.drop_item_sprites = new List<Sprite> { null, null };
        dim.target_layer = LayerMask.GetMask("Player");
        // Each pooled Drop_item is a trigger circle of radius 0.3 on the Drop_item layer, looking
        // for the Player layer like its manager.
        dim.drop_item_pool = Pooler(dim.gameObject, "Drop_item_pool", UnityHost.Prefab("Drop_item", d =>
        {
            d.layer = Layer("Drop_item");
            d.AddComponent<SpriteRenderer>(); d.AddComponent<TrailRenderer>();
            var col = d.AddComponent<CircleCollider2D>(); col.radius = 0.3f; col.isTrigger = true;
            var di = d.AddComponent<Drop_item>(); di.target_layer = LayerMask.GetMask("Player"); di.lightObject = Child(d, "Light");
        }), 5).GetComponent<MMSimpleObjectPooler>();
        // Wire hands back the component it is given, which lets further settings follow on the
        // same line.
        Wire(dim);
        Wire(Child<Damage_ui_manager>(gui, "Damage_ui_manager").GetComponent<Damage_ui_manager>());
        var lm = Child<LevelManager>(managers, "LevelManager").GetComponent<LevelManager>();
        var slm = Wire(Child<Security_level_manager>(managers, "Security_level_manager").GetComponent<Security_level_manager>());
        slm.current_map = map;
        SecurityLevels(slm);
        Wire(Child<Avatar_ability_manager>(managers, "Avatar_ability_manager").GetComponent<Avatar_ability_manager>()).nerd_spell_gem = 1;   // the Nerd's extra skill gem
        Child<PolyNav.PolyNav2D>(managers, "PolyNav2D");
        var volume = Child<UnityEngine.Rendering.Volume>(managers, "Global Volume").GetComponent<UnityEngine.Rendering.Volume>();
        volume.profile = ScriptableObject.CreateInstance<UnityEngine.Rendering.VolumeProfile>();
        volume.profile.Add<UnityEngine.Rendering.Universal.ColorAdjustments>();
        var input = Child<InputManager>(managers, "InputManager").GetComponent<InputManager>();
        Child<Input_device_checker>(managers, "Input_device_checker");

        Addons(managers);

        var player = PlayerObject();
        AddonPlayerParts(player);
        // The player's Character is listed in the LevelManager's SceneCharacters, its list of
        // characters already in the scene.
        lm.SceneCharacters.Add(player.GetComponent<Character>());

        var level = new GameObject("Level");
        var holder = Child(level, "Combat");
        Child(level, "CompleteCanvas");
        // The run manager's object is named after T, for Parasol "Closed_map_game_manager", and
        // holds the relic, exp and item box pools and the AdamSpace children.
        var gm = Child(holder, typeof(T).Name);
        Pooler(gm, "Relic_pool", RelicChestPrefab(), 2);
        Child(gm, "AdamSpaceMap"); Child(gm, "AdamSpaceSpriteMask"); Child(gm, "AdamSpaceInstall");
        var cm = gm.AddComponent<T>();
        SoulCodes(managers);   // after the run manager: its Start equips the weapon the soul codes' paired upgrades reach
        cm.progress_clear_colors = new[] { Color.white, Color.yellow };
        cm.add_exp_table = new List<float> { 1f, 5f };
        // Three pools of 10, named Exp_small_pool, Exp_middle_pool and Exp_large_pool, kept in
        // that order in the array.
        cm.exp_currency_pools = new[] { "Exp_small", "Exp_middle", "Exp_large" }.Select(n => Pooler(gm, n + "_pool", ExpPrefab(n), 10).GetComponent<MMSimpleObjectPooler>()).ToArray();
        // Only closed maps get an item box pool.
        if (cm is Closed_map_game_manager closed) closed.item_box_pool = Pooler(gm, "Item_box_pool", ItemBoxPrefab(), 2).GetComponent<MMSimpleObjectPooler>();
        // The pop-up object is made inactive before TutorialPopUp is added, so the component's
        // Awake waits until its lists and input are filled in.
        var tut = Child(gui, "Tutorial_pop_up"); tut.SetActive(false);
        var tp = Wire(tut.AddComponent<TutorialPopUp>());
        tp.InputManager = input;
        tp.ListKeyBoardTutorialPopUps = new List<GameObject>(); tp.ListConsoleTutorialPopUps = new List<GameObject>();
        // Two pop-ups per TutorialList name, such as Move_keyboard and Move_pad; both lists follow
        // the enum's order, so index 0 is Move and index 3 is Attack.
        foreach (var step in Enum.GetNames(typeof(TutorialList))) { tp.ListKeyBoardTutorialPopUps.Add(Child(tut, step + "_keyboard")); tp.ListConsoleTutorialPopUps.Add(Child(tut, step + "_pad")); }
        foreach (var popUp in tp.ListKeyBoardTutorialPopUps.Concat(tp.ListConsoleTutorialPopUps).Append(tp.GuideConsole)) popUp.SetActive(false);   // each step shows as it comes
        cm.TutorialPopUpObject = tut;
        RewardCanvas(gui, cm);
        Hud(gui, managers, cm);
        var progress = Child(gui, "Progress_panel"); progress.AddComponent<RectTransform>();
        cm.progress_bar = Child<MMProgressBar>(progress, "Progress_bar").GetComponent<MMProgressBar>();
        cm.boss_description = Child<TextMeshProUGUI>(gui, "Boss_description").GetComponent<TextMeshProUGUI>();
        cm.boss_description.gameObject.AddComponent<Text_localizer>();
        // Builds Avatar_unlock_panel, then Real_panel, then Image, storing the outer panel in the
        // run manager on the way.
        Child<Image>(Child(cm.avatar_unlock_panel = Child(gui, "Avatar_unlock_panel"), "Real_panel"), "Image");
        cm.avatar_unlock_panel.SetActive(false);
        cm.spawn_around_distance = 20f; cm.x_spawn_offset_max = 20f; cm.y_spawn_offset_max = 12f;   // spawns land outside the camera's view (16 x 9 each side)
        if (cm is Closed_map_game_manager) Child<Closed_map_scroll_manager>(gm, "Closed_map_scroll_manager");   // closed maps: enemies left beyond spawn_around_distance come round again
        // Wired last, once every field above has been filled in.
        Wire(cm);
        return cm;
    }

    // Security_level_manager's inspector values: per map, what each security level step adds in percent (enemy health and
    // elites' extra health 20; damage, move speed and spawn rate 10); its *_level counters start at 0.
    static void SecurityLevels(Security_level_manager slm)
    {
        // Reflection picks the public fields whose names end in _value and whose type is float or
        // int, so the *_level counters are left alone.
        foreach (var f in typeof(Security_level_manager).GetFields().Where(f => f.Name.EndsWith("_value") && (f.FieldType == typeof(float) || f.FieldType == typeof(int))))
        {
            var n = f.Name.ToLowerInvariant();
            // The name is lower-cased first, so case is ignored: a field named Elite_damage_value
            // matches "elite" and gets 20, while one with none of the three words gets 10.
            float v = n.Contains("health") || n.Contains("helath") || n.Contains("elite") ? 20f : 10f;
            // SetValue does not convert between numeric types, so an int field needs the value
            // boxed as an int (20f becomes 20).
            f.SetValue(slm, f.FieldType == typeof(int) ? (object)(int)v : v);
        }
    }
}
