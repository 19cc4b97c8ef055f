/*
 * Drives the lobby's two codex screens from start to finish through the LobbyWorld and UnityHost
 * helpers. These are the add-on and relic codex opened from Miyaong and the GM's mail codex with
 * its targets, enemies and coworkers tabs, plus the codex opened from the pause screen of a
 * running map. Each test writes save data through ES3 inside LobbyWorld.Open's callback, then
 * advances frames with Run, Step or RunUntil before checking panels, texts and sprites. Most tests
 * end by asserting UnityHost.Exceptions is empty, with LobbyWorld.Errors() as the message, so a
 * logged exception fails a test even when every UI check held.
 */
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.U2D;
using UnityEngine.UI;
using Xunit;

public class UiCodexTests
{
    [Fact]
    public void Addon_codex_lists_addons_and_relics_with_their_unlock_state()
    {
        LobbyWorld.Open(() =>
        {
            ES3.Save("Super_sian", true);    // the first relic was found once
            ES3.Save("ACR_035", true);       // one ultimate is unlocked, ACR_065 is not
        });
        // Puts sprites named after three codes into UpgradeNodeAtlas. ACR_011 and ACR_035 are then
        // expected to show their own sprite. ACR_065 gets a sprite here too, yet it must still
        // show question_sprite because it is not unlocked.
        foreach (var c in new[] { "ACR_011", "ACR_035", "ACR_065" }) AddressableDataManager.Instance.UpgradeNodeAtlas.__Add(new Sprite { name = c });
        var dic = LobbyWorld.Miyaong();   // Miyaong's codex, at her talk's end
        // Kept so later checks can compare by reference: locked entries, unknown duo partners and
        // unfound relics must all reuse this exact sprite object.
        var question = dic.question_sprite;
        // Lets the opening run for 0.2 s of game time before the panels and the paused state are
        // checked.
        UnityHost.Run(0.2f);
        Assert.True(dic.Whole_panel.activeSelf && dic.main_panel.activeSelf);
        Assert.True(MoreMountains.TopDownEngine.GameManager.Instance.Paused);

        Tile(dic, "ACR");   // the "critical" tile of the main page
        Assert.True(dic.detail_panel.activeSelf && dic.core_1_panel.activeSelf && !dic.main_panel.activeSelf);
        // The full list of critical add-on codes in codex order. IndexOf on it gives the slot
        // index in detail_images and detail_buttons, so the test needs no fixed positions for
        // ACR_035 or ACR_065.
        var codes = dic.addon_critical_total_id_list;
        Assert.Equal(31, codes.Count);
        // StartsWith allows anything after the code in the sprite's name; only the locked slot is
        // compared by reference to the shared question sprite.
        Assert.StartsWith("ACR_011", dic.detail_images[0].sprite.name);
        Assert.StartsWith("ACR_035", dic.detail_images[codes.IndexOf("ACR_035")].sprite.name);
        Assert.Same(question, dic.detail_images[codes.IndexOf("ACR_065")].sprite);
        // the first entry is shown: its name, description and its (still locked) duos
        Assert.Equal("Critical add-on 011", dic.des_main_name.text);
        Assert.Equal("Critical add-on 011: strengthens your critical attacks.", dic.des_main_des.text);
        // highlights uses the same indices as detail_images; slot 0 is lit because the first entry
        // is the selected one.
        Assert.True(dic.highlights[0].activeSelf);
        Assert.True(dic.synergy_panel.activeSelf && dic.synergy_panel_1.activeSelf && dic.synergy_panel_2.activeSelf);
        // The first duo is still locked, so its text stays masked and icon 2 of that duo panel
        // shows the question sprite.
        Assert.Equal("?????", dic.synergy_panel_1_text.text);
        Assert.Same(question, dic.synergy_panel_1_icons[2].sprite);
        // synergyPanel1Icons holds the hover components for the first duo's icons. Index 1 is the
        // partner, and its my_build_code is what the tooltip's title is built from.
        var partner = dic.synergyPanel1Icons[1];   // hovering the duo's partner shows its tooltip
        Assert.Equal("ARE_054", partner.my_build_code);
        // Null event data is enough here: the test only needs enter and exit to toggle toolTipBox
        // and fill its title.
        partner.OnPointerEnter(null);
        Assert.True(dic.toolTipBox.activeSelf);
        Assert.Equal("Remote bomb add-on 054", dic.toolTipTitleText.text);
        partner.OnPointerExit(null);
        Assert.False(dic.toolTipBox.activeSelf);

        // Selecting a locked entry shows the placeholder name and the locked description in place
        // of its own, and slot 0's highlight goes off.
        dic.detail_buttons[codes.IndexOf("ACR_065")].onClick.Invoke();
        Assert.Equal("잼뱃", dic.des_main_name.text);
        Assert.Equal("dic legend", dic.des_main_des.text);
        Assert.False(dic.highlights[0].activeSelf);
        // Going back to an unlocked entry restores its own name, so the locked display does not
        // stick.
        dic.detail_buttons[codes.IndexOf("ACR_035")].onClick.Invoke();
        Assert.Equal("Critical add-on 035", dic.des_main_name.text);

        // addon_buttons[2] must show the next page and select its first entry, index 9 in codes.
        // The name is built from the code minus its four-character prefix: for a code such as
        // ACR_020, Substring(4) gives 020 and the name reads Critical add-on 020.
        dic.addon_buttons[2].onClick.Invoke();   // the second page's tab: its first entry shown
        Assert.Equal("Critical add-on " + codes[9].Substring(4), dic.des_main_name.text);
        Assert.True(dic.highlights[9].activeSelf);

        // The Back button is looked up by name under detail_panel, so renaming it in the scene
        // breaks this step.
        LobbyWorld.Click(dic.detail_panel.transform.Find("Back"));   // back to the main page, then the relics' tile
        Assert.True(dic.main_panel.activeSelf && !dic.detail_panel.activeSelf);
        Tile(dic, "OOP");
        Assert.True(dic.Ooparts_panel.activeSelf);
        // 26 relics in all. Slot 0 is Super_sian, the one saved as found, so it is flagged found
        // and drawn white. Slot 1 is unfound, drawn black with the question sprite, and choosing
        // it shows the placeholder name.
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
            // Each close is followed by 0.3 s. The first pass leaves the detail page, so the main
            // page must be showing inside the open codex. The second pass shuts the whole panel,
            // making the combined check false.
            LobbyWorld.Tap("Close_panel");
            UnityHost.Run(0.3f);
            Assert.Equal(page == "detail", dic.main_panel.activeSelf && dic.Whole_panel.activeSelf);
        }
        Assert.False(dic.Whole_panel.activeSelf);
        UnityHost.Run(0.6f);   // the game's unpause comes after its short unfreeze
        Assert.False(MoreMountains.TopDownEngine.GameManager.Instance.Paused);
        // Errors() is only used as the failure message, listing what was logged when the exception
        // count is not zero.
        Assert.True(UnityHost.Exceptions.Count == 0, LobbyWorld.Errors());
    }
    /// <summary>
    /// Clicks the main page's tile named id + "_entry"; for example, ACR finds ACR_entry and OOP
    /// finds OOP_entry.
    /// </summary>
    static void Tile(Addon_dictionary_manager dic, string id) { LobbyWorld.Click(dic.main_panel.transform.Find(id + "_entry")); }

    [Fact]
    public void GM_codex_receives_mail_for_cleared_maps_and_shows_the_known_enemies()
    {
        LobbyWorld.Open(() =>
        {
            ES3.Save("Parasol_opened_security_level", 7);   // Parasol's boss is beaten, Spark not yet
            ES3.Save("Spark_opened_security_level", 1);
            ES3.Save("Lormevan_opened_security_level", 1);
        });
        // Before the GM is visited only First_mail is saved, so the clear mail must arrive when
        // his codex opens, not when the lobby loads.
        Assert.Equal(new List<string> { "First_mail" }, ES3.Load<List<string>>("GM_received_mails"));

        var gm = LobbyWorld.Gm();   // the GM's mail, at his talk's end
        // Three frames let the codex open and deliver the mail before anything is read.
        UnityHost.Step(3);
        Assert.True(gm.gm_dictionary.activeSelf);
        Assert.True(UnityEngine.Object.FindObjectOfType<MoreMountains.TopDownEngine.GameManager>().Paused);
        // With Parasol at 7, Parasol_clear_2 is appended; Spark and Lormevan at level 1 add
        // nothing.
        Assert.Equal(new List<string> { "First_mail", "Parasol_clear_2" }, ES3.Load<List<string>>("GM_received_mails"));
        // the mail tab: newest first, its text shown, unread marks on
        Assert.True(gm.menu_panels[0].activeSelf);
        Assert.Equal(new[] { "Parasol cleared", "First mail" }, gm.mail_list_view.DataSource.Select(i => i.Name).ToArray());
        Assert.Equal("Parasol cleared", gm.mail_title_txt.text);
        Assert.Equal("Parasol is clear.", gm.mail_content_txt.text);
        Assert.Equal("2025.02.01", gm.mail_date_txt.text);
        // The item components follow the list's rows, so items[1] is First mail, still marked
        // unread.
        var items = gm.mail_list_view.GetComponentsInChildren<UIWidgets.Examples.ListViewButtonsComponent>();
        Assert.Equal(2, items.Length);
        Assert.True(items[1].transform.Find("Not_read_mark").gameObject.activeSelf);
        items[1].Click();   // read the first mail
        Assert.Equal("First mail", gm.mail_title_txt.text);
        Assert.False(items[1].transform.Find("Not_read_mark").gameObject.activeSelf);
        // The saved entry for First_mail has is_content_lock false after the click, so reading
        // reaches the save and not only the on-screen mark.
        Assert.False(ES3.Load<List<Content_lock_struct>>("GM_mail_seen_info").First(c => c.content_name == "First_mail").is_content_lock);

        // the valkyrie tab: the first two Parasol enemies are known (level 7), the rest are "?????"
        gm.menu_buttons[2].onClick.Invoke();
        // Opening this tab starts a dialogue conversation; the wait below lets it end before the
        // buttons are read.
        Assert.Equal("GM_dictionary_lock", PixelCrushers.DialogueSystem.DialogueManager.lastConversationStarted);   // this tab is marked locked
        UnityHost.RunUntil(() => !PixelCrushers.DialogueSystem.DialogueManager.isConversationActive, 10f);
        // Label text of every enemy button in order; with Parasol at 7 only the first two enemies
        // are named.
        var names = gm.enemy_buttons.Select(b => b.GetComponentInChildren<TextMeshProUGUI>().text).ToArray();
        Assert.Equal("Normal slime", names[0]);
        Assert.Equal("Normal bat", names[1]);
        Assert.Equal("?????", names[2]);
        Assert.True(gm.enemy_buttons[0].transform.Find("Not_read_mark").gameObject.activeSelf);
        gm.enemy_buttons[1].onClick.Invoke();
        Assert.Equal("Normal bat", gm.enemy_name_txt.text);
        Assert.Equal("Notes on Normal bat.", gm.enemy_description_txt.text);
        // Index 1 of the static seen list belongs to button 1. Clicking that button sets the flag
        // and hides the button's unread mark.
        Assert.True(BattleStaticData.valkyries_data_seen_list[1]);
        Assert.False(gm.enemy_buttons[1].transform.Find("Not_read_mark").gameObject.activeSelf);
        // An unknown enemy shows ??? as its name and a black portrait.
        gm.enemy_buttons[2].onClick.Invoke();
        Assert.Equal("???", gm.enemy_name_txt.text);
        Assert.Equal(Color.black, gm.enemy_portrait.color);

        LobbyWorld.Tap("Close_panel");
        UnityHost.Run(0.6f);
        Assert.False(gm.gm_dictionary.activeSelf);
        // Read from the GameManager found in the scene after 0.6 s, long enough for the close and
        // the unpause.
        Assert.False(UnityEngine.Object.FindObjectOfType<MoreMountains.TopDownEngine.GameManager>().Paused);
        Assert.True(UnityHost.Exceptions.Count == 0, LobbyWorld.Errors());
    }
    [Fact]
    public void Mail_for_each_cleared_map_arrives_once()
    {
        LobbyWorld.Open(() =>
        {
            ES3.Save("Parasol_opened_security_level", 7);
            ES3.Save("Spark_opened_security_level", 7);
            ES3.Save("Lormevan_opened_security_level", 15);
        });
        // With Lormevan at 15 the lobby first plays the fake ending. The GM can only be reached
        // after the cut closes and input detection is back on, which the two waits watch for.
        var cut = Lobby_manager.instance.fakeEndingCut;   // Lormevan cleared: the fake ending plays first, the player waits
        UnityHost.RunUntil(() => cut.activeSelf, 5f);
        UnityHost.RunUntil(() => !cut.activeSelf && MoreMountains.TopDownEngine.InputManager.Instance.InputDetectionActive, 15f);
        var gm = LobbyWorld.Gm();
        UnityHost.Step(3);
        // The mails are appended after First_mail in this order. Lormevan at 15 adds
        // Lormevan_clear_14, which is the newest, so its title is the one shown.
        var expected = new List<string> { "First_mail", "Parasol_clear_2", "Spark_clear_2", "Lormevan_clear_14" };
        Assert.Equal(expected, ES3.Load<List<string>>("GM_received_mails"));
        Assert.Equal("Lormevan cleared", gm.mail_title_txt.text);
        LobbyWorld.Tap("Close_panel");
        LobbyWorld.Gm();   // opening again brings no second copy
        UnityHost.Step(3);
        Assert.Equal(expected, ES3.Load<List<string>>("GM_received_mails"));
        // The list view still has four rows, so the second visit added no duplicate rows either.
        Assert.Equal(4, gm.mail_list_view.DataSource.Count);
        Assert.True(UnityHost.Exceptions.Count == 0, LobbyWorld.Errors());
    }

    [Fact]
    public void The_mails_tabs_and_the_enemy_and_coworker_pages_turn()
    {
        LobbyWorld.Open(() => { ES3.Save("Parasol_opened_security_level", 7); ES3.Save("Spark_opened_security_level", 4); });
        var gm = LobbyWorld.Gm();
        UnityHost.Step(3);
        gm.menu_buttons[1].onClick.Invoke();   // the targets' tab
        Assert.True(gm.menu_panels[1].activeSelf && !gm.menu_panels[0].activeSelf);
        // Switching tabs moves both the panel and its highlight, leaving the previous tab's pair
        // off.
        Assert.True(gm.menu_btn_highlights[1].activeSelf && !gm.menu_btn_highlights[0].activeSelf);
        foreach (var (map, page, share) in new[] { ("Parasol", 0, "100%"), ("Spark", 1, "50%") })   // each map's page: its records opened up to its level
        {
            // Each map's button is found by name under the targets panel. Its info page replaces
            // that panel and shows 100% for Parasol at 7 and 50% for Spark at 4. Close_panel then
            // returns to the targets menu rather than shutting the codex.
            LobbyWorld.Click(gm.menu_panels[1].transform.Find(map));
            UnityHost.Step(2);
            Assert.True(gm.target_info_panels[page].activeSelf && !gm.menu_panels[1].activeSelf);
            Assert.Equal(share, gm.percent_txts[page].text);
            LobbyWorld.Tap("Close_panel");   // back to the targets' menu
            Assert.True(gm.menu_panels[1].activeSelf && !gm.target_info_panels[page].activeSelf);
        }

        gm.menu_buttons[2].onClick.Invoke();   // the enemies: six a page, the next page holds none yet
        UnityHost.RunUntil(() => !PixelCrushers.DialogueSystem.DialogueManager.isConversationActive, 10f);
        // The first page has no previous button. On the next page every enemy button is hidden
        // because no enemy there is known yet. Going back restores the first page's names.
        Assert.False(gm.enemy_prev_page_btn.activeSelf);
        LobbyWorld.Click(gm.enemy_next_page_btn.transform);
        Assert.True(gm.enemy_prev_page_btn.activeSelf);
        Assert.All(gm.enemy_buttons, b => Assert.False(b.gameObject.activeSelf));
        LobbyWorld.Click(gm.enemy_prev_page_btn.transform);
        Assert.False(gm.enemy_prev_page_btn.activeSelf);
        Assert.Equal("Normal slime", gm.enemy_buttons[0].GetComponentInChildren<TextMeshProUGUI>().text);

        gm.menu_buttons[3].onClick.Invoke();   // the coworkers: Dodo, and Adam unknown until met
        UnityHost.RunUntil(() => !PixelCrushers.DialogueSystem.DialogueManager.isConversationActive, 10f);
        Assert.True(gm.menu_panels[3].activeSelf);
        Assert.Equal("Dodo", gm.coworker_buttons[0].GetComponentInChildren<TextMeshProUGUI>().text);
        // Button 2 is hidden, while button 1 is listed but masked with ??? and a black portrait.
        Assert.False(gm.coworker_buttons[2].gameObject.activeSelf);
        Assert.Equal("Dodo", gm.coworker_name_txt.text);
        gm.coworker_buttons[1].onClick.Invoke();
        Assert.Equal("???", gm.coworker_name_txt.text);
        Assert.Equal(Color.black, gm.coworker_portrait.color);
        Assert.True(UnityHost.Exceptions.Count == 0, LobbyWorld.Errors());
    }

    [Fact]
    public void A_click_on_an_opened_target_record_reads_it_and_the_pads_submit_opens_it()
    {
        LobbyWorld.Open(() => { ES3.Save("Parasol_opened_security_level", 7); ES3.Save("Spark_opened_security_level", 4); });
        var gm = LobbyWorld.Gm();
        UnityHost.Step(3);
        gm.menu_buttons[1].onClick.Invoke();   // the targets' tab
        // Parasol's six records are opened, Spark's first three (its fifth is locked)
        foreach (var (map, page, record, locked) in new[] { ("Parasol", 0, 5, -1), ("Spark", 1, 2, 4) })
        {
            LobbyWorld.Click(gm.menu_panels[1].transform.Find(map));
            UnityHost.Step(2);
            var records = gm.target_info_ui_pointers[page].selectable_objects;
            // The page's map picks which static seen list is checked; a record's index in
            // selectable_objects is its index there.
            var seen = page == 0 ? BattleStaticData.parasol_lv_clear_data_seen_list : BattleStaticData.spark_lv_clear_data_seen_list;
            var mark = records[record].transform.Find("Not_read_mark").gameObject;
            // Before the click the record's unread mark is on and its flag false; after the click
            // both flip.
            Assert.True(mark.activeSelf && !seen[record]);
            LobbyWorld.Click(records[record]);
            Assert.True(!mark.activeSelf && seen[record]);
            if (locked < 0) { LobbyWorld.Tap("Close_panel"); continue; }
            // Clicking the locked record shows its lock image and leaves its seen flag false.
            LobbyWorld.Click(records[locked]);
            Assert.True(records[locked].transform.Find("Lock_image").gameObject.activeSelf && !seen[locked]);

            UnityHost.SetJoystickNames("Pad");   // the pad: its pointer stands on the first record, its submit opens and closes it
            // A joystick name plus two frames of horizontal axis makes the game treat the pad as
            // the device, and its pointer then stands on record 0.
            UnityHost.SetAxis("Player1_Horizontal", 1f);
            UnityHost.Step(2);
            UnityHost.SetAxis("Player1_Horizontal", 0f);
            // The accordion's first item; its Open flag shows whether submit opened it, and
            // opening also marks record 0 seen.
            var item = gm.target_accordions[page].DataSource[0];
            Session.Tap(KeyCode.JoystickButton0);   // the pad's A: Unity's Submit button
            Assert.True(item.Open && seen[0]);
            Session.Tap(KeyCode.JoystickButton0);
            Assert.False(item.Open);
            // Closes the map page before the next tuple; the Close_panel after the loop then
            // leaves the targets tab.
            LobbyWorld.Tap("Close_panel");
        }
        LobbyWorld.Tap("Close_panel");
        LobbyWorld.Map("Parasol");   // leaving the lobby saves what was read
        UnityHost.RunUntil(() => UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "Parasol", 10f);
        // Parasol's record 5 was read by click. For Spark, record 0 was read with the pad and
        // record 2 by click, while the locked record 4 stays false.
        Assert.True(ES3.Load<List<bool>>("Parasol_lv_clear_data_seen_list")[5]);
        Assert.Equal(new[] { true, false, true, false, false, false }, ES3.Load<List<bool>>("Spark_lv_clear_data_seen_list"));
        Assert.True(UnityHost.Exceptions.Count == 0, LobbyWorld.Errors());
    }

    [Fact]
    public void The_pause_screens_codex_opens_over_the_paused_run()
    {
        TestWorld.Run();
        var ui = MoreMountains.TopDownEngine.GUIManager.Instance;
        LobbyWorld.Tap("Player1_Pause");
        Assert.True(ui.PauseScreen.activeSelf);
        var dic = Addon_dictionary_manager.instance;
        LobbyWorld.Click(ui.PauseScreen.transform.Find("Codex"));
        Assert.True(dic.Whole_panel.activeSelf && dic.main_panel.activeSelf);
        Assert.False(ui.PauseScreen.GetComponent<Controller_UI_pointer>().enabled);
        LobbyWorld.Click(ui.PauseScreen.transform.Find("Resume"));   // the run stays paused while the codex is open
        Assert.True(MoreMountains.TopDownEngine.GameManager.Instance.Paused);

        LobbyWorld.Click(dic.main_panel.transform.Find("WGU_entry"));   // the gun's upgrades
        Assert.True(dic.detail_panel.activeSelf && dic.core_1_panel.activeSelf);
        UnityHost.Run(0.2f);
        // Two closes 0.3 s apart: the first leaves the gun's detail page, the second shuts the
        // codex.
        LobbyWorld.Tap("Close_panel");
        UnityHost.Run(0.3f);
        LobbyWorld.Tap("Close_panel");
        UnityHost.Run(0.3f);
        Assert.False(dic.Whole_panel.activeSelf);
        Assert.True(ui.PauseScreen.GetComponent<Controller_UI_pointer>().enabled);
        LobbyWorld.Click(ui.PauseScreen.transform.Find("Resume"));
        UnityHost.Run(0.6f);
        Assert.False(MoreMountains.TopDownEngine.GameManager.Instance.Paused);
        Assert.True(UnityHost.Exceptions.Count == 0, LobbyWorld.Errors());
    }
}
