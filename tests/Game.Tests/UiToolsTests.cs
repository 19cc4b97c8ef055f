using System.Collections.Generic;
using System.Linq;
using Dorsatra.Roguelike;
using MoreMountains.TopDownEngine;
using PixelCrushers.DialogueSystem;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class UiToolsTests
{
    static Health Dummy(string name, int hp, Vector3 at)
    {
        var go = new GameObject(name) { tag = "Enemy" };
        go.transform.position = at;
        var c = go.AddComponent<Character>();
        var h = go.AddComponent<Health>();
        h.InitialHealth = h.MaximumHealth = hp;
        c._health = h;
        return h;
    }

    static void Tap(KeyCode key)
    {
        UnityHost.PressKey(key);
        UnityHost.Step();
        UnityHost.ReleaseKey(key);
        UnityHost.Step();
    }

    [Fact]
    public void Debug_tools_do_what_their_buttons_and_keys_say()
    {
        UiSupport.Fresh();
        UnityHost.RegisterScene("Test_level", () => new GameObject("Test_level_floor"));
        UnityHost.SetBuildScenes("Title", "Lobby_scene", "Test_level");
        SceneManager.LoadScene("Test_level");
        UnityHost.Step(2);

        Health player = null, target = null;
        Level_and_AI_test_manager levels = null;
        GameObject slimePrefab = null, panel = null;
        UnityHost.Batch(() =>
        {
            player = Dummy("Player", 100, Vector3.zero);
            player.gameObject.tag = "Player";
            var tools = new GameObject("Test_tools");
            tools.AddComponent<Test_manager>().player = player.gameObject;
            tools.AddComponent<Restarter>();
            target = Dummy("Target_dummy", 50, new Vector3(2, 0, 0));
            var attack = tools.AddComponent<Test_attack>();
            typeof(Test_attack).GetField("target", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(attack, target);
            typeof(Test_attack).GetField("damage", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(attack, 7);

            levels = UiSupport.Ui<Level_and_AI_test_manager>(null, "Debug_menu");
            levels.level_dropdown = UiSupport.Ui<TMP_Dropdown>(levels.gameObject, "Levels");
            levels.enemy_dropdown = UiSupport.Ui<TMP_Dropdown>(levels.gameObject, "Enemies");
            levels.level_dropdown.AddOptions(new List<string> { "Level A", "Level B", "Level C" });
            levels.enemy_dropdown.AddOptions(new List<string> { "Slime" });
            levels.levels = new[] { new GameObject("Level_A"), new GameObject("Level_B") };
            slimePrefab = UnityHost.Prefab("Slime", go =>
            {
                go.tag = "Enemy";
                var h = go.AddComponent<Health>();
                h.InitialHealth = h.MaximumHealth = 30;
            });
            levels.enemies = new[] { slimePrefab };
            levels.spawn_point = new GameObject("Spawn_point").transform;
            levels.spawn_point.position = new Vector3(5, 5, 0);
            panel = UiSupport.Ui<CanvasGroup>(levels.gameObject, "Panel").gameObject;
            panel.SetActive(false);
        });
        UnityHost.Step(2);

        Tap(KeyCode.Keypad0);                    // Test_manager: one point of damage to the player
        Assert.Equal(99, player.CurrentHealth);
        Tap(KeyCode.Space);                      // Test_attack: its damage to its target
        Assert.Equal(43, target.CurrentHealth);

        levels.Open_panel(panel);
        Assert.True(panel.activeSelf);
        Assert.Equal(1f, panel.GetComponent<CanvasGroup>().alpha);
        levels.level_dropdown.value = 1;
        levels.Create_level();
        Assert.True(levels.levels[1].activeSelf && !levels.levels[0].activeSelf);
        levels.Create_enemy();
        UnityHost.Step();
        var spawned = System.Array.Find(GameObject.FindGameObjectsWithTag("Enemy"), e => e.name.StartsWith("Slime"));
        Assert.NotNull(spawned);
        Assert.Equal(new Vector3(5, 5, 0), spawned.transform.position);
        var slime = spawned.GetComponent<Health>();
        Tap(KeyCode.Minus);                      // ten damage to every enemy
        Assert.Equal(20, slime.CurrentHealth);
        Assert.Equal(33, target.CurrentHealth);
        Tap(KeyCode.Plus);                       // ten health back
        Assert.Equal(30, slime.CurrentHealth);
        levels.level_dropdown.value = 2;         // a level the menu lists but does not hold: nothing changes
        levels.Create_level();
        Assert.True(levels.levels[1].activeSelf);
        levels.All_reset();
        UnityHost.Step();
        Assert.False(levels.levels[1].activeSelf);
        Assert.Empty(GameObject.FindGameObjectsWithTag("Enemy"));
        levels.Close_panel(panel);
        Assert.False(panel.activeSelf);

        Tap(KeyCode.R);                          // Restarter: the scene starts over
        UnityHost.Step();
        Assert.Equal("Test_level", SceneManager.GetActiveScene().name);
        Assert.Null(GameObject.Find("Level_A"));
        Assert.NotNull(GameObject.Find("Test_level_floor"));
        Assert.Empty(UnityHost.Exceptions);
    }
    [Fact]
    public void Save_tools_set_security_quests_avatars_and_round_trip_combat_data()
    {
        UiSupport.Fresh();
        Settings_static_data.lang = "English";
        Security_test_manager security = null;
        Condition_data_test_manager conditions = null;
        Avatar_test_manager avatars = null;
        EaseSaveLoadTestScript combat = null;
        UnityHost.Batch(() =>
        {
            new GameObject("Infinity_mode_data_manager").AddComponent<Infinity_mode_data_manager>();
            new GameObject("Story_event_manager").AddComponent<Story_event_manager>();
            // the lobby's soul-code/avatar manager, published as the lobby would (its panels are the meta job's)
            var lobby = new GameObject("Upgrade_soulcode_manager");
            lobby.SetActive(false);
            var codes = lobby.AddComponent<Upgrade_soulcode_manager>();
            codes.avatar_buttons = new[] { new GameObject("Normal"), new GameObject("Doctor"), new GameObject("Ninja") };
            Upgrade_soulcode_manager.instance = codes;
            var tools = new GameObject("Test_tools");
            security = tools.AddComponent<Security_test_manager>();
            conditions = tools.AddComponent<Condition_data_test_manager>();
            avatars = tools.AddComponent<Avatar_test_manager>();
            combat = tools.AddComponent<EaseSaveLoadTestScript>();
        });
        UnityHost.Step(2);
        Infinity_mode_data_manager.Instance.All_load_lobby_data();
        ES3.Save("Ending_fake", QuestState.Success);   // a save past the first ending (else the lobby's ending scene would play)
        ES3.Save("Ending_real", QuestState.Success);

        security.set_opened_security_level = 8;
        security.set_security_level = 5;
        security.Set_security_levels();
        Assert.Equal("Parasol", ES3.Load<string>("Selected_map"));
        Assert.Equal(8, ES3.Load<int>("Parasol_opened_security_level"));
        Assert.Equal(5, ES3.Load<int>("Parasol_security_level"));
        Assert.Equal(8, ES3.Load<int>("Parasol_last_opened_security_level"));
        Assert.Equal(8, Infinity_mode_data_manager.Instance.parasol_opened_level);

        // a quest set back by hand: the story check opens it again (Parasol is past level 6)
        conditions.queststate_name = "Get_secret_parasol";
        conditions.quest_state = QuestState.Unassigned;
        conditions.Set_quest_state();
        Assert.Equal(QuestState.Active, ES3.Load<QuestState>("Get_secret_parasol"));
        conditions.Set_quest_state("Lormevan_episode_02", QuestState.Success);
        Assert.Equal(QuestState.Success, ES3.Load<QuestState>("Lormevan_episode_02"));
        conditions.queststate_name = "No_such_quest";   // a name the save does not hold is not written
        conditions.Set_quest_state();
        Assert.False(ES3.KeyExists("No_such_quest"));

        avatars.avatar_name = "Ninja";
        avatars.Unlock_avatar();
        Assert.False(ES3.Load<bool>("Ninja_locked"));
        Assert.False(ES3.Load<bool>("Ninja"));
        avatars.Set_avatar();
        Assert.True(ES3.Load<bool>("Ninja"));
        Assert.True(ES3.Load<bool>("Doctor_locked"));

        combat.SaveCombatData();
        combat.SaveCombatData();
        Assert.Equal(2, combat.num);
        var data = ES3.Load<CombatData>("newData_1");
        Assert.Equal(300, data.dpsByLevelDic[3]);
        Assert.Equal(new List<string> { "rabbit", "dragon" }, data.killedBosses);
        UnityHost.Log.Clear();
        combat.LoadCombatData();
        Assert.Equal(2, UnityHost.Log.Count);
        Assert.Empty(UnityHost.Exceptions);
    }

    [Fact]
    public void Cheat_keys_answer_only_on_the_listed_test_devices()
    {
        PlayerSupport.Reset();
        PlayerSupport.World();
        var player = PlayerSupport.Player(Vector3.zero);
        var addons = Addon_manager.instance;
        var testButton = new GameObject("Addon_test_button");
        testButton.SetActive(false);
        addons.testing_buttons = new List<GameObject> { testButton };
        var meter = new GameObject("Damage_meter").AddComponent<Damage_meter_manager>();
        meter.new_damage_meter_panel_button = new GameObject("Damage_meter_test_button");
        meter.new_damage_meter_panel_button.SetActive(false);
        UnityHost.Run(0.2f);
        var data = Infinity_mode_data_manager.Instance;

        // this machine is not a test device: the keys do nothing
        Assert.False(data.Is_test_device());
        foreach (var key in new[] { KeyCode.M, KeyCode.L, KeyCode.K }) Tap(key);
        Assert.False(testButton.activeSelf);
        Assert.False(meter.new_damage_meter_panel_button.activeSelf);
        Assert.Equal(1f, Time.timeScale);

        // listed as a test device (the list the game keeps): the same keys answer
        data.test_device_id.Add(SystemInfo.deviceName);
        Assert.True(data.Is_test_device());
        Tap(KeyCode.M);
        Assert.True(testButton.activeSelf);
        Assert.True(meter.new_damage_meter_panel_button.activeSelf);
        Tap(KeyCode.L);
        Assert.Equal(2f, Time.timeScale);
        Assert.Equal(0.04f, Time.fixedDeltaTime, 4);
        Tap(KeyCode.K);
        Assert.Equal(1f, Time.timeScale);
        Tap(KeyCode.M);
        Assert.False(testButton.activeSelf);
        Assert.Empty(UnityHost.Exceptions);
    }
    [Fact]
    public void Title_F1_resets_the_save_only_on_a_test_device()
    {
        UiSupport.Fresh();
        Settings_static_data.lang = "English";
        Infinite_title_manager title = null;
        UnityHost.Batch(() =>
        {
            new GameObject("Main Camera", typeof(Camera)) { tag = "MainCamera" };
            new GameObject("Infinity_mode_data_manager").AddComponent<Infinity_mode_data_manager>();
            var options = new GameObject("Game_option_manager");
            options.SetActive(false);
            Game_option_manager.instance = options.AddComponent<Game_option_manager>();
            var canvas = UiSupport.Child(null, "Title_canvas");
            title = canvas.AddComponent<Infinite_title_manager>();
            title.blind = UiSupport.Ui<CanvasGroup>(canvas, "Blind");
            title.mainCanvas = UiSupport.Child(canvas, "Main");
            title.titleScreen = UiSupport.Child(canvas, "Title_screen");
            title.start_btn = UiSupport.Ui<Button>(title.mainCanvas, "Start");
            title.menu = UiSupport.Child(title.mainCanvas, "Menu");
            title.reset_panel = UiSupport.Child(title.mainCanvas, "Reset_panel");
            title.complete_panel = UiSupport.Child(title.mainCanvas, "Complete_panel");
            title.complete_panel.SetActive(false);
            title.reset_ask_text = UiSupport.Ui<TextMeshProUGUI>(title.reset_panel, "Ask");
            title.dataInitBtn = UiSupport.Child(title.menu, "Data_init");
            title.stage3DataInitBtn = UiSupport.Child(title.menu, "Stage3_data_init");
        });
        UnityHost.Step(2);
        ES3.Save("Ethereum", 777);
        ES3.Save("Parasol_opened_security_level", 9);
        var data = Infinity_mode_data_manager.Instance;

        Tap(KeyCode.F1);                          // not a test device: nothing happens
        UnityHost.Step(2);
        Assert.Equal(777, ES3.Load<int>("Ethereum"));
        Assert.False(title.complete_panel.activeSelf);

        data.test_device_id.Add(SystemInfo.deviceName);
        Tap(KeyCode.F1);
        UnityHost.Step(2);
        Assert.Equal(0, ES3.Load<int>("Ethereum"));
        Assert.Equal(1, ES3.Load<int>("Parasol_opened_security_level"));
        Assert.True(title.complete_panel.activeSelf);
        Assert.False(title.reset_panel.activeSelf);
        UnityHost.Run(2.1f);
        Assert.False(title.complete_panel.activeSelf);
        Assert.Empty(UnityHost.Exceptions);
    }
    [Fact]
    public void Addon_test_panels_pause_and_the_demo_ends_after_the_last_wave()
    {
        PlayerSupport.Reset();
        PlayerSupport.World();
        var player = PlayerSupport.Player(Vector3.zero);
        var run = PlayerSupport.RunManager();
        Addon_testManager tests = null;
        AddonTestChecker duo = null, other = null;
        Button critical = null, bolt = null;
        Demo_controller demo = null;
        Health enemy = null;
        UnityHost.Batch(() =>
        {
            new GameObject("Damage_meter").AddComponent<Damage_meter_manager>();
            UiSupport.RunVolume();
            UiSupport.RunGameManager();
            var canvas = UiSupport.Child(null, "Test_canvas");
            tests = canvas.AddComponent<Addon_testManager>();
            tests.addonTestPanel = UiSupport.Child(canvas, "Addon_test_panel");
            tests.weaponTestPanel = UiSupport.Child(canvas, "Weapon_test_panel");
            tests.relicTestPanel = UiSupport.Child(canvas, "Relic_test_panel");
            foreach (var p in new[] { tests.addonTestPanel, tests.weaponTestPanel, tests.relicTestPanel }) p.SetActive(false);
            critical = UiSupport.Ui<Button>(tests.addonTestPanel, "ACR_014");
            bolt = UiSupport.Ui<Button>(tests.addonTestPanel, "ABO_024");
            duo = UiSupport.Ui<AddonTestChecker>(tests.addonTestPanel, "ADU_016");
            duo.gameObject.AddComponent<Button>().interactable = false;
            duo.addonA = critical; duo.addonB = bolt;
            other = UiSupport.Ui<AddonTestChecker>(tests.addonTestPanel, "ADU_026");
            other.gameObject.AddComponent<Button>().interactable = false;
            other.addonA = critical; other.addonB = UiSupport.Ui<Button>(tests.addonTestPanel, "ARE_044");
            tests.testCheckers = new List<AddonTestChecker> { duo, other };

            demo = new GameObject("Demo_controller").AddComponent<Demo_controller>();
            demo.demo_end_panel = UiSupport.Child(canvas, "Demo_end");
            demo.demo_end_panel.SetActive(false);
            enemy = Dummy("Slime", 30, new Vector3(3, 0, 0));
        });
        UnityHost.Step(2);

        tests.OnOffAddonPanel();
        Assert.True(tests.addonTestPanel.activeSelf);
        Assert.True(GameManager.Instance.Paused);
        Assert.Equal(0f, Time.timeScale);
        critical.interactable = false;   // both parts of the duo were taken from the panel
        bolt.interactable = false;
        Damage_meter_manager.instance.total_damage = 500;
        tests.CheckersActive();
        Assert.True(duo.isActivate && duo.GetComponent<Button>().interactable);
        Assert.False(other.isActivate || other.GetComponent<Button>().interactable);
        Assert.Equal(0f, Damage_meter_manager.instance.total_damage);
        tests.OnOffAddonPanel();
        Assert.False(tests.addonTestPanel.activeSelf);
        UnityHost.Run(0.6f);                               // the game's unpause comes after its short unfreeze
        Assert.False(GameManager.Instance.Paused);
        Assert.Equal(1f, Time.timeScale);

        // the demo build: once the waves have run, the enemies die and the end panel shows
        UnityHost.Run(0.5f);
        Assert.False(demo.demo_end_panel.activeSelf);
        run.is_spawning = true;
        UnityHost.Run(0.5f);
        Assert.False(demo.demo_end_panel.activeSelf);
        run.is_spawning = false;
        UnityHost.Step(2);
        Assert.True(demo.demo_end_panel.activeSelf);
        Assert.True(enemy.CurrentHealth <= 0);
        Assert.True(GameManager.Instance.Paused);
        Assert.Empty(UnityHost.Exceptions);
        UnityHost.SetBuildScenes("Title_scene", "Lobby_scene");
        demo.Go_to_title();
        UnityHost.Step();
        Assert.Equal("Title_scene", SceneManager.GetActiveScene().name);
        UnityHost.Run(0.6f);
        Assert.False(GameManager.Instance.Paused);
        Assert.Equal(1f, Time.timeScale);
        // (the game manager's delayed unfreeze then reaches for the run's player, gone with the run scene: left as the game has it)
    }
    [Fact]
    public void Backup_testers_spawn_a_test_level_and_pick_weighted_numbers()
    {
        UiSupport.Fresh();
        Test_simulator sim = null;
        GameObject startButton = null;
        UnityHost.Batch(() =>
        {
            var go = new GameObject("Test_simulator");
            sim = go.AddComponent<Test_simulator>();
            sim.TEST = true;
            sim.level_checker = UiSupport.Ui<TextMeshProUGUI>(null, "Level_text");
            sim.level_checker.gameObject.SetActive(false);
            startButton = sim.level_start_button = new GameObject("Level_start");
            var prefab = UnityHost.Prefab("Slime", p => p.AddComponent<Health>());
            sim.level_1_monsters = new List<GameObject> { prefab, prefab };
            var pos = new GameObject("Spawn").transform;
            pos.position = new Vector3(4, 1, 0);
            sim.random_spawn_poses = new List<Transform> { pos };
            new GameObject("Audio_test").AddComponent<Master_audio_test>();
            new GameObject("Random_test").AddComponent<randomPicker_test>();
        });
        UnityHost.Step(2);
        Assert.Equal(0.5f, DarkTonic.MasterAudio.MasterAudio.GetBusVolume("Other"));
        Assert.Equal(2, sim.current_spawned_level_1_monsters.Count);
        Assert.All(sim.current_spawned_level_1_monsters, m => Assert.False(m.activeSelf));

        sim.Level_start_button();
        UnityHost.Step();
        Assert.Equal("Level :1", sim.level_checker.text);
        Assert.False(startButton.activeSelf);
        Assert.All(sim.current_spawned_level_1_monsters, m => Assert.True(m.activeSelf && m.transform.position == new Vector3(4, 1, 0)));
        Assert.Equal(2, sim.alive_monsters.Count);
        sim.level_start = false;   // the level's monsters are down
        UnityHost.Step(2);
        Assert.True(startButton.activeSelf);

        UnityHost.Log.Clear();
        for (int i = 0; i < 200; i++)   // left clicks: a weighted pick each (weights 0.1 / 0.7 / 0.2)
        {
            UnityHost.SetMouseButton(0, true);
            UnityHost.Step();
            UnityHost.SetMouseButton(0, false);
            UnityHost.Step();
        }
        var picks = UnityHost.Log.Select(l => l.Substring(l.IndexOf(": ") + 2)).ToList();
        Assert.Equal(200, picks.Count);
        Assert.All(picks, p => Assert.Contains(p, new[] { "1", "2", "3" }));
        Assert.InRange(picks.Count(p => p == "2"), 110, 170);
        Assert.Empty(UnityHost.Exceptions);
    }
}
