/// <summary>
/// On enable, uses the addon manager's mine explosion pool as this weapon's explosion pool, and
/// takes its damage from addon_Drone_Dash_1's mineDamage when that addon exists.
/// </summary>
public class SpiderMineExplosionWeapon : Custom_weapon
{
	
    private void OnEnable()
    {
        if (Addon_manager.instance)
        {
            custom_hitable_explosion_pooler = Addon_manager.instance.mineExplosionPooler;
            
            if(Addon_manager.instance.addon_Drone_Dash_1)
            {
                customHitableExplosionDamage = Addon_manager.instance.addon_Drone_Dash_1.mineDamage;
            }
        }
    }

}
