/*
 * Deals area damage around a point at transform.position + offset. In tick mode it hits everything
 * in a circle or in its own collider every tick_time until tick_duration. Otherwise it runs
 * sequential_count passes whose radius grows by sequential_increase_range, scales range_vfx to
 * match and raises damage through Infinity_mode_data_manager when an ancestor has Enemy_info.
 * Damage starts the coroutine, and damage_on_enable runs it on every enable except the first.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Dorsatra.Roguelike;
using Dorsatra.Roguelike.TopDown_Custom;
using MoreMountains.Feedbacks;
using MoreMountains.Tools;
using MoreMountains.TopDownEngine;
using UnityEngine;
public class Range_damager : MMMonoBehaviour
{
    [MMInspectorGroup("기본정보", true, 10)]
    public Vector3 offset;
     
    public float range;
    public bool damage_on_enable = false;
    public bool use_collider = false;
    public bool use_ignore = false;
    public float ignore_range = 0f;
    public int damage;
    public LayerMask target_layer;
    public GameObject range_vfx;

    public MMFeedbacks damager_feedback;
    protected Collider2D col;

    /// <summary>
    /// The first OnEnable only sets this flag, so damage_on_enable fires from the second enable
    /// onward.
    /// </summary>
    protected bool is_init = false;
    
    [MMInspectorGroup("반복 관련 옵션", true, 11)]
    public int sequential_count = 1;
    public float sequential_time = 0.2f;
    public float tick_time = 0.1f;
    public float tick_duration = 1f;
    public float sequential_increase_range = 0f;
    
    [MMInspectorGroup("크기 증가 관련 옵션", true, 12)]
    public bool freeze_x_scale;
    public bool freeze_y_scale;
    public bool freeze_z_scale;
    
    [MMInspectorGroup("틱뎀 관련 옵션", true, 13)]
    public bool use_tick;


    protected void OnEnable()
    {
        
        if (!is_init)
        {
            is_init = true;
            return;
        }
        
        
        if (damage_on_enable)
        {
            Damage();
        }
    }


    public void Damage()
    {
        StartCoroutine(Sequential_damage_coroutine());
    }

    public void OnDrawGizmos()
    {
        Gizmos.color = Color.magenta;
        Gizmos.DrawWireSphere(transform.position + offset, range);
    }

    protected IEnumerator Sequential_damage_coroutine()
    {
        // Stays zero when there is no range_vfx; the restore at the end is skipped in that case
        // too.
        Vector3 origin_scale = Vector3.zero;
        
        if (range_vfx != null)
        {
            origin_scale = range_vfx.transform.localScale;
        }

        if (use_tick)
        {
            // One pass every tick_time seconds for as long as the summed tick_time stays below
            // tick_duration.
            for (float timer = 0; timer < tick_duration; timer += tick_time)
            {
                List<Collider2D> col_list = new List<Collider2D>();
                if (use_collider)
                {
                    if (col == null)
                    {
                        col = GetComponent<Collider2D>();
                    }

                    // Only layerMask is assigned, with useLayerMask left false, so this query is
                    // not filtered by layer; the bit test below removes colliders outside
                    // target_layer.
                    ContactFilter2D cache_contact = default;
                    cache_contact.layerMask = target_layer;
                    Physics2D.OverlapCollider(col, cache_contact, col_list);
                }
                else
                {
                    col_list = Physics2D.OverlapCircleAll(transform.position + offset, range, target_layer).ToList();
                }

                for (int i = 0; i < col_list.Count; i++)
                {
                    // Checks the collider's layer bit against the mask: layer 8 is bit 256, and a
                    // mask without that bit skips it.
                    if (use_collider && (((1 << col_list[i].gameObject.layer) & target_layer.value) == 0))
                    {
                        continue;
                    }

                    // ignore_range is measured from transform.position, not the offset centre, so
                    // targets within it are left out of the hit area.
                    if (use_ignore && (Vector3.Distance(col_list[i].transform.position, transform.position) < ignore_range))
                    {
                        continue;
                    }

                    if (col_list[i].GetComponent<Health>() != null)
                    {
                        // Tick damage uses the base damage, no invincibility and no reinforcement.
                        col_list[i].GetComponent<Health>().Damage(damage, gameObject, 0.2f, 0f, Vector3.zero);
                    }
                }

                yield return new WaitForSeconds(tick_time);
            }
        }
        else
        {
            // The radius grows each pass: range 2, increase 1 and a count of 3 give radii 2, 3 and
            // 4.
            for (int i = 0; i < sequential_count; i++)
            {
                Collider2D[] hits = Physics2D.OverlapCircleAll(transform.position + offset, 
                    range + (i * sequential_increase_range), target_layer);
            
                if (range_vfx != null)
                {
                    // The vfx scale factor is radius / range, so radius 3 with range 2 scales it
                    // by 1.5; frozen axes keep their original size.
                    float cache_increase = (range + (i * sequential_increase_range)) / range;
                    float x = freeze_x_scale ? origin_scale.x : origin_scale.x * cache_increase;
                    float y = freeze_y_scale ? origin_scale.y : origin_scale.y * cache_increase;
                    float z = freeze_z_scale ? origin_scale.z : origin_scale.z * cache_increase;
                   
                    range_vfx.transform.localScale = new Vector3(x, y, z);
                    range_vfx.GetComponent<ParticleSystem>().Play();
                    damager_feedback?.PlayFeedbacks();
                }
                
                
                for (int j = 0; j < hits.Length; j++)
                {

                 
                    if (use_ignore && (Vector3.Distance(hits[j].transform.position, transform.position) < ignore_range))
                    {
                        continue;
                    }

                    // Looks up the same ancestor on every hit, and the reinforcement scales the
                    // base damage.
                    Enemy_info enemy = Return_enemy_info();
                    int damage_value = damage;

                    if (enemy != null)
                    {
                        damage_value = Infinity_mode_data_manager.Instance.Reinforce_enemy_damage(enemy, damage);
                    }

                    if (hits[j].GetComponent<Health>() != null)
                    {
                        hits[j].GetComponent<Health>().Damage(damage_value, gameObject, 0.2f, 0f, Vector3.zero);
                    }
                }
                yield return new WaitForSeconds(sequential_time);
            }
        }

        // Puts the vfx back to its original size after the last pass.
        if (range_vfx != null)
        {
            range_vfx.transform.localScale = origin_scale;
        }
    }

    /// <summary>
    /// Walks up from the parent, not this object, and returns the nearest ancestor with Enemy_info,
    /// or null if none has one.
    /// </summary>
    protected Enemy_info Return_enemy_info()
    {
        Transform parents = transform;
        Enemy_info cache_enemy_info = null;

        while (parents.parent != null)
        {
            parents = parents.parent;
            cache_enemy_info = parents.GetComponent<Enemy_info>();

            if (cache_enemy_info != null)
            {
                break;
            }
        }

        return cache_enemy_info;
    }
}
