using Dorsatra.Roguelike.TopDown_Custom;
using MoreMountains.TopDownEngine;
using UnityEngine;
using Xunit;

// Job 4: the Parasol map's loop boundaries (the example's scene): walking into one edge puts the walker just inside the opposite one.
public class MapScrollTests
{
    [Fact]
    public void Loop_boundaries_bring_the_player_in_at_the_opposite_edge()
    {
        TestWorld.Run("Parasol");
        var player = TopDown_custom_myCharacter.instance;
        UnityHost.RunUntil(() => player.ConditionState.CurrentState == CharacterStates.CharacterConditions.Normal, 10f);   // the run has begun
        player.Freeze();                                    // held still: only the map's own code moves it now
        UnityHost.Run(0.5f);

        player.transform.position = new Vector3(40, 5, 0);
        UnityHost.Step(3);
        Assert.Equal(-38f, player.transform.position.x, 1);
        Assert.Equal(5f, player.transform.position.y, 1);
        UnityHost.Run(0.5f);
        player.transform.position = new Vector3(3, -40, 0);
        UnityHost.Step(3);
        Assert.Equal(38f, player.transform.position.y, 1);
        Assert.Equal(3f, player.transform.position.x, 1);
        Assert.Empty(UnityHost.Exceptions);
    }
}
