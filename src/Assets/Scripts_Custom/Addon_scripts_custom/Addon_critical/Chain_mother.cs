/*
 * When enabled, shows the base chain object only if the cocSlash addon is registered, and also the
 * level 4 extra chains when that addon is at level 4.
 */
using UnityEngine;

public class Chain_mother : MonoBehaviour
{
    public GameObject base_coc_chain;

    public GameObject[] level_4_coc_mother;
    public GameObject[] level_4_coc_projectile_chains;

    private void OnEnable()
    {
        // If that addon is not registered, nothing is activated and the children keep their
        // current state.
        if (Addon_manager.instance.addon_critical_core_1_support_cocSlash)
        {
            if(Addon_manager.instance.addon_critical_core_1_support_cocSlash.addon_level == 4)
            {
                for (int i = 0;i < level_4_coc_mother.Length; i++)
                {
                    level_4_coc_mother[i].SetActive(true);
                }

                for (int i = 0; i < level_4_coc_projectile_chains.Length; i++)
                {
                    level_4_coc_projectile_chains[i].SetActive(true);
                }
            }
            base_coc_chain.SetActive(true);
        }
    }
}
