/*
 * Spawn_tile requires an AIBrain target, waits spawn_delay and then puts a pooled tile at
 * spawn_pos. This class does not set spawn_pos itself, so it stays at its last value unless a
 * subclass assigns it.
 */
using UnityEngine;
using System.Collections;
using MoreMountains.Tools;

public class Spawn_tile_object : MonoBehaviour
{
    public MMSimpleObjectPooler tile_pool;
    public float target_offset_range = 5f;
    public float spawn_delay = 1f;

    protected Transform target;
    protected Vector3 spawn_pos;

    public virtual void Spawn_tile()
    {
        target = GetComponent<AIBrain>().Target;

        if (target == null)
        {
            return;
        }

        StartCoroutine(Spawn_coroutine());
    }

    public virtual IEnumerator Spawn_coroutine()
    {
        yield return new WaitForSeconds(spawn_delay);

        GameObject tile = tile_pool.GetPooledGameObject();
        tile.transform.position = spawn_pos;
        // The damage zone's x gets the full diameter: a range of 5 gives 10.
        tile.GetComponent<Damage_on_cooltime>().damage_zone = new Vector3(target_offset_range * 2f, 0f, 0f);
        tile.SetActive(true);
    }
}
