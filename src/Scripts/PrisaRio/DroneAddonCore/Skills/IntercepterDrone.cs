/*
 * Controls an intercepter drone that flies out from the mothership and fires lasers along its
 * facing. OnEnable resets its timers, picks a point on a 3-unit ring around the mothership and
 * tweens there, prepares its weapons once, adds the scarab and poison weapons when those addons
 * are owned, swaps the model to match, and starts Shoot_laser. The laser loop deals one damage hit
 * per detection and draws two short pooled beams kept in my_lasers, which OnDisable hides;
 * OnDisable also drops the drone from myTeam. Update sets top speed by distance to the current
 * target.
 */
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.Contracts;
using Dorsatra.Roguelike.TopDown_Custom;
using DG.Tweening;
using MoreMountains.Tools;
using MoreMountains.TopDownEngine;
using UnityEngine;

public class IntercepterDrone : Drone
{
    public List<Custom_weapon> weapons = new List<Custom_weapon>();
    public List<IntercepterDrone> myTeam;
    public List<Transform> laser_poses = new List<Transform>();

    public List<GameObject> my_lasers = new List<GameObject>();
    public List<ParticleSystem> laser_particles = new List<ParticleSystem>();
    public Character target_character_script;
    public SpaceshipAI aiScript;
    public float BackUpTime;
    float backUpTimer;
    WaitForSeconds shoot_laser_wfs = new WaitForSeconds(1);
    WaitForSeconds findTargetWfs = new WaitForSeconds(1f);
    public Custom_weapon scarabWeapon;
    public bool GetScarab;
    public Custom_weapon poisonFloor;
    public bool GetPoison;
    public GameObject originModel;
    public GameObject poisonModel;
    private CircleCollider2D intercepterCollider;
    private TopDown_Custom_DamageOnTouch damageOnTouchScript;
    public float shoot_laser_detecting_distance;
    public LayerMask detecting_layer;
    /// <summary>
    /// Set by Set_weapons, so the bullet weapons are initialized on the first enable only.
    /// </summary>
    bool setWeapon;
    public bool backUp;

    private void Awake()
    {
        intercepterCollider = GetComponent<CircleCollider2D>();
        aiScript = GetComponent<SpaceshipAI>();
        damageOnTouchScript = GetComponent<TopDown_Custom_DamageOnTouch>();
    }

    private void OnEnable()
    {
        // Without the player instance, nothing is reset or started on this enable.
        if (TopDown_custom_myCharacter.instance == null)
        {
            return;
        }

        if (TopDown_custom_myCharacter.character_status_base == null)
        {
            TopDown_custom_myCharacter.instance.Set_character();
        }

        // Integer Random.Range excludes its top, so the base is 15 to 19 seconds scaled by
        // duration_bonus; e.g. 17 with a bonus of 1.5 gives 25.5.
        BackUpTime = UnityEngine.Random.Range(15, 20) * TopDown_custom_myCharacter.character_status_base.duration_bonus.Value;
        backUpTimer = 0;
        target_character_script = null;
        backUp = false;


        Vector3 ringPos = Vector3.zero;
        if (Addon_manager.instance && Addon_manager.instance.addon_Drone_Core_2_MotherShip)
        {
            // Picks a random angle on a circle of radius 3 around the mothership; without that
            // addon the destination stays at the world origin.
            ringPos = CombatFomulas.Get_circle_position(UnityEngine.Random.Range(0, 360), 3, Addon_manager.instance.addon_Drone_Core_2_MotherShip.motherShip.transform.position);
        }

        Vector3 direction = Vector3.Normalize(ringPos - transform.position);
        // Turns the drone toward its destination before the 1.2 s move, using the Z angle from
        // Atan2.
        var fixedDirection = Mathf.Clamp(Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg, -180, 180);
        Quaternion rotate = Quaternion.Euler(fixedDirection * Vector3.forward);
        transform.rotation = rotate;

        transform.DOMove(ringPos, 1.2f).onComplete += () =>
        {
        };

        if (TopDown_custom_myCharacter.instance != null && setWeapon == false)
        {
            Set_weapons();
        }

        if (Addon_manager.instance)
        {
            // Scarab setup runs once per drone, at mothership addon level 4, because GetScarab
            // stays true afterwards.
            if (Addon_manager.instance.addon_Drone_Core_2_MotherShip && Addon_manager.instance.addon_Drone_Core_2_MotherShip.addon_level == 4 && GetScarab == false)
            {
                //박격포가리기능(항성).
                GetScarab = true;
                scarabWeapon.Initialization();
                scarabWeapon.custom_hitable_explosion_pooler = Addon_manager.instance.interCepterScarabExplosionPooler;
                scarabWeapon.customHitableExplosionDamage = Addon_manager.instance.addon_Drone_Core_2_MotherShip.scarabDamage;
                if (damageOnTouchScript.hitParticle_onMe_Pooler == null)
                {
                    damageOnTouchScript.hitParticle_onMe_Pooler = GlobalPoolManager.instance.single_explosion_pooler;
                }
            }

            if (Addon_manager.instance.addon_Duo_Call_PoisonInterCepter && GetPoison == false)
            {
                GetPoison = true;
                //박격포가리기능(독).
                poisonFloor.Initialization();
                poisonFloor.custom_hitable_explosion_pooler = Addon_manager.instance.interCepterSmallPoisonFloorPooler;
                poisonFloor.customHitableExplosionDamage = Addon_manager.instance.addon_Duo_Call_PoisonInterCepter.poisonDamage;
                // The virus floor soul code adds 3 to the poison floor damage, applied once along
                // with the rest of this setup.
                if (SoulCodeManager.Instance.is_sas_virusFloor_on)
                {
                    poisonFloor.customHitableExplosionDamage += 3;
                }
            }

            // The model choice is redone on every enable, unlike the one-time weapon setup above.
            if (Addon_manager.instance.addon_Duo_Call_PoisonInterCepter)
            {
                poisonModel.SetActive(true);
                originModel.SetActive(false);
            }
            else
            {
                originModel.SetActive(true);
                poisonModel.SetActive(false);
            }
        }

        StartCoroutine(Shoot_laser());
    }

