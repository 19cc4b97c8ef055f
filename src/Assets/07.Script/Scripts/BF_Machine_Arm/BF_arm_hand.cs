/*
 * Drives one hand of the boss arm. The hand bobs idly and, on command, runs one of four attack
 * patterns as a coroutine: a chasing slam, a stationary slam, a rocket punch or a two-way sweep.
 * Each public pattern entry sets is_patterned and detaches the transform so the hand moves in
 * world space. Return_hand later reparents it to the BF_arm_script object, lerps it back to
 * origin_pos and clears is_patterned, which lets Hand_idle_co resume. Height is faked by moving
 * hand_image's local y while the root moves on the plane. Damage comes from 2D overlap circles,
 * and projectiles come from two shared pools, with active spawners tracked in use_objects.
 */
using DarkTonic.MasterAudio;
using MoreMountains.TopDownEngine;
using MoreMountains.Tools;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using WalldoffStudios.Indicators;
using Physics = UnityEngine.Physics;

/// <summary>
/// Patterns share indicators, VFX objects and pools, so the code assumes only one pattern runs on a
/// hand at a time.
/// </summary>
public class BF_arm_hand : MMMonoBehaviour
{
    /// <summary>
    /// Local position under the arm body, captured in Awake; Return_hand_co lerps back to it after
    /// reparenting.
    /// </summary>
    [MMInspectorGroup("기본", true, 10)]
    protected Vector3 origin_pos;
    public Transform hand_image;
    /// <summary>
    /// Resting local offset of the hand image; the idle bob oscillates around its y, and returns
    /// restore it.
    /// </summary>
    protected Vector3 hand_origin_pos;
    public Transform shadow;
    protected Vector3 shadow_origin_scale;
    public Animator anim;
    public bool is_left_hand = true;
    public float return_time = 0.2f;
    /// <summary>
    /// True while a pattern owns the hand; Hand_idle_co stops bobbing while it is set. Only
    /// Return_hand clears it, not Just_return_hand.
    /// </summary>
    public bool is_patterned = false;
    public float idle_move_dist = 0.3f;
    public float idle_move_speed = 3f;
    public bool is_stunned = false;
    protected BF_arm_script bf_arm_script;
    protected Transform bf_arm_properties;
    protected bool is_move_stop = false;
    /// <summary>
    /// Spawners currently taken from the spawner pool; each is added when activated and removed
    /// when the code deactivates it.
    /// </summary>
    protected List<GameObject> use_objects = new List<GameObject>();
    public GameObject back_collider;

    [MMInspectorGroup("로켓펀치", true, 10)]
    public IndicatorController rocket_punch_indicator;
    public GameObject punch_collider;
    protected bool is_rocket_punch = false;
    public float punch_chase_speed = 20f;
    public float punch_indicator_time = 1f;
    public float punch_hand_height = 10f;
    public float punch_damage_radius = 4f;
    public float punch_move_time = 1f;
    public float punch_move_distance = 30f;
    public int punch_damage = 20;
    public float punch_pull_time = 0.5f;
    public int punch_impact_count = 10;
    public float punch_charge_time = 1f;

    [MMInspectorGroup("슬램", true, 11)]
    public IndicatorController slam_indicator;
    public Mesh_Testing debugging_mesh;
    public LayerMask slam_target_layer;
    public float slam_chase_speed = 12f;
    public float slam_indicator_time = 3f;
    public float slam_raise_hand_shadow_size = 8f;
    public float slam_hand_height = 10f;
    public float slam_damage_radius = 4f;
    public float hands_up_time = 0.2f;
    public float hands_down_time = 0.2f;
    public int slam_count = 2;
    public float leaving_interval = 0f;
    public float slam_interval = 1f;
    public float slam_stop_time = 0.5f;
    public int slam_damage = 20;
    public GameObject slam_vfx;
    public GameObject slam_ready_vfx;
    public MMSimpleObjectPooler slam_projectile_pool;
    public MMSimpleObjectPooler slam_projectile_spawner_pool;

