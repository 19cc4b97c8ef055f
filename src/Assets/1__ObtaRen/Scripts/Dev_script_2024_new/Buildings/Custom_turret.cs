/*
 * Runs a turret whose attack pattern comes from the player's hammer weapon. When enabled, it links
 * to the hammer. If enemies are already active or the lobby scene is loaded, it starts a loop that
 * shows the model chosen by the hammer's upgrade flags and passes the turret to the hammer's three
 * shoot actions in turn, waiting the hammer's attack interval after each one. Laser volleys pick a
 * random enemy nearby, draw a pooled line renderer from a muzzle to where that enemy stood, and
 * deal elemental damage. Beams still on screen are tracked so that disabling the turret hides
 * them.
 */
using System.Collections;
using System.Collections.Generic;
using Dorsatra.Roguelike.TopDown_Custom;
using DamageNumbersPro;
using DarkTonic.MasterAudio;
using DG.Tweening;
using MoreMountains.Feedbacks;
using MoreMountains.Tools;
using MoreMountains.TopDownEngine;
using PolyNav;
using UnityEngine;
using UnityEngine.SceneManagement;
using Random = UnityEngine.Random;

public class Custom_turret : Custom_weapon
{
    /// <summary>
    /// This is the source of the attack actions, upgrade flags, interval and particle pools. If it
    /// is not set, OnEnable fills it from the player's current main weapon. While it is null, the
    /// shoot loop only idles.
    /// </summary>
    public Weapon_hammer hammer_script;
    public Hammer_turret_health turret_health;

    public Rigidbody2D turret_rigidbody;

    // 터렛에서 발사하는 포지션을 구분짓기 쉽도록 포지션 퍼블릭으로 체크.

    public Transform physical_projectile_shoot_pos;
    public Transform electric_shoot_pos;
    public Transform fireball_shoot_pos;
    
    
    public Animator turret_animator;

    [MMInspectorGroup("터렛 모델",true,10)]
    public GameObject physical_turret;
    public GameObject fire_turret;
    public GameObject electric_turret;
    public GameObject summon_turret;


    [MMInspectorGroup("피드백",true,10)]
    public MMFeedbacks shootFeedback;
    public MMFeedbacks fire_shoot_feedback;
    public MMFeedbacks electricity_shoot_feedback;
    public MMFeedbacks fire_wave_feedback;
    public MMFeedbacks lightning_wave_feedback;
    public MMFeedbacks spike_explosion_feedback;
    public MMFeedbacks summon_feedback;

    public List<Transform> laser_poses = new List<Transform>();
    public List<GameObject> my_lasers = new List<GameObject>();

    public List<ParticleSystem> laser_particles = new List<ParticleSystem>();

    public int current_upgrade_wave_shoot_count;

    public bool is_main_summon_turret;
    public bool is_support_summon_turret;
    public bool is_initial_spawned;
    public MMFeedbacks elementalShootFeebacks;
    /// <summary>
    /// This is the shared 0.3 second pause between the two volleys of Elemental_Shoot_laser. It is
    /// cached so every wait reuses one object.
    /// </summary>
    private WaitForSeconds shoot_laser_wfs = new WaitForSeconds(0.3f);
    /// <summary>
    /// Scratch list for Find_random_nearest_target. It is cleared before that method returns, so it
    /// never carries enemies from one call to the next.
    /// </summary>
    private List<GameObject> current_activate_enemies = new List<GameObject>(100);
    /// <summary>
    /// Holds the beams Laser_shoot is drawing at the moment. OnDisable hides whatever is still
    /// listed, so no beam stays visible after the turret goes away.
    /// </summary>
    private List<GameObject> showing_lasers = new List<GameObject>();

    void Awake()
    {
        
    }

    void OnEnable()
    {
        // Initialization runs only once the player character exists.
        if (TopDown_custom_myCharacter.instance)
        {
            Initialization();
            
            
        }

        if (hammer_script == null)
        {
            hammer_script = TopDown_custom_myCharacter.instance.myCurrentCustomMainWeapon as Weapon_hammer;
        }

        // The shoot loop starts only if enemies are active at enable time or the lobby scene is
        // loaded. Otherwise enabling the turret does not start shooting.
        if (Infinity_mode_game_manager.instance != null)
        {
            if (Infinity_mode_game_manager.instance.Active_enemies.Count > 0)
            {
                if (hammer_script != null)
                {
                    StartCoroutine(Turret_shoot_routine());
                }
            }
        }

        if (SceneManager.GetActiveScene().name == "Lobby_scene")
        {
            if (hammer_script != null)
            {
                StartCoroutine(Turret_shoot_routine());
            }
        }

    }

