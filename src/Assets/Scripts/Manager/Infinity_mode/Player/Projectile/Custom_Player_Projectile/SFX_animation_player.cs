/*
 * Lets animation events play a MasterAudio sound by name, fire and forget.
 */
using UnityEngine;
using DarkTonic.MasterAudio;

public class SFX_animation_player : MonoBehaviour
{
    public void Play_sound(string sound_name) {
        MasterAudio.PlaySoundAndForget(sound_name);
    }
}
