using System;
using System.Collections;
using System.Collections.Generic;
using Dorsatra.Roguelike.TopDown_Custom;
using MoreMountains.Feedbacks;
using UnityEngine;

public class Addon_drone_core_1_copyDrone : Addon_base
{
    public MMFeedbacks shootFeedbacks;

    //드론 생성
    public List<GameObject> Daggers = new List<GameObject>();
    public List<GameObject> WingMans = new List<GameObject>();

    public List<CopyDrone> allCopyDrones = new List<CopyDrone>();

    //드론 움직임 스크립트
    public List<SpaceshipAI> Drones_ai_scripts = new List<SpaceshipAI>();

    //생성된 드론 정보 저장
    private List<Custom_weapon> Daggers_weapons = new List<Custom_weapon>();
    private List<BoxCollider2D> drons_colliders = new List<BoxCollider2D>();
    private List<TopDown_custom_health> drons_health_scripts = new List<TopDown_custom_health>();

    WaitForSeconds settingWfs = new WaitForSeconds(0.3f);
    public int level_2_healthBonus = 20;

    public int copyDrone_damage = 40;
    private int initialCopyDroneDamage;
    public int level_3_added_damage = 40;

    public int copyDrone_shoot_amounts = 8;
    private int initial_drone_shoot_amounts = 8;
    WaitForSeconds droneBullet_interval = new WaitForSeconds(0.18f);
    public float droneShoot_interval = 2f;
    private float initial_droneShoot_interval = 2f;

    private bool setDagger = false;
    private bool setWingMans = false;
    private bool whirlwindCopyWeaponSet = false;
    public int orbitRange = 4;
    private Custom_aimingWeapon droneController;
    WaitForSeconds movingOrder_routine_wfs = new WaitForSeconds(4);
    WaitForSeconds bossMovingRoutine_wfs = new WaitForSeconds(2);
    WaitForSeconds droneShoot_routine_wfs;
    
    #if UNITY_EDITOR
    private void OnValidate()
    {
        droneController = GetComponent<Custom_aimingWeapon>();
    }
    #endif

    private void Awake()
    {
        initial_droneShoot_interval = droneShoot_interval;
        droneShoot_routine_wfs = new WaitForSeconds(droneShoot_interval);
        initialCopyDroneDamage = copyDrone_damage;
        initial_drone_shoot_amounts = copyDrone_shoot_amounts;
    }

    public override void Setting_addon_values()
    {
        base.Setting_addon_values();

        float atkSpeedBonus = TopDown_custom_myCharacter.character_status_base.atk_speed_bonus.Value;

        if (atkSpeedBonus <= 0)
        {
            atkSpeedBonus = 0.1f;
        }
        
        droneShoot_interval = CombatFomulas.Get_Cooldown_time(initial_droneShoot_interval);
        copyDrone_shoot_amounts =
            Mathf.RoundToInt((initial_drone_shoot_amounts +
                              Mathf.RoundToInt(TopDown_custom_myCharacter.character_status_base
                                  .projectile_amounts_bonus.Value)) * atkSpeedBonus);
        copyDrone_damage = Mathf.RoundToInt(initialCopyDroneDamage * TopDown_custom_myCharacter
            .character_status_base.droneDamageBonus.Value);

        droneShoot_routine_wfs = new WaitForSeconds(droneShoot_interval);
    }

    public override void Activate(TopDown_custom_myCharacter player)
    {
        base.Activate(player);

        #region 기존 또는 스킬 드론 생성

        Set_Daggers(player);
        player.droneParent.SetActive(true);
        player.droneParent.transform.position = player.myCurrentCustomMainWeapon.gameObject.transform.position;
        TopDown_custom_myCharacter.instance.Delegate_level_death += DeActiveDrones;
        #endregion
    }

    public void DeActiveDrones()
    {
        for (int i = 0; i < allCopyDrones.Count; i++)
        {
            allCopyDrones[i].gameObject.SetActive(false);
        }
    }
    public override void Deactive(TopDown_custom_myCharacter player)
    {
        base.Deactive(player);
    }

