/*
 * Runs a map through TestWorld and checks HUD parts against game events. Covered are the damage
 * meter's per-source totals and payout on death, the coin, health and ammo texts, buffs and range
 * markers, and device-dependent guide prompts. Also checked are the low-health edge, the progress
 * bar's boss gates, pause-screen soul code tooltips and the tutorial's pop-ups. Two helpers build
 * a bare enemy with a Health and hit the player from an enemy-tagged object. Time is driven
 * through UnityHost, and most tests end by asserting no exceptions were logged.
 */
using System.Linq;
using Dorsatra.Roguelike;
using Dorsatra.Roguelike.TopDown_Custom;
using MoreMountains.TopDownEngine;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The HUD on the example's Parasol run: the HUD (GUIManager/Canvas/HUD), buffs, range markers, guides, the damage meter and the tutorial.
public class UiHudTests
{
    /// <summary>
    /// Reads the text of the TextMeshProUGUI on the first T the scene finds, so each HUD element
    /// checked this way must carry that component.
    /// </summary>
    static string Text<T>() where T : Component { return Object.FindObjectOfType<T>().GetComponent<TextMeshProUGUI>().text; }

    /// <summary>
    /// Creates an enemy-tagged AI Character and attaches a Health filled to the given amount,
    /// inside UnityHost.Batch. h is only set in the callback, so the returned value relies on the
    /// batch running before Batch returns.
    /// </summary>
    static Health Enemy(string name, int health)
    {
        Health h = null;
        UnityHost.Batch(() =>
        {
            var go = new GameObject(name) { tag = "Enemy" };
            var c = go.AddComponent<Character>();
            c.CharacterType = Character.CharacterTypes.AI;
            h = go.AddComponent<Health>();
            // Initial and maximum are set together so the enemy starts full, for example 1000 of
            // 1000.
            h.InitialHealth = h.MaximumHealth = health;
            c._health = h;
        });
        return h;
    }

    static void Hit(TopDown_custom_myCharacter player, int damage)
    {
        // A fresh Enemy-tagged object stands in as the attacker; flicker and invincibility
        // durations are zero, so hits in a row all land.
        player.player_health.Damage(damage, new GameObject("Claw") { tag = "Enemy" }, 0f, 0f, Vector3.zero, false);
    }

