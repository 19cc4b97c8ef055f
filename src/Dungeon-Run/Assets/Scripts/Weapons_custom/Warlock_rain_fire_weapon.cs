/*
 * Projectile weapon that fires lobbed projectiles from its own pool. Each projectile gets a
 * landing point, a zone size and a warning marker placed at that landing point. WeaponUse applies
 * recoil and feedback, then either fires ProjectilesPerShot projectiles at once, or, in cluster
 * mode, starts a coroutine that drops cluster_count projectiles at random points around the player
 * with random gaps between them. SpawnProjectile copies the TopDownEngine spawn steps but pulls
 * from rain_bullet_pooler. It works with Howitzer_projectile and calls Setting_howitzer_projectile
 * before the object is activated.
 */
using System.Collections;
using System.Collections.Generic;
using MoreMountains.TopDownEngine;
using UnityEngine;
using MoreMountains.Tools;
using MoreMountains.Feedbacks;
using Dorsatra.Roguelike.TopDown_Custom;
public class Warlock_rain_fire_weapon : TopDown_Custom_ProjectileWeapon
{
    [MMInspectorGroup("Howitzer", true, 22)]
    public Vector3 projectiles_arrive_pos;
    public MMSimpleObjectPooler rain_bullet_pooler;
    /// <summary>
    /// Only the x component is overwritten, from howitzer_radius, each time a projectile is set up.
    /// The y and z components keep their inspector values.
    /// </summary>
    public Vector3 AreaSize; // zone size
    public Vector3 AreaOffset; // zone center
    public float howitzer_radius = 10f;

    public int cluster_count = 5;
    public bool is_Cluster_bomb;
  
    public override void WeaponUse()
    {
        // Recoil applies only when RecoilForce is positive and a controller and an owner exist.
        if (RecoilForce > 0)
        {
            if (_controller != null)
            {
                if (Owner != null)
                {
                    if (Owner.Orientation2D != null)
                    {
                        // With a 2D orientation, the recoil direction follows Flipped along the
                        // weapon's right axis. Without one, it pushes along the weapon's backward
                        // axis.
                        if (Flipped)
                        {
                            // right
                            _controller.Impact(transform.right, RecoilForce);
                        }
                        else
                        {
                            // left
                            _controller.Impact(-transform.right, RecoilForce);
                        }
                    }
                    else
                    {
                        _controller.Impact(-transform.forward, RecoilForce);
                    }

                }
            }
        }

        TriggerWeaponUsedFeedback();
        // Runs before SpawnPosition is read for the non-cluster shots. The cluster coroutine sets
        // SpawnPosition itself.
        DetermineSpawnPosition();

        if (is_Cluster_bomb)
        {
            StartCoroutine(Spawn_carpet_bomb());
        }
        else
        {
            // Every shot in this loop shares the same projectiles_arrive_pos. Only the spread
            // index changes.
            for (int i = 0; i < ProjectilesPerShot; i++)
            {
                SpawnProjectile(SpawnPosition, i, ProjectilesPerShot, true);
            }
        }
    }
    public IEnumerator Spawn_carpet_bomb()
    {
        for (int i = 0; i < cluster_count; i++)
        {
            // The integer overload of Random.Range returns -7 to 6. Each offset is therefore a
            // whole number, so a player at (10, 3) gets landing points from (3, -4) to (16, 9). z
            // is left at 0.
            projectiles_arrive_pos = new Vector3(TopDown_custom_myCharacter.instance.transform.position.x + Random.Range(-7, 7), TopDown_custom_myCharacter.instance.transform.position.y + Random.Range(-7, 7)) ;
            SpawnPosition = transform.position;
            // A total of 1 makes the even spread collapse to zero, so cluster bombs get no angular
            // spread unless RandomSpread is set.
            SpawnProjectile(SpawnPosition, i, 1, true);
            // A new wait of 0.2 to 0.5 s, chosen at random, separates each cluster bomb.
            yield return new WaitForSeconds(Random.Range(0.2f, 0.5f));
        }
    }

