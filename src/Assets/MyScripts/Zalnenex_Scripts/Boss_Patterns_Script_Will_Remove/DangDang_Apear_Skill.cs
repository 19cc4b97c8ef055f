/*
 * Controls a summoned skill object. On enable it takes a stored scale, and it disables itself
 * after life_time. Skill_Appear turns on its damage child after a delay. Setting_Damage_Script
 * detaches the object from its parent, resets its scale to one and configures the damage script.
 * Will_Scale_Up only stores the scale to apply on the next enable. Decrease_Main_DangDang_Damage
 * forwards damage taken here to main_health.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using MoreMountains.TopDownEngine;

public class DangDang_Apear_Skill : MonoBehaviour
{
    public float life_time;
    private Vector3 will_scale_up_val = Vector3.one;
    public Collider_TriggerEnter_Damage_Script skill_damage_script;
    public TopDown_custom_health main_health;

    TopDown_custom_health health;

    void Start()
    {
        health = GetComponent<TopDown_custom_health>();
    }

    private void OnEnable()
    {
        transform.localScale = will_scale_up_val;
        // Each enable schedules its own shutdown using the life_time value at that moment.
        Invoke("Disable", life_time);
    }

    public void Decrease_Main_DangDang_Damage()
    {
        // Applies this object's last recorded damage to main_health without showing floating text.
        main_health.Damage_Except_Floating_Text(health.LastDamage, this.gameObject, 0f, 0f, transform.position, false);
    }

    public void Skill_Damage_Set(int dmg)
    {
        skill_damage_script.Set_Damage(dmg);
    }

    public void Setting_Damage_Script(int damage, float time)
    {
        transform.parent = null;
        will_scale_up_val = Vector3.one;
        transform.localScale = Vector3.one;
        skill_damage_script.Init(damage, time);
    }

    public void Will_Scale_Up(Vector3 scale)
    {
        will_scale_up_val = scale;
    }

    public void Skill_Appear(float appear_delay_time)
    {
        StartCoroutine(Damage_Script_On(appear_delay_time));
    }

    private IEnumerator Damage_Script_On(float time)
    {
        yield return new WaitForSeconds(time);
        skill_damage_script.gameObject.SetActive(true);
    }

    private void Disable()
    {
        gameObject.SetActive(false);
    }
}
