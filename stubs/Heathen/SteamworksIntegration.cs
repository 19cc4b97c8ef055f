// Stand-in for Heathen's Steamworks Integration API, written from the game's calls (not the vendor's code): reads and writes the Steamworks stand-in's local store.
using System;
using Steamworks;

namespace HeathenEngineering.SteamworksIntegration
{
    public struct UserData
    {
        public CSteamID cSteamId;
        public UserData(CSteamID id) { cSteamId = id; }
        public ulong SteamId { get { return cSteamId.m_SteamID; } }
        /// <summary>
        /// Every UserData gives the local store's single persona name whatever its id; Heathen's
        /// API looks up the name of the user that the id refers to.
        /// </summary>
        public string Name { get { return SteamLocalStore.PersonaName; } }
        public override string ToString() { return cSteamId.ToString(); }
        public static implicit operator CSteamID(UserData u) { return u.cSteamId; }
        public static implicit operator UserData(CSteamID id) { return new UserData(id); }
    }

    public static class API
    {
        public static class App
        {
            public static bool Initialized { get { return SteamLocalStore.Initialized && !SteamLocalStore.InitializationError; } }
            public static bool HasInitializationError { get { return SteamLocalStore.InitializationError; } }
        }

        public static class User
        {
            public static class Client
            {
                public static UserData Id { get { return new UserData(SteamUser.GetSteamID()); } }
            }
        }

        public static class StatsAndAchievements
        {
            public static class Client
            {
                public static bool GetAchievement(string name, out bool achieved) { return SteamUserStats.GetAchievement(name, out achieved); }
                public static bool SetAchievement(string name) { return SteamUserStats.SetAchievement(name); }
            }
        }

        public static class RemoteStorage
        {
            public static class Client
            {
                public static bool IsEnabledForAccount { get { return SteamRemoteStorage.IsCloudEnabledForAccount(); } }
                public static bool IsEnabledForApp { get { return SteamRemoteStorage.IsCloudEnabledForApp(); } }
                public static bool FileExists(string name) { return SteamRemoteStorage.FileExists(name); }
                public static bool FileDelete(string name) { return SteamRemoteStorage.FileDelete(name); }
                /// <summary>
                /// Despite its name, FileWriteAsync below finishes at once and runs its callback
                /// before returning; in Heathen's API the callback runs later, when Steam's call
                /// result arrives.
                /// </summary>
                public static bool FileWrite(string name, byte[] data) { return data != null && SteamRemoteStorage.FileWrite(name, data, data.Length); }
                public static byte[] FileRead(string name)
                {
                    byte[] buffer = new byte[SteamRemoteStorage.GetFileSize(name)];
                    SteamRemoteStorage.FileRead(name, buffer, buffer.Length);
                    return buffer;
                }
                public static void FileWriteAsync(string name, byte[] data, Action<RemoteStorageFileWriteAsyncComplete_t, bool> callback)
                {
                    bool ok = FileWrite(name, data);
                    RemoteStorageFileWriteAsyncComplete_t result = new RemoteStorageFileWriteAsyncComplete_t { m_eResult = ok ? EResult.k_EResultOK : EResult.k_EResultFail };
                    if (callback != null) callback(result, !ok);
                }
                public static void FileReadAsync(string name, Action<byte[], bool> callback)
                {
                    bool ok = FileExists(name);
                    byte[] data = ok ? FileRead(name) : new byte[0];
                    if (callback != null) callback(data, !ok);
                }
            }
        }
    }
}
