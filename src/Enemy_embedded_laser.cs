/*
 * Draws a two-point LineRenderer beam aimed at the player, cuts it at the first Player or
 * Obstacles hit and damages that hit's Health on a fixed tick using the DamageOnTouch settings.
 * Enabling starts a fade-in over before_delay. Once LifeTime passes, a fade-out over after_delay
 * ends by deactivating the object, and OnDisable clears the per-run state so the laser can be
 * reused. In controlled mode a caller such as Enemy_laser_controller pushes the start point and
 * direction through Set_controlled_info. Otherwise the direction is rebuilt from the target each
 * frame and turned by an accumulating angle.
 */
using System.Collections;
using System.Collections.Generic;
using MoreMountains.TopDownEngine;
using UnityEngine;
using Dorsatra.Util;

public class Enemy_embedded_laser : MonoBehaviour
{
    //  inspector variables
    public bool is_cotrolled = false;
    [SerializeField]
    public float LifeTime;
    public float rot_speed = 3f;
    /// <summary>
    /// Sign of the sweep: each free-mode frame sets it to -1 when the target is to the right and to
    /// 1 otherwise.
    /// </summary>
    protected float rot_dir = 1f;
    /// <summary>
    /// Accumulated sweep angle in degrees, zeroed on disable.
    /// </summary>
    protected float current_rot_ang;
    protected Vector3 laser_dir;

    public Camera cam;
    // line renderer
    public LineRenderer lineRenderer;

    // fire point is the point where lazer generates
    public Transform firePoint;

    // raycasting variables
    public GameObject target;
    public LayerMask target_layer;
    public float damage_tick;
    /// <summary>
    /// Earliest time of the next damage hit; it is 0 after disable, so the first hit is not
    /// delayed.
    /// </summary>
    protected float damage_timeStamp;
    public float atk_point;
    public float distance;
    protected float life_time_stamp;

    // 레이져 모양 변화
    public float start_thickness;
    public float active_thickness;
    public float start_alpha = 0.3f;
    public float active_alpha = 1f;
    public float before_delay;
    public float after_delay;
    public float only_life_time;
    

    public float aiming_speed;
    public GameObject startVFX;
    public GameObject endVFX;
    private Quaternion rotation;
    protected bool is_enable_reset;
    public bool isRotateAroundPivot = false;
    protected float timer_pivot_rotate = 0f;
    protected float timer_laser_rotate = 0f;
    protected Vector2 first_direction;
    protected Vector2 before_end_point;
    protected Vector2 before_direction;
    protected float start_timeStamp;

    protected DamageOnTouch _damageOnTouch;
    [SerializeField]
    private List<ParticleSystem> particles = new List<ParticleSystem>();
    /// <summary>
    /// Radius of the orbit used by Rotate_around_pivot.
    /// </summary>
    protected float origin_dist = 1f;

    protected Vector3 controlled_start_pos;
    protected bool ending_laser;
    /// <summary>
    /// True during the fade-in; free mode skips raycasts while it is set.
    /// </summary>
    protected bool ready_laser = false;

    protected void Awake()
    {
        _damageOnTouch = GetComponent<DamageOnTouch>();
    }
    
    protected void OnEnable()
{
	FillLists();
	DisableLaser();
	life_time_stamp = Time.timeSinceLevelLoad;
    target = GameObject.FindGameObjectWithTag("Player");
    start_timeStamp = Time.timeSinceLevelLoad;
    // LifeTime covers the fade-in, active and fade-out time, e.g. 0.5 + 2 + 0.5 gives 3 seconds.
    // Being public, it can be replaced after enable, as Enemy_laser_controller does each frame.
    LifeTime = before_delay + only_life_time + after_delay;
    StartCoroutine(Start_effect_coroutine());
}

    protected void OnDisable()
    {
        DisableLaser();
        timer_pivot_rotate = 0f;
        timer_laser_rotate = 0f;
        damage_timeStamp = 0f;
        before_end_point = Vector2.zero; 
        before_direction = Vector2.zero; 
        current_rot_ang = 0f;
        ready_laser = false;
        ending_laser = false;
    }

