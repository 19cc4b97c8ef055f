/*
 * Fires projectiles taken from an object pool. Each use computes one spawn point from the weapon's
 * transform and offset. For each projectile of the shot, it takes a pooled object, places it and
 * gives it this weapon and its owner. Subclasses can then fill in per-weapon values through
 * Setting_projectile, after which the object is activated and aimed along a direction turned by a
 * spread rotation. Initialization has to run before WeaponUse, because it finds the pooler and
 * precomputes the mirrored offset that flipped shots use.
 */
using System;
using UnityEngine;
using MoreMountains.Tools;
using MoreMountains.TopDownEngine;

namespace Dorsatra.Roguelike.TopDown_Custom
{
    /// <summary>
    /// 투사체 무기의 기본 틀 (풀러에서 꺼내서 위치, 주인, 방향을 정하고 발사)
    /// </summary>
    public class TopDown_Custom_ProjectileWeapon : TopDown_custom_weapon
    {
        [MMInspectorGroup("Projectiles", true, 22)]
        public Vector3 ProjectileSpawnOffset = Vector3.zero;
        /// <summary>
        /// Number of projectiles spawned by each WeaponUse and the total the even spread is divided
        /// over; zero or a negative value spawns nothing, since the loop never runs.
        /// </summary>
        public int ProjectilesPerShot = 1;
        /// <summary>
        /// Largest Euler angle, in degrees, to each side on every axis: with RandomSpread each
        /// projectile draws its angles from [-Spread, Spread], otherwise the shot's projectiles are
        /// spaced evenly across that range.
        /// </summary>
        public Vector3 Spread = Vector3.zero;
        /// <summary>
        /// When set, each projectile's spread rotation is also multiplied into the weapon's own
        /// rotation, so it adds up over the projectiles of a shot and over shots.
        /// </summary>
        public bool RotateWeaponOnSpread = false;
        public bool RandomSpread = true;
        /// <summary>
        /// Left empty, Initialization looks for a pooler on the same GameObject; if there is still
        /// none, every spawn returns null.
        /// </summary>
        public MMObjectPooler ObjectPooler;
        /// <summary>
        /// Overwritten by DetermineSpawnPosition at the start of every shot and by the selection
        /// gizmo.
        /// </summary>
        public Vector3 SpawnPosition;

        /// <summary>
        /// When assigned, its position replaces the computed spawn position for every projectile.
        /// </summary>
        public Transform _projectileSpawnTransform;
        /// <summary>
        /// ProjectileSpawnOffset with y negated, used instead of it while Flipped.
        /// </summary>
        protected Vector3 _flippedProjectileSpawnOffset;
        /// <summary>
        /// Receives, by reference, the Euler angles of the last spread computed by the instance
        /// Get_spread.
        /// </summary>
        protected Vector3 _randomSpreadDirection;

        public override void Initialization()
        {
            base.Initialization();

            if (ObjectPooler == null)
            {
                ObjectPooler = GetComponent<MMObjectPooler>();
            }
            // Computed only here, so a later change to ProjectileSpawnOffset is not seen by
            // flipped shots until Initialization runs again; e.g. offset (1, 0.5, 0) gives (1,
            // -0.5, 0), which DetermineSpawnPosition subtracts, landing at rotation * (-1, 0.5, 0)
            // from the weapon: x mirrored, y kept.
            _flippedProjectileSpawnOffset = ProjectileSpawnOffset;
            _flippedProjectileSpawnOffset.y = -_flippedProjectileSpawnOffset.y;
        }

        public override void WeaponUse()
        {
            base.WeaponUse();

            // Computed once per shot, so every projectile of the shot starts from the same point.
            DetermineSpawnPosition();

            for (int i = 0; i < ProjectilesPerShot; i++)
            {
                // The index and total let the non-random spread place each projectile at its own
                // angle.
                SpawnProjectile(SpawnPosition, i, ProjectilesPerShot, true);
            }
        }

        /// <summary>
        /// 투사체를 활성화 하기 전에 무기별 값(데미지, 관통, 낙인 등)을 세팅 : 서브 클래스에서 채운다
        /// </summary>
        protected virtual void Setting_projectile(TopDown_custom_projectile projectile)
        {
        }

        public virtual GameObject SpawnProjectile(Vector3 spawnPosition, int projectileIndex, int totalProjectiles, bool triggerObjectActivation = true)
        {
            return Spawn_from_pooler(ObjectPooler, spawnPosition, projectileIndex, totalProjectiles, triggerObjectActivation);
        }

