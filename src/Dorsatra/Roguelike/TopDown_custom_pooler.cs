/*
 * An object pool that lets callers hold back particular inactive objects for a while.
 * Ban_using_object keeps an object in using_objects for ban_time seconds. GetPooledGameObject
 * skips both active and banned objects, then adds a new object if the pool may expand, or returns
 * null otherwise.
 */
using MoreMountains.Tools;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Dorsatra.Roguelike
{
    public class TopDown_custom_simplePool : MMSimpleObjectPooler
    {
        protected List<GameObject> using_objects = new List<GameObject>();
        public override GameObject GetPooledGameObject()
        {
            for (int i = 0; i < _pooledGameObjects.Count; i++)
            {
                // An object banned twice is listed twice and stays excluded until both coroutines
                // have removed it.
                if (!_pooledGameObjects[i].gameObject.activeInHierarchy && !using_objects.Contains(_pooledGameObjects[i].gameObject))
                {
                    return _pooledGameObjects[i];
                }
            }

            if (PoolCanExpand)
            {
                return AddOneObjectToThePool();
            }
            return null;
        }
        protected virtual IEnumerator Ban_coroutine(GameObject ban_object, float ban_time)
        {
            using_objects.Add(ban_object);
            yield return new WaitForSeconds(ban_time);
            using_objects.Remove(ban_object);
        }
        public virtual void Ban_using_object(GameObject ban_object, float ban_time)
        {
            StartCoroutine(Ban_coroutine(ban_object, ban_time));

        }
    }
}