    private void OnDisable()
    {
        if (myTeam != null && myTeam.Contains(this))
        {
            myTeam.Remove(this);
        }

        if (my_lasers.Count > 0)
        {
            for (int x = 0; x < my_lasers.Count; x++)
            {
                my_lasers[x].SetActive(false);
            }
            my_lasers.Clear();
        }
    }

    public void Set_weapons()
    {
        for (int x = 0; x < weapons.Count; x++)
        {
            weapons[x].Initialization();

            // Every weapon shares the addon manager's intercepter bullet pooler.
            weapons[x].Custom_weapon_ObjectPooler = Addon_manager.instance.intercepterBulletPooler;
        }

        setWeapon = true;
    }

    private IEnumerator Shoot_laser()
    {
        // A fresh loop forgets beams from a previous run; OnDisable has already hidden them.
        my_lasers.Clear();
        while (true)
        {
            shoot_laser_wfs = new UnityEngine.WaitForSeconds(Random.Range(0.5f, 1.5f));
            var dir = transform.up;
            // Casts along the drone's local up axis to the first collider on detecting_layer
            // within shoot_laser_detecting_distance.
            RaycastHit2D laserHit = Physics2D.Raycast(transform.position, dir, shoot_laser_detecting_distance, detecting_layer);
            if (laserHit.collider != null)
            {
                var laserTarget = laserHit.collider.GetComponent<TopDown_custom_health>();
                // The shooting feedback plays for any collider hit, even one without health.
                Addon_manager.instance.addon_Drone_Core_2_MotherShip.intercepterShootingFeedback?.PlayFeedbacks();

                if (laserTarget != null)
                {
                    // Two beams come from the first two laser_poses and laser_particles, so both
                    // lists need at least two entries; damage is dealt once after them.
                    for (int x = 0; x < 2; x++)
                    {
                        GameObject laser = Addon_manager.instance.addon_Drone_Core_2_MotherShip.intercepterLaserPooler.GetPooledGameObject();
                        my_lasers.Add(laser);
                        StartCoroutine(Laser_shoot(laser, laser_poses[x], laserTarget));
                        laser_particles[x].Play();
                        if (GlobalPoolManager.instance.blue_nova_hit_particle_pooler != null)
                        {
                            var bn = GlobalPoolManager.instance.blue_nova_hit_particle_pooler.GetPooledGameObject();
                            bn.transform.position = laserTarget.transform.position;
                            bn.SetActive(true);
                        }
                    }
                    var finalDamage = CombatFomulas.Calculate_Call_attack_damage(TopDown_custom_myCharacter.character_status_base, Addon_manager.instance.addon_Drone_Core_2_MotherShip.intercepter_damage);
                    laserTarget.Damage((int)finalDamage, Addon_manager.instance.addon_Drone_Core_2_MotherShip.intercepter_attacker, 0, 0, transform.position, false);
                }
            }

            yield return shoot_laser_wfs;
        }
    }

    IEnumerator Laser_shoot(GameObject laser, Transform shoot_pos, Health target_pos)
    {
        LineRenderer line = laser.GetComponent<LineRenderer>();
        laser.SetActive(true);

        float shoot_time = 0.45f;
        float timer = 0;
        // The end point is captured at fire time, so the beam stays where the target was instead
        // of following it.
        Vector3 targetPos = target_pos.transform.position;
        // The beam lasts about 0.45 s, or ends early when the drone is deactivated; the last frame
        // can run past by up to one deltaTime.
        while (gameObject.activeInHierarchy && timer <= shoot_time)
        {
            timer += Time.deltaTime;
            line.SetPosition(0, shoot_pos.position);
            line.SetPosition(1, targetPos);
            yield return null;
        }

        laser.SetActive(false);
    }

    // Update is called once per frame
    private void Update()
    {
        // Speed adapts only while a target is set and the drone is not backing up: 12 within 10
        // units, 7 farther away.
        if ((target_character_script && backUp == false))
        {
            if (Vector3.Distance(target_character_script.transform.position, transform.position) < 10f)
            {
                aiScript.acceleration.maxSpeed = 12f;
            }
            else
            {
                aiScript.acceleration.maxSpeed = 7f;
            }
        }
    }
}
