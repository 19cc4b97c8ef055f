/*
 * A turret that aims once at the object tagged Core, waits out an aiming indicator, then launches
 * an arrow with a chain line drawn from line_start to line_end. The shooting coroutine picks the
 * destination by raycasting, moves the arrow toward it over move_time, and starts
 * Damage_coroutine, which damages characters crossing the chain until this monster dies. OnDisable
 * hides the chain and puts the arrow back at the position recorded in Awake.
 */
using Dorsatra.Roguelike.TopDown_Custom;
using DG.Tweening;
using MoreMountains.TopDownEngine;
using System.Collections;
using UnityEngine;
using WalldoffStudios.Indicators;

public class Ranger_turret : MonoBehaviour
{
    [SerializeField]
    public Transform bow;
    protected Transform target;
    public Transform arrow;
    public Transform line_start;
    public Transform line_end;

    public float create_time = 1f;
    public float check_ang = 30f;
    public float min_length = 10f;

    public LayerMask target_stick_layer;
    public LayerMask target_damage_layer;

    public LineRenderer chain;

    public float move_time = 10f;

    protected Vector3 origin_arrow_pos;

    public int damage = 20;

    public Animator anim;
    public IndicatorController indicator;
    private IndicatorSettings indicator_settings;
    private TopDown_custom_monster monster;

    private void Awake()
    {
        monster = GetComponent<TopDown_custom_monster>();
        // World position stored before any shot moves the arrow, so OnDisable can restore it.
        origin_arrow_pos = arrow.position;

        indicator.SetWorldSpace(true);
        indicator_settings = indicator.GetComponentInChildren<IndicatorSettings>();
    }

    private void OnEnable()
    {
        StartCoroutine(Turret_shoot_coroutine());
    }

    private void OnDisable()
    {
        chain.enabled = false;
        chain.SetPositions(new Vector3[] { Vector3.zero, Vector3.zero });
        arrow.position = origin_arrow_pos;
    }

    private IEnumerator Turret_shoot_coroutine()
    {
        yield return null;

        //target 받아오기
        target = GameObject.FindGameObjectWithTag("Core").transform;

        if (!gameObject.activeSelf)
        {
            yield break;
        }

        Vector3 dir = (target.transform.position - transform.position).normalized;
        // The direction is fixed here, so later movement of the target does not change the shot.
        // If the 40 unit ray hits nothing on target_stick_layer, destination stays Vector3.zero
        // and the arrow travels toward the world origin.
        RaycastHit2D hit = Physics2D.Raycast(line_start.position, dir, 40f, target_stick_layer);

        Vector3 destination = Vector3.zero;
        if (hit)
        {
            destination = hit.point;
        }


        yield return new WaitForSeconds(create_time);
        anim.SetTrigger("Shoot_ready");
        //직접 정밀하게 조준
        bow.up = dir;
        indicator_settings.transform.up = dir;


        indicator.ToggleAim(true);
        indicator.ShotIndicator();


        // Waits for one full fill of the indicator: a FillSpeed of 2 gives 0.5 seconds.
        yield return new WaitForSeconds(1f / indicator_settings.FillSpeed);
        DarkTonic.MasterAudio.MasterAudio.PlaySoundAndForget("Ranger_bow_chain_shoot");
        float timer = 0f;
        //화살을 쏨
        indicator.ToggleAim(false);

        chain.enabled = true;
        anim.SetTrigger("Shoot");

        StartCoroutine(Damage_coroutine());

        while (timer < move_time)
        {
            // Linear flight from line_start: with move_time 10, the arrow is halfway after 5
            // seconds. The chain positions stop being updated once move_time has passed.
            arrow.position = Vector3.Lerp(line_start.position, destination, timer / move_time);
            chain.SetPositions(new Vector3[] { line_start.position, line_end.position});
            timer += Time.deltaTime;
            yield return null;
        }
    }

    protected IEnumerator Damage_coroutine()
    {
        // Each frame casts along the current chain. After any hit it waits one second, so a target
        // is damaged at most once per second, and a dashing character takes no damage but still
        // starts that wait.
        while(monster.ConditionState.CurrentState != CharacterStates.CharacterConditions.Dead)
        {
            //날아가는 사슬 부딪히면 데미지 주기
            Vector3 dir = line_end.position - line_start.position;
            float dist = dir.magnitude;
            dir.Normalize();
            RaycastHit2D hit = Physics2D.Raycast(line_start.position, dir, dist, target_damage_layer);
            if (hit)
            {
                Health health = hit.transform.GetComponent<Health>();
                if (health != null)
                {
                    Character character = health.GetComponent<Character>();
                    if(character != null)
                    {
                        if(character.MovementState.CurrentState != CharacterStates.MovementStates.Dashing)
                        {
                            health.Damage(damage, gameObject, 0f, 1f, Vector3.zero, false);
                        }
                    }
                }

                yield return new WaitForSeconds(1f);

            }

            yield return null;
        }
    }
}
