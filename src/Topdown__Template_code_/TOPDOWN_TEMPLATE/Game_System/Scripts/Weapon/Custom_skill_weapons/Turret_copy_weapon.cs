/*
 * Repeats the hammer weapon's three drone shots from this object. While enabled, it calls the
 * hammer's first, second and third drone actions, passing itself, 0.15 seconds apart, then waits
 * the hammer's attack interval. hammer_script is taken on enable from the character's main weapon.
 * If that weapon is not a Weapon_hammer, the loop just waits a frame each pass.
 * Find_random_nearest_target picks a random enemy, preferring those within 14 units.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Dorsatra.Roguelike.TopDown_Custom;
using MoreMountains.Feedbacks;
using MoreMountains.TopDownEngine;
using WalldoffStudios.Indicators;
using DG.Tweening;

public class Turret_copy_weapon : Custom_weapon
{
    /// <summary>
    /// Stays null when the main weapon is not a Weapon_hammer. It is only fetched again on the next
    /// enable.
    /// </summary>
    Weapon_hammer hammer_script;
    public Transform shoot_pos;

    public MMFeedbacks shootFeedback;

    private float bullet_term = 0.15f;
    WaitForSeconds bullet_term_wfs;
    /// <summary>
    /// A scratch list of candidates within range. It is cleared before the method returns.
    /// </summary>
    private List<GameObject> current_activate_enemies = new List<GameObject>(100);

    protected override void Start()
    {
        base.Start();
        bullet_term_wfs = new WaitForSeconds(bullet_term);
    }

    private void OnEnable()
    {
        if (hammer_script == null)
        {
            hammer_script = TopDown_custom_myCharacter.instance.myCurrentCustomMainWeapon as Weapon_hammer;
        }
        StartCoroutine(Copy_Turret_shoot_routine());
    }

    IEnumerator Copy_Turret_shoot_routine()
    {
        // Runs while this component is enabled. A coroutine also ends when the object is
        // deactivated.
        while (this.enabled)
        {
            if (hammer_script != null)
            {
                hammer_script.First_drone_shoot_action(this);
                yield return bullet_term_wfs;
                hammer_script.Second_drone_shoot_action(this);
                yield return bullet_term_wfs;
                hammer_script.Third_drone_shoot_action(this);
                // The pause between rounds comes from the hammer, so it follows the hammer's own
                // timing.
                yield return hammer_script.attack_RoutineWfs;
            }
            else
            {
                yield return null;
            }
        }
    }

    /// <summary>
    /// Gathers the character objects of active enemies within 14 units, skipping duplicates, and
    /// removes null entries from the manager's list. It returns a random in-range candidate if
    /// there is one. Otherwise it falls back to any random active enemy, and returns null when none
    /// exist.
    /// </summary>
    public GameObject Find_random_nearest_target()
    {
        GameObject nearestEnemy = null;

        for (int i = 0; i < Infinity_mode_game_manager.instance.Active_enemies.Count; i++)
        {
            if (Infinity_mode_game_manager.instance.Active_enemies[i] == null)
            {
                Infinity_mode_game_manager.instance.Active_enemies.Remove(Infinity_mode_game_manager.instance.Active_enemies[i]);
            }
            else
            {
                if ((Infinity_mode_game_manager.instance.Active_enemies[i].transform.position - this.transform.position).magnitude <= 14f && !current_activate_enemies.Contains(Infinity_mode_game_manager.instance.Active_enemies[i].character.gameObject))
                {
                    current_activate_enemies.Add(Infinity_mode_game_manager.instance.Active_enemies[i].character.gameObject);
                }
            }
        }

        // nearestEnemy is still null here, so only the candidate count decides this branch.
        if (nearestEnemy == null && current_activate_enemies.Count != 0)
        {
            for (int i = 0; i < current_activate_enemies.Count; i++)
            {
                GameObject randomEnemy = current_activate_enemies[Random.Range(0, current_activate_enemies.Count)];

                // Distance is checked again. A candidate that fails is dropped and another is
                // drawn.
                if ((randomEnemy.transform.position - this.transform.position).magnitude <= 14f)
                {
                    nearestEnemy = randomEnemy;
                    current_activate_enemies.Clear();
                    return nearestEnemy;
                }
                else
                {
                    current_activate_enemies.Remove(randomEnemy);
                }
            }
        }

        current_activate_enemies.Clear();

        if (Infinity_mode_game_manager.instance.Active_enemies.Count > 0)
        {
            // The fallback ignores distance. Random.Range with ints excludes the upper bound, so
            // the index stays valid.
            nearestEnemy = Infinity_mode_game_manager.instance.Active_enemies[(int)Random.Range(0, Infinity_mode_game_manager.instance.Active_enemies.Count)].character.gameObject;
        }
        return nearestEnemy;
    }
}
