using System.Collections.Generic;
using System.Linq;
using Dorsatra.Roguelike.TopDown_Custom;
using MoreMountains.TopDownEngine;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class WeaponUpgradeTests
{
    // The upgrade connector panel as the run scene holds it: four node buttons, the final select button, the reroll button.
    static Weapon_upgrader_ui BuildUpgrader()
    {
        Weapon_upgrader_ui ui = null;
        UnityHost.Batch(() =>
        {
            var go = new GameObject("Weapon_upgrader_ui");
            go.SetActive(false);
            ui = go.AddComponent<Weapon_upgrader_ui>();
            for (int i = 0; i < 4; i++)
            {
                var slot = WeaponSupport.Child(go, "Slot" + i);
                WeaponSupport.Child(slot, "LegendVfx").SetActive(false);
                var b = WeaponSupport.Child(slot, "Node" + i);
                ui.weapon_upgrade_ui_buttons.Add(b.AddComponent<Button>());
                var node = b.AddComponent<Weapon_upgrade_button>();
                node.weapon_upgrade_ui = ui;
                node.current_popup_image = b.AddComponent<Image>();
                ui.weapon_upgrade_button_scripts.Add(node);
            }
            WeaponSupport.FillUi(ui, typeof(Icon_image_popup));
            WeaponSupport.Child(ui.reroll_btn.gameObject, "Label").AddComponent<TMPro.TextMeshProUGUI>();
            ui.wait_input_time = 0.2f;
            WeaponSupport.Addons.weaponUpgrade_connector_ui = go;
        });
        return ui;
    }

    static void Open_and_choose(Weapon_upgrader_ui ui, string id, out List<string> offered)
    {
        var reward = new GameObject("Weapon_upgrader_reward").AddComponent<Reward_weapon_upgrader>();
        reward.PickItem(WeaponSupport.Player.gameObject);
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
        WeaponSupport.World(am => { am.weapon_gun = WeaponGunTests.GunPrefab().GetComponent<Weapon_gun>(); am.gun_button = new GameObject("b").AddComponent<Button>(); });
        new GameObject("EventSystem").AddComponent<EventSystem>();
        UnityHost.Step(2);
        WeaponSupport.Addons.Equip_Gun_weapon();
        var ui = BuildUpgrader();
        UnityHost.Step(2);
        var gun = (Weapon_gun)WeaponSupport.Player.character_handle_weapon_script.CurrentWeapon;
        int perShot = gun.ProjectilesPerShot;

        // force the shotgun root to be among the four offered
        var available = WeaponSupport.Addons.gun_available_upgrade_list;
        available.RemoveAll(x => x != "WGU_011" && x != "WGU_021" && x != "WGU_041" && x != "WGU_051");
        List<string> offered;
        Open_and_choose(ui, "WGU_011", out offered);
        WeaponSupport.NoErrors();

        Assert.Contains("WGU_011", offered);
        Assert.All(offered, id => Assert.StartsWith("WGU_", id));
        Assert.False(ui.gameObject.activeSelf);
        Assert.True(gun._is_ShotGun_core_1_1);
        Assert.Contains("WGU_011", WeaponSupport.Addons.current_activated_weapon_upgrade_list);
        Assert.True(gun.ProjectilesPerShot > perShot, gun.ProjectilesPerShot + " vs " + perShot);
        Assert.DoesNotContain("WGU_011", available);
        Assert.Contains("WGU_012", available);

        // the next attack fires the wider volley
        int before = gun.GetComponent<MoreMountains.Tools.MMSimpleObjectPooler>().PooledGameObjects.Count(b => b.activeSelf);
        WeaponSupport.Shoot(true);
        UnityHost.Step(3);
        WeaponSupport.Shoot(false);
        int after = gun.GetComponent<MoreMountains.Tools.MMSimpleObjectPooler>().PooledGameObjects.Count(b => b.activeSelf);
        Assert.Equal(gun.ProjectilesPerShot, after - before);

        UnityHost.Run(2f);
        available.Remove("WGU_051");   // four left, so the whole list is on offer
        List<string> second;
        Open_and_choose(ui, "WGU_012", out second);
        Assert.DoesNotContain("WGU_011", second);
        Assert.Contains("WGU_013", second);
        Assert.True(gun._is_ShotGun_core_1_2);
        WeaponSupport.NoErrors();
    }

    [Fact]
    public void An_upgrade_for_another_weapon_only_closes_the_panel_and_no_weapon_means_no_panel()
    {
        WeaponSupport.World(am => am.weapon_laser = WeaponLaserTests.LaserPrefab().GetComponent<Weapon_laser>());
        new GameObject("EventSystem").AddComponent<EventSystem>();
        UnityHost.Step(2);
        var ui = BuildUpgrader();
        var reward = new GameObject("Weapon_upgrader_reward").AddComponent<Reward_weapon_upgrader>();
        UnityHost.Step(2);

        reward.PickItem(WeaponSupport.Player.gameObject);
        Assert.False(ui.gameObject.activeSelf);
        Assert.False(reward.selected);

        WeaponSupport.Addons.Equip_laserWeapon();
        UnityHost.Step(2);
        ui.gameObject.SetActive(true);
        WeaponSupport.Addons.Get_gun_shotgun_Core_1(1);
        Assert.False(ui.gameObject.activeSelf);
        Assert.Null(WeaponSupport.Addons.gun_script);
        WeaponSupport.NoErrors();
    }
}