    void OnDisable()
    {
        // Clears the main summon flag so that a turret re-enabled from a pool starts unflagged.
        is_main_summon_turret = false;
        foreach (var shown_laser in showing_lasers)
        {
            if (shown_laser != null) shown_laser.SetActive(false);
        }
        showing_lasers.Clear();
    }

   

    public void Electric_shoot_animation()
    {
        turret_animator.SetTrigger("Electric");
    }

    public IEnumerator Elemental_Shoot_laser()
    {
        // Fires two volleys 0.3 seconds apart. Each volley picks its own random target among
        // enemies within 20 units, so the two volleys can hit different enemies.
        for (int j = 0; j < 2; j++)
        {
            // Cleared on each volley so that my_lasers holds only the current volley's beams.
            my_lasers.Clear();
            List<GameObject> enemies = CombatFomulas.Get_nearest_enemies(20f, transform.position);
            if (enemies.Count > 0)
            {
                var target_health = enemies[Random.Range(0, enemies.Count)].GetComponent<TopDown_custom_health>();
                elementalShootFeebacks?.PlayFeedbacks();
                if (target_health != null)
                {

                    // Fires from laser_poses[0] and plays laser_particles[0], so both lists need
                    // at least one entry.
                    for (int i = 0; i < 1; i++)
                    {
                        var laser = Addon_manager.instance.droneLaserPooler.GetPooledGameObject();
                        my_lasers.Add(laser);
                        StartCoroutine(Laser_shoot(laser, laser_poses[i], target_health));
                        laser_particles[i].Play();
                        // The hit effect follows the hammer's 2_3 flag. When the flag is off it
                        // comes from the shared gun-hit pool, and when it is on it comes from the
                        // hammer's lightning particle pool.
                        if (hammer_script._isElemental_turret_2_3 == false)
                        {
                            if (GlobalPoolManager.instance.gun_hit_particle_pooler != null)
                            {
                                var particle = GlobalPoolManager.instance.gun_hit_particle_pooler
                                    .GetPooledGameObject();
                                particle.transform.position = target_health.transform.position;
                                particle.SetActive(true);
                            }

                        }
                        else  
                        {
                            var particle = hammer_script.lightning_projectile_particle_pooler
                                .GetPooledGameObject();
                            particle.transform.position = target_health.transform.position;
                            particle.SetActive(true);
                        }
                    }

                    // Damage is derived from the character's base status and the hammer's
                    // elemental_2_1_damage, then truncated to an int. It is applied once per
                    // volley at the moment of firing, not over the beam's lifetime.
                    int damage = (int)CombatFomulas.Calculate_Elemental_attack_instant_damage(
                        TopDown_custom_myCharacter.character_status_base, hammer_script.elemental_2_1_damage, false);
                    target_health.Damage(damage, hammer_script.upgrade_chain_lightning_attacker, 0f, 0f,
                        transform.position, false);
                    
                }


            }

            yield return shoot_laser_wfs;
        }

    }

    /// <summary>
    /// Draws the beam each frame for about 0.45 seconds, or until the turret becomes inactive. It
    /// then removes the beam from showing_lasers and deactivates it.
    /// </summary>
    IEnumerator Laser_shoot(GameObject laser, Transform shoot_pos, Health target_pos)
    {
        LineRenderer line = laser.GetComponent<LineRenderer>();
        laser.SetActive(true);
        showing_lasers.Add(laser);
        float shoot_time = 0.45f;
        float timer = 0f;
        // The target position is read once, so the beam's far end stays where the enemy was while
        // the muzzle end follows the turret every frame.
        Vector3 targetPos = target_pos.transform.position;
        
        while (gameObject.activeInHierarchy && timer <= shoot_time)
        {
            timer += Time.deltaTime;
            line.SetPosition(0, shoot_pos.position);
            line.SetPosition(1, targetPos);
            yield return null;
        }

        showing_lasers.Remove(laser);
        laser.SetActive(false);
    }
    protected override void Start()
    {
        base.Start();


    }


    