    [MMInspectorGroup("휩쓸기", true, 12)]
    public GameObject sweep_collider;
    public IndicatorController sweep_indicator;
    private float sweep_dist = 0;
    public float sweep_speed = 12.5f;
    public float sweep_indicator_time = 3f;
    public float sweep_stop_delay = 0.5f;
    /// <summary>
    /// Duration of one sweep stroke from the distance set just before the stroke, e.g. a distance
    /// of 25 at speed 12.5 gives 2 seconds.
    /// </summary>
    public float Sweep_move_time
    {
        get => sweep_dist / sweep_speed;
    }
    /// <summary>
    /// With the defaults and a 2-second stroke: 0.5 + 2 + 0.5 + 0.2 = 3.2 seconds.
    /// </summary>
    public float Sweep_total_time
    {
        get => sweep_positioning_time + Sweep_move_time + sweep_stop_delay + hands_down_time;
    }
    public float sweep_positioning_time = 0.5f;
    protected Vector3 sweep_to_left_start_point;
    protected Vector3 sweep_to_left_end_point;
    protected Vector3 sweep_to_right_start_point;
    protected Vector3 sweep_to_right_end_point;

    private void Awake()
    {
        // Requires a BF_arm_script on this object or a parent; the code later reparents the hand
        // to that script's transform.
        bf_arm_script = GetComponentInParent<BF_arm_script>();
        origin_pos = transform.localPosition;
        hand_origin_pos = hand_image.localPosition;
        shadow_origin_scale = shadow.localScale;

        // The three indicators are put in world space so they stay where they were shot even while
        // the hand moves or changes parent.
        rocket_punch_indicator.SetWorldSpace(true);
        slam_indicator.SetWorldSpace(true);
        sweep_indicator.SetWorldSpace(true);

        // The properties object is created on demand by the arm script, so whichever hand wakes
        // first creates it and the other reuses it.
        if (GameObject.FindGameObjectWithTag("BF_arm_properties") == null)
        {
            bf_arm_script.Create_bf_arm_properties();
        }
        bf_arm_properties = GameObject.FindGameObjectWithTag("BF_arm_properties").transform;

        // The same two sweep containers hold separate start and end children per hand, chosen by
        // is_left_hand. The world positions are cached once here, so moving those markers later
        // has no effect.
        if (is_left_hand)
        {
            Transform to_left_point = bf_arm_properties.Find("Sweep_to_left_point");
            sweep_to_left_start_point = to_left_point.Find("Left_hand_start_point").position;
            sweep_to_left_end_point = to_left_point.Find("Left_hand_end_point").position;

            Transform to_right_point = bf_arm_properties.Find("Sweep_to_right_point");
            sweep_to_right_start_point = to_right_point.Find("Left_hand_start_point").position;
            sweep_to_right_end_point = to_right_point.Find("Left_hand_end_point").position;
        }
        else
        {
            Transform to_left_point = bf_arm_properties.Find("Sweep_to_left_point");
            sweep_to_left_start_point = to_left_point.Find("Right_hand_start_point").position;
            sweep_to_left_end_point = to_left_point.Find("Right_hand_end_point").position;

            Transform to_right_point = bf_arm_properties.Find("Sweep_to_right_point");
            sweep_to_right_start_point = to_right_point.Find("Right_hand_start_point").position;
            sweep_to_right_end_point = to_right_point.Find("Right_hand_end_point").position;
        }
    }

    private void OnEnable()
    {
        // Starts the idle bob each time the object is enabled; the loop exits once the object is
        // inactive.
        StartCoroutine(Hand_idle_co());
    }

    public void Slam()
    {   
        is_patterned = true;
        // Detaching first means later world-space moves are not dragged along by the arm body.
        transform.parent = null;
        StartCoroutine(Slam_coroutine());
    }

    public void Slam_not_move()
    {
        is_patterned = true;
        transform.parent = null;
        StartCoroutine(Slam_not_move_coroutine());
    }

