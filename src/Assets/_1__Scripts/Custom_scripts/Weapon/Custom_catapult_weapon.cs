/*
 * Fires arcing projectiles from a named pool toward a landing point held in
 * projectiles_arrive_pos. Set_arrive_point places that point at a random distance from a target.
 * WeaponUse then either spawns ProjectilesPerShot projectiles at once or, when is_Cluster_bomb is
 * set, starts Spawn_carpet_bomb to drop cluster_count shells around the player over time.
 * SpawnProjectile replaces the base pooling with bullet_pooler and hands each Howitzer_projectile
 * the landing point and damage area before activation. It then aims the projectile using the
 * weapon's spread settings. Spawn_damage_zone_sprite places a warning sprite at that same landing
 * point.
 */
using System.Collections;
using MoreMountains.Feedbacks;
using MoreMountains.Tools;
using MoreMountains.TopDownEngine;
using UnityEngine;
using UnityEngine.Rendering.Universal;
using Dorsatra.Roguelike.TopDown_Custom;

public class Custom_catapult_weapon:TopDown_Custom_ProjectileWeapon
{
    [MMInspectorGroup("Shoot Projectile Feedbacks", true, 22)]
    public MMFeedbacks use_feedbacks;

    /// <summary>
    /// Copied into AreaSize.x, which is the damage area handed to each projectile.
    /// </summary>
    public float howitzer_radius = 10.0f;
    /// <summary>
    /// Number of shells dropped in one carpet bombardment.
    /// </summary>
    public int cluster_count = 5;

    [MMInspectorGroup("Howitzer", true, 22)]
    public Vector3 projectiles_arrive_pos;

    public MMSimpleObjectPooler bullet_pooler;

    public Vector3 AreaSize;
    public Vector3 AreaOffset;

    public bool is_Cluster_bomb;

    /// <summary>
    /// Upper bound for current_aim_count, which Set_arrive_point raises by one per call until it
    /// reaches this value.
    /// </summary>
    protected int aiming_count = 3;
    protected int current_aim_count = 0;

    /// <summary>
    /// Possible distances of the landing point from the aimed target. One is picked at random on
    /// each aim.
    /// </summary>
    public float[] aim_offsets = new float[] {15.0f, 10.0f, 5.0f};




    /// <summary>
    /// Name used to fetch bullet_pooler from GlobalPoolManager on the first shot.
    /// </summary>
    public string bulletPoolerName;

    public void Setting_Affixes_Options(string bulletPoolerName)
    {
        this.bulletPoolerName = bulletPoolerName;
    }


    public void Set_arrive_point(Vector3 target)
    {
        if(current_aim_count < aiming_count)
        {
            current_aim_count++;
        }

        // A random unit direction scaled by one of aim_offsets. With the defaults, the landing
        // point lies exactly 15, 10 or 5 units from target.
        Vector2 offset = Random.insideUnitCircle.normalized;
        
        offset *= aim_offsets[Random.Range(0, aim_offsets.Length)];
        
        projectiles_arrive_pos = target + (Vector3)offset;
    }

    public override void WeaponUse()
    {
        if(null==bullet_pooler)
        {
            // The pool is fetched lazily, so bulletPoolerName must already be set, through
            // Setting_Affixes_Options or the inspector, when the first shot fires.
            bullet_pooler= GlobalPoolManager.instance.ReturnPool(bulletPoolerName);
        }

        // we apply the recoil force
        if ((RecoilForce > 0f) && (_controller != null) && (Owner != null))
        {
            // Recoil pushes the controller opposite to the firing direction. In 2D that means
            // backward along right, reversed when flipped; in 3D it means backward along forward.
            if (Owner.Orientation2D != null)
            {
                if (Flipped)
                {
                    _controller.Impact(transform.right, RecoilForce);
                }
                else
                {
                    _controller.Impact(-transform.right, RecoilForce);
                }
            }
            else
            {
                _controller.Impact(-transform.forward, RecoilForce);
            }
        }

        TriggerWeaponUsedFeedback();
        // we determine the distance between the weapon's attachment (the player's arm or whatever the weapon is attached to) and the projectile spawn
        DetermineSpawnPosition();
        

        // The carpet bombardment replaces the normal volley, so ProjectilesPerShot plays no part
        // on this path.
        if(is_Cluster_bomb)
        {
            StartCoroutine(Spawn_carpet_bomb());
            return;
        }

        for (int i = 0; i < ProjectilesPerShot; i++)
        {
            if(use_feedbacks!=null)
            {
                use_feedbacks.PlayFeedbacks();
            }
        
            // A null result means the pool had no free object, so that projectile is skipped.
            GameObject next_Object = SpawnProjectile(SpawnPosition, i, ProjectilesPerShot, true);
            if (next_Object == null) { continue; }
            Howitzer_projectile next_Projectile = next_Object.GetComponent<Howitzer_projectile>();
            next_Projectile.Movement();
        }
    }



