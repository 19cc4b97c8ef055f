/*
 * Checks the Parasol security choice in the lobby with level 6 saved as opened. Choosing level 5
 * from the map is checked first. A click on an unopened tier falls back to the opened level 6.
 * Picking level 5 again rolls and saves a penalty value. Start then loads the Parasol scene with
 * the chosen and opened levels saved.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class FlowSecurityLobbyTests
{
    [Fact]
    public void Lobby_security_choice_is_saved_unopened_levels_refused_and_level_5_picks_a_penalty()
    {
        // The lambda seeds the save before the lobby opens.
        LobbyWorld.Open(() => ES3.Save("Parasol_opened_security_level", 6));
        var data = Infinity_mode_data_manager.Instance;
        var c = LobbyWorld.Map("Parasol", 5, start: false);
        Assert.Equal(5, data.Get_selecte_map_current_security_level());
        Assert.Equal("5", c.parasol_level_text.text);
        var s = Object.FindObjectOfType<Security_ui_manager>();   // the map's click set its blinds: tiers past 4-6 covered
        Assert.Equal(new[] { false, false, true, false, false }, System.Array.ConvertAll(s.level_blinds, b => b.activeSelf));

        LobbyWorld.Click(s.security_buttons[9].transform);   // not opened yet: the opened level
        Assert.Equal(6, data.Get_selecte_map_current_security_level());
        Assert.Equal("6", c.parasol_level_text.text);
        LobbyWorld.Click(s.security_buttons[5].transform);
        Assert.Equal(5, data.Get_selecte_map_current_security_level());
        // Assert.InRange is inclusive, so the saved penalty value may be any of 4 through 9.
        Assert.InRange(ES3.Load<int>("Security_parasol_random_penalty_value"), 4, 9);
        Assert.True(s.penalty_highlight.activeSelf);

        LobbyWorld.Click(c.start_btn);
        UnityHost.RunUntil(() => SceneManager.GetActiveScene().name == "Parasol", 10f);
        Assert.True(UnityHost.Exceptions.Count == 0, LobbyWorld.Errors());
        Assert.Equal(5, ES3.Load<int>("Parasol_security_level"));
        Assert.Equal(6, ES3.Load<int>("Parasol_opened_security_level"));
    }
}
