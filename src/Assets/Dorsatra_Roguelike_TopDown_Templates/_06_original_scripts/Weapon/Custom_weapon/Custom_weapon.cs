/*
 * A weapon that other components call to spawn pooled projectiles, explosions and remote bombs
 * with a damage and position they supply. Initialization registers it with the player and finds
 * its default pooler. Each public spawn method picks a pooler and flags, then hands off to
 * Spawn_custom_object. Spawn_custom_object positions the object, writes damage through Set_damage,
 * sets weapon and owner, activates it, then aims projectiles using spread, back-firing or a nearby
 * enemy. Damage written onto a spawned bomb's own Custom_weapon is passed on to that bomb's later
 * explosion.
 */
using System;
using UnityEngine;
using MoreMountains.Tools;
using MoreMountains.TopDownEngine;
using Dorsatra.Roguelike.TopDown_Custom;

/// <summary>
/// 애드온, 드론, 폭탄 등이 쓰는 커스텀 무기 (호출한 쪽이 데미지와 위치를 정해서 풀러에서 꺼내 발사)
/// </summary>
public class Custom_weapon : TopDown_custom_weapon
{
    [Header("투사체")]
    public MMSimpleObjectPooler Custom_weapon_ObjectPooler;
    /// <summary>
    /// When assigned, it overrides the position each spawn method receives.
    /// </summary>
    public Transform _projectileSpawnTransform;
    public Vector3 Spread = Vector3.zero;
    public bool RandomSpread;
    public Vector3 _randomSpreadDirection;
    /// <summary>
    /// The owner used when the inherited Owner is unset.
    /// </summary>
    protected Character player_character;

    [Header("폭발")]
    public MMSimpleObjectPooler custom_hitable_explosion_pooler;
    public int customHitableExplosionDamage;
    public MMSimpleObjectPooler bee_explosion_pooler;
    public MMSimpleObjectPooler mushroom_explosion_pooler;

    [Header("리모트 폭탄")]
    public Vector3 arrive_pos;
    public MMSimpleObjectPooler normal_cube_bomb_pooler;
    public MMSimpleObjectPooler normal_sphere_bomb_pooler;
    public MMSimpleObjectPooler special_cube_bomb_pooler;
    public MMSimpleObjectPooler special_sphere_bomb_pooler;
    public bool is_normal_remote;
    /// <summary>
    /// Written by Set_damage when this weapon sits on a spawned normal remote bomb.
    /// </summary>
    public int normal_bomb_damage;
    public MMSimpleObjectPooler normal_explosion_pooler;
    public bool is_special_remote;
    /// <summary>
    /// Written by Set_damage when this weapon sits on a spawned special remote bomb.
    /// </summary>
    public int special_bomb_damage;
    public MMSimpleObjectPooler special_explosion_pooler;

    /// <summary>
    /// 플레이어를 투사체 주인으로 잡고 풀러를 찾는다 (무기 상태 머신과 뒤집기는 쓰지 않음)
    /// </summary>
    public override void Initialization()
    {
        if (TopDown_custom_myCharacter.instance != null)
        {
            player_character = TopDown_custom_myCharacter.instance;
            // The Contains check stops repeated initialization from adding this weapon to the
            // player's list twice.
            if (!TopDown_custom_myCharacter.instance.myWeapons.Contains(this))
            {
                TopDown_custom_myCharacter.instance.myWeapons.Add(this);
            }
        }

        if (Custom_weapon_ObjectPooler == null)
        {
            // Falls back to a pooler on the same GameObject when none is assigned.
            Custom_weapon_ObjectPooler = GetComponent<MMSimpleObjectPooler>();
        }
    }

    public GameObject SpawnProjectile(int damage, Vector3 spawnPosition, int projectileIndex = 0, int totalProjectiles = 1, bool triggerObjectActivation = true, bool TargetEnemy = false)
    {
        return Spawn_custom_object(Custom_weapon_ObjectPooler, true, damage, spawnPosition, projectileIndex, totalProjectiles, triggerObjectActivation, false, TargetEnemy);
    }

    public GameObject SpawnProjectile(Vector3 spawnPosition, int projectileIndex = 0, int totalProjectiles = 1, bool triggerObjectActivation = true)
    {
        // Leaves the prefab's own damage untouched, because set_damage is false.
        return Spawn_custom_object(Custom_weapon_ObjectPooler, false, 0, spawnPosition, projectileIndex, totalProjectiles, triggerObjectActivation, false, false);
    }

    public GameObject SpawnBackProjectile(int damage, Vector3 spawnPosition, int projectileIndex = 0, int totalProjectiles = 1, bool triggerObjectActivation = true)
    {
        // Fires backward: direction is negated and rotation is turned 180 degrees.
        return Spawn_custom_object(Custom_weapon_ObjectPooler, true, damage, spawnPosition, projectileIndex, totalProjectiles, triggerObjectActivation, true, false);
    }

