using UnityEngine;

public class Whirlwind_collider_check : MonoBehaviour
{
    Weapon_whirlWind whirlwind_script;
    // Start is called before the first frame update
    void Start()
    {
        // This searches this object and its parents, and caches the first Weapon_whirlWind found.
        whirlwind_script = transform.GetComponentInParent<Weapon_whirlWind>();
    }
}
