/*
 * Runs one monster affix on a repeating loop. The loop calls the subclass's Affixes_Active, then
 * waits affixes_coolTime seconds, and skips the call while the manager's Enemy_info reports
 * spawning. Awake finds that manager through the parent chain.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using MoreMountains.Tools;

public abstract class Monster_Affixes : MMMonoBehaviour
{
    /// <summary>
    /// The manager uses these values as indexes into its list of affix objects, so the order here
    /// must match that list.
    /// </summary>
    public enum MonsterAffixes
    {
        Shooting_Projectile_Cobra,
        Shooting_Projectile_BeaberBang,
        Catapult_Boomb,
        Trap,
        Chaining,
        Spread_Mines,
        Dash,
        End
    }

    [MMInspectorGroup("Affixes Active CoolTimes", true, 1)]
    public float affixes_coolTime;

    protected Affixes_Manager _affixes_manager;
    protected Coroutine affixeCo;

    public abstract void Init();
    public abstract void Affixes_Active();

    void Awake()
    {
        _affixes_manager = GetComponentInParent<Affixes_Manager>();
    }

    public void Stop_Affixes_Coroutine()
    {
        if(affixeCo == null)
        {
            return;
        }

        StopCoroutine(affixeCo);
    }

    /// <summary>
    /// Any earlier loop is stopped first, so each affix runs at most one cooldown loop at a time.
    /// </summary>
    public void Affixes_Active_Self_Coroutine()
    {
        if (affixeCo != null)
        {
            StopCoroutine(affixeCo);
            affixeCo = null;
        }

        affixeCo = StartCoroutine(Affixes_Active_Cooltime());
    }

    IEnumerator Affixes_Active_Cooltime()
    {

        while (true)
        {
            if (!_affixes_manager.info.isSpawning)
            {
                Affixes_Active();
            }

            yield return new WaitForSeconds(affixes_coolTime);
        }
    }

}
