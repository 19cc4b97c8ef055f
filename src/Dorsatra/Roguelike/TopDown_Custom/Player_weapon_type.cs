// The game's main-weapon enum, written from its callers (TopDown_custom_myCharacter, Addon_manager, Weapon_upgrader_ui).
namespace Dorsatra.Roguelike.TopDown_Custom
{
    /// <summary>
    /// Declaration order fixes each member's underlying int, from 0 for Guntlet to 6 for Sword.
    /// </summary>
    public enum Player_weapon_type
    {
        Guntlet,
        RocketLauncher,
        Whirlwind,
        Laser,
        Hammer,
        Scythe,
        Sword
    }
}