        /// <summary>
        /// Returns null, and spawns nothing, when the pooler is missing or hands back no object;
        /// everything is set up before SetActive(true), so position, weapon, owner and subclass
        /// values are already in place when the object becomes active.
        /// </summary>
        protected GameObject Spawn_from_pooler(MMObjectPooler pooler, Vector3 spawnPosition, int projectileIndex, int totalProjectiles, bool triggerObjectActivation)
        {
            if (pooler == null) { return null; }
            GameObject nextGameObject = pooler.GetPooledGameObject();

            if (nextGameObject == null) { return null; }
            // The exception leaves WeaponUse's loop, so the rest of that shot's projectiles are
            // not spawned.
            if (nextGameObject.GetComponent<MMPoolableObject>() == null)
            {
                throw new Exception(gameObject.name + " is trying to spawn objects that don't have a PoolableObject component.");
            }

            nextGameObject.transform.position = spawnPosition;
            if (_projectileSpawnTransform != null)
            {
                nextGameObject.transform.position = _projectileSpawnTransform.position;
            }

            // An object without a Projectile component is still placed, activated and completed,
            // but gets no weapon, owner, values or direction.
            Projectile projectile = nextGameObject.GetComponent<Projectile>();
            if (projectile != null)
            {
                projectile.SetWeapon(this);
                if (Owner != null)
                {
                    projectile.SetOwner(Owner.gameObject);
                }
                // Only this project's projectile type receives the per-weapon values from
                // Setting_projectile.
                TopDown_custom_projectile custom_projectile = projectile as TopDown_custom_projectile;
                if (custom_projectile != null)
                {
                    Setting_projectile(custom_projectile);
                }
            }

            nextGameObject.SetActive(true);

            if (projectile != null)
            {
                // Computed for each projectile; with RandomSpread every projectile of the shot
                // gets fresh random angles.
                Quaternion spread = Get_spread(projectileIndex, totalProjectiles);
                // The weapon's right axis turned by the spread and reversed while Flipped; used by
                // the 2D branches.
                Vector3 newDirection = spread * transform.right * (Flipped ? -1 : 1);

                if (Owner != null && Owner.CharacterDimension == Character.CharacterDimensions.Type3D)
                {
                    // 3D owners aim along the weapon's forward axis instead, without the Flipped
                    // reversal, and always pass facing right.
                    projectile.SetDirection(spread * transform.forward, transform.rotation, true);
                }
                else if (Owner != null && Owner.Orientation2D != null)
                {
                    projectile.SetDirection(newDirection, transform.rotation, Owner.Orientation2D.IsFacingRight);
                }
                else
                {
                    // Reached with no owner, or a 2D owner without Orientation2D; facing right is
                    // assumed.
                    projectile.SetDirection(newDirection, transform.rotation, true);
                }

                if (RotateWeaponOnSpread)
                {
                    // Later projectiles read the already turned transform, so their directions
                    // compound: not flipped, turning only about z, with Spread.z 10 and three even
                    // projectiles the spreads -10, 0, 10 give directions -10, -10 and 0 degrees
                    // from the starting aim, and the weapon ends back where it began.
                    this.transform.rotation = this.transform.rotation * spread;
                }
            }

            if (triggerObjectActivation)
            {
                // WeaponUse always passes true; other callers can leave the spawn-complete
                // notification out.
                nextGameObject.GetComponent<MMPoolableObject>().TriggerOnSpawnComplete();
            }

            return nextGameObject;
        }

        protected Quaternion Get_spread(int projectileIndex, int totalProjectiles)
        {
            // Uses the inspector's Spread and RandomSpread and keeps the result in
            // _randomSpreadDirection.
            return Get_spread(Spread, RandomSpread, projectileIndex, totalProjectiles, ref _randomSpreadDirection);
        }

        /// <summary> The spread rotation of one projectile of a shot, shared with Custom_weapon. </summary>
        public static Quaternion Get_spread(Vector3 spread, bool random_spread, int projectileIndex, int totalProjectiles, ref Vector3 direction)
        {
            if (random_spread)
            {
                // The random branch ignores the index, so projectiles of one shot can overlap or
                // bunch.
                direction.x = UnityEngine.Random.Range(-spread.x, spread.x);
                direction.y = UnityEngine.Random.Range(-spread.y, spread.y);
                direction.z = UnityEngine.Random.Range(-spread.z, spread.z);
            }
            else if (totalProjectiles > 1)
            {
                // Index 0 to totalProjectiles - 1 is mapped linearly onto -spread to +spread; e.g.
                // three projectiles with Spread.z 20 get -20, 0 and 20 degrees.
                direction.x = MMMaths.Remap(projectileIndex, 0, totalProjectiles - 1, -spread.x, spread.x);
                direction.y = MMMaths.Remap(projectileIndex, 0, totalProjectiles - 1, -spread.y, spread.y);
                direction.z = MMMaths.Remap(projectileIndex, 0, totalProjectiles - 1, -spread.z, spread.z);
            }
            else
            {
                // A single projectile without random spread flies straight, and the stored angles
                // are reset to zero.
                direction = Vector3.zero;
            }
            // Unity's Euler rotation applies z, then x, then y.
            return Quaternion.Euler(direction);
        }

        public virtual void DetermineSpawnPosition()
        {
            if (Flipped)
            {
                // Subtracting the mirrored offset flips x and z while y stays on the same side,
                // e.g. offset (1, 0.5, 0) puts the flipped point at rotation * (-1, 0.5, 0) from
                // the weapon.
                SpawnPosition = this.transform.position - this.transform.rotation * _flippedProjectileSpawnOffset;
            }
            else
            {
                SpawnPosition = this.transform.position + this.transform.rotation * ProjectileSpawnOffset;
            }
        }

        protected virtual void OnDrawGizmosSelected()
        {
            // Uses the same calculation as a shot, so the editor sphere marks where the next shot
            // would spawn, and it writes SpawnPosition as it does so.
            DetermineSpawnPosition();
            Gizmos.color = Color.white;
            Gizmos.DrawWireSphere(SpawnPosition, 0.2f);
        }
    }
}
