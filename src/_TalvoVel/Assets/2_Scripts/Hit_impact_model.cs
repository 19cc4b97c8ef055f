/*
 * Plays hit reactions on a child sprite model: a rotate-and-scale punch with recovery, a glitch
 * pulse and a glow flash on the model's material, plus a shoot squash. Each effect tracks whether
 * it is running, and use_minimum_interval decides what a new hit does meanwhile: the punch
 * restarts with it and is ignored without it, while glitch and glow are ignored with it and
 * restart without it. Rotation is a DOTween-driven float copied onto the model by coroutines whose
 * two handles are cleared together.
 */
using DG.Tweening;
using MoreMountains.Feedbacks;
using MoreMountains.Tools;
using MoreMountains.TopDownEngine;
using System.Collections;
using UnityEngine;

public class Hit_impact_model : MMMonoBehaviour
{
    [MMInspectorGroup("모델 타격 연출", true, 14)]
    public Transform model;
    /// <summary>
    /// Its material gets written on every hit; reading Renderer.material gives this renderer its
    /// own material instance, so other sprites sharing the asset are not affected.
    /// </summary>
    protected SpriteRenderer model_sr;
    public bool use_minimum_interval;
    public float rotate_impact_time;
    public float scale_impact_time;
    public float wait_time;
    public float rotate_recovery_time;
    public float scale_recovery_time;

    public float hit_rotation_z;
    public Vector3 hit_scale;

    protected CharacterOrientation2D orientation;
    protected Vector3 origin_rotation;
    protected Vector3 origin_scale;
    protected Coroutine impact_coroutine;
    protected Tween glitch_tween;

    [MMInspectorGroup("글리치 연출", true, 15)]
    public float glitch_amount = 3;
    public float glitch_recovery_time = 0.2f;

    [MMInspectorGroup("히트 글로우 연출", true, 17)]
    public Color hit_glow_color;
    public float hit_effect_blend = 0.5f;
    public float hit_glow_intensity = 3;
    public float glow_recovery_time = 0.2f;
    protected bool is_glow;
    protected bool is_glitch;
    protected Sequence glow_sequence;

    [MMFInspectorButton("TestImpact")]
    [MMInspectorGroup("테스트", true, 16)]
    public bool TestButton;

    [MMInspectorGroup("피드백", true, 16)]
    public MMFeedbacks deadFeedback;

    private Coroutine hit_rotate_co;
    private Coroutine hit_rot_recovery_co;


    private void Awake()
    {
        orientation = GetComponent<CharacterOrientation2D>();
        // Captured once from the model; OnEnable writes them onto this object's own transform, and
        // recovery writes them back onto the model.
        origin_rotation = model.rotation.eulerAngles;
        origin_scale = model.localScale;
        model_sr = model.GetComponent<SpriteRenderer>();
    }

    public void Play_sound(string sound_name)
    {
        DarkTonic.MasterAudio.MasterAudio.PlaySoundAndForget(sound_name);
    }

    private void OnEnable()
    {
        // Coroutines stop when the object deactivates and never reach their own reset, so the
        // handle is cleared here to let the first hit after re-enabling start.
        impact_coroutine = null;
        transform.rotation = Quaternion.Euler(origin_rotation);
        transform.localScale = origin_scale;
    }

    public void DeadFeedbackOn()
    {
        deadFeedback?.PlayFeedbacks();
    }

    public void Hit_impact()
    {
        // Hits are ignored while the model object is inactive.
        if (!model.gameObject.activeInHierarchy) return;

        if (impact_coroutine != null)
        {
            if (use_minimum_interval)
            {
                StopCoroutine(impact_coroutine);
                impact_coroutine = null;
                impact_coroutine = StartCoroutine(Hit_impact_coroutine());
            }
        }
        else impact_coroutine = StartCoroutine(Hit_impact_coroutine());
    }

