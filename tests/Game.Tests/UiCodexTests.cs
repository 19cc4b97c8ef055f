using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.U2D;
using UnityEngine.UI;
using Xunit;

public class UiCodexTests
{
    static TextMeshProUGUI Text(GameObject parent, string name) { return UiSupport.Ui<TextMeshProUGUI>(parent, name); }

    static Addon_dictionary_manager BuildAddonDictionary(Sprite question, SpriteAtlas atlas)
    {
        Addon_dictionary_manager dic = null;
        UiSupport.LobbyPlayer();
        UnityHost.Batch(() =>
        {
            new GameObject("AddressableDataManager").AddComponent<AddressableDataManager>().UpgradeNodeAtlas = atlas;
            UiSupport.DialogueAndPause();

            var canvas = UiSupport.Child(null, "Dictionary_canvas");
            dic = canvas.AddComponent<Addon_dictionary_manager>();
            dic.question_sprite = question;
            dic.Whole_panel = UiSupport.Child(canvas, "Whole_panel");
            var w = dic.Whole_panel;
            dic.main_panel = UiSupport.Child(w, "Main_panel");
            dic.detail_panel = UiSupport.Child(w, "Detail_panel");
            foreach (var n in new[] { "core_1_panel", "core_2_panel", "core_support_panel", "core_weapon_3_panel", "weapon_support_panel", "Ooparts_panel", "toolTipBox", "synergy_panel", "cover_image", "synergy_panel_1", "synergy_panel_2" })
                typeof(Addon_dictionary_manager).GetField(n).SetValue(dic, UiSupport.Child(dic.detail_panel, n));
            dic.hacker_image = UiSupport.Ui<Image>(dic.detail_panel, "Hacker");
            dic.icon_cover_image = UiSupport.Ui<Image>(dic.detail_panel, "Icon_cover");
            var des = UiSupport.Child(dic.detail_panel, "Description");
            dic.description_main_image = UiSupport.Ui<Image>(des, "Icon");
            dic.des_main_name = Text(des, "Name");
            dic.des_main_des = Text(des, "Des");
            var relicDes = UiSupport.Child(dic.detail_panel, "Relic_description");
            dic.description_relic_main_image = UiSupport.Ui<Image>(relicDes, "Icon");
            dic.des_relic_main_name = Text(relicDes, "Name");
            dic.des_relic_main_des = Text(relicDes, "Des");
            dic.ooparts_sub_ugui = Text(dic.detail_panel, "Relic_sub");
            dic.synergy_panel_1_text = Text(dic.synergy_panel_1, "Text");
            dic.synergy_panel_2_text = Text(dic.synergy_panel_2, "Text");
            dic.synergy_panel_1_icons = UiSupport.Many<Image>(dic.synergy_panel_1, "Icon", 3);
            dic.synergy_panel_2_icons = UiSupport.Many<Image>(dic.synergy_panel_2, "Icon", 3);
            dic.synergyPanel1Icons = dic.synergy_panel_1_icons.Select(i => i.gameObject.AddComponent<NeedTooltipIcon>()).ToList();
            dic.synergyPanel2Icons = dic.synergy_panel_2_icons.Select(i => i.gameObject.AddComponent<NeedTooltipIcon>()).ToList();
            dic.toolTipBoxRectTransform = dic.toolTipBox.GetComponent<RectTransform>();
            dic.toolTipTitleText = Text(dic.toolTipBox, "Title");
            dic.toolTipContentText = Text(dic.toolTipBox, "Content");
            dic.toolTipBox.SetActive(false);
            foreach (var icon in dic.synergyPanel1Icons.Concat(dic.synergyPanel2Icons))
            {
                icon.toolTipGameObject = dic.toolTipBox;
                icon.toolTipRect = dic.toolTipBoxRectTransform;
                icon.toolTipTitleText = dic.toolTipTitleText;
                icon.toolTipContentText = dic.toolTipContentText;
            }
            dic.addon_buttons = UiSupport.Many<Button>(dic.detail_panel, "Addon_tab", 4, "selected");
            dic.weapon_buttons = UiSupport.Many<Button>(dic.detail_panel, "Weapon_tab", 5, "selected");
            dic.ooparts_buttons = UiSupport.Many<Button>(dic.detail_panel, "Relic_tab", 1, "selected");
            dic.detail_buttons = UiSupport.Many<Button>(dic.core_1_panel, "Addon", 31, "highlight");
            dic.detail_images = dic.detail_buttons.Select(b => b.gameObject.AddComponent<Image>()).ToList();
            dic.weapon_detail_buttons = UiSupport.Many<Button>(dic.core_2_panel, "Upgrade", 31, "highlight");
            dic.weapon_detail_images = dic.weapon_detail_buttons.Select(b => b.gameObject.AddComponent<Image>()).ToList();
            dic.relic_detail_buttons = UiSupport.Many<Button>(dic.Ooparts_panel, "Relic", 26, "highlight");
            dic.oparts_button_scripts = dic.relic_detail_buttons.Select(b =>
            {
                var o = b.gameObject.AddComponent<Dictionary_ooparts_button>();
                o.icon_image = b.gameObject.AddComponent<Image>();
                o.unlock_color = Color.white;
                o.lock_color = Color.black;
                return o;
            }).ToList();
            // ultimates (codes ending in 5) and duos, as set in the inspector
            dic.ulti_codes_list = C_Addon_name_DT_codes().Where(c => c.StartsWith("A") && (c.EndsWith("5") || c.StartsWith("ADU"))).ToList();
            dic.main_panel.AddComponent<Controller_UI_pointer>().selectable_objects = new Selectable[] { UiSupport.Ui<Button>(dic.main_panel, "ACR_entry") };
            w.SetActive(false);
        });
        return dic;
    }

