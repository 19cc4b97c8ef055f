// The game's end-of-action return mode, written from Action_teleport_movement and Action_bounceDash_attack.
namespace Dorsatra.Roguelike.BehaviorTree
{
    /// <summary>
    /// How timed actions report their end. Origin and Reversal give opposite results, and Normal
    /// leaves the action running on those paths.
    /// </summary>
    public enum EndAction_return_type
    {
        Normal,
        Origin,
        Reversal
    }
}
