/*
 * Health for a breakable relic that scatters coins when it dies, unless it was picked up first.
 * OnEnable clears is_pick, and a picking reward can set it. Kill checks the flag before it starts
 * the coin drop.
 */
using MoreMountains.TopDownEngine;
using MoreMountains.Tools;
using System.Collections;
using UnityEngine;

public class Relic_health : TopDown_custom_health
{
    public int drop_gold_amounts;

    public bool is_pick;
    readonly WaitForSeconds drop_coin_wfs = new WaitForSeconds(0.1f);

    public GameObject burn_effect;
    public bool is_burning;

    protected override void OnEnable()
    {
        base.OnEnable();

        is_pick = false;
    }

    public override void Kill()
    {
        if (!is_pick)
        {
            // The coroutine runs on Addon_manager rather than on this object, so its lifetime does
            // not depend on this relic.
            Addon_manager.instance.StartCoroutine(Drop_gold());
        }
        base.Kill();
    }

    /// <summary>
    /// Loops every 0.5 s while the object is active, setting is_burning and replaying the damage
    /// feedback each time.
    /// </summary>
    IEnumerator Damage_feedback()
    {
        while (gameObject.activeInHierarchy)
        {
            is_burning = true;

            DamageMMFeedbacks?.PlayFeedbacks();
            yield return new WaitForSeconds(0.5f);


        }
    }

    private IEnumerator Drop_gold()
    {
        for (int i = 0; i < drop_gold_amounts; i++)
        {
            // The integer Random.Range excludes its max, so the first argument is 3, 4 or 5. Coins
            // come one every 0.1 s, so 10 coins take about one second.
            Vector3 random_point = CombatFomulas.Get_random_circle_point_position(UnityEngine.Random.Range(3, 6), transform.position);
            Drop_item_manager.instance.Drop_coin_jump(transform.position, random_point);
            yield return drop_coin_wfs;
        }

    }
}