    public void SetWhirlwindCopyWeapon()
    {
        whirlwindCopyWeaponSet = true;
        for (int i = 0; i < Daggers.Count; i++)
        {
            Daggers[i].transform.parent = null;
            StartCoroutine(Dagger_moving_routine(Daggers[i]));
            
        }

        for (int i = 0; i < WingMans.Count; i++)
        {
            WingMans[i].transform.parent = null;
            StartCoroutine(Wingmans_moving_routine(WingMans[i]));
          
        }
    }
    public void Set_Daggers(TopDown_custom_myCharacter player)
    {
        for (int i = 0; i < Daggers.Count; i++)
        {
            //일단 무기 관련해서 모든 설정을 완료한다.
            Custom_weapon drone_weapon = Daggers[i].GetComponentInChildren<Custom_weapon>();
            drone_weapon.Custom_weapon_ObjectPooler = Addon_manager.instance.copyDroneBulletPooler;
            Daggers_weapons.Add(drone_weapon);
            Daggers_weapons[i].Initialization();
            
            //드론의 위치를 정함.
            Daggers[i].gameObject.transform.parent = null;
            Daggers[i].gameObject.transform.position = CombatFomulas.Get_circle_position(
                UnityEngine.Random.Range
                (
                    0,
                    (360)
                ), 4
                , player.transform.position);

            //get drone component
            BoxCollider2D drone_collider = Daggers[i].GetComponent<BoxCollider2D>();
            drons_colliders.Add(drone_collider);
            TopDown_custom_health health_script = Daggers[i].GetComponent<TopDown_custom_health>();
            drons_health_scripts.Add(health_script);
            
            Daggers[i].transform.parent = TopDown_custom_myCharacter.instance.daggersSpawnPos[i].transform;
            Daggers[i].transform.position = TopDown_custom_myCharacter.instance.daggersSpawnPos[i].transform.position;
            Daggers[i].transform.rotation = TopDown_custom_myCharacter.instance.daggersSpawnPos[i].transform.rotation;
            Daggers[i].gameObject.SetActive(true);


            if (SoulCodeManager.Instance.is_sap_copyDrone_on)
            {
                if (i < 2)
                {
                    //get sc_dron component
                    Custom_weapon sc_drone_weapon = SoulCodeManager.Instance.SC_copyDrones[i]
                        .GetComponentInChildren<Custom_weapon>();
                    sc_drone_weapon.Custom_weapon_ObjectPooler = SoulCodeManager.Instance.scCopyDronePooler;
                
                    ///sc_dron weapon setting
                    sc_drone_weapon.Initialization();
                    ///sc_dron object setting
                    SoulCodeManager.Instance.SC_copyDrones[i].transform.parent = TopDown_custom_myCharacter
                        .instance.SCdaggersSpawnPos[i]
                        .transform;
                    SoulCodeManager.Instance.SC_copyDrones[i].transform.position = TopDown_custom_myCharacter.instance
                        .SCdaggersSpawnPos[i]
                        .transform.position;
                    SoulCodeManager.Instance.SC_copyDrones[i].transform.rotation =
                        TopDown_custom_myCharacter.instance.SCdaggersSpawnPos[i]
                            .transform.rotation;
                    SoulCodeManager.Instance.SC_copyDrones[i].SetActive(true);
                }
            }
        }

        if (SoulCodeManager.Instance.is_sap_copyDrone_on)
        {
            StartCoroutine(SoulCodeManager.Instance.ScDroneShotRoutine());
        }
        StartCoroutine(Drone_Shot_routine(Daggers_weapons));

        
        for (int i = 0; i < WingMans.Count; i++)
        {
            BoxCollider2D drone_collider = WingMans[i].GetComponent<BoxCollider2D>();
            drons_colliders.Add(drone_collider);
            TopDown_custom_health health_script = WingMans[i].GetComponent<TopDown_custom_health>();
            drons_health_scripts.Add(health_script);
        }
    }
    
    public void Set_WingMans(TopDown_custom_myCharacter player)
    {
        for (int i = 0; i < WingMans.Count; i++)
        {
            //일단 무기 관련해서 모든 설정을 완료한다.
            Custom_weapon drone_weapon = WingMans[i].GetComponentInChildren<Custom_weapon>();
            drone_weapon.Custom_weapon_ObjectPooler = Addon_manager.instance.copyDroneBulletPooler;
            Daggers_weapons.Add(drone_weapon);
            drone_weapon.Initialization();
            
            //드론의 위치를 정함.
            WingMans[i].gameObject.transform.parent = null;
            WingMans[i].gameObject.transform.position = CombatFomulas.Get_circle_position(
                UnityEngine.Random.Range
                (
                    0,
                    (360)
                ), orbitRange
                , player.transform.position);

            WingMans[i].transform.parent = TopDown_custom_myCharacter.instance.wingmansSpawnPos[i].transform;
            WingMans[i].transform.position = TopDown_custom_myCharacter.instance.wingmansSpawnPos[i].transform.position;
            WingMans[i].transform.rotation = TopDown_custom_myCharacter.instance.wingmansSpawnPos[i].transform.rotation;
            WingMans[i].gameObject.SetActive(true);
        }

        StopAllCoroutines();
        if (whirlwindCopyWeaponSet)
        {
            SetWhirlwindCopyWeapon();
        }
        StartCoroutine(Drone_Shot_routine(Daggers_weapons));

        if (SoulCodeManager.Instance.is_sap_copyDrone_on)
        {
            StartCoroutine(SoulCodeManager.Instance.ScDroneShotRoutine());
        }
    }
    
