/*
 * Spawns falling rocks after a warning marker. Init stores counts, scale, lifetimes, damage and
 * warning settings, and Start finds the rock pool on this object and the shared warning pool by
 * scene path. Both must have run before any spawn. Each rock runs its own coroutine: show a pooled
 * warning at the spot, wait the warning delay, hide the warning, then take a rock from the pool,
 * initialise it and place it there. Create_Rocks scatters rocks over the map, while
 * Create_Rock_PlayerAround fans them across a 90-degree arc beyond the target.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using MoreMountains.Tools;

public class Rock_Fall_Weapon : MMMonoBehaviour
{
    float rock_fall_warning_range ;
    float rock_fall_warning_delay;
    float rock_fall_warning_icon_size;
    MMSimpleObjectPooler object_pool;
    MMSimpleObjectPooler delay_warning_pool;
    int rock_fall_count;
    float rock_scale;
    float rock_life_time;
    int rock_damage;
    bool is_running;


    float rock_dmg_lifeTime;

    public void Init(int rock_count, float rock_scale, float rock_lifetime, float rock_damage_lifetime,int dmg, float warning_range, float warning_delay, float warning_icon_size)
    {
        this.is_running = false;
        this.rock_dmg_lifeTime = rock_damage_lifetime;
        this.rock_fall_count = rock_count;
        this.rock_scale = rock_scale;
        this.rock_life_time = rock_lifetime;
        this.rock_damage = dmg;
        this.rock_fall_warning_range = warning_range;
        this.rock_fall_warning_delay = warning_delay;
        this.rock_fall_warning_icon_size = warning_icon_size; 
    }

    void Start()
    {
        object_pool = GetComponent<MMSimpleObjectPooler>();
        // Looks up a scene object named Global_pools with a child named Delay_attack_warning_pool.
        // The lookup happens only once, so both must exist when Start runs.
        delay_warning_pool = GameObject.Find("Global_pools").transform.Find("Delay_attack_warning_pool").GetComponent<MMSimpleObjectPooler>();
    }

    public void Create_Rocks()
    {

        // All coroutines start in the same frame, so every warning appears at once and all the
        // rocks land together after the delay.
        for(int i = 0; i < rock_fall_count; i++)
        {
            StartCoroutine(Create_Rock());
        }
    }
    public void Create_Rock_PlayerAround(Vector2 target_pos,float min_dis , float max_dis) {
        float angle = -45;
        // 90 / rock_fall_count is integer division. For example, 3 rocks step by 30 degrees,
        // giving -45, -15 and 15.
        float angle_interal = 90 / rock_fall_count;
        for(int i = 0; i < rock_fall_count; i++)
        {
            StartCoroutine(Create_Rock_Around_Player(target_pos, min_dis , max_dis , angle));
            angle += (angle_interal);
        }
    }


    IEnumerator Create_Rock_Around_Player(Vector2 targetPos, float min_dis, float max_dis, float angle)
    {
        float distance = UnityEngine.Random.Range(min_dis, max_dis);

        // The direction runs from this object through the target and continues past it, so rocks
        // land beyond the target as seen from here.
        Vector2 rad_dir = (Vector2)transform.position;
        // Calculate the direction from this object to the target position
        Vector2 direction = (targetPos - rad_dir).normalized;

        // Rotate the direction vector by the given angle
        Vector2 rotatedDirection = Quaternion.Euler(0f, 0f, angle) * direction;
        // Calculate the random position based on the target position and distance
        Vector2 randPos = targetPos + rotatedDirection * distance;
        // A point outside the current PolyNav map gets no warning and no rock, so fewer rocks than
        // requested can fall.
        if (!PolyNav.PolyNav2D.current.PointIsValid(randPos))
        {
            yield break;
        }
        GameObject current_use_warning = Spawn_delay_warning_ui(randPos);

        yield return new WaitForSeconds(rock_fall_warning_delay);
        // The warning is hidden before the pool request, so it disappears even when no rock is
        // available.
        current_use_warning.SetActive(false);

        GameObject obj = object_pool.GetPooledGameObject();
        // If the pool is empty, this rock is skipped without an error.
        if (obj == null) { yield break; }
        if (obj.GetComponent<MMPoolableObject>() == null)
        {
            throw new System.Exception(gameObject.name + " is trying to spawn objects that don't have a PoolableObject component.");
        }
        obj.GetComponent<Hammering_Rock>().Init(rock_damage, rock_life_time , rock_dmg_lifeTime);
        obj.transform.localScale = new Vector3(rock_scale, rock_scale , 0);
        obj.transform.position = randPos;
        // Activated last, so Hammering_Rock starts with the damage and lifetimes passed to Init.
        obj.SetActive(true);
    }

    IEnumerator Create_Rock()
    {
        Vector2 randPos = CircleMap_Rand_Pos.Get_RandPos_In_Map();
        GameObject current_use_warnin= Spawn_delay_warning_ui(randPos);

        yield return new WaitForSeconds(rock_fall_warning_delay);
        current_use_warnin.SetActive(false);

        GameObject obj = object_pool.GetPooledGameObject();
        if (obj == null) { yield break; }
        if (obj.GetComponent<MMPoolableObject>() == null)
        {
            throw new System.Exception(gameObject.name + " is trying to spawn objects that don't have a PoolableObject component.");
        }
        obj.GetComponent<Hammering_Rock>().Init(rock_damage, rock_life_time , rock_dmg_lifeTime);
        obj.transform.localScale = new Vector3(rock_scale, rock_scale , 0);
        obj.transform.position = randPos;
        obj.SetActive(true);
    }

    GameObject Spawn_delay_warning_ui(Vector3 arrive_pos)
    {
        // Range, delay and icon size are written before Set_return_pool_time and activation, so
        // the marker uses this weapon's values.
        GameObject obj = delay_warning_pool.GetPooledGameObject();
        Delay_attack_warning_ui current_use_warning = obj.GetComponent<Delay_attack_warning_ui>();
        current_use_warning.range = rock_fall_warning_range;
        current_use_warning.delay = rock_fall_warning_delay;
        current_use_warning.icon_size = rock_fall_warning_icon_size;
        current_use_warning.Set_return_pool_time();
        obj.transform.position = arrive_pos;
        obj.SetActive(true);
        return obj;
    }
}
