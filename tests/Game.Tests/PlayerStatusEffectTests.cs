/*
 * Puts debuffs straight onto enemies in a gun run and checks the health they take, their flags and
 * effects while running, and that everything clears when they end. NewWorld enters the run and
 * resets the lane counter, and Target spawns each 1000-health enemy on its own row, so each test
 * calls NewWorld before any Target. AssertTicked turns lost health into a tick count: the loss
 * must split evenly into ticks of the given damage, and the count must fall in a range. Other
 * tests cover freeze with its two-hit rule and the boss that ignores it, the slow's cap and end,
 * stack caps, and the static effect alongside the slow.
 */
using Dorsatra.Roguelike.TopDown_Custom;
using MoreMountains.TopDownEngine;
using UnityEngine;
using Xunit;

public class PlayerStatusEffectTests
{
    /// <summary>
    /// Shared across Target calls in a test; y = 3 * lane - 6 puts lanes 0, 1, 2 and 3 at y -6, -3,
    /// 0 and 3, so spawned enemies do not overlap.
    /// </summary>
    static int lane;

    static TopDown_custom_character Target(string name = "Normal_slime")
    {
        var enemy = PlayerRun.Enemy(new Vector3(10f, 3f * lane++ - 6f, 0f), 1000, name);
        // One step lets the new enemy start up before its character component is used.
        UnityHost.Step(1);
        return enemy.GetComponent<TopDown_custom_character>();
    }

    static void NewWorld()
    {
        PlayerRun.Enter<Weapon_gun>();
        lane = 0;
    }

    static void AssertTicked(TopDown_custom_character target, int perTick, int minTicks, int maxTicks)
    {
        // Example: 30 lost with perTick 5 is 6 ticks and passes for a range of 5 to 6; 32 lost
        // fails the remainder check.
        int lost = 1000 - target._health.CurrentHealth;
        Assert.True(lost % perTick == 0 && lost / perTick >= minTicks && lost / perTick <= maxTicks, "lost " + lost);
    }

    [Fact]
    public void Burn_poison_ruin_and_disaster_tick_on_the_target_for_their_time_then_end()
    {
        NewWorld();
        var burnt = Target(); var poisoned = Target(); var ruined = Target(); var doomed = Target();
        // Each of the four enemies carries exactly one effect, so every health loss can be put
        // down to that effect.
        burnt.Get_Burn(); poisoned.Get_Poison(); ruined.Get_Ruin(); doomed.Get_disaster();
        Assert.True(burnt.redBurning_effct.activeSelf);
        UnityHost.Run(1.1f);
        Assert.True(burnt._health.CurrentHealth < 1000 && poisoned._health.CurrentHealth < 1000);
        Assert.True(ruined._health.CurrentHealth < 1000 && doomed._health.CurrentHealth < 1000);

        // After 4.6 seconds in all, every effect has run out; at 5 damage per tick, burn lands 5
        // to 6 ticks, poison 8 to 9, and ruin and disaster 6 to 7 each.
        UnityHost.Run(3.5f);
        AssertTicked(burnt, 5, 5, 6);
        AssertTicked(poisoned, 5, 8, 9);
        AssertTicked(ruined, 5, 6, 7);
        AssertTicked(doomed, 5, 6, 7);
        Assert.Null(burnt.burn_debuff); Assert.Equal(0, burnt.burn_current_stack); Assert.False(burnt.redBurning_effct.activeSelf);
        Assert.Null(poisoned.current_poison_debuff); Assert.False(poisoned.im_poisoning); Assert.Equal(0, poisoned.poison_current_stack);
        Assert.Null(ruined.current_ruin_debuff); Assert.False(ruined.im_ruin);
        Assert.Null(doomed.current_disaster_debuff); Assert.False(doomed.im_disaster);
        Assert.Empty(burnt.status_effects); Assert.Empty(poisoned.status_effects);

        // A further second with health unchanged shows that the ended effects stopped ticking.
        int[] before = { burnt._health.CurrentHealth, poisoned._health.CurrentHealth, ruined._health.CurrentHealth, doomed._health.CurrentHealth };
        UnityHost.Run(1f);
        Assert.Equal(before, new[] { burnt._health.CurrentHealth, poisoned._health.CurrentHealth, ruined._health.CurrentHealth, doomed._health.CurrentHealth });
        PlayerRun.NoErrors();
    }

