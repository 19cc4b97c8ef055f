/*
 * While spinning is on, waits the current weapon's TimeBetweenUses, then turns the weapon's
 * transform a further angle about the z axis. Start_spin sets the flag and starts the loop.
 * Stop_spin clears it, and the loop ends after its current wait and resets the angle to zero.
 */
using System.Collections;
using System.Collections.Generic;
using MoreMountains.TopDownEngine;
using UnityEngine;

public class Spin_weapon : MonoBehaviour
{
    public float angle = 90f;
    protected bool is_spining;

    protected CharacterHandleWeapon handle;
    protected ProjectileWeapon weapon;
    protected float current_angle;

    void Start()
    {
        handle = GetComponent<CharacterHandleWeapon>();
        // Casts the held weapon to ProjectileWeapon; while it is null, the spin loop keeps looking
        // it up each frame.
        weapon = (ProjectileWeapon)handle.CurrentWeapon;
    }

    void Update()
    {

    }

    public void Start_spin()
    {
        is_spining = true;
        StartCoroutine(Spin_coroutine());
    }

    public void Stop_spin()
    {
        is_spining = false;
    }


    protected IEnumerator Spin_coroutine()
    {
        while (is_spining)
        {
            if (weapon == null)
            {
                weapon = (ProjectileWeapon)GetComponent<CharacterHandleWeapon>().CurrentWeapon;
                yield return null;
                continue;
            }
            yield return new WaitForSeconds(weapon.TimeBetweenUses);

            current_angle += angle;
            // Keeps the angle in [0, 360): 270 + 90 gives 0.
            current_angle %= 360f;
            Quaternion target_rotation = Quaternion.Euler(current_angle * Vector3.forward);

            // A Lerp factor of 1 returns target_rotation, so the weapon snaps to the new angle.
            weapon.transform.rotation = Quaternion.Lerp(weapon.transform.rotation, target_rotation, 1f);
        }

        current_angle = 0f;


    }
}
