using Steamworks;
using UnityEngine;
using Xunit;

public class MetaAchievementTests
{
    [Fact]
    public void Boss_first_kills_and_battle_end_unlock_their_achievements_once()
    {
        MetaWorld.Reset();
        MetaWorld.Title();
        var run = new GameObject("Run");
        run.SetActive(false);
        var gm = run.AddComponent<Infinity_mode_game_manager>();
        var first_kill = UnityHost.FindMethod(typeof(Infinity_mode_game_manager), "Check_first_kill_achievement");

        first_kill.Invoke(gm, new object[] { "Bunny_canon" });
        first_kill.Invoke(gm, new object[] { "Bunny_canon" });
        first_kill.Invoke(gm, new object[] { "Sword_queen_minion" });
        Assert.True(Steam_complete_manager.Instance.Is_get_achievement("rabbit_keeper"));
        Assert.Single(SteamLocalStore.Achievements);

        ES3.Save<int>("Parasol_opened_security_level", 4);
        ES3.Save<int>("Spark_opened_security_level", 1);
        AchievementManager.Instance.CheckAchievementAtBattleEnd();
        Assert.Equal(new[] { "Squishy", "Sword_confiscation", "rabbit_keeper" }, new System.Collections.Generic.SortedSet<string>(SteamLocalStore.Achievements, System.StringComparer.Ordinal));
        Assert.True(UnityHost.Exceptions.Count == 0, MetaWorld.Errors());
    }

    [Fact]
    public void Every_upgrade_at_max_level_unlocks_all_grown_up()
    {
        var m = MetaWorld.Lobby(1000000);
        for (int i = 0; i < MetaWorld.UpgradeNames.Length; i++)
        {
            m.Set_upgrade_node(i);
            for (int l = 0; l < 5; l++) m.Upgrade();
            Assert.Equal(i == MetaWorld.UpgradeNames.Length - 1, Steam_complete_manager.Instance.Is_get_achievement("You're_all_grown_up"));
        }
        Assert.True(UnityHost.Exceptions.Count == 0, MetaWorld.Errors());
    }

    [Fact]
    public void Without_Steam_nothing_is_unlocked()
    {
        MetaWorld.Reset();
        SteamLocalStore.InitializationError = true;
        MetaWorld.Title();
        Steam_complete_manager.Instance.TriggerAchievements("rabbit_keeper");
        ES3.Save<int>("Parasol_opened_security_level", 4);
        AchievementManager.Instance.CheckAchievementAtBattleEnd();
        Assert.False(Steam_complete_manager.Instance.Is_get_achievement("rabbit_keeper"));
        Assert.Empty(SteamLocalStore.Achievements);
    }
}
