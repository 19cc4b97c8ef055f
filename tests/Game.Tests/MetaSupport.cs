using System;
using System.IO;
using DarkTonic.MasterAudio;
using Dorsatra.Roguelike.TopDown_Custom;
using MoreMountains.Tools;
using MoreMountains.TopDownEngine;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

// Builds the small scene pieces the meta jobs (upgrades, soul codes, avatars, save, achievements, options) rest on.
public static class MetaWorld
{
    public static readonly string[] UpgradeNames = {
        "Upgrade_max_health", "Upgrade_move_speed", "Upgrade_attack_speed", "Upgrade_revive", "Upgrade_exp_drop",
        "Upgrade_ethereum_drop", "Upgrade_magnet_range", "Upgrade_reroll", "Upgrade_totalDamage", "Upgrade_coolDownHaste",
        "Upgrade_closedEnemy_extraDamage", "Upgrade_penaltyWhenStart_damageBonus", "Upgrade_dodge_chance",
        "Upgrade_legendAddon_spawnChance", "Upgrade_recoverHealth_whenBossStart" };

    public static readonly System.Collections.Generic.List<string> Folders = new System.Collections.Generic.List<string>();

    public static string Reset()
    {
        TestWorld.Reset();
        string dir = Path.Combine(Path.GetTempPath(), "meta_" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        Folders.Add(dir);
        UnityHost.PersistentDataPath = dir;
        MMEventManager.Clear();
        MasterAudio.ResetState();
        UnityEngine.AddressableAssets.Addressables.ClearRegistry();
        Steamworks.SteamLocalStore.Reset();
        Steam_complete_manager.is_logined = false;
        Steam_complete_manager.save_file_name = "";
        Settings_static_data.lang = "";
        BattleStaticData.upgrade_elements_lv.Clear();
        BattleStaticData.upgrade_elements_value.Clear();
        BattleStaticData.avatars.Clear();
        Avatar_condition_data.unlocked_avatar_list.Clear();
        BattleStaticData.avatar_locked.Clear();
        BattleStaticData.weapon_opened.Clear();
        BattleStaticData.selected_avatar = "Normal";
        return dir;
    }

    public static GameObject Ui(string name, Transform parent = null)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent);
        return go;
    }

    public static TextMeshProUGUI Text(string name, Transform parent = null)
    {
        return Ui(name, parent).AddComponent<TextMeshProUGUI>();
    }

    public static Button Button(string name, Transform parent = null)
    {
        var b = Ui(name, parent).AddComponent<Button>();
        Text("Text", b.transform);
        return b;
    }

    // The title scene's persistent managers: the camera, the options, the data manager and the Steam manager; one frame runs their Start.
    public static Infinity_mode_data_manager Title()
    {
        Infinity_mode_data_manager dm = null;
        UnityHost.Batch(() =>
        {
            var cam = new GameObject("Main Camera").AddComponent<Camera>();
            cam.tag = "MainCamera";
            new GameObject("EventSystem").AddComponent<UnityEngine.EventSystems.EventSystem>();
            Options();
            dm = new GameObject("Infinity_mode_data_manager").AddComponent<Infinity_mode_data_manager>();
            new GameObject("Steam_complete_manager").AddComponent<Steam_complete_manager>();
        });
        UnityHost.Step();
        return dm;
    }

    public static Coin_text CoinText()
    {
        var coin = Ui("Coin_text").AddComponent<TextMeshProUGUI>();
        return coin.gameObject.AddComponent<Coin_text>();
    }

    public static Game_option_manager Options()
    {
        var o = new GameObject("Game_option_manager").AddComponent<Game_option_manager>();
        o.option_panel = Ui("Option_panel");
        o.setting_panel = Ui("Setting_panel");
        o.language_panel = Ui("Language_panel");
        foreach (var lang in Settings_static_data.support_languages) Button(lang, o.language_panel.transform);
        o.screen_toggle = Ui("Screen_mode").AddComponent<Toggle>();
        o.bgm_slider = Ui("BGM").AddComponent<Slider>();
        o.bgm_value_text = Text("BGM_value");
        o.sfx_slider = Ui("SFX").AddComponent<Slider>();
        o.sfx_value_text = Text("SFX_value");
        o.full_screen_text = Ui("Full_screen_text");
        o.current_lang_text = Text("Current_lang");
        o.language_right_button = Ui("Lang_right");
        o.language_left_button = Ui("Lang_left");
        o.language_right_image = o.language_right_button.AddComponent<Image>();
        o.language_left_image = o.language_left_button.AddComponent<Image>();
        o.language_setting_button = Button("Language");
        o.resolution_setting_button = Button("Resolution").gameObject;
        o.fullscreen_button = Button("Full_screen").gameObject;
        o.bgm_button = Button("BGM_button").gameObject;
        o.sfx_button = Button("SFX_button").gameObject;
        o.fpsText = Text("FPS");
        return o;
    }

    // The player as the lobby/map prefab holds it (model child, health, movement, dash), with the addon manager and pools it reads.
    public static TopDown_custom_myCharacter Player()
    {
        TopDown_custom_myCharacter c = null;
        UnityHost.Batch(() => c = BuildPlayer());
        return c;
    }

    static TopDown_custom_myCharacter BuildPlayer()
    {
        var pools = new GameObject("Global_pools");
        Ui("random_single_relic_pooler", pools.transform).AddComponent<MMSimpleObjectPooler>();
        Ui("SoulcodeGroundAxeHitPool", pools.transform).AddComponent<MMSimpleObjectPooler>();
        var am = new GameObject("Addon_manager").AddComponent<Addon_manager>();
        am.addon_collector = Ui("Addon_collector", am.transform);
        Ui("Duo_collector", am.addon_collector.transform);
        am.addon_connector_ui = Ui("Addon_connector_ui");
        for (int i = 0; i < 2; i++)
        {
            var gem = Ui("Gem_" + i).AddComponent<Image>().gameObject.AddComponent<CheckGemRecover>();
            gem.frameUI = Ui("Frame", gem.transform).AddComponent<Image>();
            gem.gem_on = i == 0;
            am.gemCounters.Add(gem);
        }
        var test_manager = new GameObject("Addon_testManager").AddComponent<Addon_testManager>();
        test_manager.addonTestPanel = Ui("Addon_test_panel");
        test_manager.addonTestPanel.SetActive(false);
        am.pause_soulcode_slots = new Image[4];
        for (int i = 0; i < 4; i++)
        {
            var slot = Ui("Pause_soulcode_slot_" + i);
            slot.AddComponent<Pause_soulcode_slot>();
            am.pause_soulcode_slots[i] = Ui("Icon", Ui("Frame", slot.transform).transform).AddComponent<Image>();
        }
        new GameObject("SoulCodeManager").AddComponent<SoulCodeManager>();

        var player = new GameObject("Player");
        player.AddComponent<CircleCollider2D>();
        player.tag = "Player";
        var model = Ui("KoalaModel", player.transform);
        model.AddComponent<SpriteRenderer>();
        model.AddComponent<Animator>();
        player.AddComponent<TopDown_custom_health>();
        player.AddComponent<TopDown_custom_movement>();
        player.AddComponent<TopDown_custom_dash>();
        var c = player.AddComponent<TopDown_custom_myCharacter>();
        c.CharacterType = Character.CharacterTypes.Player;
        return c;
    }

    // The lobby's meta-upgrade board: one element per C_Meta_upgrade_price_DT row (named as the row), as the lobby scene lays it out.
    public static Infinite_upgrade_manager UpgradeBoard()
    {
        Infinite_upgrade_manager m = null;
        UnityHost.Batch(() => m = BuildBoard());
        return m;
    }

    static Infinite_upgrade_manager BuildBoard()
    {
        var panel = Ui("Upgrade_panel");
        var elements = new GameObject[UpgradeNames.Length];
        var locks = new Content_lock[UpgradeNames.Length];
        for (int i = 0; i < UpgradeNames.Length; i++)
        {
            var e = Ui(UpgradeNames[i], panel.transform);
            e.AddComponent<Button>();
            Ui("Image", e.transform).AddComponent<Image>();
            var checkers = Ui("Level_checker", e.transform);
            for (int j = 0; j < 5; j++) Ui("Check_" + j, checkers.transform).AddComponent<Image>().gameObject.AddComponent<Meta_upgrade_level_checker>().upgrade_name = i;
            Ui("Lock_chain", e.transform);
            elements[i] = e;
            locks[i] = new Content_lock { content_name = UpgradeNames[i], is_content_lock = false };
        }
        var m = new GameObject("Infinite_upgrade_manager").AddComponent<Infinite_upgrade_manager>();
        m.upgrade_elements = elements;
        m.upgrade_locks = locks;
        m.upgrade_panel = panel;
        m.ethereum_text = Text("Ethereum_text");
        m.upgrade_name_txt = Text("Name");
        m.upgrade_description_txt = Text("Description");
        m.selected_upgrade_img = Ui("Selected_img").AddComponent<Image>();
        m.select_mark = Ui("Select_mark").AddComponent<Image>();
        m.upgrade_button = Button("Upgrade_button");
        m.refund_button = Button("Refund_button");
        m.close_button = Button("Close_button");
        m.upgrade_price = Text("Price");
        m.ask_panel = Ui("Ask_panel");
        m.refund_all_btn = Ui("Refund_all");
        return m;
    }

    // The lobby after the title: saved coins, the player and the upgrade board.
    public static Infinite_upgrade_manager Lobby(int coins)
    {
        Reset();
        var dm = Title();
        ES3.Save<int>("Ethereum", coins);
        dm.Load_save_datas();
        CoinText();
        Player();
        var m = UpgradeBoard();
        UnityHost.Step(2);
        return m;
    }

    public static readonly string[] AvatarNames = { "Normal", "Nerd" };
    public static readonly string[] SoulCodes = { "SAP_01", "SAP_02", "SSU_05" };

    // The avatars' animator controllers, under the label the AddressableDataManager loads.
    public static void RegisterAvatars(string label)
    {
        foreach (var a in AvatarNames)
        {
            var anim = new AnimatorOverrideController();
            anim.name = a;
            UnityEngine.AddressableAssets.Addressables.Register(a, anim, label);
        }
    }

    // The lobby with Adam's panel (soul codes and avatars) beside the upgrade board, as the lobby scene holds it.
    public static Upgrade_soulcode_manager SoulLobby(int coins)
    {
        Reset();
        RegisterAvatars("Avatar");
        var dm = Title();
        ES3.Save<int>("Ethereum", coins);
        dm.Load_save_datas();
        CoinText();
        Upgrade_soulcode_manager m = null;
        UnityHost.Batch(() =>
        {
            var adm = new GameObject("AddressableDataManager").AddComponent<AddressableDataManager>();
            adm.AvatarLoadLabel = new UnityEngine.AddressableAssets.AssetLabelReference("Avatar");
            adm.UpgradeNodeAtlas = new UnityEngine.U2D.SpriteAtlas();
            new GameObject("Input_device_checker").AddComponent<Input_device_checker>();
            Player();
            var scm = UnityEngine.Object.FindObjectOfType<SoulCodeManager>();
            scm.code_pairs = new[] { new Soul_code_pair { before = "ACR_011", after = "SAP_01" }, new Soul_code_pair { before = "AIC_011", after = "SAP_02" } };
            scm.soulcode_sets = new Soulcode_set[0];
            scm.synergyPanel = Ui("Synergy_panel");
            BuildBoard();
            m = BuildAdamPanel();
        });
        UnityHost.Step(2);
        return m;
    }

    static Soul_code_button SoulButton(string code, bool equiped, Transform parent)
    {
        var go = Ui(equiped ? "Equiped_" + code : code, parent);
        var b = go.AddComponent<Soul_code_button>();
        b.soul_code = code;
        b.is_equiped_btn = equiped;
        b.base_image = go.AddComponent<Image>();
        b.selected_image = Ui("Selected", go.transform);
        b.lock_image = Ui("Lock", go.transform);
        if (equiped)
        {
            b.base_image = Ui("Base_Image", Ui("Skill_Icon", go.transform).transform).AddComponent<Image>();
            Ui("Lock_Image", go.transform);
            b.selected_buy_slot_image = Ui("Selected_buy", go.transform);
            b.normal_buy_slot_image = Ui("Normal_buy", go.transform);
        }
        return b;
    }

    static Button PriceButton(string name)
    {
        var b = Button(name);
        Text("Price_text", b.transform);
        return b;
    }

    static Upgrade_soulcode_manager BuildAdamPanel()
    {
        var m = new GameObject("Upgrade_soulcode_manager").AddComponent<Upgrade_soulcode_manager>();
        m.adam_panel = Ui("Adam_panel");
        m.adam_panel.SetActive(false);
        m.tab_buttons = new[] { Button("Tab_soulcode"), Button("Tab_avatar") };
        foreach (var t in m.tab_buttons) t.gameObject.AddComponent<Image>();
        m.soulcode_key_guides = new GameObject[0];
        var avatars = Ui("Avatars");
        m.avatar_buttons = new GameObject[AvatarNames.Length];
        for (int i = 0; i < AvatarNames.Length; i++)
        {
            var a = Ui(AvatarNames[i], avatars.transform);
            a.AddComponent<Button>();
            foreach (var c in new[] { "Shadow", "Shadow (1)", "Lock_chain", "Selected_mark" }) Ui(c, a.transform);
            Ui("Image", a.transform).AddComponent<Image>();
            Ui("Lock", Ui("Not_buy", a.transform).transform);
            m.avatar_buttons[i] = a;
        }
        m.name_text = Text("Avatar_name");
        m.description_text = Text("Avatar_description");
        m.description_img = Ui("Avatar_img").AddComponent<Image>();
        m.buy_panel = Ui("Buy_panel");
        m.buy_button = Button("Buy_button");
        m.equip_txt = Text("Equip_txt");
        m.coin_icon = Ui("Coin_icon");
        m.trigger = Ui("Adam_trigger");
        m.canvas_group = Ui("Adam_canvas").AddComponent<CanvasGroup>();
        var codes = Ui("Soul_codes");
        m.soul_code_buttons = new Soul_code_button[SoulCodes.Length];
        for (int i = 0; i < SoulCodes.Length; i++) m.soul_code_buttons[i] = SoulButton(SoulCodes[i], false, codes.transform);
        var slots = Ui("Equiped_slots");
        m.equiped_soulcode_btns = new Soul_code_button[4];
        for (int i = 0; i < 4; i++) m.equiped_soulcode_btns[i] = SoulButton("", true, slots.transform);
        m.soulcode_set_panels = new Soulcode_set_panel[0];
        m.soulcode_name_text = Text("Soulcode_name");
        m.soulcode_description_text = Text("Soulcode_description");
        m.soulcode_couple_panel = Ui("Couple_panel");
        m.soulcode_couple_name_text = Text("Couple_name");
        m.soulcode_couple_description_text = Text("Couple_description");
        m.soulcode_couple_image = Ui("Couple_image").AddComponent<Image>();
        m.buy_soul_code_panel = Ui("Buy_soul_code_panel");
        m.buy_soul_code_button = PriceButton("Buy_soul_code");
        m.equip_soul_button = Button("Equip_soul_code");
        m.equip_off_button = Button("Equip_off");
        m.buy_soul_code_slot_btn = PriceButton("Buy_slot");
        m.buy_soulcode_slot_panel = Ui("Buy_slot_panel");
        m.buy_soulcode_slot_panel.SetActive(false);
        m.show_soulcode_image = Ui("Show_soulcode").AddComponent<Image>();
        m.soulcode_background = Ui("Soulcode_background");
        return m;
    }

    public static string Errors()
    {
        return string.Join("\n", UnityHost.Exceptions);
    }
}

