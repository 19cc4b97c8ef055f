/*
 * Declares shared data types and static state for settings, battle progress and enemy tuning.
 * Setting_event broadcasts a setting change through MMEventManager. Settings_static_data and
 * BattleStaticData keep their values in static fields for the whole run, and other code reads and
 * writes them directly. Security_variables groups enemy stat modifiers and can rebuild them all at
 * once.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using UnityEngine.SceneManagement;


using MoreMountains.Feedbacks;
using MoreMountains.InventoryEngine;
using MoreMountains.Tools;
using MoreMountains.TopDownEngine;

using Kryz.CharacterStats;

using UnityEngine.InputSystem;
using PixelCrushers.DialogueSystem;



/// <summary>
/// Pairs a name with a TextMeshPro font asset and is serializable, so lists of it can be edited in
/// the Unity inspector.
/// </summary>
[System.Serializable]
public class Font_data
{
	public string font_name;
	public TMPro.TMP_FontAsset font_asset;


}


/// <summary>
/// Pairs a content name with its lock flag. Because it is a struct, an entry read from a list is a
/// copy, and changing that copy leaves the stored entry unchanged.
/// </summary>
[System.Serializable]
public struct Content_lock_struct
{
    public string content_name;
    public bool is_content_lock;

    public Content_lock_struct(string c_name, bool is_lock)
	{
        this.content_name = c_name;
        this.is_content_lock = is_lock;
    }
}

public struct Setting_event
{
    public Setting_type EventType;
    public Character OriginCharacter;

    /// <summary>
    /// One instance shared by every Trigger call, so no new event is built each time.
    /// </summary>
    static Setting_event e;

    public Setting_event(Setting_type eventType, Character originCharacter)
    {
        EventType = eventType;
        OriginCharacter = originCharacter;
    }

    /// <summary>
    /// Overwrites both fields of the shared instance and then raises it. The event is a struct, so
    /// listeners get a copy of these values. OriginCharacter is null when no character is passed.
    /// </summary>
    public static void Trigger(Setting_type eventType, Character originCharacter = null)
    {
        e.EventType = eventType;
        e.OriginCharacter = originCharacter;
        MMEventManager.TriggerEvent(e);
    }
}



/// <summary>
/// Enemy and spawn stat modifiers. The three spawn interval bonuses start from 1, and the rest use
/// the parameterless StatVariable constructor.
/// </summary>
[System.Serializable]
public class Security_variables
{
    public StatVariable normal_enemy_dmg = new StatVariable();
    public StatVariable normal_enemy_hp = new StatVariable();
    public StatVariable normal_enemy_speed = new StatVariable();

    public StatVariable elite_enemy_dmg = new StatVariable();
    public StatVariable elite_enemy_hp = new StatVariable();
    public StatVariable elite_enemy_speed = new StatVariable();

    public StatVariable boss_enemy_dmg = new StatVariable();
    public StatVariable boss_enemy_hp = new StatVariable();
    public StatVariable boss_enemy_speed = new StatVariable();

    public StatVariable boss_pattern_interval = new StatVariable();

    public StatVariable enemies_spawn_interval_bonus = new StatVariable(1);
    public StatVariable enemies_last_spawn_interval_bonus = new StatVariable(1);
    public StatVariable enemies_end_spawn_interval_bonus = new StatVariable(1);


    public StatVariable food_drop_reduction = new StatVariable();


    /// <summary>
    /// Replaces every field with a new StatVariable that has the same starting value as its field
    /// initializer, so modifiers added to the old objects are lost. Code that kept a reference to
    /// an old object still sees that old object.
    /// </summary>
    public void Reset_all_variables()
	{
        normal_enemy_dmg = new StatVariable();
        normal_enemy_hp = new StatVariable();
        normal_enemy_speed = new StatVariable();

        elite_enemy_dmg = new StatVariable();
        elite_enemy_hp = new StatVariable();
        elite_enemy_speed = new StatVariable();

        boss_enemy_dmg = new StatVariable();
        boss_enemy_hp = new StatVariable();
        boss_enemy_speed = new StatVariable();

        boss_pattern_interval = new StatVariable();

        food_drop_reduction = new StatVariable();

        enemies_spawn_interval_bonus = new StatVariable(1);
        enemies_last_spawn_interval_bonus = new StatVariable(1);
        enemies_end_spawn_interval_bonus = new StatVariable(1);
    }
}









public class Settings_static_data
{
    //settings
    public static FullScreenMode mode = FullScreenMode.ExclusiveFullScreen;
    public static Vector2 resolution = Vector2.zero;
    public static float bgm_vol = -1;
    public static float sfx_vol = -1;
    public static string lang = "";

	public static string[] support_languages = { "English", "Korean", "ChineseSimplified", "Portuguese", "Japanese", "German", "French", "Spanish", "ChineseTraditional" };

    public static string fps = "60";
    /// <summary>
    /// Writes only static fields, so calling it on any instance resets the shared settings to their
    /// initializer values. support_languages is left as it is.
    /// </summary>
    public void Reset()
    {
        Settings_static_data.mode = FullScreenMode.ExclusiveFullScreen;
        Settings_static_data.resolution = Vector2.zero;
        Settings_static_data.bgm_vol = -1;
        Settings_static_data.sfx_vol = -1;
        Settings_static_data.lang = "";
        Settings_static_data.fps = "60";
    }
}



public class BattleStaticData
{
	#region WEAPONS
	public static Dictionary<string, bool> weapon_opened = new Dictionary<string, bool> { };

    public static string selectedWeapon = "Gauntlet";
    #endregion WEAPONS


    #region SOULCODE
    /// <summary>
    /// Starts as null, unlike the neighbouring lists, so readers must handle null until it is
    /// assigned.
    /// </summary>
    public static List<Content_lock_struct> soul_code_list = null;
    public static List<string> equip_soulcodes = new List<string>();
    public static int soul_gem_count = 0;
    public static List<bool> soulcode_slots = new List<bool>();
    public static QuestState open_soul_code = QuestState.Active;

    public static List<bool> parasol_lv_clear_data_seen_list = null;
    public static List<bool> spark_lv_clear_data_seen_list = null;
    public static List<bool> lormevan_lv_clear_data_seen_list = null;
    public static List<bool> valkyries_data_seen_list = null;
    #endregion SOULCODE


    #region UPGRADE
    public static Dictionary<string, int> upgrade_elements_lv = new Dictionary<string, int> { };
    public static Dictionary<string, float> upgrade_elements_value = new Dictionary<string, float> { };

    #endregion UPGRADE

    #region COSTUME
    public static Dictionary<string, bool> avatars = new Dictionary<string, bool> { };
    public static Dictionary<string, bool> avatar_locked = new Dictionary<string, bool> { };
    public static string selected_avatar = "Normal";
    public static List<string> unlocked_avatar_list = new List<string>();
    #endregion COSTUME

}
