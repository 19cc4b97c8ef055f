/// <summary>
/// Each time it is enabled, if Addon_manager.instance and its addon_drone_core_1_legend both exist,
/// the inherited explosion pooler and explosion damage are replaced by copyRocketExplosionPooler
/// and copyRocketDamage.
/// </summary>
public class CopyRocketExplosionWeapon : Custom_weapon
{
    protected override void Start()
    {
        base.Start();
    }

    private void OnEnable()
    {
        if (Addon_manager.instance && Addon_manager.instance.addon_drone_core_1_legend)
        {
            custom_hitable_explosion_pooler = Addon_manager.instance.copyRocketExplosionPooler;
            customHitableExplosionDamage = Addon_manager.instance.addon_drone_core_1_legend.copyRocketDamage;

        }


    }

}
