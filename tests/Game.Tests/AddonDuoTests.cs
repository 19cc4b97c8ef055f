using System.Linq;
using Dorsatra.Roguelike.TopDown_Custom;
using MoreMountains.TopDownEngine;
using PixelCrushers.DialogueSystem;
using UnityEngine;
using Xunit;

public class AddonDuoTests
{
    [Fact]
    public void Fatal_wound_is_offered_once_both_lines_are_maxed_and_poisons_more_axes()
    {
        AddonSupport.World(AddonSupport.FatalWound);
        UnityHost.Step(2);
        var am = AddonSupport.Addons;
        foreach (var id in new[] { "ACR_011", "ACR_012", "ACR_014", "APO_011", "APO_012" })
            AddonSupport.Take(id.StartsWith("ACR") ? Addon_type.Critical : Addon_type.Poison, id);
        Assert.DoesNotContain("ADU_056", am.addon_critical_available_id_list);
        AddonSupport.Take(Addon_type.Poison, "APO_014");
        AddonSupport.NoErrors();
        Assert.Contains("ADU_056", am.addon_critical_available_id_list);
        Assert.Contains("ADU_056", am.addon_poison_available_id_list);

        CombatFomulas.Add_LegendUpgrade_popUpWeight(100f);
        Addon_type drawn;
        do { drawn = am.Select_addon_type(); } while (drawn != Addon_type.Critical);
        Assert.True(am.addons_duoOn[Addon_type.Critical]);
        Assert.Equal(Addon_type.Poison, am.duo_sets[Addon_type.Critical]);

        AddonSupport.Open(Addon_type.Critical);
        AddonSupport.NoErrors();
        Assert.True(AddonSupport.Offered().Contains("ADU_056"), "open " + AddonSupport.Connector.gameObject.activeSelf + " duo " + am.duoOn + " offered " + string.Join(",", AddonSupport.Offered()) + " conv " + DialogueManager.isConversationActive);
        AddonSupport.Choose("ADU_056");
        UnityHost.Step(2);
        AddonSupport.NoErrors();
        Assert.Contains("ADU_056", am.current_activate_addons_ids_list);
        Assert.DoesNotContain("ADU_056", am.addon_poison_available_id_list);

        var enemy = AddonSupport.Foe(new Vector3(0.5f, 0, 0));
        Roguelike_character_event.Trigger(Roguelike_character_event_type.Attack_crticial);
        UnityHost.Run(0.3f);
        AddonSupport.NoErrors();
        var axes = Object.FindObjectsOfType<Coc_projectile>();
        Assert.Equal(3, axes.Length);
        Assert.All(axes, a => Assert.True(a.GetComponent<TopDown_Custom_DamageOnTouch>().is_poison));
        Assert.True(enemy.CurrentHealth < enemy.MaximumHealth);
    }
}