    static List<string> C_Addon_name_DT_codes()
    {
        var list = new List<string>();
        C_Addon_name_DT.ForEachEntity(e => list.Add(e.F_name));
        return list;
    }

    [Fact]
    public void Addon_codex_lists_addons_and_relics_with_their_unlock_state()
    {
        UiSupport.FreshWithPlayer();
        Settings_static_data.lang = "English";
        UnityHost.RegisterScene("Lobby_scene", () => { });   // the codex's own objects are built below
        UnityHost.SetBuildScenes("Lobby_scene");
        UnityEngine.SceneManagement.SceneManager.LoadScene("Lobby_scene");
        UnityHost.Step();
        var question = new Sprite { name = "question" };
        var atlas = new SpriteAtlas();
        foreach (var c in new[] { "ACR_011", "ACR_035", "ACR_065" }) atlas.__Add(new Sprite { name = c });
        ES3.Save("Super_sian", true);    // the first relic was found once
        ES3.Save("ACR_035", true);       // one ultimate is unlocked, ACR_065 is not
        var dic = BuildAddonDictionary(question, atlas);
        UnityHost.Step(3);
        Assert.Empty(UnityHost.Exceptions);

        dic.Open_dictionary_panel();   // the codex terminal in the lobby
        UnityHost.Run(0.2f);
        Assert.True(dic.Whole_panel.activeSelf && dic.main_panel.activeSelf);
        Assert.True(MoreMountains.TopDownEngine.GameManager.Instance.Paused);

        dic.On_detail_panel("ACR");   // the "critical" entry of the main page
        Assert.True(dic.detail_panel.activeSelf && dic.core_1_panel.activeSelf && !dic.main_panel.activeSelf);
        var codes = dic.addon_critical_total_id_list;
        Assert.Equal(31, codes.Count);
        Assert.StartsWith("ACR_011", dic.detail_images[0].sprite.name);
        Assert.StartsWith("ACR_035", dic.detail_images[codes.IndexOf("ACR_035")].sprite.name);
        Assert.Same(question, dic.detail_images[codes.IndexOf("ACR_065")].sprite);
        // the first entry is shown: its name, description and its (still locked) duos
        Assert.Equal("Critical add-on 011", dic.des_main_name.text);
        Assert.Equal("Critical add-on 011: strengthens your critical attacks.", dic.des_main_des.text);
        Assert.True(dic.highlights[0].activeSelf);
        Assert.True(dic.synergy_panel.activeSelf && dic.synergy_panel_1.activeSelf && dic.synergy_panel_2.activeSelf);
        Assert.Equal("?????", dic.synergy_panel_1_text.text);
        Assert.Same(question, dic.synergy_panel_1_icons[2].sprite);
        var partner = dic.synergyPanel1Icons[1];   // hovering the duo's partner shows its tooltip
        Assert.Equal("ARE_054", partner.my_build_code);
        partner.OnPointerEnter(null);
        Assert.True(dic.toolTipBox.activeSelf);
        Assert.Equal("Remote bomb add-on 054", dic.toolTipTitleText.text);
        partner.OnPointerExit(null);
        Assert.False(dic.toolTipBox.activeSelf);

        dic.detail_buttons[codes.IndexOf("ACR_065")].onClick.Invoke();
        Assert.Equal("잼뱃", dic.des_main_name.text);
        Assert.Equal("dic legend", dic.des_main_des.text);
        Assert.False(dic.highlights[0].activeSelf);
        dic.detail_buttons[codes.IndexOf("ACR_035")].onClick.Invoke();
        Assert.Equal("Critical add-on 035", dic.des_main_name.text);

        dic.On_detail_panel("OOP");
        Assert.True(dic.Ooparts_panel.activeSelf);
        Assert.Equal(26, dic.Total_relic_list.Count);
        Assert.True(dic.oparts_button_scripts[0].is_find_ooparts);
        Assert.Equal(Color.white, dic.oparts_button_scripts[0].icon_image.color);
        Assert.Same(question, dic.oparts_button_scripts[1].icon_image.sprite);
        Assert.Equal(Color.black, dic.oparts_button_scripts[1].icon_image.color);
        Assert.Equal("Super sian", dic.des_relic_main_name.text);
        dic.relic_detail_buttons[1].onClick.Invoke();
        Assert.Equal("잼뱃", dic.des_relic_main_name.text);
        Assert.Same(question, dic.description_relic_main_image.sprite);

        foreach (var page in new[] { "detail", "main" })   // "close" goes back to the main page, then shuts the codex
        {
            UnityHost.SetButton("Close_panel", true);
            UnityHost.Step();
            UnityHost.SetButton("Close_panel", false);
            UnityHost.Run(0.3f);
        }
        Assert.False(dic.Whole_panel.activeSelf);
        UnityHost.Run(0.6f);   // the game's unpause comes after its short unfreeze
        Assert.False(MoreMountains.TopDownEngine.GameManager.Instance.Paused);
        Assert.Empty(UnityHost.Exceptions);
    }
    static GM_dictionary_manager BuildGmDictionary(out UIWidgets.Examples.ListViewButtonsComponent mailItem)
    {
        GM_dictionary_manager gm = null;
        UIWidgets.Examples.ListViewButtonsComponent item = null;
        UiSupport.LobbyPlayer();
        UnityHost.Batch(() =>
        {
            UiSupport.DialogueAndPause();
            var canvas = UiSupport.Child(null, "GM_canvas");
            gm = canvas.AddComponent<GM_dictionary_manager>();
            gm.gm_dictionary = UiSupport.Child(canvas, "GM_dictionary");
            var d = gm.gm_dictionary;
            gm.menu_buttons = UiSupport.Many<Button>(d, "Menu", 4, "Not_read_mark").ToArray();
            foreach (var b in gm.menu_buttons) b.gameObject.AddComponent<Image>();
            gm.menu_panels = Enumerable.Range(0, 4).Select(i => UiSupport.Child(d, "Panel_" + i)).ToArray();
            foreach (var n in new[] { "Parasol", "Spark", "Lormevan" }) UiSupport.Child(UiSupport.Child(gm.menu_panels[1], n), "Not_read_mark");
            gm.non_selected_menu_btns = Enumerable.Range(0, 4).Select(i => new Sprite { name = "off" }).ToArray();
            gm.selected_menu_btns = Enumerable.Range(0, 4).Select(i => new Sprite { name = "on" }).ToArray();
            gm.menu_btn_highlights = Enumerable.Range(0, 4).Select(i => UiSupport.Child(gm.menu_buttons[i].gameObject, "Highlight")).ToArray();
            gm.set_off_group = new[] { UiSupport.Ui<CanvasGroup>(null, "Lobby_hud") };
            gm.target_info_panels = Enumerable.Range(0, 3).Select(i => UiSupport.Child(d, "Target_" + i)).ToArray();

            gm.mail_list_view = UiSupport.Ui<UIWidgets.Examples.ListViewButtons>(gm.menu_panels[0], "Mail_list");
            var list = UiSupport.Child(UiSupport.Child(UiSupport.Child(gm.mail_list_view.gameObject, "ScrollRect"), "Viewport"), "List");
            item = UiSupport.Ui<UIWidgets.Examples.ListViewButtonsComponent>(list, "Mail_item", "Not_read_mark");
            item.gameObject.AddComponent<Button>();
            UiSupport.Ui<Image>(item.gameObject, "Profile");
            gm.mail_list_view.DefaultItem = item;
            gm.ui_pointers = new[] { gm.menu_panels[0].AddComponent<Controller_UI_pointer>() };
            gm.ui_pointers[0].selectable_objects = new Selectable[0];
            gm.mail_title_txt = Text(gm.menu_panels[0], "Title");
            gm.mail_sender_txt = Text(gm.menu_panels[0], "Sender");
            gm.mail_date_txt = Text(gm.menu_panels[0], "Date");
            gm.mail_content_txt = Text(gm.menu_panels[0], "Content");

            gm.enemy_buttons = UiSupport.Many<Button>(gm.menu_panels[2], "Enemy", 6, "Not_read_mark").ToArray();
            foreach (var b in gm.enemy_buttons) { var t = UiSupport.Ui<TextMeshProUGUI>(b.gameObject, "Name"); t.gameObject.AddComponent<Text_localizer>(); }
            gm.enemy_ui_pointer = gm.menu_panels[2].AddComponent<Controller_UI_pointer>();
            gm.enemy_ui_pointer.selectable_objects = gm.enemy_buttons;
            gm.enemy_name_txt = Text(gm.menu_panels[2], "Name");
            gm.enemy_sub_txt = Text(gm.menu_panels[2], "Sub");
            gm.enemy_sub_2_txt = Text(gm.menu_panels[2], "Sub2");
            gm.enemy_description_txt = Text(gm.menu_panels[2], "Description");
            gm.enemy_portrait = UiSupport.Ui<Image>(gm.menu_panels[2], "Portrait");
            gm.enemy_prev_page_btn = UiSupport.Child(gm.menu_panels[2], "Prev");
            gm.enemy_next_page_btn = UiSupport.Child(gm.menu_panels[2], "Next");
            foreach (var p in gm.menu_panels) p.SetActive(false);
            d.SetActive(false);
        });
        mailItem = item;
        return gm;
    }

