/*
 * Checks the main-weapon upgrade panel. Pick activates a pooled upgrader item on the player and
 * presses Interact, which opens the panel. Open_and_choose uses Pick, records the offered IDs,
 * clicks the wanted node and confirms. The tests check that choices run on the gun and leave the
 * available list, and they cover tooltips and highlights, rerolls, and closing when no matching
 * weapon exists.
 */
using System.Collections.Generic;
using System.Linq;
using Dorsatra.Roguelike.TopDown_Custom;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

// Main-weapon upgrades through the run's upgrade connector panel (Weapon_upgrader_ui), reached by a weapon upgrader item.
public class WeaponUpgradeTests
{
    /// <summary>
    /// The panel is looked up again on every access, from the addon manager's connector object.
    /// </summary>
    static Weapon_upgrader_ui Panel { get { return PlayerRun.Addons.weaponUpgrade_connector_ui.GetComponent<Weapon_upgrader_ui>(); } }

    // The player walks onto an upgrader item (as the relic drops it) and presses Interact: the panel opens with its offers.
    static Reward_weapon_upgrader Pick()
    {
        var item = PlayerRun.Player.weapon_upgrader_item_pooler.GetPooledGameObject();
        // The item is placed on the player and given two steps before Interact is pressed.
        item.transform.position = PlayerRun.Player.transform.position;
        item.SetActive(true);
        UnityHost.Step(2);
        UnityHost.SetButton("Player1_Interact", true); UnityHost.Step(); UnityHost.SetButton("Player1_Interact", false); UnityHost.Step();
        return item.GetComponent<Reward_weapon_upgrader>();
    }

    internal static void Open_and_choose(string id, out List<string> offered)
    {
        var ui = Panel;
        Pick();
        Assert.True(ui.gameObject.activeSelf);
        offered = ui.weapon_upgrade_button_scripts.Select(b => b.current_popup_upgrade_id).ToList();
        var node = ui.weapon_upgrade_button_scripts.First(b => b.current_popup_upgrade_id == id);
        EventSystem.current.SetSelectedGameObject(node.gameObject);
        node.GetComponent<Button>().onClick.Invoke();
        Assert.Equal(id, ui.current_selected_upgrade_id);
        UnityHost.Run(0.3f);
        ui.Click_select_button();
        UnityHost.Step(3);
    }

    [Fact]
    public void Choosing_an_offered_gun_upgrade_runs_it_on_the_gun_and_it_is_not_offered_again()
    {
        var gun = PlayerRun.Enter<Weapon_gun>();
        int perShot = gun.ProjectilesPerShot;

        // force the shotgun root to be among the four offered
        var available = PlayerRun.Addons.gun_available_upgrade_list;
        // Everything except four IDs is removed, WGU_011 among them.
        available.RemoveAll(x => x != "WGU_011" && x != "WGU_021" && x != "WGU_041" && x != "WGU_051");
        List<string> offered;
        Open_and_choose("WGU_011", out offered);
        PlayerRun.NoErrors();

        Assert.Contains("WGU_011", offered);
        Assert.All(offered, id => Assert.StartsWith("WGU_", id));
        Assert.False(Panel.gameObject.activeSelf);
        Assert.True(gun._is_ShotGun_core_1_1);
        Assert.Contains("WGU_011", PlayerRun.Addons.current_activated_weapon_upgrade_list);
        Assert.True(gun.ProjectilesPerShot > perShot, gun.ProjectilesPerShot + " vs " + perShot);
        // The chosen ID leaves the available list and WGU_012 becomes available.
        Assert.DoesNotContain("WGU_011", available);
        Assert.Contains("WGU_012", available);

        // the next attack fires the wider volley
        var pool = gun.GetComponent<MoreMountains.Tools.MMSimpleObjectPooler>();
        // Bullets already active are counted first, so the difference afterwards is just the new
        // volley.
        int before = pool.PooledGameObjects.Count(b => b.activeSelf);
        PlayerRun.Shoot(true);
        UnityHost.Step(3);
        PlayerRun.Shoot(false);
        Assert.Equal(gun.ProjectilesPerShot, pool.PooledGameObjects.Count(b => b.activeSelf) - before);

        UnityHost.Run(2f);
        available.Remove("WGU_051");   // four left, so the whole list is on offer
        List<string> second;
        Open_and_choose("WGU_012", out second);
        Assert.DoesNotContain("WGU_011", second);
        Assert.Contains("WGU_013", second);
        Assert.True(gun._is_ShotGun_core_1_2);
        PlayerRun.NoErrors();
    }

