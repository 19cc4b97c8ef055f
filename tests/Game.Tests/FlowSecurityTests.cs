/*
 * Enters the Parasol run from the title twice, at security 1 and at 10, with the saved random
 * penalty fixed at 5. Each time it compares the first active normal enemy's maximum health and
 * walk speed. Level 10 must be higher on both, turn on the bolt-addon buff, leave the elemental
 * damage immunity off and show penalty text containing bolt.
 */
using System.Linq;
using Dorsatra.Roguelike;
using UnityEngine;
using Xunit;

public class FlowSecurityTests
{
    // The example's Parasol run at a security level, entered from the title; the first normal enemy the waves spawn.
    static (int hp, float speed, Infinity_mode_game_manager run) Spawned_normal_enemy(int level)
    {
        // Saving the penalty value as 5 before entering keeps the level's penalty from being
        // random.
        var run = Session.Enter(LobbyWorld.Folder(), "Parasol", level, () => ES3.Save("Security_parasol_random_penalty_value", 5));
        UnityHost.RunUntil(() => run.active_enemies.Any(e => e.type == Enemy_tag.Normal && e.gameObject.activeSelf), 10f);
        Assert.True(UnityHost.Exceptions.Count == 0, LobbyWorld.Errors());
        // Only active enemies tagged Normal are compared, so both levels measure the same kind of
        // enemy.
        var enemy = run.active_enemies.First(e => e.type == Enemy_tag.Normal && e.gameObject.activeSelf);
        return (enemy.health.MaximumHealth, enemy.GetComponent<MoreMountains.TopDownEngine.CharacterMovement>().WalkSpeed, run);
    }

    [Fact]
    public void Higher_security_level_makes_enemies_stronger_and_sets_that_levels_penalty()
    {
        var easy = Spawned_normal_enemy(1);
        var security = Object.FindObjectOfType<Security_level_manager>();
        Assert.False(security.is_buff_boltAddon_5);

        var hard = Spawned_normal_enemy(10);
        // Security_level_manager is looked up again after the second entry, so the checks read the
        // level-10 run's manager.
        security = Object.FindObjectOfType<Security_level_manager>();
        Assert.True(hard.hp > easy.hp, $"hp {hard.hp} vs {easy.hp}");
        Assert.True(hard.speed > easy.speed, $"speed {hard.speed} vs {easy.speed}");
        Assert.True(security.is_buff_boltAddon_5);
        Assert.False(security.is_penalty_immune_elementalDamage_0);
        Assert.Contains("bolt", security.random_penalty_text.text);
        Assert.Equal(10, hard.run.security_level_at_start);
    }
}