    private IEnumerator Slam_coroutine()
    {
        IndicatorSettings indicator_setting = slam_indicator.GetComponentInChildren<IndicatorSettings>();
        // Fill speed is per second, so the indicator fills exactly over slam_indicator_time, e.g.
        // 3 s gives 0.333 per second.
        indicator_setting.SetFillSpeed(1f / slam_indicator_time);
        for(int i =0; i<slam_count; i++)
        {
            float chase_timer = 0f;
            // The player is looked up each slam, so a swapped player object is picked up on the
            // next repetition.
            Transform target = GameObject.FindGameObjectWithTag("Player").transform;

            MasterAudio.PlaySoundAndForget("BFArmHandUp");
            // The image rises to slam height before the indicator appears, and only then does the
            // chase begin.
            yield return StartCoroutine(Hands_img_local_move_co(new Vector3(hand_image.localPosition.x, slam_hand_height, hand_image.localPosition.z), hands_up_time));

            slam_indicator.ToggleAim(true);
            debugging_mesh.Call_ReBounding();
            slam_indicator.ShotIndicator();

            // Chases for the indicator time minus the stop time (3 − 0.5 = 2.5 s by default),
            // leaving the rest for the wind-up.
            while (chase_timer < slam_indicator_time - slam_stop_time)
            {
                Vector3 dirToTarget = (target.transform.position - transform.position).normalized;
                Vector3 nextPos = transform.position + dirToTarget * Time.deltaTime * slam_chase_speed;

                // The next step is clamped to the box between the hand and the player so it cannot
                // overshoot. For example, with the hand at x 0, the player at x 1, speed 12 and a
                // frame of 0.1 s, the step would reach 1.2 but is clamped to 1.
                float minX;
                float maxX;
                float minY;
                float maxY;

                if (transform.position.x < target.transform.position.x)
                {
                    minX = transform.position.x;
                    maxX = target.transform.position.x;
                }
                else {
                    minX = target.transform.position.x;
                    maxX = transform.position.x;
                }

                if (transform.position.y < target.transform.position.y)
                {
                    minY = transform.position.y;
                    maxY = target.transform.position.y;
                }
                else
                {
                    minY = target.transform.position.y;
                    maxY = transform.position.y;
                }

                nextPos = new Vector3(Mathf.Clamp(nextPos.x, minX, maxX), Mathf.Clamp(nextPos.y, minY, maxY), nextPos.z);

                transform.position = nextPos;

                chase_timer += Time.deltaTime;
                yield return null;
            }

            // Not awaited: the extra two-unit lift runs during the first half of the following
            // slam_stop_time wait.
            StartCoroutine(Hands_img_local_move_co(new Vector3(hand_image.localPosition.x, slam_hand_height + 2, hand_image.localPosition.z), slam_stop_time * 0.5f));
            
            bf_arm_script.On_BF_voice();
            slam_ready_vfx.SetActive(true);
            yield return new WaitForSeconds(slam_stop_time);
            // The descent is awaited, so the shake, sound and VFX start only once the image
            // reaches ground height.
            yield return StartCoroutine(Hands_img_local_move_co(new Vector3(hand_image.localPosition.x, 0, hand_image.localPosition.z), hands_down_time));
            slam_ready_vfx.SetActive(false);
            bf_arm_script.BF_arm_camera_shake();
            slam_indicator.ToggleAim(false);
            slam_vfx.SetActive(true);
            MasterAudio.PlaySoundAndForget("BF_slam");

            // The short delay lets the slam VFX appear before damage is applied.
            yield return new WaitForSeconds(0.05f);
            Damage_to_target_circle(transform.position, slam_damage_radius, slam_target_layer, slam_damage);

            yield return new WaitForSeconds(leaving_interval);
            // A pooled spawner marks the impact point while the projectiles charge; it is tracked
            // in use_objects until it is hidden below.
            GameObject slamSpawner = slam_projectile_spawner_pool.GetPooledGameObject();
            slamSpawner.transform.position = transform.position;
            use_objects.Add(slamSpawner);
            slamSpawner.SetActive(true);

            // Starts moving back under the arm but leaves is_patterned set, so the idle bob stays
            // paused between repetitions.
            Just_return_hand();

            // Taken right after the return starts. The return's first frame lerps at fraction 0,
            // so this is still the impact point.
            Vector3 shoot_pos = transform.position;

            // Waits three quarters of the interval (0.75 s for the default 1 s) before firing the
            // burst from the saved point while the hand is already returning.
            yield return new WaitForSeconds(slam_interval * 0.75f);
            MasterAudio.PlaySoundAndForget("BF_spawn_projectiles");
            slamSpawner.SetActive(false);
            if (use_objects.Contains(slamSpawner))
            {
                use_objects.Remove(slamSpawner);
            }
            StartCoroutine(Shoot_slam_projectiles_co(shoot_pos));
            slam_vfx.SetActive(false);
        }

        // Only after every repetition is is_patterned cleared, through Return_hand.
        Return_hand();
    }

