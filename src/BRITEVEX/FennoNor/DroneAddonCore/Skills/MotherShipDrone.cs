/*
 * Keeps a mothership drone orbiting the player, scales it with the player's attack range, and
 * supplies laser routines that strike the first enemy found to its left or right. OnEnable starts
 * the orbit when the mothership addon is owned, and Update raises its top speed when it falls
 * behind. Each laser loop raycasts sideways at random intervals, draws two pooled beams that
 * follow the target while it stays active, and deals one damage hit per detection. Beams are
 * tracked in showing_lasers so OnDisable can switch off any still shown.
 */
using System.Collections;
using Dorsatra.Roguelike.TopDown_Custom;
using MoreMountains.TopDownEngine;
using UnityEngine;

public class MotherShipDrone : Drone
{
    private SpaceshipAI aiScript;
    public float orbitDistance = 3f;
    WaitForSeconds setWfs = new WaitForSeconds(0.3f);
    public Vector3 originScale = new Vector3(1, 1, 1);
    /// <summary>
    /// Reassigned by both laser loops on each pass, so each yield waits a fresh random 0.5–1 s.
    /// </summary>
    WaitForSeconds shoot_left_laser_wfs = new WaitForSeconds(0.5f);

    public GameObject originModel;
    public GameObject crushModel;

    public Transform[] leftShootPoses;
    public ParticleSystem[] leftShootParticles;

    public Transform[] rightShootPoses;
    public ParticleSystem[] rightShootParticles;

    public float shoot_laser_detecting_distance;
    public LayerMask detecting_layer;
    /// <summary>
    /// Beams currently drawn by Laser_shoot; OnDisable hides and clears them, because coroutines on
    /// a deactivated object stop before reaching their own cleanup.
    /// </summary>
    private System.Collections.Generic.List<GameObject> showing_lasers = new System.Collections.Generic.List<GameObject>();

    private void Awake()
    {
        aiScript = GetComponent<SpaceshipAI>();
    }

    private void OnEnable()
    {
        if (Addon_manager.instance.addon_Drone_Core_2_MotherShip)
        {
            OrbitPlayer();
        }

        // Scale is multiplied by the attack range bonus: a bonus of 1.5 with originScale 1 gives a
        // scale of 1.5. It is recomputed on each enable, so bonus changes take effect on the next
        // activation.
        gameObject.transform.localScale = originScale * TopDown_custom_myCharacter.character_status_base.atk_range_bonus.Value;
    }

    private void OnDisable()
    {
        foreach (var shown_laser in showing_lasers)
        {
            if (shown_laser != null) shown_laser.SetActive(false);
        }
        showing_lasers.Clear();
    }

    private void Update()
    {
        // More than 7 units from the player the top speed is 13; nearer, it drops back to 10.
        if (Vector3.Distance(TopDown_custom_myCharacter.instance.transform.position, transform.position) > 7)
        {
            aiScript.acceleration.maxSpeed = 13f;
        }
        else
        {
            aiScript.acceleration.maxSpeed = 10f;
        }
    }

    public void OrbitPlayer()
    {
        // The orbit centre is the player's model transform, and orbitDistance is copied from this
        // component's field.
        aiScript.ChangeFlyingStyle(SpaceshipAI.MovingType.OrbitPosition, TopDown_custom_myCharacter.instance._health.Model.transform.position);
        aiScript.StartOrbittingTarget(TopDown_custom_myCharacter.instance._health.Model.transform);
        aiScript.orbitTransform = TopDown_custom_myCharacter.instance._health.Model.transform;
        aiScript.orbitDistance = orbitDistance;
    }

    private IEnumerator Shoot_left_laser()
    {
        while (true)
        {
            // The next pause is a random 0.5 to 1 s; float Random.Range can return either end.
            shoot_left_laser_wfs = new UnityEngine.WaitForSeconds(Random.Range(0.5f, 1f));
            Vector2 leftDir = -transform.right;
            // Only the first collider on detecting_layer within shoot_laser_detecting_distance to
            // the drone's left counts; a hit without TopDown_custom_health is ignored.
            RaycastHit2D laserHit = Physics2D.Raycast(transform.position, leftDir, shoot_laser_detecting_distance, detecting_layer);
            if (laserHit.collider != null)
            {
                var laserTarget = laserHit.collider.GetComponent<TopDown_custom_health>();

                if (laserTarget != null)
                {
                    // Two beams are drawn, one from each of the first two left shoot points, so
                    // leftShootPoses and leftShootParticles need at least two entries; damage
                    // below is applied once, not per beam.
                    for (int x = 0; x < 2; x++)
                    {
                        GameObject laser = Addon_manager.instance.addon_Drone_Core_2_MotherShip.intercepterLaserPooler.GetPooledGameObject();
                        StartCoroutine(Laser_shoot(laser, laserTarget.gameObject, leftShootPoses[x], laserTarget.transform));
                        leftShootParticles[x].Play();
                        if (GlobalPoolManager.instance.blue_nova_hit_particle_pooler != null)
                        {
                            var bn = GlobalPoolManager.instance.blue_nova_hit_particle_pooler.GetPooledGameObject();
                            bn.transform.position = laserTarget.transform.position;
                            bn.SetActive(true);
                        }
                    }
                    // Call-type damage is truncated to an int by the cast, e.g. 12.8 becomes 12.
                    var finalDamage = CombatFomulas.Calculate_Call_attack_damage(TopDown_custom_myCharacter.character_status_base, Addon_manager.instance.addon_Drone_Core_2_MotherShip.intercepter_damage);
                    laserTarget.Damage((int)finalDamage, Addon_manager.instance.addon_Drone_Core_2_MotherShip.intercepter_attacker, 0, 0, transform.position, false);
                }
            }

            yield return shoot_left_laser_wfs;
        }
    }

    private IEnumerator Shoot_right_laser()
    {
        while (true)
        {
            shoot_left_laser_wfs = new UnityEngine.WaitForSeconds(Random.Range(0.5f, 1f));
            // Mirrors the left loop along transform.right, using the right shoot points and
            // particles.
            Vector2 leftDir = transform.right;
            RaycastHit2D laserHit = Physics2D.Raycast(transform.position, leftDir, shoot_laser_detecting_distance, detecting_layer);
            if (laserHit.collider != null)
            {
                var laserTarget = laserHit.collider.GetComponent<TopDown_custom_health>();

                if (laserTarget != null)
                {
                    for (int x = 0; x < 2; x++)
                    {
                        GameObject laser = Addon_manager.instance.addon_Drone_Core_2_MotherShip.intercepterLaserPooler.GetPooledGameObject();
                        StartCoroutine(Laser_shoot(laser, laserTarget.gameObject, rightShootPoses[x], laserTarget.transform));
                        rightShootParticles[x].Play();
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

            yield return shoot_left_laser_wfs;
        }
    }

    private IEnumerator Laser_shoot(GameObject laser, GameObject target, Transform shoot_pos, Transform target_pos)
    {
        LineRenderer line = laser.GetComponent<LineRenderer>();
        laser.SetActive(true);
        showing_lasers.Add(laser);

        // The beam stays until the target object becomes inactive, redrawn each frame between the
        // moving shoot point and the target.
        while (target.activeInHierarchy)
        {
            line.SetPosition(0, shoot_pos.position);
            line.SetPosition(1, target_pos.position);
            yield return null;
        }

        showing_lasers.Remove(laser);
        laser.SetActive(false);
    }
}
