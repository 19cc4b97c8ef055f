using System.Collections.Generic;
using System.Linq;
using Dorsatra.Roguelike.TopDown_Custom;
using UnityEngine;
using Xunit;

public class MetaSoulCodeTests
{
    [Fact]
    public void Equipped_soul_codes_set_their_flags_and_grant_the_paired_upgrade_in_a_run()
    {
        var owned = new[] { "SAP_01", "SWG_01", "SSU_02", "SSU_05", "SSU_06", "SSU_07", "SSU_08" };   // bought in the lobby: the whole Stack set, a critical, a gun code and Flash
        TestWorld.Run(data: () =>
        {
            ES3.Save<List<string>>("Equiped_soul_codes", new List<string> { "SAP_01", "SWG_01", "SSU_05", "SSU_02" });
            // The owned codes get unlocked entries in place of their old ones, and the rest stay
            // as saved.
            ES3.Save("Soul_codes_list", ES3.Load<List<Content_lock_struct>>("Soul_codes_list")
                .Select(c => owned.Contains(c.content_name) ? new Content_lock_struct(c.content_name, false) : c).ToList());
        });
        // One second for the equipped codes to apply at the start of the run.
        UnityHost.Run(1f);

        var sc = SoulCodeManager.Instance;
        Assert.True(UnityHost.Exceptions.Count == 0, LobbyWorld.Errors());
        Assert.True(sc.is_sap_criticalShot_on);
        Assert.True(sc.is_support_5_sc_dex);
        Assert.True(sc.is_sc_shotgun);
        Assert.Contains("WGU_011", Addon_manager.instance.current_activated_weapon_upgrade_list);   // SWG_01's paired gun upgrade
        // Not equipped, so its flag stays off.
        Assert.False(sc.is_sap_icicle_on);
        Assert.Contains("ACR_041", Addon_manager.instance.current_activate_addons_ids_list);   // SAP_01's paired addon
        Assert.True(sc.soulcode_sets.First(s => s.set_name == "Stack").is_effect_on);       // every code of the set owned: its bonus is on
        // Not every code of this set is owned, so its bonus stays off.
        Assert.False(sc.soulcode_sets.First(s => s.set_name == "Critical").is_effect_on);
        Assert.Equal(sc.set_stack_all_damage_bonus, TopDown_custom_myCharacter.character_status_base.physical_damage_bonus.Value);
        Assert.Equal(sc.support_2_flash_add_count, TopDown_custom_myCharacter.character_status_base.dash_count_bonus.Value);   // Flash: more dashes
    }
}
