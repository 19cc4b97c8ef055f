/*
 * Shows a pooled ground warning where the child Catapult_weapon's projectiles will land, and
 * tracks it until it deactivates. The pool is found by object names at Start and the weapon lazily
 * on first use. A watcher coroutine clears the reference once the warning hides itself, and
 * OnDisable hides any warning still showing.
 */
using MoreMountains.Tools;
using UnityEngine;

public class Catapult_script : MonoBehaviour
{
    public float warning_range = 3f;
    public float warning_delay = 1f;
    public float warning_icon_size = 0.21f;
    private MMSimpleObjectPooler delay_warning_pool;
    private GameObject current_use_warning;
    private Catapult_weapon weapon;
    private Coroutine CheckWarningRoutine;

    void Start()
    {
        delay_warning_pool = GameObject.Find("Global_pools").transform.Find("Delay_attack_warning_pool").GetComponent<MMSimpleObjectPooler>();
    }

    public void Spawn_delay_warning_ui()
    {
        var delay_warn = delay_warning_pool.GetPooledGameObject();
        var delay_warn_logic = delay_warn.GetComponent<Delay_attack_warning_ui>();
        delay_warn_logic.range = warning_range;
        delay_warn_logic.delay = warning_delay;
        delay_warn_logic.icon_size = warning_icon_size;
        delay_warn_logic.Set_return_pool_time();
        if (weapon == null)
        {
            var weapons = gameObject.GetComponentsInChildren<Catapult_weapon>();
            if (weapons != null && weapons.Length > 0) weapon = weapons[0];
        }
        // Without a child Catapult_weapon the method stops here; the pooled warning has been
        // configured but is never placed or activated.
        if (weapon == null) return;
        // Set_arrive_point runs first so that projectiles_arrive_pos holds this shot's landing
        // spot.
        weapon.Set_arrive_point();
        delay_warn.transform.position = weapon.projectiles_arrive_pos;
        current_use_warning = delay_warn;
        delay_warn.SetActive(true);
        Check_warning_alive();
    }


    private void Check_warning_alive()
    {
        // Stopping the previous watcher keeps one coroutine per catapult, tracking only the newest
        // warning.
        if (CheckWarningRoutine != null)
        {
            StopCoroutine(CheckWarningRoutine);
        }
        CheckWarningRoutine = StartCoroutine(CheckWarning_ui());
    }

    private System.Collections.IEnumerator CheckWarning_ui()
    {
        if (current_use_warning != null)
        {
            while (current_use_warning.activeSelf)
            {
                yield return null;
            }
        }
        current_use_warning = null;
    }

    private void OnDisable()
    {
        if (current_use_warning != null)
        {
            current_use_warning.SetActive(false);
            current_use_warning = null;
        }
    }
}