    [Fact]
    public void GM_codex_receives_mail_for_cleared_maps_and_shows_the_known_enemies()
    {
        UiSupport.FreshWithPlayer();
        Settings_static_data.lang = "English";
        ES3.Save("Parasol_opened_security_level", 7);   // Parasol's boss is beaten, Spark not yet
        ES3.Save("Spark_opened_security_level", 1);
        ES3.Save("Lormevan_opened_security_level", 1);
        var gm = BuildGmDictionary(out var mailItem);
        UnityHost.Step(2);
        Infinity_mode_data_manager.Instance.All_load_lobby_data();   // as Lobby_manager.Awake does
        Assert.Equal(new List<string> { "First_mail" }, ES3.Load<List<string>>("GM_received_mails"));

        gm.Open_gm_dictionary();
        UnityHost.Step(3);
        Assert.True(gm.gm_dictionary.activeSelf);
        Assert.True(UnityEngine.Object.FindObjectOfType<MoreMountains.TopDownEngine.GameManager>().Paused);
        Assert.Equal(new List<string> { "First_mail", "Parasol_clear_2" }, ES3.Load<List<string>>("GM_received_mails"));
        // the mail tab: newest first, its text shown, unread marks on
        Assert.True(gm.menu_panels[0].activeSelf);
        Assert.Equal(new[] { "Parasol cleared", "First mail" }, gm.mail_list_view.DataSource.Select(i => i.Name).ToArray());
        Assert.Equal("Parasol cleared", gm.mail_title_txt.text);
        Assert.Equal("Parasol is clear.", gm.mail_content_txt.text);
        Assert.Equal("2025.02.01", gm.mail_date_txt.text);
        var items = gm.mail_list_view.GetComponentsInChildren<UIWidgets.Examples.ListViewButtonsComponent>();
        Assert.Equal(2, items.Length);
        Assert.True(items[1].transform.Find("Not_read_mark").gameObject.activeSelf);
        items[1].Click();   // read the first mail
        Assert.Equal("First mail", gm.mail_title_txt.text);
        Assert.False(items[1].transform.Find("Not_read_mark").gameObject.activeSelf);
        Assert.False(ES3.Load<List<Content_lock_struct>>("GM_mail_seen_info").First(c => c.content_name == "First_mail").is_content_lock);

        // the valkyrie tab: the first two Parasol enemies are known (level 7), the rest are "?????"
        gm.Select_tab(2);
        Assert.Equal("GM_dictionary_lock", PixelCrushers.DialogueSystem.DialogueManager.lastConversationStarted);   // this tab is marked locked
        UnityHost.RunUntil(() => !PixelCrushers.DialogueSystem.DialogueManager.isConversationActive, 10f);
        var names = gm.enemy_buttons.Select(b => b.GetComponentInChildren<TextMeshProUGUI>().text).ToArray();
        Assert.Equal("Normal slime", names[0]);
        Assert.Equal("Normal bat", names[1]);
        Assert.Equal("?????", names[2]);
        Assert.True(gm.enemy_buttons[0].transform.Find("Not_read_mark").gameObject.activeSelf);
        gm.Show_enemy_info(1);
        gm.Show_enemy_info();
        Assert.Equal("Normal bat", gm.enemy_name_txt.text);
        Assert.Equal("Notes on Normal bat.", gm.enemy_description_txt.text);
        Assert.True(BattleStaticData.valkyries_data_seen_list[1]);
        Assert.False(gm.enemy_buttons[1].transform.Find("Not_read_mark").gameObject.activeSelf);
        gm.Show_enemy_info(2);
        gm.Show_enemy_info();
        Assert.Equal("???", gm.enemy_name_txt.text);
        Assert.Equal(Color.black, gm.enemy_portrait.color);

        gm.Close_gm_dictionary();
        UnityHost.Run(0.6f);
        Assert.False(gm.gm_dictionary.activeSelf);
        Assert.False(UnityEngine.Object.FindObjectOfType<MoreMountains.TopDownEngine.GameManager>().Paused);
        Assert.Empty(UnityHost.Exceptions);
    }
    [Fact]
    public void Mail_for_each_cleared_map_arrives_once()
    {
        UiSupport.FreshWithPlayer();
        Settings_static_data.lang = "English";
        ES3.Save("Parasol_opened_security_level", 7);
        ES3.Save("Spark_opened_security_level", 7);
        ES3.Save("Lormevan_opened_security_level", 15);
        var gm = BuildGmDictionary(out _);
        UnityHost.Step(2);
        Infinity_mode_data_manager.Instance.All_load_lobby_data();
        gm.Open_gm_dictionary();
        UnityHost.Step(3);
        var expected = new List<string> { "First_mail", "Parasol_clear_2", "Spark_clear_2", "Lormevan_clear_14" };
        Assert.Equal(expected, ES3.Load<List<string>>("GM_received_mails"));
        Assert.Equal("Lormevan cleared", gm.mail_title_txt.text);
        gm.Close_gm_dictionary();
        gm.Open_gm_dictionary();   // opening again brings no second copy
        UnityHost.Step(3);
        Assert.Equal(expected, ES3.Load<List<string>>("GM_received_mails"));
        Assert.Equal(4, gm.mail_list_view.DataSource.Count);
        Assert.Empty(UnityHost.Exceptions);
    }
}
