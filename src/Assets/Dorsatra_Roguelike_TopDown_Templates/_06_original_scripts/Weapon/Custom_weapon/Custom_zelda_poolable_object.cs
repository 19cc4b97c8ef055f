/*
 * A pooled remote bomb that, on Destroy, spawns a special explosion or, failing that flag, a
 * normal one at its position before the base Destroy.
 */
using UnityEngine;
using MoreMountains.Tools;

public class Custom_zelda_poolable_object : MMPoolableObject
{
    public Custom_weapon custom_model_weapon;


    private void Awake()
    {
        if (custom_model_weapon == null)
        {
            custom_model_weapon = GetComponent<Custom_weapon>();
        }
    }

    public override void Destroy()
    {
        if (custom_model_weapon.is_special_remote)
        {
            custom_model_weapon.Spawn_special_explosion(custom_model_weapon.special_bomb_damage,
                transform.position, 1, 1, true);

        }
        else if (custom_model_weapon.is_normal_remote)
        {
            custom_model_weapon.Spawn_normal_explosion(custom_model_weapon.normal_bomb_damage,
              transform.position, 1, 1, true);
        }

        // Runs after the explosion so the spawn reads this position first.
        base.Destroy();
    }
}
