// The game's avatar button state, written from Upgrade_soulcode_manager.
public enum Avatar_state
{
    Open,
    Not_buy,
    Locked
}
