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
        foreach (var c in new[] { "ACR_011", "ACR_035", "ACR_065" }) AddressableDataManager.Instance.UpgradeNodeAtlas.__Add(new Sprite { name = c });
        var dic = Object.FindObjectOfType<Addon_dictionary_manager>();
        var question = dic.question_sprite;
        Assert.True(UnityHost.Exceptions.Count == 0, LobbyWorld.Errors());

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
        Assert.True(UnityHost.Exceptions.Count == 0, LobbyWorld.Errors());
    }
    [Fact]
    public void GM_codex_receives_mail_for_cleared_maps_and_shows_the_known_enemies()
    {
        LobbyWorld.Open(() =>
        {
            ES3.Save("Parasol_opened_security_level", 7);   // Parasol's boss is beaten, Spark not yet
            ES3.Save("Spark_opened_security_level", 1);
            ES3.Save("Lormevan_opened_security_level", 1);
        });
        var gm = Object.FindObjectOfType<GM_dictionary_manager>();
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
        var gm = Object.FindObjectOfType<GM_dictionary_manager>();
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
        Assert.True(UnityHost.Exceptions.Count == 0, LobbyWorld.Errors());
    }
}
