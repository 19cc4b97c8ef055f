/*
 * Drives one pooled boss bomb through four behaviours, picked in OnEnable from its flags. A placed
 * bomb waits for an outside Boom_timer call. A thrown bomb jumps to destination and explodes on
 * landing. A line bomb fires after its line indicator fills, and a clone line bomb waits a random
 * time and flashes first. Spawners set is_throw_bomb, destination and position before activating
 * the object, because OnEnable reads them at once. Each behaviour ends by deactivating the object,
 * and OnDisable restores scales and child positions so the pooled instance can be used again.
 */
using System.Collections;
using System.Collections.Generic;
using MoreMountains.Tools;
using MoreMountains.TopDownEngine;
using UnityEngine;
using DG.Tweening;
using WalldoffStudios.Indicators;
using MoreMountains.Feedbacks;
using DarkTonic.MasterAudio;
using Dorsatra.Roguelike.TopDown_Custom;

public class Bomb_lover_bomb : MMMonoBehaviour
{
    [MMInspectorGroup("기본", true, 12)]
    public Transform bomb;
    public float boom_time = 1.5f;
    public float boom_damage_time = 0.2f;
    /// <summary>
    /// Radius of the circular damage check in Bomb_explosion_co, centred on the range indicator's
    /// position; the gizmo draws it around the object's own position, which differs for thrown
    /// bombs.
    /// </summary>
    public float boom_radius = 4.3f;
    /// <summary>
    /// Used as the damage amount for both the circular blast and the line blasts.
    /// </summary>
    public int boom_damage = 20;
    public float boom_damamge_interval = 0.01f;
    public IndicatorController boom_range_indicator;
    public GameObject shadow;
    /// <summary>
    /// Set by the spawner before activation; OnDisable clears it, so every throw must set it again.
    /// </summary>
    public bool is_throw_bomb = false;
    private bool is_first_set = false;
    public TopDown_Custom_DamageOnTouch damage_on_touch;
    public GameObject boom_vfx;
    protected Rigidbody2D rb;
    /// <summary>
    /// Lets the first OnEnable pass without starting any timer; OnDisable also sets it, so
    /// whichever of the two runs first uses up that pass.
    /// </summary>
    protected bool is_first_init = false;
    public float default_jump_power = 5f;
    public float torque_ang = 10f;
    public LayerMask target_layer;

    [MMInspectorGroup("투척 폭탄", true, 14)]
    public float throw_time = 2f;
    /// <summary>
    /// World point a thrown bomb lands on; OnEnable moves the indicator, damage and VFX children
    /// here while the bomb itself flies.
    /// </summary>
    public Vector3 destination;
    /// <summary>
    /// These local values are captured in Awake and written back in OnDisable, undoing the
    /// world-space moves made for thrown bombs.
    /// </summary>
    protected Vector3 mark_origin_scale;
    protected Vector3 bomb_origin_scale;
    protected Vector3 indicator_origin_pos;
    protected Vector3 bomb_local_pos;
    protected Vector3 dmg_on_touch_local_pos;
    protected Vector3 vfx_local_pos;
    protected float boom_range;

    [MMInspectorGroup("봄버맨 폭탄", true, 15)]
    public bool is_hard_bomb;
    public bool is_linear_bomb;
    public IndicatorController line_boom_indicator;
    public GameObject small_bomb_vfx;
    public float small_boom_spawn_interval = 0.5f;
    /// <summary>
    /// Looked up on first use under the Global_pools object, with a different child pool for clone
    /// bombs and for line bombs.
    /// </summary>
    protected MMSimpleObjectPooler small_boom_pool;

    [MMInspectorGroup("아담 클론 폭탄", true, 22)]
    public bool is_clone_line_bomb;
    /// <summary>
    /// Whole seconds drawn per activation, 3 to 14 inclusive.
    /// </summary>
    private int clone_bomb_waiting_time;

