using System.Collections.Generic;
using Dorsatra.Roguelike.TopDown_Custom;
using MoreMountains.TopDownEngine;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MetaAvatarTests : MetaTest
{
    static void Click()
    {
        UnityHost.SetMouseButton(0, true);
        UnityHost.Step();
        UnityHost.SetMouseButton(0, false);
        UnityHost.Step();
    }

    [Fact]
    public void The_lobby_notice_shows_each_unlocked_avatar_until_clicked_away()
    {
        MetaWorld.Reset();
        var nerd_image = Sprite.Create(null, new Rect(0, 0, 1, 1), Vector2.zero);
        BansheeGz.BGDatabase.BGRepo.RegisterAsset("Avatar/Nerd", nerd_image);
        MetaWorld.Title();
        Assert.False(Avatar_condition_data.avatar_open_conditions["Nerd"]());
        ES3.Save<int>("Spark_opened_security_level", 10);
        Assert.True(Avatar_condition_data.avatar_open_conditions["Nerd"]());

        // The notice the lobby opens for what the run unlocked.
        Avatar_condition_data.unlocked_avatar_list.Add("Nerd");
        Avatar_condition_data.unlocked_avatar_list.Add("Maid");
        var panel = MetaWorld.Ui("Avatar_unlock_panel");
        panel.SetActive(false);
        var notice = panel.AddComponent<Avatar_unlock_panel>();
        notice.avatar_image = MetaWorld.Ui("Avatar_image", panel.transform).AddComponent<Image>();
        notice.avatar_name_txt = MetaWorld.Text("Avatar_name", panel.transform);
        notice.unlock_avatar_names = Avatar_condition_data.unlocked_avatar_list;
        panel.SetActive(true);
        Assert.Equal("Nerd", notice.avatar_name_txt.text);
        Assert.Same(nerd_image, notice.avatar_image.sprite);
        Assert.True(GameManager.Instance.Paused);
        UnityHost.Run(0.6f);
        Click();
        Assert.Equal("Maid", notice.avatar_name_txt.text);
        Assert.True(panel.activeSelf);
        UnityHost.Run(0.6f);
        Click();
        Assert.False(panel.activeSelf);
        Assert.False(GameManager.Instance.Paused);
        Assert.Empty(Avatar_condition_data.unlocked_avatar_list);

        Assert.True(UnityHost.Exceptions.Count == 0, MetaWorld.Errors());
    }

    [Fact]
    public void Buying_and_choosing_an_avatar_in_the_lobby_changes_the_player()
    {
        var m = MetaWorld.SoulLobby(700);
        ES3.Save<int>("Spark_opened_security_level", 10);   // Nerd's unlock condition
        new GameObject("Dialogue Manager").AddComponent<PixelCrushers.DialogueSystem.DialogueSystemController>()
            .gameObject.AddComponent<Pause_during_conversation_custom>();
        var model = GameObject.FindGameObjectWithTag("Player").transform.Find("KoalaModel").GetComponent<Animator>();
        Assert.Equal("Normal", model.runtimeAnimatorController.name);

        m.Open_avatar_panel();
        UnityHost.Step(3);
        Assert.False(BattleStaticData.avatar_locked["Nerd_locked"]);
        m.Show_avatar_info(1);
        Assert.Equal("500", m.buy_button.GetComponentInChildren<TMPro.TextMeshProUGUI>(true).text);

        m.On_click_buy_button();
        Assert.Equal(200, Infinity_mode_data_manager.Instance.current_coin);
        Assert.Equal("Nerd", model.runtimeAnimatorController.name);
        Assert.Equal("Nerd", ES3.Load<string>("Selected_avatar"));
        Assert.True(ES3.Load<bool>("Nerd"));

        m.Buy_avatar_by_key(1);   // choose the bought avatar
        UnityHost.Step(2);
        Assert.Equal(80, TopDown_custom_myCharacter.instance._health.MaximumHealth);

        m.Buy_avatar_by_key(0);
        Assert.Equal("Normal", model.runtimeAnimatorController.name);
        Assert.True(UnityHost.Exceptions.Count == 0, MetaWorld.Errors());
    }

    [Fact]
    public void A_locked_avatar_or_too_few_coins_buys_nothing()
    {
        var m = MetaWorld.SoulLobby(300);
        new GameObject("Dialogue Manager").AddComponent<PixelCrushers.DialogueSystem.DialogueSystemController>()
            .gameObject.AddComponent<Pause_during_conversation_custom>();
        m.Open_avatar_panel();
        UnityHost.Step(3);
        m.Show_avatar_info(1);
        Assert.Equal("???", m.name_text.text);
        m.On_click_buy_button();
        Assert.Equal(300, Infinity_mode_data_manager.Instance.current_coin);

        ES3.Save<int>("Spark_opened_security_level", 10);
        m.Check_avatar_condition();
        m.Show_avatar_button_state();
        m.Show_avatar_info(1);
        m.On_click_buy_button();
        Assert.Equal(300, Infinity_mode_data_manager.Instance.current_coin);
        Assert.False(BattleStaticData.avatars["Nerd"]);
        Assert.True(UnityHost.Exceptions.Count == 0, MetaWorld.Errors());
    }
}
