using Dorsatra.Roguelike.TopDown_Custom;
using MoreMountains.TopDownEngine;
using UnityEngine;
using Xunit;

// The run loop on the example's Parasol run: its loop boundaries (walking into one edge puts the walker just inside the opposite one) and
// its Closed_map_scroll_manager.
public class MapScrollTests
{
    [Fact]
    public void An_enemy_left_far_behind_comes_round_again_out_of_view()
    {
        EnemySupport.World(Vector3.zero);
        // Starting 30 away, within 0.3s the enemy is brought within 20 of the player yet kept off
        // screen.
        var enemy = EnemySupport.Enemy(new Vector3(30, 0, 0));
        UnityHost.Run(0.3f);
        var at = Camera.main.WorldToViewportPoint(enemy.transform.position);
        Assert.True(Vector3.Distance(enemy.transform.position, Vector3.zero) <= 20.01f, "at " + enemy.transform.position);
        Assert.False(at.x >= 0 && at.x <= 1 && at.y >= 0 && at.y <= 1, "in view at " + enemy.transform.position);
        Assert.Empty(UnityHost.Exceptions);
    }

    [Fact]
    public void Loop_boundaries_bring_the_player_in_at_the_opposite_edge()
    {
        TestWorld.Run("Parasol");
        var player = TopDown_custom_myCharacter.instance;
        UnityHost.RunUntil(() => player.ConditionState.CurrentState == CharacterStates.CharacterConditions.Normal, 10f);   // the run has begun
        player.Freeze();                                    // held still: only the map's own code moves it now
        UnityHost.Run(0.5f);

        // Past the right edge at x 40, the player comes in at -38 with y kept.
        player.transform.position = new Vector3(40, 5, 0);
        // A few frames let the boundary act.
        UnityHost.Step(3);
        Assert.Equal(-38f, player.transform.position.x, 1);
        Assert.Equal(5f, player.transform.position.y, 1);
        // Time passes between the two crossings.
        UnityHost.Run(0.5f);
        // Below the bottom edge at y -40, the player comes in at 38 with x kept.
        player.transform.position = new Vector3(3, -40, 0);
        UnityHost.Step(3);
        Assert.Equal(38f, player.transform.position.y, 1);
        Assert.Equal(3f, player.transform.position.x, 1);
        Assert.Empty(UnityHost.Exceptions);
    }
}
