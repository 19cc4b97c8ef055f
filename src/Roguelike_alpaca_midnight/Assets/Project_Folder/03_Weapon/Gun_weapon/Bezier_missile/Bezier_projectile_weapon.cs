/*
 * Launches Bezier_projectile missiles from an object pool toward points ahead of the character's
 * aim. Initialization binds the weapon to the player's Character and that character's current
 * weapon. Start caches the wait objects and adds the weapon to the character's myWeapons.
 * Setting_values scales the missile speed by the projectile speed bonus. StartBezier runs a
 * coroutine that fires shot_amounts missiles in bursts, while the wolf and alpa methods each fire
 * one missile using values from weaponGunScript. Every launch goes through SpawnProjectile, and
 * then Init on the Bezier_projectile lays out its curve.
 */
using Dorsatra.Roguelike.TopDown_Custom;
using MoreMountains.Tools;
using MoreMountains.TopDownEngine;
using System.Collections;
using UnityEngine;

public class Bezier_projectile_weapon : TopDown_custom_weapon
{
    public Vector3 Spread = Vector3.zero;

    [Header("미사일 기능 관련")]
    public float m_speed = 1.3f;

    public float initial_speed = 1.3f;

    [Space(10)]
    public float m_distanceFromStart = 6f;


    public float m_distanceFromEnd = 3f;
    


    [Space(10)]
    public int shot_amounts = 5;

    [Range(0f, 1f)]
    public float m_interval_time = 0.15f;

    /// <summary>
    /// The wait after each shot inside a burst, also cached in Start. m_shotCountEveryInterval is
    /// the number of shots per burst and must be at least 1, or the coroutine never lowers its
    /// remaining count.
    /// </summary>
    public float shot_interval_time = 0.01f;
    public int m_shotCountEveryInterval = 1;

    /// <summary>
    /// Targets are centred this far from the weapon along the aim and scattered within
    /// shootCircleRadius. Only CreateBezierMissiles uses these two values.
    /// </summary>
    public float shootCircleDistanceFromWeapon = 8f;
    public float shootCircleRadius = 4f;



    public MMObjectPooler projectile_objectPooler;
    /// <summary>
    /// Supplies the damage, distance, radius and explosion poolers used by the wolf and alpa
    /// missile methods.
    /// </summary>
    public Weapon_gun weaponGunScript;

    #region private 변수

    // ###################### Weapon ###################### //

    public Transform _projectileSpawnTransform;

    /// <summary>
    /// The player's current Weapon. SpawnProjectile reads its Flipped value for the 2D direction
    /// and its type for spread rotation.
    /// </summary>
    public Weapon player_weapon;

    public bool RandomSpread;
    public Vector3 _randomSpreadDirection;
    /// <summary>
    /// The damage applied to missiles fired by CreateBezierMissiles.
    /// </summary>
    public int bezierDamage;
    /// <summary>
    /// Each spawned missile is placed here right after SpawnProjectile, until Init moves it to the
    /// character.
    /// </summary>
    public Vector3 bezier_shoot_pos;
    public bool test_shoot;
    public GameObject m_target;
    public float m_new_distanceFromStart;
    public float m_new_distanceFrom_End;
    #endregion

    public override void Initialization()
    {
        base.Initialization();
        // Owner is always the player's Character, whatever object holds this weapon.
        Owner = TopDown_custom_myCharacter.instance.gameObject.GetComponent<Character>();

        CharacterHandleWeapon characterHandleWeapon = Owner.GetComponent<CharacterHandleWeapon>();
        if (characterHandleWeapon != null)
        {
            // This assumes CurrentWeapon is set whenever a CharacterHandleWeapon exists.
            player_weapon = characterHandleWeapon.CurrentWeapon.GetComponent<Weapon>();
        }
    }

    protected override void Start()
    {
        base.Start();

        // These waits are built once here and reused on every run of CreateBezierMissiles.
        interval_wfs = new WaitForSeconds(m_interval_time);
        shot_interval_wfs = new WaitForSeconds(shot_interval_time);


        TopDown_custom_myCharacter.instance.myWeapons.Add(this);

    }

