/*
 * Boss pattern that scatters summoning portals around the map, and each portal keeps spawning
 * pooled minions at its own position until it is disabled. Pattern_NetherPortal takes a portal
 * from its pool and calls NetherPortal.Init before activating it, so the portal's OnEnable can
 * start the spawn loop; it also tracks live portals in a list. A NodeCanvas blackboard flag
 * reports whether more portals may be created. The flag turns false once the created count reaches
 * max_portal_spawn_count. It turns true again when the last portal unregisters itself from
 * OnDisable, or when all portals are destroyed. Each portal switches from imps to void wanderers
 * once the boss's current health falls to a set fraction of its maximum.
 */
using System.Collections;
using System.Collections.Generic;
using GALDETRA.UTILL;
using Dorsatra.Roguelike.TopDown_Custom;
using MoreMountains.Feedbacks;
using MoreMountains.Tools;
using UnityEngine;
using MoreMountains.TopDownEngine;
using DarkTonic.MasterAudio;

public class NetherPortal : MMMonoBehaviour
{
    [MMInspectorGroup("ObjectPool", true, 50)]
    public MMSimpleObjectPooler imp_monster_pool;
    public MMSimpleObjectPooler voidwanderer_monster_pool;
    
    /// <summary>
    /// Fraction of the boss's maximum health at or below which void wanderers replace imps.
    /// </summary>
    float voidwanderer_monster_spawn_ratio;
    float spawn_interval;
    /// <summary>
    /// Boss health at or below which void wanderers are spawned; derived in Init.
    /// </summary>
    int voidwanderer_spawn_health;

    Health master_health;
    Pattern_Rage rage_pattern;
    Pattern_NetherPortal nether_pattern;
    /// <summary>
    /// Stays false until Init runs, so a portal enabled straight from the pool without Init starts
    /// no spawn loop.
    /// </summary>
    bool is_Init = false;


    private void OnEnable()
    {
        if(!is_Init)
        {
            return;
        }
        StartCoroutine(Spawn_Mosnter());
    }
    private void OnDisable()
    {
        StopAllCoroutines();
        if(null == nether_pattern)
        {
            return;
        }
        // Lets the pattern drop this portal from its live list and possibly reopen portal
        // creation.
        nether_pattern.UnRegister_Spawned_Portal(gameObject);
    }

    public void Init(float wanderer_spawn_ratio, float spawn_interval,
        Health master_health, Pattern_Rage rage_pattern, Pattern_NetherPortal nether_pattern)
    {
        this.voidwanderer_monster_spawn_ratio = wanderer_spawn_ratio;
        this.spawn_interval = spawn_interval;
        this.master_health = master_health;
        this.rage_pattern = rage_pattern;
        this.nether_pattern = nether_pattern;
        // The cast to int truncates: maximum 1000 with ratio 0.25 gives 250, so boss health of 250
        // or less switches spawns to void wanderers.
        this.voidwanderer_spawn_health = (int)(master_health.MaximumHealth * voidwanderer_monster_spawn_ratio);
        is_Init = true;



        // Registers the portal itself as an active enemy with the map manager.
        Lormevan_map_manager.lormevan_instance.RegisterActiveEnemies(GetComponent<Dorsatra.Roguelike.Enemy_info>());
    }

    private IEnumerator Spawn_Mosnter()
    {
        
        while(true)
        {
            GameObject monster;
            // Health is re-read on each pass, so the minion type switches as soon as the boss
            // drops to the threshold.
            if(master_health.CurrentHealth <= voidwanderer_spawn_health)
            {
                monster = voidwanderer_monster_pool.GetPooledGameObject();
                if(null == monster)
                {
                    // An exhausted pool ends this portal's loop; it only restarts when the portal
                    // is enabled again.
                    yield break;
                }
                monster.transform.position = gameObject.transform.position;
                monster.SetActive(true);
            }
            else
            {
                monster = imp_monster_pool.GetPooledGameObject();
                if(null == monster)
                {
                    yield break;
                }
                monster.transform.position = gameObject.transform.position;
                monster.SetActive(true);
            }
            MasterAudio.PlaySoundAndForget("DragonCat_PotalSummon");
            // Every spawned minion, from either pool, must carry a Wizard_Minion and an Enemy_info
            // component, or these calls throw.
            monster.GetComponent<Wizard_Minion>().Register_Will_Rage_Monster(rage_pattern);
            Lormevan_map_manager.lormevan_instance.RegisterActiveEnemies(monster.GetComponent<Dorsatra.Roguelike.Enemy_info>());
            // Each portal spawns one minion per spawn_interval seconds.
            yield return new WaitForSeconds(spawn_interval);
        }
    }
}
public class Pattern_NetherPortal : Boss_Pattern
{
    #region Pattern_Settings
    [MMInspectorGroup("Pattern_Setting", true, 30)]
    public Pattern_Rage rage_pattern;

