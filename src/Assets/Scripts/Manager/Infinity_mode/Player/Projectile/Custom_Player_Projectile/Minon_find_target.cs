/*
 * Drives a summoned unit's AI and damage. Awake caches the prefab's touch damage as the base. Each
 * enable rescales DamageCaused from the player's status using that base, so reuse does not
 * compound the bonus. A per-frame coroutine then points the AIBrain at a random active enemy
 * whenever the current target is missing, dead or inactive.
 */
using Dorsatra.Roguelike.TopDown_Custom;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using MoreMountains.TopDownEngine;
using MoreMountains.Tools;

public class Minon_find_target : MonoBehaviour
{
    public bool is_affected_summon = true;

    private AIBrain brain;
    private TopDown_Custom_DamageOnTouch damage;
    private int origin_damage;
    private void Awake() {
        brain = GetComponent<AIBrain>();
        damage = GetComponent<TopDown_Custom_DamageOnTouch>();
        // Unscaled base value, kept so every recalculation starts from it and not from an already
        // scaled DamageCaused.
        origin_damage = damage.DamageCaused;
    }

    private void OnEnable() {
        if(TopDown_custom_myCharacter.character_status_base != null) {
            // Recalculated on every enable, so a pooled summon picks up the player's current stats
            // each time it is reused.
            damage.DamageCaused = (int)CombatFomulas.Calculate_Call_attack_damage(TopDown_custom_myCharacter.character_status_base, origin_damage, false);
        }
        StartCoroutine(Check_target());
    }

    private void Find_target() {
        if (Infinity_mode_game_manager.instance == null) {
            return;
        }
        if (Infinity_mode_game_manager.instance.active_enemies.Count == 0) {
            return;
        }
        // Integer Random.Range excludes its upper bound, so the index stays within 0 to Count-1
        // and any enemy may be chosen, including the current one.
        brain.Target = Infinity_mode_game_manager.instance.active_enemies[UnityEngine.Random.Range(0, Infinity_mode_game_manager.instance.active_enemies.Count)].transform;
        brain.ResetBrain();
    }

    private void Start() {
        if (is_affected_summon && TopDown_custom_myCharacter.character_status_base != null) {
            damage.DamageCaused = (int)CombatFomulas.Calculate_Call_attack_damage(TopDown_custom_myCharacter.character_status_base, origin_damage, false);
        }
    }

    IEnumerator Check_target() {
        while (gameObject.activeSelf) {
            // The null test runs first so the later member accesses never touch a missing target.
            // A target without a Character component would throw here.
            if (brain.Target == null || brain.Target.GetComponent<Character>().ConditionState.CurrentState == CharacterStates.CharacterConditions.Dead || !brain.Target.gameObject.activeSelf) {
                Find_target();
            }
            yield return null;
        }
    }
}
