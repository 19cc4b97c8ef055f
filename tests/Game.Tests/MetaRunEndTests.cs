using Dorsatra.Roguelike.TopDown_Custom;
using MoreMountains.TopDownEngine;
using Steamworks;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MetaRunEndTests : MetaTest
{
    static FlowWorld.Run ClearReadyRun(int level, System.Action<Infinity_mode_data_manager> save = null)
    {
        FlowWorld.Reset();
        UnityEngine.AddressableAssets.Addressables.ClearRegistry();
        MetaWorld.RegisterAvatars("Avatars");
        Steam_complete_manager.is_logined = false;
        Avatar_condition_data.unlocked_avatar_list.Clear();
        var run = FlowWorld.BuildRun("Parasol", level, save);
        var m = run.manager;
        m.clear_panel = new GameObject("Clear_panel");
        FlowWorld.Ui<TMPro.TextMeshProUGUI>(m.clear_panel, "Press_any_key_text");
        m.clear_panel.SetActive(false);
        Object.FindObjectOfType<PixelCrushers.DialogueSystem.DialogueSystemController>().gameObject.AddComponent<Pause_during_conversation_custom>();
        Object.FindObjectOfType<SoulCodeManager>().soulcode_sets = new Soulcode_set[0];
        UnityHost.Step(2);
        UnityHost.RunUntil(() => m.is_set_upgrade, 5f);
        Assert.True(m.is_set_upgrade);
        var weapon = FlowWorld.Child(run.player.gameObject, "Main_weapon").AddComponent<TopDown_custom_weapon>();
        run.player.myCurrentCustomMainWeapon = weapon;
        return run;
    }

    [Fact]
    public void Clearing_the_lab_at_level_9_unlocks_the_clear_achievements_and_the_next_level()
    {
        var run = ClearReadyRun(9);
        UnityHost.FindMethod(typeof(Infinity_mode_game_manager), "Game_clear").Invoke(run.manager, new object[] { null });
        UnityHost.Run(3f);

        Assert.True(UnityHost.Exceptions.Count == 0, MetaWorld.Errors());
        Assert.Equal(10, ES3.Load<int>("Parasol_opened_security_level"));
        Assert.True(ES3.Load<bool>("Parasol_security_level_9_first_clear"));
        foreach (var a in new[] { "rabbit_keeper", "Sword_confiscation", "Squishy", "Secret_01", "Lab_Free_Pass", "Moving_master_craftsman" })
            Assert.Contains(a, SteamLocalStore.Achievements);
        Assert.DoesNotContain("lab_with_no_secrets", SteamLocalStore.Achievements);
        Assert.True(run.manager.clear_panel.activeSelf);
    }

    [Fact]
    public void A_first_level_6_clear_unlocks_the_maid_avatar_and_shows_the_notice()
    {
        var maid = Sprite.Create(null, new Rect(0, 0, 1, 1), Vector2.zero);
        var run = ClearReadyRun(6, d => ES3.Save<bool>("Maid_locked", true));   // as the lobby's avatar list left it
        BansheeGz.BGDatabase.BGRepo.RegisterAsset("Avatar/Maid", maid);
        var m = run.manager;
        m.avatar_unlock_panel = new GameObject("Avatar_unlock_panel");
        FlowWorld.Ui<Image>(FlowWorld.Child(m.avatar_unlock_panel, "Real_panel"), "Image");
        m.avatar_name_text = FlowWorld.Ui<TMPro.TextMeshProUGUI>(m.avatar_unlock_panel, "Avatar_name");
        m.avatar_unlock_panel.SetActive(false);

        UnityHost.FindMethod(typeof(Infinity_mode_game_manager), "Game_clear").Invoke(m, new object[] { null });
        UnityHost.RunUntil(() => m.avatar_unlock_panel.activeSelf, 10f);

        Assert.True(UnityHost.Exceptions.Count == 0, MetaWorld.Errors());
        Assert.False(ES3.Load<bool>("Maid_locked"));
        Assert.Equal(new[] { "Doctor", "Maid" }, Avatar_condition_data.unlocked_avatar_list);   // a clear without skills also opens Doctor
        Assert.False(ES3.Load<bool>("Doctor_locked"));
        Assert.True(m.avatar_unlock_panel.activeSelf);
        Assert.Equal("Maid", m.avatar_name_text.text);
        Assert.Same(maid, m.avatar_unlock_panel.transform.Find("Real_panel/Image").GetComponent<Image>().sprite);
        Assert.Equal(7, ES3.Load<int>("Parasol_opened_security_level"));
        UnityHost.Run(5.5f);   // the notice closes by itself
        Assert.False(m.avatar_unlock_panel.activeSelf);
    }

    [Fact]
    public void The_run_starts_with_the_chosen_avatar_its_look_stats_and_ability()
    {
        FlowWorld.Reset();
        UnityEngine.AddressableAssets.Addressables.ClearRegistry();
        MetaWorld.RegisterAvatars("Avatars");
        FlowWorld.Run run = null;
        UnityHost.Batch(() =>
        {
            run = FlowWorld.BuildRun("Parasol", 1, d => ES3.Save<string>("Selected_avatar", "Nerd"));
            Object.FindObjectOfType<Avatar_ability_manager>().nerd_spell_gem = 1;
            var am = Object.FindObjectOfType<Addon_manager>();
            for (int i = 0; i < 2; i++)   // the HUD's spell gem counters
            {
                var gem = FlowWorld.Ui<Image>(am.gameObject, "Gem_" + i).gameObject.AddComponent<CheckGemRecover>();
                gem.frameUI = FlowWorld.Ui<Image>(gem.gameObject, "Frame");
                am.gemCounters.Add(gem);
            }
        });
        UnityHost.Step(2);
        UnityHost.RunUntil(() => run.manager.is_set_upgrade, 5f);
        UnityHost.Step(2);

        Assert.True(UnityHost.Exceptions.Count == 0, MetaWorld.Errors());
        Assert.Equal("Nerd", run.player.transform.Find("KoalaModel").GetComponent<Animator>().runtimeAnimatorController.name);
        Assert.Equal("Nerd", Avatar_ability_manager.instance.current_avatar);
        Assert.Equal(1f, TopDown_custom_myCharacter.character_status_base.skill_cost_bonus.Value);
        Assert.Equal(80, run.player._health.MaximumHealth);
    }
}
