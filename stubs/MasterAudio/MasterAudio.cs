// Stand-in for DarkTonic's Master Audio API, written from the game's calls (not the vendor's code): nothing plays, volumes, buses and requested sounds are kept.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace DarkTonic.MasterAudio
{
    public class PlaySoundResult
    {
        public bool SoundPlayed;
        public string SoundGroupName;
    }

    public class GroupBus
    {
        public string busName;
        public float volume = 1f;
        public bool isPaused;
        public bool isStopped;
        public GroupBus() { }
        public GroupBus(string name) { busName = name; }
    }

    public class MasterAudio : MonoBehaviour
    {
        public class SoundRecord
        {
            public string soundGroupName;
            public float volume;
            public float? pitch;
            public float delay;
            public Vector3? position;
            public float time;
            public override string ToString() { return soundGroupName; }
        }

        public static readonly List<SoundRecord> PlayedSounds = new List<SoundRecord>();
        public static readonly List<GroupBus> GroupBuses = new List<GroupBus>();
        public static readonly List<string> StoppedSounds = new List<string>();
        public static float MasterVolumeLevel = 1f;
        public static float PlaylistMasterVolume = 1f;
        public static bool MixerMuted;
        public static string CurrentPlaylistName;
        public static string CurrentPlaylistClip;
        public static bool PlaylistPlaying;
        public static bool PlaylistPaused;

        public static void ResetState()
        {
            PlayedSounds.Clear(); GroupBuses.Clear(); StoppedSounds.Clear();
            MasterVolumeLevel = 1f; PlaylistMasterVolume = 1f; MixerMuted = false;
            CurrentPlaylistName = null; CurrentPlaylistClip = null; PlaylistPlaying = false; PlaylistPaused = false;
        }

        public static GroupBus GrabBusByName(string busName)
        {
            foreach (GroupBus b in GroupBuses) if (b.busName == busName) return b;
            return null;
        }

        static GroupBus Bus(string busName)
        {
            GroupBus b = GrabBusByName(busName);
            if (b == null) { b = new GroupBus(busName); GroupBuses.Add(b); }
            return b;
        }

        static bool Record(string name, float volume, float? pitch, float delay, Vector3? pos)
        {
            PlayedSounds.Add(new SoundRecord { soundGroupName = name, volume = volume, pitch = pitch, delay = delay, position = pos, time = Time.time });
            return !MixerMuted;
        }

        /// <summary>
        /// The variationName argument of these play methods is neither used nor stored in the
        /// record; in Master Audio it selects that variation of the sound group.
        /// </summary>
        public static PlaySoundResult PlaySound(string sType, float volumePercentage = 1f, float? pitch = null, float delaySoundTime = 0f, string variationName = null)
        {
            bool played = Record(sType, volumePercentage, pitch, delaySoundTime, null);
            return new PlaySoundResult { SoundPlayed = played, SoundGroupName = sType };
        }

        public static bool PlaySoundAndForget(string sType, float volumePercentage = 1f, float? pitch = null, float delaySoundTime = 0f, string variationName = null)
        {
            return Record(sType, volumePercentage, pitch, delaySoundTime, null);
        }

        public static PlaySoundResult PlaySound3DAtTransform(string sType, Transform sourceTrans, float volumePercentage = 1f, float? pitch = null, float delaySoundTime = 0f, string variationName = null)
        {
            bool played = Record(sType, volumePercentage, pitch, delaySoundTime, sourceTrans != null ? sourceTrans.position : (Vector3?)null);
            return new PlaySoundResult { SoundPlayed = played, SoundGroupName = sType };
        }

        public static bool PlaySound3DAtTransformAndForget(string sType, Transform sourceTrans, float volumePercentage = 1f, float? pitch = null, float delaySoundTime = 0f, string variationName = null)
        {
            return Record(sType, volumePercentage, pitch, delaySoundTime, sourceTrans != null ? sourceTrans.position : (Vector3?)null);
        }

        /// <summary>
        /// completedAction runs one frame after the call, not when a sound would end; Master Audio
        /// waits for the clip to finish playing before invoking it.
        /// </summary>
        public static IEnumerator PlaySoundAndWaitUntilFinished(string sType, float volumePercentage = 1f, float? pitch = null, float delaySoundTime = 0f, string variationName = null, Action completedAction = null)
        {
            Record(sType, volumePercentage, pitch, delaySoundTime, null);
            yield return null;
            if (completedAction != null) completedAction();
        }

        public static void SetBusVolumeByName(string busName, float newVolume) { Bus(busName).volume = newVolume; }
        public static float GetBusVolume(string busName) { GroupBus b = GrabBusByName(busName); return b == null ? 1f : b.volume; }
        public static void StopBus(string busName) { Bus(busName).isStopped = true; }
        public static void PauseBus(string busName) { Bus(busName).isPaused = true; }
        public static void UnpauseBus(string busName) { GroupBus b = Bus(busName); b.isPaused = false; }

        public static void StartPlaylist(string playlistName) { CurrentPlaylistName = playlistName; CurrentPlaylistClip = null; PlaylistPlaying = true; PlaylistPaused = false; }
        public static void StartPlaylistOnClip(string playlistName, string clipName) { StartPlaylist(playlistName); CurrentPlaylistClip = clipName; }
        public static void ChangePlaylistByName(string playlistName, bool playFirstClip = true) { CurrentPlaylistName = playlistName; CurrentPlaylistClip = null; PlaylistPlaying = playFirstClip; PlaylistPaused = false; }
        public static void StopPlaylist(string playlistControllerName = null) { PlaylistPlaying = false; }
        public static void PauseAllPlaylists() { PlaylistPaused = true; }
        public static void RestartPlaylist(string playlistControllerName = null) { PlaylistPlaying = true; PlaylistPaused = false; }
    }

    public class PlaylistController : MonoBehaviour
    {
        public string PlaylistName;
        public bool IsPlaying;
        public void ChangePlaylist(string playlistName, bool playFirstClip = true, string clipName = null)
        {
            PlaylistName = playlistName; IsPlaying = playFirstClip;
            MasterAudio.ChangePlaylistByName(playlistName, playFirstClip);
            if (clipName != null) MasterAudio.CurrentPlaylistClip = clipName;
        }
    }

    public class DynamicSoundGroupCreator : MonoBehaviour { }
    public class DynamicSoundGroup : MonoBehaviour { }

    [AttributeUsage(AttributeTargets.Field)] public class SoundGroupAttribute : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public class MasterCustomEventAttribute : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public class PlaylistAttribute : Attribute { }
}
