/*
 * Runs a ranger boss built on TopDownEngine, whose public skill methods are meant to be called in
 * pairs or sequences, mostly from outside this class. Most skills follow a ready step that shows a
 * world-space indicator, an action step that moves the boss or fires, and for the two sweeping
 * skills an end step that stops the damage coroutine the action started. Movement uses either a
 * DOTween move clamped to the fence collider or the PolyNav agent, and damage uses 2D circle casts
 * and raycasts against layer masks. Counters and timers are written to a NodeCanvas Blackboard so
 * other logic can read them. Hard mode adds a continuous trap-throwing loop and timed turret
 * spawns, and clone instances orbit the world origin.
 */
using System.Collections;
using System.Collections.Generic;
using DarkTonic.MasterAudio;
using DG.Tweening;
using MoreMountains.Feedbacks;
using MoreMountains.Tools;
using MoreMountains.TopDownEngine;
using NodeCanvas.Framework;
using PolyNav;
using UnityEngine;
using WalldoffStudios.Indicators;
using Dorsatra.Roguelike;

public class Ranger_script : MMMonoBehaviour
{
    /// <summary>
    /// Read only in OnEnable, so changing it after the object is enabled has no effect until the
    /// next enable.
    /// </summary>
    [MMInspectorGroup("기본", true, 9)]
    public bool is_hard_mode = false;

    #region private vars

    /// <summary>
    /// Collider of the object tagged "Fence"; every movement destination is kept inside it, by
    /// bounds checks or ClosestPoint.
    /// </summary>
    private Collider2D boss_field;
    /// <summary>
    /// Player transform, cached lazily by several methods the first time they need it.
    /// </summary>
    private Transform target;
    private Blackboard blackboard;
    private PolyNav2D nav;
    private Animator anim;
    private PolyNavAgent_with_TopDownEngine nav_agent;
    private CharacterMovement movement;
    private Character character;

    #endregion

    #region awake, start, Update...

    private void Awake()
    {
        nav_agent = GetComponent<PolyNavAgent_with_TopDownEngine>();
        character = GetComponent<Character>();
    }

    /// <summary>
    /// Runs on every enable. An object tagged "Fence" with a Collider2D must already exist, or the
    /// first line fails.
    /// </summary>
    void OnEnable()
    {
        boss_field = GameObject.FindGameObjectWithTag("Fence").GetComponent<Collider2D>();
        blackboard = GetComponent<Blackboard>();
        nav = PolyNav2D.current;

        rapid_shot_indicator.SetWorldSpace(true);
        death_flower_indicator.SetWorldSpace(true);
        moving_shot_indicator.SetWorldSpace(true);
        bullet_storm_indicator.SetWorldSpace(true);

        anim = GetComponentInChildren<Animator>();
        // Only rapid_weapon's transform is used in this class, as the muzzle origin for every cast
        // and indicator line.
        rapid_weapon.SetOwner(GetComponent<Character>(), null);
        movement = GetComponent<CharacterMovement>();

        // Hard mode publishes the turret interval, creates the properties object only once per
        // component (it survives re-enables), and starts the timer at its full value, the same
        // value Turret_spawn_timer_co counts up to.
        if (is_hard_mode)
        {
            blackboard.SetVariableValue("turret_spawn_interval_time", turret_spawn_interval_time);

            if (hard_mode_properties == null)
            {
                hard_mode_properties = Instantiate(hard_properties_prefab);
                hard_mode_properties.transform.position = Vector3.zero;
            }

            turret_spawn_timer = turret_spawn_interval_time;
            blackboard.SetVariableValue("turret_spawn_timer", turret_spawn_timer);

            StartCoroutine(Hard_mode_spawn_trap_co());
        }

        // Clones fetch the Adam_script that End_circle_storm delegates to.
        if (is_clone)
        {
            adam_script = FindObjectOfType<Adam_script>();
        }
    }

    #region moving_shot

