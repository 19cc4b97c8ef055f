/*
 * Fires a photon cannon at enemies. While active, it shoots bursts of cannonBulletAmount
 * projectiles 0.25 s apart at a nearby or random enemy, then waits shootRoutine seconds. OnEnable
 * initializes the weapon, takes the addon manager's photon pooler when none is set, and starts the
 * loop only if enemies exist. At level 3 it also extends the pooled object's lifetime.
 */
using System.Collections;
using System.Collections.Generic;
using Dorsatra.Roguelike.TopDown_Custom;
using MoreMountains.Feedbacks;
using UnityEngine;

public class PhotonCannon : Custom_weapon
{
    private WaitForSeconds shootRoutineWfs;
    public float shootRoutine = 1;
    private float initialShootRoutine = 1;
    private GameObject targetObject;
    public Transform spawnPos;
    public MMFeedbacks shootFeedback;
    CircleCollider2D circleCollider;
    Custom_poolable_object poolableScript;
    WaitForSeconds bulletTerm = new WaitForSeconds(0.25f);
    public LayerMask targetLayer;

    private void Awake()
    {
        poolableScript = GetComponentInParent<Custom_poolable_object>();
        circleCollider = GetComponentInParent<CircleCollider2D>();

        initialShootRoutine = shootRoutine;
        // Built once here, so changing shootRoutine after Awake does not change the pause between
        // bursts.
        shootRoutineWfs = new WaitForSeconds(initialShootRoutine);
    }

    void OnEnable()
    {
        if (TopDown_custom_myCharacter.instance)
        {
            Initialization();
        }

        // In both branches the loop starts only when enemies are active at enable time; with none,
        // this enable fires no shots.
        if (Custom_weapon_ObjectPooler == null)
        {
            if (Addon_manager.instance)
            {
                Custom_weapon_ObjectPooler = Addon_manager.instance.photonProjectilePooler;
                if (Infinity_mode_game_manager.instance != null && Infinity_mode_game_manager.instance.active_enemies.Count > 0)
                {
                    StartCoroutine(ShootRoutine());
                }
            }
        }
        else
        {
            if (Infinity_mode_game_manager.instance.active_enemies.Count > 0)
            {
                StartCoroutine(ShootRoutine());
            }
        }

        if (Addon_manager.instance && Addon_manager.instance.addon_Drone_Skill_1 && Addon_manager.instance.addon_Drone_Skill_1.is_level_3)
        {
            //수명증가.
            poolableScript.LifeTime = Addon_manager.instance.addon_Drone_Skill_1.level_3_lifeTime;
            poolableScript.origin_lifetime = Addon_manager.instance.addon_Drone_Skill_1.level_3_lifeTime;
        }
    }

    public IEnumerator ShootRoutine()
    {
        // Activity is checked once per burst; deactivating the object also stops the coroutine.
        while (gameObject.activeInHierarchy)
        {
            for (int x = 0; x < Addon_manager.instance.addon_Drone_Skill_1.cannonBulletAmount; x++)
            {
                yield return bulletTerm;
                targetObject = TopDown_custom_myCharacter.instance.Find_random_nearest_target();
                // With no nearby target, a random active enemy is used; if the list is empty the
                // shot is skipped, but the 0.25 s wait has already run.
                if (targetObject == null && Infinity_mode_game_manager.instance.active_enemies.Count > 0)
                {
                    targetObject = Infinity_mode_game_manager.instance.active_enemies[Random.Range(0, Infinity_mode_game_manager.instance.active_enemies.Count)].character.gameObject;
                }

                if (targetObject != null)
                {
                    DarkTonic.MasterAudio.MasterAudio.PlaySoundAndForget("Canon_shoot");
                    Vector3 direction = targetObject.transform.position - transform.position;
                    Vector3 dir = direction.normalized;
                    // Turns the cannon toward the target: a target straight above gives Atan2(1,0)
                    // = 90°, a Z rotation of 90.
                    var fixedDirection = Mathf.Clamp(Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg, -180, 180);
                    Quaternion rotate = Quaternion.Euler(fixedDirection * Vector3.forward);
                    transform.rotation = rotate;

                    shootFeedback?.PlayFeedbacks();

                    SpawnProjectile(Addon_manager.instance.addon_Drone_Skill_1.photonCannonDamage, spawnPos.position, 1, 1, true);
                }
            }

            yield return shootRoutineWfs;
        }
    }
}
