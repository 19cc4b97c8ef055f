/*
 * A custom Health that spawns a pooled hittable bomb at its position on death, then runs the base
 * Kill. An unassigned pool is looked up by name under "Global_pools" on enable. If no child with
 * that name is found, the pool stays null and Kill spawns nothing.
 */
using UnityEngine;
using UnityEngine.Playables;
using DG.Tweening;
using MoreMountains.Tools;
using MoreMountains.TopDownEngine;

public class New_custom_hitable_bomb_health : TopDown_custom_health
{
    public MMSimpleObjectPooler hitable_bomb_pooler = null;
    public string hitable_bomb_pool_name;

    protected override void OnEnable()
    {
        base.OnEnable();

        if(hitable_bomb_pooler == null)
        {
            if(hitable_bomb_pool_name != null)
            {
                // Unlike the lookup in SimpleHitableBomb_health, a missing pool child here leaves
                // the pool null instead of throwing; a missing "Global_pools" object still throws.
                var result = GameObject.Find("Global_pools").transform.Find(hitable_bomb_pool_name);
                if (result)
                {
                    hitable_bomb_pooler = result.GetComponent<MMSimpleObjectPooler>();
                }
            }
        }
    }

    public override void Initialization()
    {
        base.Initialization();
    }

    public override void Kill()
    {
        if (hitable_bomb_pooler != null)
        {
            // The bomb is positioned before it is activated, so it appears at the dying object's
            // spot.
            var obj = hitable_bomb_pooler.GetPooledGameObject();
            obj.transform.position = this.transform.position;
            obj.SetActive(true);
        }

        base.Kill();
    }
}