// Every Meta test puts back the process-wide state it touched (statics of the game and of the stand-ins), so the other tests start clean.
public abstract class MetaTest : IDisposable
{
    public virtual void Dispose()
    {
        BattleStaticData.weapon_opened.Clear();
        BattleStaticData.selectedWeapon = "Gauntlet";
        BattleStaticData.soul_code_list = null;
        BattleStaticData.equip_soulcodes = new System.Collections.Generic.List<string>();
        BattleStaticData.soulcode_slots = new System.Collections.Generic.List<bool>();
        BattleStaticData.open_soul_code = PixelCrushers.DialogueSystem.QuestState.Active;
        BattleStaticData.parasol_lv_clear_data_seen_list = null;
        BattleStaticData.spark_lv_clear_data_seen_list = null;
        BattleStaticData.lormevan_lv_clear_data_seen_list = null;
        BattleStaticData.valkyries_data_seen_list = null;
        BattleStaticData.upgrade_elements_lv.Clear();
        BattleStaticData.upgrade_elements_value.Clear();
        BattleStaticData.avatars.Clear();
        BattleStaticData.avatar_locked.Clear();
        BattleStaticData.selected_avatar = "Normal";
        Avatar_condition_data.unlocked_avatar_list.Clear();
        Settings_static_data.lang = "";
        Settings_static_data.fps = "60";
        Steam_complete_manager.is_logined = false;
        Steam_complete_manager.save_file_name = "";
        Steamworks.SteamLocalStore.Reset();
        MasterAudio.ResetState();
        UnityEngine.AddressableAssets.Addressables.ClearRegistry();
        Screen.SetResolution(1920, 1080, true);
        Screen.fullScreenMode = FullScreenMode.FullScreenWindow;
        UnityHost.Reset();
        foreach (var d in MetaWorld.Folders) try { Directory.Delete(d, true); } catch (IOException) { }
        MetaWorld.Folders.Clear();
    }
}