    protected void Update()
    {
        if (target == null)
        {
            return;
        }
        if (ending_laser)
        {
            return;
        }
        // Runs once per enable: DisableLaser clears the flag, so the beam and particles are
        // switched on in the first Update after it.
        if (!is_enable_reset)
        {
            EnableLaser();
            is_enable_reset = true;
        }
        if (is_cotrolled)
        {
            Controlled_UpdateLaser();
        }
        else
        {
            // Free mode aims straight at the target each frame; the sweep angle in UpdateLaser
            // then turns this direction.
            laser_dir = target.transform.position - transform.position;
            rot_dir = target.transform.position.x > transform.position.x ? -1 : 1;
            UpdateLaser();
        }

        if (isRotateAroundPivot)
        {
            RotateToTarget();
        }
        

        // End_effect_coroutine sets ending_laser before its first yield, so the check at the top
        // of Update keeps later frames from starting it again.
        if (Time.timeSinceLevelLoad - life_time_stamp > LifeTime)
        {
            StartCoroutine(End_effect_coroutine());
            DisableLaser();
        }
	
    }

    private void EnableLaser()
{
    lineRenderer.enabled = true;

    for (int i = 0; i < particles.Count; i++)
    {
        particles[i].Play();
    }
}

    private void Controlled_UpdateLaser()
{
    /**
     *   시작 위치 초기화 처리
     */
    lineRenderer.SetPosition(0, controlled_start_pos);
    startVFX.transform.position = controlled_start_pos;

    /**
     *   끝나는 위치를 지정할 방향벡터를 구함
     */
    Vector2 direction = laser_dir;
    direction.Normalize();

    // 처음 프레임일 경우 초기화하지 못한 부분을 보정해주기 위해 추가함
    if (before_direction.magnitude <= float.Epsilon)
    {
        before_direction = direction;
    }

    /**
     *   끝나는 위치를 먼저 최대 길이만큼 이동한 위치로 초기화
     *   이 위치가 최종으로 그려지는 위치가 아니라, 초기 건 위치
     */
    Vector2 endPos = Vector2.zero;
    endPos = (Vector2)controlled_start_pos + (direction * distance);

    // 처음 프레임일 경우에 초기화하지 못하는 부분을 보정해주기 위함
    if (before_end_point.magnitude <= float.Epsilon)
    {
        before_end_point = endPos;
    }

    lineRenderer.SetPosition(1, endPos);

    /**
     *   확정된 시작점과 끝나는 위치를 다시 구해서 충돌 체크
     */
    direction = lineRenderer.GetPosition(1) - lineRenderer.GetPosition(0);
    direction.Normalize();
    // The mask is built from the Player and Obstacles layer names, and the beam is cut at the
    // first hit on either.
    RaycastHit2D hitInfo = Physics2D.Raycast(controlled_start_pos, direction.normalized, distance,  1 << LayerMask.NameToLayer("Player") | 1<<LayerMask.NameToLayer("Obstacles"));
    if (hitInfo)
    {
        var playerchar = hitInfo.transform.GetComponent<Character>();
        // A dashing character is passed through: the frame ends with the beam at full length,
        // without moving the end VFX or storing the direction.
        if (playerchar != null && playerchar.MovementState.CurrentState == CharacterStates.MovementStates.Dashing)
        {
            return;
        }

        lineRenderer.SetPosition(1, hitInfo.point);

        if (hitInfo.transform.GetComponent<Health>() != null)
        {
            var health = hitInfo.transform.GetComponent<Health>();
            // Immune or invulnerable targets still cut the beam but take no damage, and the end
            // VFX stays where it was.
            if (health.ImmuneToDamage || health.Invulnerable)
            {
                return;
            }

            // Damage needs the fade-in to be over and the tick to have elapsed. With damage_tick
            // 0.2, a target in the beam is hit at most five times a second.
            if (Time.timeSinceLevelLoad > start_timeStamp + before_delay &&
                Time.timeSinceLevelLoad > damage_timeStamp)
            {
                // InvincibilityDuration is passed as both the flicker and the invincibility
                // duration.
                health.Damage(_damageOnTouch.DamageCaused, gameObject, _damageOnTouch.InvincibilityDuration, _damageOnTouch.InvincibilityDuration, direction.normalized);
                damage_timeStamp = Time.timeSinceLevelLoad + damage_tick;
            }
        }
    }

    endVFX.transform.position = lineRenderer.GetPosition(1);
    // The last end point and direction are kept for Rotate_around_laser.
    before_end_point = lineRenderer.GetPosition(1);
    before_direction = lineRenderer.GetPosition(1) - lineRenderer.GetPosition(0);
    before_direction.Normalize();
}
    
    
    private void UpdateLaser()
{
    /**
     *   시작 위치 초기화 처리
     */
    if (isRotateAroundPivot)
    {
        lineRenderer.SetPosition(0, (Vector2)firePoint.position);
        startVFX.transform.position = (Vector2)firePoint.position;
    }
    else
    {
        lineRenderer.SetPosition(0, (Vector2)transform.position);
        // Writing the position back through Vector2 sets its z to 0.
        transform.position = (Vector2)transform.position;
        startVFX.transform.position = (Vector2)transform.position;
    }

    // With rot_speed 3 the beam turns 3° per second away from the direct line. A rot_dir of -1,
    // used when the target is to the right, turns it clockwise.
    current_rot_ang = current_rot_ang + Time.deltaTime * rot_speed * rot_dir;
    
    /**
     *   끝나는 위치를 지정할 방향벡터를 구함
     */
    Vector2 direction = Quaternion.AngleAxis(current_rot_ang, Vector3.forward) * laser_dir;
    direction.Normalize();
    
    // 처음 프레임일 경우 초기화하지 못한 부분을 보정해주기 위해 추가함
    if (before_direction.magnitude <= float.Epsilon)
    {
        before_direction = direction;
    }

    /**
     *   끝나는 위치를 먼저 최대 길이만큼 이동한 위치로 초기화
     *   이 위치가 최종으로 그려지는 위치가 아니라, 초기 건 위치
     */
    Vector2 endPos = Vector2.zero;
    endPos = (Vector2)transform.position + (direction * distance);

    // 처음 프레임일 경우에 초기화하지 못하는 부분을 보정해주기 위함
    if (before_end_point.magnitude <= float.Epsilon)
    {
        before_end_point = endPos;
    }

    lineRenderer.SetPosition(1, endPos);

    /**
     *   확정된 시작점과 끝나는 위치를 다시 구해서 충돌 체크
     */
    direction = lineRenderer.GetPosition(1) - lineRenderer.GetPosition(0);
    direction.Normalize();
    // While the laser fades in or out no raycast runs, so the beam is drawn at full length and
    // deals no damage.
    if(!ready_laser && !ending_laser)
    {
        // The ray starts at the object's position even when the line is drawn from firePoint.
        RaycastHit2D hitInfo = Physics2D.Raycast(transform.position, direction.normalized, distance,  1 << LayerMask.NameToLayer("Player") | 1<<LayerMask.NameToLayer("Obstacles"));
        if (hitInfo)
        {
            var playerchar = hitInfo.transform.GetComponent<Character>();
            if (playerchar != null && playerchar.MovementState.CurrentState == CharacterStates.MovementStates.Dashing)
            {
                return;
            }

            lineRenderer.SetPosition(1, hitInfo.point);

            if (hitInfo.transform.GetComponent<Health>() != null)
            {
                var health = hitInfo.transform.GetComponent<Health>();
                if (health.ImmuneToDamage || health.Invulnerable)
                {
                    return;
                }

                if (Time.timeSinceLevelLoad > start_timeStamp + before_delay &&
                    Time.timeSinceLevelLoad > damage_timeStamp)
                {

                    health.Damage(_damageOnTouch.DamageCaused, gameObject, _damageOnTouch.InvincibilityDuration,
                        _damageOnTouch.InvincibilityDuration, direction.normalized);
                    damage_timeStamp = Time.timeSinceLevelLoad + damage_tick;
                }
            }
        }

        endVFX.transform.position = lineRenderer.GetPosition(1);
        before_end_point = lineRenderer.GetPosition(1);
        before_direction = lineRenderer.GetPosition(1) - lineRenderer.GetPosition(0);
        before_direction.Normalize();
    }
}

