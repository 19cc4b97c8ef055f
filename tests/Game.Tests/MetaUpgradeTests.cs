/*
 * Drives the lobby's meta-upgrade board through its UI and checks coins, levels and player stats.
 * Board opens the lobby world with a coin count saved under "Ethereum" and returns the board
 * singleton, so Open and Adam must run before it is read. Node clicks an element and asserts its
 * ask panel opened; tests then invoke the panel's buttons and read levels from BattleStaticData
 * and coins from Infinity_mode_data_manager. The asserted figures follow one price table, 100,
 * 200, 400, 800, 1600 for levels 1 to 5, and every test ends by checking that UnityHost caught no
 * exceptions.
 */
using Dorsatra.Roguelike.TopDown_Custom;
using MoreMountains.TopDownEngine;
using UnityEngine;
using Xunit;

public class MetaUpgradeTests
{
    /// <summary>
    /// Called by every test; the save is handed to Open as a callback, so the coin count is in
    /// place in the opened lobby.
    /// </summary>
    static Infinite_upgrade_manager Board(int coins)
    {
        LobbyWorld.Open(() => ES3.Save<int>("Ethereum", coins));
        LobbyWorld.Adam(0);   // Adam's upgrade tab
        return Infinite_upgrade_manager.instance;
    }

    /// <summary>
    /// Array.Find returns null when no element has that name, so a misspelled node fails inside
    /// Node with a null reference rather than an assertion.
    /// </summary>
    static GameObject Element(Infinite_upgrade_manager m, string name) { return System.Array.Find(m.upgrade_elements, e => e.name == name); }

    // a node's click: it is chosen and its ask panel (upgrade, refund, close) opens
    static void Node(Infinite_upgrade_manager m, string name) { LobbyWorld.Click(Element(m, name).transform); Assert.True(m.ask_panel.activeSelf); }

    [Fact]
    public void Upgrade_spends_coins_by_the_price_table_and_raises_the_player_stat()
    {
        // Trace: 350 coins, level 1 costs 100 and level 2 costs 200, which leaves 50 at level 2.
        var m = Board(350);
        var player = TopDown_custom_myCharacter.instance;
        float speed = player.GetComponent<CharacterMovement>().MovementSpeed;

        Assert.False(m.ask_panel.activeSelf);
        Node(m, "Upgrade_move_speed");
        // The price label shows the cost of the next level, here level 1.
        Assert.Equal("100", m.upgrade_price.text);   // the next level's price
        m.upgrade_button.onClick.Invoke();
        m.upgrade_button.onClick.Invoke();
        m.close_button.onClick.Invoke();
        // Lets the host run two steps so that the closed panel and the new movement speed can be
        // read.
        UnityHost.Step(2);

        Assert.False(m.ask_panel.activeSelf);

        Assert.Equal(2, BattleStaticData.upgrade_elements_lv["Upgrade_move_speed"]);
        Assert.Equal(50, Infinity_mode_data_manager.Instance.current_coin);
        Assert.Equal("50", m.ethereum_text.text);
        // Two levels of move speed multiply the speed by 1.04, compared to three decimals.
        Assert.Equal(speed * 1.04f, player.GetComponent<CharacterMovement>().MovementSpeed, 3);
        Assert.True(UnityHost.Exceptions.Count == 0, LobbyWorld.Errors());
    }

    // each lobby upgrade raises its own stat: max health leaves the pickup range, and cooldown haste needs no other upgrade
    [Fact]
    public void The_magnet_range_and_cooldown_haste_upgrades_raise_their_own_stats()
    {
        var m = Board(1000);
        // One level of max health is bought first, so the two stats checked below come only from
        // their own nodes.
        Node(m, "Upgrade_max_health");
        m.upgrade_button.onClick.Invoke();
        foreach (var name in new[] { "Upgrade_magnet_range", "Upgrade_coolDownHaste" })
        {
            Node(m, name);
            m.upgrade_button.onClick.Invoke();
            m.upgrade_button.onClick.Invoke();
        }
        m.close_button.onClick.Invoke();
        // The magnet range node feeds exp_range_bonus: two levels give 1.04.
        Assert.Equal(1.04f, TopDown_custom_myCharacter.character_status_base.exp_range_bonus.Value, 3);
        Assert.Equal(1.04f, TopDown_custom_myCharacter.character_status_base.coolDown_bonus.Value, 3);
        Assert.True(UnityHost.Exceptions.Count == 0, LobbyWorld.Errors());
    }

