// Stand-in for Steamworks.NET, written from the game's calls (not the vendor's code): one local user, achievements and remote-storage files kept in memory.
using System;
using System.Collections.Generic;
using System.Text;

namespace Steamworks
{
    public enum EResult { k_EResultOK = 1, k_EResultFail = 2, k_EResultFileNotFound = 9 }

    public struct CSteamID : IEquatable<CSteamID>
    {
        public ulong m_SteamID;
        public CSteamID(ulong id) { m_SteamID = id; }
        public bool Equals(CSteamID other) { return m_SteamID == other.m_SteamID; }
        public override bool Equals(object obj) { return obj is CSteamID && Equals((CSteamID)obj); }
        public override int GetHashCode() { return m_SteamID.GetHashCode(); }
        public override string ToString() { return m_SteamID.ToString(); }
        public static bool operator ==(CSteamID a, CSteamID b) { return a.m_SteamID == b.m_SteamID; }
        public static bool operator !=(CSteamID a, CSteamID b) { return a.m_SteamID != b.m_SteamID; }
        public static explicit operator ulong(CSteamID id) { return id.m_SteamID; }
    }


    public struct RemoteStorageFileWriteAsyncComplete_t { public EResult m_eResult; }

    // The platform's state as the stand-in keeps it; the host (tests, example) may set or read it.
    public static class SteamLocalStore
    {
        public static bool Initialized = true;
        public static bool InitializationError;
        public static bool CloudEnabledForAccount = true;
        public static bool CloudEnabledForApp = true;
        public static ulong UserId = 76561190000000001UL;
        public static string PersonaName = "Local Player";
        public static readonly HashSet<string> Achievements = new HashSet<string>();
        public static readonly Dictionary<string, byte[]> Files = new Dictionary<string, byte[]>();
        public static int StoreStatsCount;

        public static void Reset()
        {
            Initialized = true; InitializationError = false; CloudEnabledForAccount = true; CloudEnabledForApp = true;
            Achievements.Clear(); Files.Clear(); StoreStatsCount = 0;
        }
        public static string FileText(string name) { byte[] d; return Files.TryGetValue(name, out d) ? Encoding.UTF8.GetString(d) : null; }
    }


    public static class SteamUser
    {
        public static CSteamID GetSteamID() { return new CSteamID(SteamLocalStore.UserId); }
    }


    public static class SteamUserStats
    {
        /// <summary>
        /// SetAchievement records the name and returns true even when Initialized is false; in
        /// Steamworks it returns false when stats are not loaded or the achievement name is not
        /// defined.
        /// </summary>
        public static bool SetAchievement(string name) { SteamLocalStore.Achievements.Add(name); return true; }
        public static bool GetAchievement(string name, out bool achieved) { achieved = SteamLocalStore.Achievements.Contains(name); return SteamLocalStore.Initialized; }
    }

    public static class SteamRemoteStorage
    {
        public static bool IsCloudEnabledForAccount() { return SteamLocalStore.CloudEnabledForAccount; }
        public static bool IsCloudEnabledForApp() { return SteamLocalStore.CloudEnabledForApp; }
        public static bool FileExists(string name) { return name != null && SteamLocalStore.Files.ContainsKey(name); }
        public static int GetFileSize(string name) { byte[] d; return name != null && SteamLocalStore.Files.TryGetValue(name, out d) ? d.Length : 0; }
        public static bool FileDelete(string name) { return name != null && SteamLocalStore.Files.Remove(name); }
        public static bool FileWrite(string name, byte[] data, int cubData)
        {
            if (name == null || data == null || cubData < 0 || cubData > data.Length) return false;
            byte[] copy = new byte[cubData];
            Array.Copy(data, copy, cubData);
            SteamLocalStore.Files[name] = copy;
            return true;
        }
        public static int FileRead(string name, byte[] data, int cubDataToRead)
        {
            byte[] d;
            if (name == null || data == null || !SteamLocalStore.Files.TryGetValue(name, out d)) return 0;
            int n = Math.Min(Math.Min(cubDataToRead, d.Length), data.Length);
            Array.Copy(d, data, n);
            return n;
        }
    }
}
