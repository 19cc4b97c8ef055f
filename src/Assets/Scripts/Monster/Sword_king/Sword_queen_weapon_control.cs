/*
 * Controls the sword queen's weapons: a shield shooter, a blade storm and a sword dance weapon,
 * all given the parent Character as owner in Start. A per-frame coroutine copies this object's
 * rotation to the shield shooter and aims the blade storm straight at the brain's target, while
 * Update either tracks that target or spins freely. The other public methods start timed
 * rotations, shots and pattern changes, and several of them, along with their coroutines, stop
 * acting once the shield shooter's owner is dead.
 */
using Dorsatra.Roguelike.TopDown_Custom;
using MoreMountains.Feedbacks;
using MoreMountains.TopDownEngine;
using NodeCanvas.BehaviourTrees;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Sword_queen_weapon_control : Enemy_look_at_2D
{
    public GameObject[] weapons;
    public CharacterHandleWeapon handle_weapon;
    public ProjectileWeapon shield_shooter;
    public ProjectileWeapon blade_storm;
    public Transform sword_dance_weapon;
    public Transform projectile_spawn;
    public float sword_dance_rotate_time = 1f;
    public float main_current_ang;

    public float free_rot_speed = 10f;
    protected float current_ang = 90f;
    public bool is_chase_rot = false;
    public MMFeedbacks swordShootFeedbacks;

    public void Start()
    {
        Character owner = GetComponentInParent<Character>();


        shield_shooter.SetOwner(owner, handle_weapon);

        shield_shooter.SetProjectileSpawnTransform(projectile_spawn);

        blade_storm.SetOwner(owner, handle_weapon);

        sword_dance_weapon.GetComponent<ProjectileWeapon>().SetOwner(owner, handle_weapon);

        StartCoroutine(Set_weapon_dir());

        // The first shield shot fires two seconds after Start, through Shield_shoot_coroutine.
        Shield_shoot();
    }

    protected override void Update()
    {
        // Once the owner is dead this object is deactivated, which also stops its coroutines.
        if (shield_shooter.Owner.ConditionState.CurrentState == CharacterStates.CharacterConditions.Dead)
        {
            base.gameObject.SetActive(false);
        }

        if (look_stop)
            return;



        if (is_chase_rot)
        {
            Vector3 dir = brain.Target.position - transform.position;
            dir.Normalize();
            Determine_rotation(dir);
        }
        else
        {
            // Free spin at free_rot_speed degrees per second, wrapped back to 0 at 360. Lerp with
            // t of 1 returns target_angle exactly, so the inherited target transform snaps to it.
            current_ang += Time.deltaTime * free_rot_speed;
            if (current_ang >= 360.0f)
            {
                current_ang = 0f;
            }
            Quaternion target_angle = Quaternion.Euler(current_ang * Vector3.forward);
            target.transform.rotation = Quaternion.Lerp(transform.rotation, target_angle, 1.0f);
        }
    }

    public void Set_chase_rot(bool is_chase)
    {
        is_chase_rot = is_chase;
    }
    public void Change_shuriken_shoot_num()
    {
        // Random.Range with ints excludes 3, so each of the three patterns has an equal chance.
        // Fields that a pattern does not set keep the values from the last pattern, so pattern 1
        // keeps whatever Spread was set before.
        int num = UnityEngine.Random.Range(0, 3);

        if (num == 0)
        {
            // Two single shots 0.5 seconds apart with a fixed spread of 20 on z.
            blade_storm.UseBurstMode = true;
            blade_storm.ProjectilesPerShot = 1;
            blade_storm.BurstLength = 2;
            blade_storm.BurstTimeBetweenShots = 0.5f;
            blade_storm.Spread = new Vector3(0f, 0f, 20f);
            blade_storm.RandomSpread = false;
        }
        else if (num == 1)
        {
            // Two single shots 0.3 seconds apart, randomised within the current Spread.
            blade_storm.UseBurstMode = true;
            blade_storm.ProjectilesPerShot = 1;
            blade_storm.BurstLength = 2;
            blade_storm.BurstTimeBetweenShots = 0.3f;
            blade_storm.RandomSpread = true;
        }
        else if (num == 2)
        {
            // No burst: one volley of two projectiles with a spread of 30 on z.
            blade_storm.UseBurstMode = false;
            blade_storm.ProjectilesPerShot = 2;
            blade_storm.Spread = new Vector3(0f, 0f, 30f);
            blade_storm.RandomSpread = false;
        }
    }

    public void SwordShootFeedback()
    {
        swordShootFeedbacks?.PlayFeedbacks();
    }

    public void Shield_shoot()
    {
        if (shield_shooter.Owner.ConditionState.CurrentState == CharacterStates.CharacterConditions.Dead)
        {
            return;
        }

        StartCoroutine(Shield_shoot_coroutine());
    }

    private IEnumerator Shield_shoot_coroutine()
    {
        yield return new WaitForSeconds(2f);
        shield_shooter.WeaponInputStart();
    }

    public void Change_weapon(int idx)
    {
        // Every weapon is turned off first so only weapons[idx] stays active; idx must be a valid
        // index into weapons.
        for (int i = 0; i < weapons.Length; i++)
        {
            weapons[i].SetActive(false);
        }

        weapons[idx].SetActive(true);
    }

    public void Change_rotate_speed(float speed)
    {
        rotation_speed = speed;
    }

    public void Impale_sword_targeting(float time)
    {
        if (shield_shooter.Owner.ConditionState.CurrentState == CharacterStates.CharacterConditions.Dead)
        {
            return;
        }

        StartCoroutine(Look_coroutine(time));
    }

    public void Set_look_stop(bool isLook)
    {
        look_stop = isLook;
    }

    public void Slash()
    {
        if (shield_shooter.Owner.ConditionState.CurrentState == CharacterStates.CharacterConditions.Dead)
        {
            return;
        }

        StartCoroutine(Slash_coroutine());
    }

    protected IEnumerator Look_coroutine(float time)
    {
        float timer = 0f;

        while (timer < time)
        {
            if (shield_shooter.Owner.ConditionState.CurrentState == CharacterStates.CharacterConditions.Dead)
            {
                yield break;
            }

            Vector3 dir = brain.Target.position - transform.position;
            dir.Normalize();
            Determine_rotation(dir);
            // 57.29578 converts radians to degrees. The heading is stored in current_ang so a
            // later free spin in Update continues from the target's direction.
            float angle = Mathf.Atan2(dir.y, dir.x) * 57.29578f;

            current_ang = Mathf.Clamp(angle, -180f, 180f);

            yield return null;
            timer += Time.deltaTime;
        }
    }

    protected IEnumerator Slash_coroutine()
    {
        // One full turn in 0.2 seconds from the current z angle: starting at 45 the goal is 405,
        // and at 0.1 seconds the angle is 225.
        float start = transform.rotation.eulerAngles.z;
        float goal = start + 360;
        float timer = 0f;

        while (timer < 0.2f)
        {
            if (shield_shooter.Owner.ConditionState.CurrentState == CharacterStates.CharacterConditions.Dead)
            {
                yield break;
            }

            float angle = Mathf.Lerp(start, goal, timer / 0.2f);
            Determine_rotation(angle);
            timer += Time.deltaTime;
            yield return null;
        }
    }

    protected void Determine_rotation(float ang)
    {
        Quaternion target_angle = Quaternion.Euler(ang * Vector3.forward);

        Rotate(target_angle);
    }

    public void Determine_rotation_direct(Transform tr, bool is_main = false)
    {
        if (brain == null || brain.Target == null)
            return;

        Vector3 dir = (brain.Target.position - transform.position);
        dir.Normalize();
        float angle = Mathf.Atan2(dir.y, dir.x) * 57.29578f;

        if(is_main)
        {
            // Repeat wraps the angle into 0 to 360: a target straight below gives Atan2 -90 and
            // main_current_ang 270.
            main_current_ang = Mathf.Repeat(angle, 360f);
        }

        angle = Mathf.Clamp(angle, -180f, 180f);

        Quaternion target_angle = Quaternion.Euler(angle * Vector3.forward);
        tr.rotation = target_angle;

    }
    public void Determine_rotation(Transform tr, float angle)
    {
        // Returns without rotating when there is no brain or target.
        if (brain == null || brain.Target == null)
            return;

        // The remainder keeps the sign of angle, so 460 becomes 100 and -30 stays -30.
        Quaternion target_angle = Quaternion.Euler(angle % 360f * Vector3.forward);
        tr.rotation = target_angle;

    }

    protected IEnumerator Set_weapon_dir()
    {
        // Runs every frame from Start until the object is inactive or the owner dies, keeping the
        // blade storm aimed and main_current_ang up to date.
        while (gameObject.activeSelf)
        {
            if (shield_shooter.Owner.ConditionState.CurrentState == CharacterStates.CharacterConditions.Dead)
            {
                yield break;
            }


            shield_shooter.transform.rotation = transform.rotation;
            Determine_rotation_direct(blade_storm.transform, true);
            yield return null;
        }
    }

    public void Shield_shoot_stop()
    {
        shield_shooter.WeaponInputStop();
    }

    public void Rotate_sword_dance()
    {
        if (shield_shooter.Owner.ConditionState.CurrentState == CharacterStates.CharacterConditions.Dead)
        {
            return;
        }

        StartCoroutine(Rotate_sword_dance_co());
    }

    protected IEnumerator Rotate_sword_dance_co()
    {

        // Random start angle, then one full turn over sword_dance_rotate_time: with start 100 and
        // the default 1 second, the angle is 280 halfway and approaches 460, which
        // Determine_rotation reduces back to about 100.
        float start = UnityEngine.Random.Range(0f, 360f);
        float goal = start + 360f;
        float timer = 0f;

        while (timer < sword_dance_rotate_time)
        {
            if (shield_shooter.Owner.ConditionState.CurrentState == CharacterStates.CharacterConditions.Dead)
            {
                yield break;
            }

            float angle = Mathf.Lerp(start, goal, timer / sword_dance_rotate_time);
            Determine_rotation(sword_dance_weapon, angle);
            timer += Time.deltaTime;
            yield return null;
        }
    }
}
