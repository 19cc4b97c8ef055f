using System.Linq;
using Dorsatra.Roguelike;
using UnityEngine;
using Xunit;

public class FlowSecurityTests
{
    static (int hp, float speed, FlowWorld.Run run) Spawned_normal_enemy(int level)
    {
        FlowWorld.Reset();
        var run = FlowWorld.BuildRun("Parasol", level, d => ES3.Save("Security_parasol_random_penalty_value", 5));
        UnityHost.Step(2);
        FlowWorld.SpawnPlayer();
        UnityHost.RunUntil(() => run.manager.active_enemies.Any(e => e.type == Enemy_tag.Normal && e.gameObject.activeSelf), 10f);
        Assert.Empty(UnityHost.Exceptions);
        var enemy = run.manager.active_enemies.First(e => e.type == Enemy_tag.Normal && e.gameObject.activeSelf);
        return (enemy.health.MaximumHealth, enemy.GetComponent<MoreMountains.TopDownEngine.CharacterMovement>().WalkSpeed, run);
    }

    [Fact]
    public void Higher_security_level_makes_enemies_stronger_and_sets_that_levels_penalty()
    {
        var easy = Spawned_normal_enemy(0);
        Assert.False(easy.run.security.is_buff_boltAddon_5);
        Assert.Equal(10, easy.hp);

        var hard = Spawned_normal_enemy(10);
        Assert.True(hard.hp > easy.hp, $"hp {hard.hp} vs {easy.hp}");
        Assert.True(hard.speed > easy.speed, $"speed {hard.speed} vs {easy.speed}");
        Assert.True(hard.run.security.is_buff_boltAddon_5);
        Assert.False(hard.run.security.is_penalty_immune_elementalDamage_0);
        Assert.Contains("bolt", hard.run.security.random_penalty_text.text);
        Assert.Equal(10, hard.run.manager.security_level_at_start);
    }
}
