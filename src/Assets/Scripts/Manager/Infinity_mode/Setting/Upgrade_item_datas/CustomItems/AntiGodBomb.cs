/*
 * Sets up a Custom_weapon on the same object for an add-on bomb. At Start it fills an empty
 * hitable-explosion pooler from Addon_manager. On each enable it copies the add-on's damage when
 * that add-on exists. CreateDust places a pooled ground-dust particle at this object's position.
 */
using MoreMountains.Tools;
using UnityEngine;

public class AntiGodBomb : MonoBehaviour
{
    private Custom_weapon customWeapon;

    private void Awake()
    {
        customWeapon = GetComponent<Custom_weapon>();
    }

    void Start()
    {
        if (Addon_manager.instance)
        {
            // A pooler already assigned in the inspector is kept; only an empty one is filled.
            if(customWeapon.custom_hitable_explosion_pooler == null)
            {
                customWeapon.custom_hitable_explosion_pooler = Addon_manager.instance.antiGodBombExplosionPooler;
            }
        }
    }

    private void OnEnable()
    {
        if (customWeapon)
        {
            if (Addon_manager.instance.addon_Duo_Physical_AntiGodBomb)
            {
                // Runs on every enable, so pooled bombs pick up the add-on's current damage value.
                customWeapon.customHitableExplosionDamage = Addon_manager.instance.addon_Duo_Physical_AntiGodBomb.AntiGodBombDamage;
            }
        }
    }

    public void CreateDust()
    {
        GameObject particle = Addon_manager.instance.GroundHitDustParticlePooler.GetPooledGameObject();

        // The pooled object is activated first and then moved to this position.
        particle.SetActive(true);
        particle.transform.position = transform.position;
    }
}