    /// <summary>
    /// Rotation and scale targets are offsets from this object's current transform, not from the
    /// origin values.
    /// </summary>
    protected IEnumerator Hit_impact_coroutine()
    {
        //회전
        Vector3 rot = transform.rotation.eulerAngles + new Vector3(0, 0, hit_rotation_z);
        //스케일
        Vector3 hit_scale_offset = transform.localScale.x > 0 ? hit_scale : new Vector3(-hit_scale.x, hit_scale.y, hit_scale.z);
        // For a flipped transform the x offset is negated so the punch grows outward, e.g.
        // hit_scale (0.2, 0.1) on scale (-1, 1) gives (-1.2, 1.1).
        Vector3 scale = transform.localScale + hit_scale_offset;

        //회전-타격
        if (hit_rotate_co == null) hit_rotate_co = StartCoroutine(Hit_rotation_coroutine(rot, rotate_impact_time));
        //스케일-타격
        model.DOScale(scale, scale_impact_time);

        // Waits for the longer impact time plus wait_time, e.g. 0.1 and 0.15 with wait 0.05 gives
        // 0.2 s before recovery starts.
        float default_time = rotate_impact_time > scale_impact_time ? rotate_impact_time : scale_impact_time;
        yield return new WaitForSeconds(default_time + wait_time);

        //회전-회복
        if (hit_rot_recovery_co == null) hit_rot_recovery_co = StartCoroutine(Hit_rotation_coroutine(origin_rotation, rotate_recovery_time));
        //스케일-회복
        model.DOScale(origin_scale, scale_recovery_time);

        // A restart through use_minimum_interval stops this coroutine before this point and
        // replaces the handle itself.
        impact_coroutine = null;
    }

    /// <summary>
    /// Tweens a local float from the model's current z angle to rot.z and copies it onto the model
    /// each frame for time seconds, keeping x and y. The loop stops early if this object
    /// deactivates. On exit it clears both rotation handles, so a finished impact rotation also
    /// frees the recovery slot.
    /// </summary>
    protected IEnumerator Hit_rotation_coroutine(Vector3 rot, float time)
    {
        float timer = 0;
        float rot_z = model.transform.rotation.eulerAngles.z;
        DOTween.To(() => rot_z, x => rot_z = x, rot.z, time);
        while (timer < time && gameObject.activeInHierarchy)
        {
            Vector3 model_origianl_rotation = model.rotation.eulerAngles;
            model.rotation = Quaternion.Euler(new Vector3(model_origianl_rotation.x, model_origianl_rotation.y, rot_z));
            yield return null;
            timer += Time.deltaTime;
        }
        hit_rotate_co = null;
        hit_rot_recovery_co = null;
    }

    public void Hit_glitch()
    {
        if (is_glitch)
        {
            if (!use_minimum_interval)
            {
                // Kill does not fire onComplete, so is_glitch stays true and the new pulse below
                // simply takes over.
                glitch_tween.Kill();
                glitch_tween = null;
            }
            else return;
        }
        is_glitch = true;

        //시작
        model_sr.material.SetFloat("_GlitchAmount", glitch_amount);
        //회복
        glitch_tween = model_sr.material.DOFloat(0, "_GlitchAmount", glitch_recovery_time);
        glitch_tween.onComplete += () =>
        {
            glitch_tween = null;
            is_glitch = false;
        };
    }

    public void Hit_glow()
    {
        if (is_glow)
        {
            if (!use_minimum_interval)
            {
                // Kill skips onComplete, so is_glow stays true and the new flash below takes over.
                glow_sequence.Kill();
                glow_sequence = null;
            }
            else return;
        }
        is_glow = true;

        // Color and intensity stay set; only the blend is tweened, from hit_effect_blend down to
        // 0, e.g. 0.5 to 0 over 0.2 s.
        model_sr.material.SetColor("_HitEffectColor", hit_glow_color);
        model_sr.material.SetFloat("_HitEffectGlow", hit_glow_intensity);
        model_sr.material.SetFloat("_HitEffectBlend", hit_effect_blend);

        glow_sequence = DOTween.Sequence();

        //시작
        glow_sequence.Append(model_sr.material.DOFloat(0, "_HitEffectBlend", glow_recovery_time)); //회복

        //종료
        glow_sequence.onComplete += () =>
        {
            glow_sequence = null;
            is_glow = false;
        };
    }

    public void TestImpact()
    {
        Hit_impact();
    }

    public void Shoot_impact(float offset)
    {
        // Scales the model to origin_scale times offset in 0.1 s with overshoot, then back over
        // 0.2 s; offset 1.2 on scale 1 peaks near 1.2.
        model.DOScale(origin_scale * offset, 0.1f).SetEase(Ease.OutBack).onComplete += () =>
        {
            model.DOScale(origin_scale, 0.2f).SetEase(Ease.InBack);
        };
    }
}
