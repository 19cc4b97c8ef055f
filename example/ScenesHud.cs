// The run's HUD and in-run panels: coins, buffs, gems, damage meter, pause, mission, wave events, game over.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using MoreMountains.Tools;
using MoreMountains.TopDownEngine;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static partial class Scenes
{
    // The HUD pieces the run's components read (called by Run).
    static void Hud(GameObject gui, GameObject managers, Infinity_mode_game_manager cm)
    {
        // GUIManager/Canvas: the HUD (HP bar and text, ammo, coins, gems, revive marks, low-health edges), the buffs,
        // the pause screen with its soul-code slots, the death screen; the run hides HUD and BuffPanel by name.
        var guiMgr = Child(gui, "GUIManager");
        // the UI camera, its view the screen in pixels: the mouse reticle (its MMUIFollowMouse) stands at the mouse's screen point,
        // and skills aim through this camera at it
        var uiCam = guiMgr.AddComponent<Camera>();
        uiCam.orthographic = true; uiCam.orthographicSize = Screen.height / 2f;
        guiMgr.transform.position = new Vector3(Screen.width / 2f, Screen.height / 2f, -10);
        var canvas = Child<Canvas>(guiMgr, "Canvas");
        Child<TextMeshProUGUI>(canvas, "Notice_cheat");
        var hud = Child(canvas, "HUD");
        var ui = guiMgr.AddComponent<GUIManager>();
        ui.HUD = hud;
        var hpBar = Child<MMProgressBar>(hud, "HP_bar");
        hpBar.AddComponent<HP_glow_bar>();
        ui.HealthBars = new[] { hpBar.GetComponent<MMProgressBar>() };
        Child<TextMeshProUGUI>(hud, "HP_text").AddComponent<Player_health_text>();
        var ammo = Child<TextMeshProUGUI>(hud, "Ammo_display").AddComponent<Ammo_display_tmp>();
        ammo.TextDisplay_tmp = ammo.GetComponent<TextMeshProUGUI>();
        ui.AmmoDisplays = new AmmoDisplay[] { ammo };
        Child<TextMeshProUGUI>(hud, "Ammo_beside_aim").AddComponent<Ammo_beside_aim>();
        Child<TextMeshProUGUI>(hud, "Coin_text").AddComponent<Coin_text>();
        Child<Image>(Child<Deadly_screen_action>(hud, "Deadly_screen"), "Edge").GetComponent<Image>().color = new Color(1f, 0f, 0f, 0f);

        // three skill-gem slots (the first usable; the Nerd avatar opens the second) on Addon_manager.gemCounters
        var am = managers.GetComponentInChildren<Addon_manager>(true);
        var gems = Child(hud, "Gems");
        for (int i = 0; i < 3; i++)
        {
            var gem = Child<Image>(gems, "Gem_" + i).AddComponent<CheckGemRecover>();
            gem.frameUI = Child<Image>(gem.gameObject, "Frame").GetComponent<Image>();
            gem.gem_on = i == 0;
            am.gemCounters.Add(gem);
        }
        var marks = Child<ReviveMarkManager>(hud, "ReviveMarks").GetComponent<ReviveMarkManager>();
        marks.reviveMarks = new GameObject[5]; marks.insideMarks = new GameObject[5];
        for (int i = 0; i < 5; i++)
        {
            (marks.reviveMarks[i] = Child(marks.gameObject, "Mark" + i)).SetActive(false);
            (marks.insideMarks[i] = Child(marks.reviveMarks[i], "Inside")).SetActive(false);
        }

        var buffs = Child<BuffPanel>(canvas, "BuffPanel").GetComponent<BuffPanel>();
        for (int i = 0; i < 8; i++)
        {
            var b = Wire(Child<BuffObject>(buffs.gameObject, "Buff_" + i).GetComponent<BuffObject>());
            b.gameObject.SetActive(false);
            buffs.buffObjects.Add(b);
        }

        // the pause screen: resume, options, codex, lobby, title, restart and quit buttons (pointer for the pad), the four equipped soul codes
        // (icon under Frame under the slot)
        ui.PauseScreen = Child(canvas, "PauseScreen");
        var splash = ui.PauseScreen.AddComponent<Splash_ui_button_manager>();
        var resume = Child<Button>(ui.PauseScreen, "Resume").GetComponent<Button>();
        resume.onClick.AddListener(() => GameManager.Instance.UnPause());
        var option = Child<Button>(ui.PauseScreen, "Option").GetComponent<Button>();
        option.onClick.AddListener(() => Game_option_manager.Instance.Open_setting_panel());
        var quit = Child<Button>(ui.PauseScreen, "Quit").GetComponent<Button>();
        quit.onClick.AddListener(cm.Game_quit);
        var codex = Child<Button>(ui.PauseScreen, "Codex").GetComponent<Button>();   // the addon codex, over the pause screen
        codex.onClick.AddListener(AddonCodex(gui).On_whole_dic);
        var lobby = Piece<Button>(ui.PauseScreen, "Lobby");   // give up the run: back to the lobby through the loading scene
        lobby.onClick.AddListener(() => splash.Move_scene("Lobby_scene"));
        var title = Piece<Button>(ui.PauseScreen, "Title");
        title.onClick.AddListener(cm.Go_to_title);
        var restart = Piece<Button>(ui.PauseScreen, "Restart");   // the same map again
        restart.onClick.AddListener(cm.Restart);
        ui.PauseScreen.AddComponent<Controller_UI_pointer>().selectable_objects = new Selectable[] { resume, option, codex, lobby, title, restart, quit };
        am.pause_soulcode_slots = new Image[4];
        for (int i = 0; i < 4; i++)
        {
            var slot = Wire(Child<Pause_soulcode_slot>(ui.PauseScreen, "Soulcode_slot_" + i).GetComponent<Pause_soulcode_slot>());
            slot.tooltip_rect.gameObject.SetActive(false);
            Trigger(slot.gameObject, EventTriggerType.PointerEnter, slot.Show_tooltip);   // hovering an equipped soul code shows its tooltip
            Trigger(slot.gameObject, EventTriggerType.PointerExit, slot.Exit_tooltip);
            am.pause_soulcode_slots[i] = Child<Image>(Child(slot.gameObject, "Frame"), "Icon").GetComponent<Image>();
        }
        ui.PauseScreen.SetActive(false);

        // game over and clear: each with its "press any key" line and the damage meter's result panel
        ui.DeathScreen = Child(canvas, "DeathScreen");
        cm.clear_panel = Child(gui, "Clear_panel");
        var meter = Child<Damage_meter_manager>(gui, "Damage_meter_manager").GetComponent<Damage_meter_manager>();
        meter.fail_panel = Child(ui.DeathScreen, "Fail_meter");
        meter.success_panel = Child(cm.clear_panel, "Success_meter");
        for (int i = 0; i < 6; i++)
        {
            var slot = Wire(Child<Damage_meter_slot>(meter.fail_panel, "Slot_" + i).GetComponent<Damage_meter_slot>());
            slot.gameObject.SetActive(false);
            meter.attacker_damage_meter_slots.Add(slot);
        }
        // the coin lines type themselves out as they are switched on
        foreach (var f in typeof(Damage_meter_manager).GetFields().Where(f => f.FieldType == typeof(PixelCrushers.DialogueSystem.TextMeshProTypewriterEffect)))
        {
            var line = Child<TextMeshProUGUI>(f.Name.StartsWith("fail") ? meter.fail_panel : meter.success_panel, f.Name);
            line.SetActive(false);
            f.SetValue(meter, line.AddComponent<PixelCrushers.DialogueSystem.TextMeshProTypewriterEffect>());
        }
        Wire(meter);
        meter.newDamageMeter_panel.SetActive(false); meter.new_damage_meter_panel_button.SetActive(false);   // the test meter, shown by the M cheat
        foreach (var panel in new[] { ui.DeathScreen, cm.clear_panel })
        {
            Child<TextMeshProUGUI>(panel, "Press_any_key_text").SetActive(false);
            panel.AddComponent<EndingPanel>();   // opening the panel fills the meter's result and counts the session's coins
            panel.SetActive(false);
        }
        Wire(ui);

        // the mission banner shown as the player lands
        cm.mission_panel = Child(gui, "Mission_panel");
        Child<TextMeshProUGUI>(Child(cm.mission_panel, "Real_panel"), "Mission_text");
        cm.mission_panel.SetActive(false);

        // the progress bar's boss gates
        var progress = Child<Progress_action_manager>(gui, "Progress_gates").GetComponent<Progress_action_manager>();
        progress.bar_start = Child<RectTransform>(progress.gameObject, "Bar_start").GetComponent<RectTransform>();
        progress.bar_end = Child<RectTransform>(progress.gameObject, "Bar_end").GetComponent<RectTransform>();
        progress.bar_end.position = new Vector3(600, 0, 0);
        progress.gate_icons = Enumerable.Range(0, 3).Select(i => { var g = Child<RectTransform>(progress.gameObject, "Gate_" + i); g.AddComponent<Image>(); return g.GetComponent<RectTransform>(); }).ToArray();
        progress.points = Enumerable.Range(0, 13).Select(i => { var p = Child<RectTransform>(progress.gameObject, "Point_" + i).GetComponent<RectTransform>(); p.position = new Vector3(i * 50, 0, 0); return p; }).ToArray();
        progress.gameObject.AddComponent<Boss_gate_event>();   // a boss's fall opens its gate
        Wire(progress);

        // the interact prompt over a chest ("E", or the pad's button) and the addon-test button the M cheat shows
        var prompt = am.interactable_button_guide.AddComponent<TextMeshProUGUI>();
        prompt.gameObject.AddComponent<Button_prompt_guide_changer>().is_use_button_activated = false;
        var testButton = Child<Button>(canvas, "Addon_test_button");
        testButton.GetComponent<Button>().onClick.AddListener(() => Addon_testManager.instance.OnOffAddonPanel());
        testButton.SetActive(false);
        am.testing_buttons.Add(testButton);

        // the controller guides follow the input device
        var guides = Child(hud, "Guides");
        var platform = guides.AddComponent<Platform_on_off_manager>();
        platform.pc_platform = new[] { Child(guides, "Mouse_keyboard_guide") };
        platform.console_platform = new[] { Child(guides, "Pad_guide") };
        platform.console_platform[0].SetActive(false);
        var guidePanel = Wire(guides.AddComponent<Guide_panel_image_changer>());
        foreach (var set in new[] { guidePanel.xbox_set, guidePanel.ps_set, guidePanel.switch_set }) set.SetActive(false);

        // range markers (circle and rectangle pools, found by name) and the bombing event with its two bomb pools
        var ranges = Child<Range_ui_manager>(managers, "Range_ui_manager");
        foreach (var shape in new[] { "Circle", "Rectangle" })
            Pooler(ranges, shape, UnityHost.Prefab("Range_" + shape, r =>
            {
                Child<SpriteRenderer>(r, "Base_sprite"); Child<SpriteRenderer>(r, "Active_sprite");
                r.AddComponent<UI_range>().type = shape == "Circle" ? Range_ui_type.Circle : Range_ui_type.Rectagle;
            }), 4);
        var events = Child<Wave_event_manager>(managers, "Wave_event_manager").GetComponent<Wave_event_manager>();
        MMSimpleObjectPooler Bombs(string name) => Pooler(events.gameObject, name + "_pool", UnityHost.Prefab(name, b =>
        {
            b.AddComponent<SpriteRenderer>();
            b.AddComponent<Range_damager>().target_layer = LayerMask.GetMask("Player");
        }), 5).GetComponent<MMSimpleObjectPooler>();
        events.big_bomb_pool = Bombs("Big_bomb");
        events.small_bomb_pool = Bombs("Small_bomb");
    }
}

