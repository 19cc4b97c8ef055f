/*
 * Round trips of the save through ES3 files in a temporary folder and the cloud files held in
 * SteamLocalStore under CloudName. Title boots the title screen in a fresh folder. Restart starts
 * the game again from scene 0 on the same folder, keeping the cloud files. The tests change data,
 * save or quit, break or delete one copy, restart, and check which values come back and that the
 * local and cloud copies agree.
 */
using System.Collections.Generic;
using System.IO;
using Steamworks;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MetaSaveTests
{
    /// <summary>
    /// There is one cloud file per Steam user id.
    /// </summary>
    static string CloudName { get { return "Cloud_save_" + SteamLocalStore.UserId; } }

    // The example's title in a fresh save folder: the data manager has checked in every key.
    static Infinity_mode_data_manager Title(out string dir)
    {
        // The folder is assigned inside the call, so the out parameter and the booted session
        // share one path.
        Session.BootTitle(dir = LobbyWorld.Folder());
        return Infinity_mode_data_manager.Instance;
    }

    // A new start of the game on the same machine: a fresh process (Scenes.Reset), the same save folder, Steam's cloud kept.
    static Infinity_mode_data_manager Restart(string dir)
    {
        // The cloud files are copied before Scenes.Reset and written back after it, so they
        // survive whatever the reset does to the store.
        var cloud = new Dictionary<string, byte[]>(SteamLocalStore.Files);
        Scenes.Reset(dir);
        foreach (var f in cloud) SteamLocalStore.Files[f.Key] = f.Value;
        SceneManager.LoadScene(0);
        UnityHost.Step();
        // The null-conditional lets the wait go on while no title manager exists yet; it ends once
        // the title screen is active, or after 10 s.
        UnityHost.RunUntil(() => Object.FindObjectOfType<Infinite_title_manager>()?.titleScreen.activeSelf == true, 10f);
        return Infinity_mode_data_manager.Instance;
    }

    [Fact]
    public void Progress_saved_in_the_lobby_comes_back_at_the_next_start()
    {
        var dm = Title(out string dir);

        // The first boot already writes SaveFile.es3 with default values.
        Assert.True(File.Exists(Path.Combine(dir, "SaveFile.es3")));
        Assert.Equal(0, dm.current_coin);
        Assert.Equal("Parasol", dm.selected_map);
        Assert.Equal("Normal", ES3.Load<string>("Selected_avatar"));
        Assert.Equal(50f, ES3.Load<float>("BGM_volume"));
        // Only the count of four slots is compared, not their values.
        Assert.Equal(new List<bool> { true, false, false, false }.Count, ES3.Load<List<bool>>("Equiped_soul_code_slots").Count);
        // Right after boot, the cloud copy holds exactly the raw text of the local save file.
        Assert.Equal(ES3.LoadRawString("SaveFile.es3"), SteamLocalStore.FileText(CloudName));

        dm.current_coin = 1234;
        dm.selected_map = "Spark";
        dm.spark_opened_level = 4;
        BattleStaticData.selectedWeapon = "Rocket";
        BattleStaticData.weapon_opened["Rocket"] = true;
        dm.All_Save_lobby_data();
        // Without this call the restart would find only what All_Save_lobby_data wrote locally.
        Steam_complete_manager.Instance.Close_game_save();   // what the lobby's quit hook does

        dm = Restart(dir);
        Assert.Equal(1234, dm.current_coin);
        Assert.Equal("Spark", dm.selected_map);
        Assert.Equal(4, dm.spark_opened_level);
        Assert.Equal("Rocket", BattleStaticData.selectedWeapon);
        Assert.True(BattleStaticData.weapon_opened["Rocket"]);
        Assert.True(UnityHost.Exceptions.Count == 0, LobbyWorld.Errors());
    }

    [Fact]
    public void Quit_keeps_a_back_up_and_the_cloud_copy_restores_a_lost_save()
    {
        var dm = Title(out string dir);
        dm.current_coin = 777;
        dm.All_Save_lobby_data();
        LobbyWorld.Click(Object.FindObjectOfType<Infinite_title_manager>().menu.transform.Find("Quit"));   // the title's quit button

        Assert.True(UnityHost.QuitRequested);
        // On quit, Back_up.es3 is a byte-for-byte copy of the save file.
        Assert.Equal(ES3.LoadRawString("SaveFile.es3"), ES3.LoadRawString("Back_up.es3"));
        Assert.Contains("777", SteamLocalStore.FileText(CloudName));

        // Another machine: nothing local, the Steam cloud holds the save.
        Directory.Delete(dir, true);
        // The folder is recreated empty, so the restart has only the cloud copy to load from.
        Directory.CreateDirectory(dir);
        dm = Restart(dir);
        // Coins are stored under the key Ethereum; 777 must come back both in the key and in the
        // manager.
        Assert.Equal(777, ES3.Load<int>("Ethereum"));
        Assert.Equal(777, dm.current_coin);
        Assert.True(UnityHost.Exceptions.Count == 0, LobbyWorld.Errors());
    }

    [Fact]
    public void The_lobbys_quit_button_saves_the_lobby_then_quits()
    {
        var lobby = LobbyWorld.Open();
        Infinity_mode_data_manager.Instance.current_coin = 555;   // coins gained in the lobby, not yet saved
        UnityHost.RunUntil(() => MoreMountains.TopDownEngine.InputManager.Instance.InputDetectionActive, 10f);
        LobbyWorld.Tap("Player1_Pause");   // the pause menu, then its Quit
        LobbyWorld.Click(lobby.lobby_pause_splash.transform.Find("Quit"));

        Assert.True(UnityHost.QuitRequested);
        Assert.Equal(555, ES3.Load<int>("Ethereum"));
        Assert.Equal(ES3.LoadRawString("SaveFile.es3"), ES3.LoadRawString("Back_up.es3"));
        // The cloud file is JSON in which each key holds its data under a value field; 555 must be
        // there after quitting from the lobby.
        Assert.Equal(555, (int)Newtonsoft.Json.Linq.JObject.Parse(SteamLocalStore.FileText(CloudName))["Ethereum"]["value"]);
        Assert.True(UnityHost.Exceptions.Count == 0, LobbyWorld.Errors());
    }

    [Fact]
    public void Reset_save_puts_back_the_defaults_locally_and_in_the_cloud()
    {
        var dm = Title(out _);
        ES3.Save<int>("Ethereum", 500);
        ES3.Save<string>("Selected_avatar", "Nerd");
        ES3.Save<string>("Stray_key", "x");

        // The reset must restore the defaults, remove keys it does not know, such as Stray_key,
        // and push the result to the cloud.
        dm.Init_all_data();

        Assert.Equal(0, ES3.Load<int>("Ethereum"));
        Assert.Equal("Normal", ES3.Load<string>("Selected_avatar"));
        Assert.False(ES3.KeyExists("Stray_key"));
        Assert.Equal(ES3.LoadRawString("SaveFile.es3"), SteamLocalStore.FileText(CloudName));
        Assert.True(UnityHost.Exceptions.Count == 0, LobbyWorld.Errors());
    }

    [Fact]
    public void A_broken_cloud_save_is_dropped_and_the_back_up_restored()
    {
        var dm = Title(out string dir);
        dm.current_coin = 321;
        dm.parasol_current_level = 20;
        dm.All_Save_lobby_data();
        Application.Quit();   // OnApplicationQuit writes Back_up.es3
        // The cloud copy is replaced with text that is not valid JSON.
        SteamLocalStore.Files[CloudName] = System.Text.Encoding.UTF8.GetBytes("{broken");

        dm = Restart(dir);
        Assert.Equal(321, dm.current_coin);
        // The saved level 20 is expected back as 15, both in the manager and in the
        // Parasol_security_level key.
        Assert.Equal(15, dm.parasol_current_level);
        Assert.Equal(15, ES3.Load<int>("Parasol_security_level"));
        // After the restart the cloud holds a valid copy again, with the 321 coins.
        Assert.Equal(321, (int)Newtonsoft.Json.Linq.JObject.Parse(SteamLocalStore.FileText(CloudName))["Ethereum"]["value"]);
        Assert.True(UnityHost.Exceptions.Count == 0, LobbyWorld.Errors());
    }

    // The quests of the game's dialogue database that the save keeps, in the persistent Dialogue Manager.
    static void Quests()
    {
        // A new database with three quests, all starting Active; ResetDatabase makes it the
        // current quest state.
        var db = ScriptableObject.CreateInstance<PixelCrushers.DialogueSystem.DialogueDatabase>();
        foreach (var q in new[] { "Open_soul_code", "Parasol_clear_1", "Bunny_canon_slay" })
            db.items.Add(new PixelCrushers.DialogueSystem.DialogueDatabaseQuest { name = q, initialState = PixelCrushers.DialogueSystem.QuestState.Active });
        PixelCrushers.DialogueSystem.DialogueManager.instance.databaseManager.defaultDatabase = db;
        PixelCrushers.DialogueSystem.DialogueManager.ResetDatabase();
    }

    [Fact]
    public void Quest_states_saved_at_run_end_are_restored_and_reset_with_the_save()
    {
        var dm = Title(out string dir);
        Quests();
        PixelCrushers.DialogueSystem.QuestLog.SetQuestState("Parasol_clear_1", PixelCrushers.DialogueSystem.QuestState.Success);
        // The quest state is written to the save, and Close_game_save then pushes it to the cloud
        // before the restart.
        dm.Save_dialogue_state();
        Steam_complete_manager.Instance.Close_game_save();

        dm = Restart(dir);
        // After the restart the database has to be set up again, and until Load_dialogue_state
        // runs every quest reads Active.
        Quests();
        Assert.Equal(PixelCrushers.DialogueSystem.QuestState.Active, PixelCrushers.DialogueSystem.QuestLog.GetQuestState("Parasol_clear_1"));
        dm.Load_dialogue_state();
        Assert.Equal(PixelCrushers.DialogueSystem.QuestState.Success, PixelCrushers.DialogueSystem.QuestLog.GetQuestState("Parasol_clear_1"));
        // A quest that was never changed is still Active after the load.
        Assert.Equal(PixelCrushers.DialogueSystem.QuestState.Active, PixelCrushers.DialogueSystem.QuestLog.GetQuestState("Bunny_canon_slay"));

        dm.Init_all_data();
        // The data reset also puts the quest back to its initial Active state.
        Assert.Equal(PixelCrushers.DialogueSystem.QuestState.Active, PixelCrushers.DialogueSystem.QuestLog.GetQuestState("Parasol_clear_1"));
        Assert.True(UnityHost.Exceptions.Count == 0, LobbyWorld.Errors());
    }
}
