/*
 * Covers the end of a Parasol run and the start of one. Run enters a session at a security level,
 * applying optional save edits, and waits until the manager's upgrades are set. Clear then ends
 * the run as a win. Each test checks what the run leaves behind: saved ES3 keys, achievements in
 * SteamLocalStore, panel state and the player's avatar setup.
 */
using Dorsatra.Roguelike.TopDown_Custom;
using Steamworks;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MetaRunEndTests
{
    // The example's Parasol run at a security level, quiet (no waves), from a save the lobby left.
    static Infinity_mode_game_manager Run(int level, System.Action save = null)
    {
        // The save action may be null and is handed to Session.Enter as it is.
        var m = Session.Enter(LobbyWorld.Folder(), "Parasol", level, save);
        // Spawning is switched off before the wait, so nothing spawns during the up to 5 s of play
        // that follow.
        m.is_can_spawn = false;
        // RunUntil stops once the condition holds or 5 s have passed; on a timeout the Assert
        // below fails the test instead of letting it go on with a half-started run.
        UnityHost.RunUntil(() => m.is_set_upgrade, 5f);
        Assert.True(m.is_set_upgrade);
        return m;
    }

    static void Clear(Infinity_mode_game_manager m)
    {
        // Game_clear is reached through reflection and given one null argument.
        UnityHost.FindMethod(typeof(Infinity_mode_game_manager), "Game_clear").Invoke(m, new object[] { null });
    }

    [Fact]
    public void Clearing_the_lab_at_level_9_unlocks_the_clear_achievements_and_the_next_level()
    {
        var m = Run(9);
        Clear(m);
        // Three seconds of play let the clear's follow-up work finish before anything is checked.
        UnityHost.Run(3f);

        Assert.True(UnityHost.Exceptions.Count == 0, LobbyWorld.Errors());
        // The opened level is the cleared level plus one: clearing 9 opens 10, and in the next
        // test clearing 6 opens 7.
        Assert.Equal(10, ES3.Load<int>("Parasol_opened_security_level"));
        Assert.True(ES3.Load<bool>("Parasol_security_level_9_first_clear"));
        foreach (var a in new[] { "rabbit_keeper", "Sword_confiscation", "Squishy", "Secret_01", "Lab_Free_Pass", "Moving_master_craftsman" })
            Assert.Contains(a, SteamLocalStore.Achievements);
        Assert.DoesNotContain("lab_with_no_secrets", SteamLocalStore.Achievements);
        Assert.True(m.clear_panel.activeSelf);
    }

    [Fact]
    public void A_first_level_6_clear_unlocks_the_maid_avatar_and_shows_the_notice()
    {
        var m = Run(6, () => ES3.Save<bool>("Maid_locked", true));   // as the lobby's avatar list left it
        Clear(m);
        // This waits up to 10 s for the notice itself rather than a fixed time.
        UnityHost.RunUntil(() => m.avatar_unlock_panel.activeSelf, 10f);

        Assert.True(UnityHost.Exceptions.Count == 0, LobbyWorld.Errors());
        Assert.False(ES3.Load<bool>("Maid_locked"));
        Assert.Equal(new[] { "Doctor", "Maid" }, Avatar_condition_data.unlocked_avatar_list);   // a clear without skills also opens Doctor
        Assert.False(ES3.Load<bool>("Doctor_locked"));
        Assert.Equal("Maid", m.avatar_name_text.text);
        Assert.Equal("Maid", m.avatar_unlock_panel.transform.Find("Real_panel/Image").GetComponent<Image>().sprite.name);   // its portrait
        Assert.Equal(7, ES3.Load<int>("Parasol_opened_security_level"));
        // After 5.5 s more the panel must be off again without any input.
        UnityHost.Run(5.5f);   // the notice closes by itself
        Assert.False(m.avatar_unlock_panel.activeSelf);
    }

    [Fact]
    public void The_run_starts_with_the_chosen_avatar_its_look_stats_and_ability()
    {
        var m = Run(1, () => ES3.Save<string>("Selected_avatar", "Nerd"));
        // Two frames let the avatar's model, stats and gems be applied before they are read.
        UnityHost.Step(2);

        var player = TopDown_custom_myCharacter.instance;
        Assert.True(UnityHost.Exceptions.Count == 0, LobbyWorld.Errors());
        Assert.Equal("Nerd", player.transform.Find("KoalaModel").GetComponent<Animator>().runtimeAnimatorController.name);
        Assert.Equal("Nerd", Avatar_ability_manager.instance.current_avatar);
        Assert.Equal(Avatar_ability_manager.instance.nerd_spell_gem, TopDown_custom_myCharacter.character_status_base.skill_cost_bonus.Value);
        // The Nerd avatar's maximum health is 80.
        Assert.Equal(80, player._health.MaximumHealth);
        Assert.True(Addon_manager.instance.gemCounters[1].gem_on);   // the Nerd's second spell gem
    }
}