    /// <summary>
    /// Same sequence as Slam_coroutine without the chase. The slam lands wherever the hand was when
    /// called, the descent uses hands_up_time, and the slam sound plays after the spawner appears.
    /// </summary>
    private IEnumerator Slam_not_move_coroutine()
    {
        IndicatorSettings indicator_setting = slam_indicator.GetComponentInChildren<IndicatorSettings>();
        indicator_setting.SetFillSpeed(1f / slam_indicator_time);
        for (int i = 0; i < slam_count; i++)
        {
            yield return StartCoroutine(Hands_img_local_move_co(new Vector3(hand_image.localPosition.x, slam_hand_height, hand_image.localPosition.z), hands_up_time));

            slam_indicator.ToggleAim(true);
            
            debugging_mesh.Call_ReBounding();
            slam_indicator.ShotIndicator();

            StartCoroutine(Hands_img_local_move_co(new Vector3(hand_image.localPosition.x, slam_hand_height + 2, hand_image.localPosition.z), slam_stop_time * 0.5f));

            bf_arm_script.On_BF_voice();
            slam_ready_vfx.SetActive(true);
            yield return new WaitForSeconds(slam_stop_time);
            yield return StartCoroutine(Hands_img_local_move_co(new Vector3(hand_image.localPosition.x, 0, hand_image.localPosition.z), hands_up_time));
            slam_ready_vfx.SetActive(false);
            bf_arm_script.BF_arm_camera_shake();
            slam_indicator.ToggleAim(false);
            slam_vfx.SetActive(true);
            yield return new WaitForSeconds(0.05f);
            Damage_to_target_circle(transform.position, slam_damage_radius, slam_target_layer, slam_damage);
            

            yield return new WaitForSeconds(leaving_interval);
            GameObject slamSpawner = slam_projectile_spawner_pool.GetPooledGameObject();
            slamSpawner.transform.position = transform.position;
            use_objects.Add(slamSpawner);
            slamSpawner.SetActive(true);
            MasterAudio.PlaySoundAndForget("BF_slam");

            Just_return_hand();

            Vector3 shoot_pos = transform.position;

            yield return new WaitForSeconds(slam_interval * 0.75f);
            if (use_objects.Contains(slamSpawner))
            {
                use_objects.Remove(slamSpawner);
            }
            slamSpawner.SetActive(false);
            MasterAudio.PlaySoundAndForget("BF_spawn_projectiles");
            StartCoroutine(Shoot_slam_projectiles_co(shoot_pos));
            slam_vfx.SetActive(false);
        }

        Return_hand();
    }

    /// <summary>
    /// Fires two rings of 8 projectiles, 16 in all, from pos in the XY plane. The second ring is
    /// turned 22.5°, half of the 45° step, so its shots fall between the first ring's.
    /// </summary>
    private IEnumerator Shoot_slam_projectiles_co(Vector3 pos)
    {
        float ang = 45f;

        for(int i = 0; i < 2; i++)
        {
            // Ring 0 starts at straight up; ring 1 starts 22.5° around the Z axis from it.
            Vector3 baseDir = Vector3.zero;
            if (i == 0)
            {
                baseDir = Vector3.up;
            }
            else
            {
                baseDir = Quaternion.AngleAxis(22.5f, Vector3.forward) * Vector3.up;
            }

            for(int j=0; j<8; j++)
            {
                Projectile projectile = slam_projectile_pool.GetPooledGameObject().GetComponent<Projectile>();
                projectile.transform.position = pos;
                projectile.SetOwner(gameObject);
                Vector3 dir = Quaternion.AngleAxis(ang * j, Vector3.forward) * baseDir;
                projectile.SetDirection(dir, transform.rotation, true);
                // Points the child named "Model" along the travel direction so the sprite faces
                // where the projectile flies.
                projectile.transform.Find("Model").right = dir;
                projectile.gameObject.SetActive(true);
            }
            // The second ring leaves 0.3 s after the first.
            yield return new WaitForSeconds(0.3f);
        }
    }

