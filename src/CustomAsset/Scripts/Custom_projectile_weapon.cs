/*
 * Spawns pooled projectiles for enemy attacks, either aimed straight at a target or fanned out in
 * a sector. The engine's Initialization is turned off. Custom_Initialization picks the pooler
 * lazily, on the first spawn or through Setting_Weapon_Options, and points target at the object
 * tagged Player. WeaponUse and Weapon_Use_Custom_Transform apply recoil and feedback before
 * spawning through the overridden SpawnProjectile. The sector coroutines each pull one projectile
 * per frame from the same ObjectPooler. All of these paths share the stored speed, spawn
 * transform, target and pool name.
 */
using System;
using System.Collections;
using MoreMountains.Feedbacks;
using MoreMountains.TopDownEngine;
using MoreMountains.Tools;
using UnityEngine;

public class Custom_projectile_weapon : ProjectileWeapon
{
    /// <summary>
    /// Played once per spawn attempt, before the pool is asked for an object.
    /// </summary>
    public MMFeedbacks use_feedbacks;
    /// <summary>
    /// Given as owner to the Dispersed_Projectile of each projectile from the Transform-target
    /// sector overload and Projectile_Shoot_Sector_Form.
    /// </summary>
    public Character weapon_owner;

    [MMInspectorGroup("Custom_Setting", true, 23)]
    public SpriteRenderer sprite_renderer;
    public Transform left_shoot_point;
    public Transform right_shoot_point;
    /// <summary>
    /// Pool passed to Dispersed_Projectile.Init. Change_Pool_Projectile can also make it the main
    /// ObjectPooler.
    /// </summary>
    public MMObjectPooler star_pooler;
    private Transform target;
    private float projectile_speed;
    /// <summary>
    /// When this is non-empty, it overrides any pooler component on this object: the global simple
    /// pool is tried first, then the multi pool.
    /// </summary>
    private string pool_name;
    private bool special_projectile;
    /// <summary>
    /// Only Setting_Weapon_Options sets this. While it is false, each spawn path calls
    /// Custom_Initialization again.
    /// </summary>
    private bool is_init;
    /// <summary>
    /// Stops the sector coroutines mid-fan when the weapon is disabled.
    /// </summary>
    private void OnDisable()
    {
        StopAllCoroutines();
    }
    /// <summary>
    /// Call this only after Custom_Initialization has chosen a pool. Before that, the first spawn
    /// runs Custom_Initialization, which replaces ObjectPooler again.
    /// </summary>
    public void Change_Pool_Projectile()
    {
        ObjectPooler = star_pooler;
    }

    public override void WeaponUse()
    {
        // For owners with Orientation2D, recoil pushes along +right when Flipped and along -right
        // otherwise. For owners without it, recoil pushes along -forward.
        if (RecoilForce > 0)
        {
            // recoil
            if ((_controller != null) && (Owner != null))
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
        }

        // feedback
        TriggerWeaponUsedFeedback();
        // Every projectile uses the same SpawnPosition. The overridden SpawnProjectile ignores the
        // index and aims each projectile at target.
        DetermineSpawnPosition();
        for (int i = 0; i < ProjectilesPerShot; i++) // we instantiate as many projectiles as requested
        {
            SpawnProjectile(SpawnPosition, i, ProjectilesPerShot, true);
        }
    }


    /// <summary>
    /// Uses the same recoil and feedback as WeaponUse, but spawns from the left or right shoot
    /// point chosen by sprite_renderer.flipX and gives each projectile's Dispersed_Projectile the
    /// star_pooler.
    /// </summary>
    public void Weapon_Use_Custom_Transform()
    {
        if (RecoilForce > 0)
        {
            // recoil
            if ((_controller != null) && (Owner != null))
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
        }
        TriggerWeaponUsedFeedback();
        DetermineSpawnPosition();
        Vector3 shootPosition;
        if (sprite_renderer.flipX)
        {
            shootPosition = left_shoot_point.position; //shootPosition
        }
        else
        {
            shootPosition = right_shoot_point.position; //shootPosition
        }

        for (int i = 0; i < ProjectilesPerShot; i++)
        {
            // When the pool is empty, SpawnProjectile returns null and the Dispersed_Projectile
            // setup is skipped.
            SpawnProjectile(shootPosition, i, ProjectilesPerShot, true)?.GetComponent<Dispersed_Projectile>().Init(star_pooler);
        }
    }
    /// <summary>
    /// This speed is used by SpawnProjectile and by the two sector coroutines that take no speed
    /// argument.
    /// </summary>
    public void Setting_Weapon_Projectile_Speed(float speed)
    {
        projectile_speed = speed;
    }

