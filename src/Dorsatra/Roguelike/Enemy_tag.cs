// The game's enemy grade, written from its callers (Enemy_info, C_Enemy_DT, C_Spawn_DT, the game managers, bosses).
namespace Dorsatra.Roguelike
{
    /// <summary>
    /// Enemy grade. Face_to_target_2D makes a Boss with no target adopt the player as its brain
    /// target.
    /// </summary>
    public enum Enemy_tag
    {
        Normal,
        Elite,
        Boss,
        Summon
    }
}
