/*
 * Tests the player's secondary-shoot skill in a run set up by AddonSupport.World: where the basic
 * bolt starts and what it deals, the extra bolt from a projectile bonus, and the critical skill
 * addon that takes the basic skill's place. Each case steps the host a few frames before pressing
 * so the run is ready, and checks UnityHost's recorded exceptions after the actions.
 */
using System.Linq;
using Dorsatra.Roguelike.Status;
using Dorsatra.Roguelike.TopDown_Custom;
using UnityEngine;
using Xunit;

public class AddonSkillTests
{
    static Character_stats_base Stats { get { return TopDown_custom_myCharacter.character_status_base; } }

    [Fact]
    public void Basic_skill_bolt_flies_from_the_player_at_the_mouse_and_hits_the_enemy_there()
    {
        AddonSupport.World();
        UnityHost.Step(3);
        var enemy = AddonSupport.Foe(new Vector3(5, 0, 0));   // where the mouse points
        AddonSupport.Press("SecondaryShoot");
        var bolt = Object.FindObjectsOfType<MoreMountains.TopDownEngine.Projectile>().Single(p => p.name.StartsWith("Basic_skill_bolt"));
        Assert.True(Vector3.Distance(bolt.transform.position, AddonSupport.Player.transform.position) < 1f);
        UnityHost.Run(0.5f);
        AddonSupport.NoErrors();
        // The enemy starts at full health, so one bolt hit leaves it at MaximumHealth minus
        // basicSkillDamage.
        Assert.Equal(enemy.MaximumHealth - AddonSupport.Player.basicSpellAbility.basicSkillDamage, enemy.CurrentHealth);
    }

    [Fact]
    public void Basic_skill_shoots_one_more_bolt_with_a_projectile_amount_bonus()
    {
        AddonSupport.World();
        UnityHost.Step(3);
        // The bonus goes into the shared stats first, then Setting_values runs so the ability
        // takes it up before the press.
        CombatFomulas.Add_projectile_amounts_bonus(1);
        AddonSupport.Player.basicSpellAbility.Setting_values();
        AddonSupport.Press("SecondaryShoot");
        AddonSupport.NoErrors();
        Assert.Equal(2, Object.FindObjectsOfType<MoreMountains.TopDownEngine.Projectile>().Count(p => p.name.StartsWith("Basic_skill_bolt")));
    }

    [Fact]
    public void Fury_skill_addon_swaps_the_skill_which_spends_gems_buffs_and_recovers()
    {
        AddonSupport.World();
        var am = AddonSupport.Addons;
        int skills = 0;
        // Counts skill starts, so the later presses can show that only the one made with a gem
        // casts.
        AddonSupport.Player.Delegate_skill_start += p => skills++;
        UnityHost.Step(3);
        AddonSupport.NoErrors();
        Assert.Equal(AddonSupport.Player.basicSpellAbility, am.current_equipped_skill_ability);

        // The id ends in 7, so Choose also clicks the button that confirms the skill swap.
        AddonSupport.Take(Addon_type.Critical, "ACR_087");
        AddonSupport.NoErrors();
        var fury = am.current_equipped_skill_ability as Critical_skill_ability;
        Assert.NotNull(fury);
        Assert.Equal("ACR_087", fury.skill_code);
        Assert.False(AddonSupport.Player.basicSpellAbility.enabled);
        UnityHost.Step(2);
        Assert.Equal(1, fury.current_cost);

        // The press should take the one gem (1 to 0), cost 10 health and add 15 to the critical
        // chance.
        float chance = Stats.critical_chance.Value, health = AddonSupport.Player._health.CurrentHealth;
        AddonSupport.Press("SecondaryShoot");
        AddonSupport.NoErrors();
        Assert.Equal(0, fury.current_cost);
        Assert.Equal(1, skills);
        Assert.Equal(health - 10, AddonSupport.Player._health.CurrentHealth);
        Assert.Equal(chance + 15f, Stats.critical_chance.Value);

        UnityHost.Run(0.5f);
        // With no gem left, this press starts no skill and the count stays at 1.
        AddonSupport.Press("SecondaryShoot");
        Assert.Equal(1, skills);
        Assert.Equal(0, fury.current_cost);

        // By now the buff has run out, the chance is back to its old value and the gem has
        // returned.
        UnityHost.Run(7f);
        AddonSupport.NoErrors();
        Assert.Equal(chance, Stats.critical_chance.Value);
        Assert.Equal(1, fury.current_cost);
    }
}
