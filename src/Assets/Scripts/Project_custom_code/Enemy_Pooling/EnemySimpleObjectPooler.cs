/*
 * Pools enemy objects. Each new instance is created inactive, optionally parented under the
 * waiting pool, given a numbered name and registered in EnemyCachingManager.enemyInfos under that
 * name before it joins both pool lists. SlowlyFillPoolCo grows the pool gradually.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using Dorsatra.Roguelike;
using System;
using MoreMountains.Tools;
public class EnemySimpleObjectPooler : MMSimpleObjectPooler
{
    /// <summary>
    /// Sets the shared MMObjectPooler.Instance to this pooler; no other Awake work happens here.
    /// </summary>
    protected override void Awake()
    {
        MMObjectPooler.Instance = this;
    }
    public override void FillObjectPool()
    {
        base.FillObjectPool();
        
    }
    protected override GameObject AddOneObjectToThePool()
    {
        if (GameObjectToPool == null)
        {
            Debug.LogWarning("The "+gameObject.name+" ObjectPooler doesn't have any GameObjectToPool defined.", gameObject);
            return null;
        }
        GameObject newGameObject = (GameObject)Instantiate(GameObjectToPool);
        newGameObject.gameObject.SetActive(false);
        if (NestWaitingPool)
        {
            newGameObject.transform.SetParent(_waitingPool.transform);
        }
        // The suffix is the pooled count before adding, so the fourth instance becomes "<prefab
        // name>-3", distinct within this pooler.
        newGameObject.name = GameObjectToPool.name + "-" + _pooledGameObjects.Count;
        EnemyCachingManager.enemyInfos.Add(newGameObject.name , newGameObject.GetComponent<Enemy_info>());
        //중요중요중요! 나중에 Get해서 갖다 쓰고 다시 이곳으로 가지고 올 때 );
        //(몹의 ID, 그  몹(싱글톤에 모아 놨다가 나중에 캐싱처럼 Get할 수 있도록).
        _pooledGameObjects.Add(newGameObject);
        _objectPool.PooledGameObjects.Add(newGameObject);
        return newGameObject;
    }
   
    public IEnumerator SlowlyFillPoolCo()
    {
        // Adds one object every 0.2 seconds of unscaled time, so a Time.timeScale of zero doesn't
        // stall filling.
        WaitForSecondsRealtime wfs = new WaitForSecondsRealtime(0.2f);
        while(_pooledGameObjects.Count < _pooledGameObjects.Capacity)
        {
            yield return wfs;
            AddOneObjectToThePool();
        }
    }
}
