/*
 * Tests the level-up reward flow of a run prepared by AddonSupport. Gaining goal_exp raises the
 * level, pauses the game and shows reward buttons offering addons or weapon upgrades. Rerolls
 * redraw only while reroll_count lasts. Hovering an addon offer shows its description and tooltip,
 * and clicking it opens the addon connector. Offer fills one reward button by hand so each reward
 * type can be clicked without drawing it. A level-up from level 10 fills the relic buttons
 * instead.
 */
using Dorsatra.Roguelike.Level;
using Dorsatra.Roguelike.TopDown_Custom;
using MoreMountains.TopDownEngine;
using UnityEngine;
using Xunit;

public class FlowLevelUpTests
{
    class World { public Infinity_mode_game_manager manager; public TopDown_custom_myCharacter player; }

    static World StartRun()
    {
        // The player comes from AddonSupport.World and the run from AddonSupport.Run;
        // is_set_upgrade must be on before any level-up test proceeds.
        var player = AddonSupport.World();
        Assert.True(AddonSupport.Run.is_set_upgrade);
        return new World { manager = AddonSupport.Run, player = player };
    }

    [Fact]
    public void Enough_exp_levels_up_offers_rewards_and_choosing_the_addon_opens_the_offer()
    {
        var run = StartRun();
        var m = run.manager;
        // Gaining exactly goal_exp gives one level, taking the run to level 2 as asserted below.
        m.Gain_exp(m.goal_exp);
        UnityHost.RunUntil(() => m.reward_canvas.activeSelf, 3f);
        // Two more frames pass after the canvas shows, before the buttons are read.
        UnityHost.Step(2);
        Assert.Empty(UnityHost.Exceptions);
        Assert.Equal(2, m.current_level);
        Assert.Equal(Combat_state.Select_reward, m.state);
        Assert.True(GameManager.Instance.Paused);
        // Only active reward buttons count as offers, and each must be an addon or a blacksmith
        // upgrade.
        var offered = System.Array.FindAll(m.reward_button, b => b.activeSelf);
        Assert.NotEmpty(offered);
        foreach (var b in offered)
            Assert.Contains(b.GetComponent<Reward_select_button>().current_reward, new[] { Reward_type.Add_on, Reward_type.Black_smith });

        var addon = System.Array.Find(offered, b => b.GetComponent<Reward_select_button>().current_reward == Reward_type.Add_on);
        // Only a weapon upgrade drawn: the player rerolls until an addon is offered.
        for (m.reroll_count = 50; addon == null; addon = System.Array.Find(m.reward_button, b => b.activeSelf && b.GetComponent<Reward_select_button>().current_reward == Reward_type.Add_on))
            m.Main_addon_reroll();
        // The mouse rests on the addon reward: its description and the hacker's tooltip show; leaving hides both.
        var tip = Addon_manager.instance;
        Assert.False(addon.GetComponent<Reward_select_button>().description_bg.activeSelf);
        Assert.False(tip.hackerTooltipParent.activeSelf);
        // TestWorld.Pointer with true acts as the mouse entering the button, and with false as the
        // mouse leaving it.
        TestWorld.Pointer(addon, true);
        Assert.Empty(UnityHost.Exceptions);
        Assert.True(addon.GetComponent<Reward_select_button>().description_bg.activeSelf);
        Assert.True(tip.hackerTooltipParent.activeSelf);
        Assert.Equal(addon.GetComponent<Reward_select_button>().hover_name_text.text, tip.hackerTooltipNameText.text);
        Assert.False(string.IsNullOrEmpty(tip.hackerTooltipContentText.text));
        TestWorld.Pointer(addon, false);
        Assert.False(addon.GetComponent<Reward_select_button>().description_bg.activeSelf);
        Assert.False(tip.hackerTooltipParent.activeSelf);
        // Clicking the addon opens the connector for that addon type, records the type in
        // selected_addon_type and closes the reward canvas.
        addon.GetComponent<Reward_select_button>().Click_to_reward_select();
        UnityHost.RunUntil(() => Addon_manager.instance.addon_connector_ui.activeSelf, 3f);
        Assert.Empty(UnityHost.Exceptions);
        Assert.True(Addon_manager.instance.addon_connector_ui.activeSelf);
        // The addon button keeps its Reward_addon in rewards[0], which is where the chosen type is
        // read from.
        var chosenType = ((Reward_addon)addon.GetComponent<Reward_select_button>().rewards[0]).addon_item_type;
        Assert.Equal(chosenType, Addon_manager.instance.addon_connector_ui.GetComponent<Addon_connector_ui>().current_selected_addon_item_type);
        Assert.Contains(chosenType, m.selected_addon_type);
        Assert.False(m.reward_canvas.activeSelf);
    }