    /// <summary>
    /// Each call is one step of the moving-shot cycle. With shoot_time_count 3: call 1 sets the
    /// count to 1, clears the ready flag and moves; call 2 sets it to 2, raises the ready flag,
    /// starts aiming and moves; call 3 sets it to 3 and returns without moving, leaving Moving_shot
    /// to fire and reset the count to 0.
    /// </summary>
    public void Moving()
    {
        rapid_shot_indicator.ToggleAim(false);
        current_shoot_time_count++;
        // Published before the checks below, so the Blackboard sees the new count even when the
        // method returns early.
        blackboard.SetVariableValue("move_shoot_count", current_shoot_time_count);

        if (current_shoot_time_count >= shoot_time_count)
        {
            return;
        }
        else if (current_shoot_time_count >= shoot_time_count - 1)
        {
            if (!anim.GetBool("Is_shoot_ready"))
            {
                anim.SetBool("Is_shoot_ready", true);
                StartCoroutine(Moving_shot_ready_co());
            }
            else
            {
                // A repeated second-to-last step with the flag already raised neither re-aims nor
                // moves.
                return;
            }
        }
        else if (anim.GetBool("Is_shoot_ready"))
        {
            anim.SetBool("Is_shoot_ready", false);
        }

        if (target == null)
        {
            target = GameObject.FindGameObjectWithTag("Player").transform;
        }

        // Samples points on a circle of radius min_move_dist every check_angle degrees. With
        // check_angle 10, ang takes 10, 20 … 360, giving 36 points. check_angle must be above zero
        // or this loop never ends.
        Vector2 start_dir = Vector2.up;
        List<Vector3> end_points = new List<Vector3>();
        float ang = 0f;

        while (ang < 360f)
        {
            ang += check_angle;
            Vector2 dir = Quaternion.AngleAxis(ang, Vector3.forward) * start_dir;
            end_points.Add(transform.position + (Vector3)dir * min_move_dist);
        }

        for (int i = 0; i < end_points.Count; i++)
        {
            // Points outside the fence bounds are dropped; i-- compensates for RemoveAt shifting
            // the next item into slot i. At least one point must stay inside for the random pick
            // below.
            if (!boss_field.bounds.Contains(end_points[i]))
            {
                end_points.RemoveAt(i);
                i--;
            }
        }

        Vector3 start_point = end_points[Random.Range(0, end_points.Count)];
        float dest_dist = Vector3.Distance(transform.position, start_point) / min_move_dist;
        float move_time = this.move_time * dest_dist;
        move_time = this.move_time;

        if (blackboard == null)
        {
            blackboard = GetComponent<Blackboard>();
        }

        // Tells the Blackboard reader how long the tween below lasts.
        blackboard.SetVariableValue("moving_time", move_time);

        // Moves the transform directly with a linear DOTween, bypassing the nav agent.
        transform.DOMove(start_point, move_time).SetEase(Ease.Linear);
    }

    /// <summary>
    /// Sends the trap's shadow from the trap's current position to the landing point over
    /// trap_move_time, the same duration as the DOJump in Hard_mode_spawn_trap_co. The trap is
    /// armed only after that time, so it lands before Set_trap runs.
    /// </summary>
    IEnumerator Trap_set_co(GameObject trap, Vector3 destination)
    {
        MasterAudio.PlaySoundAndForget("Trap_turn_small");
        Parabola_shadow shadow = trap.GetComponent<Ranger_trap>().parabola_shadow;
        
        if (shadow != null)
        {
            shadow.destination = destination;
            shadow.Set_start_position(trap.transform.position);

            shadow.reach_time = trap_move_time;
            shadow.disable_delay = 0.5f;
            shadow.gameObject.SetActive(true);
        }

        yield return new WaitForSeconds(trap_move_time);

        trap.GetComponent<Ranger_trap>().Set_trap();
    }

    /// <summary>
    /// Fires only after Moving has counted up to shoot_time_count, which is the call after the step
    /// where Moving returned without moving.
    /// </summary>
    public void Moving_shot()
    {
        if (current_shoot_time_count >= shoot_time_count)
        {
            StartCoroutine(Moving_shot_co());
        }
    }

    /// <summary>
    /// Aims the two moving-shot lines at the player 0.15 s apart, so the second line tracks where
    /// the player moved. Moving_shot_co later fires along these same line directions. The indicator
    /// needs at least two LineIndicator children.
    /// </summary>
    IEnumerator Moving_shot_ready_co()
    {
        WalldoffStudios.Indicators.LineIndicator[] lines = moving_shot_indicator.GetComponentsInChildren<WalldoffStudios.Indicators.LineIndicator>();

        yield return new WaitForSeconds(0.05f);

        if (target == null)
        {
            target = GameObject.FindGameObjectWithTag("Player").transform;
        }

        for (int i = 0; i < lines.Length; i++)
        {
            // Every line starts at the weapon muzzle, where the shots are cast from.
            lines[i].transform.position = rapid_weapon.transform.position;
        }

        Vector3 dir = target.position - rapid_weapon.transform.position;

        dir.Normalize();

        lines[0].transform.up = dir;
        lines[0].GetComponent<LineIndicator>().ToggleAim(true);
        lines[0].GetComponent<LineIndicator>().AnimateFillAmount();

        yield return new WaitForSeconds(0.15f);

        dir = target.position - rapid_weapon.transform.position;

        dir.Normalize();

        lines[1].transform.up = dir;
        lines[1].GetComponent<LineIndicator>().ToggleAim(true);
        lines[1].GetComponent<LineIndicator>().AnimateFillAmount();

        // Waits one full fill of the line, for example 0.5 s when FillSpeed is 2; the coroutine
        // does nothing after it.
        float wait_time = 1f / lines[0].GetComponent<IndicatorSettings>().FillSpeed;
        yield return new WaitForSeconds(wait_time);

        yield return null;
    }

