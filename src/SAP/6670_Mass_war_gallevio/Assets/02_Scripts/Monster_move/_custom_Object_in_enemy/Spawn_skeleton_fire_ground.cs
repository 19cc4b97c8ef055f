/*
 * Casting takes the AIBrain target and puts a magic circle at a random point within
 * target_offset_range of it. A line joins the caster's own circle to it for casting_time, then
 * both circles are hidden and the inherited Spawn_tile places a pooled tile at that point after
 * spawn_delay.
 */
using UnityEngine;
using System.Collections;
using MoreMountains.Tools;

public class Spawn_skeleton_fire_ground : Spawn_tile_object
{
    public GameObject magic_circle;
    public GameObject self_magic_circle;
    public LineRenderer link;
    public float casting_time = 1f;

    public virtual void Casting()
    {
        target = GetComponent<AIBrain>().Target;


        if (target == null)
        {
            return;
        }

        // Unparented so the target circle stays where it was placed while the caster moves; it is
        // parented back after casting.
        magic_circle.transform.parent = null;
        link.enabled = true;

        spawn_pos = target.position + (Vector3)(Random.insideUnitCircle * target_offset_range);

        self_magic_circle.SetActive(true);
        magic_circle.transform.position = spawn_pos;
        magic_circle.SetActive(true);
        StartCoroutine(Casting_coroutine());
    }

    protected virtual IEnumerator Casting_coroutine()
    {
        for (float timer = 0; timer < casting_time; timer += Time.deltaTime)
        {
            // The line is updated every frame because the caster's own circle can move.
            link.SetPositions(new Vector3[] { self_magic_circle.transform.position, magic_circle.transform.position });
            yield return null;
        }

        magic_circle.SetActive(false);
        magic_circle.transform.parent = transform;

        self_magic_circle.SetActive(false);

        link.enabled = false;
        // Spawn_tile reads the target again, but the tile still goes to the spawn_pos picked here.
        Spawn_tile();
    }

    protected virtual void OnDisable()
    {
        link.enabled = false;
    }
}