    public override GameObject SpawnProjectile(Vector3 spawnPosition, int projectileIndex, int totalProjectiles, bool triggerObjectActivation = true)
    {
        // When the pool returns nothing, the method returns null without setting anything up.
        GameObject nextGameObject = rain_bullet_pooler.GetPooledGameObject();

        // mandatory checks
        if (nextGameObject == null) { return null; }
        if (nextGameObject.GetComponent<MMPoolableObject>() == null)
        {
            throw new System.Exception(gameObject.name + " is trying to spawn objects that don't have a PoolableObject component.");
        }
        // we position the object
        nextGameObject.transform.position = spawnPosition;
        // A configured spawn transform overrides the position passed in.
        if (_projectileSpawnTransform != null)
        {
            nextGameObject.transform.position = _projectileSpawnTransform.position;
        }
        // Landing point, zone size and warning marker are given to the projectile before it is
        // activated.
        Setting_howitzer_projectile(nextGameObject);
        // we get the Projectile component
        Howitzer_projectile projectile = nextGameObject.GetComponent<Howitzer_projectile>();
        if (projectile != null)
        {
            projectile.SetWeapon(this);
            if (Owner != null)
            {
                // The owner is set here to the character. After activation it is set again, to the
                // weapon's parent object.
                projectile.SetOwner(Owner.gameObject);
            }
        }

        // we activate the object
        nextGameObject.gameObject.SetActive(true);
        // we set its owner
        if (projectile != null)
        {
            projectile.SetOwner(gameObject.transform.parent.gameObject);
        }


        if (projectile != null)
        {
            if (RandomSpread)
            {
                // The float overload of Random.Range is used, so each axis gets any angle between
                // minus and plus the Spread value.
                _randomSpreadDirection.x = Random.Range(-Spread.x, Spread.x);
                _randomSpreadDirection.y = Random.Range(-Spread.y, Spread.y);
                _randomSpreadDirection.z = Random.Range(-Spread.z, Spread.z);
            }
            else // we spread shots evenly
            {
                if (totalProjectiles > 1)
                {
                    // Spreads the shots evenly. With 3 projectiles and Spread.x of 10, indexes 0,
                    // 1 and 2 map to -10, 0 and 10.
                    _randomSpreadDirection.x = MMMaths.Remap(projectileIndex, 0, totalProjectiles - 1, -Spread.x, Spread.x);
                    _randomSpreadDirection.y = MMMaths.Remap(projectileIndex, 0, totalProjectiles - 1, -Spread.y, Spread.y);
                    _randomSpreadDirection.z = MMMaths.Remap(projectileIndex, 0, totalProjectiles - 1, -Spread.z, Spread.z);
                }
                else
                {
                    _randomSpreadDirection = Vector3.zero;
                }
            }

            Quaternion spread = Quaternion.Euler(_randomSpreadDirection);

            // if the Owner of the weapon is not null (i.e. it's carried by a Character), we determine a spawn position/rotation
            if (Owner == null)
            {
                projectile.SetDirection(spread * transform.forward, transform.rotation);
            }
            else
            {
                // if what's shooting is an Idle component, we determine that we're in 3D, and we move the projectile accordingly
                if (Owner.CharacterDimension == Character.CharacterDimensions.Type3D)
                {
                    projectile.SetDirection(spread * transform.forward, transform.rotation);
                }
                else if (Owner.CharacterDimension == Character.CharacterDimensions.Type2D)
                {
                    // In 2D, the shot goes along the weapon's right axis, negated when Flipped.
                    Vector3 newDirection = spread * transform.right * (Flipped ? -1 : 1);
                    // we handle the case of Topdown
                    if (Owner.Orientation2D != null)
                    {
                        projectile.SetDirection(newDirection, transform.rotation, Owner.Orientation2D.IsFacingRight);
                    }
                    else
                    {
                        projectile.SetDirection(newDirection, transform.rotation, true);
                    }
                }
            }

            // we reset our weapon's rotation
            if (RotateWeaponOnSpread)
            {
                // When RotateWeaponOnSpread is set, each shot rotates the weapon by its spread
                // angle.
                this.transform.rotation = this.transform.rotation * spread;
            }
        }

        // we trigger an object spawn event
        if (triggerObjectActivation)
        {
            // When triggerObjectActivation is set, the poolable's spawn-complete event is raised.
            if (nextGameObject.GetComponent<MMPoolableObject>() != null)
            {
                nextGameObject.GetComponent<MMPoolableObject>().TriggerOnSpawnComplete();
            }
        }

        return (nextGameObject);


    }
    public void Setting_howitzer_projectile(GameObject nextGameObject)
    {
        // Throws if the pooled object has no Howitzer_projectile component.
        Howitzer_projectile projectile = nextGameObject.GetComponent<Howitzer_projectile>();
        AreaSize.x = howitzer_radius;
        projectile.arrivePos = this.projectiles_arrive_pos;
        projectile.damage_zone_radius = AreaSize;
        // A new warning marker is taken from its pool for every projectile.
        projectile.damage_zone_sprite = Spawn_damage_zone_sprite();
    }
    public GameObject Spawn_damage_zone_sprite()
    {
        GameObject nextGameObject;
        // Global_pools and its Spawn_warning_pool child are looked up by name on every call.
        nextGameObject = GameObject.Find("Global_pools").transform.Find("Spawn_warning_pool").GetComponent<MMSimpleObjectPooler>().GetPooledGameObject();
        // we position the object
        nextGameObject.GetComponent<MMPoolableObject>().LifeTime = 0;
        nextGameObject.transform.localScale = new Vector3(2.5f, 2.5f, 1);
        nextGameObject.transform.position = this.projectiles_arrive_pos;
        nextGameObject.SetActive(true);
        return nextGameObject;
    }
}