    /// <summary>
    /// Fires two shots 0.15 s apart, matching the spacing of the two aimed lines. Each shot uses
    /// the direction its line was given. A frozen boss fires nothing and keeps the count, so the
    /// next Moving call returns early again.
    /// </summary>
    IEnumerator Moving_shot_co()
    {
        if (character.ConditionState.CurrentState == CharacterStates.CharacterConditions.Frozen)
        {
            yield break;
        }

        moving_shot_indicator.ToggleAim(false);
        WalldoffStudios.Indicators.LineIndicator[] lines = moving_shot_indicator.GetComponentsInChildren<WalldoffStudios.Indicators.LineIndicator>();

        anim.SetBool("Moving", false);
        anim.SetBool("Is_shoot_ready", false);

        yield return null;

        anim.SetTrigger("Shoot");

        GameObject vfx = shoot_vfx_pool.GetPooledGameObject();
        vfx.transform.position = rapid_weapon.transform.position;
        vfx.transform.up = lines[0].transform.up;
        vfx.SetActive(true);

        // CircleCast returns only the first collider on rapid_shot_layer within 100 units, so
        // anything on that layer in front of the player takes the shot.
        RaycastHit2D _hit = Physics2D.CircleCast(rapid_weapon.transform.position, moving_shot_cast_radius, lines[0].transform.up, 100, rapid_shot_layer);

        if (_hit)
        {
            Health health = _hit.transform.GetComponent<Health>();

            /// 코어 데미지 막기
            if (health != null && !health.gameObject.CompareTag("Core"))
            {
                health.Damage(rapid_shot_damage, this.gameObject, 1f, 1f, Vector3.zero);
            }
        }

        MasterAudio.PlaySoundAndForget("Ranger_double_shot");

        yield return new WaitForSeconds(0.15f);

        vfx = shoot_vfx_pool.GetPooledGameObject();
        vfx.transform.position = rapid_weapon.transform.position;
        vfx.transform.up = lines[1].transform.up;
        vfx.SetActive(true);

        _hit = Physics2D.CircleCast(rapid_weapon.transform.position, moving_shot_cast_radius, lines[1].transform.up, 100, rapid_shot_layer);

        if (_hit)
        {
            Health health = _hit.transform.GetComponent<Health>();

            /// 코어 데미지 막기
            if (health != null && !health.gameObject.CompareTag("Core"))
            {
                health.Damage(rapid_shot_damage, this.gameObject, 1f, 1f, Vector3.zero);
            }
        }

        // Resets the count to zero and publishes it, so the next Moving call starts a new cycle.
        current_shoot_time_count = 0;
        blackboard.SetVariableValue("move_shoot_count", current_shoot_time_count);
    }

    #endregion

    #region rapid_shot

    /// <summary>
    /// Builds the fan of six directions that Rapid_shot_coroutine fires along, so it must run
    /// before Rapid_shot; until then shoot_dirs holds zero vectors. Starting at -45° from the
    /// player direction in 20° steps gives -45, -25, -5, 15, 35 and 55 degrees. The indicator must
    /// have no more lines than shoot_dirs has entries.
    /// </summary>
    public void Set_rapid_shot_indicator(bool is_on)
    {
        if (character.ConditionState.CurrentState == CharacterStates.CharacterConditions.Frozen)
        {
            return;
        }

        if (is_on)
        {
            if (target == null)
            {
                target = GameObject.FindGameObjectWithTag("Player").transform;
            }

            Vector3 dir = target.position - rapid_weapon.transform.position;
            dir.Normalize();

            float ang = -45f;

            for (int i = 0; i < shoot_dirs.Length; i++)
            {
                Vector3 new_dir = Quaternion.AngleAxis(ang, Vector3.forward) * dir;
                shoot_dirs[i] = new_dir;
                ang += 20f;
            }

            WalldoffStudios.Indicators.LineIndicator[] lines = rapid_shot_indicator.GetComponentsInChildren<WalldoffStudios.Indicators.LineIndicator>();

            for (int i = 0; i < lines.Length; i++)
            {
                lines[i].transform.up = shoot_dirs[i];
                lines[i].transform.position = rapid_weapon.transform.position;
            }

            rapid_shot_indicator.ToggleAim(true);
            rapid_shot_indicator.ShotIndicator();
        }
        else
        {
            rapid_shot_indicator.ToggleAim(false);
        }
    }

    public void Rapid_shot()
    {
        if (character.ConditionState.CurrentState == CharacterStates.CharacterConditions.Frozen)
        {
            return;
        }

        anim.SetBool("Moving", false);
        anim.SetTrigger("Rapid_shot");

        StartCoroutine(Rapid_shot_coroutine());
    }