    [Fact]
    public void Freeze_and_slow_hold_the_target_for_their_time_and_stacks_are_capped()
    {
        NewWorld();
        var frozen = Target();
        // A single ice hit does not freeze: it takes the second hit.
        frozen.Hit_ice();
        Assert.NotEqual(CharacterStates.CharacterConditions.Frozen, frozen.ConditionState.CurrentState);
        frozen.Hit_ice();
        Assert.Equal(CharacterStates.CharacterConditions.Frozen, frozen.ConditionState.CurrentState);
        Assert.True(frozen.im_freezed && frozen.freeze_effect.activeSelf);
        UnityHost.Run(3.2f);
        Assert.Equal(CharacterStates.CharacterConditions.Normal, frozen.ConditionState.CurrentState);
        Assert.False(frozen.im_freezed);
        // Once the freeze has ended, freeze_count reads 6 and freeze_duration 2.5.
        Assert.Equal(6, frozen.freeze_count);
        Assert.Equal(2.5f, frozen.freeze_duration);

        var boss = Target("Bunny_canon");                     // the map's boss: ice doesn't hold it
        boss.Hit_ice(); boss.Hit_ice(); boss.Hit_ice();
        Assert.False(boss.im_freezed);
        // On the boss, ice hits are not even counted, so three hits leave count_hit_ice at 0.
        Assert.Equal(0, boss.count_hit_ice);

        var slowed = Target();
        float speed = slowed.character_movement_script.MovementSpeed;
        // The slow multiplies speed by 0.7, a second slow does not multiply it again, and 2.2
        // seconds later the original speed is back.
        slowed.Get_slow_debuff();
        Assert.Equal(speed * 0.7f, slowed.character_movement_script.MovementSpeed, 3);
        slowed.Get_slow_debuff();
        Assert.Equal(speed * 0.7f, slowed.character_movement_script.MovementSpeed, 3);
        UnityHost.Run(2.2f);
        Assert.Equal(speed, slowed.character_movement_script.MovementSpeed, 3);
        Assert.False(slowed.imSlow);

        var stacked = Target();
        // Eight rounds of each effect push every stack to the cap held by Status_effect_manager,
        // while the target keeps one status entry per kind, 4 in all.
        for (int i = 0; i < 8; i++) { stacked.Get_Poison(); stacked.Get_Ruin(); stacked.Get_disaster(); stacked.Get_Burn(); }
        var numbers = Status_effect_manager.instance;
        Assert.Equal(numbers.poison_max_stack, stacked.poison_current_stack);
        Assert.Equal(numbers.ruin_max_stack, stacked.ruin_current_stack);
        Assert.Equal(numbers.disaster_max_stack, stacked.disaster_current_stack);
        Assert.Equal(numbers.burn_max_stack, stacked.burn_current_stack);
        Assert.Equal(4, stacked.status_effects.Count);
        PlayerRun.NoErrors();
    }

    [Fact]
    public void Static_shocks_the_target_from_its_first_activation()
    {
        NewWorld();
        var shocked = Target();
        // Activated directly without a weapon hit; health must drop within 1.2 seconds.
        new Status_effect_debuff_static(shocked, 10, 2f, 1, Status_effect_type.Immediate).Activate();
        UnityHost.Run(1.2f);
        Assert.True(shocked._health.CurrentHealth < 1000, "health " + shocked._health.CurrentHealth);
        PlayerRun.NoErrors();
    }

    [Fact]
    public void Static_ending_leaves_the_targets_other_effects_running()
    {
        NewWorld();
        var slowed = Target();
        float speed = slowed.character_movement_script.MovementSpeed;
        slowed.Get_slow_debuff();
        // The static here lasts 0.5, shorter than the slow, so it ends first, and the slow must
        // still run to its own end and restore the speed.
        new Status_effect_debuff_static(slowed, 10, 0.5f, 1, Status_effect_type.Immediate).Activate();
        UnityHost.Run(2.2f);
        Assert.Equal(speed, slowed.character_movement_script.MovementSpeed, 3);   // the slow still ends on its own time
        Assert.False(slowed.imSlow);
        PlayerRun.NoErrors();
    }
}
