/*
 * A pooled projectile that flies along a cubic Bezier curve from the character to a target point
 * and turns to face that point every frame. The weapon calls Init to fix four control points, a
 * random end time and a speed. Movement then advances a timer and evaluates the curve separately
 * on each axis. When the timer passes its end, or the projectile's health reaches zero,
 * Kill_projectile kills it and may spawn a pooled explosion.
 */
using Dorsatra.Roguelike.TopDown_Custom;
using MoreMountains.Tools;
using MoreMountains.TopDownEngine;
using UnityEngine;

public class Bezier_projectile : TopDown_custom_projectile
{
    private Vector3[] m_points = new Vector3[4];
    private float m_timerMax;
    private float m_timerCurrent;
    private float m_speed;

    public Bezier_projectile_weapon weapon_script;
    public Vector3 targetPos;
    public Health target_health_script;


    public bool is_find_new_target;

    public float raider_radius;

    public float speed_accelater;

    public bool explosionProjectile;
    public MMSimpleObjectPooler explosionPooler;

    public void Init(Transform _startTr, Vector3 _endTr, float _speed, float _newPointDistanceFromStartTr, float _newPointDistanceFromEndTr)
    {

        m_timerCurrent = 0f;
        m_speed = _speed;
        // The end time is random in 0.8..1. For example, with m_speed 1.3 and an end time of 0.9,
        // the flight lasts about 0.69 s before any acceleration.
        m_timerMax = Random.Range(0.8f, 1f);
        m_points[0] = _startTr.position;
        // P1 is offset from the start along the start transform's own right, up and forward axes.
        // Its forward term always points behind (-1..-0.8 of the distance), and its up term is
        // mostly positive.
        m_points[1] = (_startTr.position) + (_newPointDistanceFromStartTr * Random.Range(-1f, 1f) * _startTr.right)
                    + (_newPointDistanceFromStartTr * Random.Range(-0.15f, 1f) * _startTr.up) + (_newPointDistanceFromStartTr * Random.Range(-1f, -0.8f) * _startTr.forward);
        // P2 is offset from the target along world axes, with its forward term set to 0.8..1 of
        // the distance.
        m_points[2] = _endTr + (_newPointDistanceFromEndTr * Random.Range(-1f, 1f) * Vector3.right) + (_newPointDistanceFromEndTr * Random.Range(-1f, 1f) * Vector3.up) + (_newPointDistanceFromEndTr * Random.Range(0.8f, 1f) * Vector3.forward);
        m_points[3] = _endTr;
        transform.position = _startTr.position;
    }

    float CubicBezierCurve(float a, float b, float c, float d)
    {
        // This is De Casteljau evaluation: three rounds of Lerp at t = timer / end time.
        // Mathf.Lerp clamps t to 0..1, so t=0 yields a and any t of 1 or more yields d.
        var time = m_timerCurrent / m_timerMax;
        var ab = Mathf.Lerp(a, b, time);
        var bc = Mathf.Lerp(b, c, time);
        var cd = Mathf.Lerp(c, d, time);
        var abbc = Mathf.Lerp(ab, bc, time);
        var bccd = Mathf.Lerp(bc, cd, time);
        var dest = Mathf.Lerp(abbc, bccd, time);
        return dest;
    }

    protected override void OnEnable()
    {
        base.OnEnable();
        if (!FixScale)
        {
            // 공격범위 버프에 따른 스케일 변동
            transform.localScale = baseProjectileScale * TopDown_custom_myCharacter.character_status_base.atk_range_bonus.Value * TopDown_custom_myCharacter.character_status_base.wolf_range_bonus.Value;
        }
    }

    protected override void OnDisable()
    {
        base.OnDisable();
        // Cleared so that a pooled projectile starts its next use without the flag.
        is_find_new_target = false;
    }

    protected override void Awake()
    {
        base.Awake();
    }

    public override void Movement()
    {
        {
            // 투사체의 수명 확인 및 제거
            if(_health.CurrentHealth <= 0)
            {
                Kill_projectile();
            }

            if (m_timerCurrent > m_timerMax)
            {
                Kill_projectile();
                return;
            }
            m_timerCurrent += Time.deltaTime * m_speed;

            if(speed_accelater != 0f)
            {
                // Once the timer reaches 34% of its end, m_speed is multiplied again on every
                // frame, so the increase compounds. With speed_accelater at 1.05, ten frames raise
                // the speed about 1.63x.
                if(m_timerCurrent >= m_timerMax * 0.34f)
                {
                    m_speed = m_speed * speed_accelater;
                }
            }

            transform.position = new Vector3(CubicBezierCurve(m_points[0].x, m_points[1].x, m_points[2].x, m_points[3].x),
                                             CubicBezierCurve(m_points[0].y, m_points[1].y, m_points[2].y, m_points[3].y),
                                             CubicBezierCurve(m_points[0].z, m_points[1].z, m_points[2].z, m_points[3].z));

            Rotate_to_target(targetPos);
        }
    }



    public void Kill_projectile()
    {
        _health.Kill();

        // The explosion appears only when explosionProjectile is on and a pooler has been
        // assigned, for example by the weapon's wolf and alpa launch methods.
        if(explosionProjectile && explosionPooler != null)
        {
            GameObject ExplosionEffect = explosionPooler.GetPooledGameObject();
            ExplosionEffect.gameObject.SetActive(true);
            ExplosionEffect.transform.position = transform.position;
        }

    }

    public void Rotate_to_target(Vector3 Pos)
    {
        var Dir = Pos - transform.position;
        var dir = Dir.normalized;
        // If the target is straight above, the angle is 90°, applied about z.
        var rotation = Quaternion.Euler((Mathf.Clamp((Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg), -180, 180)) * Vector3.forward);
        transform.rotation = rotation;

    }

    private void OnDrawGizmosSelected()
    {
        // Draws raider_radius in the editor while the object is selected.
        Gizmos.DrawWireSphere(transform.position, raider_radius);

    }
}
