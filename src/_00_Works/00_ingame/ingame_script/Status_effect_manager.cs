// The game's status-effect numbers (one per scene), written from their readers (TopDown_custom_character, Status_effect_debuff_*, CombatFomulas, addons).
using UnityEngine;

/// <summary>
/// Holds tunable status-effect numbers in public fields: per-effect damage, tick, duration and
/// stack caps, plus shock damage, slow length and percent, and the wolf-mark bonus. The instance
/// getter looks the component up in the scene and, if none exists, builds a new GameObject with it,
/// so a read always gets an object; Awake claims the static slot only while it is empty.
/// </summary>
public class Status_effect_manager : MonoBehaviour
{
    protected static Status_effect_manager _instance;
    public static Status_effect_manager instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<Status_effect_manager>();
            }
            if (_instance == null)
            {
                // A manager built here has only these field defaults, not values tuned on a scene
                // object.
                _instance = new GameObject("Status_effect_manager").AddComponent<Status_effect_manager>();
            }
            return _instance;
        }
    }

    [Header("화상")]
    public int burn_damage = 5;
    public float burn_duration = 3f;
    public int burn_max_stack = 5;

    [Header("독")]
    public int poison_damage = 3;
    public float poison_tick = 0.5f;
    public float poison_duration = 4f;
    public int poison_max_stack = 5;
    public float poison_explosion_maxTimer = 1f;

    [Header("재앙")]
    public int disaster_damage = 5;
    public float disaster_tick = 0.5f;
    public float disaster_duration = 3f;
    public int disaster_max_stack = 5;

    [Header("파멸")]
    public int ruin_damage = 5;
    public float ruin_tick = 0.5f;
    public float ruin_duration = 3f;
    public int ruin_max_stack = 5;

    [Header("빙결")]
    public int freeze_max_stack = 3;

    [Header("공포")]
    public int terror_max_stack = 3;

    [Header("감전")]
    public float electricPause_damage = 10f;

    [Header("둔화 (퍼센트)")]
    public float slowDuration = 2f;
    public float slowPercentage = 30f;

    [Header("늑대 표식 추가 피해 (퍼센트)")]
    public float wolf_target_added_damage_percentage = 20f;

    protected virtual void Awake()
    {
        if (_instance == null)
        {
            _instance = this;
        }
    }
}
