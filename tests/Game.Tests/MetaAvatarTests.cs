/*
 * Checks the avatar features through the lobby: the notice that pops up for avatars a run
 * unlocked, and the avatar tab of Dodo's panel, where avatars are bought, chosen, refused and
 * paged. AvatarPanel seeds coins and Spark's opened security level, opens the lobby on Dodo's
 * avatar tab, and returns the Upgrade_soulcode_manager singleton that holds the board. Pick clicks
 * an avatar button by its object name, and Click presses and releases the left mouse button one
 * frame apart.
 */
using Dorsatra.Roguelike.TopDown_Custom;
using MoreMountains.TopDownEngine;
using UnityEngine;
using Xunit;

public class MetaAvatarTests
{
    static void Click()
    {
        UnityHost.SetMouseButton(0, true);
        UnityHost.Step();
        UnityHost.SetMouseButton(0, false);
        UnityHost.Step();
    }

    static Upgrade_soulcode_manager AvatarPanel(int coins, int sparkLevel)
    {
        LobbyWorld.Open(() => { ES3.Save<int>("Ethereum", coins); ES3.Save<int>("Spark_opened_security_level", sparkLevel); });
        LobbyWorld.Dodo(1);   // Dodo's avatar tab
        return Upgrade_soulcode_manager.instance;
    }

    /// <summary>
    /// The name must match a button in avatar_buttons, since Array.Find returns null when none
    /// does.
    /// </summary>
    static void Pick(Upgrade_soulcode_manager m, string name) { LobbyWorld.Click(System.Array.Find(m.avatar_buttons, b => b.name == name).transform); }

    [Fact]
    public void The_lobby_notice_shows_each_unlocked_avatar_until_clicked_away()
    {
        var lobby = LobbyWorld.Open(() =>
        {
            // Nerd's condition is read straight from Avatar_condition_data: false on the fresh
            // save, true once Spark's opened level is 10.
            Assert.False(Avatar_condition_data.avatar_open_conditions["Nerd"]());
            ES3.Save<int>("Spark_opened_security_level", 10);
            Assert.True(Avatar_condition_data.avatar_open_conditions["Nerd"]());
            Avatar_condition_data.unlocked_avatar_list.Add("Nerd");   // what the run unlocked
            Avatar_condition_data.unlocked_avatar_list.Add("Maid");
        });
        var panel = lobby.avatar_unlock_panel;
        var notice = panel.GetComponent<Avatar_unlock_panel>();
        // The notice opens by itself within two seconds, first for Nerd, the first name added, and
        // pauses the game.
        UnityHost.RunUntil(() => panel.activeSelf, 2f);
        Assert.Equal("Nerd", notice.avatar_name_txt.text);
        Assert.Equal("Nerd", notice.avatar_image.sprite.name);   // the portrait the data names
        Assert.True(GameManager.Instance.Paused);
        // Each click comes after 0.6 seconds: the first moves the notice on to Maid, and the
        // second closes it.
        UnityHost.Run(0.6f);
        Click();
        Assert.Equal("Maid", notice.avatar_name_txt.text);
        Assert.True(panel.activeSelf);
        UnityHost.Run(0.6f);
        Click();
        Assert.False(panel.activeSelf);
        UnityHost.Run(0.6f);   // the game's unpause comes after its short unfreeze
        Assert.False(GameManager.Instance.Paused);
        // Shown avatars are removed from the list, so the notice does not show them again.
        Assert.Empty(Avatar_condition_data.unlocked_avatar_list);
        Assert.True(UnityHost.Exceptions.Count == 0, LobbyWorld.Errors());
    }

    [Fact]
    public void Buying_and_choosing_an_avatar_in_the_lobby_changes_the_player()
    {
        var m = AvatarPanel(700, 10);   // Nerd's unlock condition met
        var model = GameObject.FindGameObjectWithTag("Player").transform.Find("KoalaModel").GetComponent<Animator>();
        Assert.Equal("Normal", model.runtimeAnimatorController.name);
        // Unlocked but not yet bought, so picking Nerd shows its price, 500, on the buy button.
        Assert.False(BattleStaticData.avatar_locked["Nerd_locked"]);
        Pick(m, "Nerd");
        Assert.Equal("500", m.buy_button.GetComponentInChildren<TMPro.TextMeshProUGUI>(true).text);

        // The first press buys: 700 minus 500 leaves 200, the model takes Nerd's animator, and the
        // save records Nerd as owned and selected.
        m.buy_button.onClick.Invoke();
        Assert.Equal(200, Infinity_mode_data_manager.Instance.current_coin);
        Assert.Equal("Nerd", model.runtimeAnimatorController.name);
        Assert.Equal("Nerd", ES3.Load<string>("Selected_avatar"));
        Assert.True(ES3.Load<bool>("Nerd"));
        m.buy_button.onClick.Invoke();   // choose the bought avatar: its stats
        // Nerd gives 80 health, against 100 for Normal below.
        Assert.Equal(80, TopDown_custom_myCharacter.character_status_base.health_point.Value);

        Pick(m, "Normal");
        m.buy_button.onClick.Invoke();   // back to an owned one: its look and its stats, not the last saved avatar's
        Assert.Equal("Normal", model.runtimeAnimatorController.name);
        Assert.Equal("Normal", TopDown_custom_myCharacter.instance.selected_avatar);
        Assert.Equal(100, TopDown_custom_myCharacter.character_status_base.health_point.Value);
        Assert.True(UnityHost.Exceptions.Count == 0, LobbyWorld.Errors());
    }

