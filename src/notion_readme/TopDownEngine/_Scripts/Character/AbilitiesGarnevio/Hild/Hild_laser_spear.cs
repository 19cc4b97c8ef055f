/*
 * Drives a laser beam drawn by a LineRenderer: the beam fades in as a warning, becomes a damaging
 * beam and then shrinks to nothing. The aim coroutines, returned as IEnumerators for a caller to
 * start, turn model toward a Transform or a fixed point, or back to zero rotation. Shoot_laser
 * snaps to full width with DOTween and damages at the fixed laser_width. Shoot_slow_laser grows
 * the beam through Width_change_co and damages using the current_laser_width that coroutine
 * writes. SettingLaserProperty copies every timing and size value from a LaserProperty in one
 * call.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using MoreMountains.Tools;
using DarkTonic.MasterAudio;
using DG.Tweening;

public class Hild_laser_spear : MMMonoBehaviour
{
    [MMInspectorGroup("레이저 프로퍼티", true, 10)]
    public GameObject model;
    public LineRenderer line;
    public LayerMask laser_target_layer;
    /// <summary>
    /// Read from the material's _Color in Awake; the alpha fades reuse its RGB.
    /// </summary>
    private Color origin_color;

    public Animator anim;

    public float show_delay = .8f;
    public float before_alpha = .3f;
    public float before_delay = 1f;

    public float laser_life_time = 1f;

    public float after_delay = .5f;

    public float laser_length = 60;

    public float laser_start_width = .5f;
    public float laser_pre_width = 1f;
    public float laser_width = 2f;

    public int laser_damage = 30;

    protected float current_laser_width;

    public GameObject shoot_particle;

    private void Awake()
    {
        origin_color = line.material.GetColor("_Color");
    }

    private void OnEnable()
    {
    }

    private void OnDisable()
    {
        // Leaves the beam fully transparent when the object is disabled.
        line.material.SetColor("_Color", new Color(origin_color.r, origin_color.g, origin_color.b, 0f));
    }

    /// <summary>
    /// Mirrors the tunable fields so a caller can set them all at once through
    /// SettingLaserProperty.
    /// </summary>
    [System.Serializable]
    public struct LaserProperty
    {
        public float show_delay;
        public float before_alpha;
        public float before_delay;

        public float laser_life_time;

        public float after_delay;
        public float laser_length;
        public float laser_start_width;
        public float laser_pre_width;
        public float laser_width;
        public int laser_damage;
    }

    public void SettingLaserProperty(LaserProperty property)
    {
        this.show_delay = property.show_delay;
        this.before_alpha = property.before_alpha;
        this.before_delay = property.before_delay;

        this.laser_life_time = property.laser_life_time;

        this.after_delay = property.after_delay;
        this.laser_length = property.laser_length;
        this.laser_start_width = property.laser_start_width;
        this.laser_pre_width = property.laser_pre_width;
        this.laser_width = property.laser_width;
        this.laser_damage = property.laser_damage;
    }

    public void ResetRotation()
    {
        model.transform.rotation = Quaternion.Euler(Vector3.zero);
    }

    /// <summary>
    /// t grows by fixedDeltaTime each frame, and each step lerps from the current rotation, so the
    /// turn speeds up as it goes. recoverTime 0.2 with fixedDeltaTime 0.02 ends after about 10
    /// frames.
    /// </summary>
    public IEnumerator ResetRotation_Lerp(float recoverTime)
    {
        float time = 0f;

        while (time <= recoverTime)
        {
            var before_rot = model.transform.rotation;
            time += Time.fixedDeltaTime;
            var t = time / recoverTime;
            var re_rot = Quaternion.Euler(Vector3.zero);

            model.transform.rotation = Quaternion.Lerp(before_rot, re_rot, t);
            yield return null;
        }
    }

    public IEnumerator Face_To_Target(float second, Transform target)
    {
        float time = 0f;
        while (time <= second)
        {
            time += Time.deltaTime;
            var rot = (target.position - transform.position);
            // Subtracting 90 makes the model's local up axis point at the target; a target
            // straight to the right gives -90.
            var angle = Mathf.Atan2(rot.y, rot.x) * Mathf.Rad2Deg - 90;
            model.transform.rotation = Quaternion.Euler(new Vector3(0, 0, angle));
            yield return null;
        }
    }

    public IEnumerator Face_To_Target_Lerp(float second, Transform target, float rotateSpeed)
    {
        float time = 0f;
        Quaternion current_rot = model.transform.rotation;
        while (time <= second)
        {
            current_rot = model.transform.rotation;
            time += Time.deltaTime;
            var rot = (target.position - transform.position);
            var angle = Mathf.Atan2(rot.y, rot.x) * Mathf.Rad2Deg - 90;
            var target_rot = Quaternion.Euler(new Vector3(0, 0, angle));
            // Each frame covers a fixed fraction of the remaining angle. rotateSpeed 5 with
            // fixedDeltaTime 0.02 turns 10% of the way per frame.
            model.transform.rotation = Quaternion.Slerp(current_rot, target_rot, rotateSpeed * Time.fixedDeltaTime);

            yield return null;
        }
    }

    /// <summary>
    /// Same as Face_To_Target_Lerp, but it aims at a fixed world point instead of a moving
    /// Transform.
    /// </summary>
    public IEnumerator Face_To_around_target_Lerp(float second, Vector3 target, float rotateSpeed)
    {
        float time = 0f;
        Quaternion current_rot = model.transform.rotation;
        while (time <= second)
        {
            current_rot = model.transform.rotation;
            time += Time.deltaTime;
            var rot = (target - transform.position);
            var angle = Mathf.Atan2(rot.y, rot.x) * Mathf.Rad2Deg - 90;
            var target_rot = Quaternion.Euler(new Vector3(0, 0, angle));
            model.transform.rotation = Quaternion.Slerp(current_rot, target_rot, rotateSpeed * Time.fixedDeltaTime);

            yield return null;
        }
    }


    /// <summary>
    /// Waits the given seconds in scaled time, then starts the normal shot.
    /// </summary>
    public IEnumerator Delay_Shoot_Laser(float time)
    {
        yield return new WaitForSeconds(time);

        StartCoroutine(Shoot_laser_co());
    }

    public void Shoot_laser()
    {
        StartCoroutine(Shoot_laser_co());
    }

    protected IEnumerator Shoot_laser_co()
    {
        // The sequence is: warning fade over show_delay, wait until before_delay, quick widen,
        // damage for laser_life_time, then shrink over after_delay.
        shoot_particle.SetActive(true);
        line.SetPosition(1, new Vector3(0, laser_length));
        float timer = 0f;

        line.startWidth = laser_pre_width;
        line.endWidth = laser_pre_width;
        anim.SetTrigger("Laser_on");

        // Width_change_co at once overrides the widths set above and then tapers the start width
        // to half of the end width.
        StartCoroutine(Width_change_co(laser_start_width, laser_pre_width, before_delay));
        // Alpha ramps from 0 to before_alpha; with the defaults it reaches 0.3 over 0.8 s.
        while (timer < show_delay)
        {
            float t = Mathf.Lerp(0f, before_alpha, timer / show_delay);

            line.material.SetColor("_Color", new Color(origin_color.r, origin_color.g, origin_color.b, t));
            yield return null;
            timer += Time.deltaTime;
        }
        timer = 0f;
        // Waits out the rest of before_delay, 1 - 0.8 = 0.2 s with the defaults, before the beam
        // turns fully opaque.
        yield return new WaitForSeconds(before_delay - show_delay);
        line.material.SetColor("_Color", origin_color);


        // SetUpdate(true) runs these tweens on unscaled time. Both ends grow to laser_width in 0.1
        // s with an OutBack overshoot, and the wait below lets them finish before damage starts.
        DOTween.To(() => line.startWidth, x => line.startWidth = x, laser_width, .1f).SetUpdate(true).SetEase(Ease.OutBack);
        DOTween.To(() => line.endWidth, x => line.endWidth = x, laser_width, .1f).SetUpdate(true).SetEase(Ease.OutBack);


        MasterAudio.PlaySoundAndForget("Hild_laser_shoot");
        yield return new WaitForSeconds(.1f);

        while (timer < laser_life_time)
        {
            // Damage is applied every frame for laser_life_time seconds, from the line's position
            // along its up axis for laser_length, at the fixed width laser_width.
            CombatFomulas.Damage_to_target_coverup_line(line.transform.position, line.transform.up, line.transform.right, laser_width, 10, this.gameObject, laser_length, laser_target_layer, laser_damage, false, new Vector3[2]);
            timer += Time.deltaTime;
            yield return null;
        }

        timer = 0f;

        // Shrinks the width from laser_width toward 0. The lerp never quite reaches t = 1, so the
        // widths are forced to 0 afterwards.
        while (timer < after_delay)
        {
            float t = Mathf.Lerp(laser_width, 0, timer / after_delay);
            line.startWidth = t;
            line.endWidth = t;
            timer += Time.deltaTime;
            yield return null;
        }

        line.startWidth = 0f;
        line.endWidth = 0f;

        shoot_particle.SetActive(false);
    }

    /// <summary>
    /// Widths start at start_width and the start end is kept at half the lerped value. With 0.5 to
    /// 1 over 1 s, at 0.5 s set_t is 0.75, so startWidth is 0.375 and endWidth 0.75.
    /// current_laser_width is stored for the slow laser's damage.
    /// </summary>
    protected IEnumerator Width_change_co(float start_width, float end_width, float time)
    {
        float timer = 0f;
        line.startWidth = start_width;
        line.endWidth = start_width;

        while (timer < time)
        {
            float set_t = Mathf.Lerp(start_width, end_width, timer / time);
            current_laser_width = set_t;
            line.startWidth = set_t * .5f;
            line.endWidth = set_t;
            timer += Time.deltaTime;
            yield return null;
        }
    }

    public void Shoot_slow_laser()
    {
        StartCoroutine(Shoot_slow_laser_co());
    }

    private IEnumerator Shoot_slow_laser_co()
    {
        line.SetPosition(1, new Vector3(0, laser_length));
        float timer = 0f;

        line.startWidth = laser_pre_width;
        line.endWidth = laser_pre_width;

        // Gives the renderer a 1000-unit box around the line for visibility culling.
        line.bounds = new Bounds(line.transform.position, new Vector3(1000f, 1000f));

        anim.SetTrigger("Laser_on");

        // The width grows over before_delay while damage starts after show_delay. With the
        // defaults, the beam keeps widening for 0.2 s after damage begins.
        StartCoroutine(Width_change_co(laser_start_width, laser_width, before_delay));
        while (timer < show_delay)
        {
            float t = Mathf.Lerp(0f, before_alpha, timer / show_delay);

            line.material.SetColor("_Color", new Color(origin_color.r, origin_color.g, origin_color.b, t));
            yield return null;
            timer += Time.deltaTime;
        }
        timer = 0f;
        line.material.SetColor("_Color", origin_color);
        while (timer < laser_life_time)
        {
            // The cast binds before the multiply, so a width of 1.6 passes 1 * 2 = 2 as the second
            // count.
            CombatFomulas.Damage_to_target_coverup_line(line.transform.position, line.transform.up, line.transform.right, current_laser_width, (int)current_laser_width * 2, this.gameObject, laser_length, laser_target_layer, laser_damage, false, new Vector3[2]);

            timer += Time.deltaTime;
            yield return null;
        }

        timer = 0f;

        // Shrinks from laser_width, not from the current width, and then forces both widths to 0.
        while (timer < after_delay)
        {
            float t = Mathf.Lerp(laser_width, 0, timer / after_delay);
            line.startWidth = t;
            line.endWidth = t;
            timer += Time.deltaTime;
            yield return null;
        }

        line.startWidth = 0f;
        line.endWidth = 0f;
    }
}
