/*
 * Runs a self-destructing slime. On each enable it plays a sound, starts flashing and counts down
 * for 1 / FillSpeed seconds of its world-space indicator, then explodes through the inherited
 * Slime_boom. When is_adam is set, the slime first grows in from startSize while frozen and unable
 * to hurt or be hurt. The flashing only runs while the last entry of the infinity-mode manager's
 * boss list names a Parasolime or Adam boss. Otherwise the countdown coroutine alone sets off the
 * explosion.
 */
using DarkTonic.MasterAudio;
using MoreMountains.TopDownEngine;
using WalldoffStudios.Indicators;
using UnityEngine;

using System.Collections.Generic;
using System.Linq;
using System.Collections;
using DG.Tweening;
using Dorsatra.Roguelike.TopDown_Custom;


public class Boom_minion_slime : Minion_slime
{
    public IndicatorController boom_indicator;
    /// <summary>
    /// Taken from the indicator's children in Awake. Its FillSpeed sets every countdown here, each
    /// lasting 1 / FillSpeed seconds.
    /// </summary>
    IndicatorSettings indicator_settings;
    protected MoreMountains.Tools.AIBrain brain;
    /// <summary>
    /// Distance to the brain's target at which Check_distance stops the slime and starts flashing.
    /// </summary>
    public float boom_start_dist = 2f;
    CharacterMovement movementScript;
    CircleCollider2D damageCollider;
    TopDown_Custom_DamageOnTouch damageOnTouch;
    public Vector3 startSize;
    public Vector3 originSize;
    [Header("Adam 스폰에 의한 것이냐?")]
    public bool is_adam;
    public int twinkle_count = 3;
    public float twinkle_time = 0.2f;
    public float life_time = 10f;
    /// <summary>
    /// Caches this class's components, then runs base.Awake, then fetches the indicator settings,
    /// so the coroutines started in OnEnable can read FillSpeed.
    /// </summary>
    protected override void Awake()
    {
        movementScript = GetComponent<CharacterMovement>();
        damageCollider = GetComponent<CircleCollider2D>();
        damageOnTouch = GetComponent<TopDown_Custom_DamageOnTouch>();
        base.Awake();
        boom_indicator.SetWorldSpace(true);
        indicator_settings = boom_indicator.GetComponentInChildren<IndicatorSettings>();
        brain = GetComponent<MoreMountains.Tools.AIBrain>();
    }

    protected override void OnEnable()
    {
        base.OnEnable();

        StartCoroutine(Boom_timer_co());

        if (is_adam)
        {
            Create();
        }
    }
    /// <summary>
    /// Freezes the character, stops movement, makes it immune, and turns off its collider and touch
    /// damage. It restores all five once the 1.3 second scale tween from startSize to originSize
    /// finishes.
    /// </summary>
    void Create()
    {
        health._character.Freeze();
        movementScript.enabled = false;
        health.ImmuneToDamage = true;
        damageCollider.enabled = false;
        damageOnTouch.enabled = false;
        transform.localScale = startSize;
        transform.DOScale(originSize, 1.3f).onComplete += () =>
        {
            health._character.UnFreeze();
            movementScript.enabled = true;
            health.ImmuneToDamage = false;
            damageCollider.enabled = true;
            damageOnTouch.enabled = true;
        };

    }
    /// <summary>
    /// Replaces the base teardown. It turns back on the collider, path movement and knockback
    /// collider that Death_event switched off, and unsubscribes Death_event, so the next enable
    /// starts with them on.
    /// </summary>
    protected override void OnDisable()
    {
        if (nav_agent == null) return;
        col.enabled = true;
        if (!nav_agent.isCanMove)
        {
            nav_agent.isCanMove = true;
        }
        knockback_col.enabled = true;
        health.OnDeath -= Death_event;
    }
    //겁나 돌다리 코드 어쩔 수 없음. 이거 폭탄 슬라임
    IEnumerator Check_distance()
    {
        yield return null; // 한 프레임뜀
        Debug.Log("Brain Target " + (brain.Target != null));
        if (brain.Target == null)
        {
            yield break;
        }

        if (!gameObject.activeSelf)
        {
            yield break;
        }
        // Gives up waiting after life_time seconds even if the target never comes close.
        float life_timer = 0f;
        while (Vector3.Distance(brain.Target.position, transform.position) > boom_start_dist)
        {
            if(life_timer > life_time)
            {
                break;
            }
            life_timer += Time.deltaTime;
            yield return null;
        }
        nav_agent.isCanMove = false;
        // Splits the countdown into twinkle_count flashes: with FillSpeed 0.5 and twinkle_count 3,
        // each interval is 2 / 3 seconds.
        StartCoroutine(Twinkle(1f / indicator_settings.FillSpeed *(1f/twinkle_count)));
    }
    IEnumerator Boom_timer_co()
    {
        MasterAudio.PlaySoundAndForget("SlimeBoombWick");
        // Fuse length: FillSpeed 0.5 gives 2 seconds.
        float time = 1f / indicator_settings.FillSpeed;
        float life_timer = 0f;
        StartCoroutine(Twinkle(twinkle_time));
        while (life_timer < time)
        {
            life_timer += Time.deltaTime;
            yield return new WaitForSeconds(Time.deltaTime);
        }
        Slime_boom();

        boom_indicator.ToggleAim(false);
    }
    protected override IEnumerator Twinkle(float twinkle_interval)
    {
        // Waits a frame before reading the boss list. Its last entry decides whether this variant
        // flashes at all.
        yield return null;
        if (Infinity_mode_game_manager.instance.boss_infos[Infinity_mode_game_manager.instance.boss_infos.Count -1].enemy_id.Contains("Parasolime") == false &&
            Infinity_mode_game_manager.instance.boss_infos[Infinity_mode_game_manager.instance.boss_infos.Count - 1].enemy_id.Contains("Adam") == false)
        {
            yield break;
        }
        float timer = 0f;
        boom_indicator.ToggleAim(true);
        boom_indicator.ShotIndicator();
        is_twinkle = true;
        while (is_twinkle)
        {
            if (character.ConditionState.CurrentState == CharacterStates.CharacterConditions.Frozen)
            {
                model_mat.SetFloat("_HitEffectBlend", 0);
                is_twinkle = false;
                break;
            }
            model_mat.SetColor("_HitEffectColor", Color.red);
            model_mat.SetFloat("_HitEffectBlend", 0.8f);
            yield return new WaitForSeconds(twinkle_interval * 0.3f);
            model_mat.SetFloat("_HitEffectBlend", 0);
            yield return new WaitForSeconds(twinkle_interval * 0.7f);
            // Each pass spends 30% of the interval red and 70% plain. With twinkle_time 0.2 and
            // FillSpeed 0.5, the loop ends after 10 passes.
            timer += twinkle_interval;
            if(timer >= 1f / indicator_settings.FillSpeed)
            {
                is_twinkle = false;
            }
      
        }
        yield return null;

        // This is also reached after a freeze breaks the loop. The inherited Boom then skips the
        // blast, but Slime_boom still kills the slime.
        Slime_boom();

        boom_indicator.ToggleAim(false);
    }

}