    private void DisableLaser()
    {
        lineRenderer.enabled = false;
        for (int i = 0; i < particles.Count; i++)
        {
            particles[i].Stop();
        }
        is_enable_reset = false;
    }
    
      private void RotateToTarget()
    {

        Vector2 direction = target.transform.position - transform.position;
        direction.Normalize();
        // The target direction's angle, converted to degrees, turns the object to face it; a
        // target straight above gives 90°.
        float angle = Mathf.Atan2(direction.y, direction.x) * 180 / Mathf.PI ;
        rotation.eulerAngles = new Vector3(0, 0, angle);
        transform.rotation = rotation;
        Vector3 axis = Vector3.forward;
        Vector3 diff = direction * origin_dist;
        // origin_dist 1 places the object one unit from its parent, orbiting at aiming_speed
        // degrees per second.
        Rotate_around_pivot(in axis, in diff, aiming_speed, ref timer_pivot_rotate);

    }

      /// <summary>
      /// Collects only direct children of startVFX and endVFX that have a ParticleSystem, appending
      /// them to the serialized list.
      /// </summary>
      private void FillLists()
    {
        // StartVFX 자식 ParticleSystem 가져오기
        for (int i = 0; i < startVFX.transform.childCount; i++)
        {
            var ps = startVFX.transform.GetChild(i).GetComponent<ParticleSystem>();

            if (ps != null)
            {
                particles.Add(ps);
            }
        }

        // EndVFX 자식 ParticleSystem 가져오기
        for (int i = 0; i < endVFX.transform.childCount; i++)
        {
            var ps = endVFX.transform.GetChild(i).GetComponent<ParticleSystem>();

            if (ps != null)
            {
                particles.Add(ps);
            }
        }
        
    }
      