    public IEnumerator Spawn_carpet_bomb()
    {
        Vector3 left = new Vector3(projectiles_arrive_pos.x - Random.Range(3, 10), projectiles_arrive_pos.y - Random.Range(3, 10));
        Vector3 right = new Vector3(projectiles_arrive_pos.x + Random.Range(3, 10), projectiles_arrive_pos.y - Random.Range(3, 10));
        Vector3 mid = projectiles_arrive_pos;
        Vector3 left_up = new Vector3(projectiles_arrive_pos.x - Random.Range(3, 10), projectiles_arrive_pos.y + Random.Range(3, 10));
        Vector3 right_up = new Vector3(projectiles_arrive_pos.x + Random.Range(3, 10), projectiles_arrive_pos.y + Random.Range(3, 10));

        for (int i = 0; i < cluster_count; i++)
        {
            if (use_feedbacks != null)
            {
                use_feedbacks.PlayFeedbacks();
            }

            // Each shell lands around the player, offset by an integer from -7 to 6 on each axis,
            // because integer Random.Range excludes its maximum. This overwrites the aimed point,
            // and later shots keep the new value.
            projectiles_arrive_pos = new Vector3(TopDown_custom_myCharacter.instance.transform.position.x+Random.Range(-7,7), TopDown_custom_myCharacter.instance.transform.position.y + Random.Range(-7, 7));
            // Shells leave from the weapon itself rather than from the position
            // DetermineSpawnPosition computed.
            SpawnPosition = this.transform.position;

            // Passing a total of 1 gives each shell zero spread unless RandomSpread is on.
            SpawnProjectile(SpawnPosition, i, 1, true);

            // Drops are staggered 0.2 to 0.5 seconds apart.
            yield return new WaitForSeconds(Random.Range(0.2f,0.5f));
        }
    }

    //custom protected bullet pool

