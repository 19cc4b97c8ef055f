// Stand-in for the 2D Homing Missiles launcher, written from the game's calls (not the vendor's code): each launch takes a missile from the pooler at the launcher and records its target; launched missiles home in on their targets.
using System.Collections.Generic;
using MoreMountains.Feedbacks;
using MoreMountains.Tools;
using UnityEngine;

namespace TwoDHomingMissiles
{
    public class MissileLaunchScript : MonoBehaviour
    {
        public MMSimpleObjectPooler missilePooler;
        public MMFeedbacks missileShootFeedbacks;
        public bool autoFire;
        public readonly List<GameObject> launchedTargets = new List<GameObject>();
        public readonly List<GameObject> launchedMissiles = new List<GameObject>();
        public float missileSpeed = 15f;
        readonly Dictionary<GameObject, GameObject> homing = new Dictionary<GameObject, GameObject>();

        public void AutoFireStart() { autoFire = true; }

        public void LaunchMissiles(GameObject[] targets, bool randomDirection = false, bool playFeedbacks = false)
        {
            if (targets == null) return;
            foreach (GameObject target in targets)
            {
                if (target == null) continue;
                launchedTargets.Add(target);
                if (missilePooler == null) continue;
                GameObject missile = missilePooler.GetPooledGameObject();
                if (missile == null) continue;
                missile.transform.position = transform.position;
                missile.SetActive(true);
                launchedMissiles.Add(missile);
                homing[missile] = target;
            }
            if (missileShootFeedbacks != null) missileShootFeedbacks.PlayFeedbacks();
        }

        void Update()
        {
            foreach (var pair in new List<KeyValuePair<GameObject, GameObject>>(homing))
            {
                if (pair.Key == null || !pair.Key.activeInHierarchy || pair.Value == null || !pair.Value.activeInHierarchy) { homing.Remove(pair.Key); continue; }
                pair.Key.transform.position = Vector3.MoveTowards(pair.Key.transform.position, pair.Value.transform.position, missileSpeed * Time.deltaTime);
            }
        }
    }
}
