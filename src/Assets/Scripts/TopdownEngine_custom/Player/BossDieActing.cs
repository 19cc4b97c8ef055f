/*
 * Plays a boss death sequence. OnBossDieEffect stops the behaviour tree on the model's parent and
 * starts a loop. While the model stays active, the loop plays an explosion sound and a random
 * particle effect from bombEffects every 0.15 seconds, so bombEffects needs at least one entry.
 */
using System.Collections;
using System.Collections.Generic;
using DarkTonic.MasterAudio;
using MoreMountains.Feedbacks;
using NodeCanvas.BehaviourTrees;
using UnityEngine;

public class BossDieActing : MonoBehaviour {

    #region Variables

    public GameObject model;
    public List<ParticleSystem> bombEffects = new List<ParticleSystem>();
    WaitForSeconds bombTick = new WaitForSeconds(0.15f);
    public bool isUseActiveTime = false;
    public float activeTime = 3.5f;

    #endregion

    #region Function

    public void OnBossDieEffect()
    {
        StartCoroutine(BossDieEffects());

        Transform parent = model.transform.parent;

        if(parent != null)
        {
            BehaviourTreeOwner tree = parent.GetComponent<BehaviourTreeOwner>();

            if(tree != null)
            {
                tree.StopBehaviour(true);
            }
        }
    }
    IEnumerator BossDieEffects()
    {
        float timer = 0;

        while(model.activeInHierarchy)
        {
            // Time is counted in fixed ticks rather than real time. With activeTime 3.5, the 24th
            // pass reaches 3.6 and breaks, so 23 explosions play.
            timer += 0.15f;

            if (isUseActiveTime && timer >= activeTime)
                break;

            yield return bombTick;

            MasterAudio.PlaySoundAndForget("ADR_crushExplosion");
            bombEffects[Random.Range(0, bombEffects.Count)].Play();
        }
    }
    #endregion
}