    public GameObject SpawnBackScSlashProjectile(int damage, Vector3 spawnPosition, int projectileIndex = 0, int totalProjectiles = 1, bool triggerObjectActivation = true)
    {
        return Spawn_custom_object(Custom_weapon_ObjectPooler, true, damage, spawnPosition, projectileIndex, totalProjectiles, triggerObjectActivation, true, false);
    }

    public GameObject SpawnScSlashBackProjectile(int damage, Vector3 spawnPosition, int projectileIndex = 0, int totalProjectiles = 1, bool triggerObjectActivation = true)
    {
        return Spawn_custom_object(Custom_weapon_ObjectPooler, true, damage, spawnPosition, projectileIndex, totalProjectiles, triggerObjectActivation, false, false);
    }

    /// <summary>
    /// Each wrapper from here on always sets damage, fires forward and differs only in the pooler.
    /// An unassigned pooler makes it return null.
    /// </summary>
    public GameObject Spawn_hitable_explosion(int damage, Vector3 spawnPosition, int projectileIndex = 0, int totalProjectiles = 1, bool triggerObjectActivation = true)
    {
        return Spawn_custom_object(custom_hitable_explosion_pooler, true, damage, spawnPosition, projectileIndex, totalProjectiles, triggerObjectActivation, false, false);
    }

    public GameObject Spawn_bee_explosion_Projectile(int damage, Vector3 spawnPosition, int projectileIndex = 0, int totalProjectiles = 1, bool triggerObjectActivation = true)
    {
        return Spawn_custom_object(bee_explosion_pooler, true, damage, spawnPosition, projectileIndex, totalProjectiles, triggerObjectActivation, false, false);
    }

    public GameObject Spawn_mushroom_explosion_Projectile(int damage, Vector3 spawnPosition, int projectileIndex = 0, int totalProjectiles = 1, bool triggerObjectActivation = true)
    {
        return Spawn_custom_object(mushroom_explosion_pooler, true, damage, spawnPosition, projectileIndex, totalProjectiles, triggerObjectActivation, false, false);
    }

    public GameObject Spawn_normal_explosion(int damage, Vector3 spawnPosition, int projectileIndex = 0, int totalProjectiles = 1, bool triggerObjectActivation = true)
    {
        return Spawn_custom_object(normal_explosion_pooler, true, damage, spawnPosition, projectileIndex, totalProjectiles, triggerObjectActivation, false, false);
    }

    public GameObject Spawn_special_explosion(int damage, Vector3 spawnPosition, int projectileIndex = 0, int totalProjectiles = 1, bool triggerObjectActivation = true)
    {
        return Spawn_custom_object(special_explosion_pooler, true, damage, spawnPosition, projectileIndex, totalProjectiles, triggerObjectActivation, false, false);
    }

    public GameObject Spawn_Normal_cube_remoteBomb(int damage, Vector3 spawnPosition, int projectileIndex = 0, int totalProjectiles = 1, bool triggerObjectActivation = true)
    {
        return Spawn_custom_object(normal_cube_bomb_pooler, true, damage, spawnPosition, projectileIndex, totalProjectiles, triggerObjectActivation, false, false);
    }

    public GameObject Spawn_Normal_sphere_remoteBomb(int damage, Vector3 spawnPosition, int projectileIndex = 0, int totalProjectiles = 1, bool triggerObjectActivation = true)
    {
        return Spawn_custom_object(normal_sphere_bomb_pooler, true, damage, spawnPosition, projectileIndex, totalProjectiles, triggerObjectActivation, false, false);
    }

    public GameObject Spawn_Special_cube_remoteBomb(int damage, Vector3 spawnPosition, int projectileIndex = 0, int totalProjectiles = 1, bool triggerObjectActivation = true)
    {
        return Spawn_custom_object(special_cube_bomb_pooler, true, damage, spawnPosition, projectileIndex, totalProjectiles, triggerObjectActivation, false, false);
    }

    public GameObject Spawn_Special_sphere_remoteBomb(int damage, Vector3 spawnPosition, int projectileIndex = 0, int totalProjectiles = 1, bool triggerObjectActivation = true)
    {
        return Spawn_custom_object(special_sphere_bomb_pooler, true, damage, spawnPosition, projectileIndex, totalProjectiles, triggerObjectActivation, false, false);
    }

