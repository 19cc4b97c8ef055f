/*
 * Caches the sibling ParticleSystem in Awake and plays it once in Start, not on later re-enables.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using Dorsatra.Roguelike;
using DarkTonic.MasterAudio;

public class Particle_on_enable : MonoBehaviour
{
    ParticleSystem particle;
    void Awake()
    {
        particle = GetComponent<ParticleSystem>();
    }
    void Start()
    {
        particle.Play();
    }
}
