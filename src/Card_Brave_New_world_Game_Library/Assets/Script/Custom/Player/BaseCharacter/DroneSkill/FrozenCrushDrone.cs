/*
 * Sets the drone's look on enable. The normal model shows by default, but when the manager's
 * FrozenHeart addon exists the frozen model replaces the normal model and particle. In that case
 * the sibling Custom_weapon also gets the frost-heart pool and the small ice zone damage.
 */
using UnityEngine;

public class FrozenCrushDrone : MonoBehaviour
{
    Custom_weapon crushWeapon;
    public GameObject originModel;
    public GameObject frozenModel;

    public GameObject originParticle;

    private void Awake()
    {
        crushWeapon = GetComponent<Custom_weapon>();
    }

    private void OnEnable()
    {
        originModel.SetActive(true);
        frozenModel.SetActive(false);
        if (Addon_manager.instance)
        {
            if (Addon_manager.instance.addon_Duo_Call_FrozenHeart)
            {
                originParticle.SetActive(false);
                originModel.SetActive(false);
                frozenModel.SetActive(true);

                // An existing pool is kept, together with its damage.
                if (crushWeapon.custom_hitable_explosion_pooler == null)
                {
                    crushWeapon.custom_hitable_explosion_pooler = Addon_manager.instance.frostHeartPooler;
                    crushWeapon.customHitableExplosionDamage = Addon_manager.instance.addon_Duo_Call_FrozenHeart.smallIceZoneDamage;
                }
            }
        }
    }
}
