/*
 * Builds a ring of projectiles around rotate_pivot_transform one at a time, then starts each one
 * rotating toward a target. Initialization picks the object pooler. Spawn_Around_Projectile_Co
 * spreads the spawns evenly over cast_time and evenly around the circle. Once all are out,
 * All_Projectile_Rotate_Start staggers their release by the same spacing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using MoreMountains.TopDownEngine;
using MoreMountains.Tools;
using MoreMountains.Feedbacks;


public class Boss_Around_Projectile_Weapon : ProjectileWeapon
{
    List<Custom_projectile> list_created_projectile = new List<Custom_projectile>();


    [MMInspectorGroup("Custom Projectile Roate Options", true, 40)]
    [SerializeField] public float speed_projectile_rotate;
    [SerializeField] public Transform rotate_pivot_transform;
    [SerializeField] public float projectile_speed;

    int projectile_count;
    float cast_time;
    float waited_time;
    float rotate_time;
    Transform target_transform;
    string pool_name;

    protected override void Start()
    {
        base.Start();
    }


    public override void Initialization()
    {
        base.Initialization();
        _weaponAim = this.gameObject.GetComponent<WeaponAim>();
        // Pool selection runs once. _poolInitialized is set only after a pooler is found, so a
        // failed lookup is retried on the next call.
        if (!_poolInitialized)
        {
            if (this.gameObject.GetComponent<MMMultipleObjectPooler>() != null)
            {
                ObjectPooler = this.gameObject.GetComponent<MMMultipleObjectPooler>();
            }
            // This check comes after the multiple pooler, so a simple pooler wins when both are
            // attached.
            if (this.gameObject.GetComponent<MMSimpleObjectPooler>() != null)
            {
                ObjectPooler = this.gameObject.GetComponent<MMSimpleObjectPooler>();
            }

            // If the Projectile Weapon stores its pool name, we look for what kind of pool it is (multiple or simple)
            if (!string.IsNullOrEmpty(pool_name))
            {
                // A named global pool replaces any local pooler; the simple pool is tried first,
                // then the multiple one.
                ObjectPooler = null;
                ObjectPooler = (MMObjectPooler)(GlobalPoolManager.instance.ReturnPool(pool_name));
                if (ObjectPooler == null)
                {
                    ObjectPooler = (MMObjectPooler)GlobalPoolManager.instance.ReturnMultiPool(pool_name);
                }
            }

            // we check that we have an object pooler
            if (ObjectPooler == null)
            {
                Debug.LogWarning(this.name + " : no object pooler (simple or multiple) is attached to this Projectile Weapon, it won't be able to shoot anything.");
                return;
            }

            if (FlipWeaponOnCharacterFlip)
            {
                _flippedProjectileSpawnOffset = ProjectileSpawnOffset;
                _flippedProjectileSpawnOffset.y = -_flippedProjectileSpawnOffset.y;
            }

            _poolInitialized = true;
        }
    }

    public IEnumerator Spawn_Around_Projectile_Co(int projectile_count, float cast_time,
        float radius, float rotate_time, Transform transfrom)
    {
        this.projectile_count = projectile_count;
        this.cast_time = cast_time;
        this.rotate_time = rotate_time;

        // For example, 8 projectiles over a 2 second cast spawn 0.25 s apart and sit 45 degrees
        // apart, at 0, 45, up to 315 degrees. With a count of zero the loop spawns nothing.
        float wait_time = cast_time / projectile_count;
        float angle_correction_value = 360.0f / projectile_count;
        target_transform = transfrom;

        // This spacing is kept so the release step can stagger rotations by the same amount.
        waited_time = wait_time;
        for (int i = 0; i < projectile_count; i++)
        {
            GameObject nextGameObject = ObjectPooler.GetPooledGameObject();
            Vector3 circle_position = CombatFomulas.Get_circle_position(0 + (i * angle_correction_value),
                radius, rotate_pivot_transform.position);

            nextGameObject.transform.position = circle_position;
            nextGameObject.SetActive(true);
            list_created_projectile.Add(nextGameObject.GetComponent<Custom_projectile>());

            // The last wait is included, so rotation starts one full wait_time after the final
            // spawn.
            yield return new WaitForSeconds(wait_time);
        }

        All_Projectile_Rotate_Start();
        list_created_projectile.Clear();
    }

    void All_Projectile_Rotate_Start()
    {
        int count = 0;

        foreach (var projectile in list_created_projectile)
        {
            // The delay grows with spawn order. With rotate_time 1 and 0.25 s spacing, projectiles
            // get delays of 1, 1.25, 1.5 seconds and so on.
            float delay = rotate_time + (count++ * waited_time);
            Vector2 Dir = (target_transform.transform.position - projectile.gameObject.transform.position).normalized;
            // Projectiles deactivated since spawning are skipped, but they still advance the
            // count.
            if (projectile.gameObject.activeSelf)
            {
                // These coroutines run on this weapon, so deactivating the weapon's object stops
                // every pending rotation.
                StartCoroutine(projectile.Rotate_Around(rotate_pivot_transform, delay,
                    speed_projectile_rotate, target_transform, projectile_speed));
            }
        }
    }
}
