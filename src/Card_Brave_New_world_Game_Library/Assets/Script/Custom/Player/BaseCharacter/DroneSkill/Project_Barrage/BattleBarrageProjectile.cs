/*
 * Sets up a barrage projectile on enable when the Drone_Core_2 legend addon exists. It copies the
 * addon's barrage damage into the sibling Custom_poolable_object's timeBombDamage. It also gives
 * the sibling Custom_weapon the battle barrage explosion pool if that weapon has none. Both
 * components are fetched in Awake from this GameObject.
 */
using UnityEngine;

public class BattleBarrageProjectile : MonoBehaviour
{
    Custom_weapon barrageExplosionWeapon;
    Custom_poolable_object barragePoolableScript;
    private void Awake()
    {
        barrageExplosionWeapon = GetComponent<Custom_weapon>();
        barragePoolableScript = GetComponent<Custom_poolable_object>();
    }

    private void OnEnable()
    {
        if (Addon_manager.instance)
        {
            if(Addon_manager.instance.addon_Drone_Core_2_Legend)
            {
                barragePoolableScript.timeBombDamage = Addon_manager.instance.addon_Drone_Core_2_Legend.barrageDamage;
                
                if(!barrageExplosionWeapon.Custom_weapon_ObjectPooler)
                {
                    barrageExplosionWeapon.Custom_weapon_ObjectPooler = Addon_manager.instance.battleBarrageExplosionPooler;
                }
            }
        }
    }
}
