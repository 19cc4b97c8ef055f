/*
 * Shows the particle object on enable when the ruin soul code is on; nothing here hides it
 * afterward.
 */
using UnityEngine;

public class RuinBomb_soulcode : MonoBehaviour
{
    public GameObject particle;

    private void OnEnable()
    {
        if (SoulCodeManager.Instance)
        {
            if (SoulCodeManager.Instance.is_sae_ruin_on)
            {
                if (particle)
                {
                    particle.gameObject.SetActive(true);
                }
            }
        }
    }
}