    [Fact]
    public void Damage_meter_ranks_damage_by_source_and_pays_the_session_coins_at_the_game_over()
    {
        // English is set so slot names can be compared with English strings.
        Settings_static_data.lang = "English";
        TestWorld.Run(data: () => ES3.Save("Ethereum", 500));
        var player = TopDown_custom_myCharacter.instance;
        var meter = Object.FindObjectOfType<Damage_meter_manager>();
        UnityHost.Run(2f);
        var slime = Enemy("Slime", 1000);
        var boss = Enemy("Sword_queen", 5000).gameObject;
        var info = boss.AddComponent<Enemy_info>();
        info.type = Enemy_tag.Boss; info.enemy_id = "Sword_queen";

        // Sources are told apart by name, with the (Clone) suffix dropped, so ACR_011(Clone) is
        // counted under ACR_011.
        var critical = new GameObject("ACR_011(Clone)") { tag = "Special_attacker" };
        var gun = new GameObject("WGU_011(Clone)") { tag = "Normal_attacker" };
        // Three hits of 30 give 90 for ACR_011, the gun adds 50 and the untagged turret bullet 10.
        // The enemy bullet's 99 goes only to the total: 90 + 50 + 10 + 99 = 249 over three keys.
        for (int i = 0; i < 3; i++) slime.Damage(30, critical, 0f, 0f, Vector3.zero);
        slime.Damage(50, gun, 0f, 0f, Vector3.zero);
        slime.Damage(10, new GameObject("Turret_bullet"), 0f, 0f, Vector3.zero);
        slime.Damage(99, new GameObject("Enemy_bullet") { tag = "Enemy" }, 0f, 0f, Vector3.zero);   // enemy fire has no line of its own (still in the total)
        Assert.Equal(90, meter.attackers_damage_dic["ACR_011"]);
        Assert.Equal(50, meter.attackers_damage_dic["WGU_011"]);
        Assert.Equal(3, meter.attackers_damage_dic.Count);
        Assert.Equal(249f, meter.total_damage);

        // The boss kill must set boss_kill_coin_value to 1000, and the coin dropped at the
        // player's feet must add 40 to drop_coins_value within 2 s.
        Roguelike_character_event.Trigger(Roguelike_character_event_type.Kill_boss, boss);
        Drop_item_manager.instance.Drop_coin(player.transform.position);   // a coin at the player's feet is picked up
        UnityHost.Run(2f);
        Assert.Equal(1000, meter.boss_kill_coin_value);
        Assert.Equal(40, meter.drop_coins_value);

        // the player falls: the death screen opens with the meter's result
        Hit(player, 10000);
        UnityHost.RunUntil(() => GUIManager.Instance.DeathScreen.activeSelf, 5f);
        UnityHost.RunUntil(() => GUIManager.Instance.DeathScreen.transform.Find("Press_any_key_text").gameObject.activeSelf, 10f);
        // Slots are ranked by damage: ACR_011's 90 first in cyan, the gauntlet's 50 second, the
        // turret third in yellow under the name Turret_. The fourth slot is hidden since only
        // three sources hit, and the slots must sit under fail_panel.
        var slots = meter.attacker_damage_meter_slots;
        Assert.Same(meter.fail_panel.transform, slots[0].transform.parent);
        Assert.Equal("Critical add-on 011", slots[0].slot_name_text.text);
        Assert.EndsWith("% : 90", slots[0].slider_damage_text.text);
        Assert.Equal(Color.cyan, slots[0].slider_fiill_image.color);
        Assert.Equal("Gauntlet upgrade 011", slots[1].slot_name_text.text);
        Assert.EndsWith("% : 50", slots[1].slider_damage_text.text);
        Assert.Equal("Turret_", slots[2].slot_name_text.text);
        Assert.Equal(Color.yellow, slots[2].slider_fiill_image.color);
        Assert.False(slots[3].gameObject.activeSelf);
        Assert.True(meter.fail_boss_kill_typewriter.gameObject.activeSelf);
        Assert.Equal("Parasol", meter.fail_target_text.text);
        Assert.Equal("1000", meter.fail_boss_kill_coin_text.text);
        Assert.Equal("40", meter.fail_drop_coin_text.text);
        // The total is the per-second coin figure plus 1040 (1000 boss + 40 drops) plus the
        // first-clear value. If the per-second text read 60 and first clear were 0, the total
        // would be 1100 and the saved balance 1600.
        int gained = int.Parse(meter.fail_Total_gold_text.text);
        Assert.Equal(int.Parse(meter.fail_sec_per_coin_text.text) + 1040 + meter.security_first_clear_coin_value, gained);
        Assert.Equal(500 + gained, ES3.Load<int>("Ethereum"));
        Assert.True(GUIManager.Instance.DeathScreen.transform.Find("Press_any_key_text").gameObject.activeSelf);
        Assert.Empty(UnityHost.Exceptions);
    }

    [Fact]
    public void Damage_meter_counts_a_hit_that_leaves_the_enemy_alive_at_its_damage()
    {
        TestWorld.Run();
        var meter = Object.FindObjectOfType<Damage_meter_manager>();
        UnityHost.Run(2f);
        var slime = Enemy("Slime", 30);
        var total = meter.total_damage;
        slime.Damage(20, new GameObject("WGU_011(Clone)") { tag = "Normal_attacker" }, 0f, 0f, Vector3.zero);   // 10 HP left
        Assert.Equal(total + 20, meter.total_damage);
    }