    [MMInspectorGroup("Pattern_Setting_Options", true, 30)]
    public MMSimpleObjectPooler pooler_portal_object;
    
    [MMInspectorGroup("Spawn_Options", true, 30)]
    public int max_portal_spawn_count; // 생성 해줄 수 있는 최대의 Portal 수
    public float spawn_interval_time; // 생성 간격
    public float voidwanderer_spawn_ratio;

    /// <summary>
    /// Portals currently active; entries are removed by NetherPortal.OnDisable through
    /// UnRegister_Spawned_Portal.
    /// </summary>
    List<GameObject> list_spawned_nether_portals = new List<GameObject>(); 
    /// <summary>
    /// Portals created since the last reset, compared with max_portal_spawn_count to gate creation.
    /// </summary>
    int spawned_portal_count = 0;

    #endregion

    NodeCanvas.Framework.Blackboard blackboard;
    Health health;
    /// <summary>
    /// Blackboard bool that is true while another portal may be created.
    /// </summary>
    const string max_count_key = "Is_not_max_portal_count";

    private void Awake()
    {
        blackboard = GetComponent<NodeCanvas.Framework.Blackboard>();
        // Starts open so the behaviour graph can create the first portal.
        blackboard.SetVariableValue(max_count_key, true);
        health = GetComponent<Health>();
    }
    protected override void Start()
    {
        base.Start();
        test_logic += Create_Portal;
    }
    public void Call_Destroy_All_Portal()
    {
        Destroy_All_Portal();
    }
    public void Call_Create_Portal()
    {
        Create_Portal();
    }

    public void UnRegister_Spawned_Portal(GameObject obj)
    {
        list_spawned_nether_portals.Remove(obj);
        // Acts only when the last live portal goes away: the count resets if the cap was reached,
        // and creation is allowed again. With a cap of 3, all three portals must be disabled
        // before a new round of three can start.
        if(list_spawned_nether_portals.Count == 0)
        {
            if (spawned_portal_count >= max_portal_spawn_count) spawned_portal_count = 0;
            blackboard.SetVariableValue(max_count_key, true);
        }
    }
    private void Create_Portal()
    {
        GameObject instance = pooler_portal_object.GetPooledGameObject();
        
        if(null == instance)
        {
            return;
        }
        // Fetches the blackboard and health here too if they are still unset when this runs.
        if(null == blackboard)
        {
            blackboard = GetComponent<NodeCanvas.Framework.Blackboard>();
        }
        if(null == health)
        {
            health = GetComponent<Health>();
        }

        // Init must come before SetActive(true), because NetherPortal.OnEnable only starts
        // spawning once Init has marked it initialised. The boss's own Health is passed so portals
        // can compare against its current health.
        instance.GetComponent<NetherPortal>().Init(voidwanderer_spawn_ratio, spawn_interval_time, health , rage_pattern, this);

        instance.transform.position = CircleMap_Rand_Pos.Get_RandPos_In_Map();
        MasterAudio.PlaySoundAndForget("DarkWizardPortalAppear");
        instance.SetActive(true);

        list_spawned_nether_portals.Add(instance);

        spawned_portal_count += 1;

        // This method does not refuse calls past the cap; it only reports the cap through the
        // blackboard flag. With a cap of 3, the third call sets the flag false.
        if (spawned_portal_count >= max_portal_spawn_count)
        {
            blackboard.SetVariableValue(max_count_key, false);
            return;
        }
    }
    private void Destroy_All_Portal()
    {
        // Iterates over a copy because disabling a portal runs its OnDisable, which removes it
        // from list_spawned_nether_portals through UnRegister_Spawned_Portal.
        foreach (GameObject gameObject in new List<GameObject>(list_spawned_nether_portals))
        {
            gameObject.SetActive(false);
        }
        // Resets the count and reopens creation directly, whether or not the portals' OnDisable
        // calls already did so.
        spawned_portal_count = 0;
        blackboard.SetVariableValue(max_count_key, true);
    }
  }
