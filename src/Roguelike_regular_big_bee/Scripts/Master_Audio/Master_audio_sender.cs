/*
 * Thin MonoBehaviour wrapper around MasterAudio, letting other scripts or inspector events play a
 * sound group by name, at this or a given transform, with or without the forget variants. It can
 * also stop a bus or play several groups one after another.
 */
using DarkTonic.MasterAudio;
using System.Collections;
using UnityEngine;

public class Master_audio_sender : MonoBehaviour
{
    public void Audio_play(string soundGroupName)
    {
        MasterAudio.PlaySound(soundGroupName);
    }

    public void Audio_play_forget(string soundGroupName)
    {
        MasterAudio.PlaySoundAndForget(soundGroupName);
    }

    public void Audio_play_by_position(string soundGroupName)
    {
        // Uses this component's own transform as the sound's position.
        MasterAudio.PlaySound3DAtTransform(soundGroupName, transform);
    }

    public void Audio_play_by_position(string soundGroupName, Transform source_tr)
    {
        MasterAudio.PlaySound3DAtTransform(soundGroupName, source_tr);
    }

    public void Audio_play_by_position_forget(string soundGroupName)
    {
        MasterAudio.PlaySound3DAtTransformAndForget(soundGroupName, transform);
    }

    public void Audio_play_by_position_forget(string soundGroupName, Transform source_tr)
    {
        MasterAudio.PlaySound3DAtTransformAndForget(soundGroupName, source_tr);
    }

    public void Audio_play_wait_chain(string[] audios)
    {
        // The chain runs as a coroutine on this component, so it stops if the object is
        // deactivated or destroyed.
        StartCoroutine(Audio_wait_chain_coroutine(audios));
    }

    public void Audio_bus_stop (string bus_name) {
        DarkTonic.MasterAudio.MasterAudio.StopBus(bus_name);
    }

    protected IEnumerator Audio_wait_chain_coroutine(string[] audios)
    {
        for (int i = 0; i < audios.Length; i++)
        {
            // Each group must finish before the next starts. An empty array plays nothing.
            yield return MasterAudio.PlaySoundAndWaitUntilFinished(audios[i], 1);
        }
    }
}
