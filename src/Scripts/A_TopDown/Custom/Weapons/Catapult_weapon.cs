/*
 * A projectile weapon that lobs pooled Howitzer_projectile shells at a stored arrival point
 * instead of firing straight. Set_arrive_point aims at the AI brain's target with a random miss
 * distance. WeaponUse then either fires ProjectilesPerShot shells at that point or starts a timed
 * cluster volley around the player character. SpawnProjectile follows the engine's usual
 * spawn-and-spread flow, but it pulls from bullet_pooler and writes the arrival point and the
 * damage area into each shell before activating it. projectiles_arrive_pos is shared state: the
 * aiming, the volley, the shell setup and the warning marker all read or overwrite it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using MoreMountains.Tools;
using MoreMountains.TopDownEngine;
using MoreMountains.Feedbacks;
using Dorsatra.Roguelike.TopDown_Custom;

public class Catapult_weapon : TopDown_Custom_ProjectileWeapon
{
    [MMInspectorGroup("Howitzer", true, 22)]
    public Vector3 projectiles_arrive_pos;
    public MMSimpleObjectPooler bullet_pooler;

    /// <summary>
    /// Only the x component is overwritten, with howitzer_radius, when a shell is set up. y and z
    /// keep their inspector values.
    /// </summary>
    public Vector3 AreaSize;
    public Vector3 AreaOffset;

    public float howitzer_radius = 10f; //곡사포 화살 하나의 피격범위

    public int cluster_count = 5; //소이탄 공격 시 발사되는 포탄 수

    public bool is_Cluster_bomb;

    protected int current_aim_count;
    protected int aiming_count = 3; // 최초 조준 횟수
    /// <summary>
    /// Miss distances in world units. One of them is picked uniformly for each aim.
    /// </summary>
    public float[] aim_offsets = new float[] { 15, 10, 5 }; // 포탄 랜덤 오차범위
    /// <summary>
    /// Cached on the first aim from the Owner's components.
    /// </summary>
    protected AIBrain brain;
    public string bulletPoolerName;

    public void Set_arrive_point()
    {
        if (brain == null)
        {
            brain = Owner.GetComponent<AIBrain>();
        }

        if (current_aim_count < aiming_count)
        {
            current_aim_count++;
        }

        // insideUnitCircle normalized gives a unit 2D direction, which converts to a Vector3 with
        // z = 0. Scaled by the chosen offset, for example direction (0.6, 0.8) with offset 10, it
        // puts the arrival point at the target + (6, 8, 0). The integer Random.Range excludes the
        // upper bound, so indices 0 to 2 are possible.
        Vector3 random_circle = UnityEngine.Random.insideUnitCircle.normalized;
        random_circle *= aim_offsets[UnityEngine.Random.Range(0, aim_offsets.Length)];
        projectiles_arrive_pos = brain.Target.position + random_circle;
    }

    public override void WeaponUse()
    {
        if (bullet_pooler == null)
        {
            // Resolved lazily on first use: the pooler is a child named bulletPoolerName under the
            // scene object "Global_pools".
            bullet_pooler = GameObject.Find("Global_pools").transform.Find(bulletPoolerName).GetComponent<MMSimpleObjectPooler>();
        }

        // In 2D the recoil pushes along transform.right when flipped and along -right otherwise.
        // Without a 2D orientation it pushes back along -forward.
        if ((RecoilForce > 0f) && (_controller != null) && (Owner != null))
        {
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

        // Refreshes SpawnPosition, which the non-cluster loop below passes to every shell.
        DetermineSpawnPosition();

        if (is_Cluster_bomb)
        {
            // The volley runs as a coroutine, so WeaponUse returns at once while the shells keep
            // launching over the following frames.
            StartCoroutine(Spawn_carpet_bomb());
        }
        else
        {
            for (int i = 0; i < ProjectilesPerShot; i++)
            {
                SpawnProjectile(SpawnPosition, i, ProjectilesPerShot);
            }
        }
    }

    // 소이탄 탄막 생성 코루틴 함수
    public IEnumerator Spawn_carpet_bomb()
    {
        Vector3 rightTopArriveVec = new Vector3(
            projectiles_arrive_pos.x - UnityEngine.Random.Range(3, 10),
            projectiles_arrive_pos.y - UnityEngine.Random.Range(3, 10));


        Vector3 leftTopArriveVec = new Vector3(
            projectiles_arrive_pos.x + UnityEngine.Random.Range(3, 10),
            projectiles_arrive_pos.y - UnityEngine.Random.Range(3, 10));


        Vector3 centerArriveVec = projectiles_arrive_pos;

        Vector3 rightBottomArriveVec = new Vector3(
            projectiles_arrive_pos.x - UnityEngine.Random.Range(3, 10),
            projectiles_arrive_pos.y + UnityEngine.Random.Range(3, 10));


        Vector3 leftBottomArriveVec = new Vector3(
            projectiles_arrive_pos.x + UnityEngine.Random.Range(3, 10),
            projectiles_arrive_pos.y + UnityEngine.Random.Range(3, 10));

        // Each shell aims at the player character's position plus integer offsets from -7 to 6 on
        // x and y, launches from this weapon's position with a total of 1 (so no spread remap),
        // and then waits 0.2 to 0.5 seconds. When the loop ends, projectiles_arrive_pos holds the
        // last shell's point until the next aim overwrites it.
        for (int i = 0; i < cluster_count; i++)
        {
            projectiles_arrive_pos = new Vector3(
                TopDown_custom_myCharacter.instance.transform.position.x + UnityEngine.Random.Range(-7, 7),
                TopDown_custom_myCharacter.instance.transform.position.y + UnityEngine.Random.Range(-7, 7));

            SpawnPosition = transform.position;
            SpawnProjectile(SpawnPosition, i, 1);

            yield return new WaitForSeconds(UnityEngine.Random.Range(0.2f, 0.5f));
        }
    }

    public override GameObject SpawnProjectile(Vector3 spawnPosition, int projectileIndex, int totalProjectiles, bool triggerObjectActivation = true)
    {
        // Returns null with nothing spawned when the pool has no object to give.
        GameObject nextGameObject = bullet_pooler.GetPooledGameObject();

        if (nextGameObject == null) { return null; }
        if (nextGameObject.GetComponent<MMPoolableObject>() == null)
        {
            throw new Exception(gameObject.name + " is trying to spawn objects that don't have a PoolableObject component.");
        }

        nextGameObject.transform.position = spawnPosition;
        // A projectile spawn transform, when present, overrides the position passed in.
        if (_projectileSpawnTransform != null)
        {
            nextGameObject.transform.position = _projectileSpawnTransform.position;
        }

        // The arrival point and the damage area are written into the shell before it is activated
        // below.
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

        nextGameObject.gameObject.SetActive(true);


        if (projectile != null)
        {
            if (RandomSpread)
            {
                _randomSpreadDirection.x = UnityEngine.Random.Range(-Spread.x, Spread.x);
                _randomSpreadDirection.y = UnityEngine.Random.Range(-Spread.y, Spread.y);
                _randomSpreadDirection.z = UnityEngine.Random.Range(-Spread.z, Spread.z);
            }
            else
            {
                // Without random spread, each index is spread evenly across [-Spread, Spread]. For
                // example, with 3 shells and Spread.x = 20, indices 0, 1 and 2 get -20, 0 and 20
                // degrees. A single shell gets no spread.
                if (totalProjectiles > 1)
                {
                    _randomSpreadDirection.x = MMMaths.Remap(projectileIndex, 0, totalProjectiles - 1, -Spread.x, Spread.x);
                    _randomSpreadDirection.y = MMMaths.Remap(projectileIndex, 0, totalProjectiles - 1, -Spread.y, Spread.y);
                    _randomSpreadDirection.z = MMMaths.Remap(projectileIndex, 0, totalProjectiles - 1, -Spread.z, Spread.z);
                }
                else
                {
                    _randomSpreadDirection = Vector3.zero;
                }
            }
            // The spread components are Euler angles in degrees, rotating the weapon's forward or
            // right axis.
            Quaternion spread = Quaternion.Euler(_randomSpreadDirection);

            if (Owner == null)
            {
                projectile.SetDirection(spread * transform.forward, transform.rotation, true);
            }
            else
            {
                if (Owner.CharacterDimension == Character.CharacterDimensions.Type3D)
                {
                    projectile.SetDirection(spread * transform.forward, transform.rotation, true);
                }
                else
                {
                    // 2D owners fire along transform.right, mirrored when the weapon is flipped.
                    Vector3 direction = spread * transform.right * (Flipped ? -1 : 1);
                    if (Owner.Orientation2D != null)
                    {
                        projectile.SetDirection(direction, transform.rotation, Owner.Orientation2D.IsFacingRight);
                    }
                    else
                    {
                        projectile.SetDirection(direction, transform.rotation, true);
                    }
                }
            }

            if ((RotateWeaponOnSpread))
            {
                // The spread builds up in the weapon's own rotation from shot to shot while this
                // option is on.
                this.transform.rotation = this.transform.rotation * spread;
            }
        }

        // we activate the object (so it gets to move around by itself, instantiate its FX, etc)
        if (triggerObjectActivation)
        {
            // Signals the poolable object that spawning is finished, once its position, direction
            // and owner are all set.
            if (nextGameObject.GetComponent<MMPoolableObject>() != null)
            {
                nextGameObject.GetComponent<MMPoolableObject>().TriggerOnSpawnComplete();
            }
        }

        return nextGameObject;
    }

    public void Setting_howitzer_projectile(GameObject nextGameObject)
    {
        Howitzer_projectile poolBullet = nextGameObject.GetComponent<Howitzer_projectile>();

        // The radius goes into x only. The whole vector is then handed to the shell as its damage
        // area.
        AreaSize.x = howitzer_radius;

        poolBullet.arrivePos = projectiles_arrive_pos;
        poolBullet.damage_zone_radius = AreaSize;
    }

    public GameObject Spawn_damage_zone_sprite()
    {
        // Takes a marker from the "Spawn_warning_pool" child of "Global_pools" and places it at
        // the current arrival point, scaled to 2.5 on x and y.
        GameObject nextGameObject = GameObject.Find("Global_pools").transform.Find("Spawn_warning_pool").GetComponent<MMSimpleObjectPooler>().GetPooledGameObject();

        // A LifeTime of 0 keeps a MoreMountains poolable object alive until something else
        // disables it, so whoever calls this is responsible for removing the marker.
        nextGameObject.GetComponent<MMPoolableObject>().LifeTime = 0;
        nextGameObject.transform.localScale = new Vector3(2.5f, 2.5f, 1);
        nextGameObject.transform.position = projectiles_arrive_pos;

        nextGameObject.SetActive(true);

        return nextGameObject;
    }
}