    /// <summary>
    /// One-shot setup: once is_init is true, later calls are ignored. Custom_Initialization runs
    /// after the fields are stored, so pool_name is already set when the pool is chosen. It also
    /// reassigns target to the Player-tagged object.
    /// </summary>
    public void Setting_Weapon_Options(Transform target, Transform shoot_point, float speed, String pool_name = null, bool special_projectile = false)
    {
        if (is_init == true)
            return;
        this.target = target;
        this._projectileSpawnTransform = shoot_point;
        projectile_speed = speed;
        this.pool_name = pool_name;
        this.special_projectile = special_projectile;
        Custom_Initialization();
        is_init = true;
    }

    /// <summary>
    /// Spawns one projectile at spawnPosition plus direction times three and rotates it to face
    /// direction; e.g. spawnPosition (0,0) and direction (0,1) give position (0,3) and a 90°
    /// rotation. Returns null when the pool is empty, and throws when the pooled object lacks
    /// MMPoolableObject.
    /// </summary>
    public GameObject SpawnProjectile_Set_Infos(Vector3 spawnPosition, Vector3 direction, float projectilespeed, bool triggerObjectActivation = true)
    {
        use_feedbacks?.PlayFeedbacks();
        if (is_init == false)
            Custom_Initialization();
        // we get the next object in the pool and make sure it's not null
        GameObject nextGameObject = ObjectPooler.GetPooledGameObject();

        // mandatory checks
        if (nextGameObject == null) { return null; }
        if (nextGameObject.GetComponent<MMPoolableObject>() == null)
        {
            throw new System.Exception(gameObject.name + " is trying to spawn objects that don't have a PoolableObject component.");
        }
        Vector3 pos = spawnPosition + direction * 3f;
        nextGameObject.transform.position = pos; //spawnPosition

        Projectile projectile = nextGameObject.GetComponent<Projectile>();
        if (projectile != null)
        {
            projectile.SetWeapon(this);
            if (Owner != null)
            {
                projectile.SetOwner(Owner.gameObject);
            }
        }

        nextGameObject.gameObject.SetActive(true);

        float angle = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg;
        Quaternion rotation = Quaternion.Euler(new Vector3(0, 0, angle));
        projectile.SetDirection(direction, rotation, true);
        projectile.Speed = projectilespeed;

        // we activate the object
        if (triggerObjectActivation)
        {
            if (nextGameObject.GetComponent<MMPoolableObject>() !=null)
                nextGameObject.GetComponent<MMPoolableObject>().TriggerOnSpawnComplete();
        }

        return (nextGameObject);

    }

