/*
 * A summoning gate that, once enabled, finds the Warlock_skills boss, takes its health and its Imp
 * and Void pools, and pops in with a scale tween. It then spawns minions at spawn_point at random
 * intervals: Void monsters once the boss is at or below 40% health, imps otherwise. The gate kills
 * itself when no Boss_fence remains, and its own death stops spawning.
 */
using DG.Tweening;
using MoreMountains.Tools;
using MoreMountains.TopDownEngine;
using System.Collections;
using UnityEngine;

public class Otherworld_gate : MonoBehaviour
{
    public Health owner_health;
    public Health health;
    public MMSimpleObjectPooler imp_pool;
    public MMSimpleObjectPooler void_monster_pool;
    [MMVector("Min", "Max")]
    public Vector2 spawn_interval = new Vector2(2, 2.5f);
    public Transform spawn_point;
    public Collider2D col;

    protected Coroutine spawn_coroutine;
    protected Vector3 origin_scale;
    protected bool is_init;

    private void Awake()
    {
        origin_scale = transform.localScale;
    }

    private void OnEnable()
    {
        // Subscribed on each enable and removed in OnDisable, so a reused gate does not stack
        // handlers.
        health.OnDeath += Stop_spawn;
        if (!col.enabled) col.enabled = true;

        //attacker찾기
        var attacker = FindObjectOfType<Warlock_skills>() != null ? FindObjectOfType<Warlock_skills>().gameObject : null;
        // Without a boss the gate neither scales in nor spawns.
        if (attacker == null) return;

        owner_health = attacker.GetComponent<Health>();
        imp_pool = attacker.transform.Find("Summon_pools").Find("Imp_pool").GetComponent<MMSimpleObjectPooler>();
        void_monster_pool = attacker.transform.Find("Summon_pools").Find("Void_pool").GetComponent<MMSimpleObjectPooler>();

        transform.localScale = Vector3.zero;
        // SetUpdate(true) runs the pop-in on unscaled time, so it plays even while the time scale
        // is 0.
        transform.DOScale(origin_scale, 0.5f).SetEase(Ease.OutBack).SetUpdate(true);

        // The first enable only fills the pools and does not spawn; spawning starts from the
        // second enable on.
        if (!is_init)
        {
            imp_pool.FillObjectPool();
            void_monster_pool.FillObjectPool();
            is_init = true;
        }
        else spawn_coroutine = StartCoroutine(Spawn_coroutine());
    }

    private void OnDisable()
    {
        health.OnDeath -= Stop_spawn;
    }

    public void Stop_spawn()
    {
        if (spawn_coroutine != null) StopCoroutine(spawn_coroutine);
    }

    protected IEnumerator Spawn_coroutine()
    {
        yield return new WaitForSeconds(1f);
        while (gameObject.activeSelf)
        {
            // Without a Boss_fence the gate kills itself and ends the loop.
            if (FindObjectOfType<Boss_fence>() == null)
            {
                health.Kill();
                yield break;
            }


            GameObject pooled_object;
            // The health ratio picks the minion, e.g. 350/1000 = 0.35 ≤ 0.4 gives a Void monster
            // and 500/1000 an imp.
            if ((float)owner_health.CurrentHealth / (float)owner_health.MaximumHealth <= 0.4f) pooled_object = void_monster_pool.GetPooledGameObject();
            else pooled_object = imp_pool.GetPooledGameObject();
            pooled_object.transform.position = spawn_point.position;
            pooled_object.SetActive(true);
            yield return new WaitForSeconds(Random.Range(spawn_interval.x, spawn_interval.y));
        }
    }
}
