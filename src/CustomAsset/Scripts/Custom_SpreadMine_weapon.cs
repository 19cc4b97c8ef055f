/*
 * Throws a burst of pooled mines from this object's position to random nearby points. OnEnable
 * fetches the shared mine pool once, and Setting_Affixes_Options overwrites the spread settings.
 * Spread_mines then launches spread_mine_count mines along jump tweens, moving any landing point
 * that falls outside the PolyNav walkable area.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using DarkTonic.MasterAudio;
using MoreMountains.Feedbacks;
using MoreMountains.Tools;
using UnityEngine;


public class Custom_SpreadMine_weapon : MonoBehaviour
{
    MMSimpleObjectPooler mine_pool;
    float boom_range = 2.5f;
    int spread_mine_count;
    Vector2 spread_offset_range = new Vector2(0.5f, 2f);
    float mine_spread_time = 0.5f;
    float mine_spread_power = 3f;

    public MMFeedbacks use_feedbacks;
    /// <summary>
    /// Overwrites the defaults. spread_mine_count starts at zero, so Spread_mines throws nothing
    /// until this is called with a positive count.
    /// </summary>
    public void Setting_Affixes_Options(int mine_count, float boom_range, Vector2 spread_offset_range,float spread_time, float spread_power)
    {
        spread_mine_count = mine_count;
        this.boom_range = boom_range;
        this.spread_offset_range = spread_offset_range;
        mine_spread_time = spread_time;
        mine_spread_power = spread_power;
    }

    protected virtual void OnEnable()
    {
        if(null == mine_pool)
        {
            mine_pool = GlobalPoolManager.instance.ReturnPool("Elite_mine_pool");
        }
    }


    public IEnumerator OnMineSpawnSound()
    {
        yield return new WaitForSeconds(0.2f);
        MasterAudio.PlaySoundAndForget("APO_mushroomExplosion", 1);
    }

    public void Spread_mines()
    {
        if(null == mine_pool)
            return;
        // One delayed sound plays per burst, not one per mine.
        StartCoroutine(OnMineSpawnSound());
        for (int i = 0; i < spread_mine_count; i++)
        {
            use_feedbacks?.PlayFeedbacks();
            var exp_mine = mine_pool.GetPooledGameObject();

            //오프셋으로 셋팅 시간 지정해주고 시간이후 폭발 그니까 체크는 하되 바로 적용은 x
            Vector2 rand_vec2 = UnityEngine.Random.insideUnitCircle.normalized * boom_range + Vector2.one * UnityEngine.Random.Range(spread_offset_range.x, spread_offset_range.y);

            Vector2 target_pos = (Vector2)transform.position + rand_vec2;
            // A point outside the navigation mesh is replaced by the closer edge point that
            // PolyNav returns.
            if(PolyNav.PolyNav2D.current.PointIsValid(target_pos) == false)
            {
                target_pos = PolyNav.PolyNav2D.current.GetCloserEdgePoint(target_pos);
            }

            var exp_object = exp_mine.GetComponent<Explosion_object>();
            // Fuse time and pooled lifetime are both set to the flight time.
            exp_object.boom_ready_time = mine_spread_time;
            exp_object.poolable.LifeTime = mine_spread_time;


            exp_mine.transform.position = transform.position;
            exp_mine.SetActive(true);
            // The mine starts at this object and makes one jump arc of power mine_spread_power
            // lasting mine_spread_time; its shadow is turned on only once the tween completes.
            exp_mine.transform.DOJump(target_pos, mine_spread_power, 1 ,mine_spread_time,false).onComplete += () =>
            {
                exp_object.shadow.SetActive(true);
            };




        }
    }
}
