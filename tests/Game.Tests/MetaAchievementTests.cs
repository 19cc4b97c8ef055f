using Steamworks;
using UnityEngine;
using Xunit;

public class MetaAchievementTests : MetaTest
{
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