    /// <summary>
    /// Fans count projectiles across angle degrees centred on pivot_foward, one per frame. Each
    /// projectile carries an Explosion_Projectile_Creator set up with dmg and the explosion
    /// timings. The point transform_correction_value along the current direction must be valid on
    /// the PolyNav mesh; if it is not, that slot is skipped within the same frame and the fan
    /// simply rotates on.
    /// </summary>
    public IEnumerator Projectile_Shoot_Sector_Form_To_Target(Vector2 pivot_foward,
        Vector3 spawn_position, int count, int explosion_count, float explosion_start_interval_time, float explosion_interval_time, float angle, int dmg, float speed, float transform_correction_value, bool triggerObjectActivation = true)
    {
        Vector2 start_direction = pivot_foward; //방향
        // The fan starts at +angle/2 and steps by -angle/(count-1); e.g. angle 60 and count 3 give
        // +30°, 0° and -30°.
        Quaternion fisrt_rotation = Quaternion.Euler(0, 0, angle * 0.5f);
        Quaternion plus_rotation = Quaternion.Euler(0, 0, -(angle / (count - 1)));
        start_direction = fisrt_rotation * start_direction;
        for(int i = 0; i < count; i++)
        {
            
            // Either a missing pooler or an uninitialised weapon triggers Custom_Initialization.
            if(null == ObjectPooler)
                Custom_Initialization();
            use_feedbacks?.PlayFeedbacks();
            if (is_init == false)
                Custom_Initialization();
            GameObject nextGameObject = ObjectPooler.GetPooledGameObject();

            // An empty pool ends the whole fan, not just this slot.
            if(nextGameObject == null)
            {
                yield break;
            }
            if (nextGameObject.GetComponent<MMPoolableObject>() == null)
            {
                throw new System.Exception(gameObject.name + " is trying to spawn objects that don't have a PoolableObject component.");
            }
            Vector2 v = start_direction.normalized * transform_correction_value;
            Vector2 setting_pos = new Vector2(spawn_position.x + v.x, spawn_position.y + v.y);
            if(PolyNav.PolyNav2D.current.PointIsValid(setting_pos) == true)
            {
                nextGameObject.transform.position = setting_pos; //spawnPosition

                // A set spawn transform takes precedence. In that case the offset point only
                // decides whether the slot fires.
                if(_projectileSpawnTransform != null)
                {
                    nextGameObject.transform.position = _projectileSpawnTransform.position;
                }


                Projectile projectile = nextGameObject.GetComponent<Projectile>();
                if (projectile != null)
                {
                    projectile.SetWeapon(this);
                    if (Owner != null)
                    {
                        projectile.SetOwner(Owner.gameObject);
                    }
                }
                float _angle = Mathf.Atan2(start_direction.y, start_direction.x) * Mathf.Rad2Deg;
                // The weapon itself is rotated to the shot angle, and that rotation is handed to
                // the projectile below.
                transform.rotation = Quaternion.Euler(new Vector3(0, 0, _angle));
                //true 오브젝트 커스텀 셋팅
                nextGameObject.GetComponent<Explosion_Projectile_Creator>().Init(dmg, explosion_start_interval_time, explosion_interval_time, explosion_count);

                projectile.gameObject.SetActive(true);

                projectile.SetDirection(start_direction, transform.rotation, true);
                projectile.Speed = speed;

                // we activate the object
                if (triggerObjectActivation)
                {
                    if (nextGameObject.GetComponent<MMPoolableObject>() != null)
                        nextGameObject.GetComponent<MMPoolableObject>().TriggerOnSpawnComplete();
                }
                // The coroutine yields only after a projectile is spawned, so skipped slots take
                // no frame.
                start_direction = plus_rotation * start_direction;
                yield return null;
            }
            else
            {
                start_direction = plus_rotation * start_direction;
            }
            

        }
    }