    /// <summary>
    /// Fires one circle cast along each shoot_dirs entry, waiting wait_time between shots, then
    /// hides the rapid indicator.
    /// </summary>
    IEnumerator Rapid_shot_coroutine()
    {
        if (character.ConditionState.CurrentState == CharacterStates.CharacterConditions.Frozen)
        {
            yield break;
        }

        // 1/24 s is about 0.0417 s, so the six shots take about 0.25 s.
        const float wait_time = 1f / 24f;

        MasterAudio.PlaySoundAndForget("Ranger_highnoon");

        for (int i = 0; i < shoot_dirs.Length; i++)
        {
            GameObject vfx = shoot_vfx_pool.GetPooledGameObject();
            vfx.transform.position = rapid_weapon.transform.position;
            vfx.transform.up = shoot_dirs[i];
            vfx.SetActive(true);

            RaycastHit2D _hit = Physics2D.CircleCast(rapid_weapon.transform.position, rapid_shot_cast_radius, shoot_dirs[i], 100, rapid_shot_layer);

            if (_hit)
            {
                Health health = _hit.transform.GetComponent<Health>();

                /// 코어 데미지 막기
                if (health != null && !health.gameObject.CompareTag("Core"))
                {
                    health.Damage(rapid_shot_damage, this.gameObject, 1f, 1f, Vector3.zero);
                }
            }

            yield return new WaitForSeconds(wait_time);
        }

        rapid_shot_indicator.ToggleAim(false);
    }

    #endregion

    #region death_flower

    /// <summary>
    /// The rapid indicator is hidden even when the boss is frozen; only the charge pose and cone
    /// indicator are skipped.
    /// </summary>
    public void Death_flower_ready()
    {
        rapid_shot_indicator.ToggleAim(false);
        
        if (character.ConditionState.CurrentState == CharacterStates.CharacterConditions.Frozen)
        {
            return;
        }

        MasterAudio.PlaySoundAndForget("Ranger_turn_small");

        anim.SetBool("Moving", false);
        anim.SetBool("Charging", true);
        death_flower_test.Call_ReBounding();
        death_flower_indicator.ToggleAim(true);
        death_flower_indicator.ShotIndicator();
    }

    /// <summary>
    /// Same as Death_flower, but the speed is scaled by DeathflowerMoveSpeedRatio and
    /// ChangeDirection re-aims the run during the attack.
    /// </summary>
    public void Death_Flower_HardRemake()
    {
        if (character.ConditionState.CurrentState == CharacterStates.CharacterConditions.Frozen)
        {
            return;
        }

        anim.SetBool("Charging", false);
        anim.SetTrigger("Death_flower");
        // StartCoroutine runs Death_flower_damage_co up to its first yield right away, so target
        // is already set before it is read below.
        death_flower_dmg = StartCoroutine(Death_flower_damage_co());

        // Aims a point 100 units from the boss toward the player and pulls it onto the fence
        // collider. For example, with the boss at (0,0) and the player at (3,4), the direction is
        // (0.6,0.8) and the point is (60,80) before it is clamped.
        Vector2 end_point = target.position - transform.position;
        end_point.Normalize();
        end_point *= 100f;
        end_point = boss_field.ClosestPoint((Vector2)transform.position + end_point);

        // ResetSpeed follows so the new WalkSpeed takes effect for this run.
        movement.WalkSpeed = death_flower_move_speed * DeathflowerMoveSpeedRatio;
        movement.ResetSpeed();
        nav_agent.Stop();
        nav_agent.SetDestination(end_point);
        nav_agent.isCanMove = true;

        StartCoroutine(ChangeDirection());

        if (death_flower_vfx != null)
        {
            death_flower_vfx.SetActive(true);
        }
    }

    /// <summary>
    /// Re-aims the run DF_ChangeDirectionCount times, spaced evenly over DeathflowerShootingTime.
    /// For example, 3 s over 3 changes gives a 1 s interval. The first pass fires immediately. With
    /// a count of zero the loop body never runs.
    /// </summary>
    IEnumerator ChangeDirection()
    {
        float intervalTime = DeathflowerShootingTime / DF_ChangeDirectionCount;

        for (int i = 0; i < DF_ChangeDirectionCount; i++)
        {
            Vector2 end_point = target.position - transform.position;
            end_point.Normalize();
            end_point *= 100f;
            end_point = boss_field.ClosestPoint((Vector2)transform.position + end_point);

            movement.WalkSpeed = death_flower_move_speed * DeathflowerMoveSpeedRatio;
            movement.ResetSpeed();
            nav_agent.Stop();
            nav_agent.SetDestination(end_point);
            nav_agent.isCanMove = true;
            yield return new WaitForSeconds(intervalTime);
        }
    }

    public void Death_flower()
    {
        if (character.ConditionState.CurrentState == CharacterStates.CharacterConditions.Frozen)
        {
            return;
        }

        anim.SetBool("Charging", false);
        anim.SetTrigger("Death_flower");
        death_flower_dmg = StartCoroutine(Death_flower_damage_co());

        Vector2 end_point = target.position - transform.position;
        end_point.Normalize();
        end_point *= 100f;
        end_point = boss_field.ClosestPoint((Vector2)transform.position + end_point);

        movement.WalkSpeed = death_flower_move_speed;
        movement.ResetSpeed();
        nav_agent.Stop();
        nav_agent.SetDestination(end_point);
        nav_agent.isCanMove = true;

        if (death_flower_vfx != null)
        {
            death_flower_vfx.SetActive(true);
        }
    }

