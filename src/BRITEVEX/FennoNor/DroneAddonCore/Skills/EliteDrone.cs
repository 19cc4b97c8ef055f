/*
 * Drives an elite drone's attacks: a chain beam that damages whatever lies between the drone and
 * the player, homing missile volleys, and extra missiles from a soul-code upgrade.
 * SetMissileSystem subscribes Shoot_homingMissile to the player's reload-start delegate, and
 * StartShootSCMissile too when is_sap_missileDrone_on is set, so each reload launches volleys.
 * Shoot_new_homing is a separate entry that fires pooled EliteDrone_HomingMissile objects. Each
 * volley is a coroutine that fires several rounds 0.1 s apart. Awake must wire homingMissileScript
 * before any volley, and Start prepares newMissileWeapon only when the upgrade is on.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.Contracts;
using Dorsatra.Roguelike.TopDown_Custom;
using DarkTonic.MasterAudio;
using DG.Tweening;
using MoreMountains.Feedbacks;
using MoreMountains.InventoryEngine;
using MoreMountains.Tools;
using MoreMountains.TopDownEngine;
using UnityEngine;

public class EliteDrone : Drone
{
    public MMSimpleObjectPooler new_homing_missile_pooler;
    /// <summary>
    /// Upper bound on how many enemies one homing volley aims at; when more are active, only the
    /// first TargetNums in the active list are used.
    /// </summary>
    public int TargetNums = 8;
    /// <summary>
    /// Number of rounds in each volley coroutine; rounds are 0.1 s apart, so the default 4 fire at
    /// 0, 0.1, 0.2 and 0.3 s.
    /// </summary>
    public int shootingTime = 4;
    /// <summary>
    /// Cached once and reused by every volley, so all three shooting coroutines share the same 0.1
    /// s gap between rounds.
    /// </summary>
    WaitForSeconds shootTernWfs = new WaitForSeconds(0.1f);
    private TwoDHomingMissiles.MissileLaunchScript homingMissileScript;
    public MMFeedbacks normalMissileParticleFeedback;
    public MMFeedbacks BarrageMissileFeedbacks;
    public ParticleSystem missileSpawnParticle;
    public List<Transform> scMissileSpawnPos = new List<Transform>();
    public MMFeedbacks laserShootFeedbacks;
    /// <summary>
    /// Index into scMissileSpawnPos kept between volleys, so each volley continues the rotation
    /// where the last one stopped.
    /// </summary>
    int y;
    public Custom_weapon newMissileWeapon;
    
    //체인듀오 관련
    public bool is_chain_duo_on;
    public LineRenderer chainLine;
    public LayerMask chainHitLayer;
    /// <summary>
    /// Seconds accumulated since the chain last dealt damage; set back to 0 each time it reaches
    /// chain_damage_hit_time.
    /// </summary>
    float chain_damage_timer;
    float chain_damage_hit_time = 0.1f;
    public GameObject ChainDuo;

    public GameObject bulletPrefab;
    public Transform firePoint;
    public float fireRate = 2f;
    private float nextFireTime;

    private void Awake()
    {
        // Wires the launcher to this drone's feedback and pooler; ShootMissiles calls
        // LaunchMissiles on it, so this must run before any volley.
        homingMissileScript = GetComponent<TwoDHomingMissiles.MissileLaunchScript>();
        homingMissileScript.missileShootFeedbacks = normalMissileParticleFeedback;
        homingMissileScript.missilePooler = GetComponent<MMSimpleObjectPooler>();
    }

    private void Start()
    {
        // newMissileWeapon gets its pooler only when the upgrade is active; ShootSCmissiles relies
        // on it and is subscribed only under the same flag in SetMissileSystem.
        if (SoulCodeManager.Instance.is_sap_missileDrone_on)
        {
            newMissileWeapon.Initialization();
            newMissileWeapon.Custom_weapon_ObjectPooler = SoulCodeManager.Instance.missileDroneNewMissilePooler;
        }
    }

    // Update is called once per frame
    private void Update()
    {
        if (is_chain_duo_on)
        {
            if (!chainLine.enabled)
            {
                chainLine.enabled = true;
            }

            // The beam is redrawn every frame from the drone to the player's model, even between
            // damage ticks.
            chainLine.SetPosition(0, transform.position);
            chainLine.SetPosition(1, TopDown_custom_myCharacter.instance._health.Model.transform.position);

            if (chainLine.enabled)
            {
                chain_damage_timer += Time.deltaTime;

                // Damage comes in ticks: at the default 0.1 s and 60 fps a tick lands about every
                // sixth frame, and any time beyond the threshold is dropped by the reset to 0.
                if (chain_damage_timer >= chain_damage_hit_time)
                {
                    Vector3 direction = TopDown_custom_myCharacter.instance.transform.position - transform.position;
                    Vector3 dir = direction.normalized;
                    float distance = Vector3.Distance(TopDown_custom_myCharacter.instance.transform.position, transform.position);
                    // RaycastAll returns every collider on chainHitLayer along the segment from
                    // drone to the player's transform, so several enemies in line each take damage
                    // in the same tick.
                    RaycastHit2D[] results = Physics2D.RaycastAll(transform.position, dir, distance, chainHitLayer);
                    for (int i = 0; i < results.Length; i++)
                    {
                        Health hit = results[i].collider.gameObject.GetComponent<Health>();
                        // Dead targets are skipped; each live one takes physical whipping damage
                        // rounded to an int with ChainDuo as the source, an electric pause when it
                        // is a TopDown_custom_character, and a pooled hit particle at its
                        // position.
                        if (hit != null && hit.CurrentHealth > 0)
                        {
                            float finalDamage = CombatFomulas.Calculate_Physical_attack_damage(TopDown_custom_myCharacter.character_status_base, Addon_manager.instance.Addon_Duo_Physical_Whipping.whipping_damage);
                            hit.Damage((Mathf.RoundToInt(finalDamage)), ChainDuo, 0, 0, transform.position, false);
                            TopDown_custom_character hitStun = hit._character as TopDown_custom_character;
                            if (hitStun != null)
                            {
                                hitStun.ElectricPauseStart();
                            }
                            var hitParticle = Addon_manager.instance.axeHitParticlePooler.GetPooledGameObject();
                            hitParticle.transform.position = hit.transform.position;
                            hitParticle.gameObject.SetActive(true);
                        }
                    }
                    chain_damage_timer = 0;
                }
            }
        }
    }

    public void Shoot_new_homing(TopDown_custom_myCharacter player)
    {
        // Runs the pooled-missile volley as a coroutine so its rounds are spread over frames.
        StartCoroutine(Shoot_new_homming_missiles(player));
    }

    public IEnumerator Shoot_new_homming_missiles(TopDown_custom_myCharacter player)
    {
        if (Addon_manager.instance.addon_Drone_Core_1_Support_EliteDrone)
        {
            Addon_manager.instance.addon_Drone_Core_1_Support_EliteDrone.missileShotSoundFeedbacks?.PlayFeedbacks();
        }
        
        // Each round plays the Barrage feedback when that addon is owned, otherwise the normal
        // one, then fires one pooled missile.
        for (int x = 0; x < shootingTime; x++)
        {
            if (Addon_manager.instance.addon_Duo_Physical_BarrageOfHero)
            {
                BarrageMissileFeedbacks?.PlayFeedbacks();
            }
            else
            {
                normalMissileParticleFeedback?.PlayFeedbacks();
            }

            Shoot();
            yield return shootTernWfs;
        }
    }

    void Shoot()
    {
        // The missile gets the spawn particle's transform as start and a live Transform as end, so
        // its end point moves with the target.
        var newMissile = new_homing_missile_pooler.GetPooledGameObject();
        EliteDrone_HomingMissile homine = newMissile.GetComponent<EliteDrone_HomingMissile>();
        homine.startPoint = missileSpawnParticle.transform;
        homine.endPoint = CalculateEndPoint();
        homine.endPoint.position = homine.endPoint.position;
        newMissile.gameObject.transform.position = missileSpawnParticle.transform.position;
        newMissile.gameObject.SetActive(true);
    }

    Vector3 CalculateControlPoint()
    {
        Vector3 playerPos = transform.position;

        return playerPos;
    }

    Transform CalculateEndPoint()
    {
        // Falls back to the player's own transform when no target is found, so a missile is still
        // fired with no enemies around.
        GameObject enemy = TopDown_custom_myCharacter.instance.Find_random_nearest_target();
        if (enemy != null)
        {
            return enemy.transform;
        }
        else
        {
            return TopDown_custom_myCharacter.instance.transform;
        }
    }

    public void SetMissileSystem()
    {
        // Hooks volleys onto the player's reload-start delegate; each call adds another
        // subscription, so calling this twice fires twice per reload.
        TopDown_custom_myCharacter.instance.Upgrade_delegate_reload_start += Shoot_homingMissile;
        if (SoulCodeManager.Instance.is_sap_missileDrone_on)
        {
            TopDown_custom_myCharacter.instance.Upgrade_delegate_reload_start += StartShootSCMissile;
        }
    }

    public void Shoot_homingMissile(TopDown_custom_myCharacter player)
    {
        GameObject[] target = new GameObject[TargetNums];
        // Example: 5 active enemies with TargetNums 8 gives a 5-slot array; 12 gives the default 8
        // slots filled from the first 8 in the list. Slots for enemies whose object is inactive
        // stay null.
        if (Infinity_mode_game_manager.instance.Active_enemies.Count <= TargetNums)
        {
            target = new GameObject[Infinity_mode_game_manager.instance.Active_enemies.Count];
            for (int x = 0; x < Infinity_mode_game_manager.instance.Active_enemies.Count; x++)
            {
                if (Infinity_mode_game_manager.instance.Active_enemies[x].character.gameObject.activeInHierarchy)
                {
                    target[x] = Infinity_mode_game_manager.instance.Active_enemies[x].character.gameObject;
                }
            }
        }
        else
        {
            for (int x = 0; x < TargetNums; x++)
            {
                if (Infinity_mode_game_manager.instance.Active_enemies[x].character.gameObject.activeInHierarchy)
                {
                    target[x] = Infinity_mode_game_manager.instance.Active_enemies[x].character.gameObject;
                }
            }
        }

        StartCoroutine(ShootMissiles(target));
    }

    public IEnumerator ShootMissiles(GameObject[] targets)
    {
        if (Addon_manager.instance.addon_Drone_Core_1_Support_EliteDrone)
        {
            Addon_manager.instance.addon_Drone_Core_1_Support_EliteDrone.missileShotSoundFeedbacks?.PlayFeedbacks();
        }
        for (int x = 0; x < shootingTime; x++)
        {
            if (Addon_manager.instance.addon_Duo_Physical_BarrageOfHero)
            {
                BarrageMissileFeedbacks?.PlayFeedbacks();
            }
            else
            {
                normalMissileParticleFeedback?.PlayFeedbacks();
            }

            // The same targets array is passed to every round, so all rounds aim at the enemies
            // chosen at reload start.
            homingMissileScript.LaunchMissiles(targets);
            yield return shootTernWfs;
        }
    }

    public void StartShootSCMissile(TopDown_custom_myCharacter player)
    {
        StartCoroutine(ShootSCmissiles());
    }

    public IEnumerator ShootSCmissiles()
    {
        for (int x = 0; x < SoulCodeManager.Instance.missileDroneNewMissileAmounts; x++)
        {
            MasterAudio.PlaySoundAndForget("LaserMissileShoot");
            // y moves before it is read: with 3 spawn points and y at 0, a volley of 3 uses points
            // 1, 2 and 0.
            y += 1;
            if (y >= scMissileSpawnPos.Count)
            {
                y = 0;
            }

            var firePoint = scMissileSpawnPos[y];
            laserShootFeedbacks?.PlayFeedbacks();
            Vector3 finalPos = firePoint.position;
            newMissileWeapon.transform.rotation = firePoint.transform.rotation;
            // Each projectile is spawned with its index and the volley size, aligned to the spawn
            // point's rotation, and its position is set to that point again after spawning.
            newMissileWeapon.SpawnProjectile(finalPos, x,
                SoulCodeManager.Instance.missileDroneNewMissileAmounts).transform.position = finalPos;
            yield return shootTernWfs;
        }
    }
}