    /// <summary>
    /// Fans count projectiles around the direction from _projectileSpawnTransform to the given
    /// target, one per frame, using the same angular stepping as the positional overload. Each
    /// projectile spawns at the left or right shoot point by sprite flip, gets a
    /// Dispersed_Projectile tied to star_pooler and weapon_owner, and flies at projectile_speed.
    /// _projectileSpawnTransform must be set before this runs.
    /// </summary>
    public IEnumerator Projectile_Shoot_Sector_Form_To_Target(Transform target,
        int count, float angle, bool triggerObjectActivation = true)
    {
        Vector3 start_direction = (target.position - _projectileSpawnTransform.position).normalized; //방향
        Quaternion fisrt_rotation = Quaternion.Euler(0, 0, angle * 0.5f);
        Quaternion plus_rotation = Quaternion.Euler(0, 0, -(angle / (count - 1)));
        start_direction = fisrt_rotation * start_direction;
        for (int i = 0; i < count; i++)
        {

            use_feedbacks?.PlayFeedbacks();
            if (is_init == false)
                Custom_Initialization();
            GameObject nextGameObject = ObjectPooler.GetPooledGameObject();

            if (nextGameObject == null)
            {
                yield break;
            }
            if (nextGameObject.GetComponent<MMPoolableObject>() == null)
            {
                throw new System.Exception(gameObject.name + " is trying to spawn objects that don't have a PoolableObject component.");
            }
            Vector3 shootPosition;
            if (sprite_renderer.flipX)
            {
                shootPosition = left_shoot_point.position; //shootPosition
            }
            else
            {
                shootPosition = right_shoot_point.position; //shootPosition
            }
            nextGameObject.transform.position = shootPosition;
            Projectile projectile = nextGameObject.GetComponent<Projectile>();
            if (projectile != null)
            {
                projectile.SetWeapon(this);
                if (Owner != null)
                {
                    projectile.SetOwner(Owner.gameObject);
                }
            }

            //true 오브젝트 커스텀 셋팅
            var script = projectile.GetComponent<Dispersed_Projectile>();
            script.Init(star_pooler);


            script.owner = weapon_owner;
            script.is_init =true;
            projectile.gameObject.SetActive(true);

            // The rotation faces the current fan direction, unlike Projectile_Shoot_Sector_Form,
            // which passes the weapon's own rotation.
            float _angle =  Mathf.Atan2(start_direction.y, start_direction.x) * Mathf.Rad2Deg;
            projectile.SetDirection(start_direction,Quaternion.Euler(new Vector3(0, 0, _angle)), true);
            projectile.Speed = projectile_speed;

            // we activate the object
            if (triggerObjectActivation)
            {
                if (nextGameObject.GetComponent<MMPoolableObject>() != null)
                    nextGameObject.GetComponent<MMPoolableObject>().TriggerOnSpawnComplete();
            }
            start_direction = plus_rotation * start_direction;
            yield return null;
        }
    }


    /// <summary>
    /// Works like the Transform overload, with three differences: it aims at the stored target
    /// field, spawns at spawn_position unless _projectileSpawnTransform is set, and does not call
    /// Init on the Dispersed_Projectile.
    /// </summary>
    public IEnumerator Projectile_Shoot_Sector_Form(Vector3 spawn_position, int count, float angle, bool triggerObjectActivation = true)
    {
        Vector3 start_direction = (target.position - _projectileSpawnTransform.position).normalized; //방향
        Quaternion fisrt_rotation = Quaternion.Euler(0, 0, angle * 0.5f);
        Quaternion plus_rotation = Quaternion.Euler(0, 0, -(angle / (count - 1)));
        start_direction = fisrt_rotation * start_direction;
        for (int i = 0; i < count; i++)
        {
            use_feedbacks?.PlayFeedbacks();
            if (is_init == false)
                Custom_Initialization();
            GameObject nextGameObject = ObjectPooler.GetPooledGameObject();

            if (nextGameObject == null)
            {
                yield break;
            }
            if (nextGameObject.GetComponent<MMPoolableObject>() == null)
            {
                throw new System.Exception(gameObject.name + " is trying to spawn objects that don't have a PoolableObject component.");
            }
            nextGameObject.transform.position = spawn_position; //spawnPosition

            if (_projectileSpawnTransform != null)
            {
                nextGameObject.transform.position = _projectileSpawnTransform.position;
            }
                

            Projectile projectile = nextGameObject.GetComponent<Projectile>();
            if (projectile != null)
            {
                projectile.SetWeapon(this);
                if (Owner != null)
                {
                    projectile.SetOwner(Owner.gameObject);
                }
            }

            //true 오브젝트 커스텀 셋팅
            var script = projectile.GetComponent<Dispersed_Projectile>();

            script.owner = weapon_owner;
            script.is_init = true;
            projectile.gameObject.SetActive(true);

            // Every projectile gets the weapon's current rotation, whatever its fan direction.
            projectile.SetDirection(start_direction, transform.rotation, true);
            projectile.Speed = projectile_speed;

            // we activate the object
            if (triggerObjectActivation)
            {
                if (nextGameObject.GetComponent<MMPoolableObject>() != null)
                    nextGameObject.GetComponent<MMPoolableObject>().TriggerOnSpawnComplete();
            }
            start_direction = plus_rotation * start_direction;
            yield return null;
        }
    }