// The progress bar's listener of the game's boss-kill event (an MMEventListener in its scene): when one of the run's wave bosses
// falls (a duo once its last half falls) while the bar shows a gate for it, the gate opens.
public class Boss_gate_event : MonoBehaviour, MMEventListener<Roguelike_character_event>
{
    void OnEnable() { this.MMEventStartListening<Roguelike_character_event>(); }
    void OnDisable() { this.MMEventStopListening<Roguelike_character_event>(); }
    public void OnMMEvent(Roguelike_character_event e)
    {
        var progress = GetComponent<Progress_action_manager>();
        if (e.EventType != Roguelike_character_event_type.Kill_boss) return;
        var bosses = Infinity_mode_game_manager.instance.boss_infos;
        var duo = bosses.Select(b => b == null ? null : b.GetComponent<Tween_Boss_Manager>()).FirstOrDefault(d => d != null && (d.melee == e.target || d.ranger == e.target));
        if (duo != null ? (duo.melee == e.target ? duo.ranger : duo.melee).GetComponent<Health>().CurrentHealth > 0 : !bosses.Exists(b => b != null && b.gameObject == e.target))
            return;
        if (progress.current_gate_idx < progress.gate_icons.Length && progress.gate_icons[progress.current_gate_idx].gameObject.activeSelf)
            progress.Open_gate();
    }
}
