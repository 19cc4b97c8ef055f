/*
 * Spawns range indicators from child pools through a static instance. Awake publishes the instance
 * and Start gathers the child poolers, so Spawn_range_ui works only after Start has run. Each call
 * picks a pool by its GameObject name, places the pooled object, passes it a life time and goal
 * scale, and activates it.
 */
using MoreMountains.Tools;
using UnityEngine;

public class Range_ui_manager : MonoBehaviour
{
    public static Range_ui_manager instance;


    protected MMSimpleObjectPooler[] range_ui_pools;

    protected Vector3 spawn_position;

    protected float ui_life_time;

    protected void Awake()
    {
        instance = this;
    }

    // Start is called before the first frame update
    protected void Start()
    {
        range_ui_pools = GetComponentsInChildren<MMSimpleObjectPooler>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public GameObject Spawn_range_ui(Range_ui_type type, Vector3 position, Vector3 goal_scale,float life_time)
    {
        GameObject object_to_spawn = null;
        MMSimpleObjectPooler pool = null;
        switch (type)
        {
            case Range_ui_type.Circle:
                pool = Find_pool("Circle");
                if (pool != null)
                {
                    object_to_spawn = pool.GetPooledGameObject();
                }
                break;
            // The Rectagle enum value maps to the pool object named Rectangle.
            case Range_ui_type.Rectagle:
                pool = Find_pool("Rectangle");
                if (pool != null)
                {
                    object_to_spawn = pool.GetPooledGameObject();
                }
                break;
        }

        // Null is returned when the named pool is absent or gives no object.
        if (object_to_spawn == null)
        {
            return null;
        }

        object_to_spawn.transform.position = position;

        object_to_spawn.GetComponent<UI_range>().Set_life_time(life_time);

        object_to_spawn.GetComponent<UI_range>().goal_scale = goal_scale;

        // Life time and goal scale are set before activation, so they are in place when the object
        // becomes active.
        object_to_spawn.SetActive(true);

        return object_to_spawn;

    }

    protected MMSimpleObjectPooler Find_pool(string pool_name)
    {
        // Exact, case-sensitive name match; the first match wins.
        for (int i = 0; i < range_ui_pools.Length; i++)
        {
            if (range_ui_pools[i].gameObject.name.Equals(pool_name))
            {
                return range_ui_pools[i];
            }
        }

        return null;
    }

    public void Set_spawn_position(Vector3 position)
    {
        this.spawn_position = position;
    }

    public void Set_life_time(float time)
    {
        this.ui_life_time = time;
    }
}
