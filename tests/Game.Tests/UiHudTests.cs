using System.Collections.Generic;
using System.Linq;
using Dorsatra.Roguelike;
using MoreMountains.TopDownEngine;
using PixelCrushers.DialogueSystem;
using TMPro;
using UnityEngine;
using UnityEngine.U2D;
using UnityEngine.UI;
using Xunit;

public class UiHudTests
{
    static TextMeshProUGUI Text(GameObject parent, string name) { return UiSupport.Ui<TextMeshProUGUI>(parent, name); }

    static TextMeshProTypewriterEffect Typewriter(GameObject parent, string name)
    {
        var t = Text(parent, name);
        t.text = "Coins";
        t.gameObject.SetActive(false);
        return t.gameObject.AddComponent<TextMeshProTypewriterEffect>();
    }

    static GameObject Enemy(string name, int health, out Health h)
    {
        var go = new GameObject(name);
        go.tag = "Enemy";
        var c = go.AddComponent<Character>();
        c.CharacterType = Character.CharacterTypes.AI;
        h = go.AddComponent<Health>();
        h.InitialHealth = h.MaximumHealth = health;
        c._health = h;
        return go;
    }

    [Fact]
    public void Damage_meter_ranks_damage_by_source_and_pays_the_session_coins()
    {
        UiSupport.Fresh();
        Settings_static_data.lang = "English";
        Damage_meter_manager meter = null;
        Health slime = null;
        GameObject boss = null;
        var atlas = new SpriteAtlas();
        atlas.__Add(new Sprite { name = "ACR_011" });
        UnityHost.Batch(() =>
        {
            new GameObject("Infinity_mode_data_manager").AddComponent<Infinity_mode_data_manager>();
            new GameObject("AddressableDataManager").AddComponent<AddressableDataManager>().UpgradeNodeAtlas = atlas;
            var gui = new GameObject("GUIManager").AddComponent<GUIManager>();
            gui.DeathScreen = UiSupport.Child(gui.gameObject, "Death_screen");
            gui.DeathScreen.SetActive(false);
            // the run's game manager as the map scene holds it (kept inactive here: only its end-of-run fields are read)
            var run = new GameObject("Infinity_mode_game_manager");
            run.SetActive(false);
            var igm = run.AddComponent<Infinity_mode_game_manager>();
            igm.clear_panel = UiSupport.Child(null, "Clear_panel");
            igm.clear_panel.SetActive(false);
            igm.selected_map = "Parasol";
            igm.current_level = 7;
            Infinity_mode_game_manager.instance = igm;

            var ui = UiSupport.Child(null, "Damage_meter");
            meter = ui.AddComponent<Damage_meter_manager>();
            meter.success_panel = UiSupport.Child(igm.clear_panel, "Success_meter");
            meter.fail_panel = UiSupport.Child(gui.DeathScreen, "Fail_meter");
            for (int i = 0; i < 4; i++)
            {
                var slot = UiSupport.Ui<Damage_meter_slot>(ui, "Slot_" + i);
                slot.slot_icon_image = UiSupport.Ui<Image>(slot.gameObject, "Icon");
                slot.slot_name_text = Text(slot.gameObject, "Name");
                slot.damage_slider = UiSupport.Ui<Slider>(slot.gameObject, "Slider");
                slot.slider_fiill_image = UiSupport.Ui<Image>(slot.gameObject, "Fill");
                slot.slider_damage_text = Text(slot.gameObject, "Damage");
                meter.attacker_damage_meter_slots.Add(slot);
            }
            meter.main_play_time_text = Text(ui, "Play_time");
            foreach (var n in new[] { "success_target_text", "fail_target_text", "suc_security_level_text", "fail_security_level_text", "suc_hacking_time_text", "fail_hacking_time_text",
                "suc_level_text", "fail_level_text", "suc_dps_text", "fail_dps_text", "fail_sec_per_coin_text", "success_sec_per_coin_text", "fail_drop_coin_text", "success_drop_coin_text",
                "fail_security_first_clear_coin_text", "success_security_first_clear_coin_text", "fail_boss_kill_coin_text", "success_boss_kill_coin_text", "fail_Total_gold_text", "success_Total_gold_text" })
                typeof(Damage_meter_manager).GetField(n).SetValue(meter, Text(ui, n));
            foreach (var n in new[] { "fail_per_coin_typewriter", "success_per_coin_typewriter", "fail_drop_coin_typewriter", "success_drop_coin_typewriter",
                "fail_security_first_typewriter", "success_security_first_typewriter", "fail_boss_kill_typewriter", "success_boss_kill_typewriter" })
                typeof(Damage_meter_manager).GetField(n).SetValue(meter, Typewriter(ui, n));

            Enemy("Slime", 1000, out slime);
            boss = Enemy("Sword_queen", 5000, out _);
            var info = boss.AddComponent<Enemy_info>();
            info.type = Enemy_tag.Boss;
            info.enemy_id = "Sword_queen";
        });
        UnityHost.Step(2);
        ES3.Save("Ethereum", 500);
        Assert.All(meter.attacker_damage_meter_slots, s => Assert.False(s.gameObject.activeSelf));

        var critical = new GameObject("ACR_011(Clone)") { tag = "Special_attacker" };
        var gun = new GameObject("WGU_011(Clone)") { tag = "Normal_attacker" };
        var turret = new GameObject("Turret_bullet");
        var enemyShot = new GameObject("Enemy_bullet") { tag = "Enemy" };
        for (int i = 0; i < 3; i++) slime.Damage(30, critical, 0f, 0f, Vector3.zero);
        slime.Damage(50, gun, 0f, 0f, Vector3.zero);
        slime.Damage(10, turret, 0f, 0f, Vector3.zero);
        slime.Damage(99, enemyShot, 0f, 0f, Vector3.zero);   // enemy fire has no line of its own (it still counts in the total: 249)
        Assert.Equal(90, meter.attackers_damage_dic["ACR_011"]);
        Assert.Equal(50, meter.attackers_damage_dic["WGU_011"]);
        Assert.Equal(3, meter.attackers_damage_dic.Count);
        Assert.Equal(249f, meter.total_damage);

        Roguelike_character_event.Trigger(Roguelike_character_event_type.Kill_boss, boss);
        var coin = new GameObject("Coin");
        coin.AddComponent<TrailRenderer>();
        coin.AddComponent<SpriteRenderer>();
        coin.AddComponent<Drop_item>().Init_drop_item("Ethereum", null, null);   // as Drop_item_manager.Drop_coin sets it up
        Roguelike_character_event.Trigger(Roguelike_character_event_type.Get_field_item, coin);
        UnityHost.Run(3f);
        Assert.Equal(1000, meter.boss_kill_coin_value);
        Assert.Equal(40, meter.drop_coins_value);

        // session end: the game pauses and the clear panel opens
        Time.timeScale = 0f;
        int perSecond = meter.total_coin_per_second_value;
        Assert.Equal(3, perSecond);
        meter.Set_damage_meter_checker(null);
        Infinity_mode_game_manager.instance.clear_panel.SetActive(true);
        meter.CalculateWholeGameGold();
        UnityHost.Run(3f);

        var slots = meter.attacker_damage_meter_slots;
        Assert.Same(meter.success_panel.transform, slots[0].transform.parent);
        Assert.Equal("Critical add-on 011", slots[0].slot_name_text.text);
        Assert.Equal("36% : 90", slots[0].slider_damage_text.text);
        Assert.Equal(Color.cyan, slots[0].slider_fiill_image.color);
        Assert.StartsWith("ACR_011", slots[0].slot_icon_image.sprite.name);
        Assert.Equal("Gauntlet upgrade 011", slots[1].slot_name_text.text);
        Assert.Equal("20% : 50", slots[1].slider_damage_text.text);
        Assert.Equal(Color.gray, slots[1].slider_fiill_image.color);
        Assert.Equal("Turret_", slots[2].slot_name_text.text);
        Assert.Equal(Color.yellow, slots[2].slider_fiill_image.color);
        Assert.False(slots[3].gameObject.activeSelf);

        Assert.Equal("Parasol", meter.success_target_text.text);
        Assert.Equal("7", meter.suc_level_text.text);
        Assert.Equal("1000", meter.success_boss_kill_coin_text.text);
        Assert.Equal("40", meter.success_drop_coin_text.text);
        Assert.Equal((perSecond + 1040).ToString(), meter.success_Total_gold_text.text);
        Assert.Equal(500 + perSecond + 1040, ES3.Load<int>("Ethereum"));
        Assert.Equal(500 + perSecond + 1040, Infinity_mode_data_manager.Instance.current_coin);
        Assert.Empty(UnityHost.Exceptions);
    }
    [Fact]
    public void Hud_shows_the_running_game_and_switches_guides_with_the_input_device()
    {
        PlayerSupport.Reset();
        ES3.Save("Ethereum", 1234);
        PlayerSupport.World();
        var atlas = new SpriteAtlas();
        atlas.__Add(new Sprite { name = "ACR_011" });
        TextMeshProUGUI hp = null, ammo = null, ammoTmp = null, coins = null, prompt = null;
        MoreMountains.Tools.MMProgressBar hpBar = null;
        BuffPanel buffs = null;
        Range_ui_manager ranges = null;
        GameObject pcGuide = null, padGuide = null;
        Guide_panel_image_changer guidePanel = null;
        ButtonActivated door = null;
        UnityHost.Batch(() =>
        {
            new GameObject("AddressableDataManager").AddComponent<AddressableDataManager>().UpgradeNodeAtlas = atlas;
            var hud = UiSupport.Child(null, "HUD");
            var gui = hud.AddComponent<GUIManager>();
            hp = Text(hud, "HP_text"); hp.gameObject.AddComponent<Player_health_text>();
            ammo = Text(hud, "Ammo_beside_aim"); ammo.gameObject.AddComponent<Ammo_beside_aim>();
            ammoTmp = Text(hud, "Ammo_display");
            var display = ammoTmp.gameObject.AddComponent<Ammo_display_tmp>();
            display.TextDisplay_tmp = ammoTmp;
            gui.AmmoDisplays = new AmmoDisplay[] { display };
            hpBar = UiSupport.Ui<MoreMountains.Tools.MMProgressBar>(hud, "HP_bar");
            hpBar.gameObject.AddComponent<HP_glow_bar>();
            gui.HealthBars = new[] { hpBar };
            coins = Text(hud, "Coin_text"); coins.gameObject.AddComponent<Coin_text>();

            buffs = UiSupport.Ui<BuffPanel>(hud, "Buff_panel");
            for (int i = 0; i < 2; i++)
            {
                var b = UiSupport.Ui<BuffObject>(buffs.gameObject, "Buff_" + i);
                b.getCountText = Text(b.gameObject, "Get_count");
                b.countingText = Text(b.gameObject, "Counting");
                b.iconImage = UiSupport.Ui<Image>(b.gameObject, "Icon");
                b.durationSlider = UiSupport.Ui<Slider>(b.gameObject, "Duration");
                b.gameObject.SetActive(false);
                buffs.buffObjects.Add(b);
            }

            ranges = new GameObject("Range_ui_manager").AddComponent<Range_ui_manager>();
            var circle = UiSupport.Child(ranges.gameObject, "Circle").AddComponent<MoreMountains.Tools.MMSimpleObjectPooler>();
            circle.GameObjectToPool = UnityHost.Prefab("Range_circle", go =>
            {
                UiSupport.Child(go, "Base_sprite").AddComponent<SpriteRenderer>();
                UiSupport.Child(go, "Active_sprite").AddComponent<SpriteRenderer>();
                go.AddComponent<UI_range>().type = Range_ui_type.Circle;
            });
            circle.PoolSize = 2;

            var guides = new GameObject("Guides");
            guides.SetActive(false);
            var platform = guides.AddComponent<Platform_on_off_manager>();
            pcGuide = UiSupport.Child(guides, "Mouse_keyboard_guide");
            padGuide = UiSupport.Child(guides, "Pad_guide");
            platform.pc_platform = new[] { pcGuide };
            platform.console_platform = new[] { padGuide };
            guidePanel = guides.AddComponent<Guide_panel_image_changer>();
            guidePanel.m_k_set = UiSupport.Child(guides, "Keys_set");
            guidePanel.xbox_set = UiSupport.Child(guides, "Xbox_set");
            guidePanel.ps_set = UiSupport.Child(guides, "PS_set");
            guidePanel.switch_set = UiSupport.Child(guides, "Switch_set");
            foreach (var set in new[] { guidePanel.xbox_set, guidePanel.ps_set, guidePanel.switch_set }) set.SetActive(false);
            var doorGo = new GameObject("Door");
            doorGo.SetActive(false);
            door = doorGo.AddComponent<ButtonActivated>();
            doorGo.AddComponent<Button_prompt_guide_changer>();
            var label = Text(hud, "Prompt");
            label.gameObject.SetActive(false);
            var labelChanger = label.gameObject.AddComponent<Button_prompt_guide_changer>();
            labelChanger.is_use_button_activated = false;
            prompt = label;
        });
        var player = PlayerSupport.Player(Vector3.zero);
        var gun = (Weapon)player.myCurrentCustomMainWeapon;
        UnityHost.Run(0.5f);
        Assert.Equal("1234", coins.text);
        Assert.Equal("100/100", hp.text);
        Assert.Equal("6", ammo.text);
        Assert.Equal("6/6", ammoTmp.text);

        // a hit and a shot show at once
        player.player_health.Damage(30, new GameObject("Claw") { tag = "Enemy" }, 0f, 0f, Vector3.zero, false);
        UnityHost.SetButton("Player1_Shoot", true);
        UnityHost.Step(1);
        UnityHost.SetButton("Player1_Shoot", false);
        UnityHost.Step(3);
        Assert.Equal("70/100", hp.text);
        Assert.Equal(0.7f, hpBar.BarProgress, 3);
        Assert.Equal(gun.CurrentAmmoLoaded.ToString(), ammo.text);
        Assert.True(gun.CurrentAmmoLoaded < 6);
        Assert.Equal(gun.CurrentAmmoLoaded + "/6", ammoTmp.text);
        Infinity_mode_data_manager.Instance.Set_current_coin(1300);
        Assert.Equal("1300", coins.text);

        // buffs: a timed one runs out, a counting one stays
        var timed = buffs.DisplayDurationBuff(1f, "ACR_011");
        var counting = buffs.DisplayNoDurationBuff("ABO_011", true);
        counting.SetCheckCount(2, 5, 1);
        Assert.True(timed.gameObject.activeSelf && timed.isOnBuff);
        Assert.StartsWith("ACR_011", timed.iconImage.sprite.name);
        Assert.Equal("2/5", counting.countingText.text);
        Assert.Equal("1", counting.getCountText.text);
        UnityHost.Run(0.5f);
        Assert.InRange(timed.durationSlider.value, 0.3f, 0.7f);
        UnityHost.Run(0.7f);
        Assert.False(timed.gameObject.activeSelf);
        Assert.True(counting.gameObject.activeSelf);

        // a range marker grows to its size and goes back to its pool after its life time
        var marker = ranges.Spawn_range_ui(Range_ui_type.Circle, new Vector3(3, 2, 0), new Vector3(4, 4, 1), 1f);
        Assert.NotNull(marker);
        Assert.Equal(new Vector3(3, 2, 0), marker.transform.position);
        Assert.Equal(new Vector3(4, 4, 1), marker.transform.Find("Base_sprite").localScale);
        UnityHost.Run(0.5f);
        Assert.InRange(marker.transform.Find("Active_sprite").localScale.x, 1.5f, 2.5f);
        Assert.Null(ranges.Spawn_range_ui(Range_ui_type.Rectagle, Vector3.zero, Vector3.one, 1f));   // no rectangle pool here
        UnityHost.Run(1f);
        Assert.False(marker.activeSelf);

        // controller guides follow the device: mouse and keyboard first, then a pad is used
        door.gameObject.SetActive(true);
        prompt.gameObject.SetActive(true);
        pcGuide.transform.parent.gameObject.SetActive(true);
        Assert.Equal("E", door.ButtonPromptText);
        Assert.Equal("E", prompt.text);
        Assert.True(pcGuide.activeSelf && !padGuide.activeSelf);
        Assert.True(guidePanel.m_k_set.activeSelf && !guidePanel.xbox_set.activeSelf);
        UnityHost.SetJoystickNames("Xbox Controller");
        UnityHost.SetAxis("Player1_Horizontal", 1f);
        UnityHost.Step(2);
        UnityHost.SetAxis("Player1_Horizontal", 0f);
        Assert.Equal(Input_type.GamePad, Input_device_checker.instance.current_input);
        Assert.Equal("A", door.ButtonPromptText);
        Assert.Equal("A", prompt.text);
        Assert.True(!pcGuide.activeSelf && padGuide.activeSelf);
        Assert.True(!guidePanel.m_k_set.activeSelf && guidePanel.xbox_set.activeSelf && !guidePanel.switch_set.activeSelf);
        UnityHost.SetMouseButton(0, true);
        UnityHost.PressKey(KeyCode.Mouse0);
        UnityHost.Step(2);
        Assert.Equal(Input_type.M_K, Input_device_checker.instance.current_input);
        Assert.Equal("E", prompt.text);
        Assert.True(pcGuide.activeSelf && !padGuide.activeSelf);
        Assert.True(guidePanel.m_k_set.activeSelf && !guidePanel.xbox_set.activeSelf);
        Assert.Empty(UnityHost.Exceptions);
    }
    [Fact]
    public void Low_health_reddens_the_screen_and_the_progress_bar_marks_the_boss_gates()
    {
        PlayerSupport.Reset();
        PlayerSupport.World();
        Image edge = null;
        Progress_action_manager progress = null;
        var opened = new Sprite { name = "Gate_open" };
        UnityHost.Batch(() =>
        {
            var hud = UiSupport.Child(null, "HUD");
            var deadly = UiSupport.Ui<Deadly_screen_action>(hud, "Deadly_screen");
            edge = UiSupport.Ui<Image>(deadly.gameObject, "Edge");
            edge.color = new Color(1f, 0f, 0f, 0f);
            progress = UiSupport.Ui<Progress_action_manager>(hud, "Progress");
            progress.bar_start = UiSupport.Child(progress.gameObject, "Start").GetComponent<RectTransform>();
            progress.bar_end = UiSupport.Child(progress.gameObject, "End").GetComponent<RectTransform>();
            progress.bar_end.position = new Vector3(600, 0, 0);
            progress.gate_icons = new[] { UiSupport.Ui<Image>(progress.gameObject, "Gate_0").rectTransform, UiSupport.Ui<Image>(progress.gameObject, "Gate_1").rectTransform, UiSupport.Ui<Image>(progress.gameObject, "Gate_2").rectTransform };
            progress.opened_gate_icon = opened;
        });
        var player = PlayerSupport.Player(Vector3.zero);
        UnityHost.Run(0.2f);
        Assert.All(progress.gate_icons, g => Assert.False(g.gameObject.activeSelf));

        var claw = new GameObject("Claw") { tag = "Enemy" };
        player.player_health.Damage(30, claw, 0f, 0f, Vector3.zero, false);
        UnityHost.Run(0.3f);
        Assert.Equal(0f, edge.color.a);                 // 70 of 100: no warning
        player.player_health.Damage(40, claw, 0f, 0f, Vector3.zero, false);
        UnityHost.Run(0.3f);
        Assert.Equal(0f, edge.color.a);                 // the hit is announced before it lands: 70 was read
        player.player_health.Damage(5, claw, 0f, 0f, Vector3.zero, false);
        UnityHost.Run(0.3f);
        Assert.True(edge.color.a > 0.1f);               // hit again at 30 of 100 (under 40%): the edges glow
        player.player_health.Heal_health(50);
        UnityHost.Run(0.3f);
        Assert.Equal(0f, edge.color.a);                 // healed above the line: off again

        progress.Set_gate_icons(3, 600f, new[] { 200f, 400f });   // three bosses: two gates before the last
        Assert.True(progress.gate_icons[0].gameObject.activeSelf && progress.gate_icons[1].gameObject.activeSelf);
        Assert.False(progress.gate_icons[2].gameObject.activeSelf);
        Assert.Equal(200f, progress.gate_icons[0].position.x, 2);
        Assert.Equal(400f, progress.gate_icons[1].position.x, 2);
        progress.Open_gate();
        Assert.Same(opened, progress.gate_icons[0].GetComponent<Image>().sprite);
        Assert.Equal(1, progress.current_gate_idx);
        Assert.Empty(UnityHost.Exceptions);
    }
    [Fact]
    public void Tutorial_moves_on_after_two_seconds_of_walking_and_follows_the_device()
    {
        PlayerSupport.Reset();
        PlayerSupport.World();
        var player = PlayerSupport.Player(Vector3.zero);
        PlayerSupport.RunManager();
        UnityHost.Run(0.2f);
        TutorialPopUp tutorial = null;
        UnityHost.Batch(() =>
        {
            var canvas = UiSupport.Child(null, "Tutorial");
            tutorial = canvas.AddComponent<TutorialPopUp>();
            tutorial.InputManager = Object.FindObjectOfType<InputManager>();
            tutorial.ListKeyBoardTutorialPopUps = new List<GameObject>();
            tutorial.ListConsoleTutorialPopUps = new List<GameObject>();
            foreach (var step in new[] { "Move", "Skill", "Dash", "Attack" })
            {
                var k = UiSupport.Child(canvas, step + "_keys"); k.SetActive(false); tutorial.ListKeyBoardTutorialPopUps.Add(k);
                var c = UiSupport.Child(canvas, step + "_pad"); c.SetActive(false); tutorial.ListConsoleTutorialPopUps.Add(c);
            }
            tutorial.GuidePC = UiSupport.Child(canvas, "Guide_pc");
            tutorial.GuideConsole = UiSupport.Child(canvas, "Guide_console");
            tutorial.GuideConsole.SetActive(false);
            tutorial.FillImage = UiSupport.Ui<Image>(canvas, "Fill");
        });
        UnityHost.Step(2);
        var keys = tutorial.ListKeyBoardTutorialPopUps;
        var pads = tutorial.ListConsoleTutorialPopUps;
        Assert.True(keys[0].activeSelf);

        UnityHost.SetAxis("Player1_Horizontal", 1f);   // walk right with the keys
        UnityHost.SetKey(KeyCode.D, true);
        UnityHost.Run(1f);
        Assert.InRange(tutorial.FillImage.fillAmount, 0.4f, 0.6f);
        UnityHost.Run(1.1f);
        UnityHost.SetAxis("Player1_Horizontal", 0f);
        UnityHost.SetKey(KeyCode.D, false);
        UnityHost.Step(2);
        Assert.False(keys[0].activeSelf);
        Assert.True(keys[1].activeSelf);                // on to the skill step
        Assert.Equal(0f, tutorial.FillImage.fillAmount);

        InputEvent.Trigger(Input_type.GamePad);         // a pad is picked up: the pad's pop-up and guide
        Assert.True(pads[1].activeSelf && !keys[1].activeSelf);
        Assert.True(tutorial.GuideConsole.activeSelf && !tutorial.GuidePC.activeSelf);
        InputEvent.Trigger(Input_type.M_K);
        Assert.True(keys[1].activeSelf && !pads[1].activeSelf);
        Assert.True(tutorial.GuidePC.activeSelf);
        Assert.Empty(UnityHost.Exceptions);
    }
}