    /// <summary>
    /// When frozen, only the damage loop is stopped. The indicator, the VFX and the nav agent are
    /// left as they are.
    /// </summary>
    public void Death_flower_end()
    {
        if (character.ConditionState.CurrentState == CharacterStates.CharacterConditions.Frozen)
        {
            if (death_flower_dmg != null)
            {
                StopCoroutine(death_flower_dmg);
            }
            return;
        }

        death_flower_indicator.ToggleAim(false);
        StopCoroutine(death_flower_dmg);
        nav_agent.isCanMove = false;

        if (death_flower_vfx != null)
        {
            death_flower_vfx.SetActive(false);
        }
    }

    /// <summary>
    /// Runs until stopped through death_flower_dmg. Each pass sweeps 361 rays one degree apart
    /// around the indicator, where 0° and 360° point the same way. When a ray's stored hit is the
    /// player, the player is damaged and the sweep pauses for one tick, so damage lands at most
    /// once per tick.
    /// </summary>
    IEnumerator Death_flower_damage_co()
    {
        Cone_indicator_damage_checker checker = death_flower_indicator.GetComponentInChildren<Cone_indicator_damage_checker>();

        if (target == null)
        {
            target = GameObject.FindGameObjectWithTag("Player").transform;
        }

        TopDown_custom_health health = target.GetComponent<TopDown_custom_health>();

        RaycastHit2D[] ray_hits_2D = new RaycastHit2D[1];

        while (true)
        {
            for (int i = 0; i <= 360; i++)
            {
                Vector3 dir = Quaternion.AngleAxis(i, Vector3.forward) * Vector3.up;

                // The one-slot buffer keeps a single hit, and it counts only when that hit is the
                // player's own transform.
                if (Physics2D.RaycastNonAlloc(death_flower_indicator.transform.position, dir, ray_hits_2D, death_flower_settings.Range, death_flower_target_layer) > 0 && ray_hits_2D[0].transform == target)
                {
                    health.Damage((int)death_flower_damage, gameObject, 0, death_flower_damage_tick, Vector3.zero);
                    yield return new WaitForSeconds(death_flower_damage_tick);
                }
            }

            yield return null;
        }
    }

    #endregion

    #region bullet_storm

    /// <summary>
    /// Only shows the telegraph; the bullet storm itself starts in Bullet_storm or
    /// Bullet_storm_hardRemake.
    /// </summary>
    public void Bullet_storm_ready()
    {
        if (character.ConditionState.CurrentState == CharacterStates.CharacterConditions.Frozen)
        {
            return;
        }

        anim.SetBool("Moving", false);
        anim.SetBool("Charging", true);
        bullet_storm_indicator.ToggleAim(true);
        bullet_storm_test.Call_ReBounding();
        bullet_storm_indicator.ShotIndicator();
    }

    /// <summary>
    /// Clones circle the world origin at radius circleR, at objSpeed degrees per second. x uses
    /// sine and y uses cosine, so 0° is (0, circleR) and 90° is (circleR, 0). Once deg reaches 360
    /// it wraps to 0, and that frame leaves the position unchanged.
    /// </summary>
    private void Update()
    {
        if (is_clone)
        {
            deg += Time.deltaTime * objSpeed;

            if (deg < 360)
            {
                float tempRad = Mathf.Deg2Rad * deg;

                float tempX = circleR * Mathf.Sin(tempRad);
                float tempZ = circleR * Mathf.Cos(tempRad);

                transform.position = Vector3.zero + new Vector3(tempX, tempZ);
            }
            else
            {
                deg = 0;
            }
        }
    }

    /// <summary>
    /// Variant with no frozen check and no movement; it only starts the damage loop and the VFX.
    /// </summary>
    public void Circle_bullet_storm()
    {
        anim.SetBool("Charging", false);
        anim.SetTrigger("Death_flower");
        bullet_storm_dmg = StartCoroutine(Bullet_storm_damage_co());

        if (bullet_storm_vfx != null)
        {
            bullet_storm_vfx.SetActive(true);
        }
    }

    /// <summary>
    /// adam_script is found in OnEnable only for clones, so on other instances it must be set in
    /// the inspector.
    /// </summary>
    public void End_circle_storm()
    {
        adam_script.Destroy_storm();
    }

    /// <summary>
    /// Turns the player direction by +60° or -60° at random, then runs to the fence edge that way.
    /// For example, a player straight above gives a run toward the upper left or upper right.
    /// </summary>
    public void Bullet_storm()
    {
        if (character.ConditionState.CurrentState == CharacterStates.CharacterConditions.Frozen)
        {
            return;
        }

        anim.SetBool("Charging", false);
        anim.SetTrigger("Death_flower");
        bullet_storm_dmg = StartCoroutine(Bullet_storm_damage_co());

        Vector2 end_point = target.position - transform.position;
        end_point.Normalize();
        end_point = Quaternion.AngleAxis(Random.value > 0.5f ? 60 : -60, Vector3.forward) * end_point;
        end_point *= 100f;
        end_point = boss_field.ClosestPoint((Vector2)transform.position + end_point);

        movement.WalkSpeed = bullet_storm_move_speed;
        movement.ResetSpeed();
        nav_agent.Stop();
        nav_agent.SetDestination(end_point);
        nav_agent.isCanMove = true;

        if (bullet_storm_vfx != null)
        {
            bullet_storm_vfx.SetActive(true);
        }
    }