    /// <summary>
    /// Lerps the hand image's local position from where it is at the start to move_point over
    /// move_time. A move_time of 0 skips the loop and leaves the image where it was.
    /// </summary>
    private IEnumerator Hands_img_local_move_co(Vector3 move_point, float move_time)
    {
        float timer = 0f;

        Vector3 start_pos = hand_image.localPosition;

        while (timer < move_time)
        {
            hand_image.localPosition = Vector3.Lerp(start_pos, move_point, timer / move_time);

            timer += Time.deltaTime;
            yield return null;
        }
    }

    public void Rocket_punch()
    {
        // The voice plays at call time, before the hand rises.
        bf_arm_script.On_BF_voice();
        is_patterned = true;
        transform.parent = null;
        is_rocket_punch = true;
        StartCoroutine(Rocket_punch_co());
    }

    /// <summary>
    /// Raises the image, tracks the player along x only, slams, then pulls back up 3 units and
    /// drives down punch_move_distance while impact spawners trail behind.
    /// </summary>
    private IEnumerator Rocket_punch_co()
    {
        float chase_timer = 0f;

        yield return StartCoroutine(Hands_img_local_move_co(new Vector3(hand_image.localPosition.x, punch_hand_height, hand_image.localPosition.z), hands_up_time));

        // The rocket punch reuses the slam indicator for its aim phase, filled over
        // punch_indicator_time.
        IndicatorSettings indicator_setting = slam_indicator.GetComponentInChildren<IndicatorSettings>();
        indicator_setting.SetFillSpeed(1f / punch_indicator_time);
        slam_indicator.ToggleAim(true);
        debugging_mesh.Call_ReBounding();
        slam_indicator.ShotIndicator();

        Transform target = GameObject.FindGameObjectWithTag("Player").transform;

        while (punch_indicator_time > chase_timer)
        {
            // The target keeps the hand's own y and z, so only x chases. The step is clamped
            // between the hand's and the player's x, as in the slam chase.
            Vector3 targetPos = new Vector3(target.position.x, transform.position.y, transform.position.z);
            Vector3 dirToTarget = (targetPos - transform.position).normalized;
            Vector3 nextPos = transform.position + dirToTarget * Time.deltaTime * punch_chase_speed;

            float minX;
            float maxX;

            if (transform.position.x < targetPos.x)
            {
                minX = transform.position.x;
                maxX = targetPos.x;
            }
            else
            {
                minX = targetPos.x;
                maxX = transform.position.x;
            }

            nextPos = new Vector3(Mathf.Clamp(nextPos.x, minX, maxX), nextPos.y, nextPos.z);

            transform.position = nextPos;

            chase_timer += Time.deltaTime;
            yield return null;
        }

        yield return StartCoroutine(Hands_img_local_move_co(new Vector3(hand_image.localPosition.x, 0f, hand_image.localPosition.z), hands_down_time));

        Damage_to_target_circle(transform.position, punch_damage_radius, slam_target_layer, punch_damage);

        bf_arm_script.BF_arm_camera_shake();
        slam_indicator.ToggleAim(false);
        slam_vfx.SetActive(true);

        // The punch collider stays active through the pull-back and the drive, until the drive
        // ends.
        punch_collider.SetActive(true);
        MasterAudio.PlaySoundAndForget("BF_rocket_punch");

        rocket_punch_indicator.ToggleAim(true);
        rocket_punch_indicator.ShotIndicator();

        // With defaults this waits 1 − 0.5 = 0.5 s before the pull-back starts.
        yield return new WaitForSeconds(punch_indicator_time - punch_pull_time);

        yield return StartCoroutine(Hand_world_move_co(new Vector3(transform.position.x, transform.position.y + 3, transform.position.z), punch_charge_time));
        slam_vfx.SetActive(false);
        rocket_punch_indicator.ToggleAim(false);
        // Started without waiting so spawners drop along the path while the drive below runs.
        StartCoroutine(Rocket_impact_spawn_co());

        // With defaults the hand travels 30 units down in y over 1 s.
        yield return StartCoroutine(Hand_world_move_co(new Vector3(transform.position.x, transform.position.y - punch_move_distance, transform.position.z), punch_move_time));

        punch_collider.SetActive(false);
        is_rocket_punch = false;
        Return_hand();

    }

