using Dorsatra.Roguelike.TopDown_Custom;
using UnityEngine;
using Xunit;

public class AddonMoreCruiserTests
{
    [Fact]
    public void Battle_cruiser_unlocks_with_both_core_2_lines_maxed_bombs_its_path_and_returns_and_drone_loop_raises_drone_damage()
    {
        AddonSupport.World();
        UnityHost.Step(2);
        var am = AddonSupport.Addons;
        // These five takes fill all but one step, so ADR_065 must stay locked until ADR_054 below.
        foreach (var id in new[] { "ADR_041", "ADR_042", "ADR_044", "ADR_051", "ADR_052" }) AddonSupport.Take(Addon_type.Drone, id);
        AddonSupport.NoErrors();
        Assert.DoesNotContain("ADR_065", am.addon_drone_available_id_list);
        AddonSupport.Take(Addon_type.Drone, "ADR_054");
        AddonSupport.NoErrors();
        Assert.Contains("ADR_065", am.addon_drone_available_id_list);

        var legend = Object.FindObjectOfType<Addon_drone_core_2_legend>(true);
        Assert.False(legend.battleCruiser.activeSelf);
        // an enemy on the cruiser's path that the drones do not chase (out of their sight)
        var foe = AddonSupport.Foe(new Vector3(-29, 25, 0));
        foe.GetComponent<Dorsatra.Roguelike.Enemy_info>().is_scrollable = false;   // kept there: the map's scroll manager brings far enemies round
        AddonSupport.OpenLegend(Addon_type.Drone);
        Assert.Contains("ADR_065", AddonSupport.Offered());
        AddonSupport.Choose("ADR_065");
        UnityHost.Step(2);
        AddonSupport.NoErrors();
        // Choosing saves the id as true through ES3.
        Assert.True(ES3.Load<bool>("ADR_065"));
        Assert.True(legend.battleCruiser.activeInHierarchy);
        UnityHost.Run(2f);
        AddonSupport.NoErrors();
        Assert.True(foe.CurrentHealth < foe.MaximumHealth, "barrage " + foe.CurrentHealth);
        // A whole multiple of barrageDamage means only barrage hits reached the foe.
        Assert.Equal(0, (foe.MaximumHealth - foe.CurrentHealth) % legend.barrageDamage);
        // it flies to the player's end position, leaves, and is back at the spawn position for its next run
        UnityHost.Run(3.5f);
        Assert.False(legend.battleCruiser.activeSelf);
        Assert.Equal(AddonSupport.Player.battleSpawnPos.position, legend.battleCruiser.transform.position);
        // 2 + 3.5 = 5.5 s have passed since the cruiser set off, so this runs to 1 s past
        // shootTime, when it must be out again.
        UnityHost.Run(legend.shootTime - 5.5f + 1f);
        Assert.True(legend.battleCruiser.activeSelf);

        // the drone loop addon: offered again and again, each time drone damage 3% up
        var crush = am.addon_Drone_Core_2_Support_CrushDrone;
        float bonus = TopDown_custom_myCharacter.character_status_base.droneDamageBonus.Value;
        int damage = crush.crushDrone_damage;
        // ADR_118 stays available after each take, and the bonus climbs by 0.03 per take: 0.03,
        // then 0.06.
        for (int i = 1; i <= 2; i++)
        {
            AddonSupport.Take(Addon_type.Drone, "ADR_118");
            AddonSupport.NoErrors();
            Assert.Contains("ADR_118", am.addon_drone_available_id_list);
            // Compared to 3 decimals, since the summed floats need not match exactly.
            Assert.Equal(bonus + 0.03f * i, TopDown_custom_myCharacter.character_status_base.droneDamageBonus.Value, 3);
        }
        Assert.True(crush.crushDrone_damage > damage, "crush " + damage + " -> " + crush.crushDrone_damage);
    }
}