    /// <summary>
    /// 풀러에서 꺼내서 위치, 데미지, 주인, 방향을 정하고 활성화
    /// </summary>
    protected GameObject Spawn_custom_object(MMSimpleObjectPooler pooler, bool set_damage, int damage, Vector3 spawnPosition, int projectileIndex, int totalProjectiles, bool triggerObjectActivation, bool is_back, bool target_enemy)
    {
        // Returns null for a missing pooler or an empty pool, and throws if the pooled object
        // cannot be returned to a pool.
        if (pooler == null) { return null; }
        GameObject nextGameObject = pooler.GetPooledGameObject();

        if (nextGameObject == null) { return null; }
        if (nextGameObject.GetComponent<MMPoolableObject>() == null)
        {
            throw new Exception(gameObject.name + " is trying to spawn objects that don't have a PoolableObject component.");
        }

        nextGameObject.transform.position = spawnPosition;
        if (_projectileSpawnTransform != null)
        {
            // The spawn transform wins over spawnPosition whenever it is set.
            nextGameObject.transform.position = _projectileSpawnTransform.position;
        }

        if (set_damage)
        {
            // Damage is written while the object is still inactive, so its components start with
            // the right value.
            Set_damage(nextGameObject, damage);
        }

        Custom_howitzer_projectile howitzer_projectile = nextGameObject.GetComponent<Custom_howitzer_projectile>();
        if (howitzer_projectile != null && arrive_pos != Vector3.zero)
        {
            howitzer_projectile.arrivePos = arrive_pos;
        }

        // The inherited Owner takes priority, with the registered player as the fallback.
        Character owner_character = Owner != null ? Owner : player_character;
        Projectile projectile = nextGameObject.GetComponent<Projectile>();
        if (projectile != null)
        {
            projectile.SetWeapon(this);
            if (owner_character != null)
            {
                projectile.SetOwner(owner_character.gameObject);
            }
        }

        // Activation happens before aiming, so the direction set below is not reset by the
        // object's own enable logic.
        nextGameObject.SetActive(true);

        if (projectile != null)
        {
            Quaternion spread = Get_spread(projectileIndex, totalProjectiles);
            // The spread rotates the weapon's right axis, and the same spread is added on top of
            // the weapon's rotation.
            Vector3 direction = spread * transform.right;
            Quaternion rotation = transform.rotation * spread;

            if (is_back)
            {
                direction = -direction;
                rotation = rotation * Quaternion.Euler(0f, 0f, 180f);
            }

            if (target_enemy && TopDown_custom_myCharacter.instance != null)
            {
                GameObject target = TopDown_custom_myCharacter.instance.Find_random_nearest_target();
                // A target at the exact spawn point would give a zero direction, so that case
                // keeps the spread direction.
                if (target != null && target.transform.position != nextGameObject.transform.position)
                {
                    direction = (target.transform.position - nextGameObject.transform.position).normalized;
                    // The angle follows the direction: an enemy straight up and to the left,
                    // (-0.707, 0.707), gives a Z rotation of 135 degrees.
                    rotation = Quaternion.Euler(0f, 0f, Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg);
                }
            }

            bool is_facing_right = true;
            if (owner_character != null && owner_character.Orientation2D != null)
            {
                // Without an owner or an Orientation2D, the projectile is treated as facing right.
                is_facing_right = owner_character.Orientation2D.IsFacingRight;
            }
            projectile.SetDirection(direction, rotation, is_facing_right);
        }

        if (triggerObjectActivation)
        {
            // Signals spawn completion last, after position, damage, owner and direction are all
            // in place.
            nextGameObject.GetComponent<MMPoolableObject>().TriggerOnSpawnComplete();
        }

        return nextGameObject;
    }

    /// <summary>
    /// 꺼낸 오브젝트의 데미지 (접촉 데미지, 장판 데미지, 폭탄이 터질 때의 데미지)
    /// </summary>
    protected void Set_damage(GameObject spawned, int damage)
    {
        // The true argument includes inactive children, so parts that switch on later also get the
        // damage.
        foreach (DamageOnTouch damageOnTouch in spawned.GetComponentsInChildren<DamageOnTouch>(true))
        {
            damageOnTouch.DamageCaused = damage;
        }
        foreach (Damage_on_cooltime damage_on_cooltime in spawned.GetComponentsInChildren<Damage_on_cooltime>(true))
        {
            damage_on_cooltime.DamageCaused = damage;
        }

        Custom_weapon bomb_weapon = spawned.GetComponent<Custom_weapon>();
        // Skips itself, so a weapon never overwrites its own bomb damage when it spawns from a
        // pooler holding its own kind.
        if (bomb_weapon != null && bomb_weapon != this)
        {
            if (bomb_weapon.is_normal_remote)
            {
                bomb_weapon.normal_bomb_damage = damage;
            }
            if (bomb_weapon.is_special_remote)
            {
                bomb_weapon.special_bomb_damage = damage;
            }
        }
    }

    protected Quaternion Get_spread(int projectileIndex, int totalProjectiles)
    {
        // Delegates to the shared projectile-weapon helper. The ref argument lets the helper
        // update _randomSpreadDirection, which persists between calls.
        return TopDown_Custom_ProjectileWeapon.Get_spread(Spread, RandomSpread, projectileIndex, totalProjectiles, ref _randomSpreadDirection);
    }
}
