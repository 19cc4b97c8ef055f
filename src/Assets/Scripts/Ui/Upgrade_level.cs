// The grade of a weapon-upgrade button, written from Weapon_upgrade_button (ids ending in 5 are legends).
public enum Upgrade_level
{
    /// <summary>
    /// Unity stores enum fields by number, so keep this order.
    /// </summary>
    Normal,
    Legend
}
