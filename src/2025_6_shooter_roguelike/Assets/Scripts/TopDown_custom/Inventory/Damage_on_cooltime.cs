/*
 * Deals area damage on a repeating timer. Each tick either spawns a pooled damage-zone object
 * configured with this component's damage and status flags, or hits every Health found in a circle
 * around the object directly. A direct hit applies status effects and knockback, deals damage
 * (critical only for the main weapon), shows a particle and may heal the player by a share of the
 * damage. Awake fills defaults for the initial zone width and the target layer. OnEnable primes
 * the timer so the first tick happens on the first frame.
 */
using UnityEngine;
using MoreMountains.Tools;
using MoreMountains.Feedbacks;
using MoreMountains.TopDownEngine;
using Dorsatra.Roguelike.TopDown_Custom;

/// <summary>
/// 장판 데미지 : tick 마다 damage_zone 안의 target_layer 대상에게 데미지를 준다
/// </summary>
public class Damage_on_cooltime : MonoBehaviour
{
    [Header("데미지")]
    public int DamageCaused = 10;
    public float tick = 0.5f;
    /// <summary>
    /// Only x is read, as the circle's diameter.
    /// </summary>
    public Vector3 damage_zone = new Vector3(2f, 0f, 0f);
    /// <summary>
    /// Keeps the original zone width; Awake copies damage_zone.x here only when nothing nonzero was
    /// set.
    /// </summary>
    public float damageZoneXInitialValue;
    public LayerMask target_layer;
    public GameObject owner;
    public bool is_mainWeapon;
    public bool this_is_whirlwind;

    [Header("넉백")]
    public Damage_on_cooltime_KnockbackStyles DamageCausedKnockbackType = Damage_on_cooltime_KnockbackStyles.NoKnockback;
    public Vector3 DamageCausedKnockbackForce = new Vector3(10, 2, 0);
    /// <summary>
    /// When nonzero, replaces DamageCausedKnockbackForce in Knockback.
    /// </summary>
    public Vector3 _knockbackForce;
    /// <summary>
    /// For whirlwind zones, knockback happens only while this is true.
    /// </summary>
    public bool On_knockback;

    [Header("상태이상")]
    public bool is_burn;
    public bool BlueBurn;
    public bool is_poison;
    public bool is_slowZone;
    public bool is_drain;
    public float drain_chance_percentage = 0f;
    public float drain_value_percentage = 0f;

    [Header("커스텀 데미지 존 (tick 마다 데미지 존을 소환)")]
    public MMSimpleObjectPooler custom_zone_damage_pooler;
    /// <summary>
    /// Damage for spawned zones; zero or less falls back to DamageCaused.
    /// </summary>
    public int custom_zone_damage;

    [Header("피드백")]
    public MMSimpleObjectPooler hitParticlePooler;
    public MMFeedbacks shakeFeedbacks;
    public MMFeedbacks damageCoolTimeOnFeedback;

    private float timer;

    private void Awake()
    {
        if (damageZoneXInitialValue == 0)
        {
            damageZoneXInitialValue = damage_zone.x;
        }
        if (target_layer.value == 0)
        {
            // An empty mask would match nothing, so an unset mask defaults to the Enemies layer.
            target_layer = LayerMask.GetMask("Enemies");
        }
    }

    private void OnEnable()
    {
        // Starting at tick makes the first Update fire at once instead of after one full interval.
        timer = tick;
    }

    private void Update()
    {
        timer += Time.deltaTime;
        if (timer < tick)
        {
            return;
        }
        // Resets to zero instead of subtracting tick, so leftover frame time is dropped and ticks
        // never stack within one frame.
        timer = 0f;

        // An assigned pooler takes over entirely, and no direct damage is dealt.
        if (custom_zone_damage_pooler != null)
        {
            Spawn_custom_damage_zone();
        }
        else
        {
            Damage_in_zone();
        }
    }

    /// <summary>
    /// 데미지 존 프리팹을 소환해서 그 존이 데미지를 준다
    /// </summary>
    public GameObject Spawn_custom_damage_zone()
    {
        GameObject zone = custom_zone_damage_pooler.GetPooledGameObject();
        // An exhausted pool skips this tick quietly.
        if (zone == null) { return null; }

        zone.transform.position = transform.position;
        TopDown_Custom_DamageOnTouch zone_damage = zone.GetComponent<TopDown_Custom_DamageOnTouch>();
        if (zone_damage != null)
        {
            zone_damage.DamageCaused = custom_zone_damage > 0 ? custom_zone_damage : DamageCaused;
            // BlueBurn implies burning even when is_burn is off.
            zone_damage.is_burning = is_burn || BlueBurn;
            zone_damage.blueBurn = BlueBurn;
            zone_damage.is_poison = is_poison;
            zone_damage.is_slow = is_slowZone;
            if (owner != null)
            {
                zone_damage.Owner = owner;
            }
        }
        // Activated only after configuration, so the zone starts with the right damage and owner.
        // The feedback plays on every spawn, whether or not anything is hit.
        zone.SetActive(true);
        damageCoolTimeOnFeedback?.PlayFeedbacks();
        return zone;
    }

