/*
 * Adds projectile firing to the gem skill. Initialization finds the player's Character, its
 * current weapon, and a pooler on custom_weapon_model when none is assigned. SpawnProjectile takes
 * a pooled object, places it, sets its owner and damage, activates it, and only then aims it. With
 * mouse and keyboard it aims from this object's screen position toward the cursor. With other
 * input it uses the weapon's full auto-aim direction, the right stick, the movement direction, or
 * a random direction, in that order. A spread rotation is applied on top, either random within
 * plus or minus Spread or fanned evenly by projectile index.
 */
using Dorsatra.Roguelike.TopDown_Custom;
using Kryz.CharacterStats;
using MoreMountains.Tools;
using MoreMountains.TopDownEngine;
using MoreMountains.InventoryEngine;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// 무기 효과를 가진 스킬의 기본 틀
/// </summary>
public class Skill_custom_weapon : Skill_ability
{
    /// <summary>
    /// Falls back to the pooler on custom_weapon_model in Initialization.
    /// </summary>
    public MMSimpleObjectPooler skill_weapon_projectile_pooler;
    //투사체 소환 방향
    public Vector3 Spread = Vector3.zero;
    protected Character Owner;
    protected Weapon player_weapon;
    public Transform _projectileSpawnTransform;

    //--- 무기의 테스트용 슈팅 여부 --- //
    public bool shoot_testing = false;
    //투사체 퍼짐 sapwn 방향 조정 
    public bool RandomSpread;
    /// <summary>
    /// Per-axis Euler angles of the spread, overwritten on every spawn.
    /// </summary>
    public Vector3 _randomSpreadDirection;

    public bool is_random_aim_weapon = false;
    private Quaternion _lookRotation;

    //무기 시각화 여부
    public GameObject custom_weapon_model;

    //UI 카메라
    private Camera ui_cam;
    /// <summary>
    /// Looks up the GUI camera lazily, so the property works even when called before Start.
    /// </summary>
    protected Camera UI_cam
    {
        get
        {
            if (ui_cam == null)
            {
                ui_cam = GUIManager.Instance.GetComponent<Camera>();
            }
            return ui_cam;
        }
    }

    protected override void Start()
    {
        base.Start();
        Initialization();
        ui_cam = GUIManager.Instance.GetComponent<Camera>();
    }

    protected override void Initialization()
    {
        base.Initialization();
        // The owner is looked up only once, from the player character singleton.
        if (Owner == null)
        {
            Owner = TopDown_custom_myCharacter.instance.gameObject.GetComponent<Character>();
        }
        MoreMountains.TopDownEngine.CharacterHandleWeapon weaponHandler = Owner.GetComponent<CharacterHandleWeapon>();
        // player_weapon stays unset if the character holds no weapon at this point.
        if (weaponHandler != null && weaponHandler.CurrentWeapon != null)
        {
            player_weapon = weaponHandler.CurrentWeapon.GetComponent<Weapon>();
        }
        if (skill_weapon_projectile_pooler == null)
        {
            skill_weapon_projectile_pooler = custom_weapon_model.GetComponent<MMSimpleObjectPooler>();
        }
    }

    //테스트 모드이면 켜질 때 바로 초기화
    protected override void OnEnable()
    {
        base.OnEnable();
        // In test mode the skill initializes on every enable instead of only in Start.
        if (shoot_testing)
        {
            Initialization();
        }
    }

    //마우스 포인터 조준 입력 값에 따른 마우스 방향 조준
    public virtual void Aiming_by_mouse_pointer()
    {
        Vector3 direction = TopDown_custom_myCharacter.instance.main_camera.ScreenToWorldPoint(Input.mousePosition) - TopDown_custom_myCharacter.instance.transform.position;
        Vector3 norDirection = direction.normalized;
        //z 방향 회전
        float angle = Mathf.Atan2(norDirection.y, norDirection.x) * Mathf.Rad2Deg;
        angle = Mathf.Clamp(angle, -180, 180);
        _lookRotation = Quaternion.Euler(angle * Vector3.forward);
        custom_weapon_model.transform.rotation = _lookRotation;
    }

