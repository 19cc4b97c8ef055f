/*
 * Drives a drone that flies out near the player and then chases a randomly chosen active enemy.
 * OnEnable resets its state and starts a one-second tween to a point around the player. A
 * coroutine turns contact damage on after the same one second. Update then picks a target from the
 * game manager's enemy list, steers the AI toward it, and drops targets that have gone inactive.
 * CrushEvent lets other code ask the addon manager for small drones when level 3 is owned.
 */
using System.Collections;
using UnityEngine;
using Dorsatra.Roguelike.TopDown_Custom;
using DG.Tweening;
using MoreMountains.TopDownEngine;


public class CrushDrone : Drone
{
    SpaceshipAI aiScript;
    Character target_character_script;
    TopDown_Custom_DamageOnTouch damageOnTouchScript;

    public float findTargetTimer = 2.5f;
    float findTargetCurrentTimer;
    Health droneHealth;

    Custom_weapon smallCrushDroneWeapon;
    WaitForSeconds turnOnwfs;
    private void Awake()
    {
        // Cached once so each enable reuses the same one-second wait instead of allocating a new
        // one.
        turnOnwfs = new WaitForSeconds(1f);
        damageOnTouchScript = GetComponent<TopDown_Custom_DamageOnTouch>();
        aiScript = GetComponent<SpaceshipAI>();
        droneHealth = GetComponent<Health>();
        smallCrushDroneWeapon=GetComponentInChildren<Custom_weapon>();
    }
    private void OnEnable()
    {
        // Reset on every enable, so a reused drone starts with a fresh timer and no contact damage
        // while it is still flying out.
        findTargetCurrentTimer = 0;
        damageOnTouchScript.enabled = false;
        // Random.Range on ints excludes the max, so the angle argument is a whole number from 0 to
        // 359, with radius 5 around the player.
        Vector3 world_randomCirclePosition = CombatFomulas.Get_circle_position(Random.Range(0, 360), 5, TopDown_custom_myCharacter.instance.transform.position);
        Vector3 worldPosition = Vector3.Normalize(world_randomCirclePosition - transform.position);
        // Faces the drone along its travel direction by rotating about the z axis.
        Quaternion rotation = Quaternion.Euler(Mathf.Clamp(Mathf.Atan2(worldPosition.y, worldPosition.x) * Mathf.Rad2Deg, -180, 180) * Vector3.forward);
        transform.rotation = rotation;
        // The one-second tween matches turnOnwfs, so damage switches on as the fly-out ends.
        transform.DOMove(world_randomCirclePosition, 1);
        StartCoroutine(On_damageOnTouch());
        aiScript.acceleration.currentSpeed = 15f;
    }
    private IEnumerator On_damageOnTouch()
    {
        yield return turnOnwfs;
        damageOnTouchScript.enabled = true;
    }
    void OnDisable()
    {
        // Cleared so the next enable picks a fresh target in Update.
        target_character_script = null;
    }

    private void Update()
    {
        if (target_character_script == null)
        {
            if (Infinity_mode_game_manager.instance != null)
            {
                if(Infinity_mode_game_manager.instance.Active_enemies.Count > 0)
                {
                    // Chooses any index from 0 to Count-1, since the int Random.Range max is
                    // exclusive.
                    target_character_script = Infinity_mode_game_manager.instance.Active_enemies[Random.Range(0, Infinity_mode_game_manager.instance.Active_enemies.Count)].character;
                    aiScript.ChangeFlyingStyle(SpaceshipAI.MovingType.MoveToPosition, target_character_script.transform.position);
                }
            }
        }
        else
        {
            aiScript.targetPosition = target_character_script.transform.position;
            findTargetCurrentTimer += Time.deltaTime;
            // findTargetCurrentTimer is reset only in OnEnable, so after the first 2.5 seconds
            // this activity check runs every frame.
            if (findTargetCurrentTimer >= findTargetTimer)
            {
                if (!target_character_script.gameObject.activeInHierarchy)
                {
                    target_character_script = null;
                    return;
                }
            }
            // Within 10 units the drone may reach 20 speed; farther away it is capped at 15.
            if (Vector3.Distance(target_character_script.transform.position, transform.position) < 10f)
            {
                aiScript.acceleration.maxSpeed = 20f;
            }
            else
            {
                aiScript.acceleration.maxSpeed = 15f;
            }
        }
        
    }
    public void CrushEvent()
    {
        if (Addon_manager.instance.addon_Drone_Core_2_Support_CrushDrone.is_level_3)
        {
            Addon_manager.instance.addon_Drone_Core_2_Support_CrushDrone.SpawnSmallCrushDrones(transform);
        }
    }
}
