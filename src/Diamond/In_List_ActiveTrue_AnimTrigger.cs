/*
 * Switches a list of objects on through Active_On and off again whenever this component is
 * disabled; PlayHammerFallDownSound plays a fixed hammer sound.
 */
using DarkTonic.MasterAudio;
using System.Collections.Generic;
using UnityEngine;

public class In_List_ActiveTrue_AnimTrigger : MonoBehaviour
{
    public List<GameObject> list_timing_active_true;
    private void OnDisable()
    {
        // Disabling this component hides every listed object, so they reset together with it.
        foreach(GameObject gameObject in list_timing_active_true)
        {
            gameObject.SetActive(false);
        }
    }
    public void PlayHammerFallDownSound()
    {
        MasterAudio.PlaySoundAndForget("TweenBossMeleeHammerFallDown");
    }
    public void Active_On()
    {
        foreach (GameObject gameObject in list_timing_active_true)
        {
            gameObject.SetActive(true);
        }
    }
}
