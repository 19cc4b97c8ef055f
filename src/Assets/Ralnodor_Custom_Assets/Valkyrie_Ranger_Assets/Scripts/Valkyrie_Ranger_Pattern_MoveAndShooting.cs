/*
 * Runs a move-and-shoot attack pattern. Once the AI brain has a target, it configures the
 * projectile weapon with that target, this transform and the normal projectile speed, then applies
 * the speed for the current berserk state. Call_Shoot fires the weapon from its custom transform
 * and restores the walk speed captured in Start. ReFacing turns the character toward the target,
 * and death stops the waiting coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using MoreMountains.Tools;
using MoreMountains.TopDownEngine;

public class Pattern_MoveAndShooting : Berserk_Pattern
{
    [MMInspectorGroup("Shooting Options", true, 50)]
    public Custom_projectile_weapon projectile_weapon;
    public float projectile_speed;
    public int projectile_count;
    public float projectile_lifeTime;

    [MMInspectorGroup("Berserk_Attack_Options", true, 30)]
    public float berserk_projectile_speed;

    protected override void Start()
    {
        base.Start();
        characterOrientation2D = GetComponent<CharacterOrientation2D>();
        // Captured once after base setup, so each shot can put WalkSpeed back to the value the
        // character started with.
        origin_walk_speed = my_movement.WalkSpeed;

        StartCoroutine(Wait_Target_Setting());
    }

    public void ReFacing()
    {
        // Without a face-to-target component, the character's orientation is left unchanged.
        if (null == face_To_Target_2D)
        {
            return;
        }
        face_To_Target_2D.is_fix_face = false;
        Vector3 direction = (ai_brain.Target.position - transform.position).normalized;
        // Only the sign of the x offset matters. A target to the right (x > 0) faces 1, and
        // anything else, including a target straight above or below, faces -1.
        characterOrientation2D.FaceDirection(direction.x > 0 ? 1 : -1);
    }

    public void Call_Shoot()
    {
        Shooting_Projectile();
    }

    public override void Berserk_Mode_Setting() 
    {
        if (is_berserk)
        {
            projectile_weapon.Setting_Weapon_Projectile_Speed(berserk_projectile_speed);
        }
        else
        {
            projectile_weapon.Setting_Weapon_Projectile_Speed(projectile_speed);
        }
    }

    IEnumerator Wait_Target_Setting()
    {

        // Polls once per frame until the brain has a target, because the weapon setup below needs
        // the target's transform.
        while (null == ai_brain.Target)
        {
            yield return null;
        }
        projectile_weapon.Setting_Weapon_Options(ai_brain.Target.transform, transform , projectile_speed);
        // Runs after Setting_Weapon_Options, so the speed for the berserk state is the last one
        // applied.
        Berserk_Mode_Setting();
    }


    float origin_walk_speed;
    float origin_force;
    SB_PolyNavAgent_with_TopDownEngine custom_nav_agent;
    CharacterOrientation2D characterOrientation2D;
    const string move_time_key = "MoveAndShoot_move_time";


    void Shooting_Projectile()
    {
        projectile_weapon.Weapon_Use_Custom_Transform();
        my_movement.WalkSpeed = origin_walk_speed;
        my_movement.ResetSpeed();
    }

    public override void On_Dead()
    {
        StopAllCoroutines();
    }
}
