/*
 * Runs a boss's attack patterns and its two death sequences. Public entry points start coroutines
 * that spawn pooled projectiles, bombs, tentacles, bunny clones and ranger clones, or fire
 * circle-cast shots. Awake caches sibling components and scene objects found by tag, and the flags
 * is_spark, is_parasol, is_parasol_2phase, is_spark_2phase and is_lormevan choose which setup runs
 * and which weapon parts are hidden on death. Several patterns share state: the rapid shot aims
 * into shoot_dirs before firing along them, and summons and tentacles report counts to the
 * Blackboard variables "summon_count" and "tentacle_count". DeathActingPhase1 and
 * DeathActingPhase2 stop AI, movement and feedbacks; the second also moves the camera and shrinks
 * a map mask before handing the camera back to the player.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Dorsatra.Roguelike.TopDown_Custom;
using Cinemachine;
using DarkTonic.MasterAudio;
using DG.Tweening;
using MoreMountains.Feedbacks;
using MoreMountains.Tools;
using MoreMountains.TopDownEngine;
using NodeCanvas.BehaviourTrees;
using NodeCanvas.Framework;
using PolyNav;
using WalldoffStudios.Indicators;
using UnityEngine;
using Random = UnityEngine.Random;
using Vector3 = UnityEngine.Vector3;
using Dorsatra.Roguelike;

public class Adam_script : MMMonoBehaviour
{
    #region >> 변수


    [MMInspectorGroup("패턴 도중 무빙", true, 15)] public float pattern_moving_interval = 0.5f;
    public float pattern_moving_time = 0.5f;
    /// <summary>
    /// pattern_moving_dist is the radius at which Check_move_point probes for walkable points
    /// around the boss.
    /// </summary>
    public float pattern_moving_dist = 5.0f;

    [MMInspectorGroup("기본", true, 1)] public Animator anim;
    public GameObject shadow;
    public Warning_outline warning;
    public LayerMask damage_layer;

    public Transform model;
    private MMSimpleObjectPooler warning_carpet_pool;
    /// <summary>
    /// No code in this class assigns map_center, so it stays at the world origin; Spear_rush_end
    /// sends both the shadow and the boss there.
    /// </summary>
    private Vector3 map_center = Vector3.zero;
    /// <summary>
    /// Set in Awake when a Player-tagged object exists; the spear coroutines look it up again if it
    /// is still null.
    /// </summary>
    private Transform player;
    private CharacterDash2D dash;
    private Blackboard blackboard;

    private Orientation_for_spark_bosses orientation;

    public bool is_hard_mode = false;


    protected Health health;
    private Transform target;
    private BehaviourTreeOwner behaviourTreeOwner;
    private PolyNavAgent_with_TopDownEngine nav;
    Rigidbody2D rb;


    #region >>AdamBossPatterns

    [MMInspectorGroup("풀", true, 1)] public MMSimpleObjectPooler fake_bullet_pool;

    public MMSimpleObjectPooler explosion_pool; //용사 특유의 폭발
    [MMInspectorGroup("버니 탄환 발사", true, 15)] public int carrot_bullet_amounts;

    //버니 소환
    [MMInspectorGroup("버니 소환", true, 15)] public int spawn_bunny_count;
    public Transform shoot_transform;
    public Transform magic_large_transform;
    public Transform magic_small_transform;
    public MMSimpleObjectPooler bunny_clone_pool;
    public MMSimpleObjectPooler bunny_jump_carrot_pool;
    public float bunny_drop_term = 0.3f;
    WaitForSeconds bunyy_drop_wfs;

    [MMInspectorGroup("개구리 파티", true, 15)] public MMSimpleObjectPooler boom_frog_pool;
    [MMInspectorGroup("소드퀸 돌진", true, 3)] public int dash_count;

    [MMInspectorGroup("촉수 러커", true, 3)] public int tentacle_count;

    public List<GameObject> tentacle_list = new List<GameObject>();
    public MMSimpleObjectPooler tentacle_pool;
    public float tentacle_spawn_term;
    WaitForSeconds tentacle_spawn_wfs;
    
    [MMInspectorGroup("슬라임 스폰 촉수", true, 3)] public int spawning_tentacle_count;
    public MMSimpleObjectPooler spawning_tentacle_pooler;
    public MMSimpleObjectPooler super_slime_pooler;


    [MMInspectorGroup("래피드 샷", true, 11)] public IndicatorController rapid_shot_indicator;
    public bool is_rapid_shot;
    public ParticleSystem rapid_shot_vfx;
    public ProjectileWeapon rapid_weapon;
    public LayerMask rapid_shot_layer;
    public MMSimpleObjectPooler shoot_vfx_pool;
    /// <summary>
    /// Six aim directions. Set_rapid_shot_indicator writes them and Rapid_shot_coroutine reads
    /// them, so the indicator must be turned on before Rapid_shot runs. Until then every entry is a
    /// zero vector.
    /// </summary>
    protected Vector3[] shoot_dirs = new Vector3[6];
    public int rapid_shot_damage = 20;
    public float rapid_shot_cast_radius = 0.5f;
    /// <summary>
    /// Spacing in degrees between neighbouring rapid-shot directions; a new value is drawn each
    /// time the indicator is turned on.
    /// </summary>
    private float random_angle_term;

    [MMInspectorGroup("텔레포트", true, 11)] public float teleport_speed;
    public float teleport_duration = 0.4f;
    
    
    [MMInspectorGroup("레인저 클론", true, 11)] public Ranger_script ranger_clone; //1페이즈 보스
    public Ranger_script ranger_clone_2; //2 페이즈 보스
    /// <summary>
    /// Counts Summon_rangers calls: 0 selects ranger_clone and 1 selects ranger_clone_2. The value
    /// is mirrored into the Blackboard "summon_count".
    /// </summary>
    public int ranger_count = 0;


    [MMInspectorGroup("라인폭탄", true, 12)] public int line_bomb_count = 3;
    /// <summary>
    /// Line bombs are spread by a random angle step in this range and placed at a random distance
    /// in the min/max_spawn_dist range from boss_field's centre.
    /// </summary>
    public float min_spawn_ang = 80f;
    public float max_spawn_ang = 120f;
    public float min_spawn_dist = 3f;
    public float max_spawn_dist = 5f;
    public float spawn_line_bomb_interval = 0.5f;
    public MMSimpleObjectPooler linear_bomb_pool;
    /// <summary>
    /// Its transform position is the centre for line bombs. Awake replaces it with the Fence-tagged
    /// collider unless is_lormevan is set, in which case the inspector value is kept.
    /// </summary>
    public Collider2D boss_field;


    [MMInspectorGroup("BF_탄환", true, 12)] public GameObject spawner_particle;
    public GameObject bf_projectile_spawn_pos;
    public ParticleSystem shoot_particle;
    public float slam_interval; //땅을 찍는 후딜레이
    public MMSimpleObjectPooler slam_projectile_pool;
    public int shoot_time = 1;

    [MMInspectorGroup("융단폭격", true, 12)] public MMSimpleObjectPooler boambard_bomb_pooler;
    public int bombard_count;
    public float bomb_spawn_length_term;
    public float bomb_spawn_wfs_term;


    #endregion

    private Character character;
    /// <summary>
    /// Line indicators under rapid_shot_indicator, collected only for spark bosses. lines[i] is
    /// paired with shoot_dirs[i], and Rapid_shot_coroutine indexes lines up to shoot_dirs.Length,
    /// so six are expected.
    /// </summary>
    private LineIndicator[] lines;
    public bool is_parasol = false;
    public bool is_parasol_2phase;
    public bool is_spark;
    public bool is_spark_2phase;
    public bool is_lormevan;

    public Transform hole;
    private CharacterOrientation2D adam_orientation;
    private Coroutine rush_move_coroutine;

    #endregion

    #region >> 초기화 함수

    public AIBrain brain;

    void Awake()
    {
        adam_orientation = GetComponent<CharacterOrientation2D>();

        // The player lookup is optional here; the spear coroutines retry it later if it fails.
        if (GameObject.FindGameObjectWithTag("Player") != null)
        {
            player = GameObject.FindGameObjectWithTag("Player").transform;
        }

        dash = GetComponent<CharacterDash2D>();
        blackboard = GetComponent<Blackboard>();
        orientation = GetComponent<Orientation_for_spark_bosses>();

        // Needs a direct child named Model that carries the Animator; anim is read from it.
        model = transform.Find("Model");
        anim = model.GetComponent<Animator>();
        health = GetComponent<Health>();
        character = GetComponent<Character>();

        
        // Lormevan bosses skip the Fence lookup, so for them boss_field must already be assigned.
        if (is_lormevan == false)
        {
            boss_field = GameObject.FindGameObjectWithTag("Fence").GetComponent<Collider2D>();
        }

        // Only spark bosses use the rapid shot, so the line indicators are gathered only in that
        // case.
        if (is_spark)
        {
            lines = rapid_shot_indicator.GetComponentsInChildren<LineIndicator>();
        }


        behaviourTreeOwner = GetComponent<BehaviourTreeOwner>();
        nav = GetComponent<PolyNavAgent_with_TopDownEngine>();
        rb = GetComponent<Rigidbody2D>();
    }


    void Start()
    {
    }


    void FixedUpdate()
    {
    }

    private void OnEnable()
    {
        // The brain is fetched only when none is assigned, so an inspector reference is kept.
        if (brain == null)
        {
            brain = GetComponent<AIBrain>();
        }

        // For spark bosses the rapid weapon is given this character as its owner, and the
        // indicator is switched to world space.
        if (is_spark == true)
        {
            rapid_weapon.SetOwner(GetComponent<Character>(), null);
            rapid_shot_indicator.SetWorldSpace(true);
        }
    }

    #endregion

    #region >>AdamBossPatterns

    public void Shoot_bf_projectile()
    {
        StartCoroutine(Spawn_bf_projectiles());
    }

    /// <summary>
    /// Shows the spawner particle for slam_interval seconds as a wind-up, then swaps it for the
    /// shoot particle. After that wait it starts the volleys from wherever bf_projectile_spawn_pos
    /// is.
    /// </summary>
    public IEnumerator Spawn_bf_projectiles()
    {
        spawner_particle.SetActive(true);
        Vector3 spawn_pos = shoot_particle.transform.position;
        yield return new WaitForSeconds(slam_interval);
        MasterAudio.PlaySoundAndForget("BF_spawn_projectiles");
        spawner_particle.SetActive(false);
        shoot_particle.Play();
        StartCoroutine(Shoot_slam_projectiles_co(bf_projectile_spawn_pos.transform.position));
    }

    /// <summary>
    /// Fires shoot_time volleys of eight projectiles each, 45 degrees apart, with 0.45 s between
    /// volleys. The first volley starts straight up (0, 45 … 315 degrees). Every later volley
    /// starts 22.5 degrees further round and fills the gaps (22.5, 67.5 … 337.5). With shoot_time 1
    /// only the first pattern appears.
    /// </summary>
    IEnumerator Shoot_slam_projectiles_co(Vector3 pos)
    {
        float ang = 45.0f;
        for (int x = 0; x < shoot_time; x++)
        {
            Vector3 start_vec = Vector3.zero;
            if (x == 0)
            {
                start_vec = UnityEngine.Vector3.up;
            }
            else
            {
                start_vec = Quaternion.AngleAxis(22.5f, Vector3.forward) * Vector3.up;
            }

            //8방향 조사
            for (int i = 0; i < 8; i++)
            {
                MMObjectPooler projectile_pooler = slam_projectile_pool;
                Projectile bullet = projectile_pooler.GetPooledGameObject().GetComponent<Projectile>();
                bullet.transform.position = pos;
                // The boss is set as owner before the direction and model rotation are applied,
                // and the projectile is activated only after all of these are in place.
                bullet.SetOwner(gameObject);
                Vector3 next_vec = Quaternion.AngleAxis(ang * i, Vector3.forward) * start_vec;
                bullet.SetDirection(next_vec, transform.rotation, true);
                // Turns the projectile's Model child so that its right axis points along the
                // flight direction.
                bullet.transform.Find("Model").right = next_vec;
                bullet.gameObject.SetActive(true);
            }

            yield return new WaitForSeconds(0.45f);
        }
    }

    public void Spawn_line_bomb()
    {
        // The coroutine checks for death again, so a pattern queued just before death does not
        // spawn bombs.
        if (character.ConditionState.CurrentState == CharacterStates.CharacterConditions.Dead) return;
        StartCoroutine(Spawn_line_bomb_co());
    }

    /// <summary>
    /// Places line_bomb_count bombs around boss_field's centre, one every spawn_line_bomb_interval
    /// seconds. The angle accumulates, so each bomb lands min_spawn_ang to max_spawn_ang degrees
    /// further round than the last. For example, draws of 100, 90 and 110 put the bombs at 100, 190
    /// and 300 degrees from up.
    /// </summary>
    IEnumerator Spawn_line_bomb_co()
    {
        if (character.ConditionState.CurrentState == CharacterStates.CharacterConditions.Dead)
        {
            yield break;
        }

        MasterAudio.PlaySoundAndForget("Bomber_laugh_2");
        float ang = 0;
        for (int i = 0; i < line_bomb_count; i++)
        {
            ang += Random.Range(min_spawn_ang, max_spawn_ang);
            Vector3 spawn_pos_vec = Quaternion.AngleAxis(ang, Vector3.forward) * Vector3.up;
            GameObject laser_bomb_gameobject = linear_bomb_pool.GetPooledGameObject();
            Vector3 spawn_pos = boss_field.transform.position;
            spawn_pos += spawn_pos_vec *
                         UnityEngine.Random.Range(min_spawn_dist,
                             max_spawn_dist);

            // A point outside the PolyNav walkable area is replaced by the closer edge point that
            // PolyNav2D returns.
            if (PolyNav2D.current.PointIsValid(spawn_pos) == false)
            {
                spawn_pos = PolyNav2D.current.GetCloserEdgePoint(spawn_pos);
            }

            laser_bomb_gameobject.transform.position = spawn_pos;
            laser_bomb_gameobject.SetActive(true);
            yield return new WaitForSeconds(spawn_line_bomb_interval);
        }
    }



    /// <summary>
    /// Moves the boss at once to a point that CombatFomulas picks around the player. The integer
    /// Random.Range excludes its upper bound, so the radius passed is 10, 11, 12 or 13.
    /// </summary>
    public void Teleport()
    {
        Vector3 spawn_pos = CombatFomulas.Get_random_pos_nearby_transform(Random.Range(10, 14), TopDown_custom_myCharacter.instance.transform.position);
        transform.position = spawn_pos;
    }

    /// <summary>
    /// Activates ranger_clone and reports one summon to the Blackboard. The clone is unparented so
    /// it stops moving with the boss, and it is snapped to the nav mesh edge if it stands off the
    /// mesh. An explosion is parented to the clone so the effect moves with it. Destroy_storm
    /// reverses this.
    /// </summary>
    public void Summon_storm()
    {
        blackboard.SetVariableValue("summon_count", 1);
        ranger_clone.gameObject.SetActive(true);
        ranger_clone.transform.parent = null;
        if (PolyNav2D.current.PointIsValid(ranger_clone.transform.position) == false)
        {
            ranger_clone.transform.position = PolyNav2D.current.GetCloserEdgePoint(ranger_clone.transform.position);
        }

        GameObject explosion = explosion_pool.GetPooledGameObject();
        explosion.transform.parent = ranger_clone.transform;
        explosion.transform.position = ranger_clone.transform.position;
        explosion.SetActive(true);
    }

    /// <summary>
    /// The first call activates ranger_clone and the second activates ranger_clone_2. From the
    /// third call on nothing spawns, but ranger_count still rises and is written to "summon_count";
    /// after three calls it reads 3.
    /// </summary>
    public void Summon_rangers()
    {
        if (ranger_count == 0)
        {
            ranger_clone.gameObject.SetActive(true);
            ranger_clone.transform.parent = null;
            if (PolyNav2D.current.PointIsValid(ranger_clone.transform.position) == false)
            {
                ranger_clone.transform.position =
                    PolyNav2D.current.GetCloserEdgePoint(ranger_clone.transform.position);
            }

            GameObject explosion = explosion_pool.GetPooledGameObject();
            explosion.transform.position = ranger_clone.transform.position;
            explosion.SetActive(true);
        }
        else if (ranger_count == 1)
        {
            ranger_clone_2.gameObject.SetActive(true);
            ranger_clone_2.transform.parent = null;
            if (PolyNav2D.current.PointIsValid(ranger_clone_2.transform.position) == false)
            {
                ranger_clone_2.transform.position =
                    PolyNav2D.current.GetCloserEdgePoint(ranger_clone_2.transform.position);
            }

            GameObject explosion = explosion_pool.GetPooledGameObject();
            explosion.transform.position = ranger_clone_2.transform.position;
            explosion.SetActive(true);
        }

        ranger_count++;
        blackboard.SetVariableValue("summon_count", ranger_count);
    }

    public void Phase_2_bomb()
    {
        StartCoroutine(Bomb_spawn());
    }

    /// <summary>
    /// Throws bombard_count bombs from the boss's position, one every bomb_spawn_wfs_term seconds.
    /// Each bomb targets a random point within 15 of the player. The throw flag and destination are
    /// set before SetActive(true).
    /// </summary>
    public IEnumerator Bomb_spawn()
    {
        bomb_spawn_length_term = 1f;
        for (int i = 0; i < bombard_count; i++)
        {
            GameObject bomb = boambard_bomb_pooler.GetPooledGameObject();
            var lover = bomb.GetComponent<Bomb_lover_bomb>();
            Vector3 spawn_pos = CombatFomulas.Get_random_pos_nearby_transform(15f, TopDown_custom_myCharacter.instance.transform.position);
            bomb_spawn_length_term += 2.15f;
            lover.is_throw_bomb = true;
            lover.destination = spawn_pos;
            bomb.transform.position = transform.position;
            bomb.SetActive(true);
            yield return new WaitForSeconds(bomb_spawn_wfs_term);
        }
    }

    /// <summary>
    /// Clears "summon_count", leaves a detached explosion where the clone stood, and hides the
    /// clone. The explosion is unparented first because a pooled one may still be parented to the
    /// clone from Summon_storm, and hiding the clone would hide it too.
    /// </summary>
    public void Destroy_storm()
    {
        blackboard.SetVariableValue("summon_count", 0);
        GameObject explosion = explosion_pool.GetPooledGameObject();
        explosion.transform.parent = null;
        explosion.transform.position = ranger_clone.transform.position;
        explosion.SetActive(true);
        ranger_clone.gameObject.SetActive(false);
    }

    /// <summary>
    /// Turning the indicator on aims the six rapid-shot directions and lays the line indicators
    /// along them. Turning it off only hides the aim. Nothing happens once the boss is dead.
    /// </summary>
    public void Set_rapid_shot_indicator(bool is_on)
    {
        if (character.ConditionState.CurrentState == CharacterStates.CharacterConditions.Dead) return;
        if (is_on == true)
        {
            // The boss teleports half the time, and the aim below is measured from the new
            // position.
            if (CombatFomulas.Get_bool_by_random_value(50f))
            {
                Teleport();
            }

            if (target == null)
            {
                target = TopDown_custom_myCharacter.instance.transform;
            }

            Vector3 vec = target.position - rapid_weapon.transform.position;
            vec.Normalize();

            // The fan starts 45 degrees to one side of the player and steps by a random whole
            // number of degrees from 10 to 29. A step of 20 gives -45, -25, -5, 15, 35 and 55
            // degrees.
            float rot = -45f;
            random_angle_term = UnityEngine.Random.Range(10, 30);
            for (int i = 0; i < shoot_dirs.Length; i++)
            {
                Vector3 dir = Quaternion.AngleAxis(rot, UnityEngine.Vector3.forward) * vec;
                shoot_dirs[i] = dir;
                rot += random_angle_term;
            }

            // Each lines[i] needs a matching shoot_dirs[i], so there may be no more lines than the
            // six directions.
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
        if (character.ConditionState.CurrentState == CharacterStates.CharacterConditions.Dead) return;
        StartCoroutine(Rapid_shot_coroutine());
    }

    /// <summary>
    /// Fires one shot every 1/15 s along each aimed direction, about 0.4 s for all six, then hides
    /// the indicator. It relies on the shoot_dirs written when the indicator was last turned on.
    /// </summary>
    IEnumerator Rapid_shot_coroutine()
    {
        if (character.ConditionState.CurrentState == CharacterStates.CharacterConditions.Dead)
        {
            yield break;
        }

        float shoot_term = 1f / 15f;
        MasterAudio.PlaySoundAndForget("Ranger_highnoon");
        for (int i = 0; i < shoot_dirs.Length; i++)
        {
            // A direction whose indicator line is hidden is skipped without waiting.
            if (lines[i].gameObject.activeInHierarchy == false) continue;
            GameObject shoot_vfx = shoot_vfx_pool.GetPooledGameObject();
            shoot_vfx.transform.position = rapid_weapon.transform.position;
            shoot_vfx.transform.up = shoot_dirs[i];
            shoot_vfx.SetActive(true);
            // The circle cast stops at the first collider on rapid_shot_layer within 100 units, so
            // each shot damages at most one target. A target tagged Core is hit but takes no
            // damage.
            RaycastHit2D dither = Physics2D.CircleCast(rapid_weapon.transform.position, rapid_shot_cast_radius, shoot_dirs[i], 100f, rapid_shot_layer);
            if (dither)
            {
                Health dd = dither.transform.GetComponent<Health>();
                if (dd != null)
                {
                    if (dd.gameObject.CompareTag("Core") == false)
                    {
                        dd.Damage(rapid_shot_damage, gameObject, 1f, 1f, Vector3.zero, false);
                    }
                }
            }
            yield return new WaitForSeconds(shoot_term);
        }
        rapid_shot_indicator.ToggleAim(false);
    }

    public void Spawn_jump_bunny_ready() //버니 소환전 딜레이
    {
    }

    public void Spawn_jump_bunny_start() //버니 소환 개시
    {
        // The wait object is rebuilt here, so a change to bunny_drop_term takes effect from the
        // next start.
        bunyy_drop_wfs = new WaitForSeconds(bunny_drop_term);
        StartCoroutine(Spawn_bunnies());
    }

    /// <summary>
    /// Drops spawn_bunny_count bunny clones at random points in the camera view, one per
    /// bunny_drop_term. Each clone gets the carrot pool for its jump shots. In the parasol second
    /// phase it also gets the frog pool and its 2-phase flag.
    /// </summary>
    IEnumerator Spawn_bunnies()
    {
        for (int x = 0; x < spawn_bunny_count; x++)
        {
            GameObject bunny = bunny_clone_pool.GetPooledGameObject();
            bunny.transform.position = CombatFomulas.Random_pos_in_camera();
            Bunny_clone_jump_shoot clone_jump_shoot = bunny.GetComponent<Bunny_clone_jump_shoot>();
            clone_jump_shoot.jump_bullet_pooler = bunny_jump_carrot_pool;

            if (is_parasol_2phase == true) //2페이즈면 개구리도 뛴다
            {
                clone_jump_shoot.is_2_phase = true;
                clone_jump_shoot.frog_pooler = boom_frog_pool;
            }

            bunny.SetActive(true);
            yield return bunyy_drop_wfs;
        }
    }

    public void Spawn_jump_bunny_end() //버니 소환이 끝났다. 
    {
    }

    /// <summary>
    /// Keypad keys start patterns directly, outside the behaviour tree. Because of the else-if
    /// chain, only the first matching key runs in a frame. Keypad0 fires the ready trigger and
    /// starts the pattern in the same frame.
    /// </summary>
    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Keypad0))
        {
            Hild_wa_sans_ready();
            Hild_wa_sans();
        }
        else if (Input.GetKeyDown(KeyCode.Keypad1))
        {
            Laser_spear_rampage();
        }
        else if (Input.GetKeyDown(KeyCode.Keypad2))
        {
            Spear_slash();
        }
        else if (Input.GetKeyDown(KeyCode.Keypad4))
        {
            Flying_spear();
        }
        else if (Input.GetKeyDown(KeyCode.Keypad5))
        {
            Shock_wave();
        }
        else if (Input.GetKeyDown(KeyCode.Keypad6))
        {
            Super_flying_spear();
        }
        else if (Input.GetKeyDown(KeyCode.Keypad7))
        {
            StartCoroutine(Test_ultimate_attack());
        }
    }

    #endregion

    #region >> 근접공격

    public void Spear_slash()
    {
        StartCoroutine(Spear_slash_co());
    }

    /// <summary>
    /// Makes two dashes at the player, each followed by a slash. The direction is measured again
    /// before the second dash, so it follows the player's new position. Orientation is disabled
    /// while a dash runs and the warning outline is shown. Each dash lasts dash.DashDuration, and
    /// the last outline stays on 0.1 s longer.
    /// </summary>
    protected IEnumerator Spear_slash_co()
    {
        if (player == null)
        {
            player = GameObject.FindGameObjectWithTag("Player").transform;
        }

        Vector3 player_dir_vec = (player.transform.position - transform.position).normalized;
        orientation.enabled = false;

        warning.Set_outline(1);
        dash.DashDirection = player_dir_vec;
        dash.DashStart();
        anim.SetTrigger("Slash_ready");
        yield return new WaitForSeconds(dash.DashDuration);
        anim.SetTrigger("Slash");
        warning.Set_outline(0);
        orientation.enabled = true;

        //다시 돌진한다
        orientation.enabled = false;
        warning.Set_outline(1);
        player_dir_vec = (player.transform.position - transform.position).normalized;
        dash.DashDirection = player_dir_vec;
        dash.DashStart();
        anim.SetTrigger("Slash_ready");
        yield return new WaitForSeconds(dash.DashDuration);
        anim.SetTrigger("Slash");
        yield return new WaitForSeconds(0.1f);
        warning.Set_outline(0);
        orientation.enabled = true;
    }

    /// <summary>
    /// Hides the shadow and detaches it so it does not travel with the boss. Spear_rush_end shows
    /// it again and reattaches it.
    /// </summary>
    public void Spear_rush_ready()
    {
        anim.SetTrigger("Spear_rush_ready");
        shadow.SetActive(false);
        shadow.transform.parent = null;

    }

    public void Spear_rush()
    {
        StartCoroutine(Spear_rush_co());
    }

    protected IEnumerator Spear_rush_co()
    {
        if (player == null)
        {
            player = GameObject.FindGameObjectWithTag("Player").transform;
        }

        yield return new WaitForSeconds(3f);
    }

    /// <summary>
    /// Shows the shadow at map_center, then moves the boss there over 1.5 s. DOKill first stops any
    /// tween still running on this transform so two moves do not compete. The shadow is reparented
    /// to the model only when the move completes.
    /// </summary>
    public void Spear_rush_end()
    {
        shadow.transform.parent = null;
        shadow.transform.position = map_center;
        shadow.SetActive(true);
        anim.SetTrigger("Spear_rush_end");
        transform.DOKill();
        transform.DOMove(map_center, 1.5f).onComplete += () => shadow.transform.parent = model;
    }

    #endregion

    #region >> 돌진공격

    #endregion

    #region >> 슬라임

    public void Slime_tentacle()
    {
        StartCoroutine(Slime_tentacle_co());
    }

    /// <summary>
    /// Lays tentacle_count tentacles in a line from the boss toward the player, one every
    /// tentacle_spawn_term. spawn_pos is fixed 3 units toward the player. Each tentacle sits a
    /// further 3.15, 5.3, 7.45 … units along the current boss-to-player direction, so if neither
    /// moves they land about 6.15, 8.3 and 10.45 units from the boss.
    /// </summary>
    IEnumerator Slime_tentacle_co()
    {
        tentacle_spawn_wfs = new WaitForSeconds(tentacle_spawn_term);
        float tentacle_spawn_length_term = 1f;
        Vector3 spawn_pos = transform.position + ((TopDown_custom_myCharacter.instance.transform.position - transform.position).normalized * 3f);
        for (int i = 0; i < tentacle_count; i++)
        {
            GameObject tentacle = tentacle_pool.GetPooledGameObject();
            tentacle_spawn_length_term += 2.15f;
            tentacle.transform.position = spawn_pos + ((TopDown_custom_myCharacter.instance.transform.position - transform.position).normalized * tentacle_spawn_length_term);
            // Death_tentacle is hooked to the tentacle's Health death event, and the tentacle is
            // recorded in tentacle_list.
            tentacle.GetComponent<Health>().OnDeath += tentacle.GetComponent<Slime_tentacle>().Death_tentacle;
            tentacle_list.Add(tentacle);
            tentacle.SetActive(true);
            tentacle.transform.Find("Model_root").localScale = new Vector3(1f, 0f, 1f);
            yield return tentacle_spawn_wfs;
        }

        // tentacle_list is not cleared in this method, so the count written includes tentacles
        // from earlier calls.
        if (blackboard != null)
        {
            blackboard.SetVariableValue("tentacle_count", tentacle_list.Count);
        }
    }

    public void Spawn_2_phase_tentacle()
    {
        StartCoroutine(Spawn_2_phase_tentacle_co());
    }

    /// <summary>
    /// Scatters spawning_tentacle_count tentacles at random points in a 40 by 40 square centred on
    /// the player. A point off the nav mesh is moved to its closer edge point. Each tentacle gets
    /// the super slime pool and the 2-phase flag before it is activated.
    /// </summary>
    public IEnumerator Spawn_2_phase_tentacle_co()
    {
        for (int i = 0; i < spawning_tentacle_count; i++)
        {
            Vector3 spawn_pos = new Vector3(
                                    Random.Range(TopDown_custom_myCharacter.instance.transform.position.x - 20f, TopDown_custom_myCharacter.instance.transform.position.x + 20f),
                                    Random.Range(TopDown_custom_myCharacter.instance.transform.position.y - 20f, TopDown_custom_myCharacter.instance.transform.position.y + 20)
            );
            if (PolyNav2D.current.PointIsValid(spawn_pos) == false)
            {
                spawn_pos = PolyNav2D.current.GetCloserEdgePoint(spawn_pos);
            }

            GameObject tentacle = spawning_tentacle_pooler.GetPooledGameObject();
            tentacle.transform.position = spawn_pos;
            Slime_tentacle slime_tentacle = tentacle.GetComponent<Slime_tentacle>();
            tentacle.GetComponent<Health>().OnDeath += slime_tentacle.Death_tentacle;
            slime_tentacle.is_adam_2_phase = true;
            slime_tentacle.super_slime_pooler = super_slime_pooler;
            tentacle_list.Add(tentacle);
            tentacle.SetActive(true);
            tentacle.transform.Find("Model_root").localScale = new Vector3(1f, 0f, 1f);
            // tentacle_spawn_wfs is created only in Slime_tentacle_co. If that has not run yet,
            // the field is null and each step waits a single frame.
            yield return tentacle_spawn_wfs;
        }
    }

    #endregion

    #region >> 소드퀸2 phase 화난 상태에서 패턴

    #endregion

    #region >> 소드퀸1phase

    //소드퀸 1phase
    public void Hild_wa_sans_ready()
    {
        anim.SetTrigger("Wa_sans");
    }

    public void Hild_wa_sans()
    {
        StartCoroutine(Hild_wa_sans_co());
    }

    /// <summary>
    /// Waits one frame and then fires the end trigger, so the start and end triggers arrive in
    /// consecutive frames.
    /// </summary>
    protected IEnumerator Hild_wa_sans_co()
    {
        Vector3 dir = Random.value > 0.5f ? Vector3.right : Vector3.left;
        yield return null;

        anim.SetTrigger("Wa_sans_end");
    }

    #endregion

    #region >> 소드 퀸 1페이즈 잡몹 소환
    #endregion

    #region >> 소드퀸 엔딩 - 뇌격전기창 난사

    public void Laser_spear_rampage_ready()
    {
        anim.SetTrigger("Laser_rampage");
    }

    //플레이 할 때는 1회 실행
    public void Laser_spear_rampage()
    {
        StartCoroutine(Laser_spear_rampage_co());
    }

    /// <summary>
    /// Waits one second and then makes sure the player reference is set.
    /// </summary>
    protected IEnumerator Laser_spear_rampage_co()
    {
        yield return new WaitForSeconds(1f);
        if (player == null)
        {
            player = GameObject.FindGameObjectWithTag("Player").transform;
        }
    }

    #endregion

    #region >>후파 보스 스타일의 공격

    public void Flying_spear_ready()
    {
    }

    public void Flying_spear()
    {
        StartCoroutine(Flying_spear_co());
    }

    /// <summary>
    /// Fires the shoot trigger and waits one second. It then picks one of four rotations, 0, 90,
    /// -90 or 180 degrees, with equal chance.
    /// </summary>
    private IEnumerator Flying_spear_co()
    {
        anim.SetTrigger("Spear_shoot");
        yield return new WaitForSeconds(1f);
        List<float> rot = new List<float>();
        rot.Add(0f);
        rot.Add(90f);
        rot.Add(-90f);
        rot.Add(180f);
        int d = Random.Range(0, rot.Count);
        float correct_rot_cuz_of_sprite = rot[d];
    }

    private IEnumerator Only_shoot_spear_co()
    {
        List<float> rot = new List<float>();
        rot.Add(0f);
        rot.Add(90f);
        rot.Add(-90f);
        rot.Add(180f);
        int d = Random.Range(0, rot.Count);
        float correct_rot_cuz_of_sprite = rot[d];
        yield return null;
    }

    /// <summary>
    /// Deactivates the given spear after time seconds.
    /// </summary>
    private IEnumerator Spear_set_active_false(GameObject spear, float time)
    {
        yield return new WaitForSeconds(time);
        spear.SetActive(false);
    }

    #endregion

    #region >>후파 보스 스타일의 공격 슈퍼

    public void Super_flying_spear_ready()
    {
    }

    public void Super_flying_spear()
    {
        StartCoroutine(Super_flying_spear_co());
    }

    private IEnumerator Super_flying_spear_co()
    {
        anim.SetTrigger("Spear_shoot");
        yield return new WaitForSeconds(1f);
    }

    /// <summary>
    /// For one second, sets the boss's z rotation from a start of 90 or -90 degrees and adds
    /// deltaTime degrees each frame. The total turn is therefore about one degree.
    /// </summary>
    protected IEnumerator Rotation_spear_shoot_pos()
    {
        float timer = 0;
        float time = 1f;
        float start_dir = Random.value > 0.5f ? 90 : -90;
        while (timer < time)
        {
            start_dir += Time.deltaTime * 1f;
            transform.rotation = Quaternion.Euler(0f, 0f, start_dir);
            timer += Time.deltaTime;
            yield return null;
        }
    }

    #endregion

    #region >>성검 강림 - 빛 계열 스킬

    public void Shock_wave_ready()
    {
        anim.SetTrigger("Shock_wave_ready");
    }

    public void Shock_wave()
    {
        StartCoroutine(Cast_Shock_wave_co());
    }

    /// <summary>
    /// Fires the shock wave trigger and keeps the coroutine alive for 8 s. On hard mode, the
    /// spear-angle coroutine runs alongside it.
    /// </summary>
    private IEnumerator Cast_Shock_wave_co()
    {
        anim.SetTrigger("Shock_wave");
        if (is_hard_mode == true)
        {
            StartCoroutine(Only_shoot_spear_co());
        }

        yield return new WaitForSeconds(8f);
    }

    protected void Draw_shock_wave(int line_idx, float radius)
    {
    }

    #endregion

    #region >> 성검 엔딩 - 궁극기

    #endregion

    /// <summary>
    /// Keypad7 test: calls ready, pauses 1.5 s, then calls attack and end in the same frame.
    /// </summary>
    IEnumerator Test_ultimate_attack()
    {
        Ultimate_attck_ready();
        yield return new WaitForSeconds(1.5f);
        Ultimate_attack();
        Ultimate_attck_end();
    }

    public void Ultimate_attck_ready()
    {
    }

    public void Ultimate_attack()
    {
    }

    public void Ultimate_attck_end()
    {
    }

    #region 엔딩 마무리

    #endregion

    /// <summary>
    /// Probes 34 points at pattern_moving_dist around the boss and returns a random one that
    /// PolyNav2D accepts. dit is rotated from its previous value each pass, so the probed angles
    /// add up: 0, 10, 30, 60, 100 … degrees.
    /// </summary>
    protected Vector3 Check_move_point()
    {
        Vector3 original_position = transform.position;
        var list = new List<Vector3>();
        var dit = Vector3.up;
        for (int i = 0; i < 340; i += 10)
        {
            dit = Quaternion.AngleAxis(i, Vector3.forward) * dit;
            Vector3 pos = transform.position + (dit * pattern_moving_dist);

            if (PolyNav2D.current.PointIsValid(pos))
            {
                list.Add(pos);
            }
        }

        if (list.Count > 0)
            return list[Random.Range(0, list.Count)];

        // If no probed point is walkable, the boss stays where it is.
        return original_position;
    }

    #region 패턴종료후 행동들

    /// <summary>
    /// Freezes the boss at the end of the first phase. Pending attack triggers are cleared so a
    /// queued animation cannot fire. The behaviour tree, dash and navigation stop, and velocity is
    /// zeroed. Weapon parts matching any set flag are hidden, and every feedback under the
    /// Feedbacks child is stopped except one named DeathFeedback, before 1PhaseClear plays.
    /// </summary>
    public void DeathActingPhase1()
    {
        anim.ResetTrigger("Adam_magic_small");
        anim.ResetTrigger("Adam_magic_large");
        anim.ResetTrigger("Adam_shoot");
        behaviourTreeOwner.StopBehaviour();
        dash.DashStop();
        nav.enabled = false;
        rb.velocity = Vector2.zero;
        if (is_parasol == true || is_parasol_2phase == true)
        {
            transform.Find("Sword_queen_weapon_attachment").gameObject.SetActive(false);
        }

        if (is_spark == true || is_spark_2phase == true)
        {
            model.Find("2STAGE_Last_Boss-Hand (2)").gameObject.SetActive(false);
        }

        if (is_lormevan == true)
        {
            transform.Find("Lormevan_Weapons").gameObject.SetActive(false);
        }

        var mmfs = transform.Find("Feedbacks").GetComponentsInChildren<MMFeedbacks>();
        for (int i = 0; i < mmfs.Length; i++)
        {
            if (mmfs[i].gameObject.name.Equals("DeathFeedback") == false)
            {
                mmfs[i].StopFeedbacks();
            }
        }

        anim.SetTrigger("1PhaseClear");
    }

    /// <summary>
    /// Runs the same shutdown as phase 1, but only the second-phase flags and is_lormevan hide
    /// weapon parts. The virtual camera follows a new object left at the boss's position, so the
    /// view holds there. Meanwhile the map mask moves to hole and shrinks to zero over 2 s, and the
    /// camera returns to the player after 8.5 s.
    /// </summary>
    public void DeathActingPhase2()
    {
        anim.ResetTrigger("Adam_magic_small");
        anim.ResetTrigger("Adam_magic_large");
        anim.ResetTrigger("Adam_shoot");
        behaviourTreeOwner.StopBehaviour();
        dash.DashStop();
        nav.enabled = false;
        rb.velocity = Vector2.zero;
        if (is_parasol_2phase == true)
        {
            transform.Find("Sword_queen_weapon_attachment").gameObject.SetActive(false);
        }

        if (is_spark_2phase == true)
        {
            model.Find("2STAGE_Last_Boss-Hand (2)").gameObject.SetActive(false);
        }

        if (is_lormevan == true)
        {
            transform.Find("Lormevan_Weapons").gameObject.SetActive(false);
        }

        var mmfs = transform.Find("Feedbacks").GetComponentsInChildren<MMFeedbacks>();
        for (int i = 0; i < mmfs.Length; i++)
        {
            if (mmfs[i].gameObject.name.Equals("DeathFeedback") == false)
            {
                mmfs[i].StopFeedbacks();
            }
        }

        var camera = FindObjectOfType<CinemachineVirtualCamera>();
        var game_target = Instantiate(new GameObject());
        game_target.transform.position = this.transform.position;
        camera.Follow = game_target.transform;
        Infinity_mode_game_manager.instance.AdamMapMask.position = hole.position;
        Infinity_mode_game_manager.instance.AdamMapMask.DOScale(0f, 2f);
        anim.SetTrigger("Dead");
        StartCoroutine(CameraTargetResetCo(camera));
    }

    public void ResetCameraTarget(CinemachineVirtualCamera cam)
    {
        // Points the camera back at the player character.
        cam.Follow = TopDown_custom_myCharacter.instance.transform;
    }

    protected IEnumerator CameraTargetResetCo(CinemachineVirtualCamera cam)
    {
        // WaitForSecondsRealtime counts unscaled time, so the 8.5 s delay holds even if the time
        // scale changes during the death sequence.
        yield return new WaitForSecondsRealtime(8.5f);
        ResetCameraTarget(cam);
    }
    #endregion
}