    /// <summary>
    /// t accumulates degrees, and the object is placed at the parent's position plus diff turned t
    /// degrees about axis. With speed 90 it has swung a quarter turn after one second. This needs a
    /// parent transform.
    /// </summary>
    protected void Rotate_around_pivot(in Vector3 axis, in Vector3 diff, float speed, ref float t)
    {
         t += speed * Time.deltaTime;

         var token = Quaternion.AngleAxis(t, axis) * diff;

         transform.position = transform.parent.position + token;
    }

    protected Vector3 Rotate_around_laser(Vector3 axis, Vector3 current_end, float speed)
    {
        
        Vector2 new_direction = target.transform.position - transform.position;
	    new_direction.Normalize();

	    // The sign of this product picks the turn direction. Each call turns before_direction by
	    // speed times deltaTime degrees and returns the point that lies distance units along it
	    // from this object.
	    var cross_product = Math_util.Cross_vector2_value(new_direction, before_direction);

	    float rot_value;
	    if (cross_product < 0)
	    {
		    rot_value = speed * Time.deltaTime;
	    }
	    else
	    {
		    rot_value = -speed * Time.deltaTime;
	    }
	    
	    
        return this.transform.position + (Quaternion.AngleAxis(rot_value, axis) * (Vector3)before_direction * distance);
    }

    
    protected IEnumerator Start_effect_coroutine()
    {
        float timer = 0f;
        startVFX.SetActive(false);
        endVFX.SetActive(false);
        ready_laser = true;
        // Width and alpha rise linearly. With before_delay 0.5, at timer 0.25 they are halfway, so
        // the alpha is 0.65 with the default alphas. A before_delay of 0 skips the loop.
        while (timer < before_delay)
        {
            lineRenderer.startWidth = Mathf.Lerp(start_thickness, active_thickness, timer / before_delay);
            lineRenderer.endWidth = Mathf.Lerp(start_thickness, active_thickness, timer / before_delay);
            lineRenderer.startColor = new Color(lineRenderer.startColor.r,lineRenderer.startColor.g,lineRenderer.startColor.b,Mathf.Lerp(start_alpha,active_alpha,timer / before_delay));
            lineRenderer.endColor = new Color(lineRenderer.endColor.r,lineRenderer.endColor.g,lineRenderer.endColor.b,Mathf.Lerp(start_alpha,active_alpha,timer / before_delay));

            timer += Time.deltaTime;
            yield return null;
        }

        ready_laser = false;
        // The start and end VFX appear only after the fade-in.
        startVFX.SetActive(true);
        endVFX.SetActive(true);
    }

    protected IEnumerator End_effect_coroutine()
    {
        float timer = 0f;
        ending_laser = true;
        endVFX.SetActive(false);
        // Mirrors the fade-in, from active back to start values over after_delay.
        while (timer < after_delay)
        {
            lineRenderer.startWidth = Mathf.Lerp(active_thickness, start_thickness, timer / after_delay);
            lineRenderer.endWidth = Mathf.Lerp(active_thickness, start_thickness, timer / after_delay);
            lineRenderer.startColor = new Color(lineRenderer.startColor.r,lineRenderer.startColor.g,lineRenderer.startColor.b,Mathf.Lerp(active_alpha,start_alpha,timer / after_delay));
            lineRenderer.endColor = new Color(lineRenderer.endColor.r,lineRenderer.endColor.g,lineRenderer.endColor.b,Mathf.Lerp(active_alpha,start_alpha,timer / after_delay));
            timer += Time.deltaTime;
            yield return null;
        }

        ending_laser = false;
        // Deactivation triggers OnDisable, which resets the timers and flags for the next use.
        gameObject.SetActive(false);
    }

    public void Set_controlled_info(Vector3 startPos, Vector3 laser)
    {
        controlled_start_pos = startPos;
        // laser need not be unit length, because Controlled_UpdateLaser normalizes it.
        laser_dir = laser;
    }
}