    public Animator bomb_animator;
    public float boom_delay = 0.5f;
    public bool isTwinkling = false;
    /// <summary>
    /// Share of boom_delay given to the first flash cycle; each later cycle gets half of the one
    /// before.
    /// </summary>
    public float twinkle_time_ratio = 0.5f;
    public int twinkle_count = 3;
    public MMFeedbacks twinkleFeedback;
    protected Material model_mat;
    public SpriteRenderer model;

    private Bomb_lover_script bomb_lover_script;
    private Adam_script adam_script;
    public bool is_adam_bomb;

    protected void Awake()
    {
        // Original bomb scale, used as the target of every grow tween.
        bomb_origin_scale = bomb.localScale;
        bomb_local_pos = bomb.transform.localPosition;
        rb = bomb.GetComponent<Rigidbody2D>();
        boom_range_indicator.SetWorldSpace(true);
        if(is_linear_bomb)
        {
            line_boom_indicator.SetWorldSpace(true);
        }
        // Renderer.material gives this renderer its own material instance, so the flash values set
        // in the twinkle loops do not change other bombs.
        model_mat = model.material;

        indicator_origin_pos = boom_range_indicator.transform.localPosition;
        bomb_local_pos = bomb.transform.localPosition;
        dmg_on_touch_local_pos = damage_on_touch.transform.localPosition;
        vfx_local_pos = boom_vfx.transform.localPosition;
        // Read from the first IndicatorSettings found under the range indicator.
        boom_range = boom_range_indicator.GetComponentInChildren<IndicatorSettings>().Range;
    }

    protected void OnEnable()
    {
        // The first enable only records initialisation. Every later enable starts exactly one
        // behaviour, checked in the order clone line, line, placed, thrown.
        if (!is_first_init)
        {
            is_first_init = true;
            return;
        }
        if (is_clone_line_bomb) //아담이 소환한(=복제된) 바닥에다가 박는 폭탄
        {
            if (small_boom_pool == null)
            {
                small_boom_pool = GameObject.Find("Global_pools").transform.Find("Adam_small_boom_pool").GetComponent<MMSimpleObjectPooler>();
            }

            // Grows the bomb from the zero scale left by OnDisable, with an overshooting ease over
            // 0.3 s.
            bomb.transform.DOScale(bomb_origin_scale, 0.3f).SetEase(Ease.OutBack);

            StartCoroutine(Clone_Linear_bomb_timer());
            return;
        }

        if (is_linear_bomb) //봄버맨이 심는 바닥폭탄
        {
            if (small_boom_pool == null)
            {
                small_boom_pool = GameObject.Find("Global_pools").transform.Find("Bomb_lover_small_boom_pool").GetComponent<MMSimpleObjectPooler>();
            }

            bomb.transform.DOScale(bomb_origin_scale, 0.3f).SetEase(Ease.OutBack);

            StartCoroutine(Linear_bomb_timer());

            return;
        }

        if (!is_throw_bomb) //내가 심는 폭탄
            StartCoroutine(Indicator_shot_timer());
        else //던지는 폭탄
        {
            // Thrown bombs appear at full size at once. Moving the indicator, damage and VFX
            // children to destination makes the warning and the blast sit at the landing spot.
            bomb.transform.localScale = bomb_origin_scale;
            boom_range_indicator.transform.position = destination;
            damage_on_touch.transform.position = destination;
            boom_vfx.transform.position = destination;
            StartCoroutine(Throw_co());
        }



    }