    public override void Setting_values()
    {
        base.Setting_values();
        // For example, initial_speed 1.3 with a bonus of 1.2 gives an m_speed of 1.56.
        m_speed = initial_speed * TopDown_custom_myCharacter.character_status_base.projectile_speed_bonus.Value;
    }

    ////// WEAPON ///////////
    #region Weapon


    public GameObject SpawnProjectile(int damage, Vector3 spawnPosition, int projectileIndex, int totalProjectiles, bool triggerObjectActivation = true)
    {
        var nextGameObject = projectile_objectPooler.GetPooledGameObject();
        GameObject instantiatedProjectile = null;

        if (nextGameObject == null)
        {
            // An empty pool makes the method return null.
            return null;
        }

        instantiatedProjectile = nextGameObject;

        if (instantiatedProjectile.GetComponent<MMPoolableObject>() == null)
        {
            // Every pooled object must carry an MMPoolableObject, otherwise this throws.
            throw new System.Exception(gameObject.name + " is trying to spawn objects that don't have a PoolableObject component.");
        }

        instantiatedProjectile.transform.position = spawnPosition;

        // A set _projectileSpawnTransform takes precedence over spawnPosition.
        if (_projectileSpawnTransform != null)
        {
            instantiatedProjectile.transform.position = _projectileSpawnTransform.position;
        }

        var projectile = instantiatedProjectile.GetComponent<TopDown_custom_projectile>();

        if (projectile != null && Owner != null)
        {
            projectile.SetOwner(Owner.gameObject);
        }


        instantiatedProjectile.gameObject.SetActive(true);
        // The damage is written after the object has been activated.
        projectile._damageOnTouch.DamageCaused = damage;

        if (projectile != null)
        {
            if (RandomSpread)
            {
                // With random spread, each axis is drawn on its own within ±Spread.
                _randomSpreadDirection.x = UnityEngine.Random.Range(-Spread.x, Spread.x);
                _randomSpreadDirection.y = UnityEngine.Random.Range(-Spread.y, Spread.y);
                _randomSpreadDirection.z = UnityEngine.Random.Range(-Spread.z, Spread.z);
            }
            else
            {
                if (totalProjectiles > 1)
                {
                    // Even spread maps indices 0..total-1 onto -Spread..Spread. For example, three
                    // projectiles with Spread.z of 30 get -30, 0 and 30. This file's callers pass
                    // a total of 1, so they take the zero branch unless RandomSpread is on.
                    _randomSpreadDirection.x = MMMaths.Remap(projectileIndex, 0, totalProjectiles - 1, -Spread.x, Spread.x);
                    _randomSpreadDirection.y = MMMaths.Remap(projectileIndex, 0, totalProjectiles - 1, -Spread.y, Spread.y);
                    _randomSpreadDirection.z = MMMaths.Remap(projectileIndex, 0, totalProjectiles - 1, -Spread.z, Spread.z);
                }
                else
                {
                    _randomSpreadDirection = Vector3.zero;
                }
            }

            Quaternion spread = Quaternion.Euler(_randomSpreadDirection);
            if (Owner == null)
            {
                projectile.SetDirection(spread * transform.forward, transform.rotation);
            }
            else
            {
                // A 3D owner fires along forward. A 2D owner fires along right, negated when
                // player_weapon is flipped.
                if (Owner.CharacterDimension == Character.CharacterDimensions.Type3D)
                {
                    projectile.SetDirection(spread * transform.forward, transform.rotation);
                }
                else
                {
                    Vector3 newDirection = spread * transform.right * (player_weapon.Flipped ? -1 : 1);
                    if (Owner.Orientation2D != null)
                    {
                        projectile.SetDirection(newDirection, transform.rotation, Owner.Orientation2D.IsFacingRight);
                    }
                    else
                    {
                        projectile.SetDirection(newDirection, transform.rotation, true);
                    }
                }
            }

            var weapon = this.player_weapon as ProjectileWeapon;
            if (weapon)
            {
                if (weapon.GetComponent<ProjectileWeapon>().RotateWeaponOnSpread)
                {
                    // When the player's weapon is a ProjectileWeapon with RotateWeaponOnSpread,
                    // this weapon's own rotation builds up the spread with every spawn.
                    transform.rotation = transform.rotation * spread;
                }
            }
        }

        if (triggerObjectActivation)
        {
            if (instantiatedProjectile.GetComponent<MMPoolableObject>() != null)
            {
                // Tells the pooled object that spawning has finished.
                instantiatedProjectile.GetComponent<MMPoolableObject>().TriggerOnSpawnComplete();
            }
        }

        return (instantiatedProjectile);
    }

