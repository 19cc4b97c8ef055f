/*
 * Runs a boss body with two hand objects. Public pattern methods (punches, slams, sweeps, missile
 * rains and nuclear strikes) each start a coroutine. That coroutine either triggers the hands in
 * turn or spawns pooled hazards at points read from a separately instantiated properties object.
 * OnEnable starts a per-frame loop that writes to the Blackboard whether both hands are free, and
 * optionally a loop that drifts the body along x toward the player. Create_bf_arm_properties must
 * run before the drone spawner and the missile rains read their points, though Missile_rain can
 * also find that object by tag. Appear_animation pauses the game for a scripted entrance and then
 * restarts the behaviour tree. Death_anim_player stops every coroutine and tears down the hands
 * and pools.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using MoreMountains.Tools;
using MoreMountains.TopDownEngine;
using ES3Internal;
using NodeCanvas.Framework;
using NodeCanvas.BehaviourTrees;
using DG.Tweening;
using Cinemachine;
using Dorsatra.Roguelike.TopDown_Custom;
using DarkTonic.MasterAudio;
using MoreMountains.Feedbacks;

public class BF_arm_script : MMMonoBehaviour
{
	#region Variables
	/// <summary>
	/// Lets the first OnEnable pass without calling Camera_set; every later enable reapplies the
	/// level bounds.
	/// </summary>
	private bool is_first_inited = true;

	[MMInspectorGroup("기본정보", true, 10)]
	public BF_arm_hand left_hand;
	public BF_arm_hand right_hand;
	/// <summary>
	/// Written to the Blackboard variable "is_can_hand_pattern" every frame by
	/// Check_can_hand_pattern; true only while neither hand reports is_patterned.
	/// </summary>
	protected bool is_can_hand_pattern = true;
	protected Blackboard blackboard;
	public GameObject bf_arm_properties_prefab;
	/// <summary>
	/// Instance made by Create_bf_arm_properties; its named children (Behind_area,
	/// Missile_start_left/right, Missile_limit_up/down, DroneSpawnPoints) are looked up by the
	/// missile and drone patterns.
	/// </summary>
	protected GameObject bf_arm_properties;
	public GameObject body_outline;
	public GameObject[] missile_launcher_outlines;
	public float move_speed = 10;
	protected GameObject player;
	protected Health health;
	public MMFeedbacks camera_shake_feedback;
	public Transform model;
	public float idle_move_dist = 1;
	public float idle_move_speed = 2;

	/// <summary>
	/// Copied onto the LevelManager's BoxCollider by Camera_set.
	/// </summary>
	public Vector3 level_bound_size;
	public Vector3 level_bound_center;

	/// <summary>
	/// While true, Shoot_follow_missile_co keeps firing; Sweep and Missile_rain clear it, which
	/// ends that loop after its current wait.
	/// </summary>
	public bool is_follow_shoot = false;
	public bool is_allow_follow_missile = false;
	public bool is_hard_mode = false;
	public bool is_chase_player = false;
	public GameObject hand_crush_effect;

	[MMInspectorGroup("유도 미사일", true, 15)]
	public MMSimpleObjectPooler follow_missile_pool;
	public float follow_missile_interval = 4;
	protected Coroutine follow_missile_co;
	public Transform[] missile_launch_trs;

	[MMInspectorGroup("로켓펀치", true, 11)]
	public float rocket_punch_interval = 1;
	[MMInspectorGroup("슬램", true, 12)]
	public float slam_hand_interval = 1;
	[MMInspectorGroup("미사일레인", true, 13)]
	public MMSimpleObjectPooler missile_pool;
	public float missile_radius = 3;
	public float missile_set_interval = 0.05f;
	public float missile_launch_time = 1;
	[MMInspectorGroup("뉴클리어", true, 14)]
	public MMSimpleObjectPooler nuclear_pool;
	public int nuclear_count = 4;
	public float nuclear_interval = 3;
	public float min_dist_from_dist = 7;
	public float max_dist_from_dist = 12;
	public float aftermath_interval = 1;
	[MMInspectorGroup("휩쓸기", true, 15)]
	public MMSimpleObjectPooler sweep_aftermath_pool;
	/// <summary>
	/// World y at which sweep hit zones are placed; only their x and z follow the left hand.
	/// </summary>
	protected float aftermath_y_pos = -1;
	[MMInspectorGroup("당구 드론", true, 16)]
	public MMSimpleObjectPooler dronePool;
	public int maxDroneCount = 3;
	public float droneSpawnInterval = 3;
	/// <summary>
	/// Filled from the children of DroneSpawnPoints; SpawnDroneCo turns indices 0 to 3 into
	/// diagonal launch directions.
	/// </summary>
	protected List<Transform> droneSpawnPoints = new List<Transform>();
	/// <summary>
	/// Drones counted toward maxDroneCount; inactive entries are pruned at the start of each spawn
	/// cycle.
	/// </summary>
	protected List<GameObject> spawnedDroneList = new List<GameObject>();

	#endregion

	#region Monobehaviours functions

	private void Awake()
	{
		health = GetComponent<Health>();
		blackboard = GetComponent<Blackboard>();
	}

	private void OnEnable()
	{
		player = GameObject.FindGameObjectWithTag("Player");
		// Both loops test activeSelf, so they end when the object is deactivated and are started
		// again on every enable.
		StartCoroutine(Check_can_hand_pattern());

		if(is_chase_player)
		{
			StartCoroutine(Chase_move_player());
		}

		if (is_first_inited)
		{
			is_first_inited = false;
		}
		else
		{
			if (!is_first_inited)
			{
				Camera_set();
			}
		}
	}

	#endregion

	public void Create_bf_arm_properties()
	{
		// The instance is placed at the world origin, so its children's positions are used as
		// world positions by the patterns.
		GameObject property = Instantiate(bf_arm_properties_prefab);
		property.transform.position = Vector3.zero;
		bf_arm_properties = property;

		// Needs a child named DroneSpawnPoints; its children are appended in order, and that order
		// decides each point's drone direction in SpawnDroneCo.
		Transform dronePoint = property.transform.Find("DroneSpawnPoints");
		for (int i = 0; i < dronePoint.childCount; i++)
		{
			droneSpawnPoints.Add(dronePoint.GetChild(i));
		}
	}

	public void Rocket_punch()
	{
		StartCoroutine(Rocket_punch_coroutine());
	}

	IEnumerator Rocket_punch_coroutine()
	{
		// A random hand strikes first and the other follows rocket_punch_interval seconds later; a
		// stunned hand skips its strike, but the wait still happens.
		BF_arm_hand current_hand = UnityEngine.Random.value > 0.5f ? left_hand : right_hand;
		BF_arm_hand last_hand = current_hand == left_hand ? right_hand : left_hand;

		On_BF_voice();

		if (!current_hand.is_stunned)
		{
			current_hand.Rocket_punch();
		}

		yield return new WaitForSeconds(rocket_punch_interval);

		if (!last_hand.is_stunned)
		{
			last_hand.Rocket_punch();
		}

		// Follow missiles start only after the second punch and replace any stream already
		// running.
		if(is_allow_follow_missile)
		{
			Shoot_follow_missiles();
		}

		yield break;
	}

	public void On_BF_voice()
	{
		// Integer Range(1, 100) yields 1 to 99, so 39 of the 99 values (1 to 39) play the voice,
		// about 39% of calls.
		if(UnityEngine.Random.Range(1, 100) < 40)
		{
			MasterAudio.PlaySoundAndForget("BF_voice");
		}
	}

	public void Slam()
	{
		// Declines while either hand is already in a pattern, so these entry points never start a
		// slam sequence over a running one.
		if(left_hand.is_patterned || right_hand.is_patterned)
		{
			return;
		}

		StartCoroutine(Slam_coroutine());

		return;
	}

	public void Slam_not_move()
	{
		if (left_hand.is_patterned || right_hand.is_patterned)
		{
			return;
		}

		StartCoroutine(Slam_not_move_co());

		return;
	}

	IEnumerator Slam_coroutine()
	{
		BF_arm_hand current_hand = UnityEngine.Random.value > 0.5f ? left_hand : right_hand;
		BF_arm_hand last_hand = current_hand == left_hand ? right_hand : left_hand;

		if (!current_hand.is_stunned)
		{
			current_hand.Slam();
		}

		yield return new WaitForSeconds(slam_hand_interval);

		if (!last_hand.is_stunned)
		{
			last_hand.Slam();
		}

		if (is_allow_follow_missile)
		{
			Shoot_follow_missiles();
		}

		yield break;
	}

	IEnumerator Slam_not_move_co()
	{
		// Same alternation and stun checks as Slam_coroutine, but it never starts follow missiles.
		BF_arm_hand current_hand = UnityEngine.Random.value > 0.5f ? left_hand : right_hand;
		BF_arm_hand last_hand = current_hand == left_hand ? right_hand : left_hand;

		if (!current_hand.is_stunned)
		{
			current_hand.Slam_not_move();
		}

		yield return new WaitForSeconds(slam_hand_interval);

		if (!last_hand.is_stunned)
		{
			last_hand.Slam_not_move();
		}

		yield break;
	}

	public void Sweep()
	{
		if(is_follow_shoot)
		{
			is_follow_shoot = false;
		}

		// The sweep time given to the Blackboard grows as health drops: at half health or more it
		// is twice Sweep_total_time, below half three times. Example: Sweep_total_time 2 at 40%
		// health gives 6.
		float total_sweep_time = 0;
		if (health.CurrentHealth / health.MaximumHealth >= 0.5f)
		{
			total_sweep_time = left_hand.Sweep_total_time * 2;
		}
		else
		{
			total_sweep_time = left_hand.Sweep_total_time * 3;
		}
		blackboard.SetVariableValue("sweep_time", total_sweep_time);

		if(!left_hand.is_stunned)
		{
			left_hand.Sweep();
		}

		if (!right_hand.is_stunned)
		{
			right_hand.Sweep();
		}

		// Hit zones trail the left hand only, and only for its Sweep_move_time.
		StartCoroutine(Sweep_aftermath_generator_co(left_hand.Sweep_move_time));
	}

	IEnumerator Sweep_aftermath_generator_co(float time)
	{
		float timer = 0;
		// A zone spawns before each wait. Example: time 3 with aftermath_interval 1 spawns at 0, 1
		// and 2 seconds, three zones in total.
		while (timer < time)
		{
			GameObject hitZone = sweep_aftermath_pool.GetPooledGameObject();
			Vector3 generate_pos = new Vector3(left_hand.transform.position.x, aftermath_y_pos, left_hand.transform.position.z);
			hitZone.transform.position = generate_pos;
			hitZone.SetActive(true);
			yield return new WaitForSeconds(aftermath_interval);
			timer += aftermath_interval;
		}

		yield break;
	}

	public void Missile_rain()
	{
		On_BF_voice();

		if (is_follow_shoot)
		{
			is_follow_shoot = false;
		}
		// Tag lookup covers instances where Create_bf_arm_properties was not called.
		if(bf_arm_properties == null)
		{
			bf_arm_properties = GameObject.FindGameObjectWithTag("BF_arm_properties");
		}
		Transform behind = bf_arm_properties.transform.Find("Behind_area");
		GameObject player = GameObject.FindGameObjectWithTag("Player");
		bool is_behind = true;
		// A player inside Behind_area's 2D collider bounds gets type B (two lanes swept across);
		// anywhere else gets type A (a full grid).
		if(behind.GetComponent<Collider2D>().bounds.Contains(player.transform.position))
		{
			is_behind = false;
		}
		if(is_behind)
		{
			StartCoroutine(Missile_rain_type_A());
		}
		else
		{
			StartCoroutine(Missile_rain_type_B());
		}
	}

	IEnumerator Missile_rain_type_A()
	{
		GameObject target = GameObject.FindGameObjectWithTag("Player");
		List<Vector3> pos_List = new List<Vector3>();

		// The grid step is 3.5 radii on both axes. Example: radius 3 gives a spacing of 10.5.
		float offset = missile_radius * 3.5f;
		float start_x = bf_arm_properties.transform.Find("Missile_start_left").position.x;
		float end_x = bf_arm_properties.transform.Find("Missile_start_right").position.x;
		float limit_bot = bf_arm_properties.transform.Find("Missile_limit_down").position.y;
		float limit_up = bf_arm_properties.transform.Find("Missile_limit_up").position.y;

		Vector3 pos = new Vector3(start_x, limit_up);
		int count = 1;

		// count starts at 1, so the first two columns both begin at limit_up. After that, column
		// starts alternate: column 3 begins one radius lower, column 4 at limit_up, and so on.
		// Each column runs downward until it passes limit_bot.
		for (; pos.x < end_x; pos = new Vector3(pos.x + offset, (count++) % 2 != 0 ? limit_up : limit_up - missile_radius))
		{
			for (; pos.y > limit_bot; pos.y -= offset)
			{
				pos_List.Add(pos);
			}
		}

		MasterAudio.PlaySoundAndForget("BF_rain");
		// Missiles appear one per missile_set_interval in the order collected: column by column
		// from left to right, top to bottom within each column.
		for (int i = 0; i < pos_List.Count; i++)
		{
			GameObject missile = missile_pool.GetPooledGameObject();
			missile.transform.position = pos_List[i];
			missile.SetActive(true);

			yield return new WaitForSeconds(missile_set_interval);
		}

		yield break;
	}

	IEnumerator Missile_rain_type_B()
	{
		GameObject target = GameObject.FindGameObjectWithTag("Player");

		float dir_value = UnityEngine.Random.value;
		Vector3 dir;
		Vector3 start_pos;
		Vector3 end_pos;

		// A coin flip picks the travel direction; start and end swap so missiles always advance
		// from start_pos toward end_pos.
		if (dir_value > 0.5f)
		{
			dir = Vector3.left;
			start_pos = bf_arm_properties.transform.Find("Missile_start_right").position;
			end_pos = bf_arm_properties.transform.Find("Missile_start_left").position;
		}
		else
		{
			dir = Vector3.right;
			start_pos = bf_arm_properties.transform.Find("Missile_start_left").position;
			end_pos = bf_arm_properties.transform.Find("Missile_start_right").position;
		}

		// The two lanes sit one radius above and one radius below the start point.
		Vector3 up_base_point = start_pos + Vector3.up * missile_radius;
		Vector3 down_base_point = start_pos + Vector3.down * missile_radius;

		int count_missile = 0;
		bool isGeneratable = true;

		while (isGeneratable)
		{
			for (int i = 0; i < 2; i++)
			{
				// count_missile grows by 2 per step, so count_missile / 2 is the step index, and
				// each step places its pair 3 radii further along. Example: radius 3 at step 2
				// puts the pair 18 units from start.
				Vector3 generate_pos = (i == 0 ? up_base_point : down_base_point) + dir * missile_radius * 3 * (count_missile / 2);

				// Both lanes share the same x, so the step that passes end_pos places nothing, yet
				// the rain sound below still plays once for it.
				if(dir_value > 0.5f)
				{
					if(generate_pos.x < end_pos.x)
					{
						isGeneratable = false;
						break;
					}
				}
				else
				{
					if(generate_pos.x > end_pos.x)
					{
						isGeneratable = false;
						break;
					}
				}

				GameObject missile = missile_pool.GetPooledGameObject();
				missile.transform.position = generate_pos;
				missile.SetActive(true);
			}

			MasterAudio.PlaySoundAndForget("BF_rain");

			if (!isGeneratable)
			{
				break;
			}

			count_missile += 2;
			yield return new WaitForSeconds(missile_set_interval);
		}

		yield return null;
	}

	public void Nuclear_launch()
	{
		StartCoroutine(Nuclear_launch_co());
	}

	IEnumerator Nuclear_launch_co()
	{
		// Slam_not_move may decline if a hand is busy; the nukes launch either way.
		Slam_not_move();
		On_BF_voice();

		for (int i = 0; i < nuclear_count; i++)
		{
			// A random angle in degrees around z rotates up, and the nuke lands that far from the
			// world origin, not from the boss. Example: 90 degrees turns up into (-1,0), and
			// distance 10 gives (-10,0,0).
			float random_radius = UnityEngine.Random.Range(0f, 360f);
			Vector3 dir = Quaternion.AngleAxis(random_radius, Vector3.forward) * Vector2.up;
			float distance = UnityEngine.Random.Range(min_dist_from_dist, max_dist_from_dist);
			Vector3 generate_pos = dir * distance;

			GameObject nuclear = nuclear_pool.GetPooledGameObject();
			nuclear.transform.position = generate_pos;
			nuclear.SetActive(true);
			yield return new WaitForSeconds(nuclear_interval);
		}
	}

	IEnumerator Check_can_hand_pattern()
	{
		while(gameObject.activeSelf)
		{
			is_can_hand_pattern = !left_hand.is_patterned && !right_hand.is_patterned;
			blackboard.SetVariableValue("is_can_hand_pattern", is_can_hand_pattern);
			yield return null;
		}
	}

	IEnumerator Chase_move_player()
	{
		float local_move_timer = 0;
		// The model bobs on its local y along a sine wave while the root moves only along x toward
		// the player.
		float origin_local_y = model.localPosition.y;
		while (gameObject.activeSelf)
		{
			model.localPosition = new Vector3(model.localPosition.x, origin_local_y + Mathf.Sin(local_move_timer) * idle_move_dist, model.localPosition.z);
			local_move_timer += Time.deltaTime * idle_move_speed;

			if (player == null)
			{
				yield return null;
			}
			else
			{
				Vector3 target_pos = new Vector3(player.transform.position.x, transform.position.y, transform.position.z);
				Vector3 dist = target_pos - transform.position;
				dist.Normalize();
				target_pos = transform.position + dist * Time.deltaTime * move_speed;

				float min_bound = 0;
				float max_bound = 0;
				// Clamping between the body's x and the player's x keeps a step from overshooting.
				// Example: body at 0, player at 0.05, speed 10 and deltaTime 0.016 give a 0.16
				// step, clamped to 0.05.
				if (transform.position.x < player.transform.position.x)
				{
					min_bound = transform.position.x;
					max_bound = player.transform.position.x;
				}
				else
				{
					min_bound = player.transform.position.x;
					max_bound = transform.position.x;
				}

				target_pos = new Vector3(Mathf.Clamp(target_pos.x, min_bound, max_bound), target_pos.y, target_pos.z);
				transform.position = target_pos;

				model.localPosition = new Vector3(model.localPosition.x, origin_local_y + Mathf.Sin(local_move_timer % 360) * idle_move_dist, model.localPosition.z);

				yield return null;

				local_move_timer += Time.deltaTime * idle_move_speed;
			}
		}
	}

	public void BF_arm_camera_shake()
	{
		camera_shake_feedback.PlayFeedbacks();
	}

	public void Camera_set()
	{
		// Needs a LevelManager with a BoxCollider in the scene; its center and size are
		// overwritten with this boss's bounds.
		BoxCollider col = FindObjectOfType<LevelManager>().GetComponent<BoxCollider>();
		col.center = level_bound_center;
		col.size = level_bound_size;
	}

	public void Shoot_follow_missiles()
	{
		is_follow_shoot = true;
		// Stopping the previous loop first keeps at most one follow-missile stream running.
		if (follow_missile_co != null)
		{
			StopCoroutine(follow_missile_co);
		}
		follow_missile_co = StartCoroutine(Shoot_follow_missile_co());
	}

	IEnumerator Shoot_follow_missile_co()
	{
		int shoot_count = 0;
		while(is_follow_shoot)
		{
			GameObject missile = follow_missile_pool.GetPooledGameObject();
			// Alternates between the first two launch points: even shots come from index 0, odd
			// shots from index 1.
			missile.transform.position = missile_launch_trs[shoot_count % 2].position;
			missile.SetActive(true);
			shoot_count++;
			yield return new WaitForSeconds(follow_missile_interval);
		}
	}

	public void Death_anim_player()
	{
		ECoreGameMode save_game_mode = ES3.Load<ECoreGameMode>("Selected_map");
		bf_arm_properties.SetActive(false);
		(Infinity_mode_game_manager.instance as Defense_map_game_manager).bf_arm_back_collider.SetActive(false);
		Animator anim = GetComponentInChildren<Animator>();
		// Needs a child named Feedbacks; every feedback under it except the one named
		// DeathFeedback is stopped below.
		MMFeedbacks[] feedbacks = transform.Find("Feedbacks").GetComponentsInChildren<MMFeedbacks>();
		// Ends the pattern, chase, follow-missile and drone loops together; DOKill then stops
		// tweens on this transform.
		StopAllCoroutines();

		transform.DOKill();
		left_hand.Destroy_hand();
		right_hand.Destroy_hand();

		for(int i = 0; i < feedbacks.Length; i++)
		{
			if(feedbacks[i].gameObject.name.Equals("DeathFeedback"))
			{
				continue;
			}
			else
			{
				feedbacks[i].StopFeedbacks();
			}
		}

		// A starting security level of 15 or the named final wave selects the DeadAdam trigger and
		// a 5.5 second destruction delay.
		if(Infinity_mode_game_manager.instance.security_level_at_start == 15 || Infinity_mode_game_manager.instance.spawn_waves_name.Equals("Spark_final_adam"))
		{
			health.DelayBeforeDestruction = 5.5f;
			anim.SetTrigger("DeadAdam");			
		}
		else
		{
			anim.SetTrigger("Dead");
		}

		// Pools are destroyed only when assigned. Drones are only deactivated, and only in hard
		// mode, the only mode in which they spawn.
		if (nuclear_pool != null)
		{
			nuclear_pool.DestroyObjectPool();
		}
		if (missile_pool != null)
		{
			missile_pool.DestroyObjectPool();
		}
		if (is_hard_mode)
		{
			for(int i = 0; i < spawnedDroneList.Count; i++)
			{
				spawnedDroneList[i].SetActive(false);
			}
		}
	}

	public void Appear_animation()
	{
		StartCoroutine(Camera_zoom());
		StartCoroutine(Appear_co());
	}

	protected IEnumerator Appear_co()
	{
		// Waits for any existing pause to end before taking the pause for the entrance.
		while (GameManager.Instance.Paused)
		{
			yield return null;
		}

		if(health == null)
		{
			health = GetComponent<Health>();
		}

		// The entrance runs in real time: hands are hidden at once, the crush effect appears at 4
		// s, the hands reappear at 7 s, and control returns at 8 s. Animators switch to unscaled
		// time so they play while paused.
		GameManager.Instance.Pause(PauseMethods.NoPauseMenu);
		// This state is restored at the end; during the entrance both the boss and the player
		// ignore damage.
		Combat_state beforeState = Infinity_mode_game_manager.instance.state;
		Infinity_mode_game_manager.instance.state = Combat_state.BossAppear;
		health.ImmuneToDamage = true;
		TopDown_custom_myCharacter.instance.player_health.ImmuneToDamage = true;

		GetComponentInChildren<Animator>().updateMode = AnimatorUpdateMode.UnscaledTime;
		left_hand.GetComponentInChildren<Animator>().updateMode = AnimatorUpdateMode.UnscaledTime;
		right_hand.GetComponentInChildren<Animator>().updateMode = AnimatorUpdateMode.UnscaledTime;

		left_hand.gameObject.SetActive(false);
		right_hand.gameObject.SetActive(false);

		yield return new WaitForSecondsRealtime(4);

		hand_crush_effect.SetActive(true);

		yield return new WaitForSecondsRealtime(3);

		left_hand.gameObject.SetActive(true);
		right_hand.gameObject.SetActive(true);

		yield return new WaitForSecondsRealtime(1);

		health.ImmuneToDamage = false;
		TopDown_custom_myCharacter.instance.player_health.ImmuneToDamage = false;

		GetComponent<BehaviourTreeOwner>().RestartBehaviour();
		GetComponentInChildren<Animator>().updateMode = AnimatorUpdateMode.Normal;
		left_hand.GetComponentInChildren<Animator>().updateMode = AnimatorUpdateMode.Normal;
		right_hand.GetComponentInChildren<Animator>().updateMode = AnimatorUpdateMode.Normal;
		Infinity_mode_game_manager.instance.state = beforeState;

		yield return null;

		// One frame after the state is restored, the game unpauses unless the state is by then
		// Select_reward or Level_up, in which case the pause stays.
		if(Infinity_mode_game_manager.instance.state != Combat_state.Select_reward && Infinity_mode_game_manager.instance.state != Combat_state.Level_up)
		{
			GameManager.Instance.UnPause(PauseMethods.NoPauseMenu);
		}

		if(is_hard_mode)
		{
			// Drones start only after the entrance ends, and only in hard mode.
			StartCoroutine(SpawnDroneCo());
		}

		yield break;
	}

	protected IEnumerator Camera_zoom()
	{
		CinemachineVirtualCamera vcam = FindObjectOfType<CinemachineVirtualCamera>();

		// The brain ignores time scale so the camera moves during the pause. After 1 s the virtual
		// camera follows the boss, and 6.3 s later normal following resumes through an
		// MMCameraEvent.
		Camera.main.GetComponent<CinemachineBrain>().m_IgnoreTimeScale = true;
		yield return new WaitForSecondsRealtime(1f);

		vcam.Follow = transform;
		yield return new WaitForSecondsRealtime(6.3f);

		Camera.main.GetComponent<CinemachineBrain>().m_IgnoreTimeScale = false;
		MMCameraEvent.Trigger(MMCameraEventTypes.StartFollowing, null);
		yield break;
	}

	protected IEnumerator Move_cam(Transform cam_controller, Vector3 pos, float time)
	{
		// Interpolates linearly from the starting position toward pos using unscaled delta time,
		// so it also runs while paused.
		float timer = 0;
		Vector3 origin = cam_controller.position;
		while(timer < time)
		{
			cam_controller.position = Vector3.Lerp(origin, pos, timer / time);
			timer += Time.unscaledDeltaTime;
			yield return null;
		}
		yield break;
	}

	protected IEnumerator SpawnDroneCo()
	{
		// One WaitForSeconds is reused for every wait, and the loop runs while health is above
		// zero.
		WaitForSeconds spawnIntervalWFS = new WaitForSeconds(droneSpawnInterval);

		while (health.CurrentHealth > 0)
		{
			// Removes deactivated drones, stepping the index back after each removal so the
			// element shifted into that slot is still checked.
			for (int i = 0; i < spawnedDroneList.Count; i++)
			{
				if (!spawnedDroneList[i].activeSelf)
				{
					spawnedDroneList.RemoveAt(i);
					--i;
				}
			}

			// At the cap, the loop waits a full interval before checking again.
			if (spawnedDroneList.Count >= maxDroneCount)
			{
				yield return spawnIntervalWFS;
				continue;
			}

			// Indices 0 to 3 map to the diagonals (-1,-1), (-1,1), (1,-1) and (1,1); any further
			// spawn point keeps a zero direction.
			int poindIndex = UnityEngine.Random.Range(0, droneSpawnPoints.Count);
			Vector3 dir = Vector3.zero;
			switch(poindIndex)
			{
				case 0:
					dir = new Vector3(-1, -1);
					break;
				case 1:
					dir = new Vector3(-1, 1);
					break;
				case 2:
					dir = new Vector3(1, -1);
					break;
				case 3:
					dir = new Vector3(1, 1);
					break;
				default:
					break;
			}
			GameObject projectile = dronePool.GetPooledGameObject();
			projectile.transform.position = droneSpawnPoints[poindIndex].position;
			BouncyProjectile bouncyProjectile = projectile.GetComponent<BouncyProjectile>();
			projectile.SetActive(true);
			// The direction is set only after the projectile is activated.
			bouncyProjectile.SetDirection(dir, projectile.transform.rotation, true);
			spawnedDroneList.Add(projectile);

			yield return spawnIntervalWFS;
		}

		yield break;
	}
}
