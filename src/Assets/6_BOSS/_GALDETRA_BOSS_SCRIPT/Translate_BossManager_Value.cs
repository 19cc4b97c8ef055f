/*
 * Sets the boss manager's melee_granted_buff flag while this object is active and clears it when
 * the object is disabled.
 */
using UnityEngine;

public class Translate_BossManager_Value : MonoBehaviour
{
    public Tween_Boss_Manager boss_manager;

    private void OnEnable()
    {
        boss_manager.melee_granted_buff = true;
    }

    private void OnDisable()
    {
        boss_manager.melee_granted_buff = false;
    }

}
