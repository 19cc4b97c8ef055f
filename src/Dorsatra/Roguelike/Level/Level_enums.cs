// The game's level enums, written from their callers (Infinity_mode_game_manager, Reward_select_button, Reward_manager, C_Enemy_DT).
namespace Dorsatra.Roguelike.Level
{
    /// <summary>
    /// Reward kinds carried by a pickup into Get_reward_event.
    /// </summary>
    public enum Reward_type
    {
        Add_on,
        Black_smith,
        Rare_candy,
        Food,
        Heart,
        Game_coin,
        Ethereum,
        Memory_coin,
        Doge_coin,
        Relic
    }

    /// <summary>
    /// Only one spawn point kind exists.
    /// </summary>
    public enum Spawn_point_tag
    {
        Normal
    }
}
