/*
 * Drives a boss's attack patterns: dash slashes, a circling spear rush, spiral and random laser
 * spears, volleys of flying spears, expanding shock-wave rings, and a four-laser ultimate. Each
 * pattern is started from outside through public entry points, usually a "ready" call, then the
 * attack call, and for the rush and ultimate a matching "end" call. Coroutines handle the timing
 * and DOTween handles the movement. Pooled objects supply the spears and warning carpets, and each
 * one is hidden again when its tween or timer finishes. The patterns share map_center, the cached
 * player transform, the shadow's parenting and the Health immunity flag, which the rush and
 * ultimate turn on and off in their ready/end calls. Death_anim_player stops every coroutine and
 * tween and chooses a death animation.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using MoreMountains.TopDownEngine;
using MoreMountains.Tools;
using MoreMountains.Feedbacks;
using UnityEngine.Playables;
using DG.Tweening;
using Dorsatra.Roguelike.TopDown_Custom;
using DarkTonic.MasterAudio;
using NodeCanvas.Framework;
using NodeCanvas.BehaviourTrees;

/// <summary>
/// Holds the tuning values for every pattern. The private references are filled in Awake, so no
/// pattern can run before Awake.
/// </summary>
public class Hild_script : MMMonoBehaviour
{
	#region Variables
	/// <summary>
	/// Each Pattern_moving step costs pattern_moving_time plus this interval.
	/// </summary>
	[MMInspectorGroup("패턴 쓸 때마다 움직임", true, 15)]
	public float pattern_moving_interval = 0.5f;
	public float pattern_moving_time = 0.5f;
	/// <summary>
	/// Radius of the ring of candidate points that Check_move_point tests.
	/// </summary>
	public float pattern_moving_dist = 5f;
	[MMInspectorGroup("기본정보", true, 1)]
	public MMSimpleObjectPooler laser_spear_pool;
	public MMSimpleObjectPooler flying_spear_pool;
	public MMSimpleObjectPooler small_spear_pool; // 돌진 공격 시 작은 창 발사위해 풀링
	public Animator anim;
	public GameObject shadow;
	public Warning_outline warning;
	public LayerMask damage_layer;
	/// <summary>
	/// The child named "Model". The shadow is parented back to it after the rush and the ultimate,
	/// and its SpriteRenderer sorting is raised during the ultimate.
	/// </summary>
	private Transform model;
	private MMSimpleObjectPooler warning_carpet_pool;
	/// <summary>
	/// Cached once in Awake from the object named "Map_center". Every pattern places spears, lasers
	/// and rush paths relative to this point.
	/// </summary>
	private Vector3 map_center;
	/// <summary>
	/// Can still be null after Awake. Several coroutines look it up again by tag before they use
	/// it.
	/// </summary>
	private Transform player;
	private CharacterDash2D dash;
	/// <summary>
	/// Receives "rushFullTime" from Spear_rush_ready.
	/// </summary>
	private Blackboard blackboard;
	private Orientation_for_spark_bosses orientation;
	public bool is_hard_mode;
	protected Health health;
	public GameObject deathAct;
	private BehaviourTreeOwner btOwner;

	[MMInspectorGroup("슬래시", true, 2)]
	public GameObject slash_vfx;
	public float spear_slash_first_delay = 0.5f;
	public float spear_slash_mid_delay = 0.5f;
	public float spear_slash_last_delay = 0.5f;
	public float spear_slash_atk_radius = 3f;
	public int slash_damage = 20;
	
	[MMInspectorGroup("돌진", true, 3)]
	public int rush_count = 6;
	public float rush_first_delay = 1f;
	public float rush_interval = 0.5f;
	public float show_rush_range_time = 1f;
	public float rush_move_time = .3f;
	/// <summary>
	/// Length of one rush line. Each rush starts half this distance from map_center.
	/// </summary>
	public float rush_dist	= 100f;
	/// <summary>
	/// Each successive rush turns its start point around the center by a random angle between
	/// rush_min_ang and rush_max_ang.
	/// </summary>
	public float rush_min_ang = 30f;
	public float rush_max_ang = 120f;
	public Transform[] miniSpearPoints; // 돌진 공격 시 작은 창 나오는 포인트들
	public float miniSpearShootInterval = 0.01f;
	public float miniSpearDistance = 30f;
	public float miniSpearSpeed = 10f;
	
	public GameObject spear_shooter_prefab;
	/// <summary>
	/// Instance of spear_shooter_prefab created at map_center. Its "Shoot_positions" box gives the
	/// spawn area for flying spears.
	/// </summary>
	protected GameObject spear_shooter;

	[MMInspectorGroup("창발사", true, 4)]
	public int shoot_spear_count = 12;
	public float shoot_spear_interval = 0.4f;
	public float spear_move_time = 5f;
	/// <summary>
	/// Degrees per second that Super_flying_spear rotates the shooter.
	/// </summary>
	public float spear_shoot_rot_speed = 90f;

	[MMInspectorGroup("레이저 발사", true, 10)]
	public float laser_spear_angle = 10f;
	public float laser_set_start_dist = 35f;
	public float laser_set_end_dist = 27f;
	public float laser_spear_life_time = 3f;
	public float laser_spear_set_time = 0.5f;
	public float laser_set_interval = 0.5f;
	/// <summary>
	/// Number of full spiral turns in the Wa sans pattern.
	/// </summary>
	public int loop_count = 5;

	[MMInspectorGroup("와 샌즈", true, 1)]
	public int rampage_count = 10;
	public float rampage_shoot_interval = 0.5f;

	[MMInspectorGroup("쇼크 웨이브", true, 5)]
	public int shock_wave_segments			= 360;
	public float shock_wave_start_radius	= 2f;
	public float shock_wave_end_radius		= 25f;
	public float shock_wave_time			= 1.5f;
	public LineRenderer[] shock_wave_lines;
	/// <summary>
	/// Compared against an int loop index. It must not exceed the length of shock_wave_lines.
	/// </summary>
	public float shock_wave_count			= 1f;
	public float shock_wave_interval		= 0.5f;
	public ParticleSystem absorb_particle;
	public float shock_wave_width			= 1f;
	/// <summary>
	/// Local position of the first shock-wave line, saved so each wave can be reset to it before it
	/// expands.
	/// </summary>
	protected Vector3 wave_local_position;
	public float shock_wave_disappear_time  = 0.5f;

	[MMInspectorGroup("궁극기", true, 6)]
	public GameObject[] ultimate_lasers;
	public GameObject[] ultimate_last_lasers;
	/// <summary>
	/// Shadow scale captured in Awake. The ultimate grows the shadow from it and shrinks it back to
	/// it.
	/// </summary>
	protected Vector3 origin_shadow_scale;
	public float ultimate_laser_expand_time = 2f;
	public float ultimate_last_laser_time = 2f;

	private Coroutine rush_move_coroutine;
	private Coroutine miniSpearCo; // 돌진에서 패턴 부르기 위해 
	#endregion
	public void Play_sound_hild_voice()
	{
		MasterAudio.PlaySoundAndForget("Hild_voice");
	}
	/// <summary>
	/// Awake indexes ultimate_lasers, ultimate_last_lasers and shock_wave_lines at [0], so each of
	/// these must have at least one element.
	/// </summary>
	private void Awake()
	{
		warning_carpet_pool = GlobalPoolManager.instance.ReturnPool("Warning_carpet_pool");
		map_center = GameObject.Find("Map_center").transform.position;

		if (GameObject.FindGameObjectWithTag("Player") != null)
		{
			player = GameObject.FindGameObjectWithTag("Player").transform;
		}
		dash = GetComponent<CharacterDash2D>();
		blackboard = GetComponent<Blackboard>();
		spear_shooter = Instantiate(spear_shooter_prefab, map_center, Quaternion.identity);

		orientation = GetComponent<Orientation_for_spark_bosses>();
		model = transform.Find("Model");

		// Unparents the holder of the laser holder, so the ultimate lasers stay in world space
		// instead of following the boss. OnEnable then places them at map_center.
		ultimate_lasers[0].transform.parent.parent = null;
		ultimate_last_lasers[0].transform.parent.parent = null;
		origin_shadow_scale = shadow.transform.localScale;
		
		health = GetComponent<Health>();
		wave_local_position = shock_wave_lines[0].transform.localPosition;

		btOwner = GetComponent<BehaviourTreeOwner>();
	}

	
	/// <summary>
	/// The chance is passed unchanged to CombatFomulas.Get_bool_by_random_value, and the voice
	/// plays only when that returns true.
	/// </summary>
	public void Play_sound_hild_voice_chance(int chance) { // 소리 확률적으로
		if (CombatFomulas.Get_bool_by_random_value(chance)) {
			MasterAudio.PlaySoundAndForget("Hild_voice");
		}
	}
	public void Play_sound_ground_hit() // 수직으로 창 휘두르기 
	{
		MasterAudio.PlaySoundAndForget("Hild_ground_hit");
	}
	public void Play_sound_lance_spin() {
		MasterAudio.PlaySoundAndForget("Hild_lance_spin");
	}
	public void Play_sound_fly_attack() {
		Play_sound_hild_voice_chance(50);
		MasterAudio.PlaySoundAndForget("Hild_flying_attack");
		MasterAudio.PlaySoundAndForget("Hild_lance_fly");
	}
	public void Play_sound_lance_fly() { // 턴 공격
		MasterAudio.PlaySoundAndForget("Hild_lance_fly");
	}
	public void Play_sound_laser_install() {
		MasterAudio.PlaySoundAndForget("Hild_laser_install");
	}
	public void Play_sound_laser_shoot() {
		MasterAudio.PlaySoundAndForget("Hild_laser_shoot");
	}
	public void Play_sound_aura_attack() {
		MasterAudio.PlaySoundAndForget("Hild_aura_attack");
	}
	public void Play_sound_riseUp() {
		MasterAudio.PlaySoundAndForget("Hild_riseup");
	}
	public void Play_sound_pattern() {
		MasterAudio.PlaySoundAndForget("Hild_pattern");
	}
	private void OnEnable()
	{
		// 미리 궁극기 레이저 장판 갖고 있기
		ultimate_lasers[0].transform.parent.transform.position = map_center;
		ultimate_last_lasers[0].transform.parent.position = map_center;
	}

	public void Spear_slash()
	{
		StartCoroutine(Spear_slash_co());
	}
	/// <summary>
	/// Runs two dash slashes. Each one dashes toward the player's current position, waits the full
	/// dash duration, then plays the particles and damages a circle around the boss. Orientation is
	/// turned off during each dash and strike, and back on in between so the boss can face the
	/// player again.
	/// </summary>
	protected IEnumerator Spear_slash_co()
	{
		yield return new WaitForSeconds(spear_slash_first_delay);
		if (player == null)
		{
			player = GameObject.FindGameObjectWithTag("Player").transform;
		}

		// Collected once and replayed for both slashes.
		ParticleSystem[] particles = slash_vfx.GetComponentsInChildren<ParticleSystem>();
		Vector3 dir = (player.transform.position - transform.position).normalized;
		orientation.enabled = false;
		warning.Set_outline(1f);
		dash.DashDirection = dir;
		dash.DashStart();
		anim.SetTrigger("Slash_ready");
		// Waiting exactly DashDuration makes the slash land where the dash ends.
		yield return new WaitForSeconds(dash.DashDuration);

		anim.SetTrigger("Slash");
		MasterAudio.PlaySoundAndForget("SwordQueenSlash");
		Play_sound_hild_voice();

		for (int i = 0; i < particles.Length; i++)
		{
			particles[i].Play();
		}

		warning.Set_outline(0f);
		CombatFomulas.Damage_to_target_circle(transform.position, gameObject, spear_slash_atk_radius,
			damage_layer, slash_damage);
		// The mid delay is split in two halves: the first half keeps the facing locked, the second
		// lets it turn before the next dash. With 0.5 each half is 0.25 seconds.
		yield return new WaitForSeconds(spear_slash_mid_delay * 0.5f);
		orientation.enabled = true;

		yield return new WaitForSeconds(spear_slash_mid_delay * 0.5f);

		orientation.enabled = false;
		warning.Set_outline(1f);
		dir = (player.transform.position - transform.position).normalized;
		dash.DashDirection = dir;
		dash.DashStart();
		anim.SetTrigger("Slash_ready");
		yield return new WaitForSeconds(dash.DashDuration);

		anim.SetTrigger("Slash");
		for (int i = 0; i < particles.Length; i++)
		{
			particles[i].Play();
		}

		MasterAudio.PlaySoundAndForget("SwordQueenSlash");
		Play_sound_hild_voice();

		// The second hit lands 0.1 seconds after its trigger, while the first lands immediately.
		yield return new WaitForSeconds(0.1f);
		CombatFomulas.Damage_to_target_circle(transform.position, gameObject, spear_slash_atk_radius,
			damage_layer, slash_damage);
		warning.Set_outline(0f);

		yield return new WaitForSeconds(spear_slash_last_delay);

		orientation.enabled = true;
	}

	/// <summary>
	/// Runs the rush stages in their required order. With the defaults, Spear_rush_end follows
	/// 0.5×6 + 1 + 0.3 = 4.3 seconds after Spear_rush.
	/// </summary>
	private IEnumerator Spear_rush_test_co()
	{
		Spear_rush_ready();
		yield return new WaitForSeconds(rush_first_delay);
		Spear_rush();
		yield return new WaitForSeconds(rush_interval * rush_count + show_rush_range_time + rush_move_time);
		Spear_rush_end();
	}
	/// <summary>
	/// Hides and unparents the shadow, and publishes the rush length to the blackboard. The formula
	/// is move + (move + show/2)×count + interval×(count−1), which with the defaults is 0.3 + 0.8×6
	/// + 0.5×5 = 7.6 seconds.
	/// </summary>
	public void Spear_rush_ready()
	{
		anim.SetTrigger("Spear_rush_ready");
		shadow.SetActive(false);
		shadow.transform.parent = null;
		blackboard.SetVariableValue("rushFullTime", rush_move_time + (rush_move_time + show_rush_range_time * 0.5f) * rush_count + rush_interval * (rush_count - 1));
	}

	/// <summary>
	/// Immunity is cleared only when the return tween in Spear_rush_end completes.
	/// </summary>
	public void Spear_rush()
	{
		health.ImmuneToDamage = true;
		StartCoroutine(Spear_rush_co());
	}

	protected IEnumerator Spear_rush_co()
	{
		shadow.SetActive(false);
		if (player == null)
		{
			player = GameObject.FindGameObjectWithTag("Player").transform;
		}

		// Lifts the boss off screen above the center, half of rush_dist up (50 units by default),
		// keeping its x. The "Spear_rush" trigger fires when it arrives.
		float opposited_value = map_center.y + rush_dist * 0.5f;
		Vector3 opposited = new Vector3(transform.position.x, opposited_value, 0);
		transform.DOMove(opposited, rush_move_time).onComplete = () =>
		{ anim.SetTrigger("Spear_rush");};


		// These wait objects are created once and reused on every loop pass.
		WaitForSeconds moveWFS = new WaitForSeconds(rush_move_time);
		WaitForSeconds intervalWFS = new WaitForSeconds(rush_interval);
		WaitForSeconds showRangeWFS = new WaitForSeconds(show_rush_range_time *0.5f);

		Vector3 dir = Vector3.up;
		yield return moveWFS;
		
		for (int i = 0; i < rush_count; i++)
		{
			// The rotation builds on the previous direction, so the start points walk around a
			// circle of radius rush_dist/2. For example, up turned 90° about forward becomes left.
			dir = Quaternion.AngleAxis(Random.Range(rush_min_ang, rush_max_ang), Vector3.forward) * dir;
			// The move coroutine itself waits show_rush_range_time/2 before dashing, so the mini
			// spears started after that same wait begin together with the dash.
			rush_move_coroutine = StartCoroutine(Spear_rush_move_co(dir));
			yield return showRangeWFS;

			// Only one mini-spear volley runs at a time. A leftover one is stopped before a new
			// one starts.
			if (miniSpearCo is not null) {
				StopCoroutine(miniSpearCo);
				miniSpearCo = null;
			}
			miniSpearCo = StartCoroutine(SpearRushMiniSpearShootCo());
			
			yield return moveWFS;

			yield return intervalWFS;
		}
	}

	/// <summary>
	/// Kills any running tweens, then snaps the boss upright above the center and flies it down to
	/// map_center over 1.5 seconds. The shadow waits at the center unparented, and is reattached to
	/// the model, with immunity cleared, only when the boss lands.
	/// </summary>
	public void Spear_rush_end()
	{
		shadow.transform.parent = null;
		shadow.transform.position = map_center;
		shadow.SetActive(true);
		anim.SetTrigger("Spear_rush_end");
		transform.DOKill();

		float opposited_value = map_center.y + rush_dist * 0.5f;
		Vector3 opposited = new Vector3(map_center.x, opposited_value, 0);
		transform.up = Vector3.up;
		transform.position = opposited;
		transform.DOMove(map_center, 1.5f).onComplete = () =>
		{
			shadow.transform.parent = model;
			health.ImmuneToDamage = false;
		};
	}

	/// <summary>
	/// Aims each rush at the player's position at the moment it starts. With center (0,0), dir
	/// (1,0) and rush_dist 100, the start is (50,0). A player at the origin gives destination
	/// (−50,0), and the carpet sits at the midpoint (0,0), rotated along the path. The boss
	/// teleports to the start only after half the warning time.
	/// </summary>
	protected IEnumerator Spear_rush_move_co(Vector3 dir)
	{
		GameObject warning_carpet_go =  warning_carpet_pool.GetPooledGameObject();
		warning_carpet_go.SetActive(true);
		Vector3 start = map_center + dir * (rush_dist * 0.5f);
		Vector3 move_dir = (player.position - start).normalized;
		Vector3 destination = start + move_dir * rush_dist;
		WarningCarpet warningCarpet = warning_carpet_go.GetComponent<WarningCarpet>();

		warning_carpet_go.transform.right = move_dir;
		warning_carpet_go.transform.position = Vector3.Lerp(start, destination, 0.5f);
		warningCarpet.Start_DoFade(show_rush_range_time, 3);
		yield return new WaitForSeconds(show_rush_range_time * 0.5f);

		warning_carpet_go.SetActive(false);
		transform.position = start;
		transform.up = move_dir;
		transform.DOMove(destination, rush_move_time).SetEase(Ease.Linear);

		Play_sound_fly_attack();
		yield return new WaitForSeconds(rush_move_time);

		rush_move_coroutine = null;
	}

	// Hild_fly 상태에서 턴마다 창 나오는 코루틴
	protected IEnumerator SpearRushMiniSpearShootCo()
	{
		// The timer advances by the interval rather than by real time, so with defaults about
		// 0.3/0.01 = 30 volleys are fired. WaitForSeconds resumes at most once per frame, so in
		// real time the volleys usually run past rush_move_time.
		float timer = 0f;
		// With the defaults, 30/10 gives 3 seconds of flight per spear.
		float moveTime = miniSpearDistance / miniSpearSpeed; // 거리 / 속력 = 시간
		WaitForSeconds intervalWFS = new WaitForSeconds(miniSpearShootInterval);
		
		while (timer < rush_move_time)
		{
			for (int i = 0; i < miniSpearPoints.Length; i++)
			{
				GameObject miniSpear = small_spear_pool.GetPooledGameObject();
				// Each spear flies along its point's local right axis, and its up axis is turned
				// to match.
				Vector3 targetDir = miniSpearPoints[i].right;
				miniSpear.transform.position = miniSpearPoints[i].position;
				miniSpear.transform.up = targetDir;
				miniSpear.SetActive(true);
				// miniSpear is declared inside the loop, so each completion callback hides its own
				// spear.
				Vector3 last = miniSpearPoints[i].position + targetDir * miniSpearDistance;
				miniSpear.transform
					.DOMove(last, moveTime).SetEase(Ease.Linear).onComplete = () =>
				{
					miniSpear.SetActive(false);
				};
			}

			yield return intervalWFS;
			timer += miniSpearShootInterval;
		}

		miniSpearCo = null;
	}


	#region Wa sans
	public void Hild_wa_sans_ready()
	{
		anim.SetTrigger("Wa_sans");
	}

	public void Hild_wa_sans()
	{
		StartCoroutine(Hild_wa_sans_co());
	}

	protected IEnumerator Hild_wa_sans_co()
	{
		// Truncates the count: an angle of 10 gives 36, and an angle of 7 gives 51.
		int laser_count = (int)(360/laser_spear_angle);

		// A random side, right or left, is chosen for the first spear.
		Vector3 base_dir = Random.value > 0.5f ? Vector3.right : Vector3.left;
		for(int j =0; j < loop_count; ++j)
		{
			for(int i =0; i < laser_count; ++i)
			{
				// Each spear starts laser_set_start_dist from the center, points inward, and
				// slides to laser_set_end_dist (35 to 27 by default).
				Vector3 dir = base_dir*laser_set_start_dist;
				GameObject laser_spear = laser_spear_pool.GetPooledGameObject();
				laser_spear.transform.up = - base_dir;
				Vector3 target_before = map_center + dir;
				laser_spear.transform.position = target_before;
				dir = base_dir * laser_set_end_dist;
				Vector3 target_after = map_center + dir;
				laser_spear.SetActive(true);

				Tween moving = laser_spear.transform.DOMove(target_after, laser_spear_set_time);
				Play_sound_laser_install();
			
				StartCoroutine(Laser_shoot_coroutine(laser_spear));

				yield return new WaitForSeconds(laser_set_interval);
				// Turns clockwise by one step after each spear, so the spears form a spiral around
				// the center. With the defaults the pattern lasts 5 × 36 × 0.5 = 90 seconds.
				base_dir = Quaternion.AngleAxis(laser_spear_angle, Vector3.back) * base_dir;
			}
		}
		// Fires as soon as the last spear is placed, while its laser may still be active.
		anim.SetTrigger("Wa_sans_end");
	}

	/// <summary>
	/// The laser fires once the slide-in tween has had time to finish. The spear is hidden
	/// laser_spear_life_time after the start, which is 0.5 + 2.5 = 3 seconds by default.
	/// </summary>
	protected IEnumerator Laser_shoot_coroutine(GameObject laser)
	{
		yield return new WaitForSeconds(laser_spear_set_time);
		laser.GetComponentInChildren<Hild_laser_spear>().Shoot_laser();
		yield return new WaitForSeconds(laser_spear_life_time - laser_spear_set_time);
		laser.SetActive(false);
	}
	#endregion

	#region Laser spear rampage
	public void Laser_spear_rampage_ready()
	{
		anim.SetTrigger("Laser_rampage");
	}
	public void Laser_spear_rampage()
	{
		StartCoroutine(Laser_spear_rampage_co());
	}

	protected IEnumerator Laser_spear_rampage_co()
	{
		yield return new WaitForSeconds(1f);
		// Moves the boss around while the volley runs, for rampage_count × interval seconds (5 by
		// default).
		StartCoroutine(Pattern_moving(rampage_count * rampage_shoot_interval));
		// 사방에서 이 모양을 한 번록 만들어서 x, y 랜덤으로 플레이어 방향으로 쏨
		if(player == null)
		{
			player = GameObject.FindGameObjectWithTag("Player").transform;
		}
		for(int i = 0; i < rampage_count; ++i)
		{
			GameObject laser_spear = laser_spear_pool.GetPooledGameObject();

			// Picks a random point on the square of half-size laser_set_start_dist around the
			// center: one coordinate is fixed at ±35, and the other is random within ±35.
			bool is_x_line = Random.value > 0.5f;
			float x; float y;
			if (is_x_line)
			{
				x = Random.value > 0.5f ? -laser_set_start_dist : laser_set_start_dist;
				y = Random.Range(-laser_set_start_dist, laser_set_start_dist);
			}
			else
			{
				x = Random.Range(-laser_set_start_dist, laser_set_start_dist);
				y = Random.value > 0.5f ? -laser_set_start_dist : laser_set_start_dist;
			}

			Vector3 laser_spear_start = map_center + new Vector3(x, y, 0);
			
			laser_spear.transform.position = laser_spear_start;

			// Aims at the player, falling back to map_center when the player is null.
			Vector3 dir =
				((player == null ? map_center : player.position) - laser_spear.transform.position).normalized;					
			// The spear moves only start_dist − end_dist (8 by default) toward its target before
			// shooting.
			Vector3 laser_spear_end = laser_spear_start + dir * (laser_set_start_dist - laser_set_end_dist);
			laser_spear.transform.up = dir;
			laser_spear.SetActive(true);
			Play_sound_laser_install();
			laser_spear.transform.DOMove(laser_spear_end, laser_spear_set_time);
			StartCoroutine(Laser_shoot_coroutine(laser_spear));

			yield return new WaitForSeconds(rampage_shoot_interval);
		}
	}
	#endregion

	public void Flying_spear_ready()
	{
	}
	public void Flying_spear()
	{
		StartCoroutine(Flying_spear_co());
	}

	/// <summary>
	/// Chooses one of four shooter rotations and fires every spear in the same fixed direction.
	/// Each spear spawns at a random point inside the world bounds of the rotated "Shoot_positions"
	/// box and travels 100 units over spear_move_time.
	/// </summary>
	private IEnumerator Flying_spear_co()
	{
		anim.SetTrigger("Spear_shoot");
		yield return new WaitForSeconds(1f);
		StartCoroutine(Pattern_moving(shoot_spear_count * shoot_spear_interval));
		BoxCollider2D shoot_positions = spear_shooter.transform.Find("Shoot_positions").GetComponent<BoxCollider2D>();

		// The random index chooses both the rotation and the direction in the switch below, so the
		// two lists must stay in the same order: 0 goes left, 90 goes down, −90 goes up, 180 goes
		// right.
		List<float> rots = new List<float>
			{ 0, 90,-90,180};
		int idx = Random.Range(0, rots.Count);
		float rot = rots[idx];
		spear_shooter.transform.rotation = Quaternion.Euler(0, 0, rot);

		for (int i = 0; i < shoot_spear_count; ++i)
		{
			Vector3 start_pos =
				shoot_positions.bounds.center +
				new Vector3(Random.Range(-shoot_positions.bounds.extents.x, shoot_positions.bounds.extents.x),
					Random.Range(-shoot_positions.bounds.extents.y, shoot_positions.bounds.extents.y));

			Vector3 update_pos = start_pos;
			
			// 플레이어한테 쏘는 것이 아닌 랜덤한 네 개의 방향으로만 쏨
			GameObject spear = flying_spear_pool.GetPooledGameObject();
			spear.transform.position = start_pos;
			Vector3 dir = Vector3.zero;
			switch (idx)
			{
				case 0:
					dir = Vector3.left;
					break;
				case 1:
					dir = Vector3.down;
					break;				
				case 2:
					dir = Vector3.up;
					break;
				case 3:
					dir = Vector3.right;
					break;
			}
			spear.transform.up = dir;
			Vector3 target = update_pos + dir * 100f;

			spear.SetActive(true);
			Tween spear_moving = spear.transform.DOMove(target, spear_move_time);
			spear_moving.onComplete = () =>
			{
				spear.SetActive(false);
			};

			yield return new WaitForSeconds(shoot_spear_interval);
		}
	}

	/// <summary>
	/// Same volley as Flying_spear_co but without the animation trigger, the one-second lead-in or
	/// the boss movement. The hard-mode shock wave runs it alongside the waves.
	/// </summary>
	IEnumerator Only_shoot_spear_co()
	{
		BoxCollider2D shoot_positions = spear_shooter.transform.Find("Shoot_positions").GetComponent<BoxCollider2D>();

		List<float> rots = new List<float>
			{ 0, 90,-90,180};
		int idx = Random.Range(0, rots.Count);
		float rot = rots[idx];
		spear_shooter.transform.rotation = Quaternion.Euler(0, 0, rot);

		for (int i = 0; i < shoot_spear_count; ++i)
		{
			Vector3 start_pos =
				shoot_positions.bounds.center +
				new Vector3(Random.Range(-shoot_positions.bounds.extents.x, shoot_positions.bounds.extents.x),
					Random.Range(-shoot_positions.bounds.extents.y, shoot_positions.bounds.extents.y));

			Vector3 update_pos = start_pos;
			
			// 플레이어한테 쏘는 것이 아닌 랜덤한 네 개의 방향으로만 쏨
			GameObject spear = flying_spear_pool.GetPooledGameObject();
			spear.transform.position = start_pos;
			Vector3 dir = Vector3.zero;
			switch (idx)
			{
				case 0:
					dir = Vector3.left;
					break;
				case 1:
					dir = Vector3.down;
					break;				
				case 2:
					dir = Vector3.up;
					break;
				case 3:
					dir = Vector3.right;
					break;
			}
			spear.transform.up = dir;
			Vector3 target = update_pos + dir * 100f;

			spear.SetActive(true);
			Tween spear_moving = spear.transform.DOMove(target, spear_move_time);
			spear_moving.onComplete = () =>
			{
				spear.SetActive(false);
			};
			yield return new WaitForSeconds(shoot_spear_interval);
		}
	}

	/// <summary>
	/// Hides the given spear after time seconds.
	/// </summary>
	private IEnumerator Spear_set_active_false(GameObject spear, float time)
	{
		yield return new WaitForSeconds(time);
		spear.SetActive(false);
	}

	public void Super_flying_spear_ready()
	{
	}
	public void Super_flying_spear()
	{
		StartCoroutine(Super_flying_spear_co());
	}

	/// <summary>
	/// The shooter spins for the whole volley, and each spear flies from its random spawn point
	/// toward the center. The direction is taken from the box's transform rather than from the
	/// spawn point, so spears spawned at the same moment fly in parallel.
	/// </summary>
	private IEnumerator Super_flying_spear_co()
	{
		yield return new WaitForSeconds(1f);
		StartCoroutine(Pattern_moving(shoot_spear_count * shoot_spear_interval));
		BoxCollider2D shoot_positions = spear_shooter.transform.Find("Shoot_positions").GetComponent<BoxCollider2D>();
		StartCoroutine(Rotation_spear_shoot_pos());
		for (int i = 0; i < shoot_spear_count; ++i)
		{
			Vector3 start_pos =
				shoot_positions.bounds.center +
				new Vector3(Random.Range(-shoot_positions.bounds.extents.x, shoot_positions.bounds.extents.x),
					Random.Range(-shoot_positions.bounds.extents.y, shoot_positions.bounds.extents.y));
			GameObject spear = flying_spear_pool.GetPooledGameObject();
			spear.transform.position = start_pos;
			Vector3 dir = (map_center - shoot_positions.transform.position).normalized;
			spear.transform.up = dir;
			Vector3 target = start_pos + dir * 100f;

			spear.SetActive(true);
			Tween spear_moving = spear.transform.DOMove(target, spear_move_time);
			spear_moving.onComplete = () =>
			{
				spear.SetActive(false);
			};

			yield return new WaitForSeconds(shoot_spear_interval);
		}
	}

	/// <summary>
	/// Starts at ±90° and sets the absolute rotation every frame, overriding any earlier rotation.
	/// With the defaults it turns 90°/s × 4.8 s = 432°.
	/// </summary>
	protected IEnumerator Rotation_spear_shoot_pos()
	{
		// 돌는 시간은 총 창 나오는 시간
		float timer = 0f;
		float time = shoot_spear_count * shoot_spear_interval;
		float start_dir = Random.value > 0.5f ? 90 : -90;
		while(timer < time)
		{
			start_dir += Time.deltaTime * spear_shoot_rot_speed;
			spear_shooter.transform.rotation = Quaternion.Euler(0, 0, start_dir);
			timer += Time.deltaTime;

			yield return null;
		}
	}

	public void Shock_wave_ready()
	{
		if (absorb_particle) { //할라 파트 중간 보스는 파티클 없으니 널 체크!
			absorb_particle.Play();
		}
		
		anim.SetTrigger("Shock_wave_ready");
	}
	public void Shock_wave()
	{
		StartCoroutine(Cast_Shock_wave_co());
	}

	/// <summary>
	/// Starts each wave from the saved local position. Between waves it re-triggers the ready
	/// animation at 0.2 seconds and the attack animation at shock_wave_interval. With 2 waves and
	/// an interval of 0.5, waves start at 0 and 0.5 seconds. After the last wave only the interval
	/// is waited.
	/// </summary>
	private IEnumerator Cast_Shock_wave_co()
	{
		Play_sound_aura_attack();
		if(is_hard_mode)
		{
			// In hard mode a spear volley runs alongside the waves.
			StartCoroutine(Only_shoot_spear_co());
		}
		anim.SetTrigger("Shock_wave");
		for(int i=0; i < shock_wave_count; ++i)
		{
			shock_wave_lines[i].transform.localPosition = wave_local_position;
			StartCoroutine(Shock_wave_co(i));
			
			if (i == shock_wave_count - 1f)
			{
				yield return new WaitForSeconds(shock_wave_interval);
			}
			else
			{
				yield return new WaitForSeconds(0.2f);
				anim.SetTrigger("Shock_wave_ready");
				
				yield return new WaitForSeconds(shock_wave_interval - 0.2f);
				anim.SetTrigger("Shock_wave");
			}
		}
	}

	/// <summary>
	/// Grows the ring from the start radius to the end radius over shock_wave_time, redrawing the
	/// line and its collider every frame. It then fades the width to zero over
	/// shock_wave_disappear_time and clears both.
	/// </summary>
	private IEnumerator Shock_wave_co(int line_idx)
	{
		float timer = 0f;
		shock_wave_lines[line_idx].startWidth = shock_wave_width;
		shock_wave_lines[line_idx].endWidth = shock_wave_width;
		while(timer < shock_wave_time)
		{
			float radius = Mathf.Lerp(shock_wave_start_radius, shock_wave_end_radius, timer / shock_wave_time);
			Draw_shock_wave(line_idx, radius);

			yield return null;
			// The timer is advanced after the yield, so the first frame draws exactly the start
			// radius.
			timer += Time.deltaTime;
		}

		timer = 0f;
		while (timer < shock_wave_disappear_time)
		{
			float width = Mathf.Lerp(shock_wave_width, 0f, timer / shock_wave_disappear_time);
			shock_wave_lines[line_idx].startWidth = width;
			shock_wave_lines[line_idx].endWidth = width;
			timer += Time.deltaTime;

			yield return null;
		}

		shock_wave_lines[line_idx].positionCount = 0;
		EdgeCollider2D edge = shock_wave_lines[line_idx].GetComponent<EdgeCollider2D>();
		// Reset returns the edge collider to its default single edge, so the finished ring no
		// longer has its circular hit shape.
		edge.Reset();
		edge.points[0] = Vector2.zero;
		edge.points[1] = Vector2.zero;
		edge.isTrigger = true;
	}

	/// <summary>
	/// Draws segments+1 points so the last point closes the ring onto the first. Starting at 20°, x
	/// = sin and y = cos measure the angle clockwise from local up. With 360 segments there are 361
	/// points 1° apart. The edge collider is given the same points, so the hit area is the drawn
	/// ring.
	/// </summary>
	protected void Draw_shock_wave(int line_idx, float radius)
	{
		shock_wave_lines[line_idx].positionCount = shock_wave_segments+1;
		float x, y;
		float angle = 20f;
		List<Vector2> points = new List<Vector2>();
		for (int i =0; i< (shock_wave_segments + 1); ++i)
		{
			x = Mathf.Sin(Mathf.Deg2Rad * angle) * radius;
			y = Mathf.Cos(Mathf.Deg2Rad * angle) * radius;
			shock_wave_lines[line_idx].SetPosition(i, new Vector3(x, y, 0));
			points.Add(new Vector2(x, y));
			angle += 360f / shock_wave_segments;
		}
		shock_wave_lines[line_idx].GetComponent<EdgeCollider2D>().SetPoints(points);
	}
	#region Ultimate attack
	/// <summary>
	/// Runs the ultimate stages in order. With the defaults, the end call comes 2×2 + 2 + 1 = 7
	/// seconds after Ultimate_attack.
	/// </summary>
	private IEnumerator Test_ultimate_attack()
	{
		Ultimate_attck_ready();
		yield return new WaitForSeconds(1.5f); 
		Ultimate_attack();
		yield return new WaitForSeconds(ultimate_laser_expand_time * 2f + ultimate_last_laser_time + 1f);
		Ultimate_attck_end();
	}
	/// <summary>
	/// Moves the boss to the center, then detaches the shadow so it stays on the ground. The boss
	/// rises 5 units, the shadow grows to 1.2 times its size, and the sprite is drawn on the
	/// "Above" layer.
	/// </summary>
	public void Ultimate_attck_ready()
	{
		health.ImmuneToDamage = true;
		transform.DOMove(map_center, 1f).onComplete = () =>
		{
			shadow.transform.parent = null;
			transform.DOMoveY(map_center.y + 5f, 0.5f);
			shadow.transform.DOScale(origin_shadow_scale * 1.2f, 0.5f);
			SpriteRenderer model_renderer = model.GetComponent<SpriteRenderer>();
			model_renderer.sortingLayerName = "Above";
			model_renderer.sortingOrder = 3;
		};
	}

	public void Ultimate_attack()
	{
		StartCoroutine(Ultimate_attack_co());
	}

	/// <summary>
	/// Fires one laser pair (0,1 or 2,3, chosen at random), then the other pair expand seconds
	/// later. The second pair's life is shorter by the same amount, so the lifetimes of both pairs
	/// end together. With expand 2 and last 2, the first pair lives 6 seconds and the second 4.
	/// After another expand seconds a warning and a final laser follow.
	/// </summary>
	private IEnumerator Ultimate_attack_co()
	{
		anim.SetTrigger("Ultimate_attack");
		bool first_horizontal = Random.value > 0.5f; 
		if (first_horizontal)
		{
			Hild_laser_spear laser_0 = ultimate_lasers[0].GetComponentInChildren<Hild_laser_spear>();
			Hild_laser_spear laser_1 = ultimate_lasers[1].GetComponentInChildren<Hild_laser_spear>();
			
			laser_0.before_delay = ultimate_laser_expand_time;
			laser_0.laser_life_time = ultimate_laser_expand_time * 2f + ultimate_last_laser_time;
			laser_0.Shoot_slow_laser();
			
			laser_1.before_delay = ultimate_laser_expand_time;
			laser_1.laser_life_time = ultimate_laser_expand_time * 2f + ultimate_last_laser_time;
			laser_1.Shoot_slow_laser();
		}
		else
		{
			Hild_laser_spear laser_0 = ultimate_lasers[2].GetComponentInChildren<Hild_laser_spear>();
			Hild_laser_spear laser_1 = ultimate_lasers[3].GetComponentInChildren<Hild_laser_spear>();
			
			laser_0.before_delay = ultimate_laser_expand_time;
			laser_0.laser_life_time = ultimate_laser_expand_time * 2f + ultimate_last_laser_time;
			laser_0.Shoot_slow_laser();
			
			laser_1.before_delay = ultimate_laser_expand_time;
			laser_1.laser_life_time = ultimate_laser_expand_time * 2f + ultimate_last_laser_time;
			laser_1.Shoot_slow_laser();
		}
		yield return new WaitForSeconds(ultimate_laser_expand_time);

		if (first_horizontal)
		{
			Hild_laser_spear laser_2 = ultimate_lasers[2].GetComponentInChildren<Hild_laser_spear>();
			Hild_laser_spear laser_3 = ultimate_lasers[3].GetComponentInChildren<Hild_laser_spear>();
			
			laser_2.before_delay = ultimate_laser_expand_time;
			laser_2.laser_life_time = ultimate_laser_expand_time + ultimate_last_laser_time;
			laser_2.Shoot_slow_laser();
			
			laser_3.before_delay = ultimate_laser_expand_time;
			laser_3.laser_life_time = ultimate_laser_expand_time + ultimate_last_laser_time;
			laser_3.Shoot_slow_laser();
		}
		else
		{
			Hild_laser_spear laser_0 = ultimate_lasers[0].GetComponentInChildren<Hild_laser_spear>();
			Hild_laser_spear laser_1 = ultimate_lasers[1].GetComponentInChildren<Hild_laser_spear>();
			
			laser_0.before_delay = ultimate_laser_expand_time;
			laser_0.laser_life_time = ultimate_laser_expand_time + ultimate_last_laser_time;
			laser_0.Shoot_slow_laser();
			
			laser_1.before_delay = ultimate_laser_expand_time;
			laser_1.laser_life_time = ultimate_laser_expand_time + ultimate_last_laser_time;
			laser_1.Shoot_slow_laser();
		}

		// Chooses both the final laser and its ready animation.
		int rand = Random.value > 0.5f ? 0 : 1;

		yield return new WaitForSeconds(ultimate_laser_expand_time);
		warning.Set_outline(1f);
		if(rand == 0) // 세로 장판 쏨
		{
			anim.SetTrigger("Vertical_attack_ready");
		}
		else
		{
			anim.SetTrigger("Horizontal_attack_ready");
		}
		yield return new WaitForSeconds(ultimate_last_laser_time);
		anim.SetTrigger("Ultimate_after_attack");
		Hild_laser_spear last_laser = ultimate_last_lasers[rand].GetComponentInChildren<Hild_laser_spear>();
		last_laser.Shoot_laser();

		// Waits using the final laser's own delay and life values, read from its component.
		yield return new WaitForSeconds(last_laser.before_delay + last_laser.laser_life_time);
		warning.Set_outline(0f);
		anim.SetTrigger("Ultimate_attack_end");
	}

	/// <summary>
	/// Clears immunity at once rather than when the descent finishes. The shadow's scale shrinks
	/// back while the boss lowers, and the shadow is reattached and the sorting restored on
	/// landing.
	/// </summary>
	public void Ultimate_attck_end()
	{
		health.ImmuneToDamage = false;
		transform.DOMoveY(map_center.y, 1f).onComplete = () =>
		{
			shadow.transform.parent = model;
			SpriteRenderer model_renderer = model.GetComponent<SpriteRenderer>();
			model_renderer.sortingLayerName = "Characters";
			model_renderer.sortingOrder = 2;
		};
		shadow.transform.DOScale(origin_shadow_scale, 1f);
	}
	#endregion
	/// <summary>
	/// Stops early enough for the last move to finish within time. With time 5 and a one-second
	/// step the limit is 4, so moves start at 0, 1, 2 and 3 seconds.
	/// </summary>
	protected IEnumerator Pattern_moving(float time)
	{
		float timer = 0;

		while (timer < time - (pattern_moving_time + pattern_moving_interval))
		{
			Vector3 moving_point = Check_move_point();
			anim.SetTrigger("Slash_all_in_one");
			
			transform.DOMove(moving_point, pattern_moving_time);
			yield return new WaitForSeconds(pattern_moving_time + pattern_moving_interval);
			timer += pattern_moving_time + pattern_moving_interval;
		}
	}

	/// <summary>
	/// The rotation is applied to the already rotated vector, so the headings are cumulative: 0°,
	/// 10°, 30°, 60°, 100° and so on, giving 34 unevenly spread candidates. The method returns a
	/// random one that PolyNav2D accepts, or the current position when none are valid.
	/// </summary>
	protected Vector3 Check_move_point()
	{
		Vector3 last_return = transform.position;
		List<Vector3> possible_points = new List<Vector3>();
		Vector3 dir_start = Vector3.up;
		for(int i=0; i < 340; i += 10)
		{
			dir_start = Quaternion.AngleAxis(i, Vector3.forward) * dir_start;
			Vector3 point = transform.position + dir_start * pattern_moving_dist;
			if(PolyNav.PolyNav2D.current.PointIsValid(point))
			{
				possible_points.Add(point);
			}
		}

		if(possible_points.Count > 0)
		{
			return possible_points[Random.Range(0, possible_points.Count)];
		}

		return last_return;
	}

	/// <summary>
	/// Clears the pattern triggers, stops the dash, tweens and coroutines, destroys the spear
	/// pools, and stops every feedback under the "Feedbacks" child except "DeathFeedback". It then
	/// picks a death animation.
	/// </summary>
	public void Death_anim_player()
	{
		string curmap = ES3.Load<string>("Selected_map");
		anim.ResetTrigger("Slash_all_in_one");
		anim.ResetTrigger("Slash_ready");
		anim.ResetTrigger("Spear_rush_ready");
		anim.ResetTrigger("Spear_shoot");
		anim.ResetTrigger("Wa_sans");
		anim.ResetTrigger("Laser_rampage");
		anim.ResetTrigger("Ultimate_attack");
		dash.DashStop();
		transform.DOKill(false);
		StopAllCoroutines();

		if (flying_spear_pool != null)
		{
			flying_spear_pool.DestroyObjectPool();
		}
		if (laser_spear_pool != null)
		{
			laser_spear_pool.DestroyObjectPool();
		}
		if (small_spear_pool != null)
		{
			small_spear_pool.DestroyObjectPool();
		}

		MMFeedbacks[] feedbacks = transform.Find("Feedbacks").GetComponentsInChildren<MMFeedbacks>();
		for (int i = 0; i < feedbacks.Length; i++)
		{
			if (!feedbacks[i].gameObject.name.Equals("DeathFeedback"))
			{
				feedbacks[i].StopFeedbacks();
			}
		}

		// The save key is built from the saved map name plus "_security_level". Either condition
		// leads to the "DeadAdam" animation with a one-second destruction delay.
		if (ES3.Load<int>(curmap + "_security_level") == 15 || Infinity_mode_game_manager.instance.spawn_waves_name.Equals("Lormevan_final_adam"))
		{
			health.DelayBeforeDestruction = 1f;
			anim.SetTrigger("DeadAdam");
		}
		else
		{
			anim.SetTrigger("Dead");

			if (deathAct != null)
			{
				StartCoroutine(Turn_on_clear_effect(deathAct, 5f));
			}
		}
	}

	/// <summary>
	/// Uses real-time waits so the sequence is unaffected by time scale. After 3.5 seconds it shows
	/// the effect at the center and places the player 3 units to the right. The timeline plays
	/// after the remaining time − 3.5 seconds, so time should be at least 3.5.
	/// </summary>
	protected IEnumerator Turn_on_clear_effect(GameObject go, float time)
	{
		go.transform.parent = null;
		go.transform.position = map_center;
		yield return new WaitForSecondsRealtime(3.5f);

		go.SetActive(true);
		TopDown_custom_myCharacter.instance.transform.position = map_center + Vector3.right * 3f;
		yield return new WaitForSecondsRealtime(time - 3.5f);

		go.GetComponent<PlayableDirector>().Play();
	}


}