    public IEnumerator Dagger_moving_routine(GameObject drone)
    {
        SpaceshipAI ai_script = drone.GetComponent<SpaceshipAI>();

        while (drone.activeInHierarchy)
        {
            Vector3 temp_value;

            //적 수가 3보다 많으면 드론이 플레이어 주변을 돈다.
            if (Infinity_mode_game_manager.instance.Active_enemies.Count > 3)
            {
                temp_value = CombatFomulas.Get_circle_position(
                    UnityEngine.Random.Range(0, 360)
                    , orbitRange, TopDown_custom_myCharacter.instance.transform.position);

                ai_script.ChangeFlyingStyle(SpaceshipAI.MovingType.OrbitPosition,
                    TopDown_custom_myCharacter.instance._health.Model.transform.position);
                ai_script.orbitTarget = temp_value;
            }
            else if(Infinity_mode_game_manager.instance.Active_enemies.Count != 0)
            {
                ai_script.ChangeFlyingStyle(SpaceshipAI.MovingType.MoveToPosition,
                    Infinity_mode_game_manager.instance.Active_enemies[UnityEngine
                            .Random.Range(0, (Infinity_mode_game_manager.instance.Active_enemies.Count))]
                        .character.transform.position);
                
            }

            if (!setDagger)
            {
                setDagger = true;
                
                yield return settingWfs;
            }
            else
            {
                yield return movingOrder_routine_wfs;
            }
        }
    }
    public IEnumerator Wingmans_moving_routine(GameObject drone)
    {
        SpaceshipAI ai_script = drone.GetComponent<SpaceshipAI>();
        while (drone.activeInHierarchy)
        {
            Vector3 temp_value;

            //적 수가 3보다 많으면 드론이 플레이어 주변을 돈다.
            if (Infinity_mode_game_manager.instance.Active_enemies.Count > 3)
            {
                temp_value = CombatFomulas.Get_circle_position(
                    UnityEngine.Random.Range(0, 360)
                    , orbitRange, TopDown_custom_myCharacter.instance.transform.position);

                ai_script.ChangeFlyingStyle(SpaceshipAI.MovingType.OrbitPosition,
                    TopDown_custom_myCharacter.instance._health.Model.transform.position);
                ai_script.orbitTarget = temp_value;
            }
            else if(Infinity_mode_game_manager.instance.Active_enemies.Count != 0)
            {
                ai_script.ChangeFlyingStyle(SpaceshipAI.MovingType.MoveToPosition,
                    Infinity_mode_game_manager.instance.Active_enemies[UnityEngine
                            .Random.Range(0, (Infinity_mode_game_manager.instance.Active_enemies.Count))]
                        .character.transform.position);
                
            }

            if (!setWingMans)
            {
                setWingMans = true;
                
                yield return settingWfs;
            }
            else
            {
                yield return movingOrder_routine_wfs;
            }
        }
    }

    public IEnumerator Drone_Shot_routine(List<Custom_weapon> drones)
    {
        while (Infinity_mode_game_manager.instance.state != Combat_state.Game_over &&
               Infinity_mode_game_manager.instance.state != Combat_state.Game_clear)
        {
            for (int i = 0; i < copyDrone_shoot_amounts; i++)
            {
                shootFeedbacks?.PlayFeedbacks();
                
                for (int a = 0; a < drones.Count; a++)
                {
                    drones[a].SpawnProjectile(copyDrone_damage, drones[a]._projectileSpawnTransform.position,1,1,true);
                }
                yield return droneBullet_interval;
            }
            yield return droneShoot_routine_wfs;
        }
    }

    public override void Level_up_and_set_value(int level)
    {
        base.Level_up_and_set_value(level);

        if (addon_level == 2)
        {
            CombatFomulas.Add_health_bonus_up(level_2_healthBonus);
        }

        else if (addon_level == 3)
        {
            initialCopyDroneDamage += level_3_added_damage;
        }
        else if (addon_level == 4)
        {
            Set_WingMans(TopDown_custom_myCharacter.instance);
        }
    }

    public override void Activate_level_1_button()
    {
        base.Activate_level_1_button();
        Addon_manager.instance.addon_Drone_Core_1_CopyDrone = this;
    }
}