    /// <summary>
    /// Used by WeaponUse and Weapon_Use_Custom_Transform. It ignores the index and count, places
    /// the projectile at spawnPosition, and aims it from _projectileSpawnTransform toward target at
    /// projectile_speed.
    /// </summary>
    public override GameObject SpawnProjectile(Vector3 spawnPosition, int projectileIndex, int totalProjectiles, bool triggerObjectActivation = true)
    {
        use_feedbacks?.PlayFeedbacks();
        if (is_init == false)
            Custom_Initialization();
        // we get the next object in the pool and make sure it's not null
        GameObject nextGameObject = ObjectPooler.GetPooledGameObject();

        // mandatory checks
        if (nextGameObject == null) { return null; }
        if (nextGameObject.GetComponent<MMPoolableObject>() == null)
        {
            throw new System.Exception(gameObject.name + " is trying to spawn objects that don't have a PoolableObject component.");
        }

        if (_projectileSpawnTransform != null)
            nextGameObject.transform.position = _projectileSpawnTransform.position;
        
        nextGameObject.transform.position = spawnPosition;

        Projectile projectile = nextGameObject.GetComponent<Projectile>();
        if (projectile != null)
        {
            projectile.SetWeapon(this);
            if (Owner != null)
            {
                projectile.SetOwner(Owner.gameObject);
            }
        }

        nextGameObject.gameObject.SetActive(true);

        // The direction comes from the spawn transform, not from spawnPosition, so shots from
        // offset shoot points travel parallel to that line.
        Vector2 direction = (target.position - _projectileSpawnTransform.position).normalized;
        float angle = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg;
        Quaternion rotation = Quaternion.Euler(new Vector3(0, 0, angle));
        projectile.SetDirection(direction, rotation, true);
        projectile.Speed = projectile_speed;

        // we activate the object
        if (triggerObjectActivation)
        {
            if (nextGameObject.GetComponent<MMPoolableObject>() != null)
                nextGameObject.GetComponent<MMPoolableObject>().TriggerOnSpawnComplete();
        }

        return (nextGameObject);
    }
    /// <summary>
    /// Chooses ObjectPooler once, in this order: a multiple pooler on this object, then a simple
    /// pooler that overrides it, then a named global pool that overrides both. If none is found, it
    /// warns and returns without marking the pool initialised, so the next spawn retries. target is
    /// reassigned to the Player-tagged object on every call.
    /// </summary>
    void Custom_Initialization()
    {
        target = GameObject.FindGameObjectWithTag("Player").transform;
        _weaponAim = this.GetComponent<WeaponAim>();

        if (!_poolInitialized)
        {
            MMMultipleObjectPooler objectPooler = this.gameObject.GetComponent<MMMultipleObjectPooler>();
            if (objectPooler != null)
            {
                ObjectPooler = objectPooler;                
            }
            MMSimpleObjectPooler simple_objectPooler = this.gameObject.GetComponent<MMSimpleObjectPooler>();
            if (this.gameObject.GetComponent<MMSimpleObjectPooler>() != null)
            {
                ObjectPooler = simple_objectPooler;
            }
            if (!string.IsNullOrEmpty(pool_name))
            {
                //커스텀 셋팅
                ObjectPooler = null;

                ObjectPooler = GlobalPoolManager.instance.ReturnPool(pool_name);
                if (ObjectPooler == null)
                    ObjectPooler = GlobalPoolManager.instance.ReturnMultiPool(pool_name);
            }
            if (ObjectPooler == null)
            {
                Debug.LogWarning(name + " : no object pooler (simple or multiple) is attached to this Projectile Weapon, it won't be able to shoot anything.");
                return;
            }

            if (FlipWeaponOnCharacterFlip)
            {
                // Stores a mirrored offset for flipped characters; e.g. offset (1, 0.5) becomes
                // (1, -0.5).
                _flippedProjectileSpawnOffset = ProjectileSpawnOffset;
                _flippedProjectileSpawnOffset.y = -_flippedProjectileSpawnOffset.y;
            }

            _poolInitialized = true;
        }

    }
    /// <summary>
    /// Skips the engine's setup. Custom_Initialization does this weapon's setup on demand instead.
    /// </summary>
    public override void Initialization()
    {
        return;
    }
}
