/// <summary>
/// Sets initial_speed to 2.5 when is_Call_Core_3_support_4 is set, before the base speed scaling
/// runs.
/// </summary>
public class WolfBezier_projectile_weapon : Bezier_projectile_weapon
{
    public override void Setting_values()
    {
        if (weaponGunScript.is_Call_Core_3_support_4)
        {
            initial_speed = 2.5f;           
        }
        base.Setting_values();
    }
}
