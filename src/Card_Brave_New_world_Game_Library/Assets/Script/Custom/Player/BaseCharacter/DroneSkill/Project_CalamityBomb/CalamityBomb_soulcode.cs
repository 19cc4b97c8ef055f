/*
 * On enable, turns the assigned particle object on when SoulCodeManager exists and its
 * is_sae_calamity_on flag is set.
 */
using UnityEngine;

public class CalamityBomb_soulcode : MonoBehaviour
{
    public GameObject particle;

    private void OnEnable()
    {
        if(SoulCodeManager.Instance)
        {
            if(SoulCodeManager.Instance.is_sae_calamity_on)
            {
                if(particle)
                {
                    particle.gameObject.SetActive(true);
                }
            }
        }
    }
}
