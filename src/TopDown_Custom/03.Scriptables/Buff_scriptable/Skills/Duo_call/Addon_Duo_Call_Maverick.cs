/*
 * Duo-call addon that deploys a drone and runs it through three coroutines started together in
 * Send_Maverick. One steers the drone around the player or toward enemies every movingOrder_time
 * seconds, one fires normal missiles continuously, and one repeatedly charges for chargingTime and
 * then fires a lightning strike from each searching position. Awake records inspector values as
 * bases, and Setting_addon_values rescales them from the player's cooldown, call amount,
 * projectile amount and range bonuses. Update caps the drone's top speed by its distance to the
 * player. All coroutines run on this component, not on the drone.
 */
using Dorsatra.Roguelike.TopDown_Custom;
using DarkTonic.MasterAudio;
using MoreMountains.Feedbacks;
using MoreMountains.TopDownEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Addon_Duo_Call_Maverick : Addon_base
{
    public GameObject maverick;
    private SpaceshipAI maverickAiScript;
    private Maverick maverickScript;
    private Custom_weapon maverickNormalWeapon;
    public Transform[] thunderShootSpawnPoses;
    public Transform[] thunderShootSearchingPoses;
    public GameObject[] thunderShootChargingParticle;
    public Transform normalShotSpawnPos;
    public MMFeedbacks ThunderShotFeedbacks;
    /// <summary>
    /// Built once in Awake from movingOrder_time; changing movingOrder_time later does not change
    /// this wait.
    /// </summary>
    private WaitForSeconds movingOrderRoutine_wfs;
    public float movingOrder_time = 3f;
    /// <summary>
    /// Fixed 0.08 second gap between consecutive missiles.
    /// </summary>
    private WaitForSeconds normalMissileTerm_wfs = new WaitForSeconds(0.08f);
    public GameObject[] shootParticles;
    /// <summary>
    /// Rebuilt whenever thunderShotTerm changes, because a WaitForSeconds keeps the duration it was
    /// created with.
    /// </summary>
    private WaitForSeconds thunderShotTerrm_wfs;
    [SerializeField] private float initialChargingTime;

    public int maverick_normalMissile_damage = 20;
    public int maverick_normalMissile_bullet_amounts_perShot = 1;
    private int initial_maverick_normalMissile_bullet_amounts_perShot = 1;

    [SerializeField] private float initialThunderShotTerm = 3f;
    public float thunderShotTerm = 3f;
    public float chargingTime = 1.5f;
    public int thunderTargetAmounts = 3;
    public LayerMask thunderLayerMask;
    public float thunderShotSearchingRange = 10f;
    private int initialThunderTargetAmounts;
    [SerializeField 
    ] private float initialThunderShotSearchingRange;
    public int thunderShotDamage = 80;
    public float effect_duration = 0.5f;

    /// <summary>
    /// Captures inspector values as bases so Setting_addon_values can rescale from them without
    /// compounding; the serialized initial fields are overwritten here.
    /// </summary>
    private void Awake()
    {
        initialThunderShotTerm = thunderShotTerm;
        initialThunderTargetAmounts = thunderTargetAmounts;
        initial_maverick_normalMissile_bullet_amounts_perShot = maverick_normalMissile_bullet_amounts_perShot;
        initialThunderShotSearchingRange = thunderShotSearchingRange;
        initialChargingTime = chargingTime;

        thunderShotTerrm_wfs = new WaitForSeconds(thunderShotTerm);
        movingOrderRoutine_wfs = new WaitForSeconds(movingOrder_time);
    }

    public override void Setting_addon_values()
    {
        // Both the charge time and the gap between strikes pass through the cooldown formula from
        // their bases.
        chargingTime = CombatFomulas.Get_Cooldown_time(initialChargingTime);

        thunderShotTerm = CombatFomulas.Get_Cooldown_time(initialThunderShotTerm);
        thunderShotTerrm_wfs = new WaitForSeconds(thunderShotTerm);

        // Example: 3 base targets with a call bonus of 2 give 5 targets per searching position,
        // with the bonus truncated to int.
        thunderTargetAmounts = initialThunderTargetAmounts + (int)TopDown_custom_myCharacter.character_status_base.call_amounts_bonus.Value;

        maverick_normalMissile_bullet_amounts_perShot = initial_maverick_normalMissile_bullet_amounts_perShot + (int)TopDown_custom_myCharacter.character_status_base.projectile_amounts_bonus.Value;

        // Range scales multiplicatively: a base of 10 with a 1.5 bonus gives 15.
        thunderShotSearchingRange = initialThunderShotSearchingRange * TopDown_custom_myCharacter.character_status_base.atk_range_bonus.Value;

        base.Setting_addon_values();
    }


    public override void Activate(TopDown_custom_myCharacter player)
    {
        base.Activate(player);

        Send_Maverick();
    }

    public void Send_Maverick()
    {
        // Components are fetched on every send, so the drone object must carry SpaceshipAI and
        // Maverick and have a Custom_weapon on itself or a child.
        maverickAiScript = maverick.GetComponent<SpaceshipAI>();

        maverickScript = maverick.GetComponent<Maverick>();

        maverickNormalWeapon = maverick.GetComponentInChildren<Custom_weapon>();

        maverickNormalWeapon.Initialization();

        // Assigned after Initialization, so the elite drone bullet pooler replaces any pooler set
        // during Initialization.
        maverickNormalWeapon.Custom_weapon_ObjectPooler = Addon_manager.instance.eliteDroneNormalBulletPooler;

        // Activated before the coroutines start, because each of their loops exits once the drone
        // is inactive.
        maverick.SetActive(true);

        StartCoroutine(Drone_moving_routine());

        StartCoroutine(Maverick_normal_Shot_routine());

        StartCoroutine(Maverick_ThunderShootRoutine());
    }

    private void Update()
    {
        if (addon_activated)
        {
            // Within 15 units the drone's top speed is capped at 6; farther away it can reach 15.
            if (Vector3.Distance(maverick.transform.position, TopDown_custom_myCharacter.instance.transform.position) < 15f)
            {
                maverickAiScript.acceleration.maxSpeed = 6f;
            }
            else
            {
                maverickAiScript.acceleration.maxSpeed = 15f;
            }
        }
    }

    public IEnumerator Drone_moving_routine()
    {
        // This loop stops only when the drone is deactivated, not when the addon is.
        while (maverick.activeInHierarchy)
        {
            // With more than 3 enemies, the drone orbits a random point 2 units from the player,
            // or the mothership if it is active. With 1 to 3 enemies, it flies to a random enemy.
            // With none, the previous order stays.
            if (Infinity_mode_game_manager.instance.Active_enemies.Count > 3)
            {
                Vector3 targetPos = CombatFomulas.Get_circle_position(Random.Range(0, 360), 2f, TopDown_custom_myCharacter.instance.transform.position);

                if (Addon_manager.instance.addon_Drone_Core_2_MotherShip.motherShip.activeInHierarchy)
                {
                    targetPos = Addon_manager.instance.addon_Drone_Core_2_MotherShip.motherShip.transform.position;
                }

                // The orbit call receives the player's model position, then orbitTarget is
                // overwritten with targetPos on the next line.
                maverickAiScript.ChangeFlyingStyle(SpaceshipAI.MovingType.OrbitPosition, TopDown_custom_myCharacter.instance._health.Model.transform.position);
                maverickAiScript.orbitTarget = targetPos;
            }
            else if (Infinity_mode_game_manager.instance.Active_enemies.Count > 0)
            {
                maverickAiScript.ChangeFlyingStyle(SpaceshipAI.MovingType.MoveToPosition, Infinity_mode_game_manager.instance.Active_enemies[Random.Range(0, Infinity_mode_game_manager.instance.Active_enemies.Count)].character.transform.position);
            }

            yield return movingOrderRoutine_wfs;
        }
    }

    public IEnumerator Maverick_normal_Shot_routine()
    {
        // Bursts run back to back with a yield after every missile, so missiles leave at a steady
        // 0.08 second interval whatever the per-shot count.
        while (addon_activated && maverick.activeInHierarchy)
        {
            for (int i = 0; i < maverick_normalMissile_bullet_amounts_perShot; i++)
            {
                maverickNormalWeapon.SpawnProjectile(maverick_normalMissile_damage, normalShotSpawnPos.position, 1, 1, true);

                yield return normalMissileTerm_wfs;
            }
        }
    }

    public IEnumerator Maverick_ThunderShootRoutine()
    {
        while (addon_activated && maverick.activeInHierarchy)
        {
            // Muzzle particles from the previous strike are hidden before the new charge starts.
            for(int i = 0; i < shootParticles.Length; i++)
            {
                shootParticles[i].SetActive(false);
            }

            float timer = 0.01f;

            while(timer <= chargingTime)
            {
                for (int i = 0; i < thunderShootChargingParticle.Length; i++)
                {
                    if (!thunderShootChargingParticle[i].activeInHierarchy)
                    {
                        thunderShootChargingParticle[i].SetActive(true);
                    }

                    // Charge particles grow linearly to about 1.5 scale: with chargingTime 1.5, a
                    // timer of 0.75 gives scale 0.75.
                    float size = 1.5f / chargingTime * timer;

                    thunderShootChargingParticle[i].transform.localScale = new Vector3(size, size, size);
                }

                timer += Time.deltaTime;
                yield return null;
            }

            ThunderShotFeedbacks?.PlayFeedbacks();

            // Each searching position pairs with the spawn position at the same index, so
            // thunderShootSpawnPoses needs at least as many entries; the strikes run in parallel.
            for (int i = 0; i < thunderShootSearchingPoses.Length; i++)
            {
                StartCoroutine(ThunderShotOfMaverick(thunderShootSearchingPoses[i], thunderShootSpawnPoses[i]));
            }


            // The wait counts from when the strikes are launched, not from when their effects
            // finish.
            yield return thunderShotTerrm_wfs;
        }

    }

    private IEnumerator ThunderShotOfMaverick(Transform searchingPos, Transform spawnPos)
    {
        List<Health> targets = new List<Health>();

        List<LightningBolt2D> bolt_effects = new List<LightningBolt2D>();

        List<GameObject> hit_effects = new List<GameObject>();

        Vector3 endPos = Vector3.zero;

        // Targets are the first thunderTargetAmounts colliders on thunderLayerMask within range of
        // this searching position.
        Collider2D[] hiteds = Physics2D.OverlapCircleAll(searchingPos.position, thunderShotSearchingRange, thunderLayerMask);

        if (hiteds.Length > 0)
        {
            MasterAudio.PlaySoundAndForget("Maverick_thunder");

            if (hiteds.Length >= thunderTargetAmounts)
            {
                for (int i = 0; i < thunderTargetAmounts; i++)
                {
                    Health target_oppo = hiteds[i].GetComponent<Health>();

                    targets.Add(target_oppo);
                }
            }
            else
            {
                for (int i = 0; i < hiteds.Length; i++)
                {
                    Health target_oppo = hiteds[i].GetComponent<Health>();

                    targets.Add(target_oppo);
                }
            }
        }

        if (targets.Count > 0)
        {
            for (int i = 0; i < targets.Count; i++)
            {
                int thunder_damage = thunderShotDamage;
                // Applies the call-damage formula, then the cast truncates the result to int.
                thunder_damage = (int)CombatFomulas.Calculate_Call_attack_damage(TopDown_custom_myCharacter.character_status_base, thunder_damage);

                GameObject bolt = Addon_manager.instance.bolt_lightning_pooler.GetPooledGameObject();
                LightningBolt2D boltLightning = bolt.GetComponent<LightningBolt2D>();

                endPos = targets[i].transform.position;

                boltLightning.startPoint = spawnPos.position;
                boltLightning.endPoint = endPos;

                bolt.SetActive(true);

                bolt_effects.Add(boltLightning);

                GameObject explosion = Addon_manager.instance.bolt_normal_hit_effect_pooler.GetPooledGameObject();
                explosion.transform.position = endPos;

                explosion.SetActive(true);

                hit_effects.Add(explosion);

                targets[i].Damage(thunder_damage, maverick, 0f, 0f, targets[i].transform.position);
            }

            // Charging particles are shared by every strike position, so any strike that finds
            // targets hides them for all positions.
            for (int i = 0; i < thunderShootChargingParticle.Length; i++)
            {
                thunderShootChargingParticle[i].SetActive(false);
            }

            for (int i = 0; i < shootParticles.Length; i++)
            {
                shootParticles[i].SetActive(true);
            }

            float timer = 0f;
            while (timer < effect_duration)
            {
                for (int i = 0; i < targets.Count; i++)
                {
                    // The start point follows the moving spawn position every frame, while the end
                    // tracks the target until the target is deactivated.
                    bolt_effects[i].startPoint = spawnPos.position;

                    if (targets[i].gameObject.activeInHierarchy)
                    {
                        endPos = targets[i].transform.position;

                        bolt_effects[i].endPoint = endPos;

                        hit_effects[i].transform.position = endPos;
                    }
                    else
                    {
                        bolt_effects[i].endPoint = endPos;

                        hit_effects[i].transform.position = endPos;
                    }
                }

                timer += Time.deltaTime;
                yield return null;
            }
        }
        else
        {
            // With no targets, only the charge particles are cleared; no bolt, sound or muzzle
            // particles appear.
            for (int i = 0; i < thunderShootChargingParticle.Length; i++)
            {
                thunderShootChargingParticle[i].SetActive(false);
            }
        }
    }

    public override void Deactive(TopDown_custom_myCharacter player)
    {
        base.Deactive(player);
    }


    public override void Activate_level_1_button()
    {
        base.Activate_level_1_button();

        Addon_manager.instance.Addon_Duo_Call_Maverick = this;
    }
}
