// The rewards: the level-up reward screen and its reward scripts, the addon and weapon-upgrade panels.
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
    // The level-up reward screen: a panel of reward buttons, each able to give any of the rewards.
    static void RewardCanvas(GameObject gui, Infinity_mode_game_manager cm)
    {
        var canvas = Child<CanvasGroup>(gui, "Reward_canvas");
        Child<TextMeshProUGUI>(Child(canvas, "Top_frame"), "Direction_description");
        Child<TextMeshProUGUI>(canvas, "Reward_description");
        var panel = Child(canvas, "Reward_panel");
        var scripts = Child(canvas, "Reward_scripts");
        var rewards = new Reward_base[] {
            Child<Reward_addon>(scripts, "Reward_addon").GetComponent<Reward_base>(),
            Child<Reward_addon_level_up>(scripts, "Reward_addon_level_up").GetComponent<Reward_base>(),
            Child<Reward_weapon_upgrader>(scripts, "Reward_weapon_upgrader").GetComponent<Reward_base>(),
            Child<Reward_recovery>(scripts, "Reward_recovery").GetComponent<Reward_base>(),
            Child<Reward_ethereum>(scripts, "Reward_ethereum").GetComponent<Reward_base>(),
            Child<Reward_relic>(scripts, "Reward_relic").GetComponent<Reward_base>() };
        foreach (var r in rewards) Wire(r);
        GameObject[] Buttons(GameObject parent, string name)
        {
            var list = new GameObject[3];
            for (int i = 0; i < 3; i++)
            {
                var b = Child<Button>(parent, name + "_" + i);
                Child<Image>(b, "Reward_image");
                var rs = Wire(b.AddComponent<Reward_select_button>());
                rs.rewards = rewards; rs.button_idx = i;
                b.GetComponent<Button>().onClick.AddListener(rs.Click_to_reward_select);
                b.SetActive(false);
                list[i] = b;
            }
            return list;
        }
        cm.reward_canvas = canvas; canvas.SetActive(false);
        cm.reward_button = Buttons(panel, "Reward_button");
        var relicCanvas = Child<CanvasGroup>(gui, "Relic_select_canvas");
        Child<TextMeshProUGUI>(relicCanvas, "Content");
        cm.relic_canvas = relicCanvas; relicCanvas.SetActive(false);
        cm.relic_button = Buttons(Child(relicCanvas, "Reward_panel"), "Relic_button");
        cm.main_addon_reroll_btn = Child<Button>(gui, "Reroll_button").GetComponent<Button>();
        Child<TextMeshProUGUI>(cm.main_addon_reroll_btn.gameObject, "Text");
    }


    // The Addon_manager: the addon catalogue's scripts under its collector, the main weapons' prefabs (Weapons).
    public static Addon_manager Addons(GameObject managers)
    {
        var addons = Child(managers, "Addon_manager");
        var collector = Child(addons, "Addon_collector"); Child(collector, "Duo_collector");
        var am = addons.AddComponent<Addon_manager>();
        am.addon_collector = collector;
        am.gameVersion = Addon_manager.AddonNum.Standard_6; // the full game, not the prologue demo
        Weapons(am);
        Wire(am);
        return am;
    }
}