    /// <summary>
    /// Spreads punch_impact_count spawners evenly over the drive, e.g. 1 s / 10 = 0.1 s apart. Each
    /// is placed at the hand's current position, so they line the punch path.
    /// </summary>
    protected IEnumerator Rocket_impact_spawn_co()
    {
        float interval = punch_move_time / punch_impact_count;

        for(int i = 0; i<punch_impact_count; i++)
        {
            GameObject projectileSpawner = slam_projectile_spawner_pool.GetPooledGameObject();
            projectileSpawner.transform.position = transform.position;
            use_objects.Add(projectileSpawner);
            projectileSpawner.SetActive(true);
            // Each spawner runs its own burst coroutine, which hides it and drops it from
            // use_objects.
            StartCoroutine(Shoot_rocket_projectiles_co(projectileSpawner.transform));
            yield return new WaitForSeconds(interval);
        }
    }

    /// <summary>
    /// After a 1-second charge, fires four projectiles from the spawner: right tilted ±30° and left
    /// tilted ±30°, all about the Z axis.
    /// </summary>
    protected IEnumerator Shoot_rocket_projectiles_co(Transform spawner)
    {
        yield return new WaitForSeconds(1f);
        MasterAudio.PlaySoundAndForget("BF_spawn_projectiles");
        float angleToMove = 30f;
        List<Vector3> dirs = new List<Vector3>();

        Vector3 baseDir = Vector3.right;
        dirs.Add(Quaternion.AngleAxis(angleToMove, Vector3.forward) * baseDir);
        dirs.Add(Quaternion.AngleAxis(-angleToMove, Vector3.forward) * baseDir);

        baseDir = Vector3.left;
        dirs.Add(Quaternion.AngleAxis(angleToMove, Vector3.forward) * baseDir);
        dirs.Add(Quaternion.AngleAxis(-angleToMove, Vector3.forward) * baseDir);

        for (int i = 0; i < dirs.Count; i++)
        {
            Projectile projectile = slam_projectile_pool.GetPooledGameObject().GetComponent<Projectile>();
            projectile.transform.position = spawner.position;
            projectile.SetOwner(gameObject);
            var dir = dirs[i];
            projectile.SetDirection(dir, transform.rotation, true);
            projectile.transform.Find("Model").right = dir;
            projectile.gameObject.SetActive(true);
        }

        spawner.gameObject.SetActive(false);
        if (use_objects.Contains(spawner.gameObject))
        {
            use_objects.Remove(spawner.gameObject);
        }
    }

    /// <summary>
    /// Detaches the hand and runs a sweep to the left followed by a sweep to the right.
    /// </summary>
    public void Sweep()
    {
        is_patterned = true;
        transform.parent = null;
        StartCoroutine(Sweep_coroutine());
    }