    [Fact]
    public void Hud_shows_the_running_game_and_switches_guides_with_the_input_device()
    {
        var gm = TestWorld.Run(data: () => ES3.Save("Ethereum", 1234));
        var player = TopDown_custom_myCharacter.instance;
        var gun = player.myCurrentCustomMainWeapon;
        UnityHost.Run(2f);
        // The first health bar is the player's; 30 damage out of 100 should leave its progress at
        // 0.7.
        var hpBar = GUIManager.Instance.HealthBars[0];
        Assert.Equal("1234", Text<Coin_text>());
        Assert.Equal("100/100", Text<Player_health_text>());
        Assert.Equal(gun.MagazineSize.ToString(), Text<Ammo_beside_aim>());

        // a hit and a shot show at once
        Hit(player, 30);
        // Shoot is held for one frame, then released before three more frames, so the hit and the
        // shot both show before the checks.
        UnityHost.SetButton("Player1_Shoot", true);
        UnityHost.Step(1);
        UnityHost.SetButton("Player1_Shoot", false);
        UnityHost.Step(3);
        Assert.Equal("70/100", Text<Player_health_text>());
        Assert.Equal(0.7f, hpBar.BarProgress, 3);
        Assert.True(gun.CurrentAmmoLoaded < gun.MagazineSize);
        Assert.Equal(gun.CurrentAmmoLoaded.ToString(), Text<Ammo_beside_aim>());
        Assert.Equal(gun.CurrentAmmoLoaded + "/" + gun.MagazineSize, Text<Ammo_display_tmp>());
        // Setting the coin directly must update the coin text with no frame in between.
        Infinity_mode_data_manager.Instance.Set_current_coin(1300);
        Assert.Equal("1300", Text<Coin_text>());

        // buffs: a timed one runs out, a counting one stays
        var timed = BuffPanel.instance.DisplayDurationBuff(1f, "ACR_011");
        var counting = BuffPanel.instance.DisplayNoDurationBuff("ABO_011", true);
        // SetCheckCount(2, 5, 1) shows 2/5 in the counting text and 1 in the get-count text.
        counting.SetCheckCount(2, 5, 1);
        Assert.True(timed.gameObject.activeSelf && timed.isOnBuff);
        Assert.Equal("2/5", counting.countingText.text);
        Assert.Equal("1", counting.getCountText.text);
        // After 0.5 s of a 1 s buff the slider sits between 0.3 and 0.7. After 1.2 s in total the
        // buff has run out and hides, while the counting one stays.
        UnityHost.Run(0.5f);
        Assert.InRange(timed.durationSlider.value, 0.3f, 0.7f);
        UnityHost.Run(0.7f);
        Assert.False(timed.gameObject.activeSelf);
        Assert.True(counting.gameObject.activeSelf);

        // a range marker grows to its size and goes back to its pool after its life time
        var marker = Range_ui_manager.instance.Spawn_range_ui(Range_ui_type.Circle, new Vector3(3, 2, 0), new Vector3(4, 4, 1), 1f);
        // The marker sits at the given position, and Base_sprite takes the given scale at once.
        // Active_sprite grows toward that scale, to about half of 4 after 0.5 s. By 1.5 s the 1 s
        // life is over and the marker is inactive.
        Assert.Equal(new Vector3(3, 2, 0), marker.transform.position);
        Assert.Equal(new Vector3(4, 4, 1), marker.transform.Find("Base_sprite").localScale);
        UnityHost.Run(0.5f);
        Assert.InRange(marker.transform.Find("Active_sprite").localScale.x, 1.5f, 2.5f);
        UnityHost.Run(1f);
        Assert.False(marker.activeSelf);

        // controller guides follow the device: mouse and keyboard first, then a pad is used
        var prompt = Addon_manager.instance.interactable_button_guide;
        prompt.SetActive(true);
        var guides = Object.FindObjectOfType<Platform_on_off_manager>();
        var panel = Object.FindObjectOfType<Guide_panel_image_changer>();
        // The interaction prompt shows the current device's key: E for mouse and keyboard, A for
        // an Xbox pad.
        Assert.Equal("E", prompt.GetComponent<TextMeshProUGUI>().text);
        Assert.True(guides.pc_platform[0].activeSelf && !guides.console_platform[0].activeSelf);
        // A joystick name plus two frames of axis input switches Input_device_checker to GamePad;
        // a mouse click then switches it back to M_K.
        UnityHost.SetJoystickNames("Xbox Controller");
        UnityHost.SetAxis("Player1_Horizontal", 1f);
        UnityHost.Step(2);
        UnityHost.SetAxis("Player1_Horizontal", 0f);
        Assert.Equal(Input_type.GamePad, Input_device_checker.instance.current_input);
        Assert.Equal("A", prompt.GetComponent<TextMeshProUGUI>().text);
        Assert.True(!guides.pc_platform[0].activeSelf && guides.console_platform[0].activeSelf);
        Assert.True(!panel.m_k_set.activeSelf && panel.xbox_set.activeSelf && !panel.switch_set.activeSelf);
        UnityHost.SetMouseButton(0, true);
        UnityHost.PressKey(KeyCode.Mouse0);
        UnityHost.Step(2);
        Assert.Equal(Input_type.M_K, Input_device_checker.instance.current_input);
        Assert.Equal("E", prompt.GetComponent<TextMeshProUGUI>().text);
        Assert.True(panel.m_k_set.activeSelf && !panel.xbox_set.activeSelf);
        Assert.Empty(UnityHost.Exceptions);
    }

