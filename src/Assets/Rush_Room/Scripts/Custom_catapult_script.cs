/*
 * Drives one catapult shot. Spawn_delay_warning_ui takes a warning marker from the shared pool and
 * configures it. It then aims the first Custom_catapult_weapon on this object at the Player-tagged
 * object, places the marker at the landing point and fires. A coroutine holds the marker until it
 * deactivates, and OnDisable hides a marker that is still showing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using MoreMountains.Tools;

public class Custom_catapult_script : MonoBehaviour
{
    public float warning_range = 3f;
    public float warning_delay = 1f;
    public float warning_icon_size = 0.21f;

    MMSimpleObjectPooler delay_warning_pool;

    GameObject current_use_warning;

    Custom_catapult_weapon weapon;

    Coroutine CheckWarningRoutine;

    // Start is called before the first frame update
    void Start()
    {
        delay_warning_pool = GameObject.Find("Global_pools").transform.Find("Delay_attack_warning_pool").GetComponent<MMSimpleObjectPooler>();
    }

    /// <summary>
    /// These values override the inspector defaults for every marker spawned afterwards.
    /// </summary>
    public void Setting_Affixes_Options(float range, float delay, float icon_size)
    {
        warning_range = range;
        warning_delay = delay;
        warning_icon_size = icon_size;
    }

    public void Spawn_delay_warning_ui()
    {
        // The pool is looked up again here in case this runs before Start.
        if (delay_warning_pool == null)
        {
            delay_warning_pool = GameObject.Find("Global_pools").transform.Find("Delay_attack_warning_pool").GetComponent<MMSimpleObjectPooler>();
        }
        GameObject obj = delay_warning_pool.GetPooledGameObject();
        Delay_attack_warning_ui testObjectUI = obj.GetComponent<Delay_attack_warning_ui>();
        testObjectUI.range = warning_range;
        testObjectUI.delay = warning_delay;
        testObjectUI.icon_size = warning_icon_size;

        testObjectUI.Set_return_pool_time();

        if (weapon == null)
        {
            Custom_catapult_weapon[] list_weapons = gameObject.GetComponents<Custom_catapult_weapon>();
            if ((list_weapons != null) && (list_weapons.Length > 0))
            {
                weapon = list_weapons[0];
            }
        }

        // Without a weapon, the pooled marker is never activated and nothing fires.
        if (weapon == null)
        {
            return;
        }

        Transform tr = GameObject.FindGameObjectWithTag("Player").transform;
        weapon.Set_arrive_point(tr.position);

        // This is read after Set_arrive_point, so the marker sits where the weapon reports it will
        // land.
        obj.transform.position = weapon.projectiles_arrive_pos;

        current_use_warning = obj;

        obj.SetActive(true);
        Check_warning_alive();
    }

    void Check_warning_alive()
    {
        // The previous tracker is stopped, so only the newest marker is tracked.
        if (CheckWarningRoutine != null)
        {
            StopCoroutine(CheckWarningRoutine);
        }
        weapon.WeaponUse();
        CheckWarningRoutine = StartCoroutine(CheckWarning_ui());
    }

    IEnumerator CheckWarning_ui()
    {
        if (current_use_warning != null)
        {
            while (current_use_warning.activeSelf)
            {
                yield return null;
            }
        }
        // The reference is cleared once the marker deactivates itself, so OnDisable won't hide a
        // marker that is already back in the pool.
        current_use_warning = null;
    }

    void OnDisable()
    {
        if(current_use_warning != null)
        {
            current_use_warning.SetActive(false);
            current_use_warning = null;
        }
    }
}
