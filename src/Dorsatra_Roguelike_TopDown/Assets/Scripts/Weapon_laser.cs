/*
 * A continuous-beam laser main weapon for the player character. Each frame Update either keeps the
 * beam on through ShootLaser or hides it through Off_laser, based on the shoot button, pause
 * state, full auto-aim mode, reloading and the character's can't-use flag. LaserObject and
 * LaserScript always name the beam currently in use. Upgrade Get_ methods swap that beam between
 * the point, elemental, fire and ice versions and fill sc_laserObjects with extra beams that
 * follow its on/off state. Other upgrades hook counting handlers onto the character's attack-start
 * or reload-start delegates, and these spawn pooled bombs, explosions, sub-shooters or drones.
 * Setting_values rebuilds timings and spawn counts from stat bonuses, using the base rates that
 * Awake and Initialization store.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using MoreMountains.TopDownEngine;
using Dorsatra.Roguelike.TopDown_Custom;
using DarkTonic.MasterAudio;
using DG.Tweening;
using Kryz.CharacterStats;
using UnityEngine.UI;
using MoreMountains.Tools;

/// <summary>
/// Overrides the turn-on, turn-off, use and reload hooks of TopDown_Custom_ProjectileWeapon so that
/// the turn-off and reload paths also hide the beam through Off_laser before the base logic runs.
/// </summary>
public class Weapon_laser : TopDown_Custom_ProjectileWeapon
{
  
    [MMInspectorGroup("레이저", true, 20)]
    public int laserDamage;               //레이저 대미지
    /// <summary>
    /// Base uses per second, taken as 1 / TimeBetweenUses in Awake. Setting_values multiplies it by
    /// the attack-speed bonus and inverts it again: a TimeBetweenUses of 0.5 gives 2, and with a
    /// bonus of 1.5 the new value is 1 / (2 * 1.5) ≈ 0.333 s.
    /// </summary>
    private float laserAttackSpeed;        //공격속도
    /// <summary>
    /// Base beam rate, taken as 1 / LaserScript.attackCooltime in Awake. Setting_values rescales it
    /// the same way as laserAttackSpeed and writes the result back into the active beam's
    /// attackCooltime.
    /// </summary>
    private float laserBeamSpeed;          //빔 속도
    /// <summary>
    /// Rotation speed copied from _weaponAim in Initialization. Add_weaponRotateSpeed compounds
    /// percentage changes on it and pushes the result back to _weaponAim.
    /// </summary>
    private float SpinSpeed;               //회전 속도
    /// <summary>
    /// Base reloads per second (1 / ReloadTime). Setting_values divides by this times the
    /// reload-speed bonus to get the new ReloadTime.
    /// </summary>
    private float laserReloadSpeed;        //장전 속도
    private float laserSize;               //레이저 크기 
    private float knockBackValue;          //넉백 수치
    /// <summary>
    /// Centre point that Shoot_scBomb and Shoot_ParticleBomb aim their bombs around.
    /// ShootDodgeLaser places its drone formation 4.5 units above it.
    /// </summary>
    public Vector3 lastHitPos;            //쉐이더 가져오기 용도
    /// <summary>
    /// Its "Shoot" bool is set true in ShootLaser and false in Off_laser, so it follows the beam's
    /// visibility frame by frame.
    /// </summary>
    public Animator laserAnimator;        //에니메이터 컴포넌트
    //풀러
    public MMSimpleObjectPooler fireLaserPooler;      //풀러
    public MMSimpleObjectPooler elementalLaserPooler; //풀러 
    public MMSimpleObjectPooler iceFloorPooler;       //풀러
    public MMSimpleObjectPooler iceSpikePooler;       //풀러 
    public MMSimpleObjectPooler laserMainExplosionPooler;    //폭발자식 풀러 
    public MMSimpleObjectPooler laserNoMainExplosionPooler;  //자식 폭발 없는 풀러
    /// <summary>
    /// Supplies the explosion that ShootDodgeLaser spawns when the main drone finishes its move.
    /// </summary>
    public MMSimpleObjectPooler dodgeLaserExplosionPooler;      //닷지 레이저 폭발 풀러
    /// <summary>
    /// Supplies the target indicators that Call_orbitLaser places around the weapon.
    /// </summary>
    public MMSimpleObjectPooler orbitAimRangePooler;            //궤도폭격 에임 풀러
    public MMSimpleObjectPooler orbitLaserPooler;            //궤도폭격 레이저 풀러
    public MMSimpleObjectPooler orbitExplosionPooler;       //궤도폭격 폭발 풀러
    public MMSimpleObjectPooler shadowPooler;       //그림자 풀러
    public MMSimpleObjectPooler dodgeModelPooler;   //ufo 풀러
    private float buttonSaver;                      //버튼 입력 보존
    WaitForSeconds shootAni;            //레이져 쏘는 에니메이션 시간
    /// <summary>
    /// Cached wait used by IceSpikeOn, so each spike does not allocate a new WaitForSeconds. It
    /// delays each spike by 0.3 s.
    /// </summary>
    WaitForSeconds SpikeOnTerm = new WaitForSeconds(0.3f); //가시 온 전 시간
    private float shootAnimationTerm = 0.25f;
    /// <summary>
    /// ShootOn and laserSoundOn are raised together in ShootLaser and lowered together in
    /// Off_laser.
    /// </summary>
    public bool ShootOn;  //발사 온
    public bool laserSoundOn;  //발사 온

    /// <summary>
    /// Extra beams shown and hidden together with LaserObject. Get_laser_core_2_1 appends to this
    /// list without clearing it. Get_laser_core_2_2 and Get_laser_core_2_3 clear it first, so only
    /// the last fire or ice pick's extras remain.
    /// </summary>
    List<GameObject> sc_laserObjects = new List<GameObject>();
    /// <summary>
    /// Each entry is re-initialised at the end of Setting_values, after the stat-derived values
    /// have been recomputed.
    /// </summary>
    public List<Hovl_Laser> currentLaserScripts = new List<Hovl_Laser>();

    /// <summary>
    /// Passes straight through to the base spawner with the same arguments.
    /// </summary>
    public override GameObject SpawnProjectile(Vector3 spawnPosition, int projectileIndex, int totalProjectiles, bool triggerObjectActivation = true)
    {
        return base.SpawnProjectile(spawnPosition, projectileIndex, totalProjectiles, triggerObjectActivation);
    }

    /// <summary>
    /// Lightning bolt paired with the current elemental beam. Each elemental Get_ method hides it
    /// before replacing it, and the null check covers the first swap when none has been set.
    /// </summary>
    public LightningBolt2D currentBolt;
    /// <summary>
    /// Refuses to turn on while the character is barred from its main weapon. The feedback uses a
    /// null-conditional call, so a missing feedback set is simply skipped.
    /// </summary>
    protected override void TurnWeaponOn()
    {
        if(TopDown_custom_myCharacter.instance.is_cant_use_main_weapon)
        {
            TopDown_custom_myCharacter.instance.cant_use_feedbacks?.PlayFeedbacks();
            return;
        }
        base.TurnWeaponOn();
    }

    public override void TurnWeaponOff()
    {
        // The beam is hidden before the base turn-off runs, so it does not stay visible after the
        // weapon stops.
        Off_laser();
        base.TurnWeaponOff();
    }
  
    protected override void ReloadWeapon()
    {
        // The beam is cut before the base reload starts. The reload sound's pitch argument is the
        // reload-speed bonus, so faster reloads play at a higher pitch.
        Off_laser();
        base.ReloadWeapon();
        MasterAudio.PlaySoundAndForget("LaserReload", 1f, TopDown_custom_myCharacter.character_status_base.reloadSpeed_bonus.Value);
    }

    public override void CaseWeaponReload()
    {
        // Both reload entry points hide the beam before deferring to the base, in the same way as
        // ReloadWeapon.
        Off_laser();
        base.CaseWeaponReload();
    }

    public override void CaseWeaponReloadStart()
    {
        Off_laser();
        base.CaseWeaponReloadStart();
    }

    /// <summary>
    /// Runs once per base weapon use, not once per frame of beam. It rolls for a critical using the
    /// critical chance cut down to an int, then raises Attack_start, which is the event that the
    /// attack-start handlers depend on. A critical event is always raised before Attack_start.
    /// </summary>
    public override void WeaponUse()
    {

        // Same gate as TurnWeaponOn. If it returns here, no critical roll, event, sound or base
        // use takes place.
        if (TopDown_custom_myCharacter.instance.is_cant_use_main_weapon)
        {
            TopDown_custom_myCharacter.instance.cant_use_feedbacks?.PlayFeedbacks();
            return;
        }
        if(CombatFomulas.IsCritical((int)TopDown_custom_myCharacter.character_status_base.critical_chance.Value))
        {
            Roguelike_character_event.Trigger(Roguelike_character_event_type.Attack_crticial);
        }
        Roguelike_character_event.Trigger(Roguelike_character_event_type.Attack_start);
        MasterAudio.PlaySoundAndForget("Laser_normal");
        base.WeaponUse();
    }

    /// <summary>
    /// Public entry point that starts the delayed spike spawn as a coroutine on this weapon. The
    /// coroutine stops if this object is deactivated.
    /// </summary>
    public void SpawnIceSpike(Vector3 spawnPos)
    {
        StartCoroutine(IceSpikeOn(spawnPos));
    }

    /// <summary>
    /// Waits SpikeOnTerm, then takes a pooled spike, sets its damage to laserIceDamage as it is at
    /// that moment, activates it, and moves it to the position given at call time.
    /// </summary>
    IEnumerator IceSpikeOn(Vector3 spawnPos)
    {
        yield return SpikeOnTerm;
        GameObject Iceback = iceSpikePooler.GetPooledGameObject();
        Iceback.GetComponent<TopDown_Custom_DamageOnTouch>().DamageCaused = laserIceDamage;
        Iceback.SetActive(true);
        Iceback.transform.position = spawnPos;
    }


    /// <summary>
    /// Called every frame while firing. It therefore does one-time work only on the transition from
    /// off to on, and refreshes the pose and visibility on every call.
    /// </summary>
    public void ShootLaser()
    {
        laserSoundOn = true;
        laserAnimator.SetBool("Shoot", true);
        ShootOn = true;
        // Lazily initialises the current beam script the first time it is used. This matters after
        // an upgrade swaps LaserScript to a beam that has not fired yet.
        if (LaserScript.laserWeaponScript == null)
        {
            LaserScript.initialiazation();
        }

        // This check runs before the SetActive(true) below, so the beam's own ShootLaser fires
        // only on the first frame of a burst and not on every frame it is held.
        if (!LaserObject.activeInHierarchy)
        {
            LaserScript.ShootLaser();
        }


        // The pose is copied from FirePoint before the beam is re-parented. Setting
        // transform.parent keeps the world pose, so the beam stays at the muzzle and then follows
        // the weapon. The Get_ methods detach beams (parent = null), and this is the point where
        // they are attached again.
        LaserObject.transform.position = FirePoint.transform.position;
        LaserObject.transform.rotation = FirePoint.transform.rotation;
        LaserObject.transform.parent = transform;
        LaserObject.SetActive(true);


        // Turns on every extra beam gathered by the elemental upgrades. It does nothing while the
        // list is empty.
        if (sc_laserObjects.Count > 0)
        {
            for (int i = 0; i < sc_laserObjects.Count; i++)
            {
                sc_laserObjects[i].gameObject.SetActive(true);
            }
        }
    }
    /// <summary>
    /// Stops the "Laser" audio bus, lowers both flags and the animator bool, then hides the beam
    /// and its extras. Update calls it on every frame without firing, so it must stay safe to
    /// repeat when everything is already off.
    /// </summary>
    public void Off_laser()
    {
        MasterAudio.StopBus("Laser");
        laserSoundOn = false;
        laserAnimator.SetBool("Shoot", false);
        ShootOn = false;
        LaserObject.SetActive(false);

        if (sc_laserObjects.Count > 0)
        {
            for (int i = 0; i < sc_laserObjects.Count; i++)
            {
                sc_laserObjects[i].gameObject.SetActive(false);
            }
        }
    }
    /// <summary>
    /// Muzzle transform. It sets where the beam starts, where particle and black-hole bombs launch
    /// from, and where elemental explosions sit.
    /// </summary>
    public GameObject FirePoint;
    public Camera Cam;
    /// <summary>
    /// Beam length value. Add_laserLength grows it by compounding percentages.
    /// </summary>
    public float MaxLength;

    /// <summary>
    /// Pre-placed beam variants. Awake makes pointLaser the default, and the core upgrades switch
    /// LaserObject to one of the others, each with its matching bolt.
    /// </summary>
    public GameObject pointLaser;
    public GameObject elementalLaser;
    public LightningBolt2D elementalBolt;
    public GameObject IceLaser;
    public LightningBolt2D iceBolt;
    public GameObject fireLaser;
    public LightningBolt2D fireBolt;

    Ray RayMouse;
    Vector3 direction;
    Quaternion rotation;

    [Header("GUI")]
    private float windowDpi;



    int Prefab = 0;
    /// <summary>
    /// The beam currently in use. It starts as pointLaser in Awake and is replaced by the Get_
    /// methods for core 1_1, 2_1, 2_2 and 2_3.
    /// </summary>
    GameObject LaserObject;
    /// <summary>
    /// Hovl_Laser on LaserObject. It is re-fetched every time LaserObject changes, so the two
    /// always refer to the same beam.
    /// </summary>
    private Hovl_Laser LaserScript;


    /// <summary>
    /// Runs the base update first, then decides the beam state for this frame. The first matching
    /// branch returns: button firing while unpaused, then full auto-aim, and otherwise the beam is
    /// turned off.
    /// </summary>
    protected override void Update()
    {
        base.Update();

        // GetButton is also true on the frame GetButtonDown fires, so together the two conditions
        // mean "held or just pressed".
        if (Input.GetButtonDown("Player1_Shoot") || Input.GetButton("Player1_Shoot"))
        {
            // While paused this branch is skipped and control falls through to the auto-aim check,
            // not to a return.
            if (!MMPersistentSingleton<GameManager>.Instance.Paused)
            {

                // Reloading or a can't-use state turns the beam off and returns at once, so
                // ShootLaser never runs in those states.
                if (_reloading)
                {
                    Off_laser();
                    return;
                }
                if (TopDown_custom_myCharacter.instance.is_cant_use_main_weapon)
                {
                    Off_laser();
                    return;
                }
                ShootLaser();
                return;
            }
        }
        // The null check lets this run in scenes without the infinity-mode manager. When the
        // manager is present, Full auto-aim keeps the beam firing without any button input, using
        // the same reload and can't-use guards as the button branch.
        if (Infinity_mode_game_manager.instance != null && Infinity_mode_game_manager.instance.auto_aim_mode == Auto_aim_mode.Full)
        {
            if (_reloading)
            {
                Off_laser();
                return;
            }
            if (TopDown_custom_myCharacter.instance.is_cant_use_main_weapon)
            {
                Off_laser();
                return;
            }
            ShootLaser();
            return;
        }
        // Reached only when neither the button branch nor the auto-aim branch fired, so the beam
        // is hidden on every idle frame.
        Off_laser();
    }

    //from upgrade ui
    [MMInspectorButton("Point_Laser_core_1_1_on_off")]
    [Header("집중 레이저_1")]
    [MMInspectorGroup("물리 레이저", true, 21)]
    public bool is_laser_core_1_1;

    /// <summary>
    /// Read-only inspector mirrors. In this class only the support upgrades' Get_ and Lose_ methods
    /// write their show_ flags. The core upgrades leave theirs unchanged.
    /// </summary>
    [SerializeField]
    [MMReadOnly]
    protected bool show_is_laser_core_1_1_upgrade;
    /// <summary>
    /// Add_chargingSpeedUp shortens this by a compounding percentage: with 15%, 5 becomes 4.25.
    /// </summary>
    public float pointMaxTimer = 5f;
    public float pointCurrentTimer;
    public float pointMaxAddedDamage = 10f;

    [Header("집중 레이저_2")]
    [MMInspectorButton("Point_Laser_core_1_2_on_off")]
    public bool is_laser_core_1_2;
    [MMReadOnly]
    [SerializeField]
    protected bool show_is_laser_core_1_2_upgrade;
    /// <summary>
    /// Passed to CombatFomulas.Add_atk_speed_bonus_up when core 1_2 is taken.
    /// </summary>
    public float laser_core_1_2_atkSpeedPercentage = 15f;

    [Header("집중 레이저_3")]
    [MMInspectorButton("Point_Laser_core_1_3_on_off")]
    public bool is_laser_core_1_3;

    [SerializeField]
    [MMReadOnly]
    protected bool show_is_laser_core_1_3_upgrade;
    /// <summary>
    /// Percentage by which Get_laser_core_1_3 shortens pointMaxTimer.
    /// </summary>
    public float laser_core_1_3_chargingSpeedUpValue = 15f;

    [Header("집중 레이저_4")]
    [MMInspectorButton("Point_Laser_core_1_4_on_off")]
    public bool is_laser_core_1_4;

    [MMReadOnly]
    [SerializeField]
    protected bool show_is_laser_core_1_4_upgrade;
    /// <summary>
    /// Get_laser_core_1_4 detaches this object from its parent.
    /// </summary>
    public GameObject pointExplosion;
    public MMSimpleObjectPooler pointExplosionPooler;
    public int pointExplosionDamage = 30;

    [MMInspectorButton("Heavy_LaserCannon_core_1_support_1_on_off")]
    [Header("헤비 레이저포_1")]
    [MMInspectorGroup("헤비 레이저포", true, 22)]
    public bool is_laser_core_1_support_1;
    [SerializeField]
    [MMReadOnly]
    protected bool show_is_laser_core_1_support_1_upgrade;
    /// <summary>
    /// Heavy cannon 1 values: beam damage +20%, attack speed +10%, and a -50% rotation change,
    /// which halves SpinSpeed (for example 200 becomes 100).
    /// </summary>
    public float laser_core_1_support_1_LaserDamageIncreasePercentage = 20f;
    public float laser_core_1_support_1_atkSpeedUpPercentage = 10f;
    public float laserCore_1_support_1_rotationSpeedPenalty = -50f;

    [MMInspectorButton("Heavy_LaserCannon_core_1_support_2_on_off")]
    [Header("헤비 레이저포_2")]
    public bool is_laser_core_1_support_2;

    [MMReadOnly]
    [SerializeField]
    protected bool show_is_laser_core_1_support_2_upgrade;
    /// <summary>
    /// Flat health bonus passed to CombatFomulas when heavy cannon 2 is taken.
    /// </summary>
    public int core_1_support_2_healthBonus = 20;

    [Header("헤비 레이저포_3")]
    [MMInspectorButton("Heavy_LaserCannon_core_1_support_3_on_off")]
    public bool is_laser_core_1_support_3;

    [SerializeField]
    [MMReadOnly]
    protected bool show_is_laser_core_1_support_3_upgrade;
    /// <summary>
    /// Extra compounding beam-damage percentage for heavy cannon 3.
    /// </summary>
    public float core_1_support_3_laserDamageUpPercentage = 15f;

    [MMInspectorButton("Heavy_LaserCannon_core_1_support_4_on_off")]
    [Header("헤비 레이저포_4")]
    public bool is_laser_core_1_support_4;
    [SerializeField]
    [MMReadOnly]
    protected bool show_is_laser_core_1_support_4_upgrade;
    /// <summary>
    /// Heavy cannon 4 adds this to the battery size and hooks Shoot_ParticleBomb onto attack start.
    /// </summary>
    public int core_1_support_4_ammoIncreaseValue = 3;
    public MMSimpleObjectPooler particleBombPooler;
    public MMSimpleObjectPooler particleBombExplosionPooler;
    /// <summary>
    /// Number of attack starts per particle-bomb volley. The current count is reset to 0 after each
    /// volley.
    /// </summary>
    public int ParticleBombMaxShootCount = 5;
    public int particleBombCurrentShootCount;
    /// <summary>
    /// Bombs per volley. Setting_values recomputes it as initialParticleBombAmount plus the
    /// projectile-amount bonus, truncated to an int.
    /// </summary>
    public int particleBombAmounts = 1;
    int initialParticleBombAmount = 1;
    public int particleBombDamage = 30;
    /// <summary>
    /// Radius around lastHitPos within which each particle bomb lands.
    /// </summary>
    public float rangeFromTarget = 3f;

    //코어1 레전드
    [MMInspectorButton("Laser_core_1_legend_on_off")]
    [Header("코어1 레전드")]
    [MMInspectorGroup("코어1 레전드", true, 23)]
    public bool is_laser_core_1_legend;
    [SerializeField]
    [MMReadOnly]
    protected bool show_is_laser_core_1_legend;
    public MMSimpleObjectPooler blackHoleBombPooler;
    /// <summary>
    /// Bombs per black-hole volley, recomputed in Setting_values from initialBlackHoleAmounts plus
    /// the projectile-amount bonus.
    /// </summary>
    public int blackHoleAmounts = 1;
    int initialBlackHoleAmounts = 1;
    public int blackHole_damage;
    /// <summary>
    /// Number of attack starts per black-hole volley. shoot_current_blackhole_count counts toward
    /// it.
    /// </summary>
    public int shoot_blackhole;
    int shoot_current_blackhole_count;
    float blackHoleRange = 8f;

    [Header("원소 레이저_1")]
    [MMInspectorGroup("원소 레이저", true, 23)]

    [MMInspectorButton("Elemental_Laser_core_2_1_on_off")]
    public bool is_laser_core_2_1;
    [SerializeField]
    [MMReadOnly]
    protected bool show_is_laser_core_2_1_upgrade;
    public int core_2_1_basicElementalDamage = 10;
    /// <summary>
    /// Elemental core 1 adds this to the battery size and raises attack speed by
    /// core_2_1_atkSpeed_increasePercentage.
    /// </summary>
    public int core_2_1_ammo_increaseValue = 10;
    public int core_2_1_atkSpeed_increasePercentage = 15;
    /// <summary>
    /// Soul-code extra beams. They are turned on and listed in sc_laserObjects only when
    /// SoulCodeManager reports is_elemental_laser.
    /// </summary>
    public List<GameObject> sc_elemental_laser = new List<GameObject>();

    [Header("원소 레이저_2")]
    [MMInspectorButton("Elemental_Laser_core_2_2_on_off")]
    public bool is_laser_core_2_2;
    [SerializeField]
    [MMReadOnly]
    protected bool show_is_laser_core_2_2_upgrade;
    /// <summary>
    /// Fire-variant extras. Get_laser_core_2_2 swaps these in for the elemental ones.
    /// </summary>
    public List<GameObject> sc_fire_laser = new List<GameObject>();

    [Header("원소 레이저_3")]
    [MMInspectorButton("Elemental_Laser_core_2_3_on_off")]
    public bool is_laser_core_2_3;
    [SerializeField]
    [MMReadOnly]
    protected bool show_is_laser_core_2_3_upgrade;
    /// <summary>
    /// Damage given to each ice spike at the moment IceSpikeOn activates it.
    /// </summary>
    public int laserIceDamage = 15;
    /// <summary>
    /// Ice-variant extras. Get_laser_core_2_3 swaps these in for the elemental ones.
    /// </summary>
    public List<GameObject> sc_ice_laser = new List<GameObject>();

    [Header("원소 레이저_4")]
    [MMInspectorButton("Elemental_Laser_core_2_4_on_off")]
    public bool is_laser_core_2_4;
    [SerializeField]
    [MMReadOnly]
    protected bool show_is_laser_core_2_4_upgrade;
    

    /// <summary>
    /// Attack-start counter for Shoot_elementalExplosion. It resets to 0 each time it reaches
    /// elementalExplosionShootCount.
    /// </summary>
    public int elemenExplosionCurrentCount;
    /// <summary>
    /// Physical-damage penalty percentage applied when elemental core 4 is taken.
    /// </summary>
    public int elemental_2_4_physic_penalty_percentage = 50;

    /// <summary>
    /// Spin of the elemental explosion in degrees per second: at 10 and 60 fps, about 0.17 degrees
    /// per frame.
    /// </summary>
    public float elementalExpRotateSpeed = 10f;
    /// <summary>
    /// An elemental explosion fires on every 7th attack start, then the count restarts.
    /// </summary>
    public int elementalExplosionShootCount = 7;
    /// <summary>
    /// Explosion pools chosen by Shoot_elementalExplosion. Fire is used when core 2_2 is owned,
    /// otherwise ice when core 2_3 is owned.
    /// </summary>
    public MMSimpleObjectPooler iceExplosionLaserPooler;
    public MMSimpleObjectPooler fireExplosionLaserPooler;

    [MMInspectorGroup(" 라이트 레이저포", true, 24)]
    [Header("라이트 레이저포_1")]
    [MMInspectorButton("Light_LaserCannon_core_2_support_1_on_off")]
    public bool is_laser_core_2_support_1;
    [SerializeField]
    [MMReadOnly]
    protected bool show_is_laser_core_2_support_1_upgrade;
    /// <summary>
    /// Light cannon 1 values: battery +10, attack speed +15%, rotation +20%.
    /// </summary>
    public int core_2_support_1_ammoIncreaseValue = 10;
    public int core_2_support_1_atkSpeedPercentage = 15;
    public int core_2_support_1_rotateSpeedPercentage = 20;

    [Header("라이트 레이저포_2")]
    [MMInspectorButton("Light_LaserCannon_core_2_support_2_on_off")]
    public bool is_laser_core_2_support_2;
    [SerializeField]
    [MMReadOnly]
    protected bool show_is_laser_core_2_support_2_upgrade;
    /// <summary>
    /// Movement-speed-while-attacking bonus for light cannon 2.
    /// </summary>
    public int core_2_support_2_speedUpWhileAttacking = 20;


    [Header("라이트 레이저포_3")]
    [MMInspectorButton("Light_LaserCannon_core_2_support_3_on_off")]
    public bool is_laser_core_2_support_3;
    [SerializeField]
    [MMReadOnly]
    protected bool show_is_laser_core_2_support_3_upgrade;
    /// <summary>
    /// Compounding rotation percentage for light cannon 3. At 50, a SpinSpeed of 100 becomes 150.
    /// </summary>
    public int core_2_support_3_rotateSpeed = 50;

    [Header("라이트 레이저포_4")]
    [MMInspectorButton("Light_LaserCannon_core_2_support_4_on_off")]
    public bool is_laser_core_2_support_4;
    [SerializeField]
    [MMReadOnly]
    protected bool show_is_laser_core_2_support_4_upgrade;
    /// <summary>
    /// Light cannon 4 raises the elemental bonus by this value and applies
    /// core_2_support_4_physicalDamagePenalty as a physical penalty.
    /// </summary>
    public int core_2_support_4_elementalDamageBonus = 30;
    public int core_2_support_4_physicalDamagePenalty;


    [MMInspectorGroup("코어2 레전드", true, 23)]
    [MMInspectorButton("Laser_core_2_legend_on_off")]
    [Header("코어2 레전드")]
    public bool is_laser_core_2_legend;
    [SerializeField]
    [MMReadOnly]
    protected bool show_is_laser_core_2_legend;
    /// <summary>
    /// Sub-shooter spawning for the core 2 legend. On each attack start there is a
    /// subShooterSpawnPercentage chance to spawn subShooterAmounts shooters within
    /// subShooterSpawnRadius of the weapon.
    /// </summary>
    public MMSimpleObjectPooler subShooterPooler;
    public float subShooterSpawnRadius = 7f;
    public int subShooterSpawnPercentage;
    /// <summary>
    /// Recomputed in Setting_values as initialSubShooterAmounts plus the projectile-amount bonus.
    /// </summary>
    public int subShooterAmounts = 1;
    int initialSubShooterAmounts = 1;

    [MMInspectorButton("Laser_core_3_1_on_off")]
    [MMInspectorGroup("궤도폭격 레이저", true, 44)]
    [Header("궤도폭격 레이저_1")]
    public bool is_laser_core_3_1;
    [MMReadOnly]
    [SerializeField]
    protected bool show_is_laser_core_3_1_upgrade;
    /// <summary>
    /// Seconds between orbit target calls. Setting_values recomputes it from initialAimCallMaxTimer
    /// through CombatFomulas.Get_Cooldown_time, so cooldown changes start from the base value and
    /// do not compound.
    /// </summary>
    public float aimCallMaxTimer = 3f;
    /// <summary>
    /// Time accumulated by Call_orbitLaser. It is reset to 0 on each call, not reduced by the
    /// interval.
    /// </summary>
    float aimCallCurrentTimer = 0f;
    /// <summary>
    /// The core 3 legend raises this by a flat core_3_legend_damage.
    /// </summary>
    public int orbitDamage = 20;
    public int initialOrbitDamage;
    /// <summary>
    /// Radius around the weapon within which each orbit indicator is placed.
    /// </summary>
    public float aimCallDistance = 10f;
    public int aimCallAmounts = 1;
    int initialAimCallAmounts = 1;
    /// <summary>
    /// Health given to each orbit indicator. Add_orbitAimChargingSpeed lowers it and never lets it
    /// fall below 1.
    /// </summary>
    public int aimChargingHP = 15;
    private float initialAimCallMaxTimer;

    [MMInspectorButton("Laser_core_3_2_on_off")]
    [Header("궤도폭격 레이저_2")]
    public bool is_laser_core_3_2;
    [SerializeField]
    [MMReadOnly]
    protected bool show_is_laser_core_3_2_upgrade;
    /// <summary>
    /// Orbit core 2 percentages: one for the compounding beam-damage increase, one for the
    /// summon-damage bonus modifier.
    /// </summary>
    public int core_3_2_laserDamagePercentage;
    public int core_3_2_laserSummonDamagePercentage;

    [MMInspectorButton("Laser_core_3_3_on_off")]
    [Header("궤도폭격 레이저_3")]
    public bool is_laser_core_3_3;
    [MMReadOnly]
    [SerializeField]
    protected bool show_is_laser_core_3_3_upgrade;
    /// <summary>
    /// Orbit core 3 battery increase and cooldown bonus.
    /// </summary>
    public int core_3_3_ammoIncreaseAmounts;
    public int core_3_3_cooldown = 5;

    [Header("궤도폭격 레이저_4")]
    [MMInspectorButton("Laser_core_3_4_on_off")]
    public bool is_laser_core_3_4;
    [SerializeField]
    [MMReadOnly]
    protected bool show_is_laser_core_3_4_upgrade;
    /// <summary>
    /// Percentage by which orbit core 4 lowers aimChargingHP.
    /// </summary>
    public float aimChargingSpeedUpPercentage = 30f;

    [Header("소환 레이저포_1")]
    [MMInspectorGroup("소환 레이저포", true, 44)]
    [MMInspectorButton("Laser_core_3_support_1_on_off")]
    public bool is_laser_core_3_support_1;
    [MMReadOnly]
    [SerializeField]
    protected bool show_is_laser_core_3_support_1_upgrade;
    /// <summary>
    /// Drone pool located by scene names in Get_laser_core_3_support_1. Setting_values spawns added
    /// drones only once this has been set.
    /// </summary>
    MMSimpleObjectPooler added_dodge_pooler;
    /// <summary>
    /// Number of added drones already spawned. Setting_values moves it toward added_dodge.
    /// </summary>
    public int added_max_dodge;
    /// <summary>
    /// Target number of added drones, read from the call-amount bonus in Setting_values.
    /// </summary>
    public int added_dodge;
    public int dodgeLaserDamage = 10;
    /// <summary>
    /// Index given to the next spawned added drone. It starts at 1 and is incremented for each
    /// spawn.
    /// </summary>
    public int added_dodge_index = 1;
    /// <summary>
    /// Angle between formation slots: 360 / (added_max_dodge + 1), computed in Setting_values.
    /// </summary>
    public int dodge_degree;
    /// <summary>
    /// Radius of the drone formation around dodge_center_Point.
    /// </summary>
    public int dodge_range = 3;
    /// <summary>
    /// Slot the main drone moves to next. It cycles from 0 to added_max_dodge inclusive.
    /// </summary>
    public int main_dodge_index;
    /// <summary>
    /// Formation centre, rebuilt on every ShootDodgeLaser call as 4.5 units above lastHitPos with z
    /// at 0.
    /// </summary>
    public Vector3 dodge_center_Point = Vector3.zero;

    [MMInspectorButton("Laser_core_3_support_2_on_off")]
    [Header("소환 레이저포_2")]
    public bool is_laser_core_3_support_2;
    [MMReadOnly]
    [SerializeField]
    protected bool show_is_laser_core_3_support_2_upgrade;
    /// <summary>
    /// Summon cannon 2 cooldown and summon-damage percentages, passed to CombatFomulas.
    /// </summary>
    public float core_3_support_2_cooldownBonus_percentage;
    public float core_3_support_2_summonDamage_percentage;

    [Header("소환 레이저포_3")]
    [MMInspectorButton("Laser_core_3_support_3_on_off")]
    public bool is_laser_core_3_support_3;
    [SerializeField]
    [MMReadOnly]
    protected bool show_is_laser_core_3_support_3_upgrade;
    /// <summary>
    /// Summon cannon 3 cooldown and attacking-move-speed percentages.
    /// </summary>
    public int core_3_support_3_cooldownBonusPercentage;
    public int core_3_support_3_moveSpeedBonusPercentage;

    [Header("소환 레이저포_4")]
    [MMInspectorButton("Laser_core_3_support_4_on_off")]
    public bool is_laser_core_3_support_4;
    [SerializeField]
    [MMReadOnly]
    protected bool show_is_laser_core_3_support_4_upgrade;
    /// <summary>
    /// Compounding percentage for dodgeLaserDamage: at 50, a damage of 10 becomes 15.
    /// </summary>
    public int core_3_support_4_ufoDamageUpPercentage = 50;


    [MMInspectorButton("Laser_core_3_legend_on_off")]
    [Header("코어1 레전드")]
    [MMInspectorGroup("코어3 레전드", true, 23)]
    public bool is_laser_core_3_legend;
    [SerializeField]
    [MMReadOnly]
    protected bool show_is_laser_core_3_legend;
    /// <summary>
    /// Flat amount that the core 3 legend adds to orbitDamage.
    /// </summary>
    public int core_3_legend_damage = 15;

    [MMInspectorButton("Laser_Support_1_1_on_off")]
    [MMInspectorGroup("서포트 업그레이드_1", true, 25)]
    [Header("서포트_1_1_회전력")]
    public bool is_laser_support_1_1;
    [MMReadOnly]
    [SerializeField]
    protected bool show_is_laser_support_1_1_upgrade;
    /// <summary>
    /// Compounding rotation-speed percentage for support 1_1.
    /// </summary>
    public float laserSupport_1_1_spinValuePercentage = 30f;

    [Header("서포트_1_2_회전력")]
    [MMInspectorButton("Laser_Support_1_2_on_off")]
    public bool is_laser_support_1_2;
    [MMReadOnly]
    [SerializeField]
    protected bool show_is_laser_support_1_2_upgrade;

    /// <summary>
    /// Support 1_2 adds laserSupport_1_2_increaseAmmoNum to the battery on every 10th reload start.
    /// buffCount records how many times that has happened.
    /// </summary>
    public int laserSupport_1_2_increaseAmmoNum = 1;
    public int laserSupport_1_2_maxCount = 10;
    int laserSupport_1_2_currentCount;
    BuffObject laserSupport_1_2_buff;
    int buffCount;

    [Header("서포트_1_3_회전력")]
    [MMInspectorButton("Laser_Support_1_3_on_off")]
    public bool is_laser_support_1_3;
    [SerializeField]
    [MMReadOnly]
    protected bool show_is_laser_support_1_3_upgrade;
    /// <summary>
    /// Attacking movement-speed percentage for support 1_3.
    /// </summary>
    public float laser_support_1_3_moveSpeedPercentage = 30f;


    [MMInspectorGroup("서포트 업그레이드_2", true, 26)]
    [Header("서포트_2_1_레이저 출력")]
    [MMInspectorButton("Laser_Support_2_1_on_off")]
    public bool is_laser_support_2_1;
    [MMReadOnly]
    [SerializeField]
    protected bool show_is_laser_support_2_1_upgrade;
    /// <summary>
    /// Compounding MaxLength percentage for support 2_1: at 40%, a length of 10 becomes 14.
    /// </summary>
    public float support_2_1_addLengthPercentage = 40f;

    [Header("서포트_2_2_레이저 출력")]
    [MMInspectorButton("Laser_Support_2_2_on_off")]
    public bool is_laser_support_2_2;
    [MMReadOnly]
    [SerializeField]
    protected bool show_is_laser_support_2_2_upgrade;
    public float laser_support_2_2_addedDamagePercentage = 25f;

    [Header("서포트_2_3_레이저 출력")]
    [MMInspectorButton("Laser_Support_2_3_on_off")]
    public bool is_laser_support_2_3;
    [MMReadOnly]
    [SerializeField]
    protected bool show_is_laser_support_2_3_upgrade;
    /// <summary>
    /// Elemental and summon damage percentages for support 2_3.
    /// </summary>
    public float laser_support_2_3_elementalDamageUp_percentage = 15f;
    public float laser_support_2_3_summonDamageUp_percentage = 15f;

    [Header("레이저_루프_1_탄창")]
    [MMInspectorButton("Get_laser_loop_1")]
    public int laser_loop_1_get_count;
    /// <summary>
    /// Battery size added each time Get_laser_loop_1 is called.
    /// </summary>
    public int laser_loop_increase_batterySize = 7;

    [Header("레이저_루프_2_데미지")]
    [MMInspectorButton("Get_laser_loop_2")]
    public int laser_loop_2_get_count;
    /// <summary>
    /// Flat damage added to laserDamage on each Get_laser_loop_2 call.
    /// </summary>
    public int laser_loop_2_damage_value;

    [Header("레이저_루프_3_흡혈")]
    [MMInspectorButton("Get_laser_loop_3")]
    public int laser_loop_3_get_count;
    public bool is_laser_loop_3_on;
    /// <summary>
    /// Drain amount. The first loop-3 pickup only switches it on, and each later pickup adds the
    /// base amount saved in Awake: 0.5, then 1.0, then 1.5.
    /// </summary>
    public float laser_loop_3_drain_value = 0.5f;
    float initial_laser_loop_3_drain_value;

    [Header("레이저_루프_4_버프")]
    [MMInspectorButton("Get_laser_loop_4")]
    public int laser_loop_4_get_count;
    /// <summary>
    /// Loop-4 buff: bonuses to physical, elemental and summon damage of this value, lasting
    /// laser_loop_4_buff_time seconds. The timer and flag are shared by every run of the buff
    /// coroutine.
    /// </summary>
    public int laser_loop_4_value = 15;
    public float laser_loop_4_buff_time = 10f;
    float laser_loop_4_buff_timer;
    BuffObject laser_loop_4_buff;
    public bool is_laser_loop_4_buff_on;

    /// <summary>
    /// Target of an inspector button. It flips the upgrade flag and calls Get_ or Lose_ to match.
    /// The isPlaying guard stops the button from acting in edit mode, where the scene references
    /// these methods use may not be ready. Every _on_off method below follows this pattern.
    /// </summary>
    public void Point_Laser_core_1_1_on_off()
    {
        if (!Application.isPlaying)
            return;
        is_laser_core_1_1 = !is_laser_core_1_1;
        if (is_laser_core_1_1)
        {
            Get_laser_core_1_1();
            return;
        }
        Lose_laser_core_1_1();
    }

    /// <summary>
    /// Hooks Shoot_scBomb onto attack start only when the physics-laser soul code is active. The
    /// swap to the point beam is skipped if fire or ice has been taken, so those beams are kept.
    /// The swapped-in beam is detached here and re-attached by ShootLaser.
    /// </summary>
    public void Get_laser_core_1_1()
    {
        if (SoulCodeManager.Instance && SoulCodeManager.Instance.is_physics_laser)
        {
            TopDown_custom_myCharacter.instance.Delegate_attack_start += Shoot_scBomb;
        }
        if (!is_laser_core_2_2 && !is_laser_core_2_3)
        {
            LaserObject.SetActive(false);
            LaserObject = pointLaser;
            pointLaser.transform.parent = null;
            LaserScript = LaserObject.GetComponent<Hovl_Laser>();
        }
    }

    public void Lose_laser_core_1_1()
    {

    }

    //폭격하기
    public void Shoot_scBomb(TopDown_custom_myCharacter instance)
    {
        // Runs on each attack start. A random roll against the soul-code percentage decides
        // whether a volley fires. Each bomb starts at lastHitPos and lands at a random point
        // within 3 units of it, with the soul-code explosion pool and damage.
        if(CombatFomulas.Get_bool_by_random_value(SoulCodeManager.Instance.physics_bomb_shoot_percentage))
        {
            for (int i = 0; i < SoulCodeManager.Instance.physics_laser_Bomb_amounts; i++)
            {
                GameObject particle = SoulCodeManager.Instance.physics_laser_bomb_pooler.GetPooledGameObject();

                Custom_howitzer particleBomb = particle.GetComponent<Custom_howitzer>();
                particleBomb.arrivePos = CombatFomulas.Get_random_circle_point_position(3f, lastHitPos);
                particleBomb.explosionPooler = SoulCodeManager.Instance.physics_laser_bomb_explosion_pooler;
                particleBomb.explosionDamage = SoulCodeManager.Instance.laser_physic_bomb_damage;
                particleBomb.transform.position = lastHitPos;
                particle.SetActive(true);
            }
        }
    }


    public void Point_Laser_core_1_2_on_off()
    {
        if (!Application.isPlaying)
            return;
        is_laser_core_1_2 = !is_laser_core_1_2;
        if (is_laser_core_1_2)
        {
            Get_laser_core_1_2();
            return;
        }
        Lose_laser_core_1_2();
    }

    public void Get_laser_core_1_2()
    {
        // Adds the core 1_2 attack-speed percentage through CombatFomulas.
        CombatFomulas.Add_atk_speed_bonus_up(laser_core_1_2_atkSpeedPercentage);
    }

    public void Lose_laser_core_1_2()
    {

    }

    public void Point_Laser_core_1_3_on_off()
    {
        if (!Application.isPlaying)
            return;
        is_laser_core_1_3 = !is_laser_core_1_3;
        if (is_laser_core_1_3)
        {
            Get_laser_core_1_3();
            return;
        }
        Lose_laser_core_1_3();
    }

    public void Get_laser_core_1_3()
    {
        // Shortens the point-laser charge time by the core 1_3 percentage.
        Add_chargingSpeedUp(laser_core_1_3_chargingSpeedUpValue);
    }

    public void Lose_laser_core_1_3()
    {
    }

    public void Point_Laser_core_1_4_on_off()
    {
        if (!Application.isPlaying)
            return;
        is_laser_core_1_4 = !is_laser_core_1_4;
        if (is_laser_core_1_4)
        {
            Get_laser_core_1_4();
            return;
        }
        Lose_laser_core_1_4();
    }

    public void Get_laser_core_1_4()
    {

        // Detaches the point explosion from its parent.
        pointExplosion.transform.parent = null;
    }

    public void Lose_laser_core_1_4()
    {

    }

    public void Heavy_LaserCannon_core_1_support_1_on_off()
    {
        if (!Application.isPlaying)
            return;
        is_laser_core_1_support_1 = !is_laser_core_1_support_1;
        if (is_laser_core_1_support_1)
        {
            Get_laser_core_1_support_1();
            return;
        }
        Lose_laser_core_1_support_1();
    }

    public void Get_laser_core_1_support_1()
    {
        // Applies attack speed, then compounding beam damage, then a negative rotation change, all
        // in one pickup.
        CombatFomulas.Add_atk_speed_bonus_up(laser_core_1_support_1_atkSpeedUpPercentage);
        Add_laserDamageUp(laser_core_1_support_1_LaserDamageIncreasePercentage);
        Add_weaponRotateSpeed(laserCore_1_support_1_rotationSpeedPenalty);
    }

    public void Lose_laser_core_1_support_1()
    {

    }
    public void Heavy_LaserCannon_core_1_support_2_on_off()
    {
        if (!Application.isPlaying)
            return;
        is_laser_core_1_support_2 = !is_laser_core_1_support_2;
        if (is_laser_core_1_support_2)
        {
            Get_laser_core_1_support_2();
            return;
        }
        Lose_laser_core_1_support_2();
    }

    public void Get_laser_core_1_support_2()
    {
        // Adds a flat health bonus through CombatFomulas.
        CombatFomulas.Add_health_bonus_up(core_1_support_2_healthBonus);
    }

    public void Lose_laser_core_1_support_2()
    {
    }


    public void Heavy_LaserCannon_core_1_support_3_on_off()
    {
        if (!Application.isPlaying)
            return;
        is_laser_core_1_support_3 = !is_laser_core_1_support_3;
        if (is_laser_core_1_support_3)
        {
            Get_laser_core_1_support_3();
            return;
        }
        Lose_laser_core_1_support_3();
    }

    public void Get_laser_core_1_support_3()
    {
        // Applies a compounding beam-damage increase.
        Add_laserDamageUp(core_1_support_3_laserDamageUpPercentage);
    }

    public void Lose_laser_core_1_support_3()
    {
  
    }
    public void Heavy_LaserCannon_core_1_support_4_on_off()
    {
        if (!Application.isPlaying)
            return;
        is_laser_core_1_support_4 = !is_laser_core_1_support_4;
        if (is_laser_core_1_support_4)
        {
            Get_laser_core_1_support_4();
            return;
        }
        Lose_laser_core_1_support_4();
    }

    public void Get_laser_core_1_support_4()
    {
        // Hooks the particle-bomb counter onto attack start and adds battery capacity.
        TopDown_custom_myCharacter.instance.Delegate_attack_start += Shoot_ParticleBomb;
        IncreaseBatterySize(core_1_support_4_ammoIncreaseValue);
    }

    public void Lose_laser_core_1_support_4()
    {
    }

    /// <summary>
    /// Counts attack starts. With a maximum of 5, a volley fires on the 5th, 10th and so on. The
    /// sound plays once per volley, whatever the bomb count. Bombs launch from FirePoint and land
    /// within rangeFromTarget of lastHitPos.
    /// </summary>
    public void Shoot_ParticleBomb(TopDown_custom_myCharacter instance)
    {
        particleBombCurrentShootCount++;
        if(particleBombCurrentShootCount >= ParticleBombMaxShootCount)
        {
            MasterAudio.PlaySoundAndForget("Laser_particle_bomb");
            for (int i = 0; i < particleBombAmounts; i++)
            {
                GameObject particle = particleBombPooler.GetPooledGameObject();

                Custom_howitzer particleBomb = particle.GetComponent<Custom_howitzer>();
                particleBomb.arrivePos = CombatFomulas.Get_random_circle_point_position(rangeFromTarget, lastHitPos);
                particleBomb.explosionPooler = particleBombExplosionPooler;
                particleBomb.explosionDamage = particleBombDamage;
                particleBomb.transform.position = FirePoint.transform.position;
                particle.SetActive(true);
            }
            particleBombCurrentShootCount = 0;
        }
    }

    public void Laser_core_1_legend_on_off()
    {
        if (!Application.isPlaying)
            return;
        is_laser_core_1_legend = !is_laser_core_1_legend;
        if (is_laser_core_1_legend)
        {
            Get_laser_core_1_legend();
            return;
        }
        Lose_laser_core_1_legend();
    }
    public void Get_laser_core_1_legend()
    {
        // Hooks the black-hole counter onto attack start.
        TopDown_custom_myCharacter.instance.Delegate_attack_start += Shoot_blackHoleBomb;
    }
    public void Lose_laser_core_1_legend()
    {
    }
    /// <summary>
    /// Counts attack starts and fires when the count reaches shoot_blackhole. A threshold of 0 or
    /// less fires on every call. The counter is reset before the loop, and the sound plays once per
    /// bomb. Landing points come from CombatFomulas with bounds 9 and 10 around the weapon. The
    /// explosion pool is the particle-bomb one, with blackHole_damage.
    /// </summary>
    public void Shoot_blackHoleBomb(TopDown_custom_myCharacter player)
    {
        shoot_current_blackhole_count++;
        if(shoot_current_blackhole_count>=shoot_blackhole)
        {
            shoot_current_blackhole_count = 0;
            for (int i = 0; i < blackHoleAmounts; i++)
            {
                MasterAudio.PlaySoundAndForget("BlackholeShoot");
                GameObject particle = blackHoleBombPooler.GetPooledGameObject();

                Custom_howitzer particleBomb = particle.GetComponent<Custom_howitzer>();
                particleBomb.arrivePos = CombatFomulas.Get_random_circle_pos_min_max_nearby_transform(9f, 10f, transform.position);
                particleBomb.explosionPooler = particleBombExplosionPooler;
                particleBomb.explosionDamage = blackHole_damage;
                particleBomb.transform.position = FirePoint.transform.position;
                particle.SetActive(true);
            }
        }
    }
    public void Elemental_Laser_core_2_1_on_off()
    {
        if (!Application.isPlaying)
            return;
        is_laser_core_2_1 = !is_laser_core_2_1;
        if (is_laser_core_2_1)
        {
            Get_laser_core_2_1();
            return;
        }
        Lose_laser_core_2_1();
    }
    /// <summary>
    /// Hides the current beam and bolt first, then makes the elemental beam and bolt current and
    /// detaches both. It then adds battery and attack speed, and with the elemental soul code turns
    /// on and appends that code's extra beams.
    /// </summary>
    public void Get_laser_core_2_1()
    {
        LaserObject.SetActive(false);
        if (currentBolt)
        {
            currentBolt.gameObject.SetActive(false);
        }
        LaserObject = elementalLaser;
        elementalLaser.transform.parent = null;
        LaserScript = LaserObject.GetComponent<Hovl_Laser>();
        elementalBolt.transform.parent = null;
        currentBolt = elementalBolt;
        IncreaseBatterySize(core_2_1_ammo_increaseValue);
        CombatFomulas.Add_atk_speed_bonus_up(core_2_1_atkSpeed_increasePercentage);

        // Reads SoulCodeManager.Instance directly, without the presence check that
        // Get_laser_core_1_1 uses.
        if (SoulCodeManager.Instance.is_elemental_laser)
        {
            for (int i = 0; i < sc_elemental_laser.Count; i++)
            {
                sc_elemental_laser[i].SetActive(true);
                sc_laserObjects.Add(sc_elemental_laser[i]);
            }
        }
    }
    public void Lose_laser_core_2_1()
    {

    }
    public void Elemental_Laser_core_2_2_on_off()
    {
        if (!Application.isPlaying)
            return;
        is_laser_core_2_2 = !is_laser_core_2_2;
        if (is_laser_core_2_2)
        {
            Get_laser_core_2_2();
            return;
        }
        Lose_laser_core_2_2();
    }
    /// <summary>
    /// The old bolt and beam are hidden before LaserObject is reassigned; otherwise the previous
    /// beam would be left on. The extras list is cleared, so the elemental extras are switched off
    /// and only the fire extras are listed.
    /// </summary>
    public void Get_laser_core_2_2()
    {
        if (currentBolt)
        {
            currentBolt.gameObject.SetActive(false);
        }
        LaserObject.SetActive(false);
        LaserObject = fireLaser;
        fireLaser.transform.parent = null;
        LaserScript = LaserObject.GetComponent<Hovl_Laser>();
        fireBolt.transform.parent = null;
        currentBolt = fireBolt;
        sc_laserObjects.Clear();

        if (SoulCodeManager.Instance.is_elemental_laser)
        {
            for (int i = 0; i < sc_elemental_laser.Count; i++)
            {
                sc_elemental_laser[i].SetActive(false);
            }
            for (int i = 0; i < sc_fire_laser.Count; i++)
            {
                sc_fire_laser[i].SetActive(true);
                sc_laserObjects.Add(sc_fire_laser[i]);
            }
        }
    }
    public void Lose_laser_core_2_2()
    {
    }
    public void Elemental_Laser_core_2_3_on_off()
    {
        if (!Application.isPlaying)
            return;
        is_laser_core_2_3 = !is_laser_core_2_3;
        if (is_laser_core_2_3)
        {
            Get_laser_core_2_3();
            return;
        }
        Lose_laser_core_2_3();
    }
    /// <summary>
    /// Same swap as the fire variant, but to the ice beam, ice bolt and ice extras.
    /// </summary>
    public void Get_laser_core_2_3()
    {
        if (currentBolt)
        {
            currentBolt.gameObject.SetActive(false);
        }
        LaserObject.SetActive(false);
        LaserObject = IceLaser;
        IceLaser.transform.parent = null;
        LaserScript = LaserObject.GetComponent<Hovl_Laser>();
        iceBolt.transform.parent = null;
        currentBolt = iceBolt;
        sc_laserObjects.Clear();

        if (SoulCodeManager.Instance.is_elemental_laser)
        {
            for (int i = 0; i < sc_elemental_laser.Count; i++)
            {
                sc_elemental_laser[i].SetActive(false);
            }
            for (int i = 0; i < sc_ice_laser.Count; i++)
            {
                sc_laserObjects.Add(sc_ice_laser[i]);
                sc_ice_laser[i].SetActive(true);
            }
        }
    }

    public void Lose_laser_core_2_3()
    {
    }

    public void Elemental_Laser_core_2_4_on_off()
    {
        if (!Application.isPlaying)
            return;
        is_laser_core_2_4 = !is_laser_core_2_4;
        if (is_laser_core_2_4)
        {
            Get_laser_core_2_4();
            return;
        }
        Lose_laser_core_2_4();
    }
    public void Get_laser_core_2_4()
    {
        // Hooks the elemental-explosion counter onto attack start and applies the physical-damage
        // penalty.
        TopDown_custom_myCharacter.instance.Delegate_attack_start += Shoot_elementalExplosion;
        CombatFomulas.Physical_attack_penalty_modifier(elemental_2_4_physic_penalty_percentage);
    }
    public void Lose_laser_core_2_4()
    {
    }
    /// <summary>
    /// Fires on every elementalExplosionShootCount-th attack start. Fire takes priority over ice
    /// when both cores are owned. The counter resets after the explosion coroutine starts.
    /// </summary>
    public void Shoot_elementalExplosion(TopDown_custom_myCharacter player)
    {
        elemenExplosionCurrentCount++;
        if (elemenExplosionCurrentCount >= elementalExplosionShootCount)
        {
            GameObject targetElementalExplosion = null;
            //fire
            if (is_laser_core_2_2)
            {
                targetElementalExplosion = fireExplosionLaserPooler.GetPooledGameObject();
            }
            //ice
            else if (is_laser_core_2_3)
            {

                targetElementalExplosion = iceExplosionLaserPooler.GetPooledGameObject();
            }
            StartCoroutine(ElementalExplosionControl(targetElementalExplosion));
            elemenExplosionCurrentCount = 0;
        }
    }


    /// <summary>
    /// Places the explosion at FirePoint and activates it. Then, once per frame, it keeps the
    /// explosion at FirePoint and spins it around z at elementalExpRotateSpeed degrees per second,
    /// ending when the object is deactivated elsewhere.
    /// </summary>
    public IEnumerator ElementalExplosionControl(GameObject targetExplosion)
    {
        targetExplosion.transform.position = FirePoint.transform.position;
        targetExplosion.SetActive(true);

        while (targetExplosion.activeInHierarchy)
        {
            targetExplosion.transform.position = FirePoint.transform.position;
            targetExplosion.transform.Rotate(0, 0, elementalExpRotateSpeed * Time.deltaTime);
            yield return null;
        }
    }

    public void Light_LaserCannon_core_2_support_1_on_off()
    {
        if (!Application.isPlaying)
            return;
        is_laser_core_2_support_1 = !is_laser_core_2_support_1;
        if (is_laser_core_2_support_1)
        {
            Get_laser_core_2_support_1();
            return;
        }
        Lose_laser_core_2_support_1();
    }
    public void Get_laser_core_2_support_1()
    {
        // Adds battery, attack speed and compounding rotation speed.
        IncreaseBatterySize(core_2_support_1_ammoIncreaseValue);
        CombatFomulas.Add_atk_speed_bonus_up(core_2_support_1_atkSpeedPercentage);
        Add_weaponRotateSpeed(core_2_support_1_rotateSpeedPercentage);
    }
    public void Lose_laser_core_2_support_1()
    {
    }
    public void Light_LaserCannon_core_2_support_2_on_off()
    {
        if (!Application.isPlaying)
            return;
        is_laser_core_2_support_2 = !is_laser_core_2_support_2;
        if (is_laser_core_2_support_2)
        {
            Get_laser_core_2_support_2();
            return;
        }
        Lose_laser_core_2_support_2();
    }
    public void Get_laser_core_2_support_2()
    {
        // Adds the movement-speed-while-attacking bonus.
        CombatFomulas.Add_attackingMovementSpeedBonusModifier(core_2_support_2_speedUpWhileAttacking);
    }
    public void Lose_laser_core_2_support_2()
    {
    }
    public void Light_LaserCannon_core_2_support_3_on_off()
    {
        if (!Application.isPlaying)
            return;
        is_laser_core_2_support_3 = !is_laser_core_2_support_3;
        if (is_laser_core_2_support_3)
        {
            Get_laser_core_2_support_3();
            return;
        }
        Lose_laser_core_2_support_3();
    }
    public void Get_laser_core_2_support_3()
    {
        // Applies a compounding rotation-speed increase.
        Add_weaponRotateSpeed(core_2_support_3_rotateSpeed);
    }
    public void Lose_laser_core_2_support_3()
    {
    }
    public void Light_LaserCannon_core_2_support_4_on_off()
    {
        if (!Application.isPlaying)
            return;
        is_laser_core_2_support_4 = !is_laser_core_2_support_4;
        if (is_laser_core_2_support_4)
        {
            Get_laser_core_2_support_4();
            return;
        }
        Lose_laser_core_2_support_4();
    }
    public void Get_laser_core_2_support_4()
    {
        // Applies the elemental damage bonus and the physical penalty together.
        CombatFomulas.Elemental_attack_bonus_modifier(core_2_support_4_elementalDamageBonus);
        CombatFomulas.Physical_attack_penalty_modifier(core_2_support_4_physicalDamagePenalty);
    }
    public void Lose_laser_core_2_support_4()
    {
    }
    /// <summary>
    /// Runs on each attack start. A percentage roll decides whether subShooterAmounts shooters are
    /// placed at random points within subShooterSpawnRadius of the weapon. Each is given a
    /// reference to this weapon before SetActive, so the reference is in place when it activates.
    /// </summary>
    public void Shoot_subShooter(TopDown_custom_myCharacter player)
    {
        if(CombatFomulas.Get_bool_by_random_value(subShooterSpawnPercentage))
        {
            for (int i = 0; i < subShooterAmounts; i++)
            {
                GameObject subShooter = subShooterPooler.GetPooledGameObject();
                SubLaserShooter currentSubShooter = subShooter.GetComponent<SubLaserShooter>();
                Vector3 spawnPos = CombatFomulas.Get_random_circle_point_position(subShooterSpawnRadius, transform.position);
                subShooter.transform.position = spawnPos;
                currentSubShooter.laserScript = this;
                subShooter.SetActive(true);
            }
        } 
    }
    public void Laser_core_2_legend_on_off()
    {
        if (!Application.isPlaying)
            return;
        is_laser_core_2_legend = !is_laser_core_2_legend;
        if (is_laser_core_2_legend)
        {
            Get_laser_core_2_legend();
            return;
        }
        Lose_laser_core_2_legend();
    }
    public void Get_laser_core_2_legend()
    {
        // Hooks the sub-shooter roll onto attack start.
        TopDown_custom_myCharacter.instance.Delegate_attack_start += Shoot_subShooter;
    }
    public void Lose_laser_core_2_legend()
    {

    }
    public void Laser_core_3_1_on_off()
    {
        if (!Application.isPlaying)
            return;
        is_laser_core_3_1 = !is_laser_core_3_1;
        if (is_laser_core_3_1)
        {
            Get_laser_core_3_1();
            return;
        }
        Lose_laser_core_3_1();
    }
    /// <summary>
    /// The coroutine is started on the character, not on this weapon, so it runs for as long as the
    /// character object stays active rather than this weapon's object.
    /// </summary>
    public void Get_laser_core_3_1()
    {
        //aoe 펑펑펑
        TopDown_custom_myCharacter.instance.StartCoroutine(Call_orbitLaser());
    }

    /// <summary>
    /// Accumulates frame time while core 3_1 is owned. Once aimCallMaxTimer is reached, it places
    /// aimCallAmounts indicators within aimCallDistance, each with full health of aimChargingHP,
    /// and resets the timer to 0. With a 3 s interval and 0.02 s frames, the spawn happens on the
    /// frame the total first reaches 3. Clearing the flag ends the loop on the next frame.
    /// </summary>
    public IEnumerator Call_orbitLaser()
    {
        while (is_laser_core_3_1)
        {
            aimCallCurrentTimer += Time.deltaTime;
            if (aimCallCurrentTimer >= aimCallMaxTimer)
            {
                for (int i = 0; i < aimCallAmounts; i++)
                {
                    GameObject indicator = orbitAimRangePooler.GetPooledGameObject();
                    indicator.transform.position = CombatFomulas.Get_random_circle_point_position(aimCallDistance, transform.position);
                    OrbitLaserCallerHealth health = indicator.GetComponent<OrbitLaserCallerHealth>();
                    health.MaximumHealth = aimChargingHP;
                    health.CurrentHealth = aimChargingHP;
                    indicator.SetActive(true);
                }
                aimCallCurrentTimer = 0f;
            }
            yield return null;
        }
    }

    public void Lose_laser_core_3_1()
    {
    }
    public void Laser_core_3_2_on_off()
    {
        if (!Application.isPlaying)
            return;
        is_laser_core_3_2 = !is_laser_core_3_2;
        if (is_laser_core_3_2)
        {
            Get_laser_core_3_2();
            return;
        }
        Lose_laser_core_3_2();
    }
    public void Get_laser_core_3_2()
    {
        // Applies a compounding beam-damage increase and the summon-damage modifier.
        Add_laserDamageUp(core_3_2_laserDamagePercentage);
        CombatFomulas.Call_attack_bonus_modifier(core_3_2_laserSummonDamagePercentage);
    }
    public void Lose_laser_core_3_2()
    {
    }
    public void Laser_core_3_3_on_off()
    {
        if (!Application.isPlaying)
            return;
        is_laser_core_3_3 = !is_laser_core_3_3;
        if (is_laser_core_3_3)
        {
            Get_laser_core_3_3();
            return;
        }
        Lose_laser_core_3_3();
    }
    public void Get_laser_core_3_3()
    {
        // Adds battery capacity and the cooldown bonus.
        IncreaseBatterySize(core_3_3_ammoIncreaseAmounts);
        CombatFomulas.Add_coolDown_up(core_3_3_cooldown);
    }
    public void Lose_laser_core_3_3()
    {
    }
    public void Laser_core_3_4_on_off()
    {
        if (!Application.isPlaying)
            return;
        is_laser_core_3_4 = !is_laser_core_3_4;
        if (is_laser_core_3_4)
        {
            Get_laser_core_3_4();
            return;
        }
        Lose_laser_core_3_4();
    }
    public void Get_laser_core_3_4()
    {
        // Lowers the orbit indicators' health by a percentage.
        Add_orbitAimChargingSpeed(aimChargingSpeedUpPercentage);
    }
    public void Lose_laser_core_3_4()
    {

    }

    //궤도폭격 서포트 4개
    public void Laser_core_3_support_1_on_off()
    {
        // Sets up the drone formation. It finds the drone pool by the scene object names
        // "Global_pools" and "Dodge_pool", activates and detaches the character's main drone, and
        // hooks ShootDodgeLaser onto attack start. Setting the pool also lets Setting_values spawn
        // added drones.
        if (!Application.isPlaying)
            return;
        is_laser_core_3_support_1 = !is_laser_core_3_support_1;
        if (is_laser_core_3_support_1)
        {
            Get_laser_core_3_support_1();
            return;
        }
        Lose_laser_core_3_support_1();
    }

    public void Get_laser_core_3_support_1()
    {
        added_dodge_pooler = GameObject.Find("Global_pools").transform.Find("Dodge_pool").GetComponent<MMSimpleObjectPooler>();
        TopDown_custom_myCharacter.instance.main_dodge.SetActive(true);
        TopDown_custom_myCharacter.instance.main_dodge.transform.parent = null;
        TopDown_custom_myCharacter.instance.Delegate_attack_start += ShootDodgeLaser;
    }
    public void Lose_laser_core_3_support_1()
    {
    }

    //추가회피 발사명령
    public void ShootDodgeLaser(TopDown_custom_myCharacter player)
    {

        // The formation centre follows the last hit, offset 4.5 up and flattened to z = 0.
        dodge_center_Point = new Vector3(lastHitPos.x, lastHitPos.y + 4.5f, 0);
        Vector3 finalDodgePos;
        // With added drones, the main drone moves through the slots in turn. For 2 added drones,
        // dodge_degree is 120, so indexes 0, 1 and 2 map to 120, 240 and 360 degrees before
        // wrapping. With no added drones it moves straight to the centre.
        if (added_max_dodge != 0)
        {
            finalDodgePos = CombatFomulas.CircleDegreePos(dodge_degree * (main_dodge_index + 1), dodge_range, dodge_center_Point);
        }
        else
        {
            finalDodgePos = dodge_center_Point;
        }

        // A 0.15 s eased move. When it completes, it plays the move sound and particle, then
        // spawns the drone explosion at the drone's spawn point. The explosion deals
        // dodgeLaserDamage, plus the soul-code bonus when the summon-laser code is active.
        var tween = TopDown_custom_myCharacter.instance.main_dodge.transform.DOMove(finalDodgePos, 0.15f).SetEase(Ease.InOutQuart);
        tween.onComplete += () =>
        {
            MasterAudio.PlaySoundAndForget("DogeMove");
            TopDown_custom_myCharacter.instance.dodgeScript.spawnParticle.Play();
            GameObject LaserMainExplosion = dodgeLaserExplosionPooler.GetPooledGameObject();
            LaserMainExplosion.transform.position = TopDown_custom_myCharacter.instance.dodgeScript.spawnPos.transform.position;

            TopDown_Custom_DamageOnTouch LaserMainExplosionDamage = LaserMainExplosion.GetComponent<TopDown_Custom_DamageOnTouch>();
            LaserMainExplosionDamage.DamageCaused = dodgeLaserDamage;
            if (SoulCodeManager.Instance && SoulCodeManager.Instance.is_summon_laser)
            {
                LaserMainExplosionDamage.DamageCaused = dodgeLaserDamage + SoulCodeManager.Instance.dodge_soulcode_damage;
            }
            LaserMainExplosion.SetActive(true);
        };


        // The slot index advances straight away, not when the tween ends, so attack starts that
        // overlap a tween move to the next slot.
        main_dodge_index++;
        if (main_dodge_index > added_max_dodge)
        {
            main_dodge_index = 0;
        }
    }

    public void Laser_core_3_support_2_on_off()
    {
        if (!Application.isPlaying)
            return;
        is_laser_core_3_support_2 = !is_laser_core_3_support_2;
        if (is_laser_core_3_support_2)
        {
            Get_laser_core_3_support_2();
            return;
        }
        Lose_laser_core_3_support_2();
    }
    public void Get_laser_core_3_support_2()
    {
        // Adds the cooldown bonus and the summon-damage modifier.
        CombatFomulas.Add_coolDown_up(core_3_support_2_cooldownBonus_percentage);
        CombatFomulas.Call_attack_bonus_modifier(core_3_support_2_summonDamage_percentage);
    }
    public void Lose_laser_core_3_support_2()
    {
    }
    public void Laser_core_3_support_3_on_off()
    {
        if (!Application.isPlaying)
            return;
        is_laser_core_3_support_3 = !is_laser_core_3_support_3;
        if (is_laser_core_3_support_3)
        {
            Get_laser_core_3_support_3();
            return;
        }
        Lose_laser_core_3_support_3();
    }
    public void Get_laser_core_3_support_3()
    {
        // Adds the cooldown bonus and attacking movement speed.
        CombatFomulas.Add_coolDown_up(core_3_support_3_cooldownBonusPercentage);
        CombatFomulas.Add_attackingMovementSpeedBonusModifier(core_3_support_3_moveSpeedBonusPercentage);
    }
    public void Lose_laser_core_3_support_3()
    {
    }
    public void Laser_core_3_support_4_on_off()
    {
        if (!Application.isPlaying)
            return;
        is_laser_core_3_support_4 = !is_laser_core_3_support_4;
        if (is_laser_core_3_support_4)
        {
            Get_laser_core_3_support_4();
            return;
        }
        Lose_laser_core_3_support_4();
    }
    public void Get_laser_core_3_support_4()
    {
        // Raises the drone explosion damage by a compounding percentage.
        Add_dodgeLaserDamageUp(core_3_support_4_ufoDamageUpPercentage);

    }
    public void Lose_laser_core_3_support_4()
    {
    }


    //궤도폭격 레전드
    public void Laser_core_3_legend_on_off()
    {
        if (!Application.isPlaying)
            return;
        is_laser_core_3_legend = !is_laser_core_3_legend;
        if (is_laser_core_3_legend)
        {
            Get_laser_core_3_legend();
            return;
        }
        Lose_laser_core_3_legend();
    }
    public void Get_laser_core_3_legend()
    {
        // A flat increase to orbitDamage on each pickup.
        orbitDamage += core_3_legend_damage;
    }
    public void Lose_laser_core_3_legend()
    {

    }


    public void Laser_Support_1_1_on_off()
    {
        if (!Application.isPlaying)
            return;
        is_laser_support_1_1 = !is_laser_support_1_1;
        if (is_laser_support_1_1)
        {
            Get_laser_support_1_1();
            return;
        }
        Lose_laser_support_1_1();
    }
    public void Get_laser_support_1_1()
    {
        // Sets the inspector mirror and applies a compounding rotation-speed increase.
        show_is_laser_support_1_1_upgrade = true;
        Add_weaponRotateSpeed(laserSupport_1_1_spinValuePercentage);
    }
    public void Lose_laser_support_1_1()
    {
        show_is_laser_support_1_1_upgrade = false;
    }

    public void Laser_Support_1_2_on_off()
    {
        if (!Application.isPlaying)
            return;
        is_laser_support_1_2 = !is_laser_support_1_2;
        if (is_laser_support_1_2)
        {
            Get_laser_support_1_2();
            return;
        }
        Lose_laser_support_1_2();
    }
    public void Get_laser_support_1_2()
    {

        // Hooks SaveEnergy onto reload start and creates the no-duration buff display that
        // SaveEnergy updates. The display must exist before the first reload, so both are set up
        // together here.
        show_is_laser_support_1_2_upgrade = true;
        TopDown_custom_myCharacter.instance.Normal_delegate_reload_start += SaveEnergy;
        laserSupport_1_2_buff = BuffPanel.instance.DisplayNoDurationBuff("WLA_102",true);
    }
    public void Lose_laser_support_1_2()
    {
        show_is_laser_support_1_2_upgrade = false;
    }
    /// <summary>
    /// Counts reload starts. On the 10th, it adds battery, increments buffCount and restarts the
    /// count. The buff display is refreshed on every call: after the 10th reload it shows 0 of 10
    /// with a count of 1.
    /// </summary>
    public void SaveEnergy(TopDown_custom_myCharacter player)
    {
        laserSupport_1_2_currentCount++;
        if(laserSupport_1_2_currentCount >= laserSupport_1_2_maxCount)
        {
            buffCount++;
            IncreaseBatterySize(laserSupport_1_2_increaseAmmoNum);
            laserSupport_1_2_currentCount = 0;
        }
        laserSupport_1_2_buff.SetCheckCount(laserSupport_1_2_currentCount,laserSupport_1_2_maxCount,buffCount);
    }

    public void Laser_Support_1_3_on_off()
    {
        if (!Application.isPlaying)
            return;
        is_laser_support_1_3 = !is_laser_support_1_3;
        if (is_laser_support_1_3)
        {
            Get_laser_support_1_3();
            return;
        }
        Lose_laser_support_1_3();
    }
    public void Get_laser_support_1_3()
    {
        // Sets the mirror and adds the attacking movement-speed bonus.
        show_is_laser_support_1_3_upgrade = true;
        CombatFomulas.Add_attackingMovementSpeedBonusModifier(laser_support_1_3_moveSpeedPercentage);
    }
    public void Lose_laser_support_1_3()
    {
        show_is_laser_support_1_3_upgrade = false;
    }
    public void Laser_Support_2_1_on_off()
    {
        if (!Application.isPlaying)
            return;
        is_laser_support_2_1 = !is_laser_support_2_1;
        if (is_laser_support_2_1)
        {
            Get_laser_support_2_1();
            return;
        }
        Lose_laser_support_2_1();
    }
    public void Get_laser_support_2_1()
    {
        // Sets the mirror and lengthens MaxLength by a compounding percentage.
        show_is_laser_support_2_1_upgrade = true;
        Add_laserLength(support_2_1_addLengthPercentage);
    }
    public void Lose_laser_support_2_1()
    {
        show_is_laser_support_2_1_upgrade = false;
    }
    public void Laser_Support_2_2_on_off()
    {
        if (!Application.isPlaying)
            return;
        is_laser_support_2_2 = !is_laser_support_2_2;
        if (is_laser_support_2_2)
        {
            Get_laser_support_2_2();
            return;
        }
        Lose_laser_support_2_2();
    }
    public void Get_laser_support_2_2()
    {
        // Only the inspector mirror changes here.
        show_is_laser_support_2_2_upgrade = true;
    }
    public void Lose_laser_support_2_2()
    {
        show_is_laser_support_2_2_upgrade = false;
    }
    public void Laser_Support_2_3_on_off()
    {
        if (!Application.isPlaying)
            return;
        is_laser_support_2_3 = !is_laser_support_2_3;
        if (is_laser_support_2_3)
        {
            Get_laser_support_2_3();
            return;
        }
        Lose_laser_support_2_3();
    }
    public void Get_laser_support_2_3()
    {
        // Sets the mirror and adds the elemental and summon damage modifiers.
        show_is_laser_support_2_3_upgrade = true;
        CombatFomulas.Elemental_attack_bonus_modifier(laser_support_2_3_elementalDamageUp_percentage);
        CombatFomulas.Call_attack_bonus_modifier(laser_support_2_3_summonDamageUp_percentage);
    }
    public void Lose_laser_support_2_3()
    {
        show_is_laser_support_2_3_upgrade = false;
    }

    //laser loop
    public void Get_laser_loop_1()
    {
        // Counts the pickup and adds laser_loop_increase_batterySize to the battery.
        laser_loop_1_get_count++;
        IncreaseBatterySize(laser_loop_increase_batterySize);
    }

    public void Get_laser_loop_2()
    {
        laser_loop_2_get_count++;
        // Counts the pickup and adds flat damage. This adds after any earlier percentage
        // increases, so it is not scaled by them.
        laserDamage += laser_loop_2_damage_value;
    }

    public void Get_laser_loop_3()
    {
        // The first pickup only sets the flag. Each later pickup adds the base drain saved in
        // Awake.
        if(is_laser_loop_3_on)
        {
            laser_loop_3_drain_value += initial_laser_loop_3_drain_value;
        }
        is_laser_loop_3_on = true;
        laser_loop_3_get_count++;
    }

    public void Get_laser_loop_4()
    {
        laser_loop_4_get_count++;
        // Each pickup starts a new coroutine. If a buff is already running, that coroutine extends
        // the running buff and exits.
        StartCoroutine(Laser_loop_4_buff());
    }
    IEnumerator Laser_loop_4_buff()
    {
        // While a buff is active, the shared timer is set to 0 so the original coroutine runs a
        // full duration again, the display is reset, and this copy ends. With a 10 s buff, a
        // second pickup at 6 s moves the end to about 16 s.
        if(is_laser_loop_4_buff_on)
        {
            laser_loop_4_buff_timer = 0;
            laser_loop_4_buff.ResetBuff();
            yield break;
        }
        is_laser_loop_4_buff_on = true;
        laser_loop_4_buff = BuffPanel.instance.DisplayDurationBuff(laser_loop_4_buff_time,"WLA_158");
        // The returned modifiers are kept so that exactly these instances can be removed when the
        // buff ends.
        Kryz.CharacterStats.StatModifier physical = CombatFomulas.Physical_attack_bonus_modifier(laser_loop_4_value);
        Kryz.CharacterStats.StatModifier elemental = CombatFomulas.Elemental_attack_bonus_modifier(laser_loop_4_value);
        Kryz.CharacterStats.StatModifier summon = CombatFomulas.Call_attack_bonus_modifier(laser_loop_4_value);
        // Waits until the shared timer passes laser_loop_4_buff_time. Removal then follows, and
        // the flag and timer are cleared so the next pickup starts a new buff.
        while (laser_loop_4_buff_timer <= laser_loop_4_buff_time)
        {
            laser_loop_4_buff_timer += Time.deltaTime;
            yield return null;
        }


        CombatFomulas.Remove_Physical_attack_bonus_modifier(physical);
        CombatFomulas.Remove_Elemental_attack_bonus_modifier(elemental);
        CombatFomulas.Remove_Call_attack_bonus_modifier(summon);

        is_laser_loop_4_buff_on = false;
        laser_loop_4_buff_timer = 0;
    }

    //나머지 업그레이드는 weapon에서


    public override void Initialization()
    {
        // Registers this weapon and its aim with the character and records the base
        // MovementMultiplier before base.Initialization runs. After the base call, it copies the
        // aim's rotation speed into SpinSpeed and keeps the base orbit interval, so that
        // Setting_values and the rotation upgrades start from those values.
        TopDown_custom_myCharacter.instance.myCurrentCustomMainWeaponAimScript = this.GetComponent<WeaponAim>();
        TopDown_custom_myCharacter.instance.myCurrentCustomMainWeapon = this;
        TopDown_custom_myCharacter.instance.initialMyMainWeaponMoveSpeedModifier = MovementMultiplier;

        base.Initialization();
        SpinSpeed = _weaponAim.WeaponRotationSpeed;
        initialAimCallMaxTimer = aimCallMaxTimer;
    }

    private void Awake()
    {
        // Caches the animation wait and main camera and sets pointLaser as the default beam. It
        // then turns the base times into rates for Setting_values. A zero TimeBetweenUses,
        // attackCooltime or ReloadTime would make the matching float rate infinite.
        shootAni = new WaitForSeconds(shootAnimationTerm);
        Cam = Camera.main;
        LaserObject = pointLaser;
        LaserScript = LaserObject.GetComponent<Hovl_Laser>();

        //공격속도
        laserAttackSpeed = 1f / TimeBetweenUses;
        //빔속도
        laserBeamSpeed = 1f / LaserScript.attackCooltime;
        // 장전속도 
        laserReloadSpeed = 1f / ReloadTime;
        //넉백 수치
        knockBackValue = 300f;
        //레이저 크기
        laserSize = .4f;
        // The base drain is saved so that each extra loop-3 pickup adds this amount rather than
        // the grown value.
        initial_laser_loop_3_drain_value = laser_loop_3_drain_value;
    }

    /// <summary>
    /// Compounding percentage increase rounded to the nearest int, with .5 going to the even
    /// number: 50 with 20% gives 60, and a further 15% gives 69.
    /// </summary>
    public void Add_laserDamageUp(float percentage)
    {
        float pre = percentage * 0.01f;
        laserDamage = Mathf.RoundToInt(laserDamage + (laserDamage * pre));
    }
    /// <summary>
    /// Same compounding rounding as Add_laserDamageUp, applied to the drone explosion damage.
    /// </summary>
    public void Add_dodgeLaserDamageUp(float percentage)
    {
        float pre = percentage * 0.01f;
        dodgeLaserDamage = Mathf.RoundToInt(dodgeLaserDamage + (dodgeLaserDamage * pre));
    }
    /// <summary>
    /// Shortens pointMaxTimer by a fraction of its current value, so repeated upgrades compound: 5
    /// becomes 4.25 at 15%, then about 3.61. A value of 100% takes it to 0.
    /// </summary>
    public void Add_chargingSpeedUp(float percentage)
    {
        float pre = percentage * 0.01f;
        pointMaxTimer -= (pointMaxTimer * pre);
    }
    public void Add_laserLength(float percentage)
    {
        // Grows MaxLength by a fraction of its current value, so repeated increases compound.
        float pre = percentage * 0.01f;
        MaxLength += (MaxLength * pre);
    }

    /// <summary>
    /// Compounds the change on SpinSpeed and pushes it to _weaponAim at once. From 200, -50% gives
    /// 100, and a later +30% gives 130. This requires Initialization to have run so that _weaponAim
    /// and SpinSpeed are set.
    /// </summary>
    public void Add_weaponRotateSpeed(float percentage)
    {
        float pre = percentage * 0.01f;
        SpinSpeed += (SpinSpeed * pre);
        _weaponAim.WeaponRotationSpeed = SpinSpeed;
    }
    /// <summary>
    /// Subtracts the rounded share of the current health: 15 with 30% removes RoundToInt(4.5) = 4,
    /// leaving 11. The result is held at 1 or more, so indicators always need at least one hit.
    /// </summary>
    public void Add_orbitAimChargingSpeed(float percentage)
    {
        float pre = percentage * 0.01f;
        aimChargingHP -= Mathf.RoundToInt((aimChargingHP * pre));
        if(aimChargingHP<=1)
        {
            aimChargingHP = 1;
        }

    }

    /// <summary>
    /// Rebuilds every stat-derived value. It runs the base first, then timings, spawn counts,
    /// drones, the orbit cooldown and finally the beam scripts.
    /// </summary>
    public override void Setting_values()
    {
        base.Setting_values();
        float projectileSpeed = TopDown_custom_myCharacter.character_status_base.atk_speed_bonus.Value;
        // An attack-speed bonus of 0 or below is replaced by 0.1, which keeps the divisions below
        // finite and positive.
        if (projectileSpeed <= 0)
        {
            projectileSpeed = 0.1f;
        }
        // Base rate times bonus, inverted back to a time. With laserAttackSpeed 2 and a bonus of
        // 1.5, TimeBetweenUses becomes about 0.333 s. The beam cooldown and reload time use the
        // same formula with their own rates.
        TimeBetweenUses = 1 / (laserAttackSpeed * projectileSpeed);
        LaserScript.attackCooltime = 1 / (laserBeamSpeed * projectileSpeed);
        ReloadTime = 1 / (laserReloadSpeed * TopDown_custom_myCharacter.character_status_base.reloadSpeed_bonus.Value);

        // The int cast truncates: with a base of 1 and a projectile bonus of 1.7, 2.7 becomes 2
        // bombs.
        particleBombAmounts = (int)(initialParticleBombAmount + TopDown_custom_myCharacter.character_status_base.projectile_amounts_bonus.Value);
        subShooterAmounts = (int)(initialSubShooterAmounts + TopDown_custom_myCharacter.character_status_base.projectile_amounts_bonus.Value);
        blackHoleAmounts = (int)(initialBlackHoleAmounts + TopDown_custom_myCharacter.character_status_base.projectile_amounts_bonus.Value);
        //회피레이저
        added_dodge = (int)TopDown_custom_myCharacter.character_status_base.call_amounts_bonus.Value;
        // Spawns only the missing added drones, and only once the drone pool has been found. Each
        // new drone is positioned at the weapon, given the next index and hooked onto attack
        // start. If the bonus drops, valueNum is negative: no drone is spawned and added_max_dodge
        // is lowered by that amount.
        if (added_max_dodge != added_dodge && added_dodge_pooler != null)
        {

            int valueNum = added_dodge - added_max_dodge;
            for (int i = 0; i < valueNum; i++)
            {
                GameObject addedDodge = added_dodge_pooler.GetPooledGameObject();
                addedDodge.SetActive(true);
                addedDodge.gameObject.transform.position = transform.position;
                LaserDodge dodgeScript = addedDodge.GetComponent<LaserDodge>();
                dodgeScript.added_index = added_dodge_index;
                TopDown_custom_myCharacter.instance.Delegate_attack_start += dodgeScript.Added_dodge_Shoot;
                added_dodge_index++;
            }
            added_max_dodge += valueNum;

        }
        // Integer division sets the slot spacing: 2 added drones give 120 degrees, 3 give 90, and
        // 6 give 51.
        if (added_max_dodge > 0)
        {
            dodge_degree = 360 / (added_max_dodge + 1);
        }


        // The cooldown is recomputed from the base interval saved in Initialization, so repeated
        // calls do not stack.
        aimCallMaxTimer = CombatFomulas.Get_Cooldown_time(initialAimCallMaxTimer);
        // The beam scripts are re-initialised last, after attackCooltime and the other values
        // above have been updated.
        for (int i = 0; i < currentLaserScripts.Count; i++)
        {
            currentLaserScripts[i].initialiazation();
        }
    }
}
