/*
 * Plays the MasterAudio sound named clip_name, fire-and-forget, every time this object is enabled.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using Dorsatra.Roguelike;
using DarkTonic.MasterAudio;

public class Timeline_sound_player : MonoBehaviour
{
    public string clip_name;
    private void OnEnable()
    {
        MasterAudio.PlaySoundAndForget(clip_name);
    }
}
