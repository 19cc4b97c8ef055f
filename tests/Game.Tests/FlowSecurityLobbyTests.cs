using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class FlowSecurityLobbyTests
{
    [Fact]
    public void Lobby_security_choice_is_saved_unopened_levels_refused_and_level_5_picks_a_penalty()
    {
        FlowWorld.Reset();
        Steamworks.SteamLocalStore.Initialized = false;
        FlowWorld.Lobby lobby = null;
        UnityHost.RegisterScene("Lobby_scene", () => lobby = FlowWorld.BuildLobbyScene());
        UnityHost.RegisterScene("Loading_scene", () => new GameObject("Loading").AddComponent<MoreMountains.Tools.MMSceneLoadingManager>());
        UnityHost.RegisterScene("Parasol", () => new GameObject("Parasol_map"));
        Object.DontDestroyOnLoad(FlowWorld.Data().gameObject);
        ES3.Save("Parasol_opened_security_level", 6);
        ES3.Save("Parasol_security_level", 1);
        SceneManager.LoadScene("Lobby_scene");
        UnityHost.Step(3);
        lobby.combat.map_buttons[0].GetComponent<Select_map_button>().OnSelect(null);
        var s = lobby.security;
        s.Setting_blind();
        Assert.Equal(new[] { false, false, true, false, false }, System.Array.ConvertAll(s.level_blinds, b => b.activeSelf));

        s.Set_security_level(9);
        Assert.Equal(6, lobby.data.Get_selecte_map_current_security_level());

        s.Interact_security_level_button(5);
        Assert.Equal(5, lobby.data.Get_selecte_map_current_security_level());
        Assert.Equal("5", lobby.combat.parasol_level_text.text);
        s.Apply_security();
        int penalty = ES3.Load<int>("Security_parasol_random_penalty_value");
        Assert.InRange(penalty, 4, 9);
        Assert.True(s.penalty_highlight.activeSelf);

        lobby.lobby.Game_start();
        UnityHost.RunUntil(() => SceneManager.GetActiveScene().name == "Parasol", 10f);
        Assert.Empty(UnityHost.Exceptions);
        Assert.Equal(5, ES3.Load<int>("Parasol_security_level"));
        Assert.Equal(6, ES3.Load<int>("Parasol_opened_security_level"));
    }
}