    public override GameObject SpawnProjectile(Vector3 spawnPosition, int projectileIndex, int totalProjectiles, bool triggerObjectActivation = true)
    {
        GameObject nextGameObject = bullet_pooler.GetPooledGameObject();
        // An exhausted pool yields null, and callers treat that as a skipped shot.
        if (nextGameObject == null) { return null; }
        
        if (nextGameObject.GetComponent<MMPoolableObject>() == null) 
        { throw new System.Exception(gameObject.name + " is trying to spawn objects that don't have a PoolableObject component."); }

        nextGameObject.transform.position = spawnPosition;
        
        // A configured spawn transform takes precedence over the position that was passed in.
        if (_projectileSpawnTransform!=null)
        {
            nextGameObject.transform.position = _projectileSpawnTransform.position;
        }

        // The landing point and area are set before SetActive, so they are already in place when
        // the projectile activates.
        Setting_howitzer_projectile(nextGameObject);

        Howitzer_projectile projectile = nextGameObject.GetComponent<Howitzer_projectile>();
        if (projectile != null)
        {
            projectile.SetWeapon(this);
            if (Owner != null)
            {
                projectile.SetOwner(Owner.gameObject);
            }
        }

        // we activate the object
        nextGameObject.gameObject.SetActive(true);

        // we determine the spawn position based on the spread
        if (projectile != null)
        {
            if (RandomSpread)
            {
                _randomSpreadDirection.x = Random.Range(-Spread.x, Spread.x);
                _randomSpreadDirection.y = Random.Range(-Spread.y, Spread.y);
                _randomSpreadDirection.z = Random.Range(-Spread.z, Spread.z); 
            }
            else
            {
                if (totalProjectiles > 1)
                {
                    // Spreads the shots evenly across the range. For example, three projectiles
                    // with Spread.z of 10 get z angles of -10, 0 and 10.
                    _randomSpreadDirection.x = MMMaths.Remap(projectileIndex, 0f, totalProjectiles - 1, -Spread.x, Spread.x);
                    _randomSpreadDirection.y = MMMaths.Remap(projectileIndex, 0f, totalProjectiles - 1, -Spread.y, Spread.y);
                    _randomSpreadDirection.z = MMMaths.Remap(projectileIndex, 0f, totalProjectiles - 1, -Spread.z, Spread.z);
                }
                else
                {
                    _randomSpreadDirection = Vector3.zero;
                }
            }
            
            Quaternion spread = Quaternion.Euler(_randomSpreadDirection);

            // With no owner, or with a 3D owner, the projectile flies along the weapon's forward.
            // A 2D owner uses right, negated when flipped.
            if (Owner == null)
            {
                projectile.SetDirection(spread * transform.forward, transform.rotation, true);
            }            
            else if (Owner.CharacterDimension == Character.CharacterDimensions.Type3D)
            {
                projectile.SetDirection(spread * transform.forward, transform.rotation, true);
            }
            else
            {
                // we determine the direction (depending on whether the player is using a mouse or a stick) 
                Vector3 newDirection = spread * transform.right * (Flipped ? -1 : 1);

                // we set our projectile's parameters
                if (Owner.Orientation2D != null)
                {
                    projectile.SetDirection(newDirection, transform.rotation, Owner.Orientation2D.IsFacingRight);
                }
                else
                {
                    projectile.SetDirection(newDirection, transform.rotation, true);
                }
            }

            if (RotateWeaponOnSpread)
            {
                // The spread is multiplied onto the weapon's current rotation, so successive shots
                // build on each other's rotation.
                transform.rotation = transform.rotation * spread;
            }
        }

        // we trigger an object spawn event
        if (triggerObjectActivation && (nextGameObject.GetComponent<MMPoolableObject>() != null))
        {
            // Fires the pool's spawn-complete event only when the caller asked for it.
            nextGameObject.GetComponent<MMPoolableObject>().TriggerOnSpawnComplete();
        }

        return nextGameObject;
    }

    public void Setting_howitzer_projectile(GameObject nextGameObject)
    {
        // The pooled object must carry a Howitzer_projectile for the assignments below.
        Howitzer_projectile projectile = nextGameObject.GetComponent<Howitzer_projectile>();

        // Only x is overwritten; the y and z of AreaSize keep their inspector values.
        AreaSize.x = howitzer_radius;

        projectile.arrivePos = projectiles_arrive_pos;
        projectile.damage_zone_radius = AreaSize;
        
    }


    //warning_boxs spawn manager
    public GameObject Spawn_damage_zone_sprite()
    {
        // Looks up the warning pool by object names in the scene hierarchy on every call.
        GameObject next_Spawn_warning = GameObject.Find("Global_pools").transform.Find("Spawn_warning_pool").GetComponent<MMSimpleObjectPooler>().GetPooledGameObject();

        // A LifeTime of 0 keeps the pooled sprite from expiring on a timer, so whoever receives it
        // decides when it goes back.
        next_Spawn_warning.GetComponent<MMPoolableObject>().LifeTime = 0f;

        next_Spawn_warning.transform.localScale = new Vector3(2.5f, 2.5f, 1f);

        // Placed on the current landing point, so calling this after Set_arrive_point marks where
        // the shell will come down.
        next_Spawn_warning.transform.position= projectiles_arrive_pos;

        next_Spawn_warning.SetActive(true);

        return next_Spawn_warning;
    }
}
