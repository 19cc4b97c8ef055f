/*
 * Tests relics end to end. Opening a boss chest with Interact pauses the game and offers two
 * distinct relics the player doesn't own, and rerolls keep that rule. The chosen relic is added to
 * current_have_relics, saved through ES3 and not offered again. Each function in
 * Relic_func_database raises or sets the stat its relic names. Single relics dropped from a pool
 * take a boss relic that is neither owned nor already dropped, and an unpicked one breaks under
 * fire and pays gold.
 */
using System.Linq;
using Dorsatra.Roguelike.TopDown_Custom;
using MoreMountains.TopDownEngine;
using UnityEngine;
using Xunit;

public class FlowRelicTests
{
    class World { public Infinity_mode_game_manager manager; public TopDown_custom_myCharacter player; }

    static World Run()
    {
        var player = AddonSupport.World();
        return new World { manager = AddonSupport.Run, player = player };
    }

    [Fact]
    public void Boss_relic_chest_offers_relics_not_owned_and_the_chosen_one_is_applied()
    {
        var run = Run();
        var m = run.manager;
        // Super_sian is owned from the start, so every offer must leave it out.
        m.current_have_relics.Add("Super_sian");

        // Re-reads the active relic buttons on each call, so it always sees the result of the
        // latest reroll or draw.
        System.Func<System.Collections.Generic.List<Reward_relic>> offered = () =>
            m.relic_button.Where(b => b.activeSelf).Select(b => b.GetComponent<Reward_select_button>().rewards[5] as Reward_relic).ToList();
        // A boss falls: its relic chest drops at the player's feet; the player presses Interact on it.
        m.Spawn_boss_reward(run.player.transform.position);
        // Three frames let the chest appear and the interact guide show before the button press.
        UnityHost.Step(3);
        Assert.True(Addon_manager.instance.interactable_button_guide.activeSelf);
        // Interact is held for one frame and released, then 0.6 s passes for the relic canvas to
        // open.
        UnityHost.SetButton("Player1_Interact", true);
        UnityHost.Step();
        UnityHost.SetButton("Player1_Interact", false);
        UnityHost.Run(0.6f);
        Assert.Empty(UnityHost.Exceptions);
        Assert.True(m.relic_canvas.activeSelf);
        Assert.True(GameManager.Instance.Paused);
        // Eight draws are checked. Each must have exactly two offers, no owned relic and two
        // different names. reroll_count is set to 1 before each Relic_reroll so the reroll is
        // never refused for lack of rerolls.
        for (int i = 0; i < 8; i++)
        {
            var offer = offered();
            Assert.Equal(2, offer.Count);
            Assert.DoesNotContain(offer, r => r.relic.F_name == "Super_sian");
            Assert.NotEqual(offer[0].relic.F_name, offer[1].relic.F_name);
            m.reroll_count = 1;
            m.Relic_reroll();
        }

        // The player takes a stat relic (the relics that work through the equipped weapon have tests of their own).
        var stat = new[] { "Doctor_eye", "Dia_pick", "Green_hat_heart", "Relic_7", "Relic_8", "Relic_9", "Relic_10", "Relic_12", "Relic_13", "Relic_14", "Relic_16", "Relic_17", "Relic_20" };
        // Rerolls until some offer is a stat relic, refilling reroll_count to 1 on each pass.
        while (!offered().Any(r => stat.Contains(r.relic.F_name))) { m.reroll_count = 1; m.Relic_reroll(); }
        // The mouse rests on it (its content shows), then the canvas's select button takes it.
        var pick = m.relic_button.Last(b => b.activeSelf && stat.Contains((b.GetComponent<Reward_select_button>().rewards[5] as Reward_relic).relic.F_name));
        string chosen = (pick.GetComponent<Reward_select_button>().rewards[5] as Reward_relic).relic.F_name;
        TestWorld.Pointer(pick, true);
        Assert.False(string.IsNullOrEmpty(pick.GetComponent<Reward_select_button>().description_text.text));
        // Select_button is found by name under relic_canvas, and its onClick is invoked directly
        // instead of through a pointer event.
        m.relic_canvas.transform.Find("Select_button").GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
        UnityHost.Step(2);
        Assert.Empty(UnityHost.Exceptions);
        Assert.Contains(chosen, m.current_have_relics);
        // Each taken relic is saved under an ES3 key named after it, holding true.
        Assert.True(ES3.Load<bool>(chosen));
        // Taking the relic returns the run to Ordinary and closes the canvas.
        Assert.Equal(Combat_state.Ordinary, m.state);
        Assert.False(m.relic_canvas.activeSelf);

        // The next chest no longer offers the relic just taken.
        for (int i = 0; i < 8; i++)
        {
            // The canvas is closed before each Show_boss_relics so every draw starts from a closed
            // canvas; none of the eight draws may hold the taken or owned relic.
            m.relic_canvas.SetActive(false);
            m.Show_boss_relics();
            Assert.DoesNotContain(offered(), r => r.relic.F_name == chosen || r.relic.F_name == "Super_sian");
        }
        Assert.Empty(UnityHost.Exceptions);
    }