    [Fact]
    public void Hovering_an_upgrade_node_shows_its_tooltip_and_info_and_the_highlight_box_follows_the_selection()
    {
        PlayerRun.Enter<Weapon_gun>();
        var ui = Panel;
        Pick();
        // The first node's ID is kept; once the pointer leaves, the info text returns to it.
        var first = ui.weapon_upgrade_button_scripts[0].current_popup_upgrade_id;
        var node = ui.weapon_upgrade_button_scripts[1];
        TestWorld.Pointer(node.gameObject, true);
        PlayerRun.NoErrors();
        Assert.True(ui.mouseOnTooltipBoxObject.activeSelf);
        // Substring(4) drops the first four characters of the ID, so "WGU_011" becomes "011", and
        // the name text must contain that part.
        Assert.Contains(node.current_popup_upgrade_id.Substring(4), ui.name_text.text);
        TestWorld.Pointer(node.gameObject, false);
        Assert.False(ui.mouseOnTooltipBoxObject.activeSelf);
        Assert.Contains(first.Substring(4), ui.name_text.text);   // the chosen (first) node's info again
        // Selecting the third button moves the highlight to index 2 and hides the one at index 0.
        ui.weapon_upgrade_ui_buttons[2].Select();
        Assert.True(ui.highlightManager.ListButtons[2].gameObject.activeSelf);
        Assert.False(ui.highlightManager.ListButtons[0].gameObject.activeSelf);
        PlayerRun.NoErrors();
    }

    [Fact]
    public void Reroll_button_draws_the_offers_again_while_rerolls_are_left()
    {
        PlayerRun.Enter<Weapon_gun>();
        // One reroll is allowed, so the first click rerolls and the second finds none left.
        Infinity_mode_game_manager.instance.reroll_count = 1;
        Pick();
        var first = Panel.weapon_upgrade_button_scripts.Select(b => b.current_popup_upgrade_id).ToList();
        PlayerRun.Addons.gun_available_upgrade_list.RemoveAll(first.Contains);   // what the next draw can no longer offer
        Panel.reroll_btn.onClick.Invoke();
        var second = Panel.weapon_upgrade_button_scripts.Select(b => b.current_popup_upgrade_id).ToList();
        // The reroll used up the count. The new offers share no ID with the first set.
        Assert.Equal(0, Infinity_mode_game_manager.instance.reroll_count);
        Assert.Empty(second.Intersect(first));
        Panel.reroll_btn.onClick.Invoke();
        // With no rerolls left, clicking again leaves the offers unchanged.
        Assert.Equal(second, Panel.weapon_upgrade_button_scripts.Select(b => b.current_popup_upgrade_id));
        PlayerRun.NoErrors();
    }

    [Fact]
    public void An_upgrade_for_another_weapon_only_closes_the_panel_and_no_weapon_means_no_panel()
    {
        PlayerRun.Enter<Weapon_laser>("Laser");
        var ui = Panel;
        ui.gameObject.SetActive(true);
        // On a laser run there is no gun script, so a gun upgrade only closes the open panel.
        PlayerRun.Addons.Get_gun_shotgun_Core_1(1);
        Assert.False(ui.gameObject.activeSelf);
        Assert.Null(PlayerRun.Addons.gun_script);

        // With no weapon equipped, picking an item opens no panel and leaves the reward
        // unselected.
        PlayerRun.Player.character_handle_weapon_script.ChangeWeapon(null, null);
        var reward = Pick();
        Assert.False(ui.gameObject.activeSelf);
        Assert.False(reward.selected);
        PlayerRun.NoErrors();
    }
}