    [Fact]
    public void Low_health_reddens_the_screen_and_the_progress_bar_marks_the_boss_gates()
    {
        var gm = TestWorld.Run();
        var player = TopDown_custom_myCharacter.instance;
        UnityHost.Run(2f);
        var edge = Object.FindObjectOfType<Deadly_screen_action>().GetComponentInChildren<Image>();
        Hit(player, 30);
        UnityHost.Run(0.3f);
        Assert.Equal(0f, edge.color.a);                 // 70 of 100: no warning
        Hit(player, 40);
        UnityHost.Run(0.3f);
        Assert.Equal(0f, edge.color.a);                 // the hit is announced before it lands: 70 was read
        Hit(player, 5);
        UnityHost.Run(0.3f);
        Assert.True(edge.color.a > 0.1f);               // hit again at 30 of 100 (under 40%): the edges glow
        // Healing 50 from 25 gives 75, above the line, so the edge clears.
        player.player_health.Heal_health(50);
        UnityHost.Run(0.3f);
        Assert.Equal(0f, edge.color.a);                 // healed above the line: off again

        // the run's Start put a gate on the bar for each boss before the last, where its wave starts
        var progress = Progress_action_manager.instance;
        // Counts the waves in the run's spawn table that include a boss type; the bar must show
        // one fewer active gate.
        int bosses = C_Encounter_DT.GetEntity(gm.spawn_waves_name).F_dt_spawn_waves.F_dt_waves.Count(w => w.F_e_wave_types.Contains(Wave_type.Boss));
        Assert.Equal(bosses - 1, progress.gate_icons.Count(g => g.gameObject.activeSelf));
        Assert.All(progress.gate_icons.Where(g => g.gameObject.activeSelf), g => Assert.InRange(g.position.x, progress.bar_start.position.x, progress.bar_end.position.x));
        Assert.Empty(UnityHost.Exceptions);
    }

    [Fact]
    public void A_wave_boss_falling_opens_its_gate_on_the_progress_bar()
    {
        // the run's waves cut to two bosses' waves: the bar shows a gate for the first
        var gm = TestWorld.Run(waves: true, data: () => C_Spawn_waves_DT.GetEntity("Parasol_waves").F_dt_waves =
            new System.Collections.Generic.List<C_Wave_template_DT> { C_Wave_template_DT.GetEntity("Wave_boss_Bunny_canon"), C_Wave_template_DT.GetEntity("Wave_boss_Sword_queen") });
        var progress = Progress_action_manager.instance;
        // Waits up to 30 s for the first boss. Gate 0 is then up for it and gate 1 is off, since
        // the last boss gets no gate.
        UnityHost.RunUntil(() => gm.boss_infos.Count > 0, 30f);
        Assert.True(progress.gate_icons[0].gameObject.activeSelf);
        Assert.False(progress.gate_icons[1].gameObject.activeSelf);
        BossWorld.Kill(gm.boss_infos[0].gameObject);
        UnityHost.Step(2);
        Assert.Empty(UnityHost.Exceptions);
        Assert.False(progress.gate_icons[0].gameObject.activeSelf);   // no opened-gate art: the gate goes
        // Killing the first boss advances current_gate_idx to 1.
        Assert.Equal(1, progress.current_gate_idx);
    }

    [Fact]
    public void The_tween_duos_gate_opens_once_both_halves_fall()
    {
        var duo = MapWorld.BossWave("Lormevan", "TweenBoss", then: "Wave_boss_Hild").GetComponent<Tween_Boss_Manager>();   // a gate for the duo
        var progress = Progress_action_manager.instance;
        Assert.True(progress.gate_icons[0].gameObject.activeSelf);
        BossWorld.Kill(duo.melee);
        UnityHost.Step(2);
        UnityHost.Run(1.5f);   // the survivor's angry turn (immune) ends
        Assert.True(progress.gate_icons[0].gameObject.activeSelf);   // one half down: the duo stands
        BossWorld.Kill(duo.ranger);
        UnityHost.Step(2);
        Assert.Empty(UnityHost.Exceptions);
        Assert.False(progress.gate_icons[0].gameObject.activeSelf);
        Assert.Equal(1, progress.current_gate_idx);
    }