    [Fact]
    public void Picked_relics_change_the_stats_their_names_say()
    {
        var run = Run();
        var player = run.player;
        Assert.Empty(UnityHost.Exceptions);

        // character_status_base is static and read through closures, so each case reads the value
        // after its relic ran.
        var s = TopDown_custom_myCharacter.character_status_base;
        // relic_functions maps a relic name to a function that takes the player's GameObject.
        var relics = new Relic_func_database();
        var cases = new (string relic, System.Func<float> stat)[]
        {
            ("Super_sian", () => s.physical_damage_bonus.Value),
            ("Doctor_eye", () => s.coolDown_bonus.Value),
            ("Dia_pick", () => s.skill_cost_bonus.Value),
            ("Green_hat_heart", () => s.health_point_bonus.Value),
            ("Relic_7", () => s.call_damage_bonus.Value),
            ("Relic_8", () => s.projectile_amounts_bonus.Value),
            ("Relic_9", () => s.call_amounts_bonus.Value),
            ("Relic_10", () => s.atk_range_bonus.Value),
            ("Relic_12", () => s.reloadSpeed_bonus.Value),
            ("Relic_13", () => s.elemental_dot_damage_bonus.Value),
            ("Relic_14", () => s.elemental_instant_damage_bonus.Value),
            ("Relic_16", () => s.elemental_damage_bonus.Value),
            ("Relic_17", () => s.dash_count_bonus.Value),
            ("Relic_20", () => s.projectile_speed_bonus.Value),
        };
        // For each case, the stat is read, the relic is applied, and the stat must then be higher
        // and the relic's ES3 key true.
        foreach (var c in cases)
        {
            float before = c.stat();
            relics.relic_functions[c.relic](player.gameObject);
            Assert.True(c.stat() > before, c.relic + " did not raise its stat");
            Assert.True(ES3.Load<bool>(c.relic));
        }

        // Relic_23 adds one dash event, and Praise_sun sets reloadEvent_double_chance to 33.
        int dashEvents = player.dashEvent_count;
        relics.relic_functions["Relic_23"](player.gameObject);
        Assert.Equal(dashEvents + 1, player.dashEvent_count);
        relics.relic_functions["Praise_sun"](player.gameObject);
        Assert.Equal(33, player.reloadEvent_double_chance);

        var gun = player.myCurrentCustomMainWeapon;
        int magazine = gun.MagazineSize;
        // Infinite_bandana adds 30 to the magazine, capped at 99: 30 becomes 60, and 80 becomes
        // 99. Relic_11 then scales it by 0.7 and rounds: 60 becomes 42.
        relics.relic_functions["Infinite_bandana"](player.gameObject);
        Assert.Equal(System.Math.Min(99, magazine + 30), gun.MagazineSize);
        magazine = gun.MagazineSize;
        relics.relic_functions["Relic_11"](player.gameObject);
        Assert.Equal(Mathf.RoundToInt(magazine * 0.7f), gun.MagazineSize);
        int lives = player.life;
        // Relic_22 adds one life.
        relics.relic_functions["Relic_22"](player.gameObject);
        Assert.Equal(lives + 1, player.life);

        // Maximum health is checked only after two frames, and it must read 150, the same value
        // the single-relic test expects after Green_hat_heart.
        UnityHost.Step(2);
        Assert.Equal(100 + 50, player.player_health.MaximumHealth);
        Assert.Empty(UnityHost.Exceptions);
    }

    [Fact]
    public void Single_relic_drop_offers_only_a_boss_relic_neither_owned_nor_already_dropped()
    {
        var run = Run();
        var m = run.manager;
        // Five boss relics are owned and Dia_pick is already dropped, which the test expects to
        // leave Green_hat_heart as the only relic a drop can take.
        m.current_have_relics.AddRange(new[] { "Super_sian", "Praise_sun", "Steam_pack", "Infinite_bandana", "Doctor_eye" });
        m.current_dropped_single_relics.Add("Dia_pick");

        // a single relic dropped on the field from the scene's pool
        System.Func<Reward_random_single_relic> drop = () =>
        {
            // A pooled object is activated, and it picks its relic during the following frame, so
            // a Step comes before selected_relic is read.
            var go = Addon_manager.instance.random_single_relic_pooler.GetPooledGameObject();
            go.SetActive(true);
            return go.GetComponent<Reward_random_single_relic>();
        };
        var first = drop();
        UnityHost.Step();
        Assert.Equal("Green_hat_heart", first.selected_relic);
        // The first drop takes Green_hat_heart and records it as dropped.
        Assert.Contains("Green_hat_heart", m.current_dropped_single_relics);

        var second = drop();
        UnityHost.Step();
        // The second drop finds no relic left, so its selected_relic stays empty.
        Assert.True(string.IsNullOrEmpty(second.selected_relic));

        // Picking up the first drop makes the relic owned, and after two frames maximum health is
        // 150.
        first.PickItem(run.player.gameObject);
        UnityHost.Step(2);
        Assert.Contains("Green_hat_heart", m.current_have_relics);
        Assert.Equal(150, run.player.player_health.MaximumHealth);

        // the other, not picked, is broken by the player's shots and drops its gold
        second.transform.position = new Vector3(2, 0, 0);
        // The player fires for half a second with no new aim, then 1.5 s passes for the shots to
        // break the moved drop.
        PlayerRun.Hold(0.5f);
        UnityHost.Run(1.5f);
        Assert.False(second.gameObject.activeSelf);
        // Counts Ethereum items across the whole pool, active or not, and the count must equal the
        // Relic_health drop_gold_amounts.
        int gold = Drop_item_manager.instance.drop_item_pool.PooledGameObjects.Count(d => d.GetComponent<Drop_item>().Check_item_name("Ethereum"));   // shown or taken
        Assert.True(gold > 0 && gold == second.GetComponent<Relic_health>().drop_gold_amounts, "gold " + gold);
        Assert.Empty(UnityHost.Exceptions);
    }
}
