// Lobby_scene: the lobby between runs (map and weapon choice, security levels, meta upgrades, Adam's soul codes and avatars, story, codex).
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

    static T[] LobbyParts<T>(GameObject parent, string name, int n) where T : Component
    {
        var a = new T[n];
        for (int i = 0; i < n; i++) a[i] = Piece<T>(parent, name + i);
        return a;
    }

    static GameObject LobbyPanel(GameObject parent, string name, bool active = false)
    {
        var g = Child(parent, name); g.SetActive(active); return g;
    }

    // The avatars' animators and portraits: the "Avatar" Addressables label (AddressableDataManager loads it) and the data's sprite keys.
    public static void Avatars()
    {
        C_Avatar_name_DT.ForEachEntity(e =>
        {
            UnityEngine.AddressableAssets.Addressables.Register(e.F_name, new AnimatorOverrideController { name = e.F_name }, "Avatar");
            var portrait = new Sprite { name = e.F_name };
            UnityEngine.AddressableAssets.Addressables.Register("Avatar/" + e.F_name, portrait, "Avatar");
            BansheeGz.BGDatabase.BGRepo.RegisterAsset("Avatar/" + e.F_name, portrait);
        });
    }

    // The talking NPC's portrait in the persistent Dialogue UI (called by Persistent), sized by Portrait_size_changer as it shows.
    static void DialoguePortrait(GameObject dialogueUi)
    {
        var g = new GameObject("Portrait", typeof(RectTransform));
        g.transform.SetParent(dialogueUi.transform, false);
        g.SetActive(false);
        g.AddComponent<Image>();
        var changer = g.AddComponent<Portrait_size_changer>();
        changer.max_base_size = 800;
        changer.portrait_datas = new[] { new Portrait_transform_data { image_name = "Dodo_face", max_base_size = 600, resolution_pos = new Vector3[1] } };
    }

    // The SoulCodeManager as the lobby and every map hold it: each soul code paired with the addon or weapon upgrade it grants
    // (Functions_collector.upgrade_for_soulcode_funcs), and the code sets by element and weapon.
    public static SoulCodeManager SoulCodes(GameObject managers)
    {
        var scm = Wire(Child<SoulCodeManager>(managers, "SoulCodeManager").GetComponent<SoulCodeManager>());
        // the soul codes' weapon parts: the chain-lightning start bolt (the weapon switches it off when it stops or is turned off)
        scm.scStartBolt = Child<LightningBolt2D>(scm.gameObject, "SC_start_bolt").GetComponent<LightningBolt2D>();
        scm.scStartBolt.gameObject.SetActive(false);
        scm.scStartBoltHitParticle = Child<ParticleSystem>(scm.gameObject, "SC_start_bolt_hit").GetComponent<ParticleSystem>();
        // the physics laser soul code's bombs, dropped on the beam's hit
        scm.physics_laser_bomb_explosion_pooler = Pool(scm.gameObject, "Physics_laser_bomb_explosion_pool", Blast("Physics_laser_bomb_explosion"));
        scm.physics_laser_bomb_pooler = Pool(scm.gameObject, "Physics_laser_bomb_pool", Shell("Physics_laser_bomb"));
        scm.sc_water_pooler = Pool(scm.gameObject, "SC_water_pool", WaterPool(), 3);   // the shark rocket soul code's waters spilled round a landing
        var pairs = new[] {
            "SAP_01:ACR_041", "SAP_07:ACR_051", "SAE_07:ACR_011", "SAE_08:ACR_021",
            "SAE_05:ABO_011", "SAE_06:ABO_021", "SAS_02:ABO_041", "SAS_01:ABO_051",
            "SAP_03:AIC_011", "SAP_02:AIC_021", "SAS_03:AIC_047", "SAS_04:AIC_051",
            "SAP_08:ARE_011", "SAP_06:ARE_021", "SAE_04:ARE_041", "SAE_03:ARE_051",
            "SAE_01:APO_011", "SAE_02:APO_021", "SAS_05:APO_041", "SAS_06:APO_051",
            "SAP_04:ADR_011", "SAP_05:ADR_021", "SAS_08:ADR_041", "SAS_07:ADR_051",
            "SWG_01:WGU_011", "SWG_02:WGU_041", "SWG_03:WGU_071", "SWW_01:WWH_011", "SWW_02:WWH_041", "SWW_03:WWH_071",
            "SWR_01:WRO_011", "SWR_02:WRO_041", "SWR_03:WRO_071", "SWL_01:WLA_011", "SWL_02:WLA_041", "SWL_03:WLA_071",
            "SWH_01:WHA_011", "SWH_02:WHA_041", "SWH_03:WHA_071" };
        scm.code_pairs = pairs.Select(p => new Soul_code_pair { after = p.Split(':')[0], before = p.Split(':')[1] }).ToArray();
        var sets = new Dictionary<string, string> {
            { "Critical", "ACR" }, { "Bolt", "ABO" }, { "Ice", "AIC" }, { "Bomb", "ARE" }, { "Virus", "APO" }, { "Drone", "ADR" },
            { "Gun", "WGU" }, { "Whirlwind", "WWH" }, { "Rocket", "WRO" }, { "Laser", "WLA" }, { "Hammer", "WHA" } };
        scm.soulcode_sets = sets.Select(s => new Soulcode_set { set_name = s.Key, soulcodes = scm.code_pairs.Where(p => p.before.StartsWith(s.Value)).Select(p => p.after).ToList() })
            .Append(new Soulcode_set { set_name = "Utility", soulcodes = new List<string> { "SSU_01", "SSU_02", "SSU_03", "SSU_04" } })
            .Append(new Soulcode_set { set_name = "Stack", soulcodes = new List<string> { "SSU_05", "SSU_06", "SSU_07", "SSU_08" } }).ToArray();
        scm.set_critical_closed_damage_percentage = 10; scm.set_ice_cooldown_percentage = 10; scm.set_drone_attack_speed_percentage = 10;
        scm.set_bolt_cooldown_percentage = 10; scm.set_virus_attack_speed_percentage = 10; scm.set_bomb_attack_speed_percentage = 10;
        scm.set_gun_plasma_num = 1; scm.set_gun_plasma_damage_value = 10; scm.set_hammer_damage_bonus = 10; scm.set_hammer_range_bonus = 10;
        scm.set_laser_battery_size_bonus = 1; scm.set_laser_range_bonus = 10; scm.set_whirlwind_move_attack_speed_bonus = 10;
        scm.set_whirlwind_closed_attack_damage_bonus = 10; scm.set_rocket_battery_size_bonus = 1; scm.set_rocket_attack_speed_bonus = 10;
        scm.set_utility_dash_count_bonus = 1; scm.set_extra_health_bonus = 10; scm.set_stack_all_damage_bonus = 10;
        scm.support_2_flash_add_count = 1;   // SSU_02 "Flash": one more dash
        return scm;
    }

    // ---- Lobby_scene ----
    public static void Lobby()
    {
        Persistent();
        MainCamera();
        var managers = new GameObject("Managers");
        var ui = new GameObject("UI");
        Child<UnityEngine.EventSystems.EventSystem>(ui, "EventSystem").AddComponent<UnityEngine.EventSystems.StandaloneInputModule>();
        var guiMgr = Child(ui, "GUIManager");
        var guiCanvas = Child<Canvas>(guiMgr, "Canvas");
        Child(guiCanvas, "HUD"); Child(guiCanvas, "BuffPanel");
        var gm_ui = guiMgr.AddComponent<GUIManager>();
        gm_ui.PauseScreen = LobbyPanel(Child(ui, "ETC_canvas"), "Lobby_pause_Menu");   // the pause key opens the lobby's pause menu (its buttons below)
        Wire(gm_ui).DeathScreen.SetActive(false);
        Child<Roguelike_gameManager>(managers, "GameManager");
        var lm = Child<LevelManager>(managers, "LevelManager").GetComponent<LevelManager>();
        Child<InputManager>(managers, "InputManager");
        Child<Input_device_checker>(managers, "Input_device_checker");
        var volume = Child<UnityEngine.Rendering.Volume>(managers, "Global Volume").GetComponent<UnityEngine.Rendering.Volume>();
        volume.profile = ScriptableObject.CreateInstance<UnityEngine.Rendering.VolumeProfile>();
        volume.profile.Add<UnityEngine.Rendering.Universal.ColorAdjustments>();
        var pools = new GameObject("Global_pools");
        Pooler(pools, "random_single_relic_pooler", UnityHost.Prefab("Random_single_relic"), 2);
        Pooler(pools, "SoulcodeGroundAxeHitPool", UnityHost.Prefab("SoulcodeGroundAxeHit"), 2);
        var scm = SoulCodes(managers);
        scm.synergyPanel = LobbyPanel(ui, "Synergy_panel");
        Wire(Child<Avatar_ability_manager>(managers, "Avatar_ability_manager").GetComponent<Avatar_ability_manager>()).nerd_spell_gem = 1;
        Child<Condition_data_test_manager>(managers, "Condition_data_test_manager");   // the test devices' F5 (open the soul code) calls it
        var am = Addons(managers);
        var gems = Child(ui, "Gem_slots");
        for (int i = 0; i < 3; i++)
        {
            var gem = Piece<Image>(gems, "Gem" + i).gameObject.AddComponent<CheckGemRecover>();
            gem.frameUI = Piece<Image>(gem.gameObject, "Frame");
            gem.gem_on = i == 0;
            am.gemCounters.Add(gem);
        }
        Piece<TextMeshProUGUI>(ui, "Coin_text").gameObject.AddComponent<Coin_text>();
        var player = PlayerObject();
        lm.SceneCharacters.Add(player.GetComponent<Character>());

        var lgo = new GameObject("Lobby_manager");
        var npcs = Child(lgo, "Npcs");
        var c = CombatSetting(ui, am, Npc(npcs, "Dodo", new Vector3(-5, 3), t => PixelCrushers.DialogueSystem.DialogueManager.instance.GetComponent<Dialogue_event_player>().Open_combat_setting_tab(0)));
        Security(ui, c);
        MapSelector(c, Npc(lgo, "Map_selector", new Vector3(0, 7), t => Combat_setting_manager.instance.Open_map_select_panel()));
        UpgradeBoard(ui);
        AdamPanel(ui, Npc(npcs, "Adam", new Vector3(5, 3), t => Upgrade_soulcode_manager.instance.Open_adam_panel()));
        Story(ui);
        Npc(npcs, "GM", new Vector3(-5, -4), t => GM_dictionary_manager.instance.Open_gm_dictionary());   // the GM's mail and encyclopedia
        Npc(npcs, "Miyaong", new Vector3(5, -4), t => Addon_dictionary_manager.instance.Open_dictionary_panel());   // Miyaong's codex
        Codex(ui);

        var lobby = lgo.AddComponent<Lobby_manager>();
        lobby.combat_setting_manager = c;
        lobby.game_start_trigger = c.map_selector;   // the gate's zone, off once the run starts
        lobby.lobby_dialogue = ScriptableObject.CreateInstance<PixelCrushers.DialogueSystem.DialogueDatabase>();
        lobby.guide_canvas = Child<CanvasGroup>(ui, "Guide_canvas");
        lobby.avatar_unlock_panel = LobbyPanel(ui, "Avatar_unlock_panel");
        Wire(lobby.avatar_unlock_panel.AddComponent<Avatar_unlock_panel>());
        lobby.lormevan_unlock_need_clear_warning_panel = LobbyPanel(ui, "Lormevan_need_clear");
        lobby.lormevan_pls_waiting_panel = LobbyPanel(ui, "Lormevan_wait");
        lobby.lormevan_unlock_celebrate_panel = LobbyPanel(ui, "Lormevan_celebrate");
        lobby.openSoulCodePanel = LobbyPanel(ui, "Open_soul_code_panel");
        // the lobby's pause menu (ETC_canvas/Lobby_pause_Menu, which the options hide and restore by that path): resume, settings, title, quit
        var menu = lobby.lobby_pause_splash = gm_ui.PauseScreen;
        menu.AddComponent<CanvasGroup>();
        var splash = menu.AddComponent<Splash_ui_button_manager>();
        Piece<Button>(menu, "Resume").onClick.AddListener(() => splash.Splash_close(menu));
        Piece<Button>(menu, "Setting").onClick.AddListener(() => Game_option_manager.Instance.Open_setting_panel());
        var title = Piece<Button>(menu, "Title");   // closes the menu (which unpauses the game), then saves the lobby and loads the title
        title.onClick.AddListener(() => splash.Splash_close(menu));
        title.onClick.AddListener(() => splash.Move_scene("Title_scene"));
        Piece<Button>(menu, "Quit").onClick.AddListener(lobby.Quit_game);
        lobby.fakeEndingCut = LobbyPanel(lgo, "Fake_ending_cut");
        lobby.realEndingAddedObjects = LobbyPanel(lgo, "Real_ending_objects");
        lobby.npcs = npcs;
        lobby.roleMarks = new[] { Child(lobby.npcs, "Role_mark0"), Child(lobby.npcs, "Role_mark1") };
        lobby.mapBackgroundRenderer = Piece<SpriteRenderer>(lgo, "Background");
        Wire(lobby, "slime_princess", "spark_princess", "spark_princess_home", "gate_anim");
    }

    // An NPC of the lobby and its talk zone (TopDown Engine's ButtonActivated as the Dialogue System's UseOnButtonActivated): the
    // player's Interact in the zone starts the NPC's conversation, whose end event opens its panel; the manager turns the zone off
    // for a moment when its panel closes (`trigger`).
    static GameObject Npc(GameObject npcs, string name, Vector3 at, UnityEngine.Events.UnityAction<Transform> talked)
    {
        var npc = Child(npcs, name); npc.transform.position = at;
        var zone = Child<BoxCollider2D>(npc, "Talk_zone");
        zone.GetComponent<BoxCollider2D>().isTrigger = true; zone.GetComponent<BoxCollider2D>().size = new Vector2(3, 3);
        zone.AddComponent<PixelCrushers.DialogueSystem.TopDownEngineSupport.UseOnButtonActivated>();
        zone.AddComponent<PixelCrushers.DialogueSystem.DialogueSystemTrigger>().conversation = name == "Dodo" ? "DodoConversation" : name == "GM" ? "GM_conversation" : name;
        var ended = zone.AddComponent<PixelCrushers.DialogueSystem.DialogueSystemEvents>().conversationEvents.onConversationEnd;
        ended.AddListener(t => StoryTalk(name));
        ended.AddListener(talked);
        return zone;
    }

    // What an NPC's conversation does in the dialogue database: the entry for the story event its quest mark shows (the first Active
    // one among the NPC's events) completes that event, then the marks refresh (the map selector holds no story).
    static void StoryTalk(string npc)
    {
        var ids = typeof(Story_event_manager).GetField(npc.ToLower() + "_event_ids")?.GetValue(Story_event_manager.Instance) as string[];
        if (ids == null || !GameObject.Find("Quest_marks").transform.Find(npc + "_quest_mark").gameObject.activeSelf) return;
        var events = PixelCrushers.DialogueSystem.DialogueManager.instance.GetComponent<Dialogue_event_player>();
        events.Set_conversation_event_state_success(ids.First(e => ES3.KeyExists(e) && ES3.Load<PixelCrushers.DialogueSystem.QuestState>(e) == PixelCrushers.DialogueSystem.QuestState.Active));
        events.Set_quest_mark();
    }

    // Dodo's combat setting: map panel with its Select_map_buttons, weapon panel with a Select_weapon_button per main weapon.
    static Combat_setting_manager CombatSetting(GameObject ui, Addon_manager am, GameObject dodoZone)
    {
        var mapCanvas = Child<CanvasGroup>(ui, "Map_select_canvas");
        var settingCanvas = Child<CanvasGroup>(ui, "Setting_canvas");
        var cgo = Child(ui, "Combat_setting_manager");
        var c = cgo.AddComponent<Combat_setting_manager>();
        c.is_cbt = true;
        c.trigger = dodoZone;
        c.tab_buttons = LobbyParts<Button>(cgo, "Tab", 3);   // weapons, avatars, third tab; each with its backdrop sprite
        for (int i = 0; i < 3; i++) { int k = i; c.tab_buttons[i].gameObject.AddComponent<Image>(); c.tab_buttons[i].onClick.AddListener(() => c.Select_tab(k)); }
        c.select_tab_sprites = Enumerable.Range(0, 3).Select(i => new Sprite { name = "Dodo_tab" + i }).ToArray();
        c.setting_panel = LobbyPanel(settingCanvas, "Setting_panel");   // closed until Dodo's talk opens it; the tab views beside it
        c.map_select_panel = LobbyPanel(mapCanvas, "Map_select_panel");   // closed until the map selector opens it; its checkers and the security levels beside it
        c.setting_views = new GameObject[3];
        for (int i = 0; i < 3; i++) { c.setting_views[i] = LobbyPanel(settingCanvas, "View" + i, i == 0); Child(Child(Child(c.setting_views[i], "Panel"), "Viewport"), "Content"); }
        c.map_index_checker_parent = Child(mapCanvas, "Checkers");
        LobbyParts<Image>(c.map_index_checker_parent, "Checker", 3);
        c.checker_colors = new[] { Color.gray, Color.white };
        c.lormevan_unlock_guide_panel = LobbyPanel(c.map_select_panel, "Lormevan_guide");
        c.map_locks = new[] { new Content_lock { content_name = "Parasol" }, new Content_lock { content_name = "Spark" }, new Content_lock { content_name = "Lormevan", is_content_lock = true } };
        string[] maps = { "Parasol", "Spark", "Lormevan" };
        c.map_buttons = LobbyParts<Button>(c.map_select_panel, "Map_button", 3);
        for (int i = 0; i < 3; i++) c.map_buttons[i].gameObject.AddComponent<Select_map_button>().map_name = maps[i];
        c.map_lock_icons = maps.Select(m => Child(c.map_select_panel, m + "_lock")).ToArray();
        c.map_icons = maps.Select(m => Child(c.map_select_panel, m + "_icon")).ToArray();
        c.map_texts = maps.Select(m => Piece<TextMeshProUGUI>(c.map_select_panel, m + "_text").gameObject).ToArray();
        c.map_sprites = new Sprite[3];
        c.center_level_description = Piece<TextMeshProUGUI>(c.map_select_panel, "Center_description").gameObject.AddComponent<Text_localizer>();
        c.center_level_description.table_name = "Security_system_text_DT";
        c.weapons = new[] { am.weapon_gun, am.weapon_whirlwind, am.weapon_howitzer, am.weapon_laser, am.weapon_hammer };
        c.weapon_stat_texts = LobbyParts<TextMeshProUGUI>(settingCanvas, "Weapon_stat", 4);
        c.buy_weapon_button = Piece<Button>(settingCanvas, "Buy_weapon"); Child<TextMeshProUGUI>(c.buy_weapon_button.gameObject, "Price");
        c.buy_weapon_button.onClick.AddListener(c.Buy_weapon);
        var confirm = Piece<Button>(settingCanvas, "Confirm");   // take the highlighted weapon (or avatar) and close
        confirm.onClick.AddListener(c.Combat_setting_end);
        c.confirm_button = confirm.gameObject;
        string[] codes = { "Gauntlet", "Dual Sword", "Rocket", "Laser", "Hammer" };
        c.weapon_locks = codes.Select(code => new Content_lock { content_name = code }).ToArray();
        var weaponContent = c.setting_views[0].transform.Find("Panel/Viewport/Content").gameObject;
        var weaponButtons = codes.Select(code =>
        {
            var wb = Piece<Button>(weaponContent, code);   // selecting it highlights the weapon (Select_weapon_button.OnSelect) and scrolls the list to its page
            foreach (var n in new[] { "Selected_mark", "Lock_Chain", "Image" }) Child(wb.gameObject, n);
            wb.gameObject.AddComponent<Select_weapon_button>().weapon_code = code;
            Trigger(wb.gameObject, UnityEngine.EventSystems.EventTriggerType.Select, c.Check_weapon_select_page);
            return (Selectable)wb;
        }).ToArray();
        c.setting_views[0].AddComponent<Controller_UI_pointer>().selectable_objects = weaponButtons;
        c.hammer_button = weaponButtons[4].gameObject;   // the CBT's hammer button, shown with the weapon tab
        // the weapon list's scrollbar (three weapons a page, two pages) and the arrows that step through the weapons
        c.setting_scrollbars = new[] { Piece<Scrollbar>(weaponContent.transform.parent.parent.gameObject, "Scrollbar") };
        c.setting_btn_count_in_page = 3; c.setting_page_counts = new[] { 2 };
        var right = Piece<Button>(c.setting_views[0], "Right_arrow"); right.onClick.AddListener(c.Right_arrow_button);
        var left = Piece<Button>(c.setting_views[0], "Left_arrow"); left.onClick.AddListener(c.Left_arrow_button);
        c.right_arrow_button = right.gameObject; c.left_arrow_button = left.gameObject;
        c.highlighted_map = "";
        c.escape_button = "Close_panel";
        Wire(c, "hammer_button", "dodo", "map_selector", "gun_button");
        return c;
    }

    // The map selector by the gate: its zone opens the map panel (Open_map_select_panel), as Dodo's talk opens his. On the panel: the
    // map buttons (selecting one chooses its map, Select_map_button; its click marks it, Select_map_button_image), the four
    // soul-code slots of the loadout it shows, and the start button (the lobby's Game_start, which closes the panel).
    static void MapSelector(Combat_setting_manager c, GameObject zone)
    {
        c.map_selector = zone;
        c.map_set_buttons = c.map_buttons;   // each with its selected mark
        c.map_select_buttons = c.map_buttons.Select(b =>
        {
            Child<Image>(b.gameObject, "Selected_mark");
            var m = b.gameObject.AddComponent<Map_select_button>();
            m.in_circle = Child(b.gameObject, "In_circle"); m.out_circle = Child(b.gameObject, "Out_circle");
            return m;
        }).ToArray();
        for (int i = 0; i < 3; i++) { string map = c.map_buttons[i].GetComponent<Select_map_button>().map_name.ToLower(); c.map_buttons[i].onClick.AddListener(() => c.Select_map_button_image(map)); }
        C_Weapon_name_DT.ForEachEntity(e => BansheeGz.BGDatabase.BGRepo.RegisterAsset("Weapon/" + e.F_name, new Sprite { name = e.F_name }));   // the weapon pictures the loadout shows (the data's keys: Weapon/<picture>)
        var slots = Child(c.map_select_panel, "Soul_code_slots");
        c.equip_soul_code_imgs = Enumerable.Range(0, 4).Select(i =>
        {
            var slot = Child(slots, "Slot" + i); Child(slot, "Lock_Image");
            return Piece<Image>(Child(slot, "Skill_Icon"), "Image");
        }).ToArray();
        c.start_btn.onClick.AddListener(() => Lobby_manager.instance.Game_start());
    }

    // The security levels beside the map panel, on its canvas: sixteen level buttons (a click chooses the level), blinds and the penalty text.
    static void Security(GameObject ui, Combat_setting_manager c)
    {
        var sgo = Child(c.map_select_panel.transform.parent.gameObject, "Security_ui_manager");
        var s = sgo.AddComponent<Security_ui_manager>();
        s.level_blinds = Enumerable.Range(0, 5).Select(i => Piece<Image>(sgo, "Blind" + i).gameObject).ToArray();   // a tier's blind fades off as it opens
        foreach (var b in c.map_buttons) { string map = b.GetComponent<Select_map_button>().map_name; b.onClick.AddListener(() => s.Setting_blind(map)); }   // a map's click sets its blinds
        s.security_buttons = Enumerable.Range(0, 16).Select(i => Child<Button>(sgo, "Security_button" + i)).ToArray();
        for (int i = 0; i < 16; i++) { int level = Math.Max(1, i); s.security_buttons[i].GetComponent<Button>().onClick.AddListener(() => s.Interact_security_level_button(level)); }   // the first holds level 1 (its frame and highlight)
        s.security_button_scripts = s.security_buttons.Select(g =>
        {
            var b = Wire(g.AddComponent<Security_button_script>(), "unselected_description_text", "selected_description_text");
            b.unselected_description_text = Piece<TextMeshProUGUI>(g, "Unselected").gameObject.AddComponent<Text_localizer>();
            b.selected_description_text = Piece<TextMeshProUGUI>(g, "Selected").gameObject.AddComponent<Text_localizer>();
            b.unselected_description_text.table_name = b.selected_description_text.table_name = "Security_system_text_DT";
            return b;
        }).ToArray();
        Wire(s);
    }

    // The meta-upgrade board: one element (a Button with its level checkers) per C_Meta_upgrade_price_DT row, named as the row.
    static void UpgradeBoard(GameObject ui)
    {
        var go = Child(ui, "Infinite_upgrade_manager");
        var panel = Child(go, "Upgrade_panel");
        var elements = new List<GameObject>(); var locks = new List<Content_lock>();
        int idx = 0;
        C_Meta_upgrade_price_DT.ForEachEntity(row =>
        {
            var e = Child<Button>(panel, row.F_name);
            Child<Image>(e, "Image");
            var checkers = Child(e, "Level_checker");
            for (int j = 0; j < 5; j++) Child<Image>(checkers, "Check_" + j).AddComponent<Meta_upgrade_level_checker>().upgrade_name = idx;
            Child(e, "Lock_chain");
            elements.Add(e); locks.Add(new Content_lock { content_name = row.F_name });
            idx++;
        });
        var m = go.AddComponent<Infinite_upgrade_manager>();
        m.upgrade_elements = elements.ToArray(); m.upgrade_locks = locks.ToArray(); m.upgrade_panel = panel;
        // a node's click chooses it and opens the ask panel; hovering a node shows its info, leaving it the chosen node's
        m.ask_panel = LobbyPanel(go, "Ask_panel");
        m.upgrade_price = Piece<TextMeshProUGUI>(m.ask_panel, "Price");
        foreach (var e in elements)
        {
            int k = elements.IndexOf(e);
            e.GetComponent<Button>().onClick.AddListener(() => { m.Set_upgrade_node(k); m.Open_ask_panel(); });
            Trigger(e, UnityEngine.EventSystems.EventTriggerType.PointerEnter, () => m.Highlight_upgrade(e));
            Trigger(e, UnityEngine.EventSystems.EventTriggerType.PointerExit, m.Show_current_upgrade_info);
        }
        // the ask panel's buttons; its close also shuts the panel
        var clicks = new Dictionary<string, UnityEngine.Events.UnityAction> { { "upgrade_button", m.Upgrade }, { "refund_button", m.Refund_current_upgrade },
            { "close_button", () => { m.ask_panel.SetActive(false); m.Close_upgrade_panel(); } } };
        foreach (var b in clicks)
        {
            var button = Piece<Button>(m.ask_panel, b.Key); Child<TextMeshProUGUI>(button.gameObject, "Text");
            button.onClick.AddListener(b.Value);
            typeof(Infinite_upgrade_manager).GetField(b.Key).SetValue(m, button);
        }
        var refundAll = Piece<Button>(go, "refund_all_btn"); refundAll.onClick.AddListener(m.Initial_upgrades);
        m.refund_all_btn = refundAll.gameObject;
        Wire(m);
    }

    // Adam's panel: two tabs (the meta-upgrade board, the soul codes), soul-code buttons, the four equipped slots, an avatar button
    // per Avatar_name_DT row (Dodo's avatar tab shows them), buy/equip/slot buttons.
    static void AdamPanel(GameObject ui, GameObject adamZone)
    {
        var go = Child(ui, "Upgrade_soulcode_manager");
        var m = go.AddComponent<Upgrade_soulcode_manager>();
        m.trigger = adamZone;
        m.adam_panel = LobbyPanel(go, "Adam_panel");
        m.tab_buttons = LobbyParts<Button>(go, "Tab", 2);
        m.setting_views = new[] { Child(m.adam_panel, "Upgrade_view"), LobbyPanel(m.adam_panel, "Soul_code_view") };
        for (int i = 0; i < 2; i++) { int k = i; m.tab_buttons[i].gameObject.AddComponent<Image>(); m.tab_buttons[i].onClick.AddListener(() => m.Select_tab(k)); }
        var avatars = Child(go, "Avatar_panel");   // active at Start, beside Adam's panel frame
        var list = new List<GameObject>();
        C_Avatar_name_DT.ForEachEntity(e =>
        {
            var a = Child<Button>(avatars, e.F_name);
            int k = list.Count; a.GetComponent<Button>().onClick.AddListener(() => m.Show_avatar_info(k));
            foreach (var n in new[] { "Shadow", "Shadow (1)", "Lock_chain", "Selected_mark" }) Child(a, n);
            Child<Image>(a, "Image");
            Child(Child(a, "Not_buy"), "Lock");
            list.Add(a);
        });
        m.avatar_buttons = list.ToArray();
        // two pages of avatars (twelve a page): the left arrow shows the first, the right arrow the second; the pad's pointer
        // goes to the page's first avatar
        m.avatar_pointer = avatars.AddComponent<Controller_UI_pointer>();
        m.avatar_pointer.selectable_objects = list.Select(a => (Selectable)a.GetComponent<Button>()).ToArray();
        m.avatar_page_buttons = new[] { "Page_left", "Page_right" }.Select((n, page) => { var b = Piece<Button>(avatars, n); b.onClick.AddListener(() => m.Select_avatar_page(page)); return b; }).ToArray();
        foreach (var a in list.Skip(m.avatar_amount_per_page)) a.SetActive(false);   // the board as the scene holds it: page one
        m.avatar_page_buttons[0].gameObject.SetActive(false);
        m.avatar_page_txt = Piece<TextMeshProUGUI>(avatars, "Page_text"); m.avatar_page_txt.text = "1";
        m.buy_panel = LobbyPanel(go, "Buy_panel");
        Piece<Button>(m.buy_panel, "Buy_confirm").onClick.AddListener(m.Buy_avatar);
        Button PriceButton(string name, UnityEngine.Events.UnityAction click) { var b = Piece<Button>(avatars, name); Child<TextMeshProUGUI>(b.gameObject, "Price_text"); b.onClick.AddListener(click); return b; }
        m.buy_button = PriceButton("Buy_button", m.On_click_buy_button);
        m.buy_soul_code_button = PriceButton("Buy_soul_code", m.Try_buy_soul_code);
        m.buy_soul_code_slot_btn = PriceButton("Buy_slot", m.Buy_soul_code_slot);
        m.equip_soul_button = PriceButton("Equip_soul_code", m.Equip_current_soul_code);
        m.equip_off_button = PriceButton("Equip_off", m.Equip_current_soul_code);   // the equipped code's button: takes it off
        m.buy_soulcode_slot_panel = LobbyPanel(go, "Buy_slot_panel"); Child<TextMeshProUGUI>(m.buy_soulcode_slot_panel, "Price_text");   // the pad's slot purchase
        // the soul-code tab's set pages (addon, weapon, support), each opened by its button
        m.soulcode_set_open_buttons = new UnityEngine.Events.UnityAction[] { m.Open_addon_set_panel, m.Open_weapon_set_panel, m.Open_support_set_panel }
            .Select((open, i) => { var b = Piece<Button>(m.setting_views[1], "Set_tab" + i); b.onClick.AddListener(open); return b; }).ToArray();
        m.soulcode_controller_pointer = m.setting_views[1].AddComponent<Controller_UI_pointer>();
        Soul_code_button SoulButton(GameObject parent, string code, bool equiped)
        {
            var g = Child(parent, equiped ? "Equiped_slot" : code);
            var b = g.AddComponent<Soul_code_button>();
            g.AddComponent<Button>().onClick.AddListener(b.Click_soul_code_button);
            b.soul_code = code; b.is_equiped_btn = equiped;
            Trigger(g, UnityEngine.EventSystems.EventTriggerType.PointerDown, b.Click_to_equip_soul_code);   // the right click equips (or buys)
            b.base_image = g.AddComponent<Image>();
            b.selected_image = Child(g, "Selected"); b.lock_image = Child(g, "Lock");
            if (equiped)
            {
                b.base_image = Child<Image>(Child(g, "Skill_Icon"), "Base_Image").GetComponent<Image>();
                Child(g, "Lock_Image");
                b.selected_buy_slot_image = Child(g, "Selected_buy"); b.normal_buy_slot_image = Child(g, "Normal_buy");
                Trigger(g, UnityEngine.EventSystems.EventTriggerType.PointerEnter, b.Pointer_enter_image_change);   // a slot to buy lights up under the pointer
                Trigger(g, UnityEngine.EventSystems.EventTriggerType.PointerExit, b.Pointer_exit_image_change);
            }
            return Wire(b);
        }
        var codes = Child(avatars, "Soul_codes");
        var all = new List<string>();
        C_SoulCode_price_DT.ForEachEntity(e => { if (e.F_name.StartsWith("S")) all.Add(e.F_name); });
        m.soul_code_buttons = all.Select(code => SoulButton(codes, code, false)).ToArray();
        var slots = Child(avatars, "Equiped_slots");
        m.equiped_soulcode_btns = Enumerable.Range(0, 4).Select(i => SoulButton(slots, "", true)).ToArray();
        m.soulcode_controller_pointer.selectable_objects = m.soul_code_buttons.Select(b => (Selectable)b.GetComponent<Button>()).ToArray();
        m.canvas_group = Child<CanvasGroup>(go, "Adam_canvas").GetComponent<CanvasGroup>();
        Wire(m);
        m.soulcode_first_selected_buttons = new[] { m.addon_set_first_button, m.weapon_set_first_button, m.support_set_first_button };
    }

    // The story in the lobby: the quest marks (the persistent Story_event_manager finds them by name) and the talk panel.
    static void Story(GameObject ui)
    {
        var marks = new GameObject("Quest_marks");
        foreach (var n in new[] { "Dodo", "Adam", "GM", "Miyaong" }) Child(marks, n + "_quest_mark").SetActive(false);
        var talk = Child(ui, "TalkToNPCPanel").AddComponent<TalkToNPCPanel>();
        talk.panel = LobbyPanel(talk.gameObject, "Panel");
        talk.npc_icons = new[] { "Dodo", "Adam", "GM", "Miyaong" }.Select(n => Child(talk.panel, n)).ToList();
    }

    // Buttons each with its mark child (a highlight, a "selected" or an unread mark).
    static List<Button> MarkedButtons(GameObject parent, string name, int n, string mark)
    {
        return Enumerable.Range(0, n).Select(i => { var b = Piece<Button>(parent, name + "_" + i); Child(b.gameObject, mark); return b; }).ToList();
    }

    // The codex canvas, Addon_dictionary_manager (addons, upgrades, relics): Miyaong's in the lobby, the pause screen's in a run
    // (called by Codex and Hud).
    public static Addon_dictionary_manager AddonCodex(GameObject ui)
    {
        var dic = Child(ui, "Dictionary_canvas").AddComponent<Addon_dictionary_manager>();
        dic.question_sprite = new Sprite { name = "question" };   // what a locked entry shows
        dic.Whole_panel = LobbyPanel(dic.gameObject, "Whole_panel");
        dic.main_panel = Child(dic.Whole_panel, "Main_panel");
        dic.detail_panel = Child(dic.Whole_panel, "Detail_panel");
        foreach (var n in new[] { "core_1_panel", "core_2_panel", "core_support_panel", "core_weapon_3_panel", "weapon_support_panel", "Ooparts_panel", "toolTipBox", "synergy_panel", "cover_image", "synergy_panel_1", "synergy_panel_2" })
            typeof(Addon_dictionary_manager).GetField(n).SetValue(dic, Child(dic.detail_panel, n));
        dic.toolTipBox.SetActive(false);
        var des = Child(dic.detail_panel, "Description");   // the entry's icon, name and text; the relic's on their own panel
        dic.description_main_image = Piece<Image>(des, "Icon");
        dic.des_main_name = Piece<TextMeshProUGUI>(des, "Name"); dic.des_main_des = Piece<TextMeshProUGUI>(des, "Des");
        var relicDes = Child(dic.detail_panel, "Relic_description");
        dic.description_relic_main_image = Piece<Image>(relicDes, "Icon");
        dic.des_relic_main_name = Piece<TextMeshProUGUI>(relicDes, "Name"); dic.des_relic_main_des = Piece<TextMeshProUGUI>(relicDes, "Des");
        List<Image> Icons(GameObject panel)   // UI objects: each with its RectTransform (the tooltip takes its position)
        {
            return Enumerable.Range(0, 3).Select(i => { var g = new GameObject("Icon" + i, typeof(RectTransform)); g.transform.SetParent(panel.transform, false); return g.AddComponent<Image>(); }).ToList();
        }
        dic.synergy_panel_1_icons = Icons(dic.synergy_panel_1);
        dic.synergy_panel_2_icons = Icons(dic.synergy_panel_2);
        dic.toolTipTitleText = Piece<TextMeshProUGUI>(dic.toolTipBox, "Title");
        dic.toolTipContentText = Piece<TextMeshProUGUI>(dic.toolTipBox, "Content");
        dic.toolTipBoxRectTransform = dic.toolTipBox.AddComponent<RectTransform>();
        NeedTooltipIcon Tip(Image i)
        {
            var t = i.gameObject.AddComponent<NeedTooltipIcon>();
            t.toolTipGameObject = dic.toolTipBox; t.toolTipRect = dic.toolTipBoxRectTransform;
            t.toolTipTitleText = dic.toolTipTitleText; t.toolTipContentText = dic.toolTipContentText;
            return t;
        }
        dic.synergyPanel1Icons = dic.synergy_panel_1_icons.Select(Tip).ToList();
        dic.synergyPanel2Icons = dic.synergy_panel_2_icons.Select(Tip).ToList();
        dic.addon_buttons = MarkedButtons(dic.detail_panel, "Addon_tab", 4, "selected");
        dic.weapon_buttons = MarkedButtons(dic.detail_panel, "Weapon_tab", 5, "selected");
        dic.ooparts_buttons = MarkedButtons(dic.detail_panel, "Relic_tab", 1, "selected");
        dic.detail_buttons = MarkedButtons(dic.core_1_panel, "Addon", 31, "highlight");
        dic.detail_images = dic.detail_buttons.Select(b => b.gameObject.AddComponent<Image>()).ToList();
        dic.weapon_detail_buttons = MarkedButtons(dic.core_2_panel, "Upgrade", 31, "highlight");
        dic.weapon_detail_images = dic.weapon_detail_buttons.Select(b => b.gameObject.AddComponent<Image>()).ToList();
        dic.relic_detail_buttons = MarkedButtons(dic.Ooparts_panel, "Relic", 26, "highlight");
        dic.oparts_button_scripts = dic.relic_detail_buttons.Select(b =>
        {
            var o = b.gameObject.AddComponent<Dictionary_ooparts_button>();
            o.icon_image = b.gameObject.AddComponent<Image>(); o.unlock_color = Color.white; o.lock_color = Color.black;
            return o;
        }).ToList();
        dic.ulti_codes_list = new List<string>();   // ultimates (codes ending in 5) and duos, as set in the inspector
        C_Addon_name_DT.ForEachEntity(e => { if (e.F_name.StartsWith("A") && (e.F_name.EndsWith("5") || e.F_name.StartsWith("ADU"))) dic.ulti_codes_list.Add(e.F_name); });
        C_Weapon_upgradeName_DT.ForEachEntity(e => { if (e.F_name.EndsWith("5")) dic.ulti_codes_list.Add(e.F_name); });   // and the weapons' ultimates
        // the main page's tiles (the six elements, the five weapons, the relics), each opening its detail page; the detail page's
        // back button, and its tabs (the pad's tab keys click them; the first of each row stands before the pages)
        dic.main_panel.AddComponent<Controller_UI_pointer>().selectable_objects = new[] { "ACR", "ABO", "AIC", "APO", "ARE", "ADR", "WGU", "WWH", "WRO", "WLA", "WHA", "OOP" }
            .Select(id => { var b = Piece<Button>(dic.main_panel, id + "_entry"); b.onClick.AddListener(() => dic.On_detail_panel(id)); return (Selectable)b; }).ToArray();
        var back = Piece<Button>(dic.detail_panel, "Back");
        back.onClick.AddListener(dic.Back_to_main); back.onClick.AddListener(dic.On_main_panel);
        var pages = new UnityEngine.Events.UnityAction[] { dic.On_core_1_panel, dic.On_core_2_panel, dic.On_addon_support_panel };
        for (int i = 0; i < pages.Length; i++) dic.addon_buttons[i + 1].onClick.AddListener(pages[i]);
        pages = new UnityEngine.Events.UnityAction[] { dic.On_weapon_1_panel, dic.On_weapon_2_panel, dic.On_core_weapon_3_panel, dic.On_weapon_support_panel };
        for (int i = 0; i < pages.Length; i++) dic.weapon_buttons[i + 1].onClick.AddListener(pages[i]);
        return Wire(dic);
    }

    // The lobby's codex canvases: the addon codex and GM_dictionary_manager (mail, encyclopedia).
    static void Codex(GameObject ui)
    {
        AddonCodex(ui);

        var gm = Child(ui, "GM_canvas").AddComponent<GM_dictionary_manager>();
        var d = gm.gm_dictionary = LobbyPanel(gm.gameObject, "GM_dictionary");
        gm.menu_buttons = MarkedButtons(d, "Menu", 4, "Not_read_mark").ToArray();   // the tabs: mail, targets, enemies, coworkers
        foreach (var b in gm.menu_buttons) { b.gameObject.AddComponent<Image>(); int k = Array.IndexOf(gm.menu_buttons, b); b.onClick.AddListener(() => gm.Select_tab(k)); }
        gm.menu_panels = Enumerable.Range(0, 4).Select(i => LobbyPanel(d, "Panel_" + i)).ToArray();
        // the targets' tab: a button per map, whose click opens that map's page
        foreach (var (map, k) in new[] { ("Parasol", 0), ("Spark", 1), ("Lormevan", 2) })
        {
            var b = Piece<Button>(gm.menu_panels[1], map); Child(b.gameObject, "Not_read_mark");
            b.onClick.AddListener(() => { gm.Set_target_info_idx(k); gm.Select_target_info(); });
        }
        gm.non_selected_menu_btns = new Sprite[4]; gm.selected_menu_btns = new Sprite[4];
        gm.menu_btn_highlights = gm.menu_buttons.Select(b => Child(b.gameObject, "Highlight")).ToArray();
        gm.set_off_group = new[] { Child<CanvasGroup>(ui, "Lobby_hud").GetComponent<CanvasGroup>() };
        // each map's page: its six security-level records (an accordion's items, each locked until its level opens, with its unread
        // mark; the pad's pointer goes over them, its submit opens and closes the record) and the share of them opened
        gm.target_info_panels = Enumerable.Range(0, 3).Select(i => LobbyPanel(d, "Target_" + i)).ToArray();
        gm.target_accordions = gm.target_info_panels.Select(p => p.AddComponent<UIWidgets.Accordion>()).ToArray();
        gm.target_info_ui_pointers = gm.target_info_panels.Select((p, i) =>
        {
            var records = MarkedButtons(p, "Record", 6, "Not_read_mark");
            foreach (var r in records)
            {
                r.gameObject.AddComponent<UIWidgets.AccordionItemComponent>(); Child(r.gameObject, "Lock_image");
                r.onClick.AddListener(gm.On_off_accordion_item);
                gm.target_accordions[i].DataSource.Add(new UIWidgets.AccordionItem());
            }
            var pointer = p.AddComponent<Controller_UI_pointer>(); pointer.selectable_objects = records.ToArray();
            return pointer;
        }).ToArray();
        gm.percent_img = gm.target_info_panels.Select(p => Piece<Image>(p, "Percent")).ToArray();
        gm.percent_txts = gm.target_info_panels.Select(p => Piece<TextMeshProUGUI>(p, "Percent_text")).ToArray();
        gm.mail_list_view = Piece<UIWidgets.Examples.ListViewButtons>(gm.menu_panels[0], "Mail_list");
        var mails = Child(Child(Child(gm.mail_list_view.gameObject, "ScrollRect"), "Viewport"), "List");
        var item = Piece<UIWidgets.Examples.ListViewButtonsComponent>(mails, "Mail_item");
        Child(item.gameObject, "Not_read_mark"); item.gameObject.AddComponent<Button>(); Child<Image>(item.gameObject, "Profile");
        gm.mail_list_view.DefaultItem = item;
        gm.ui_pointers = new[] { gm.menu_panels[0].AddComponent<Controller_UI_pointer>() };
        gm.ui_pointers[0].selectable_objects = new Selectable[0];
        // the enemies' and the coworkers' pages: a button per entry (its click selects it, its selection shows the entry), the page arrows
        gm.enemy_buttons = MarkedButtons(gm.menu_panels[2], "Enemy", 6, "Not_read_mark").ToArray();
        gm.coworker_buttons = LobbyParts<Button>(gm.menu_panels[3], "Coworker", 6);
        void Entries(Button[] buttons, Action<int> show, UnityEngine.Events.UnityAction info)
        {
            foreach (var b in buttons)
            {
                int k = Array.IndexOf(buttons, b);
                Piece<TextMeshProUGUI>(b.gameObject, "Name").gameObject.AddComponent<Text_localizer>();
                b.onClick.AddListener(() => show(k));
                Trigger(b.gameObject, UnityEngine.EventSystems.EventTriggerType.Select, info);
            }
        }
        Entries(gm.enemy_buttons, gm.Show_enemy_info, gm.Show_enemy_info);
        Entries(gm.coworker_buttons, gm.Show_coworker_info, gm.Show_coworker_info);
        gm.enemy_ui_pointer = gm.menu_panels[2].AddComponent<Controller_UI_pointer>();
        gm.enemy_ui_pointer.selectable_objects = gm.enemy_buttons;
        gm.coworker_ui_pointer = gm.menu_panels[3].AddComponent<Controller_UI_pointer>();
        gm.coworker_ui_pointer.selectable_objects = gm.coworker_buttons;
        Button Arrow(GameObject panel, string name, UnityEngine.Events.UnityAction click) { var b = Piece<Button>(panel, name); b.onClick.AddListener(click); return b; }
        gm.enemy_prev_page_btn = Arrow(gm.menu_panels[2], "Enemy_prev", gm.Go_to_prev_enemy_page).gameObject;
        gm.enemy_next_page_btn = Arrow(gm.menu_panels[2], "Enemy_next", gm.Go_to_next_enemy_page).gameObject;
        gm.coworker_prev_page_btn = Arrow(gm.menu_panels[3], "Coworker_prev", gm.Go_to_prev_coworker_page).gameObject;
        gm.coworker_next_page_btn = Arrow(gm.menu_panels[3], "Coworker_next", gm.Go_to_next_coworker_page).gameObject;
        Wire(gm);
    }

    // The persistent Story_event_manager (made with the title's managers, so that a game over's read of it before any lobby finds
    // this one) with each NPC's conversation events.
    static void StoryManager(GameObject root)
    {
        var story = Child<Story_event_manager>(root, "Story_event_manager").GetComponent<Story_event_manager>();
        story.dodo_event_ids = new[] { "First_try_dodo_event", "First_clear_any_map" };
        story.adam_event_ids = new[] { "First_try_adam_event", "Open_soul_code", "Talk_adam_at_first_map_clear", "Talk_adam_at_first_secret_get" };
        story.gm_event_ids = new[] { "First_meet_gm_event" }.Concat(Enumerable.Range(2, 8).Select(i => "Lormevan_episode_0" + i)).ToArray();   // episode 1 is the fake ending's
        story.miyaong_event_ids = new[] { "First_meet_miyaong_event" };
    }
}
