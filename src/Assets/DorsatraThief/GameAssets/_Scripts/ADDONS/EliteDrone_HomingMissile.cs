/*
 * Missile component for the elite drone that, on each enable, takes its touch damage from the
 * elite drone addon's homing missile damage. It also switches on its barrage bomb object when the
 * BarrageOfHero duo is registered on the manager. It has helpers that raise a control point
 * between two positions and evaluate a curve from three points.
 */
using Dorsatra.Roguelike.TopDown_Custom;
using UnityEngine;

public class EliteDrone_HomingMissile : MonoBehaviour
{
    public float speed = 5f;
    public GameObject barrageBomb;

    Dorsatra.Roguelike.TopDown_Custom.TopDown_Custom_DamageOnTouch damageOnTouch;

    public Transform startPoint; // 시작 위치
    public Vector3 controlPoint; // 제어 지점
    public Transform endPoint; // 끝 지점
    float t;
    private void Awake()
    {
        damageOnTouch = GetComponent<Dorsatra.Roguelike.TopDown_Custom.TopDown_Custom_DamageOnTouch>();
    }

    private void OnEnable()
    {
        // Both manager lookups are guarded, so a missile enabled without the manager or these
        // addons keeps its existing damage and leaves the barrage bomb untouched.
        if (Addon_manager.instance)
        {
            if (Addon_manager.instance.addon_Drone_Core_1_Support_EliteDrone)
            {
                // Read on every enable, so pooled missiles pick up the current damage each time
                // they are reused.
                damageOnTouch.DamageCaused = Addon_manager.instance.addon_Drone_Core_1_Support_EliteDrone.elite_homingMissile_damage;
            }
            if (Addon_manager.instance.addon_Duo_Physical_BarrageOfHero)
            {
                barrageBomb.SetActive(true);
            }
        }
    }
    /// <summary>
    /// The control point is the midpoint lifted 2 units on y; for example, (0,0,0) and (4,0,0) give
    /// (2,2,0).
    /// </summary>
    Vector3 CalculateControlPoint(Vector3 p0, Vector3 p2)
    {
        // p0과 p2의 중간에 높이를 추가한 제어 지점 계산
        return (p0 + p2) / 2f + new Vector3(0, 2, 0); // 높이를 2로 설정하여 곡선 생성
    }
    Vector3 CalculateBezierPoint(float t, Vector3 p0, Vector3 p1, Vector3 p2)
    {
        // 베지어 곡선 계산
        float u = 1 - t;
        float tt = t * t;
        float uu = u * u;
        float uuu = uu * u;
        float ttt = tt * t;

        Vector3 point = uuu * p0; // p0
        point += 3 * uu * t * p1; // control point
        point += 3 * u * tt * p2; // end point
        point += ttt * p2;        // end point

        return point;
    }
}
