/*
 * On enable, sets up the explosion pooler once from the addon manager and sets explosion damage
 * from the barrage addon. When the remote bomb is at level 2 its bonus is added, so a barrage
 * damage of 10 plus 5 gives 15.
 */
using UnityEngine;

public class Barrage_customWeapon : Custom_weapon
{
    

    private void OnEnable()
    {
        // A null pooler marks the first enable, so Initialization runs only once.
        if( custom_hitable_explosion_pooler == null)
        {
            Initialization();
            custom_hitable_explosion_pooler = Addon_manager.instance.barrageExplosionPooler;
        }

        if (Addon_manager.instance && Addon_manager.instance.addon_Duo_Physical_BarrageOfHero)
        {
            customHitableExplosionDamage = Addon_manager.instance.addon_Duo_Physical_BarrageOfHero.barrageDamage;

            if (Addon_manager.instance.addon_RemoteBomb_Core_1_Normal_sphere.is_level_2)
            {
                customHitableExplosionDamage = Addon_manager.instance.addon_Duo_Physical_BarrageOfHero.barrageDamage + Addon_manager.instance.addon_RemoteBomb_Core_1_Normal_sphere.level_2_normal_sphere_added_damage;
            }
        }
    }
}
