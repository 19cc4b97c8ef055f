/*
 * Each time the projectile is enabled, rolls whether it becomes an upgraded carrot or resets to
 * normal values; the upgrade means more bounces, a larger scale, a higher speed and the upgrade
 * material. Awake records the base scale and speed, so repeated enables from a pool never compound
 * the multipliers. The Security_level_manager flag takes precedence over is_hard_mode. When
 * neither applies, the projectile keeps whatever values its last roll left.
 */
using System;
using MoreMountains.TopDownEngine;
using UnityEngine;
using Random = UnityEngine.Random;

public class Bunny_projectile_upgrade : MonoBehaviour
{
    public SpriteRenderer carrot;
    public BoxCollider2D damage_col_size;
    
    protected Vector2 normal_size;
    protected BouncyProjectile bounce;
    
    /// <summary>
    /// Percent chance: 30 becomes 0.3, and the upgrade wins when Random.value, in 0 to 1, is at
    /// most 0.3.
    /// </summary>
    public float change_chance = 30f;
    public Material normal_mat;
    public Material upgrade_mat;
    
    public float size_multiple = 2f;
    public Vector2Int normal_bounce = new Vector2Int(1, 1);
    public Vector2Int upgrade_bounce = new Vector2Int(3, 3);
    public float speed_multiple = 1.5f;
    protected float normal_speed;

    public bool is_hard_mode;
    public bool is_adam_bunny;
    
    private void Awake()
    {
        bounce = GetComponent<BouncyProjectile>();
        // Awake runs before OnEnable on the same object, so these base values are taken before any
        // scaling.
        normal_size = transform.localScale;
        normal_speed = bounce.Speed;
    }

    void Start()
    {
    }

    
    private void OnEnable()
    {
        if (Security_level_manager.Instance != null && Security_level_manager.Instance.is_parasol_first_middleBoss_upgrade)
        {
            if (change_chance*0.01f >= Random.value)
            {
                bounce.AmountOfBounces = upgrade_bounce;
                transform.localScale = normal_size * size_multiple;
                bounce.Speed = normal_speed * speed_multiple;
                // The adam variant keeps its material in this branch; the hard-mode branch below
                // always swaps it.
                if (!is_adam_bunny)
                    carrot.material = upgrade_mat;
            }
            else
            {
                bounce.AmountOfBounces = normal_bounce;
                transform.localScale = normal_size;
                bounce.Speed = normal_speed;
                if (!is_adam_bunny)
                    carrot.material = normal_mat;
            }
        }
        else if (is_hard_mode)
        {
            if (change_chance*0.01f >= Random.value)
            {
                bounce.AmountOfBounces = upgrade_bounce;
                transform.localScale = normal_size * size_multiple;
                carrot.material = upgrade_mat;
                bounce.Speed = normal_speed * speed_multiple;
            }
            else
            {
                bounce.AmountOfBounces = normal_bounce;
                transform.localScale = normal_size;
                carrot.material = normal_mat;
                bounce.Speed = normal_speed;
            }
        }
    }
}
