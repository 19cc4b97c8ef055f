using System.Collections.Generic;
using Dorsatra.Roguelike.TopDown_Custom;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.U2D;
using Xunit;

public class MetaSoulCodeTests : MetaTest
{
    [Fact]
    public void Equipped_soul_codes_set_their_flags_and_grant_the_paired_upgrade_in_a_run()
    {
        MetaWorld.Reset();
        MetaWorld.Title();
        ES3.Save<List<string>>("Equiped_soul_codes", new List<string> { "SAP_01", "SSU_05" });
        var owned = ES3.Load<List<Content_lock_struct>>("Soul_codes_list");   // bought in the lobby
        for (int i = 0; i < owned.Count; i++)
            if (owned[i].content_name == "SAP_01" || owned[i].content_name == "SSU_05") owned[i] = new Content_lock_struct(owned[i].content_name, false);
        ES3.Save("Soul_codes_list", owned);
        UnityHost.RegisterScene("Parasol", () => { });
        SceneManager.LoadScene("Parasol");
        UnityHost.Step();

        Addon_critical_core_1_cocAxe axe = null;
        UnityHost.Batch(() =>
        {
            new GameObject("AddressableDataManager").AddComponent<AddressableDataManager>().UpgradeNodeAtlas = new SpriteAtlas();
            MetaWorld.Player();
            axe = Object.FindObjectOfType<Addon_manager>().addon_collector.AddComponent<Addon_critical_core_1_cocAxe>();
            axe.enabled = false;
            axe.coc_projectile_weapon = MetaWorld.Ui("Coc_axe_weapon", axe.transform).AddComponent<Custom_weapon>();
            new GameObject("Infinity_mode_data_manager").AddComponent<Infinity_mode_data_manager>();
            var scm = Object.FindObjectOfType<SoulCodeManager>();
            scm.code_pairs = new[] { new Soul_code_pair { before = "ACR_011", after = "SAP_01" } };
            scm.soulcode_sets = new[] {
                new Soulcode_set { set_name = "Extra", soulcodes = new List<string> { "SAP_01", "SSU_05" } },
                new Soulcode_set { set_name = "Utility", soulcodes = new List<string> { "SAP_02", "SSU_05" } } };
            scm.set_extra_health_bonus = 20;
            var player = Object.FindObjectOfType<TopDown_custom_myCharacter>();
            player.myCurrentCustomMainWeapon = MetaWorld.Ui("Main_weapon", player.transform).AddComponent<TopDown_custom_weapon>();
        });
        UnityHost.Step(3);

        var sc = SoulCodeManager.Instance;
        Assert.True(UnityHost.Exceptions.Count == 0, MetaWorld.Errors());
        Assert.True(sc.is_sap_criticalShot_on);
        Assert.True(sc.is_support_5_sc_dex);
        Assert.False(sc.is_sap_icicle_on);
        Assert.True(axe.enabled);
        Assert.Contains(axe, Addon_manager.instance.current_active_addon_base_scripts);
        Assert.True(sc.soulcode_sets[0].is_effect_on);   // every code of the set owned: its bonus is on
        Assert.False(sc.soulcode_sets[1].is_effect_on);
        Assert.Equal(20f, TopDown_custom_myCharacter.character_status_base.health_point_bonus.Value);
        Assert.Equal(120, TopDown_custom_myCharacter.instance._health.MaximumHealth);
        Assert.True(UnityHost.Exceptions.Count == 0, MetaWorld.Errors());
    }
}
