/*
 * Plays a MasterAudio sound by name through a public instance method.
 */
using DarkTonic.MasterAudio;
using UnityEngine;

public class SoundPlayer : MonoBehaviour
{
    public void PlaySound(string name)
    {
        MasterAudio.PlaySound(name);
    }
}
