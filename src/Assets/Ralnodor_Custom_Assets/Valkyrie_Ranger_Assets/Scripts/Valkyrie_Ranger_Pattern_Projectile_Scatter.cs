/*
 * Spawns a ring of pooled scatter projectiles around a pivot. Create_Projectile_Scatter spaces the
 * objects evenly around a circle from a random start angle and parents each one to the pivot. It
 * then hands each object the delay, rotation speed, per-volley count, lifetime, speed and target.
 * Berserk_Mode_Setting copies the normal or berserk options into the now_ fields that the spawn
 * loop reads.
 */
using UnityEngine;
using MoreMountains.Tools;

public class Pattern_Projectile_Scatter : Berserk_Pattern
{
    [MMInspectorGroup("ObjectPool", true, 50)]
    public MMSimpleObjectPooler scatter_object_pooler;

    [MMInspectorGroup("Spawn_Options", true, 50)]
    public Transform pivot_transform;
    public float transform_correction_value;

    public float scatter_life_time;

    [MMInspectorGroup("Pattern_Options", true, 50)]
    public float scatter_shoot_delay_time;
    public int create_scatter_count;
    public float scatter_rotate_speed;
    public int one_time_projectile_count;
    [MMInspectorGroup("Berserk_Pattern_Options", true, 50)]
    public float berserk_scatter_shoot_delay_time;
    public int berserk_create_scatter_count;
    public int berserk_one_time_projectile_count;
    public float berserk_projectile_speed;

    public override void On_Dead()
    {
        StopAllCoroutines();
    }

    /// <summary>
    /// Working values read by the spawn loop and filled by Berserk_Mode_Setting.
    /// </summary>
    int now_scatter_count;
    float now_projectile_speed;
    int now_one_time_projectile_count;
    float now_shoot_delay_time;

    public override void Berserk_Mode_Setting()
    {
        if (is_berserk)
        {
            now_scatter_count = berserk_create_scatter_count;
            now_projectile_speed = berserk_projectile_speed;
            now_shoot_delay_time = berserk_scatter_shoot_delay_time;
            now_one_time_projectile_count = berserk_one_time_projectile_count;
        }
        else
        {
            now_scatter_count = create_scatter_count;
            now_one_time_projectile_count = one_time_projectile_count;
            now_shoot_delay_time = scatter_shoot_delay_time;
        }
    }

    public void Create_Projectile_Scatter()
    {
        // A count of 0 means the settings have not been applied yet, so they are loaded here
        // before the ring spacing is computed.
        if (now_scatter_count == 0)
        {
            Berserk_Mode_Setting();
        }
        float now_angle = Random.Range(0f, 360f);
        // For example, 6 objects give 60 degrees between neighbours, so from a random start of 10
        // they sit at 10, 70, 130 and so on up to 310.
        float angle_interval_offset = 360f / now_scatter_count;
        for (int i = 0; i < now_scatter_count; i++)
        {
            GameObject projectile_game_obj = scatter_object_pooler.GetPooledGameObject();
            // When the pool runs dry, the rest of the ring is not spawned, and objects already
            // placed stay active.
            if (projectile_game_obj == null) { return; }
            if (projectile_game_obj.GetComponent<MMPoolableObject>() == null)
            {
                throw new System.Exception(gameObject.name + " is trying to spawn objects that don't have a PoolableObject component.");
            }

            Vector3 calcul_dir = new Vector2
                (Mathf.Cos(now_angle * Mathf.Deg2Rad), Mathf.Sin(now_angle * Mathf.Deg2Rad));

            // Each object sits transform_correction_value units out from the pivot along its ring
            // direction.
            Vector3 calcul_position = pivot_transform.position + calcul_dir * transform_correction_value;


            projectile_game_obj.gameObject.transform.position = calcul_position;
            // Parenting makes each object follow the pivot's transform as it moves.
            projectile_game_obj.transform.parent = pivot_transform;
            projectile_game_obj.GetComponent<Projectile_Scatter>().Init
                (now_shoot_delay_time, pivot_transform, scatter_rotate_speed, now_one_time_projectile_count
                , scatter_life_time,now_projectile_speed,ai_brain.Target.transform);

            // Activated only after Init, so the object starts with its settings in place.
            projectile_game_obj.gameObject.SetActive(true);
            now_angle += angle_interval_offset;
        }
    }

}