    #endregion


    ////// BEZIER ///////////
    #region Bezier

    public void StartBezier()
    {
        // Each call starts another coroutine, which runs alongside any salvo already in progress.
        StartCoroutine(CreateBezierMissiles());
    }

    #region GacRoutine
    private WaitForSeconds interval_wfs;
    private WaitForSeconds shot_interval_wfs;



    public IEnumerator CreateBezierMissiles()
    {
        // The game state is checked once, before the first shot, and not again between shots.
        if (Infinity_mode_game_manager.instance.state == Combat_state.Game_over || Infinity_mode_game_manager.instance.state == Combat_state.Game_clear)
        {
            yield break;
        }

        var _shotCount = shot_amounts;


        // With shot_amounts 5 and m_shotCountEveryInterval 2, shots go out as 2, 2 and 1. Each
        // shot is followed by shot_interval_wfs, and each burst, including the last, by
        // interval_wfs.
        while (_shotCount > 0)
        {
            for (int i = 0; i < m_shotCountEveryInterval; i++)
            {
                if (_shotCount > 0)
                {
                    // 수정한 부분 : 현재 에임 방향을 기준으로 발사합니다. 
                    Vector2 initialDir = TopDown_custom_myCharacter.instance.myCurrentCustomMainWeaponAimScript.CurrentAimAbsolute;

                    // With a gamepad under full auto-aim, auto_aim_dir replaces the aim here
                    // without checking aiming_at_automode, unlike the two single-missile methods.
                    if (Infinity_mode_game_manager.instance != null && Infinity_mode_game_manager.instance.auto_aim_mode == Auto_aim_mode.Full && Input_device_checker.instance.current_input == Input_type.GamePad)
                    {
                        Weapon_input_changer weapon_Input_Changer = TopDown_custom_myCharacter.instance.myCurrentCustomMainWeapon.GetComponent<Weapon_input_changer>();
                        if (weapon_Input_Changer != null)
                        {
                            initialDir = weapon_Input_Changer.auto_aim_dir.normalized;


                        }
                    }

                    Vector3 shootDir = initialDir.normalized;
                    float distance = shootCircleDistanceFromWeapon;

                    // For example, a weapon at (0,0) aiming (1,0) with a distance of 8 gives a
                    // centre of (8,0,0).
                    Vector3 circleCenter = transform.position + shootDir * distance;

                    // _shotCount is passed as the index with a total of 1, so the spread stays
                    // zero unless RandomSpread is on.
                    var nextGameObject = SpawnProjectile(bezierDamage, TopDown_custom_myCharacter.instance.transform.position, _shotCount, 1, true);
                    nextGameObject.transform.position = bezier_shoot_pos;
                    var bezier = nextGameObject.GetComponent<Bezier_projectile>();


                    // The landing point comes from CombatFomulas.Get_random_circle_point_position,
                    // using shootCircleRadius around the centre.
                    Vector3 randomCircleCenter = CombatFomulas.Get_random_circle_point_position(shootCircleRadius, circleCenter);


                    // Init starts the curve at the character's transform, moves the missile there
                    // and ends the curve at the scattered point. targetPos is what the missile
                    // turns to face.
                    bezier.Init(TopDown_custom_myCharacter.instance.transform, randomCircleCenter, m_speed, m_distanceFromStart, m_distanceFromEnd);
                    bezier.targetPos = randomCircleCenter;
                    bezier.weapon_script = this;
                    _shotCount--; ;

                    yield return shot_interval_wfs;
                }
            }
            yield return interval_wfs;
        }
        yield return null;
    }