    /// <summary>
    /// Remembers the starting position, and after backMoveIntervalTime calls
    /// MoveBulletStormStartPos to run back to it.
    /// </summary>
    public void Bullet_storm_hardRemake()
    {
        if (character.ConditionState.CurrentState == CharacterStates.CharacterConditions.Frozen)
        {
            return;
        }

        anim.SetBool("Charging", false);
        anim.SetTrigger("Death_flower");
        bullet_storm_dmg = StartCoroutine(Bullet_storm_damage_co());

        Vector2 endPoint = target.position - transform.position;
        endPoint.Normalize();
        endPoint = Quaternion.AngleAxis(Random.value > 0.5f ? 60 : -60, Vector3.forward) * endPoint;
        endPoint *= 100f;
        endPoint = boss_field.ClosestPoint((Vector2)transform.position + endPoint);

        backMovePos = transform.position;

        movement.WalkSpeed = bullet_storm_move_speed;
        movement.ResetSpeed();
        nav_agent.Stop();
        nav_agent.SetDestination(endPoint);
        nav_agent.isCanMove = true;

        // Invoke finds the method by its string name, so renaming MoveBulletStormStartPos stops
        // the return run without any compile error.
        Invoke("MoveBulletStormStartPos", backMoveIntervalTime);

        if (bullet_storm_vfx != null)
        {
            bullet_storm_vfx.SetActive(true);
        }
    }

    void MoveBulletStormStartPos()
    {
        movement.WalkSpeed = bullet_storm_move_speed;
        movement.ResetSpeed();
        nav_agent.Stop();
        nav_agent.SetDestination(backMovePos);
        nav_agent.isCanMove = true;
    }

    /// <summary>
    /// Mirrors Death_flower_end for the storm; when frozen, only the damage loop is stopped.
    /// </summary>
    public void Bullet_storm_end()
    {
        if (character.ConditionState.CurrentState == CharacterStates.CharacterConditions.Frozen)
        {
            if (bullet_storm_dmg != null)
            {
                StopCoroutine(bullet_storm_dmg);
            }
            return;
        }

        bullet_storm_indicator.ToggleAim(false);
        StopCoroutine(bullet_storm_dmg);
        nav_agent.isCanMove = false;

        if (bullet_storm_vfx != null)
        {
            bullet_storm_vfx.SetActive(false);
        }
    }

    /// <summary>
    /// Same sweep as Death_flower_damage_co, using the bullet-storm indicator, range, layer, damage
    /// and tick.
    /// </summary>
    IEnumerator Bullet_storm_damage_co()
    {
        bullet_storm_indicator.GetComponentInChildren<Cone_indicator_damage_checker>();

        if (target == null)
        {
            target = GameObject.FindGameObjectWithTag("Player").transform;
        }

        TopDown_custom_health health = target.GetComponent<TopDown_custom_health>();
        RaycastHit2D[] ray_hits_2D = new RaycastHit2D[1];

        while (true)
        {
            for (int i = 0; i <= 360; i++)
            {
                Vector3 dir = Quaternion.AngleAxis(i, Vector3.forward) * Vector3.up;

                if (Physics2D.RaycastNonAlloc(bullet_storm_indicator.transform.position, dir, ray_hits_2D, bullet_storm_settings.Range, bullet_storm_target_layer) > 0 && ray_hits_2D[0].transform == target)
                {
                    health.Damage((int)bullet_storm_damage, gameObject, 0, bullet_storm_damage_tick, Vector3.zero);
                    yield return new WaitForSeconds(bullet_storm_damage_tick);
                }

            }

            yield return null;
        }
    }

    #endregion

    #region snipe

    /// <summary>
    /// Caches the target first because Snipe_co reads it after its delay.
    /// </summary>
    public void Snipe()
    {
        if (target == null)
        {
            target = GameObject.FindGameObjectWithTag("Player").transform;
        }

        StartCoroutine(Snipe_co());
    }

    /// <summary>
    /// The snipe appears wherever the player is 0.683 s after the call, not where the player was
    /// when it was called.
    /// </summary>
    protected IEnumerator Snipe_co()
    {
        GameObject snipe = snipe_pool.GetPooledGameObject();

        anim.SetBool("Moving", false);
        anim.SetTrigger("Snipe");

        yield return new WaitForSeconds(0.683f);

        snipe.transform.position = target.position;
        snipe.SetActive(true);
    }

    #endregion

    #region hard_mode

    /// <summary>
    /// Created in OnEnable in hard mode; Spawn_turret needs it and its "Turret_spawn_positions"
    /// child.
    /// </summary>
    protected GameObject hard_mode_properties;
    public GameObject hard_properties_prefab;

