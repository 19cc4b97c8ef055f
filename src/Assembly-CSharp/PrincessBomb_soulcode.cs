/*
 * Shows the particle object on enable when the princess bomb soul code is on; nothing here turns
 * it off again.
 */
using UnityEngine;

public class PrincessBomb_soulcode : MonoBehaviour
{
    public GameObject particle;

    private void OnEnable()
    {
        if (SoulCodeManager.Instance)
        {
            if (SoulCodeManager.Instance.is_sap_princessBomb_on)
            {
                if (particle)
                {
                    particle.gameObject.SetActive(true);
                }
            }
        }
    }
}
