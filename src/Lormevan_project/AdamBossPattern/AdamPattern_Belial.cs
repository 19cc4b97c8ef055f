/*
 * Drives a spear-volley boss pattern around this object. At start it pulls appear_count spears
 * from a pool, caches each one's facing and rush components by index, and hides them. The spawn
 * coroutine places the spears one at a time on an arc, aims them at the AI brain's target and
 * parents them here. The shoot coroutine later detaches them in the same index order and sends
 * each rushing toward the target's current position. Both coroutines index the cached lists, so
 * Start must run first and appear_count must not grow afterward.
 */
using System.Collections;
using System.Collections.Generic;
using MoreMountains.Tools;
using UnityEngine;
using Dorsatra.Roguelike.TopDown_Custom;

public class AdamPattern_Belial : MMMonoBehaviour
{
    [MMInspectorGroup("직렬화", true, 1)]
    public AIBrain ai_brain;
    public MMSimpleObjectPooler spear_object_pooler;

    [MMInspectorGroup("창 등장 설정", true, 1)]
    public float appear_radius;
    public float appear_angle;
    public int appear_count;

    [MMInspectorGroup("패턴 설정", true, 1)]
    public float spear_flying_speed;
    public float spear_flying_distance;
    public float appear_interval;
    public float flying_interval;

    public bool spawnTest;
    public bool flyingTest;

    private Transform target;
    private List<Weapon_Face_To_Target> weapon_facingScripts;
    private List<SimpleRush> spear_rushScripts;

    void Start()
    {
        // The target transform is read once here, and both coroutines keep aiming at this cached
        // transform.
        target = ai_brain.Target.transform;
        
        weapon_facingScripts = new List<Weapon_Face_To_Target>();
        spear_rushScripts = new List<SimpleRush>();
        
        for (int i = 0; i < appear_count; i++)
        {
            GameObject obj = spear_object_pooler.GetPooledGameObject();
            weapon_facingScripts.Add(obj.gameObject.GetComponent<Weapon_Face_To_Target>());
            spear_rushScripts.Add(obj.gameObject.GetComponent<SimpleRush>());
            // Each object is activated before the next request so the pooler does not hand back
            // the same inactive object, then all are hidden in the second pass until spawning
            // shows them.
            obj.gameObject.SetActive(true);
        }

        foreach (var weapon_facingScript in weapon_facingScripts)
        {
            weapon_facingScript.gameObject.SetActive(false);
        }
    }

    void Update()
    {
        if (spawnTest)
        {
            StartCoroutine(SpawnSpears_Co());
            spawnTest = false;
        }

        if (flyingTest)
        {
            StartCoroutine(ShootSpears_Co());
            flyingTest = false;
        }
    }

    public void CallSpawnSpear()
    {
        StartCoroutine(SpawnSpears_Co());
    }

    public void CallShootSpear()
    {
        StartCoroutine(ShootSpears_Co());
    }

    Vector3 CaculatePosition(float angle)
    {
        return CombatFomulas.Get_circle_position(angle, appear_radius, transform.position);
    }

    IEnumerator SpawnSpears_Co()
    {
        var delay = new WaitForSeconds(appear_interval);

        // Spreads the spears evenly across appear_angle, ends included: appear_angle 90 and
        // appear_count 4 give a step of 30 and angles -45, -15, 15, 45, while a single spear gets
        // step 0 and sits at -45.
        float correction_angle = appear_count > 1 ? appear_angle / (appear_count - 1) : 0f;

        float anlge = 0f - (appear_angle / 2);
        
        for (int i = 0; i < appear_count; i++)
        {
            weapon_facingScripts[i].transform.position = CaculatePosition(anlge + correction_angle * i);

            Vector2 dir = target.position - weapon_facingScripts[i].transform.position;
            // Atan2 gives the direction's angle from the x axis, and subtracting 90 turns the
            // local up axis toward the target; a target straight to the right gives -90.
            float angle = Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg - 90;
            var quat = Quaternion.Euler(new Vector3(0, 0, angle));

            weapon_facingScripts[i].transform.rotation = quat;
            weapon_facingScripts[i].target = target;
            // Parenting keeps the spear arc moving with the boss until ShootSpears_Co detaches it.
            weapon_facingScripts[i].transform.parent = transform;

            weapon_facingScripts[i].gameObject.SetActive(true);
            
            yield return delay;
        }
    }

    IEnumerator ShootSpears_Co()
    {
        var delay = new WaitForSeconds(flying_interval);

        for (int i = 0; i < appear_count; i++)
        {
            weapon_facingScripts[i].target = null;
            // With the facing target and the parent cleared, the boss no longer carries the spear
            // while it rushes in world space.
            weapon_facingScripts[i].transform.parent = null;

            spear_rushScripts[i].Rusing(target.position, spear_flying_speed, spear_flying_distance);            
     
            yield return delay;
        }
    }

}