    /// <summary>
    /// For each direction: position and slam, show the sweep indicator, wait, then move along the
    /// stroke with the sweep collider on, pause and close the fist.
    /// </summary>
    protected IEnumerator Sweep_coroutine()
    {
        Transform target = GameObject.FindGameObjectWithTag("Player").transform;
        // Not awaited: the lift overlaps the move to the first sweep point.
        StartCoroutine(Hands_img_local_move_co(new Vector3(hand_image.localPosition.x, slam_hand_height, hand_image.localPosition.z), hands_up_time));
        slam_indicator.ToggleAim(true);
        debugging_mesh.Call_ReBounding();
        slam_indicator.ShotIndicator();

        // The first sweep starts 7 units to the player's right, at the height and depth of the
        // stored left-sweep start.
        Vector3 sweep_point = new Vector3(target.position.x + 7f, sweep_to_left_start_point.y, sweep_to_left_start_point.z);
        yield return StartCoroutine(Sweep_positioning_co(sweep_point, sweep_positioning_time));

        // Sweep_positioning_co has already lowered the image, so this drop starts from the ground
        // position. It is followed by a punch-sized damage circle on top of the slam-sized one
        // inside positioning.
        yield return StartCoroutine(Hands_img_local_move_co(new Vector3(hand_image.localPosition.x, 0, hand_image.localPosition.z), hands_down_time));

        Damage_to_target_circle(transform.position, punch_damage_radius, slam_target_layer, punch_damage);

        bf_arm_script.BF_arm_camera_shake();
        slam_indicator.ToggleAim(false);
        slam_vfx.SetActive(true);
        // Points the indicator's up axis along the stroke direction, leftward here and rightward
        // for the second stroke.
        sweep_indicator.transform.up = Vector3.left;
        sweep_indicator.ToggleAim(true);
        sweep_indicator.ShotIndicator();

        yield return new WaitForSeconds(sweep_indicator_time);

        sweep_collider.SetActive(true);
        sweep_indicator.ToggleAim(false);

        // The stroke time comes from the stored start-to-end distance, whatever the hand's actual
        // start point.
        sweep_dist = Vector3.Distance(sweep_to_left_start_point, sweep_to_left_end_point);
        yield return StartCoroutine(Hand_world_move_co(sweep_to_left_end_point, Sweep_move_time));

        sweep_collider.SetActive(false);

        yield return new WaitForSeconds(sweep_stop_delay);
        anim.SetTrigger("Close_fist");
        slam_vfx.SetActive(false);

        // The second stroke begins at the stored right-sweep start point instead of a point
        // relative to the player.
        StartCoroutine(Hands_img_local_move_co(new Vector3(hand_image.localPosition.x, slam_hand_height, hand_image.localPosition.z), hands_up_time));
        slam_indicator.ToggleAim(true);
        slam_indicator.ShotIndicator();
        yield return StartCoroutine(Sweep_positioning_co(sweep_to_right_start_point, sweep_positioning_time));

        yield return StartCoroutine(Hands_img_local_move_co(new Vector3(hand_image.localPosition.x, 0, hand_image.localPosition.z), hands_down_time));

        Damage_to_target_circle(transform.position, punch_damage_radius, slam_target_layer, punch_damage);

        bf_arm_script.BF_arm_camera_shake();
        slam_indicator.ToggleAim(false);
        slam_vfx.SetActive(true);
        sweep_indicator.transform.up = Vector3.right;
        sweep_indicator.ToggleAim(true);
        sweep_indicator.ShotIndicator();

        yield return new WaitForSeconds(sweep_indicator_time);

        sweep_collider.SetActive(true);
        sweep_indicator.ToggleAim(false);

        sweep_dist = Vector3.Distance(sweep_to_right_start_point, sweep_to_right_end_point);
        yield return StartCoroutine(Hand_world_move_co(sweep_to_right_end_point, Sweep_move_time));

        sweep_collider.SetActive(false);

        yield return new WaitForSeconds(sweep_stop_delay);
        anim.SetTrigger("Close_fist");
        slam_vfx.SetActive(false);

        Return_hand();
    }

    /// <summary>
    /// Two phases in order: lerp the root to move_point over move_time, then lower the image to
    /// ground over hands_down_time. It ends with a slam-sized damage circle, hides the slam
    /// indicator and triggers Open_fist.
    /// </summary>
    private IEnumerator Sweep_positioning_co(Vector3 move_point, float move_time)
    {
        float timer = 0;
        Vector3 start_position = transform.position;

        while(timer < move_time)
        {
            transform.position = Vector3.Lerp(start_position, move_point, timer / move_time);
            timer += Time.deltaTime;
            yield return null;
        }
        timer = 0f;
        Vector3 start_hand_pos = hand_image.localPosition;
        Vector3 move_hand_pos = new Vector3(hand_image.localPosition.x, 0, hand_image.localPosition.z);
        while (timer < hands_down_time)
        {
            hand_image.localPosition = Vector3.Lerp(start_hand_pos, move_hand_pos, timer / hands_down_time);
            // Here the timer advances after the yield, so the first frame of the drop uses
            // fraction 0.
            yield return null;
            timer += Time.deltaTime;
        }
        Damage_to_target_circle(transform.position, slam_damage_radius, slam_target_layer, slam_damage);
        
        slam_indicator.ToggleAim(false);
        anim.SetTrigger("Open_fist");
    }

    /// <summary>
    /// Ends a pattern: the hand goes back to its rest pose and is_patterned is cleared so idling
    /// resumes.
    /// </summary>
    public void Return_hand()
    {
        StartCoroutine(Return_hand_co(false));
    }