    public void CreateSingleWolfBezierMissile()
    {
        // 수정한 부분 : 현재 에임 방향을 기준으로 발사합니다. 
        Vector2 initialDir = TopDown_custom_myCharacter.instance.myCurrentCustomMainWeaponAimScript.CurrentAimAbsolute;
        // Here auto_aim_dir replaces the aim only when aiming_at_automode is off.
        if (Infinity_mode_game_manager.instance != null && Infinity_mode_game_manager.instance.auto_aim_mode == Auto_aim_mode.Full && Input_device_checker.instance.current_input == Input_type.GamePad)
        {
            Weapon_input_changer weapon_Input_Changer = TopDown_custom_myCharacter.instance.myCurrentCustomMainWeapon.GetComponent<Weapon_input_changer>();
            if (weapon_Input_Changer != null && !weapon_Input_Changer.aiming_at_automode)
            {
                initialDir = weapon_Input_Changer.auto_aim_dir.normalized;
            }
        }

        Vector3 shootDir = initialDir.normalized;
        // Distance, damage, radius and explosion pooler come from weaponGunScript, while speed and
        // curve sizes come from this weapon.
        float distance = weaponGunScript.wolfShootDistance;

        Vector3 circleCenter = transform.position + shootDir * distance;

        var nextGameObject = SpawnProjectile(weaponGunScript.wolfDamage, TopDown_custom_myCharacter.instance.transform.position, 1, 1, true);
        nextGameObject.transform.position = bezier_shoot_pos;

        var bezier = nextGameObject.GetComponent<Bezier_projectile>();

        // Setting this lets Kill_projectile spawn the wolf explosion, provided the projectile's
        // explosionProjectile is on.
        bezier.explosionPooler = weaponGunScript.wolfExplosionPooler;


        Vector3 randomCircleCenter = CombatFomulas.Get_random_circle_point_position(weaponGunScript.wolfShootRadius, circleCenter);

        // Init does not touch targetPos, so setting it before Init gives the same result.
        bezier.targetPos = randomCircleCenter;
        bezier.Init(TopDown_custom_myCharacter.instance.transform, randomCircleCenter, m_speed, m_distanceFromStart, m_distanceFromEnd);
        bezier.weapon_script = this;

        
    }

    public void CreateAlpaWolfMissile()
    {
        // 수정한 부분 : 현재 에임 방향을 기준으로 발사합니다. 
        Vector2 initialDir = TopDown_custom_myCharacter.instance.myCurrentCustomMainWeaponAimScript.CurrentAimAbsolute;

        if (Infinity_mode_game_manager.instance != null && Infinity_mode_game_manager.instance.auto_aim_mode == Auto_aim_mode.Full && Input_device_checker.instance.current_input == Input_type.GamePad)
        {
            Weapon_input_changer weapon_Input_Changer = TopDown_custom_myCharacter.instance.myCurrentCustomMainWeapon.GetComponent<Weapon_input_changer>();
            if (weapon_Input_Changer != null && !weapon_Input_Changer.aiming_at_automode)
            {
                initialDir = weapon_Input_Changer.auto_aim_dir.normalized;
            }
        }

        Vector3 shootDir = initialDir.normalized;
        float distance = weaponGunScript.wolfShootDistance;

        Vector3 circleCenter = transform.position + shootDir * distance;

        var nextGameObject = SpawnProjectile(weaponGunScript.wolfDamage, TopDown_custom_myCharacter.instance.transform.position, 1, 1, true);
        nextGameObject.transform.position = bezier_shoot_pos;

        var bezier = nextGameObject.GetComponent<Bezier_projectile>();

        // Works like the single wolf missile but uses alpaExplosionPooler.
        bezier.explosionPooler = weaponGunScript.alpaExplosionPooler;


        // There is no scatter here, so the missile lands exactly at the centre, wolfShootDistance
        // along the aim.
        Vector3 targetCenter = circleCenter;


        bezier.targetPos = targetCenter;
        bezier.Init(TopDown_custom_myCharacter.instance.transform, targetCenter, m_speed, m_distanceFromStart, m_distanceFromEnd);
        bezier.weapon_script = this;
    }
    #endregion
    #endregion

}