    protected IEnumerator Throw_co()
    {
        // Waits one frame before showing the aim and starting the jump.
        yield return null;
        boom_range_indicator.ToggleAim(true);
        boom_range_indicator.ShotIndicator();
        MasterAudio.PlaySoundAndForget("Bomber_throw");
        if (bomb_lover_script == null)
        {
            bomb_lover_script = FindObjectOfType<Bomb_lover_script>();
        }
        // The thrower is the boss by default, or Adam for an Adam bomb when one is found; only its
        // distance to destination is used, to set the arc height.
        Transform spawn_transform = null;
        if (bomb_lover_script != null)
            spawn_transform = bomb_lover_script.transform;
        if (is_adam_bomb)
        {
            if (adam_script == null)
            {
                adam_script = FindObjectOfType<Adam_script>();
            }
            if (adam_script)
            {
                spawn_transform = adam_script.transform;
            }
        }
        float dist = Vector3.Distance(spawn_transform.position, destination);
        // Far throws arc higher: at distance 10 the extra is 2, giving 5 + 2 = 7 with the default
        // power; at 5 or less the extra is 0.
        float add_jump_ratio = dist > 5 ? dist * 0.2f : 0;
        float jump_power = default_jump_power + add_jump_ratio;
        // One jump lasting throw_time. On landing the shadow is turned on and the explosion runs,
        // and the explosion turns the shadow off again.
        bomb.transform.DOJump(destination, jump_power, 1, throw_time, false).SetEase(Ease.InSine).onComplete += () => { shadow.SetActive(true); Bomb_explosion(); };
    }

    protected void OnDisable()
    {
        // Scale goes to zero so the grow tweens start from nothing; placed bombs stay invisible
        // until Wake_up_bomb runs.
        bomb.transform.localScale = Vector3.zero;
        bomb.transform.rotation = Quaternion.Euler(Vector3.zero);
        bomb.transform.localPosition = bomb_local_pos;
        damage_on_touch.transform.localPosition = dmg_on_touch_local_pos;
        boom_vfx.transform.localPosition = vfx_local_pos;
        is_throw_bomb = false;
        boom_range_indicator.transform.localPosition = indicator_origin_pos;
        // Indicators are only switched off after initialisation has happened; a disable before any
        // enable just marks it as done.
        if(is_first_init)
        {
            if (boom_range_indicator != null && boom_range_indicator.gameObject.activeSelf)
            {
                boom_range_indicator.ToggleAim(false);
            }
            if (line_boom_indicator != null && line_boom_indicator.gameObject.activeSelf)
            {
                line_boom_indicator.ToggleAim(false);
            }
        }
        else
        {
            is_first_init = true;
        }
        boom_vfx.SetActive(false);
        if (small_bomb_vfx != null)
        {
            small_bomb_vfx.SetActive(false);
        }
        shadow.SetActive(true);
    }

    /// <summary>
    /// Grows the bomb into view and starts the range indicator's fill. It is called by
    /// Indicator_shot_timer and by the boss for the bombs in its setted_bombs list.
    /// </summary>
    public void Wake_up_bomb()
    {
        bomb.transform.DOScale(bomb_origin_scale, 0.3f).SetEase(Ease.OutBack);
        boom_range_indicator.ShotIndicator();
    }
    /// <summary>
    /// The bomb model is hidden right away; the damage and cleanup run in the coroutine.
    /// </summary>
    public void Bomb_explosion()
    {
        bomb.transform.localScale = Vector3.zero;
        StartCoroutine(Bomb_explosion_co());
    }
    protected IEnumerator Bomb_explosion_co()
    {
        shadow.SetActive(false);
        boom_vfx.SetActive(true);
        MasterAudio.PlaySoundAndForget("Bomber_explosion");
        // Everything on target_layer inside boom_radius is collected once, so each target is hit
        // at most once per blast.
        Collider2D[] cols = Physics2D.OverlapCircleAll(boom_range_indicator.transform.position, boom_radius , target_layer);

        if (bomb_lover_script == null)
        {
            bomb_lover_script = FindObjectOfType<Bomb_lover_script>();
        }
        if (bomb_lover_script != null || adam_script!= null)
        {
            // The instigator passed to Health.Damage is the boss for ordinary bombs. For Adam and
            // clone bombs it is Adam, and those bombs deal no damage when no Adam reference is
            // held.
            if (!is_adam_bomb && !is_clone_line_bomb)
            {
                for (int i = 0; i < cols.Length; i++)
                {
                    Health hp = cols[i].GetComponent<Health>();
                    if (cols[i] == null || hp == null || hp == null)
                        continue;
                    // Objects tagged Core are never damaged by the blast.
                    if (hp.gameObject.CompareTag("Core"))
                        continue;
                    hp.Damage(boom_damage, bomb_lover_script.gameObject, 0, 1, Vector3.zero);
                }
            }
            else
            {
                if (adam_script)
                {
                    for (int i = 0; i < cols.Length; i++)
                    {
                        Health hp = cols[i].GetComponent<Health>();
                        if (cols[i] == null || hp == null || hp == null)
                            continue;
                        if (hp.gameObject.CompareTag("Core"))
                            continue;
                        hp.Damage(boom_damage, adam_script.gameObject, 0, 1, Vector3.zero);
                    }
                }
            }




        }


        boom_range_indicator.IndicatorResetFillAmount();
        boom_range_indicator.ToggleAim(false);


        // The VFX stays up for boom_damage_time, then the object deactivates, which runs OnDisable
        // and returns the bomb to its pool.
        yield return new WaitForSeconds(boom_damage_time);
        this.gameObject.SetActive(false);
    }