    /// <summary>
    /// Picks a random spawn child, places a pooled turret there, resets the shared timer to 0 and
    /// starts counting it back up. It works only after hard-mode OnEnable has run. It also needs at
    /// least two spawn children, since index 0 is never a candidate.
    /// </summary>
    public void Spawn_turret()
    {
        Transform turret_spawn_positions = hard_mode_properties.transform.Find("Turret_spawn_positions");
        List<Transform> canSpawnPositions = new List<Transform>();

        for (int i = 1; i < turret_spawn_positions.childCount; i++)
        {
            canSpawnPositions.Add(turret_spawn_positions.GetChild(i));
        }

        GameObject turret = turret_pool.GetPooledGameObject();

        int idx = Random.Range(0, canSpawnPositions.Count);

        turret.transform.position = canSpawnPositions[idx].position;
        turret.SetActive(true);
        DarkTonic.MasterAudio.MasterAudio.PlaySoundAndForget("Ranger_install_bow");

        canSpawnPositions.RemoveAt(idx);

        turret_spawn_timer = 0f;
        blackboard.SetVariableValue("turret_spawn_timer", turret_spawn_timer);

        StartCoroutine(Turret_spawn_timer_co());
    }

    /// <summary>
    /// Adds 0.1 every 0.1 s and publishes each step. For example, a 10 s interval takes about 100
    /// steps to refill the timer.
    /// </summary>
    IEnumerator Turret_spawn_timer_co()
    {
        while (turret_spawn_timer < turret_spawn_interval_time)
        {
            turret_spawn_timer += 0.1f;
            blackboard.SetVariableValue("turret_spawn_timer", turret_spawn_timer);
            yield return new WaitForSeconds(0.1f);
        }
    }

    /// <summary>
    /// Waits one frame, then throws a trap every trap_spwan_interval_time while the object is
    /// active. OnDeath's StopAllCoroutines also ends this loop.
    /// </summary>
    IEnumerator Hard_mode_spawn_trap_co()
    {
        yield return null;

        while (gameObject.activeSelf)
        {
            // The offset is a random point inside a circle whose radius is drawn between min and
            // max offset, so it can land anywhere from 0 up to max_offset from the player.
            Vector3 target_position = GameObject.FindGameObjectWithTag("Player").transform.position + (Vector3)(Random.insideUnitCircle * Random.Range(trap_min_pos_offset, trap_max_pos_offset));

            if (!boss_field.bounds.Contains(target_position))
            {
                // Clamps to the fence's bounding box, which can differ from the collider's actual
                // shape.
                target_position = boss_field.bounds.ClosestPoint(target_position);
            }

            GameObject trap = trap_pool.GetPooledGameObject();
            trap.transform.position = trap_shoot_pos.position;
            trap.SetActive(true);
            // One jump of height trap_throw_power over trap_move_time; the landing sound plays
            // when the tween completes.
            trap.transform.DOJump(target_position, trap_throw_power, 1, trap_move_time).SetEase(Ease.InSine).onComplete += () =>
            {
                DarkTonic.MasterAudio.MasterAudio.PlaySoundAndForget("Ranger_install_trap");
            };

            StartCoroutine(Trap_set_co(trap, target_position));

            yield return new WaitForSeconds(trap_spwan_interval_time);
        }
    }

    #endregion

    #region off

    public void Indicators_off()
    {
        moving_shot_indicator.gameObject.SetActive(false);
        rapid_shot_indicator.gameObject.SetActive(false);
        death_flower_indicator.gameObject.SetActive(false);
        bullet_storm_indicator.gameObject.SetActive(false);
    }

    /// <summary>
    /// Stops every coroutine on this component, including the damage loops, trap loop and timers.
    /// It hides the indicators and stops every feedback except the one named "DeathFeedback".
    /// Pending attack triggers are cleared so none fire after death, and both hazard pools are
    /// destroyed. A child named "Feedbacks" must exist.
    /// </summary>
    public void OnDeath()
    {
        Animator anim = GetComponentInChildren<Animator>();
        MMFeedbacks[] mmfs = transform.Find("Feedbacks").GetComponentsInChildren<MMFeedbacks>();

        StopAllCoroutines();
        Indicators_off();

        for (int i = 0; i < mmfs.Length; i++)
        {
            if (!mmfs[i].gameObject.name.Equals("DeathFeedback"))
            {
                // DeathFeedback is skipped so the death effect keeps playing.
                mmfs[i].StopFeedbacks();
            }
        }

        anim.ResetTrigger("Snipe");
        anim.ResetTrigger("Rapid_shot");
        anim.ResetTrigger("Shoot");
        anim.ResetTrigger("Death_flower");
        anim.SetBool("Walk", false);
        anim.SetBool("Moving", false);
        anim.SetBool("Alive", false);

        if (trap_pool != null)
        {
            trap_pool.DestroyObjectPool();
        }

        if (turret_pool != null)
        {
            turret_pool.DestroyObjectPool();
        }
    }

    #endregion

    #endregion

    #region fields

    #region moving shot

