/*
 * When the clone is enabled it waits jump_time, then fires bullet_count pooled projectiles evenly
 * around a full circle from its own position. If is_2_phase is set, it also releases one pooled
 * frog at that position. After stay_time it switches itself off so its pool can hand it out again.
 * OnDisable stops the sequence and clears is_2_phase. The flag is read only after the jump wait,
 * so it can be set just after enabling as long as jump_time is above zero.
 */
using System.Collections;
using UnityEngine;
using MoreMountains.Tools;
using MoreMountains.TopDownEngine;

/// <summary>
/// 아담 보스의 버니 분신 : 떨어져서 착지하면 당근탄을 사방으로 쏘고 (2페이즈면 개구리도 소환) 사라진다
/// </summary>
public class Bunny_clone_jump_shoot : MonoBehaviour
{
    public MMSimpleObjectPooler jump_bullet_pooler;
    public MMSimpleObjectPooler frog_pooler;
    public bool is_2_phase;

    public int bullet_count = 8;
    public float jump_time = 1f;
    public float stay_time = 0.5f;

    private void OnEnable()
    {
        StartCoroutine(Jump_and_shoot());
    }

    private void OnDisable()
    {
        StopAllCoroutines();
        // Clearing the flag here means a reused clone starts without the frog summon unless the
        // flag is set again for that use.
        is_2_phase = false;
    }

    IEnumerator Jump_and_shoot()
    {
        yield return new WaitForSeconds(jump_time);

        Shoot_jump_bullets();

        if (is_2_phase && frog_pooler != null)
        {
            GameObject frog = frog_pooler.GetPooledGameObject();
            if (frog != null)
            {
                frog.transform.position = transform.position;
                frog.SetActive(true);
            }
        }

        yield return new WaitForSeconds(stay_time);
        gameObject.SetActive(false);
    }

    public void Shoot_jump_bullets()
    {
        if (jump_bullet_pooler == null)
        {
            return;
        }
        // Mathf.Max keeps the division defined when bullet_count is zero or negative, and the loop
        // then fires nothing. With 8 bullets the step is 45 degrees, so the directions are 0, 45,
        // …, 315 about the Z axis, starting from +X.
        float interval_angle = 360f / Mathf.Max(1, bullet_count);
        for (int i = 0; i < bullet_count; i++)
        {
            GameObject bullet = jump_bullet_pooler.GetPooledGameObject();
            if (bullet == null)
            {
                // An empty pool skips only that direction and the ring continues, so the ring
                // comes out with gaps instead of stopping.
                continue;
            }
            float angle = interval_angle * i;
            Vector3 direction = Quaternion.Euler(0f, 0f, angle) * Vector3.right;
            bullet.transform.position = transform.position;
            bullet.SetActive(true);

            Projectile projectile = bullet.GetComponent<Projectile>();
            if (projectile != null)
            {
                projectile.SetDirection(direction, Quaternion.Euler(0f, 0f, angle), true);
            }
        }
    }
}
