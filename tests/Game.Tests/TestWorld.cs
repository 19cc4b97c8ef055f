using System.Collections.Generic;
using System.IO;
using UnityEngine;

// The one reset every support helper starts with: a fresh world (UnityHost.Reset also clears the package stand-ins),
// a fresh save folder, and the game's static fields as a fresh start of the game holds them.
public static class TestWorld
{
    public static string Reset()
    {
        UnityHost.Reset();
        string dir = Path.Combine(Path.GetTempPath(), "test_" + System.Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        UnityHost.PersistentDataPath = dir;
        Steamworks.SteamLocalStore.Reset();
        UnityEngine.AddressableAssets.Addressables.ClearRegistry();

        new Settings_static_data().Reset();
        BattleStaticData.weapon_opened = new Dictionary<string, bool>();
        BattleStaticData.selectedWeapon = "Gauntlet";
        BattleStaticData.soul_code_list = null;
        BattleStaticData.equip_soulcodes = new List<string>();
        BattleStaticData.soul_gem_count = 0;
        BattleStaticData.soulcode_slots = new List<bool>();
        BattleStaticData.open_soul_code = PixelCrushers.DialogueSystem.QuestState.Active;
        BattleStaticData.parasol_lv_clear_data_seen_list = null;
        BattleStaticData.spark_lv_clear_data_seen_list = null;
        BattleStaticData.lormevan_lv_clear_data_seen_list = null;
        BattleStaticData.valkyries_data_seen_list = null;
        BattleStaticData.upgrade_elements_lv = new Dictionary<string, int>();
        BattleStaticData.upgrade_elements_value = new Dictionary<string, float>();
        BattleStaticData.avatars = new Dictionary<string, bool>();
        BattleStaticData.avatar_locked = new Dictionary<string, bool>();
        BattleStaticData.selected_avatar = "Normal";
        BattleStaticData.unlocked_avatar_list = new List<string>();
        Avatar_condition_data.unlocked_avatar_list = new List<string>();
        Steam_complete_manager.is_logined = false;
        Steam_complete_manager.save_file_name = "";
        Lobby_manager.is_first_game_on = true;
        Infinite_title_manager.is_initialize = false;
        PhotosesitiveManager.isFirstView = true;
        EnemyCachingManager.enemyInfos.Clear();
        EnemyCachingManager.enemyPoolers.Clear();
        Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_myCharacter.character_status_base = null;
        Infinity_mode_game_manager.instance = null;
        return dir;
    }
}
