/*
 * Projectile weapon that chooses its own pooler, and a named pool from GlobalPoolManager replaces
 * any pooler on the weapon object.
 */
using MoreMountains.Tools;
using MoreMountains.TopDownEngine;
using UnityEngine;

public class Valkyrie_Ranger_Weapon : ProjectileWeapon
{
    [SerializeField] private string pool_name;
	protected override void Start()
	{
		base.Start();
	}

    
    public override void Initialization()
    {
        base.Initialization();
        _weaponAim = this.gameObject.GetComponent<WeaponAim>();

        // Pool setup runs only once, because _poolInitialized blocks later passes.
        if (!_poolInitialized)
        {
            if (this.gameObject.GetComponent<MMMultipleObjectPooler>() != null)
            {
                ObjectPooler = this.gameObject.GetComponent<MMMultipleObjectPooler>();
            }
            // When both pooler types are present, the simple pooler wins because it is assigned
            // last.
            if (this.gameObject.GetComponent<MMSimpleObjectPooler>() != null)
            {
                ObjectPooler = this.gameObject.GetComponent<MMSimpleObjectPooler>();
            }
            // A non-empty pool_name overrides both, trying the single pool first and then the
            // multiple pool.
            if (!string.IsNullOrEmpty(pool_name))
            {
                ObjectPooler = null;
                ObjectPooler = GlobalPoolManager.instance.ReturnPool(pool_name);
                if (ObjectPooler == null)
                {
                    ObjectPooler = GlobalPoolManager.instance.ReturnMultiPool(pool_name);
                }
            }
            if (ObjectPooler == null)
            {
                Debug.LogWarning(this.name + " : no object pooler (simple or multiple) is attached to this Projectile Weapon, it won't be able to shoot anything.");
                return;
            }


            // The flipped spawn offset mirrors the y component; for example, (1, 0.5) becomes (1,
            // -0.5).
            if (FlipWeaponOnCharacterFlip)
            {
                _flippedProjectileSpawnOffset = ProjectileSpawnOffset;
                _flippedProjectileSpawnOffset.y = -_flippedProjectileSpawnOffset.y;
            }

            _poolInitialized = true;
        }
    }
}
