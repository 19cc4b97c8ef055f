using System.IO;
using BansheeGz.BGDatabase;
using DarkTonic.MasterAudio;
using Dorsatra.Roguelike.TopDown_Custom;
using MoreMountains.Tools;
using MoreMountains.TopDownEngine;
using UnityEngine;
using UnityEngine.UI;
using Dorsatra.Roguelike;
using PixelCrushers.DialogueSystem;
using TMPro;
using UnityEngine.AddressableAssets;

// Scene pieces the Flow tests build: a fresh world, the save data, and the run objects a map scene holds.
public static class FlowWorld
{
    public static string DataFile()
    {
        var dir = new DirectoryInfo(System.AppContext.BaseDirectory);
        while (dir != null && !File.Exists(Path.Combine(dir.FullName, "src", "Data", "game_database.json"))) dir = dir.Parent;
        return dir == null ? "/work/main/src/Data/game_database.json" : Path.Combine(dir.FullName, "src", "Data", "game_database.json");
    }

    public static void Reset()
    {
        TestWorld.Reset();
        UnityHost.PersistentDataPath = Path.Combine(Path.GetTempPath(), "flow_" + System.Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(UnityHost.PersistentDataPath);
        MMEventManager.Clear();
        MasterAudio.ResetState();
        Steamworks.SteamLocalStore.Reset();
        Addressables.ClearRegistry();
        Avatar_condition_data.unlocked_avatar_list?.Clear();
        BGRepo.DataPath = DataFile();
        BGRepo.Reset();
    }

    // The save file as the title leaves it: every key the game reads checked in.
    public static Infinity_mode_data_manager Data()
    {
        var data = new GameObject("Infinity_mode_data_manager").AddComponent<Infinity_mode_data_manager>();
        data.Check_all_data();
        return data;
    }

    public static GameObject Child(GameObject parent, string name)
    {
        var go = new GameObject(name);
        go.transform.SetParent(parent.transform);
        return go;
    }

    // Addon_manager with the children its Awake reaches, and the global pools.
    public static Addon_manager Addons()
    {
        var pools = new GameObject("Global_pools");
        Child(pools, "random_single_relic_pooler").AddComponent<MMSimpleObjectPooler>();
        Child(pools, "SoulcodeGroundAxeHitPool").AddComponent<MMSimpleObjectPooler>();
        Serialized(new GameObject("SoulCodeManager").AddComponent<SoulCodeManager>());
        var go = new GameObject("Addon_manager");
        var collector = Child(go, "Addon_collector");
        Child(collector, "Duo_collector");
        var am = go.AddComponent<Addon_manager>();
        am.gameVersion = Addon_manager.AddonNum.Standard_6;
        am.addon_collector = collector;
        am.interactable_button_guide = Child(go, "Interact_guide");
        am.Weapon_buttons = new UnityEngine.UI.Button[0];
        am.test_objects = new GameObject[0];
        am.gun_button = Ui<UnityEngine.UI.Button>(go, "Gun_button");
        am.current_popup_rewards = new System.Collections.Generic.List<Reward_base>();
        // The addon offer panel (job 31's UI): its component is kept switched off here so only its opening is seen.
        am.addon_connector_ui = Child(go, "Addon_connector_ui"); am.addon_connector_ui.SetActive(false);
        am.addon_connector_ui.AddComponent<Addon_connector_ui>().enabled = false;
        am.weaponUpgrade_connector_ui = Child(go, "Weapon_upgrade_ui"); am.weaponUpgrade_connector_ui.SetActive(false);
        am.weapon_gun = GauntletPrefab();
        return am;
    }

    // The player as the map scene holds it.
    public static TopDown_custom_myCharacter Player()
    {
        var go = new GameObject("Player");
        go.tag = "Player";
        go.layer = LayerMask.NameToLayer("Player");
        go.AddComponent<BoxCollider2D>();
        go.AddComponent<Rigidbody2D>().gravityScale = 0f;
        go.AddComponent<TopDownController2D>();
        var health = go.AddComponent<TopDown_custom_health>();
        health.MaximumHealth = 100; health.InitialHealth = 100;
        go.AddComponent<TopDown_custom_movement>();
        go.AddComponent<TopDown_custom_dash>();
        go.AddComponent<CharacterHandleWeapon>();
        var model = Child(go, "KoalaModel");
        model.AddComponent<SpriteRenderer>(); model.AddComponent<Animator>();
        Child(model, "Main_Weapon_attachment");
        Child(go, "Level_up_vfx"); Child(go, "Shadow");
        go.AddComponent<UnityEngine.Rendering.SortingGroup>();
        go.AddComponent<Drop_item_finder>();
        var player = go.AddComponent<TopDown_custom_myCharacter>();
        player.CharacterType = Character.CharacterTypes.Player;
        player.PlayerID = "Player1";
        return player;
    }

    public static T Ui<T>(GameObject parent, string name) where T : Component
    {
        return Child(parent, name).AddComponent<T>();
    }

    // An enemy prefab as the map's Addressables hold it (Enemy_info, monster, health, movement).
    public static GameObject EnemyPrefab(string name, int hp)
    {
        return UnityHost.Prefab(name, go =>
        {
            go.tag = "Enemy";
            go.AddComponent<CircleCollider2D>();
            go.AddComponent<Rigidbody2D>().gravityScale = 0f;
            go.AddComponent<TopDownController2D>();
            var health = go.AddComponent<TopDown_custom_health>();
            health.InitialHealth = hp; health.MaximumHealth = hp;
            go.AddComponent<CharacterMovement>().WalkSpeed = 2f;
            go.AddComponent<TopDown_custom_monster>();
            Child(go, "Model").AddComponent<SpriteRenderer>();
            go.AddComponent<AIBrain>();
            go.AddComponent<PolyNavAgent_with_TopDownEngine>();
            var info = go.AddComponent<Enemy_info>();
            info.enemy_id = name;
        });
    }

    public static MMSimpleObjectPooler Pool(GameObject parent, string name, GameObject prefab, int size)
    {
        var pool = Child(parent, name).AddComponent<MMSimpleObjectPooler>();
        pool.GameObjectToPool = prefab; pool.PoolSize = size; pool.PoolCanExpand = true;
        return pool;
    }

    // The combat scene of a map (run manager: Closed_map_game_manager on Parasol; data, security, drops, rewards, GUI, player) as the map scene holds it.
    public class Run
    {
        public Infinity_mode_game_manager manager;
        public Security_level_manager security;
        public Drop_item_manager drops;
        public Damage_meter_manager meter;
        public TopDown_custom_myCharacter player;
        public Infinity_mode_data_manager data;
    }

    public static Run BuildRun(string map, int level, System.Action<Infinity_mode_data_manager> save = null)
    {
        var run = new Run();
        foreach (var e in new[] { "Normal_slime", "Normal_bat", "Elite_golem" })
            Addressables.Register(e, EnemyPrefab(e, 10), map + "_enemies");
        UnityHost.Batch(() =>
        {
            run.data = Data();
            ES3.Save("Selected_map", map);
            ES3.Save("Is_seen_tutorial", true);
            ES3.Save(map + "_security_level", level);
            ES3.Save(map + "_opened_security_level", level);
            save?.Invoke(run.data);

            var dialogue = new GameObject("DialogueManager");
            dialogue.AddComponent<DialogueSystemController>();
            Ui<StandardDialogueUI>(dialogue, "Dialogue_UI");
            new GameObject("GameManager").AddComponent<Roguelike_gameManager>();
            new GameObject("Game_option_manager").AddComponent<Game_option_manager>();
            new GameObject("InputManager").AddComponent<InputManager>();
            new GameObject("Input_device_checker").AddComponent<Input_device_checker>();
            var dui = new GameObject("Damage_ui_manager").AddComponent<Damage_ui_manager>();
            var number = UnityHost.Prefab("Damage_number", g => g.AddComponent<DamageNumbersPro.DamageNumber>()).GetComponent<DamageNumbersPro.DamageNumber>();
            dui.physical_attack_damage = dui.elemental_attack_damage = dui.summon_attack_damage = dui.elemental_damage_immune_text = dui.summon_damage_immune_text = number;
            dui.player_critical_attack_damage = dui.player_reverseCritical_attack_damage = dui.player_hit_damage = dui.player_heal_number = dui.player_discript_number = number;
            new GameObject("LevelManager").AddComponent<LevelManager>();
            new GameObject("EventSystem").AddComponent<UnityEngine.EventSystems.EventSystem>();
            new GameObject("Global_volume").AddComponent<UnityEngine.Rendering.Volume>().profile.Add<UnityEngine.Rendering.Universal.ColorAdjustments>();
            var cam = new GameObject("Main Camera"); cam.tag = "MainCamera"; cam.AddComponent<Camera>();
            var adm = new GameObject("AddressableDataManager").AddComponent<AddressableDataManager>();
            adm.ParasolLoadLabel = new AssetLabelReference { labelString = "Parasol_enemies" };
            adm.SparkLoadLabel = new AssetLabelReference { labelString = "Spark_enemies" };
            adm.LormevanLoadLabel = new AssetLabelReference { labelString = "Lormevan_enemies" };
            adm.AvatarLoadLabel = new AssetLabelReference { labelString = "Avatars" };
            adm.AddonAtlas = new UnityEngine.U2D.SpriteAtlas(); adm.UpgradeNodeAtlas = new UnityEngine.U2D.SpriteAtlas();

            var gui = new GameObject("GUIManager");
            var canvas = Child(gui, "Canvas");
            Ui<TextMeshProUGUI>(canvas, "Notice_cheat");
            Child(canvas, "HUD"); Child(canvas, "BuffPanel");
            var gm = gui.AddComponent<GUIManager>();
            gm.PauseScreen = Child(canvas, "PauseScreen"); gm.PauseScreen.SetActive(false);

            var sec = new GameObject("Security_level_manager");
            run.security = sec.AddComponent<Security_level_manager>();
            run.security.current_map = "";
            run.security.random_penalty_text = Ui<TextMeshProUGUI>(sec, "Random_penalty");
            run.security.current_security_level = Ui<TextMeshProUGUI>(sec, "Security_level");
            run.security.parasol_healthUp_level_1_value = 20; run.security.parasol_healthUp_level_2_value = 20; run.security.parasol_healthUp_level_3_value = 20;
            run.security.parasol_damage_level_1_value = 10; run.security.parasol_damage_level_2_value = 10; run.security.parasol_damage_level_3_value = 10;
            run.security.parasol_moveSpeedUp_level_1_value = 10; run.security.parasol_moveSpeedUp_level_2_value = 10;

            var meter = new GameObject("Damage_meter_manager");
            run.meter = meter.AddComponent<Damage_meter_manager>();
            run.meter.drop_coin_chance = 100f;
            new GameObject("Avatar_ability_manager").AddComponent<Avatar_ability_manager>();
            var revive = new GameObject("ReviveMarkManager");
            var marks = revive.AddComponent<ReviveMarkManager>();
            marks.reviveMarks = new GameObject[5]; marks.insideMarks = new GameObject[5];
            for (int i = 0; i < 5; i++) { marks.reviveMarks[i] = Child(revive, "Mark" + i); marks.insideMarks[i] = Child(revive, "Inside" + i); }
            Ui<TextMeshProUGUI>(new GameObject("HUD_coin"), "Coin_text").gameObject.AddComponent<Coin_text>();

            Addons();

            // Drops: the item pool (Drop_item prefab) and the Drop_item_manager.
            var dropPrefab = UnityHost.Prefab("Drop_item", go =>
            {
                go.layer = LayerMask.NameToLayer("Drop_item");
                go.AddComponent<SpriteRenderer>(); go.AddComponent<TrailRenderer>();
                go.AddComponent<CircleCollider2D>().isTrigger = true;
                var di = go.AddComponent<Drop_item>();
                di.target_layer = 1 << LayerMask.NameToLayer("Player");
                di.lightObject = Child(go, "Light");
            });
            var dm = new GameObject("Drop_item_manager");
            run.drops = dm.AddComponent<Drop_item_manager>();
            run.drops.item_names = new System.Collections.Generic.List<string> { "Ethereum", "Elixir", "Herricane_rune" };
            run.drops.drop_item_sprites = new System.Collections.Generic.List<Sprite> { null, null, null };
            run.drops.drop_item_pool = Pool(dm, "Drop_item_pool", dropPrefab, 5);

            run.player = Player();

            // The run manager under Level/Managers, with the children its Awake finds, and the canvases it drives.
            var root = new GameObject("Level");
            Child(root, "CompleteCanvas");
            var managers = Child(root, "Managers");
            var mgo = Child(managers, "Infinity_mode_game_manager");
            // The boss relic chest the Relic_pool hands out when a boss falls.
            Pool(mgo, "Relic_pool", UnityHost.Prefab("Boss_relic_chest", g =>
            {
                g.AddComponent<CircleCollider2D>().isTrigger = true;
                g.AddComponent<Reward_select_boss_relic>();
            }), 1);
            Child(mgo, "AdamSpaceMap"); Child(mgo, "AdamSpaceSpriteMask"); Child(mgo, "AdamSpaceInstall");
            var expPrefab = UnityHost.Prefab("Exp_currency", go =>
            {
                go.layer = LayerMask.NameToLayer("Drop_item");
                go.AddComponent<TrailRenderer>();
                go.AddComponent<CircleCollider2D>().isTrigger = true;
                go.AddComponent<MMPoolableObject>();
                var ec = go.AddComponent<Exp_currency>();
                ec.expArrow = Child(go, "Arrow");
            });
            new GameObject("PolyNav2D").AddComponent<PolyNav.PolyNav2D>();
            Pool(GameObject.Find("Global_pools"), "Spawn_warning_pool", UnityHost.Prefab("Spawn_warning", g => g.AddComponent<MMPoolableObject>()), 5);
            Infinity_mode_game_manager m;
            if (map == "Parasol")
            {
                var closed = mgo.AddComponent<Closed_map_game_manager>();
                closed.item_box_pool = Pool(mgo, "Item_box_pool", UnityHost.Prefab("Item_box", g =>
                {
                    g.tag = "MapObject"; g.layer = LayerMask.NameToLayer("Breakable_obstacles");
                    g.AddComponent<BoxCollider2D>(); g.AddComponent<SpriteRenderer>();
                    g.AddComponent<Drop_item_call>();
                }), 2);
                m = closed;
            }
            else m = mgo.AddComponent<Infinity_mode_game_manager>();
            run.manager = m;
            m.spawn_waves_name = "NewWave_final_00";
            m.spawn_around_distance = 15f; m.x_spawn_offset_max = 20f; m.y_spawn_offset_max = 12f;
            m.exp_currency_pools = new[] { Pool(mgo, "Exp_pool_1", expPrefab, 5), Pool(mgo, "Exp_pool_2", expPrefab, 2), Pool(mgo, "Exp_pool_3", expPrefab, 2) };
            m.add_exp_table = new System.Collections.Generic.List<float> { 2, 10 };
            m.timer_text = Ui<TextMeshProUGUI>(mgo, "Timer");
            m.level_text = Ui<TextMeshProUGUI>(mgo, "Level_text");
            m.progress_clear_checker = Ui<Image>(mgo, "Progress_clear");
            m.progress_clear_colors = new[] { Color.white, Color.green };
            m.guide_panel = Child(mgo, "Guide"); m.guide_panel.AddComponent<CanvasGroup>();
            m.player_spawn_vfx = Child(mgo, "Spawn_vfx");
            m.mission_panel = Child(mgo, "Mission"); Child(m.mission_panel, "Real_panel");
            m.dodo_level_up = Child(mgo, "Dodo_level_up");
            m.dead_curtain = Child(mgo, "Dead_curtain");
            m.ui_canvas_groups = new CanvasGroup[0];

            var rewards = Child(mgo, "Reward_canvas");
            m.reward_canvas = rewards; rewards.AddComponent<CanvasGroup>();
            Ui<TextMeshProUGUI>(Child(rewards, "Top_frame"), "Direction_description");
            Ui<TextMeshProUGUI>(rewards, "Reward_description");
            m.main_addon_reroll_btn = Ui<Button>(mgo, "Addon_reroll"); Ui<TextMeshProUGUI>(m.main_addon_reroll_btn.gameObject, "Text");
            m.reward_button = new GameObject[3];
            var rewardPanel = Child(rewards, "Reward_panel");
            for (int i = 0; i < 3; i++) m.reward_button[i] = RewardButton(rewardPanel, "Reward_button_" + i);
            rewards.SetActive(false);
            var relics = Child(mgo, "Relic_canvas");
            m.relic_canvas = relics; relics.AddComponent<CanvasGroup>();
            Ui<TextMeshProUGUI>(relics, "Content");
            var panel = Child(relics, "Reward_panel");
            m.relic_reroll_btn = Ui<Button>(relics, "Reroll"); Ui<TextMeshProUGUI>(m.relic_reroll_btn.gameObject, "Text");
            m.relic_button = new GameObject[3];
            for (int i = 0; i < 3; i++) m.relic_button[i] = RewardButton(panel, "Relic_button_" + i);
            relics.SetActive(false);
        });
        return run;
    }

    public static GameObject RewardButton(GameObject parent, string name)
    {
        var b = Child(parent, name);
        b.AddComponent<Button>();
        Ui<Image>(b, "Reward_image");
        var select = b.AddComponent<Reward_select_button>();
        select.title_text = Ui<TextMeshProUGUI>(b, "Title");
        select.description_text = Ui<TextMeshProUGUI>(b, "Description");
        select.description_bg_sprites = new Sprite[0];
        var holder = Child(b, "Rewards"); holder.SetActive(false);
        select.rewards = new Reward_base[] { holder.AddComponent<Reward_addon>(), holder.AddComponent<Reward_addon_level_up>(), holder.AddComponent<Reward_weapon_upgrader>(),
            holder.AddComponent<Reward_recovery>(), holder.AddComponent<Reward_ethereum>(), holder.AddComponent<Reward_relic>() };
        b.SetActive(false);
        return b;
    }

    // A fresh Parasol run with the player spawned and the save's upgrades applied.
    public static Run StartRun(int level = 1)
    {
        Reset();
        var run = BuildRun("Parasol", level);
        UnityHost.Step(2);
        SpawnPlayer();
        UnityHost.RunUntil(() => run.manager.is_set_upgrade, 5f);
        return run;
    }

    // The engine's LevelManager raises SpawnCharacterStarts as it spawns the player; the run's player intro starts on it.
    public static void SpawnPlayer()
    {
        TopDownEngineEvent.Trigger(TopDownEngineEventTypes.SpawnCharacterStarts, null);
    }

    // The Gauntlet (Weapon_gun) prefab the lobby and the run equip.
    public static Weapon GauntletPrefab()
    {
        return UnityHost.Prefab("Gauntlet", g =>
        {
            Child(g, "Model").AddComponent<SpriteRenderer>();
            g.AddComponent<TwoDHomingMissiles.MissileLaunchScript>();
            g.AddComponent<WeaponAim2D>();
            Serialized(g.AddComponent<Weapon_gun>());
        }).GetComponent<Weapon>();
    }

    // What Unity's serializer leaves in a component's saved fields: "" strings, empty arrays and lists, and an instance of each [Serializable] class.
    public static T Serialized<T>(T component) where T : Component
    {
        for (var t = component.GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            foreach (var f in t.GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly))
            {
                if (f.GetValue(component) != null || f.IsInitOnly) continue;
                if (!f.IsPublic && f.GetCustomAttributes(typeof(SerializeField), true).Length == 0) continue;
                var ft = f.FieldType;
                if (typeof(Object).IsAssignableFrom(ft) || ft.IsInterface || ft.IsAbstract || typeof(System.Delegate).IsAssignableFrom(ft)) continue;
                if (ft == typeof(string)) f.SetValue(component, "");
                else if (ft.IsArray) f.SetValue(component, System.Array.CreateInstance(ft.GetElementType(), 0));
                else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(System.Collections.Generic.List<>)) f.SetValue(component, System.Activator.CreateInstance(ft));
                else if (ft.IsClass && ft.IsSerializable && ft.GetConstructor(System.Type.EmptyTypes) != null) f.SetValue(component, System.Activator.CreateInstance(ft));
            }
        return component;
    }
}
