/*
 * When enabled, the laser moves from its current position to targetPos over fall_time and snaps
 * exactly onto it. It then switches on a damage area for damage_duration, switches that area off
 * again and disables itself. If no area is assigned, the first DamageOnTouch in its children is
 * used, including inactive ones but not one on this object itself. The start point is taken at
 * enable, so the position must be set before enabling. targetPos is read every frame of the fall.
 */
using System.Collections;
using UnityEngine;
using MoreMountains.TopDownEngine;

/// <summary>
/// 궤도 폭격 레이저 : 하늘에서 targetPos로 내리꽂힌 뒤 잠시 데미지 영역을 켜고 사라진다
/// </summary>
public class OrbitLaser : MonoBehaviour
{
    public Vector3 targetPos;
    public float fall_time = 0.25f;
    public float damage_duration = 0.5f;
    public GameObject damage_area;

    private void OnEnable()
    {
        if (damage_area == null)
        {
            DamageOnTouch damage_script = GetComponentInChildren<DamageOnTouch>(true);
            if (damage_script != null && damage_script.gameObject != gameObject)
            {
                damage_area = damage_script.gameObject;
            }
        }
        if (damage_area != null)
        {
            // The area is hidden at the start so it cannot hit anything during the fall.
            damage_area.SetActive(false);
        }
        StartCoroutine(Fall_to_target());
    }

    private void OnDisable()
    {
        StopAllCoroutines();
    }

    IEnumerator Fall_to_target()
    {
        Vector3 start_pos = transform.position;
        float timer = 0f;
        while (timer < fall_time)
        {
            timer += Time.deltaTime;
            // On the last frame, timer / fall_time can go past 1; Lerp clamps it, and the exact
            // target is set after the loop. A zero fall_time skips the loop entirely.
            transform.position = Vector3.Lerp(start_pos, targetPos, timer / fall_time);
            yield return null;
        }
        transform.position = targetPos;

        if (damage_area != null)
        {
            damage_area.SetActive(true);
        }
        yield return new WaitForSeconds(damage_duration);
        if (damage_area != null)
        {
            damage_area.SetActive(false);
        }
        gameObject.SetActive(false);
    }
}
