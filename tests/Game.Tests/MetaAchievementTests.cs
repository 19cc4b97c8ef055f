/*
 * Tests for Steam achievements. One test buys every infinite upgrade to its maximum and checks
 * that the grown-up achievement unlocks only with the last node. The other loads the title after a
 * failed Steam start and checks that neither a direct trigger nor the end-of-battle check records
 * anything.
 */
using UnityEngine;
using Steamworks;
using Xunit;

public class MetaAchievementTests
{
    [Fact]
    public void Every_upgrade_at_max_level_unlocks_all_grown_up()
    {
        // A balance of 1000000 Ethereum is saved into the lobby's data so every upgrade can be
        // bought.
        LobbyWorld.Open(() => ES3.Save<int>("Ethereum", 1000000));
        var m = Infinite_upgrade_manager.instance;
        for (int i = 0; i < m.upgrade_elements.Length; i++)
        {
            m.Set_upgrade_node(i);
            for (int l = 0; l < 5; l++) m.Upgrade();
            // Five upgrades bring each node to its maximum. The achievement must stay locked until
            // the final node is finished, then unlock.
            Assert.Equal(i == m.upgrade_elements.Length - 1, Steam_complete_manager.Instance.Is_get_achievement("You're_all_grown_up"));
        }
        Assert.True(UnityHost.Exceptions.Count == 0, LobbyWorld.Errors());
    }

    [Fact]
    public void Without_Steam_nothing_is_unlocked()
    {
        TestWorld.Reset();
        // The local store is flagged as failed before the title scene loads.
        SteamLocalStore.InitializationError = true;
        UnityEngine.SceneManagement.SceneManager.LoadScene(0);   // the title, on a machine where Steam failed to start
        UnityHost.Step();
        Steam_complete_manager.Instance.TriggerAchievements("rabbit_keeper");
        // A security level of 4 is saved before the end-of-battle check, yet no achievement may
        // reach the store.
        ES3.Save<int>("Parasol_opened_security_level", 4);
        AchievementManager.Instance.CheckAchievementAtBattleEnd();
        Assert.False(Steam_complete_manager.Instance.Is_get_achievement("rabbit_keeper"));
        Assert.Empty(SteamLocalStore.Achievements);
    }
}