    private IEnumerator Return_hand_co(bool is_just_return)
    {
        // Not awaited: the image returns over hands_up_time while the root returns over
        // return_time.
        StartCoroutine(Hands_img_local_move_co(hand_origin_pos, hands_up_time));

        // Reparenting before the local lerp makes origin_pos relative to the arm body. Assigning
        // parent keeps the world position, so there is no jump.
        transform.parent = bf_arm_script.transform;

        yield return StartCoroutine(Hand_local_move_co(origin_pos, return_time));
        // Just_return_hand passes true to keep is_patterned set, so a multi-slam pattern keeps
        // ownership of the hand between hits.
        if (!is_just_return)
        {
            is_patterned = false;
        }
    }

    public void Just_return_hand()
    {
        StartCoroutine(Return_hand_co(true));
    }

    /// <summary>
    /// Hits every 2D collider on the given layers within radius of pos and damages those whose
    /// object carries a Health component, with the arm body as instigator.
    /// </summary>
    public void Damage_to_target_circle(Vector3 pos, float radius, LayerMask layer, int damage)
    {
        Collider2D[] hit_cols = Physics2D.OverlapCircleAll(pos, radius, layer);
        foreach (Collider2D col in hit_cols)
        {
            Health health = col.GetComponent<Health>();
            if (health != null)
            {
                health.Damage(damage, bf_arm_script.gameObject, 0f, 1f, Vector3.zero);
            }
        }
    }

    /// <summary>
    /// World-space counterpart of Hand_local_move_co; it moves the root transform, used while the
    /// hand is detached.
    /// </summary>
    private IEnumerator Hand_world_move_co(Vector3 move_point, float move_time)
    {
        float timer = 0f;

        Vector3 start_pos = transform.position;

        while(timer < move_time)
        {
            transform.position = Vector3.Lerp(start_pos, move_point, timer / move_time);

            timer += Time.deltaTime;
            yield return null;
        }
    }

    private IEnumerator Hand_local_move_co(Vector3 move_point, float move_time)
    {
        float timer = 0f;

        Vector3 start_pos = transform.localPosition;

        while (timer < move_time)
        {
            transform.localPosition = Vector3.Lerp(start_pos, move_point, timer / move_time);

            timer += Time.deltaTime;
            yield return null;
        }
    }

    /// <summary>
    /// Bobs the image's y around hand_origin_pos.y with amplitude idle_move_dist, e.g. 0.3 up and
    /// down. Speed 3 gives a period of about 2.1 s. The phase timer pauses during patterns.
    /// </summary>
    private IEnumerator Hand_idle_co()
    {
        float idle_timer = 0f;

        while (gameObject.activeSelf)
        {
            if (is_patterned)
            {
                yield return null;
            }
            else
            {
                hand_image.localPosition = new Vector3(hand_image.localPosition.x, hand_origin_pos.y + Mathf.Cos(idle_timer) * idle_move_dist, hand_image.localPosition.z);
                idle_timer += Time.deltaTime * idle_move_speed;
                yield return null;
            }
        }
    }

    public void Destroy_hand()
    {
        // Stops the idle loop and any running pattern before the destroy sequence.
        StopAllCoroutines();
        StartCoroutine(Hands_img_local_move_co(new Vector3(hand_image.localPosition.x, 0, hand_image.localPosition.z), hands_down_time));
        StartCoroutine(Destroy_co());

        // Both pools are torn down here because the hand will not fire again.
        if (slam_projectile_pool != null)
        {
            slam_projectile_pool.DestroyObjectPool();
        }
        if (slam_projectile_spawner_pool != null)
        {
            slam_projectile_spawner_pool.DestroyObjectPool();
        }
    }

    protected IEnumerator Destroy_co()
    {
        // This local Shadow is a child of the animator object, found by name; the shadow field is
        // not used here.
        Transform shadow = anim.transform.Find("Shadow");

        if(shadow != null)
        {
            shadow.gameObject.SetActive(false);
        }

        // Realtime wait, so the delay before the Destroy trigger ignores time scale.
        yield return new WaitForSecondsRealtime(hands_down_time);
        anim.SetTrigger("Destroy");

        // Waits 0.67 scaled seconds after the trigger, then deactivates the hand, which also ends
        // any coroutines left on it.
        yield return new WaitForSeconds(0.67f);
        gameObject.SetActive(false);

    }

}
