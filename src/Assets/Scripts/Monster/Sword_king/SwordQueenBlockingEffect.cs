/*
 * Caches the ParticleSystem on this same GameObject during Awake.
 */
using UnityEngine;

public class SwordQueenBlockingEffect : MonoBehaviour
{
    private ParticleSystem blockParticle;
    public Transform parentTransform;

    private void Awake()
    {
        blockParticle = GetComponent<ParticleSystem>();
    }
}