    /// <summary>
    /// 존 안의 모든 대상에게 직접 데미지
    /// </summary>
    public int Damage_in_zone()
    {
        // The radius is half the x width: damage_zone.x of 2 gives a radius of 1 around this
        // object.
        Collider2D[] targets = Physics2D.OverlapCircleAll(transform.position, damage_zone.x / 2f, target_layer);
        int hitted_count = 0;
        GameObject instigator = owner != null ? owner : gameObject;

        for (int i = 0; i < targets.Length; i++)
        {
            Health health = targets[i].GetComponent<Health>();
            if (health == null)
            {
                // Colliders on child objects still find the Health on their parent.
                health = targets[i].GetComponentInParent<Health>();
            }
            // Skips dead targets and the owner itself, so the zone never hurts whoever placed it.
            if (health == null || health.CurrentHealth <= 0 || health.gameObject == owner)
            {
                continue;
            }

            Vector3 direction = (health.transform.position - transform.position).normalized;
            bool is_critical = false;
            if (is_mainWeapon && TopDown_custom_myCharacter.character_status_base != null)
            {
                // Critical chance comes from the player's status, rounded to an integer, and only
                // for the main weapon.
                is_critical = CombatFomulas.IsCritical(Mathf.RoundToInt(TopDown_custom_myCharacter.character_status_base.critical_chance.Value));
            }

            // Status effects and knockback come before the damage call, so they still land on a
            // target this hit kills.
            Apply_status_effects(health);
            Knockback(health, direction);

            health.Damage(DamageCaused, instigator, 0f, 0f, direction, is_critical);
            hitted_count++;

            if (hitParticlePooler != null)
            {
                GameObject particle = hitParticlePooler.GetPooledGameObject();
                if (particle != null)
                {
                    particle.transform.position = health.transform.position;
                    particle.SetActive(true);
                }
            }

            Drain(health);
        }

        if (hitted_count > 0)
        {
            // Unlike the spawn path, this feedback plays only when at least one target was hit.
            damageCoolTimeOnFeedback?.PlayFeedbacks();
        }
        return hitted_count;
    }

    /// <summary>
    /// Needs TopDown_custom_character on the same object as the Health; otherwise no status effect
    /// is applied.
    /// </summary>
    private void Apply_status_effects(Health health)
    {
        TopDown_custom_character target = health.GetComponent<TopDown_custom_character>();
        if (target == null)
        {
            return;
        }
        if (is_burn || BlueBurn)
        {
            if (BlueBurn)
            {
                // The flag is set before Get_Burn so that the burn it starts sees the blue flame.
                target.blueFlame = true;
            }
            target.Get_Burn();
        }
        if (is_poison)
        {
            target.Get_Poison();
        }
        // Slow is not reapplied to an already slowed target, and bosses never receive it.
        if (is_slowZone && !target.imSlow && !target.is_boss)
        {
            target.Get_slow_debuff();
        }
    }

    private void Knockback(Health health, Vector3 direction)
    {
        // Only the AddForce style pushes, and knockback-immune targets are skipped.
        if (DamageCausedKnockbackType != Damage_on_cooltime_KnockbackStyles.AddForce || health.ImmuneToKnockback)
        {
            return;
        }
        if (this_is_whirlwind && !On_knockback)
        {
            return;
        }
        TopDownController controller = health.GetComponent<TopDownController>();
        if (controller == null)
        {
            return;
        }
        // Only the force's size is used, and the push follows the zone-to-target direction. The
        // default (10, 2, 0) gives a strength of about 10.2.
        Vector3 force = _knockbackForce != Vector3.zero ? _knockbackForce : DamageCausedKnockbackForce;
        controller.Impact(direction, force.magnitude);
        shakeFeedbacks?.PlayFeedbacks();
    }

    private void Drain(Health health)
    {
        // Targets tagged Fence never heal the player.
        if (!is_drain || health.gameObject.CompareTag("Fence") || TopDown_custom_myCharacter.instance == null)
        {
            return;
        }
        if (!CombatFomulas.Get_bool_by_random_value(drain_chance_percentage))
        {
            return;
        }
        Health player_health = TopDown_custom_myCharacter.instance._health;
        if (player_health == null || player_health.CurrentHealth <= 0)
        {
            return;
        }
        // Runs once per target hit and rolls its chance each time. With 10 damage and 3 percent,
        // the value is 0.3, which rounds to 0 and is raised to the minimum heal of 1.
        float drain_value = DamageCaused * drain_value_percentage * 0.01f;
        player_health.Heal_health(Mathf.Max(1, Mathf.RoundToInt(drain_value)));
    }
}
