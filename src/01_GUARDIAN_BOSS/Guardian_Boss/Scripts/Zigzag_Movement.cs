/*
 * Moves the object in a zigzag along a set direction and turns it off when its lifetime runs out.
 * Init fills the parameters, and OnEnable starts the Zigzag_move coroutine. The coroutine waits
 * move_start_interval, then flies legs tilted left and right of direction for a random number of
 * legs, and after that flies straight. PauseMovement and ResumeMovement only flip a flag that the
 * coroutine reads each frame. OnDisable stops the coroutine, so a pooled object starts a fresh run
 * on its next enable.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// 방랑하는 영혼의 지그재그 이동 : 진행 방향에서 좌우로 꺾으며 이동하다가 수명이 다하면 꺼진다
/// </summary>
public class Zigzag_Movement : MonoBehaviour
{
    public float Speed = 3f;
    public float life_time = 5f;
    public float move_start_interval = 0.5f;
    public float zig_zag_correction_angle = 45f;
    public float zig_zag_distance = 2f;
    public int zig_zag_count_max = 6;
    public int zig_zag_count_min = 3;
    public Vector2 direction = Vector2.right;

    private bool is_paused;
    private Coroutine move_coroutine;

    public void Init(float life_time, float move_start_interval, float zig_zag_correction_angle, float move_speed, float zig_zag_distance, int zig_zag_count_max, int zig_zag_count_min, Vector2 direction)
    {
        this.life_time = life_time;
        this.move_start_interval = move_start_interval;
        this.zig_zag_correction_angle = zig_zag_correction_angle;
        Speed = move_speed;
        this.zig_zag_distance = zig_zag_distance;
        this.zig_zag_count_max = zig_zag_count_max;
        this.zig_zag_count_min = zig_zag_count_min;
        // Normalized so that Speed alone sets the distance per second.
        this.direction = direction.normalized;
    }

    private void OnEnable()
    {
        is_paused = false;
        move_coroutine = StartCoroutine(Zigzag_move());
    }

    private void OnDisable()
    {
        if (move_coroutine != null)
        {
            StopCoroutine(move_coroutine);
            move_coroutine = null;
        }
    }

    public void PauseMovement()
    {
        is_paused = true;
    }

    public void ResumeMovement()
    {
        is_paused = false;
    }

    IEnumerator Zigzag_move()
    {
        float life_timer = 0f;
        // The start delay counts toward life_time, so a life_time of 5 with an interval of 0.5
        // leaves 4.5 seconds of motion.
        yield return new WaitForSeconds(move_start_interval);
        life_timer += move_start_interval;

        // Random.Range excludes the max for ints, hence the +1: min 3 and max 6 give 3 to 6 legs.
        int zig_zag_count = Random.Range(zig_zag_count_min, zig_zag_count_max + 1);
        int current_count = 0;
        float side = Random.value < 0.5f ? 1f : -1f;
        float moved_distance = 0f;

        while (life_timer < life_time)
        {
            // The timer runs even while paused, so a pause uses up lifetime instead of extending
            // it.
            life_timer += Time.deltaTime;
            if (!is_paused)
            {
                Vector2 move_direction = direction;
                if (current_count < zig_zag_count)
                {
                    // Rotates direction about Z by the angle toward the current side, for example
                    // +45 then -45 degrees. With Speed 3 and a distance of 2, each leg lasts about
                    // 0.67 seconds.
                    move_direction = Quaternion.Euler(0f, 0f, zig_zag_correction_angle * side) * direction;
                }
                float step = Speed * Time.deltaTime;
                transform.position += (Vector3)(move_direction.normalized * step);
                moved_distance += step;

                // Once every leg is flown, the side stops flipping and the object keeps to the
                // plain direction until its life ends.
                if (current_count < zig_zag_count && moved_distance >= zig_zag_distance)
                {
                    moved_distance = 0f;
                    side = -side;
                    current_count++;
                }
            }
            yield return null;
        }

        // Cleared before deactivating so that OnDisable does not stop a coroutine that is already
        // finishing.
        move_coroutine = null;
        gameObject.SetActive(false);
    }
}