    [MMInspectorGroup("무빙 샷", true, 10)]
    public MMSimpleObjectPooler shoot_vfx_pool;
    /// <summary>
    /// Radius of the candidate circle used by Moving.
    /// </summary>
    public float min_move_dist = 7f;
    public float min_offset_from_target = 10f;
    public float max_offset_from_target = 13f;
    /// <summary>
    /// Angle step in degrees between candidate points; must be above zero.
    /// </summary>
    public float check_angle = 10f;
    public float move_time = 0.75f;

    /// <summary>
    /// Counts from 0 up to shoot_time_count through Moving, and Moving_shot_co sets it back to 0.
    /// </summary>
    protected int current_shoot_time_count;
    protected int shoot_time_count = 3;

    public IndicatorController moving_shot_indicator;
    public float moving_shot_cast_radius = 0.5f;
    public CharacterHandleWeapon normal_weapon_handle;

    #endregion

    #region rapid_shot

    [MMInspectorGroup("래피드 샷", true, 11)]
    public IndicatorController rapid_shot_indicator;
    /// <summary>
    /// Six firing directions, written by Set_rapid_shot_indicator and read by Rapid_shot_coroutine.
    /// </summary>
    protected Vector3[] shoot_dirs = new Vector3[6];
    public bool is_rapid_shot = false;
    public int rapid_shot_damage = 20;
    public float rapid_shot_cast_radius = 0.5f;
    public ParticleSystem rapid_shot_vfx;
    public ProjectileWeapon rapid_weapon;
    public LayerMask rapid_shot_layer;

    #endregion

    #region death_flower

    [MMInspectorGroup("난사-돌풍", true, 12)]
    public IndicatorController death_flower_indicator;
    public Mesh_Testing death_flower_test;
    public GameObject death_flower_vfx;
    /// <summary>
    /// Both the pause between hits and the value passed with each Damage call.
    /// </summary>
    public float death_flower_damage_tick = 0.5f;
    /// <summary>
    /// Cast to int when applied, so 15.7 deals 15.
    /// </summary>
    public float death_flower_damage = 15f;
    public float death_flower_move_speed = 10f;

    /// <summary>
    /// Its Range sets the length of each sweep ray.
    /// </summary>
    public IndicatorSettings death_flower_settings;
    public LayerMask death_flower_target_layer;

    [Tooltip("다시 돌아가는 횟수")]
    [MMInspectorGroup("Death Flower 리메이크 로직", true, 15)]
    public int DF_ChangeDirectionCount;
    /// <summary>
    /// Total time over which those re-aims are spread.
    /// </summary>
    public float DeathflowerShootingTime;
    public float DeathflowerMoveSpeedRatio;

    #endregion

    #region snipe

    [MMInspectorGroup("저격", true, 13)]
    public MMSimpleObjectPooler snipe_pool;

    #endregion

    #region bullet_storm

    [MMInspectorGroup("난사-태풍", true, 14)]
    public IndicatorController bullet_storm_indicator;
    public Mesh_Testing bullet_storm_test;
    public GameObject bullet_storm_vfx;
    public float bullet_storm_damage_tick = 0.5f;
    public float bullet_storm_damage = 15f;
    public float bullet_storm_move_speed = 2f;

    [Tooltip("다시 돌아가는 타이밍")]
    [MMInspectorGroup("Bullet Storm 리메이크 로직", true, 17)]
    public float backMoveIntervalTime;
    /// <summary>
    /// Start point saved by Bullet_storm_hardRemake for the return run.
    /// </summary>
    private Vector3 backMovePos;

    public IndicatorSettings bullet_storm_settings;
    public LayerMask bullet_storm_target_layer;

    #endregion

    #region trap

    [MMInspectorGroup("소환", true, 16)]
    public MMSimpleObjectPooler trap_pool;
    public Transform trap_shoot_pos;
    public float trap_throw_power = 10f;
    public float trap_min_pos_offset = 3f;
    public float trap_max_pos_offset = 6f;
    public float trap_move_time = 0.5f;
    public float trap_spwan_interval_time = 2f;

    #endregion

    #region hard_mode

    public MMSimpleObjectPooler turret_pool;
    public float min_turret_spawn_ang = 60f;
    public float max_turret_spawn_ang = 120f;
    public float turret_spawn_interval_time = 10f;
    /// <summary>
    /// Shared by Spawn_turret and Turret_spawn_timer_co, and mirrored to the Blackboard.
    /// </summary>
    public float turret_spawn_timer = 0f;

    #endregion

    /// <summary>
    /// Handles kept so the matching end methods can stop the right damage loop; starting the same
    /// skill again overwrites the handle.
    /// </summary>
    private Coroutine death_flower_dmg;
    private Coroutine bullet_storm_dmg;

    public Adam_script adam_script;
    [MMInspectorGroup("클론", true, 16)]
    public float circleR;
    float deg;
    /// <summary>
    /// Orbit speed in degrees per second for clones.
    /// </summary>
    public float objSpeed;
    public bool is_clone;

    #endregion
}
