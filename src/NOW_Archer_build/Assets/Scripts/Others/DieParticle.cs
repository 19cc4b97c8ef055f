/*
 * Plays randomly chosen explosion particles at 0.1-second steps whenever the object is enabled.
 * Calling OnDieEffect again stops the running sequence first, so only one runs at a time.
 */
using System.Collections.Generic;
using UnityEngine;

public class DieParticle : MonoBehaviour
{
    public bool is_bigParticle;
    public List<ParticleSystem> bombEffects=new List<ParticleSystem>();
    private WaitForSeconds bombTick;
    private float bombtickTime=0.1f;
    Coroutine bombCoroutine;
    private void Awake()
    {
        bombTick =new WaitForSeconds(bombtickTime);
    }

    private void OnEnable()
    {
        OnDieEffect();
    }
    public void OnDieEffect()
    {
        if (bombCoroutine != null)
        {
            StopCoroutine(bombCoroutine);
        }
        bombCoroutine= StartCoroutine(DieEffects());
    }
    private System.Collections.IEnumerator DieEffects()
    {
        int bombTime = 0;
        // Runs Count+1 ticks; with 3 effects that is 4 ticks, about 0.4 seconds.
        while (bombTime <= bombEffects.Count)
        {
            yield return bombTick;
            bombTime++;
            int random = Random.Range(0, bombEffects.Count);
            if (bombEffects[random] != null)
            {
                bombEffects[random].Play();
            }
            // Big particles trigger two more random picks per tick, and picks may repeat.
            if (is_bigParticle)
            {
                random = Random.Range(0, bombEffects.Count);
                bombEffects[random].Play();
                random = Random.Range(0, bombEffects.Count);
                bombEffects[random].Play();
            }
        }
    }
}
