// Stand-in for the 2D Homing Missiles launcher, written from the game's calls (not the vendor's code): each launch takes a missile from the pooler at the launcher and records its target.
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

        public void AutoFireStart() { autoFire = true; }
        public void AutoFireStop() { autoFire = false; }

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
            }
            if (missileShootFeedbacks != null) missileShootFeedbacks.PlayFeedbacks();
        }
    }
}
