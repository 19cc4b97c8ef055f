/*
 * Holds the DamageNumber assets for the different hit, heal and immunity texts, so other code can
 * reach them through the static instance. Awake assigns instance, so the last one to wake wins.
 */
using UnityEngine;
using DamageNumbersPro;
using DG.Tweening;
using TMPro;
using UnityEngine.UI;

public class Damage_ui_manager : MonoBehaviour
{
    public static Damage_ui_manager instance;
    public DamageNumber physical_attack_damage;
    public DamageNumber elemental_attack_damage;
    public DamageNumber summon_attack_damage;
    public DamageNumber elemental_damage_immune_text;
    public DamageNumber summon_damage_immune_text;

    public DamageNumber player_critical_attack_damage;
    public DamageNumber player_reverseCritical_attack_damage;
    public DamageNumber player_hit_damage;
    public DamageNumber player_heal_number;
    public DamageNumber player_discript_number;

    private void Awake()
    {
        instance = this;
    }
}