    [Fact]
    public void Closing_Dodos_panel_again_keeps_the_avatars_bonus_once()
    {
        var m = AvatarPanel(700, 10);
        Pick(m, "Nerd");
        // Buying and then choosing Nerd closes the panel with Nerd's bonus applied; reopening and
        // closing must leave skill_cost_bonus at a single nerd_spell_gem.
        m.buy_button.onClick.Invoke();
        m.buy_button.onClick.Invoke();   // choose it: the panel closes with the Nerd's ability set
        LobbyWorld.Dodo(1);
        LobbyWorld.Tap("Close_panel");
        Assert.Equal(Avatar_ability_manager.instance.nerd_spell_gem, TopDown_custom_myCharacter.character_status_base.skill_cost_bonus.Value);
        Assert.True(UnityHost.Exceptions.Count == 0, LobbyWorld.Errors());
    }

    [Fact]
    public void A_locked_avatar_or_too_few_coins_buys_nothing()
    {
        // With 300 coins and Spark at level 1, Nerd is locked and shows as ???, so buying leaves
        // the coins unchanged.
        var m = AvatarPanel(300, 1);
        Pick(m, "Nerd");
        Assert.Equal("???", m.name_text.text);
        m.buy_button.onClick.Invoke();
        Assert.Equal(300, Infinity_mode_data_manager.Instance.current_coin);

        // Raising Spark's level and pressing the tab again rebuilds the board with the condition
        // met, and three frames let it refresh.
        ES3.Save<int>("Spark_opened_security_level", 10);
        Combat_setting_manager.instance.tab_buttons[1].onClick.Invoke();   // the tab again: the condition is met now
        UnityHost.Step(3);
        Pick(m, "Nerd");
        // Nerd is unlocked now, but 300 is below its 500 price, so the buy still fails and
        // avatars["Nerd"] stays false.
        m.buy_button.onClick.Invoke();
        Assert.Equal(300, Infinity_mode_data_manager.Instance.current_coin);
        Assert.False(BattleStaticData.avatars["Nerd"]);
        Assert.True(UnityHost.Exceptions.Count == 0, LobbyWorld.Errors());
    }

    [Fact]
    public void The_avatar_page_arrows_turn_the_pages()
    {
        var m = AvatarPanel(0, 1);
        var left = m.avatar_page_buttons[0]; var right = m.avatar_page_buttons[1];
        Assert.Equal("1", m.avatar_page_txt.text);   // the board opens on its first page
        // Buttons 0 to 11 fill the first page and 12 to 14 the second; only the right arrow shows
        // on the first page.
        Assert.True(m.avatar_buttons[11].activeSelf && !m.avatar_buttons[12].activeSelf && !left.gameObject.activeSelf && right.gameObject.activeSelf);
        right.onClick.Invoke();   // the second page: the last three avatars
        Assert.Equal("2", m.avatar_page_txt.text);
        Assert.False(m.avatar_buttons[11].activeSelf);
        Assert.True(m.avatar_buttons[12].activeSelf && m.avatar_buttons[14].activeSelf);
        Assert.True(left.gameObject.activeSelf);
        Assert.False(right.gameObject.activeSelf);
        // Turning the page moves the selection to that page's first button, index 12.
        Assert.Same(m.avatar_buttons[12], UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject);

        left.onClick.Invoke();
        Assert.Equal("1", m.avatar_page_txt.text);
        Assert.True(m.avatar_buttons[0].activeSelf && m.avatar_buttons[11].activeSelf);
        Assert.False(m.avatar_buttons[12].activeSelf);
        Assert.False(left.gameObject.activeSelf);
        Assert.True(right.gameObject.activeSelf);
        Assert.True(UnityHost.Exceptions.Count == 0, LobbyWorld.Errors());
    }
}