    /// <summary>
    /// Repeats while the component is enabled. One cycle runs three actions, each followed by
    /// attack_RoutineWfs, so a cycle lasts three intervals. Change_model runs before each action so
    /// that upgrades gained mid-cycle appear by the next shot.
    /// </summary>
    private IEnumerator Turret_shoot_routine()
    {
        while (enabled)
        {
            if (hammer_script != null)
            { 
                Change_model();
                
                hammer_script.First_shoot_action(this);
                yield return hammer_script.attack_RoutineWfs;
                
                Change_model();
                
                hammer_script.Second_shoot_action(this);
                yield return hammer_script.attack_RoutineWfs;
                
                Change_model();
              
                hammer_script.Third_shoot_action(this);
                yield return hammer_script.attack_RoutineWfs;
            }
            else
            {
                // Without a hammer it waits one frame and checks again.
                yield return null;
            }
        }
    }

    /// <summary>
    /// Only turns models on and never turns one off. If several flags are set, several models end
    /// up active. Model references that are null are skipped.
    /// </summary>
    public void Change_model()
    {
        if(hammer_script._isPhysical_turret_1_1 && physical_turret)
            physical_turret.SetActive(true);
        if(hammer_script._isElemental_turret_2_1 && electric_turret)
            electric_turret.SetActive(true);
        if(hammer_script._isElemental_turret_2_2 && fire_turret)
            fire_turret.SetActive(true);
        if(hammer_script._isSummon_turret_3_1 && summon_turret)
            summon_turret.SetActive(true);
        
    }

    public void Destroy_turret()
    {
        // Deactivates the parent object, so the turret has to sit under a parent that stands for
        // the whole building.
        gameObject.transform.parent.gameObject.SetActive(false);
    
    }


    /// <summary>
    /// First gathers enemies within 14 units into current_activate_enemies, then makes random picks
    /// from that list and removes each pick that fails the distance check. If no nearby pick is
    /// returned, it falls back to a random active enemy at any distance, or returns null when no
    /// enemies are active.
    /// </summary>
    public GameObject Find_random_nearest_target()
    {
    
        GameObject target = null;


        // Null entries are removed from the manager's active enemy list as the loop reaches them.
        for (var index = 0; index < Infinity_mode_game_manager.instance.active_enemies.Count; index++)
        {
            if (Infinity_mode_game_manager.instance.active_enemies[index] == null)
            {
                Infinity_mode_game_manager.instance.active_enemies.Remove(Infinity_mode_game_manager.instance
                    .active_enemies[index]);
                continue;
            }

            if ((Infinity_mode_game_manager.instance.active_enemies[index].transform.position - transform.position)
                .magnitude <= 14.0f && !current_activate_enemies
                    .Contains(Infinity_mode_game_manager.instance.active_enemies[index].character.gameObject))
            {
                current_activate_enemies.Add(
                    Infinity_mode_game_manager.instance.active_enemies[index].character.gameObject);
            }
        }


        if (target == null)
        {
            if (current_activate_enemies.Count != 0)
            {
                for (var index = 0; index < current_activate_enemies.Count; index++)
                {
                    var gameObject = current_activate_enemies[Random.Range(0, current_activate_enemies.Count)];


                    if ((gameObject.transform.position - transform.position).magnitude <= 14.0f)
                    {
                        target = gameObject;
                        current_activate_enemies.Clear();
                        return target;
                    }

                    current_activate_enemies.Remove(gameObject);
                }
            }
        }

        // Cleared here as well, before the fallback, so the scratch list is empty after every
        // call.
        current_activate_enemies.Clear();

        if (Infinity_mode_game_manager.instance.Active_enemies.Count > 0)
        {
            target = Infinity_mode_game_manager.instance.Active_enemies[
                Random.Range(0, Infinity_mode_game_manager.instance.Active_enemies.Count)].character.gameObject;
        }

        return target;
    }

    /// <summary>
    /// If the parent's position is not a valid point on the current PolyNav map, the parent is
    /// moved to the closest edge point. A valid position is left alone.
    /// </summary>
    public void Find_correct_pos()
    {
        Vector3 gameObject = this.gameObject.transform.parent.position;
        if (!PolyNav2D.current.PointIsValid(gameObject))
        {
            var point = PolyNav2D.current.GetCloserEdgePoint(gameObject);

            this.gameObject.transform.parent.position = point;
        }

    }
}