    [Fact]
    public void Hovering_an_equipped_soul_code_on_the_pause_screen_shows_its_tooltip()
    {
        // Two soul codes are saved as equipped; pause slot 0 must hold the first, SAP_01.
        TestWorld.Run(data: () => ES3.Save<System.Collections.Generic.List<string>>("Equiped_soul_codes", new System.Collections.Generic.List<string> { "SAP_01", "SWG_01" }));
        UnityHost.Run(1f);
        AddonSupport.Press("Pause");
        Assert.True(GUIManager.Instance.PauseScreen.activeSelf);
        var slot = GUIManager.Instance.PauseScreen.transform.Find("Soulcode_slot_0").GetComponent<Pause_soulcode_slot>();
        Assert.Equal("SAP_01", slot.soulcode_code);
        // Pointer enter shows a tooltip with a name and a description; pointer exit hides it.
        TestWorld.Pointer(slot.gameObject, true);
        Assert.Empty(UnityHost.Exceptions);
        Assert.True(slot.tooltip_rect.gameObject.activeSelf);
        Assert.False(string.IsNullOrEmpty(slot.tooltip_name_text.text));
        Assert.False(string.IsNullOrEmpty(slot.tooltip_des_text.text));
        TestWorld.Pointer(slot.gameObject, false);
        Assert.False(slot.tooltip_rect.gameObject.activeSelf);
    }

    [Fact]
    public void Tutorial_moves_on_after_two_seconds_of_walking_and_follows_the_device()
    {
        Session.PressStart(Session.BootTitle(TestWorld.Reset()), "Parasol");   // a new save: the first run is the tutorial
        var gm = (Closed_map_game_manager)Infinity_mode_game_manager.instance;
        var tutorial = gm.TutorialPopUpObject.GetComponent<TutorialPopUp>();
        var player = TopDown_custom_myCharacter.instance;
        // Waits until the pop-up shows, time runs at full speed and the player can act, so walking
        // input is taken.
        UnityHost.RunUntil(() => gm.TutorialPopUpObject.activeSelf && Time.timeScale > 0.99f && player.ConditionState.CurrentState == CharacterStates.CharacterConditions.Normal, 10f);   // after Dodo's talk
        var keys = tutorial.ListKeyBoardTutorialPopUps;
        var pads = tutorial.ListConsoleTutorialPopUps;
        UnityHost.Step(2);
        Assert.True(keys[0].activeSelf);
        UnityHost.Run(1f);                              // standing still: the step waits
        Assert.True(keys[0].activeSelf);

        UnityHost.SetAxis("Player1_Horizontal", 1f);   // walk right with the keys
        UnityHost.SetKey(KeyCode.D, true);
        // Marks the walk's start; the next pop-up must not appear before MoveCheckTime has passed.
        float start = Time.time;
        UnityHost.RunUntil(() => keys[1].activeSelf, 5f);
        UnityHost.SetAxis("Player1_Horizontal", 0f);
        UnityHost.SetKey(KeyCode.D, false);
        Assert.True(Time.time - start >= tutorial.MoveCheckTime);
        Assert.False(keys[0].activeSelf);               // on to the next step
        UnityHost.Step(2);
        // The fill image restarts at 0 for the new step.
        Assert.Equal(0f, tutorial.FillImage.fillAmount);

        InputEvent.Trigger(Input_type.GamePad);         // a pad is picked up: the pad's pop-up and guide
        // A device event swaps the current step's pop-up and guide to the pad's set, and the next
        // event swaps them back.
        Assert.True(pads[1].activeSelf && !keys[1].activeSelf);
        Assert.True(tutorial.GuideConsole.activeSelf && !tutorial.GuidePC.activeSelf);
        InputEvent.Trigger(Input_type.M_K);
        Assert.True(keys[1].activeSelf && !pads[1].activeSelf);
        Assert.True(tutorial.GuidePC.activeSelf);
        Assert.Empty(UnityHost.Exceptions);
    }
}
