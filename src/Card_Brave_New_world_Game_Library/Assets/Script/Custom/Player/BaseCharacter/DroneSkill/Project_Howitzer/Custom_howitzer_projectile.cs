/*
 * A bomb projectile scaled on enable by the character's atk_range_bonus. Rocket explosions
 * multiply this by rocketRangeBonus and zelda explosions by remote_bomb_range_bonus. With
 * is_zelda_model it starts disarmed, jumps to arrivePos, bounces once more and then arms itself
 * through Bomb_ready; if is_instant_bomb is also set, it is killed on the first landing instead.
 * Without is_zelda_model it only checks on enable for floor under its damage radius and kills
 * itself when none is found.
 */
using Dorsatra.Roguelike.TopDown_Custom;
using DarkTonic.MasterAudio;
using DG.Tweening;
using MoreMountains.Feedbacks;
using MoreMountains.Tools;
using MoreMountains.TopDownEngine;
using UnityEngine;

public class Custom_howitzer_projectile : TopDown_custom_projectile
{
    public LayerMask Check_floor_layers;
    /// <summary>
    /// Never reset in this class, so only the first off-floor check over this component's life is
    /// let through.
    /// </summary>
    bool notFirstShoot = false;
    /// <summary>
    /// Only x is read, halved, as the editor gizmo radius.
    /// </summary>
    public Vector3 damage_zone_radius;
    private CircleCollider2D _damageAreaCollider2D;
    public float remote_bomb_rotate_speed = 0;
    public GameObject explosion_particle;
    public GameObject model;
    public GameObject shadow;
    public float shadow_timer = 0;
    public Vector3 arrivePos;
    public float reach_time;
    public bool is_ground;
    public bool is_stop;
    public bool is_zelda_model;
    public bool is_zelda_explosion;
    public bool isHowitzerRocketExplosion;
    public bool is_instant_bomb;
    public MMFeedbacks bounceShakingFeedbacks;
    public bool is_random_shooting;
    public bool is_aiming_shooting;
    public Vector3 base_Projectile_Scale;
    protected override void Awake()
    {
        base.Awake();
        if (_damageAreaCollider2D == null)
        {
            _damageAreaCollider2D = GetComponent<CircleCollider2D>();
        }

        if (custom_damageOnTouch == null)
        {
            custom_damageOnTouch = GetComponent<TopDown_Custom_DamageOnTouch>();
        }
        // Captured once so repeated enables from a pool scale from the prefab size, not from the
        // last result.
        base_Projectile_Scale = transform.localScale;
    }
    protected override void OnEnable()
    {
        base.OnEnable();


        if (TopDown_custom_myCharacter.instance == null)
        {
            return;
        }

        if (TopDown_custom_myCharacter.character_status_base == null)
        {
            TopDown_custom_myCharacter.instance.Set_character();
        }

        if(!isHowitzerRocketExplosion)
        {
            transform.localScale = base_Projectile_Scale * TopDown_custom_myCharacter.character_status_base.atk_range_bonus.Value;
        }
        else
        {
            transform.localScale = base_Projectile_Scale * TopDown_custom_myCharacter.character_status_base.atk_range_bonus.Value * TopDown_custom_myCharacter.character_status_base.rocketRangeBonus.Value;
        }

        // Overrides the scale set just above; e.g. base 1, atk_range_bonus 1.5 and
        // remote_bomb_range_bonus 2 give 3.
        if (is_zelda_explosion)
        {
            transform.localScale = base_Projectile_Scale * TopDown_custom_myCharacter.character_status_base.atk_range_bonus.Value * TopDown_custom_myCharacter.character_status_base.remote_bomb_range_bonus.Value;
        }

        is_ground = false;
        is_stop = false;
        // Health and the damage collider stay off until Bomb_ready turns them on after the bounce.
        if (is_zelda_model)
        {
            _health.Model.SetActive(true);
            _health.enabled = false;
            _damageAreaCollider2D.enabled = false;
            Movement();
        }

        if (!is_zelda_model)
        {
            Check_floor(_health);
        }
    }

    protected override void OnDisable()
    {
        base.OnDisable();
        // Leaves the collider off so a pooled zelda bomb starts disarmed when it is reused.
        if (is_zelda_model)
        {
            _damageAreaCollider2D.enabled = false;
        }
    }

    protected override void FixedUpdate()
    {
        if (is_zelda_model)
        {
            Remote_bomb_rotate();
        }
    }

    public void Check_floor(Health health)
    {
        // Any collider on Check_floor_layers within the collider's radius counts as floor.
        var hit = Physics2D.OverlapCircleAll(transform.position, _damageAreaCollider2D.radius, Check_floor_layers);
        if (hit.Length == 0)
        {
            if (!notFirstShoot)
            {
                notFirstShoot = true;
                return;
            }

            health.Kill();
        }
    }

    public override void Movement()
    {
        // First arc has height Speed over reach_time; e.g. Speed 4 and reach_time 1 give a 4-unit
        // arc lasting 1 s.
        transform.DOJump(arrivePos, Speed, 1, reach_time, false).SetEase(Ease.InSine).onComplete += () =>
        {
            if (is_instant_bomb)
            {
                // The active checks in each callback stop a bomb that was disabled mid-flight,
                // e.g. returned to its pool, from acting when its tween ends.
                if (transform != null && gameObject.activeInHierarchy)
                {
                    _health.Kill();
                    return;
                }
            }

            if (transform != null && gameObject.activeInHierarchy)
            {
                bounceShakingFeedbacks?.PlayFeedbacks();

                var random_pos = CombatFomulas.Get_random_pos_nearby_transform(3, arrivePos);

                if (transform != null && gameObject.activeInHierarchy)
                {
                    // Second, smaller bounce: height Speed × 0.3 over half of reach_time, e.g. 1.2
                    // units over 0.5 s with the numbers above.
                    transform.DOJump(random_pos, Speed * .3f, 1, reach_time * .5f, false).onComplete += () =>
                    {
                        if (transform != null && gameObject.activeInHierarchy)
                        {
                            is_ground = true;
                            Bomb_ready();
                            is_stop = true;
                        }
                    };
                }
            }
        };
    }

    public void Remote_bomb_rotate()
    {
        // Full spin while airborne, 45% spin while grounded but not stopped, none once stopped;
        // e.g. speed 10 gives 4.5 degrees per step.
        if (!is_ground)
        {
            model.transform.Rotate(new Vector3(0f, 0f, remote_bomb_rotate_speed));
        }
        else
        {
            if (is_ground && !is_stop)
            {
                model.transform.Rotate(new Vector3(0f, 0f, remote_bomb_rotate_speed * 0.45f));
            }
        }
    }

    public void Bomb_ready()
    {
        _damageAreaCollider2D.enabled = true;
        _health.enabled = true;
    }

    public override void SetOwner(GameObject newOwner)
    {
        base.SetOwner(newOwner);
    }

    protected void OnDrawGizmosSelected()
    {
        if (!Application.isPlaying)
        {
            DrawGizmos();
        }
    }

    protected virtual void DrawGizmos()
    {
        Gizmos.DrawWireSphere(transform.position, damage_zone_radius.x / 2);
    }
}
