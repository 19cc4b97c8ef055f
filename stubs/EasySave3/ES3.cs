// Replacement for Easy Save 3 (keys saved to JSON files under the persistent data path through Newtonsoft.Json), written from the game's calls (not the vendor's code).
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;
using UnityEngine;
using ES3Internal;

/// <summary>
/// Unlike Easy Save 3, this stub has no ES3Settings overloads. Every call uses one fixed setup: a
/// plain JSON file, with no encryption, no compression and no other storage location.
/// </summary>
public static class ES3
{
    public const string DefaultFileName = "SaveFile.es3";

    public static void Save<T>(string key, T value) { Save(key, value, DefaultFileName); }
    public static void Save<T>(string key, T value, string filePath) { ES3FileCache.Write(filePath, key, typeof(T), value); }

    public static T Load<T>(string key) { return Load<T>(key, DefaultFileName); }
    public static T Load<T>(string key, string filePath)
    {
        var file = ES3FileCache.Get(filePath);
        if (file == null) throw new FileNotFoundException("File \"" + ES3FileCache.FullPath(filePath) + "\" could not be found.");
        JToken entry;
        if (!file.TryGetValue(key, out entry)) throw new KeyNotFoundException("Key \"" + key + "\" was not found in file \"" + filePath + "\".");
        return ES3FileCache.Read<T>(entry);
    }
    public static T Load<T>(string key, T defaultValue) { return Load(key, DefaultFileName, defaultValue); }
    public static T Load<T>(string key, string filePath, T defaultValue)
    {
        var file = ES3FileCache.Get(filePath);
        JToken entry;
        if (file == null || !file.TryGetValue(key, out entry)) return defaultValue;
        return ES3FileCache.Read<T>(entry);
    }

    public static bool KeyExists(string key) { return KeyExists(key, DefaultFileName); }
    public static bool KeyExists(string key, string filePath) { var f = ES3FileCache.Get(filePath); return f != null && key != null && f.ContainsKey(key); }
    public static bool FileExists(string filePath) { return File.Exists(ES3FileCache.FullPath(filePath)); }

    public static void DeleteKey(string key) { DeleteKey(key, DefaultFileName); }
    public static void DeleteKey(string key, string filePath) { ES3FileCache.Remove(filePath, key); }
    public static void DeleteFile() { DeleteFile(DefaultFileName); }
    public static void DeleteFile(string filePath) { ES3FileCache.Delete(filePath); }

    public static string[] GetKeys() { return GetKeys(DefaultFileName); }
    public static string[] GetKeys(string filePath)
    {
        var f = ES3FileCache.Get(filePath);
        if (f == null) throw new FileNotFoundException("File \"" + ES3FileCache.FullPath(filePath) + "\" could not be found.");
        var keys = new List<string>();
        foreach (var p in f.Properties()) keys.Add(p.Name);
        return keys.ToArray();
    }

    public static void SaveRaw(string str) { SaveRaw(str, DefaultFileName); }
    public static void SaveRaw(string str, string filePath) { ES3FileCache.WriteRaw(filePath, str ?? ""); }
    public static string LoadRawString() { return LoadRawString(DefaultFileName); }
    public static string LoadRawString(string filePath) { var p = ES3FileCache.FullPath(filePath); return File.Exists(p) ? File.ReadAllText(p) : ""; }
}

namespace ES3Internal
{
    public static class ES3FileCache
    {
        class Entry { public JObject data; public DateTime stamp; public long length; }
        static readonly Dictionary<string, Entry> cache = new Dictionary<string, Entry>();
        internal static void __Clear() { cache.Clear(); }

        public static string FullPath(string filePath)
        {
            if (string.IsNullOrEmpty(filePath)) filePath = ES3.DefaultFileName;
            return Path.IsPathRooted(filePath) ? filePath : Path.Combine(Application.persistentDataPath, filePath);
        }

        internal static JObject Get(string filePath)
        {
            string p = FullPath(filePath);
            Entry e;
            if (!File.Exists(p)) { cache.Remove(p); return null; }
            var info = new FileInfo(p);
            if (cache.TryGetValue(p, out e) && e.stamp == info.LastWriteTimeUtc && e.length == info.Length) return e.data;
            string text = File.ReadAllText(p);
            var data = string.IsNullOrWhiteSpace(text) ? new JObject() : JObject.Parse(text);
            cache[p] = new Entry { data = data, stamp = info.LastWriteTimeUtc, length = info.Length };
            return data;
        }

        static void Store(string filePath, JObject data)
        {
            string p = FullPath(filePath);
            var dir = Path.GetDirectoryName(p);
            if (!string.IsNullOrEmpty(dir)) Directory.CreateDirectory(dir);
            File.WriteAllText(p, data.ToString(Formatting.None));
            var info = new FileInfo(p);
            cache[p] = new Entry { data = data, stamp = info.LastWriteTimeUtc, length = info.Length };
        }

        internal static void Write(string filePath, string key, Type declared, object value)
        {
            if (key == null) throw new ArgumentNullException("key");
            var data = Get(filePath) ?? new JObject();
            var type = value == null ? declared : value.GetType();
            data[key] = new JObject { { "__type", type.FullName }, { "value", value == null ? JValue.CreateNull() : JToken.FromObject(value, Serializer) } };
            Store(filePath, data);
        }

        internal static T Read<T>(JToken entry)
        {
            var v = entry is JObject && ((JObject)entry).ContainsKey("value") ? entry["value"] : entry;
            if (v == null || v.Type == JTokenType.Null) return default(T);
            return v.ToObject<T>(Serializer);
        }

        internal static void Remove(string filePath, string key)
        {
            var data = Get(filePath);
            if (data != null && data.Remove(key)) Store(filePath, data);
        }

        internal static void Delete(string filePath)
        {
            string p = FullPath(filePath);
            cache.Remove(p);
            if (File.Exists(p)) File.Delete(p);
        }

        internal static void WriteRaw(string filePath, string text)
        {
            string p = FullPath(filePath);
            var dir = Path.GetDirectoryName(p);
            if (!string.IsNullOrEmpty(dir)) Directory.CreateDirectory(dir);
            File.WriteAllText(p, text);
            cache.Remove(p);
        }

        static JsonSerializer serializer;
        internal static JsonSerializer Serializer
        {
            get
            {
                if (serializer == null)
                    serializer = JsonSerializer.Create(new JsonSerializerSettings
                    {
                        ContractResolver = new ES3Types.ES3ContractResolver(),
                        ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
                        ObjectCreationHandling = ObjectCreationHandling.Replace,
                    });
                return serializer;
            }
        }
    }
}

namespace ES3Types
{
    // Unity's structs (Vector2/3, Color, Quaternion …) are written as their public fields only; other types as Newtonsoft does.
    public class ES3ContractResolver : DefaultContractResolver
    {
        protected override List<MemberInfo> GetSerializableMembers(Type objectType)
        {
            if (objectType.IsValueType && objectType.Namespace == "UnityEngine")
                return new List<MemberInfo>(objectType.GetFields(BindingFlags.Instance | BindingFlags.Public));
            return base.GetSerializableMembers(objectType);
        }

        protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
        {
            var p = base.CreateProperty(member, memberSerialization);
            var t = member.DeclaringType;
            if (t != null && t.IsValueType && t.Namespace == "UnityEngine") { p.Readable = true; p.Writable = true; }
            return p;
        }
    }
}