    /// <summary>
    /// Shows reward_button[0] with a chosen reward type. It activates the canvas and the button,
    /// steps one frame, and only then calls Set_current_reward, so the type is set after the
    /// button's first active frame.
    /// </summary>
    static Reward_select_button Offer(World run, Reward_type type)
    {
        var button = run.manager.reward_button[0];
        run.manager.reward_canvas.SetActive(true);
        button.SetActive(true);
        UnityHost.Step();
        var select = button.GetComponent<Reward_select_button>();
        select.Set_current_reward(type);
        return select;
    }

    [Fact]
    public void Recovery_heals_ethereum_adds_coins_and_weapon_upgrader_opens_the_upgrade()
    {
        var run = StartRun();
        var health = run.player.player_health;
        // Health is halved, and Food heals 20% of maximum, truncated by the int cast; for example,
        // max 100 goes from 50 to 70.
        health.SetHealth(health.MaximumHealth / 2);
        int before = health.CurrentHealth;
        Offer(run, Reward_type.Food).Click_to_reward_select();
        Assert.Equal(before + (int)(health.MaximumHealth * 0.2f), health.CurrentHealth);
        Assert.False(run.manager.reward_canvas.activeSelf);

        int coins = run.manager.current_run_ethereum;
        Offer(run, Reward_type.Ethereum).Click_to_reward_select();
        Assert.Equal(coins + 100, run.manager.current_run_ethereum);

        // A blacksmith reward does not end the reward step: the upgrade connector opens, the game
        // stays paused and the state stays Select_reward.
        Offer(run, Reward_type.Black_smith).Click_to_reward_select();
        Assert.True(Addon_manager.instance.weaponUpgrade_connector_ui.activeSelf);
        Assert.True(GameManager.Instance.Paused);
        Assert.Equal(Combat_state.Select_reward, run.manager.state);
        Assert.Empty(UnityHost.Exceptions);
    }

    [Fact]
    public void Reroll_draws_again_only_while_rerolls_are_left()
    {
        var run = StartRun();
        var m = run.manager;
        m.Gain_exp(m.goal_exp);
        UnityHost.RunUntil(() => m.reward_canvas.activeSelf, 3f);
        UnityHost.Step(2);

        // With no rerolls left, the call changes nothing: the hidden button stays hidden and the
        // count stays 0.
        m.reroll_count = 0;
        m.reward_button[0].SetActive(false);
        m.Main_addon_reroll();
        Assert.False(m.reward_button[0].activeSelf);
        Assert.Equal(0, m.reroll_count);

        // With one reroll left, the call spends it and redraws, so button 0 shows again with an
        // addon or blacksmith offer.
        m.reroll_count = 1;
        m.Main_addon_reroll();
        Assert.Equal(0, m.reroll_count);
        Assert.True(m.reward_button[0].activeSelf);
        Assert.Contains(m.reward_button[0].GetComponent<Reward_select_button>().current_reward, new[] { Reward_type.Add_on, Reward_type.Black_smith });
        Assert.Empty(UnityHost.Exceptions);
    }

    [Fact]
    public void Tenth_level_draws_a_relic_reward_of_relics_not_owned()
    {
        var run = StartRun();
        var m = run.manager;
        // Doctor_eye is marked owned, so it must not appear among the relics offered.
        m.current_have_relics.Add("Doctor_eye");
        m.current_level = 10;
        // The run jumps to level 10 with goal_exp taken from exp_table[10], so the next gain
        // levels up from the tenth level.
        m.goal_exp = m.exp_table[10];
        m.Gain_exp(m.goal_exp);
        UnityHost.RunUntil(() => m.reward_canvas.activeSelf, 3f);
        UnityHost.Step(2);
        Assert.Empty(UnityHost.Exceptions);

        var offered = System.Array.FindAll(m.relic_button, b => b.activeSelf);
        // The relic buttons are shown in the same number as the reward buttons.
        Assert.Equal(m.reward_button.Length, offered.Length);
        // Each relic button carries its Reward_relic in rewards[5]; the HashSet check below proves
        // no relic is offered twice.
        var names = System.Array.ConvertAll(offered, b => (b.GetComponent<Reward_select_button>().rewards[5] as Reward_relic).relic.F_name);
        Assert.DoesNotContain("Doctor_eye", names);
        Assert.Equal(names.Length, new System.Collections.Generic.HashSet<string>(names).Count);
    }
}
