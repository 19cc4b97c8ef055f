/*
 * A damage volume that hurts each Player-tagged object entering its trigger. It deactivates itself
 * life_time seconds after each enable, raising event_On_Disable first. After a hit it either
 * disables damage_collider, deactivates the whole object when is_only_one_time_damage is set, or
 * stays active to damage later entries.
 */
using UnityEngine;
using UnityEngine.Events;
using MoreMountains.TopDownEngine;
using MoreMountains.Feedbacks;

public class Collider_TriggerEnter_Damage_Script : MonoBehaviour
{
    int damage;
    public UnityEngine.Collider2D damage_collider;
    public bool if_hitted_collision_off;
    public bool is_only_one_time_damage;
    float life_time;

    public UnityEvent event_On_Disable;

    public void Set_Damage(int dmg)
    {
        damage = dmg;
    }

    public void Init(int damage, float life_time)
    {
        this.damage = damage;
        this.life_time = life_time;
    }

    private void OnEnable()
    {
        // The timer uses the life_time held at enable time. Init must run before SetActive(true),
        // otherwise the previous value is used.
        Invoke("SetActiveFalse", life_time);
    }

    private void SetActiveFalse()
    {
        if(event_On_Disable != null)
        {
            event_On_Disable.Invoke();
        }
        gameObject.SetActive(false);
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("Player"))
        {
            collision.gameObject.GetComponent<Health>().Damage(damage, this.gameObject, 0f, 1, transform.position);

            // This flag takes priority because it returns before the one-time check. With both
            // flags set, the object stays active with its collider off.
            if (if_hitted_collision_off)
            {
                if (null == damage_collider)
                    return;

                damage_collider.enabled = false;
                return;
            }

            if (is_only_one_time_damage)
            {
                this.gameObject.SetActive(false);
            }
        }
    }
}
