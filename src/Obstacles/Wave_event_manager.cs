/*
 * Drops timed bombs on the player's position during a bombing event. Each pass of the event loop
 * picks either one big bomb or a salvo of small bombs, and each kind has its own cooldown
 * timestamp. Each bomb comes from a pool, gets a circle range marker, is tweened down from
 * bomb_height and is passed to Boom_coroutine, which applies the damage and returns the bomb to
 * the pool.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using MoreMountains.Tools;
using DG.Tweening;





public class Wave_event_manager : MMMonoBehaviour
{
    public static Wave_event_manager instance;
    [MMInspectorGroup("폭격 이벤트", true, 12)]
    public float global_bomb_interval = 2f;

    [Space(5)]
    public float big_bomb_drop_interval = 6;
    public float small_bomb_drop_interval = 6;

    [Space(5)]
    public float big_bomb_damage = 20;
    public float small_bomb_damage = 10;

    [Space(5)]
    public float big_bomb_reach_time = 1;
    public float small_bomb_reach_time = 1;

    [Space(5)]
    public float big_bomb_range = 5;
    public float small_bomb_range = 1;

    [Space(5)]
    public int small_bomb_count = 5;
    public float small_bomb_interval = 0.8f;

    public float bomb_height = 20;


    /// <summary>
    /// Earliest Time.timeSinceLevelLoad at which the next big or small drop may start. Both start
    /// at 0, so the first drop of each kind can happen at once.
    /// </summary>
    private float big_bomb_timeStamp;
    private float small_bomb_timeStamp;

    public float boom_interval = 0.1f;

    [Space(5)]
    public MMSimpleObjectPooler big_bomb_pool;
    public MMSimpleObjectPooler small_bomb_pool;

    private void Awake()
    {
        instance = this;
    }


    public void Bombing_event(float total_bombing_time)
    {
        StartCoroutine(Bombing_event_coroutine(total_bombing_time));
    }

    public IEnumerator Bombing_event_coroutine(float total_bombing_time)
    {

        float enter_time = Time.timeSinceLevelLoad;

        Transform player = GameObject.FindGameObjectWithTag("Player").transform;


        // Elapsed time is only checked between passes, so a salvo started near the end keeps
        // running after the loop exits.
        while ((Time.timeSinceLevelLoad - enter_time < total_bombing_time))
        {

			// Coin flip. If the chosen kind is still on cooldown, nothing drops on this pass, and
			// the other kind is not tried in its place.
			if (Random.value > 0.5f)
			{
                if (big_bomb_timeStamp < Time.timeSinceLevelLoad )
                {
                    Vector3 y = player.position;

                    // The marker lasts reach_time plus boom_interval, which matches the two waits
                    // in Boom_coroutine before damage is applied.
                    Range_ui_manager.instance.Spawn_range_ui(Range_ui_type.Circle, y, Vector3.one * big_bomb_range, big_bomb_reach_time + boom_interval);

                    GameObject go = big_bomb_pool.GetPooledGameObject();
                    go.transform.position = y + Vector3.up * bomb_height;

                    Range_damager r_d = go.GetComponent<Range_damager>();
                    r_d.damage = (int)big_bomb_damage;
                    r_d.range = big_bomb_range;
                    go.SetActive(true);
                  
                    // The tween aims at the position read when it starts and does not follow the
                    // player after that.
                    go.transform.DOMove(player.position, big_bomb_reach_time).SetEase(Ease.InSine);

                    StartCoroutine(Boom_coroutine(r_d, big_bomb_reach_time, boom_interval));


                    big_bomb_timeStamp = Time.timeSinceLevelLoad + big_bomb_drop_interval;
                }

            }
            else
			{
                if(small_bomb_timeStamp<Time.timeSinceLevelLoad )
				{ 
                    StartCoroutine(Small_bomb_coroutine(player));
				}



			}

            yield return new WaitForSeconds(global_bomb_interval);
		}


    }






    protected IEnumerator Small_bomb_coroutine(Transform player)
    {
        // The cooldown is set when the salvo starts. With the defaults, 5 bombs 0.8 s apart take
        // about 4 s, less than the 6 s drop interval.
        small_bomb_timeStamp = Time.timeSinceLevelLoad + small_bomb_drop_interval;


        for (int i = 0; i<small_bomb_count; i++)
		{

            // Each bomb targets where the player is at that moment, so the salvo trails a moving
            // player.
            Vector3 x = player.position;

            Range_ui_manager.instance.Spawn_range_ui(Range_ui_type.Circle, x, Vector3.one * small_bomb_range, small_bomb_reach_time + boom_interval);

            GameObject go = small_bomb_pool.GetPooledGameObject();
            go.transform.position = x + Vector3.up * bomb_height;

            Range_damager r_d = go.GetComponent<Range_damager>();
            r_d.damage = (int)small_bomb_damage;
            r_d.range = small_bomb_range;
            go.SetActive(true);
           
            go.transform.DOMove(player.position, small_bomb_reach_time).SetEase(Ease.InSine); 
           
            StartCoroutine(Boom_coroutine(r_d, small_bomb_reach_time, boom_interval));


            yield return new WaitForSeconds(small_bomb_interval);
        }

    }


    protected IEnumerator Boom_coroutine(Range_damager damager, float move_time, float boom_time)
    {
        SpriteRenderer sr = damager.GetComponent<SpriteRenderer>();

        yield return new WaitForSeconds(move_time);

        // The sprite is hidden on landing, and the damage comes after a further boom_time.
        sr.enabled = false;

        yield return new WaitForSeconds(boom_time);

        damager.Damage();

        damager.gameObject.SetActive(false);

        // Turned back on after deactivation so the pooled object is visible when it is next
        // reused.
        sr.enabled = true;

    }
}