    /// <summary>
    /// Spawns a new object and positions/resizes/orients it
    /// </summary>
    public GameObject SpawnProjectile(int damage, Vector3 spawnPosition, int projectileIndex, int totalProjectiles, bool triggerObjectActivation = true)
    {
        GameObject nextGameObject = skill_weapon_projectile_pooler.GetPooledGameObject();
        // Returns null when the pool has no object to give.
        if (nextGameObject == null) { return null; }
        if (nextGameObject.GetComponent<MMPoolableObject>() == null)
        {
            throw new System.Exception(gameObject.name + " is trying to spawn objects that don't have a PoolableObject component.");
        }
        nextGameObject.transform.position = spawnPosition;

        // A spawn transform, when set, replaces the spawnPosition argument.
        if (_projectileSpawnTransform != null)
        {
            nextGameObject.transform.position = _projectileSpawnTransform.position;
        }
        TopDown_custom_projectile projectile = nextGameObject.GetComponent<TopDown_custom_projectile>();
        if (Owner != null)
        {
            projectile.SetOwner(TopDown_custom_myCharacter.instance.gameObject);
        }
        // Damage goes to the touch-damage component if there is one, otherwise to the
        // cooldown-damage component.
        if (projectile._damageOnTouch != null)
        {
            projectile._damageOnTouch.DamageCaused = damage;
        }
        else if (projectile.damage_on_cooltime_script != null)
        {
            projectile.damage_on_cooltime_script.DamageCaused = damage;
        }
        nextGameObject.gameObject.SetActive(true);

        if (projectile != null)
        {
            if (RandomSpread)
            {
                _randomSpreadDirection.x = UnityEngine.Random.Range(-Spread.x, Spread.x);
                _randomSpreadDirection.y = UnityEngine.Random.Range(-Spread.y, Spread.y);
                _randomSpreadDirection.z = UnityEngine.Random.Range(-Spread.z, Spread.z);
            }
            else
            {
                // Spreads the shots evenly by index. With 3 projectiles and Spread.z of 30, the z
                // angles are -30, 0 and 30. A single shot gets no spread.
                if (totalProjectiles > 1)
                {
                    _randomSpreadDirection.x = MMMaths.Remap(projectileIndex, 0, totalProjectiles - 1, -Spread.x,
                        Spread.x);
                    _randomSpreadDirection.y =
                        MMMaths.Remap(projectileIndex, 0, totalProjectiles - 1, -Spread.y, Spread.y);
                    _randomSpreadDirection.z =
                        MMMaths.Remap(projectileIndex, 0, totalProjectiles - 1, -Spread.z, Spread.z);
                }
                else
                {
                    _randomSpreadDirection = Vector3.zero;
                }
            }
            Quaternion spread = Quaternion.Euler(_randomSpreadDirection);
            //씬내에서 마우스 커서 찾기 (coop 위해)
            MMUIFollowMouse mouse_pointer = FindObjectOfType<MMUIFollowMouse>();
            GameObject mouse_pointer_obj = null;
            if (mouse_pointer != null)
            {
                mouse_pointer_obj = mouse_pointer.gameObject;
            }
            //만약 현재 입력장치가 마우스 키보드라면 마우스 포인터에 대한 로직
            if (Input_device_checker.instance.current_input == Input_type.M_K)
            {
                Vector2 my_screen_pos = Camera.main.WorldToScreenPoint(transform.position);
                Vector2 mouse_screen_pos;
                if (mouse_pointer_obj != null)
                {
                    // The follow-mouse object lives in UI space, so it is projected through the
                    // GUI camera rather than the main camera.
                    mouse_screen_pos = UI_cam.WorldToScreenPoint(mouse_pointer_obj.transform.position);
                }
                else
                {
                    mouse_screen_pos = Input.mousePosition;
                }
                // Screen-space direction from this object toward the cursor.
                Vector3 direction = -((my_screen_pos - mouse_screen_pos).normalized);
                Quaternion dir = Quaternion.Euler(direction);
                projectile.SetDirection(spread * direction, dir, GetComponent<CharacterOrientation2D>().IsFacingRight);
            }
            //자동 조준에 대한 로직
            else
            {
                Weapon_input_changer auto_aim_manager = TopDown_custom_myCharacter.instance.myCurrentCustomMainWeapon.GetComponent<Weapon_input_changer>();
                // Uses the weapon's auto-aim direction only in full auto-aim mode and when the
                // weapon is not aiming by itself.
                if (auto_aim_manager != null && Infinity_mode_game_manager.instance != null && Infinity_mode_game_manager.instance.auto_aim_mode == Auto_aim_mode.Full && !auto_aim_manager.aiming_at_automode)
                {
                    projectile.SetDirection(spread * auto_aim_manager.auto_aim_dir, custom_weapon_model.transform.rotation, Owner.Orientation2D.IsFacingRight);
                }
                else
                {
                    Vector3 CurrentDir = TopDown_custom_myCharacter.instance.GetComponent<TopDownController2D>().CurrentDirection;
                    Vector3 dir = new Vector3(Input.GetAxisRaw("Player1_SecondaryHorizontal"), Input.GetAxisRaw("Player1_SecondaryVertical"));
                    // The right stick wins over the movement direction. If both are zero, a random
                    // unit direction is used.
                    Vector3 direction = (dir.magnitude) > 0 ? dir : CurrentDir;
                    if (CurrentDir.magnitude <= 0 && dir.magnitude <= 0)
                    {
                        direction = Random.insideUnitCircle.normalized;
                    }
                    projectile.SetDirection(spread * direction, custom_weapon_model.transform.rotation, Owner.Orientation2D.IsFacingRight);
                }

            }
        }
        // Runs the pool's spawn-complete hook unless the caller turns it off.
        if (triggerObjectActivation)
        {
            if (nextGameObject.GetComponent<MMPoolableObject>() != null)
            {
                nextGameObject.GetComponent<MMPoolableObject>().TriggerOnSpawnComplete();
            }
        }
        return nextGameObject;

    }
}