    /// <summary>
    /// Explodes after the given number of seconds. The boss passes 1 / FillSpeed of the bomb's
    /// indicator, for example 0.5 s for a FillSpeed of 2.
    /// </summary>
    public void Boom_timer(float time)
    {
        StartCoroutine(Boom_timer_co(time));
    }

    protected IEnumerator Boom_timer_co(float time)
    {
        yield return new WaitForSeconds(time);
        Bomb_explosion();
    }

    /// <summary>
    /// Placed bombs wait 0.1 s, then show their aim and grow; they explode only when Boom_timer is
    /// called.
    /// </summary>
    protected IEnumerator Indicator_shot_timer()
    {
        yield return new WaitForSeconds(0.1f);
        boom_range_indicator.ToggleAim(true);
        Wake_up_bomb();
    }

    protected IEnumerator Linear_bomb_timer()
    {
        // Starts once the 0.3 s grow tween begun in OnEnable has run out.
        yield return new WaitForSeconds(0.3f);
        line_boom_indicator.ToggleAim(true);
        line_boom_indicator.ShotIndicator();
        IndicatorSettings[] settings = line_boom_indicator.GetComponentsInChildren<IndicatorSettings>();
        // Waits 1 / FillSpeed of the first line only; for example, a FillSpeed of 2 gives 0.5 s.
        yield return new WaitForSeconds(1 / settings[0].FillSpeed);
        bomb.transform.localScale = Vector3.zero;
        small_bomb_vfx.SetActive(true);
        MasterAudio.PlaySoundAndForget("Bomber_explosion");
        shadow.SetActive(false);

        // Each IndicatorSettings child is one line. Each line deals damage once and is then
        // dressed with a chain of small pooled blasts.
        for (int i = 0; i < settings.Length; i++)
        {
            Vector3[] v = new Vector3[2];
            // v gets two points from the damage call; their distance decides how far along the
            // line the small blasts run.
            CombatFomulas.Damage_to_target_coverup_line(transform.position, settings[i].transform.up, settings[i].transform.right, settings[i].MeshWidth, settings[i].Raycasts, this.gameObject, settings[i].Range, target_layer, boom_damage, false, v);
            int count = 1;
            float dist = Vector3.Distance(v[0], v[1]);
            float spawn_dist = 0;
            // Blasts go out from the bomb along the line's up direction, one every
            // small_boom_spawn_interval, and each lands short of the far end. With a distance of 3
            // and an interval of 0.5, they land at 0.5, 1.0, 1.5, 2.0 and 2.5, which is five
            // blasts. A distance at or below the interval gives none.
            while (spawn_dist < dist - small_boom_spawn_interval)
            {
                spawn_dist = count * small_boom_spawn_interval;
                GameObject boom = small_boom_pool.GetPooledGameObject();
                boom.transform.position = transform.position + settings[i].transform.up * spawn_dist;
                boom.SetActive(true);
                count++;
            }
        }
        line_boom_indicator.ToggleAim(false);
        // Leaves 2 s for the small blasts and VFX to play before the bomb deactivates.
        yield return new WaitForSeconds(2f);
        this.gameObject.SetActive(false);
    }
    protected IEnumerator Twinkle()
    {
        // With boom_delay 0.5 and a ratio of 0.5, the cycles last 0.25, 0.125 and 0.0625 s. Each
        // cycle is 30% red and 70% clear, for about 0.44 s over three counts.
        float twinkle_time = boom_delay * twinkle_time_ratio;
        isTwinkling = true;
        for (int count = 0; count < twinkle_count; count++)
        {
            if (twinkleFeedback != null)
                twinkleFeedback.PlayFeedbacks();
            model_mat.SetColor("_HitEffectColor", Color.red);
            model_mat.SetFloat("_HitEffectBlend", 0.8f);
            yield return new WaitForSeconds(twinkle_time * 0.3f);

            model_mat.SetFloat("_HitEffectBlend", 0);
            yield return new WaitForSeconds(twinkle_time * 0.7f);
            twinkle_time = twinkle_time * 0.5f;
        }
        yield return null;
    }