    [Fact]
    public void Too_few_coins_or_max_level_spends_nothing()
    {
        // Trace: 150 coins buy level 1 for 100, and the second click at 50 coins, short of 200,
        // changes nothing.
        var m = Board(150);
        Node(m, "Upgrade_max_health");
        m.upgrade_button.onClick.Invoke();
        m.upgrade_button.onClick.Invoke();
        Assert.Equal(1, BattleStaticData.upgrade_elements_lv["Upgrade_max_health"]);
        Assert.Equal(50, Infinity_mode_data_manager.Instance.current_coin);

        // With coins lifted to 100000, only the level cap stops the loop: of 8 clicks, 4 raise the
        // level from 2 to 5 and the rest do nothing.
        Infinity_mode_data_manager.Instance.Set_current_coin(100000);
        for (int i = 0; i < 8; i++) m.upgrade_button.onClick.Invoke();
        Assert.Equal(5, BattleStaticData.upgrade_elements_lv["Upgrade_max_health"]);
        // The price doubles each level: 200, 400, 800 and 1600 are taken for levels 2 to 5.
        Assert.Equal(100000 - 200 - 400 - 800 - 1600, Infinity_mode_data_manager.Instance.current_coin);
        // At the top level the upgrade button is hidden.
        Assert.False(m.upgrade_button.gameObject.activeSelf);
        Assert.True(UnityHost.Exceptions.Count == 0, LobbyWorld.Errors());
    }

    [Fact]
    public void Refund_and_reset_give_the_coins_back()
    {
        var m = Board(1000);
        Node(m, "Upgrade_attack_speed");
        m.upgrade_button.onClick.Invoke();
        m.upgrade_button.onClick.Invoke();
        Node(m, "Upgrade_max_health");
        m.upgrade_button.onClick.Invoke();
        // Trace: attack speed 100 + 200 and max health 100 take 400 of the 1000 coins.
        Assert.Equal(600, Infinity_mode_data_manager.Instance.current_coin);

        Node(m, "Upgrade_attack_speed");
        // Refund drops the chosen node to level 0 and returns everything it cost, 300, so coins go
        // from 600 to 900.
        m.refund_button.onClick.Invoke();
        Assert.Equal(0, BattleStaticData.upgrade_elements_lv["Upgrade_attack_speed"]);
        Assert.Equal(900, Infinity_mode_data_manager.Instance.current_coin);

        // Refund-all returns the last 100 for max health and then hides its own button, since
        // nothing is left to refund.
        LobbyWorld.Click(m.refund_all_btn.transform);
        Assert.Equal(0, BattleStaticData.upgrade_elements_lv["Upgrade_max_health"]);
        Assert.Equal(1000, Infinity_mode_data_manager.Instance.current_coin);
        Assert.False(m.refund_all_btn.activeSelf);
        Assert.True(UnityHost.Exceptions.Count == 0, LobbyWorld.Errors());
    }

    [Fact]
    public void Saved_levels_raise_the_players_stats_in_the_run()
    {
        var m = Board(1000);
        Node(m, "Upgrade_max_health");
        m.upgrade_button.onClick.Invoke();
        m.upgrade_button.onClick.Invoke();
        LobbyWorld.Tap("Close_panel");
        // Closing the panel first and then entering the map saves the levels that the run reads
        // back.
        LobbyWorld.Map("Parasol");   // the lobby's gate saves and enters the run
        // Waits up to 15 for the run's game manager to exist and report is_set_upgrade, the point
        // after which upgrades are applied.
        UnityHost.RunUntil(() => Infinity_mode_game_manager.instance != null && Infinity_mode_game_manager.instance.is_set_upgrade, 15f);
        UnityHost.Step(2);

        Assert.True(UnityHost.Exceptions.Count == 0, LobbyWorld.Errors());
        // The level is saved under the node's name as key.
        Assert.Equal(2, ES3.Load<int>("Upgrade_max_health"));
        // Two levels of max health give a bonus of 4, which shows in MaximumHealth as 104.
        Assert.Equal(4f, TopDown_custom_myCharacter.character_status_base.health_point_bonus.Value);
        Assert.Equal(104, TopDown_custom_myCharacter.instance._health.MaximumHealth);
    }

    [Fact]
    public void Hovering_a_node_shows_its_info_and_leaving_it_the_chosen_ones()
    {
        // While the pointer is over a node, the name text shows that node's localized name; when
        // the pointer leaves, the chosen node's name returns.
        var m = Board(1000);
        Node(m, "Upgrade_move_speed");
        string chosen = m.upgrade_name_txt.text;
        TestWorld.Pointer(Element(m, "Upgrade_max_health").gameObject, true);
        Assert.Equal(Infinity_mode_data_manager.Instance.Get_localized_text("Meta_upgrade_name_DT", "Upgrade_max_health"), m.upgrade_name_txt.text);
        Assert.NotEqual(chosen, m.upgrade_name_txt.text);
        TestWorld.Pointer(Element(m, "Upgrade_max_health").gameObject, false);
        Assert.Equal(chosen, m.upgrade_name_txt.text);
        Assert.True(UnityHost.Exceptions.Count == 0, LobbyWorld.Errors());
    }
}
