/*
 * Gives the damage child its damage and its own life time, and hides the rock after lifetime
 * seconds. The two timers run independently.
 */
using UnityEngine;

public class Hammering_Rock : MonoBehaviour
{
    public Collider_TriggerEnter_Damage_Script dmg_script;

    int rock_damage;
    float dmg_obj_lifetime;

    public void Init(int dmg, float lifetime, float dmg_lifeTime)
    {
        Invoke("Destroy", lifetime);
        dmg_script.Init(dmg, dmg_lifeTime);
    }

    private void Destroy()
    {
        this.gameObject.SetActive(false);
    }
}