    protected IEnumerator Clone_Linear_bomb_timer()
    {
        // The integer overload of Random.Range excludes its upper bound; the <= test makes the
        // wait run slightly past the drawn value.
        clone_bomb_waiting_time = Random.Range(3, 15);
        float timer = 0;
        while (timer <= clone_bomb_waiting_time)
        {
            timer += Time.deltaTime;
            yield return null;
        }

        // The animation runs at double speed while flashing; the later halving brings it back to
        // the speed it had before.
        bomb_animator.speed = bomb_animator.speed * 2f;
        float twinkle_time = boom_delay * twinkle_time_ratio;
        isTwinkling = true;
        for (int count = 0; count < twinkle_count; count++)
        {
            if (twinkleFeedback != null)
                twinkleFeedback.PlayFeedbacks();
            model_mat.SetColor("_HitEffectColor", Color.red);
            model_mat.SetFloat("_HitEffectBlend", 0.8f);
            yield return new WaitForSeconds(twinkle_time * 0.3f);

            model_mat.SetFloat("_HitEffectBlend", 0);
            yield return new WaitForSeconds(twinkle_time * 0.7f);
            twinkle_time = twinkle_time * 0.5f;
        }
        bomb_animator.speed = bomb_animator.speed * 0.5f;
        isTwinkling = false;

        // Same line blast as in Linear_bomb_timer, but it follows straight after the flashing,
        // with no wait on the indicator's fill.
        IndicatorSettings[] settings = line_boom_indicator.GetComponentsInChildren<IndicatorSettings>();
        bomb.transform.localScale = Vector3.zero;
        small_bomb_vfx.SetActive(true);
        MasterAudio.PlaySoundAndForget("Bomber_explosion");
        for (int i = 0; i < settings.Length; i++)
        {
            Vector3[] v = new Vector3[2];
            CombatFomulas.Damage_to_target_coverup_line(transform.position, settings[i].transform.up, settings[i].transform.right, settings[i].MeshWidth, settings[i].Raycasts, this.gameObject, settings[i].Range, target_layer, boom_damage, false, v);
            int count = 1;
            float dist = Vector3.Distance(v[0], v[1]);
            float spawn_dist = 0;
            while (spawn_dist < dist - small_boom_spawn_interval)
            {
                spawn_dist = count * small_boom_spawn_interval;
                GameObject boom = small_boom_pool.GetPooledGameObject();
                boom.transform.position = transform.position + settings[i].transform.up * spawn_dist;
                boom.SetActive(true);
                count++;
            }
        }
        line_boom_indicator.ToggleAim(false);
        shadow.SetActive(false);
        // Leaves 2 s for the small blasts and VFX to play before the bomb deactivates.
        yield return new WaitForSeconds(2f);
        this.gameObject.SetActive(false);
    }

    private void OnDrawGizmos()
    {
        Gizmos.color = Color.magenta;
        Gizmos.DrawWireSphere(transform.position, boom_radius);
    }
}
