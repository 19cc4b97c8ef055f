// Replacement for the BansheeGz BGDatabase runtime (repo, ids, events), written from the game's generated tables and calls (not the vendor's code).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Newtonsoft.Json.Linq;

namespace BansheeGz.BGDatabase
{
    public struct BGId : IEquatable<BGId>, IComparable<BGId>
    {
        public readonly ulong A, B;
        public static readonly BGId Empty = new BGId(0, 0);
        static ulong counter = 1;
        public BGId(ulong a, ulong b) { A = a; B = b; }
        public static BGId NewId { get { return new BGId(0x7fff000000000000UL | counter++, (ulong)Environment.TickCount64); } }
        public static BGId Parse(string s)
        {
            var p = s.Split('_', '-', ',');
            return new BGId(ulong.Parse(p[0]), ulong.Parse(p[1]));
        }
        public bool Equals(BGId o) { return A == o.A && B == o.B; }
        public override bool Equals(object o) { return o is BGId && Equals((BGId)o); }
        public override int GetHashCode() { return A.GetHashCode() * 31 ^ B.GetHashCode(); }
        public int CompareTo(BGId o) { int c = A.CompareTo(o.A); return c != 0 ? c : B.CompareTo(o.B); }
        public static bool operator ==(BGId x, BGId y) { return x.Equals(y); }
        public static bool operator !=(BGId x, BGId y) { return !x.Equals(y); }
        public override string ToString() { return A + "_" + B; }
    }

    public class BGRepoEvents
    {
        public event EventHandler<BGEventArgsAnyEntity> OnAnyEntityUpdated;
        public event Action OnLoad;
        internal void FireEntityUpdated(BGEntity e) { if (OnAnyEntityUpdated != null) OnAnyEntityUpdated(this, new BGEventArgsAnyEntity(e)); }
        internal void FireLoad() { if (OnLoad != null) OnLoad(); }
    }

    public class BGEventArgsAnyEntity : EventArgs
    {
        public BGEntity Entity { get; private set; }
        public BGEventArgsAnyEntity(BGEntity e) { Entity = e; }
    }

    public static class BGRuntimeUtility
    {
        public static void Try(Action action)
        {
            try { action(); } catch (Exception e) { Console.Error.WriteLine("BGDatabase: " + e.Message); }
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class BGEntityAttribute : Attribute { public Type FactoryClass { get; set; } }

    [AttributeUsage(AttributeTargets.Class)]
    public class BGInternalEntityFactoryAttribute : Attribute
    {
        public Type FactoryClass { get; private set; }
        public BGInternalEntityFactoryAttribute(Type factoryClass) { FactoryClass = factoryClass; }
    }

    // The database: tables (metas) loaded from the game's JSON data file.
    public class BGRepo
    {
        public const string DefaultFileName = "game_database.json";
        public static string DataPath;
        static BGRepo instance;
        static readonly Dictionary<string, object> assets = new Dictionary<string, object>();
        static readonly List<Action> cacheResets = new List<Action>();

        readonly List<BGMetaEntity> metas = new List<BGMetaEntity>();
        readonly Dictionary<string, BGMetaEntity> byName = new Dictionary<string, BGMetaEntity>();
        readonly Dictionary<BGId, BGMetaEntity> byId = new Dictionary<BGId, BGMetaEntity>();
        public BGRepoEvents Events { get; } = new BGRepoEvents();
        // Field names that read another field of the same table when a table lacks them (the data file's "fieldAliases", e.g. t_korean -> t_english).
        internal readonly Dictionary<string, string> FieldAliases = new Dictionary<string, string>();

        public static BGRepo I
        {
            get
            {
                if (instance == null)
                {
                    instance = new BGRepo();
                    try { instance.Load(); } catch { instance = null; throw; }
                }
                return instance;
            }
        }

        // Drops the loaded data; the next access reloads it from DataPath.
        public static void Reset() { instance = null; ClearCaches(); }

        // Objects (sprites, prefabs ...) handed back by the Unity-asset fields, under the key the data file names.
        public static void RegisterAsset(string key, object asset) { assets[key] = asset; }
        internal static object FindAsset(string key)
        {
            object o;
            return key != null && assets.TryGetValue(key, out o) ? o : null;
        }

        internal static void AddCacheReset(Action reset) { if (reset != null) lock (cacheResets) cacheResets.Add(reset); }
        static void ClearCaches()
        {
            Action[] list;
            lock (cacheResets) { list = cacheResets.ToArray(); cacheResets.Clear(); }
            foreach (var a in list) a();
        }

        public static string FindDataFile()
        {
            if (!string.IsNullOrEmpty(DataPath)) return DataPath;
            foreach (var dir in new[] { AppContext.BaseDirectory, Directory.GetCurrentDirectory() })
                foreach (var rel in new[] { DefaultFileName, Path.Combine("Data", DefaultFileName) })
                {
                    var p = Path.Combine(dir, rel);
                    if (File.Exists(p)) return p;
                }
            throw new FileNotFoundException("BGDatabase data file not found (set BGRepo.DataPath)", DefaultFileName);
        }

        public BGMetaEntity this[string metaName] { get { BGMetaEntity m; return metaName != null && byName.TryGetValue(metaName, out m) ? m : null; } }
        public BGMetaEntity this[BGId metaId] { get { return GetMeta(metaId); } }
        public BGMetaEntity GetMeta(BGId metaId) { BGMetaEntity m; return byId.TryGetValue(metaId, out m) ? m : null; }

        public void Load() { Load(File.ReadAllBytes(FindDataFile())); }

        public void Load(byte[] data)
        {
            ClearCaches();
            metas.Clear(); byName.Clear(); byId.Clear(); FieldAliases.Clear();
            var root = JObject.Parse(Encoding.UTF8.GetString(data));
            if (root["fieldAliases"] is JObject aliases) foreach (var a in aliases.Properties()) FieldAliases[a.Name] = (string)a.Value;
            var tables = (JObject)root["tables"];
            var pending = new List<Action>();
            foreach (var prop in tables.Properties())
            {
                var t = (JObject)prop.Value;
                var meta = new BGMetaRow(this, prop.Name, t["id"] != null ? BGId.Parse((string)t["id"]) : BGId.NewId);
                Add(meta);
                var cols = new List<BGField>();
                foreach (JArray f in (JArray)t["fields"])
                {
                    var field = BGField.Create(meta, (string)f[0], (string)f[1], f.Count > 2 ? BGId.Parse((string)f[2]) : BGId.NewId);
                    cols.Add(field);
                }
                var rows = (JArray)t["rows"] ?? new JArray();
                pending.Add(() =>
                {
                    foreach (JArray row in rows)
                    {
                        var e = meta.NewEntity();
                        for (int c = 0; c < cols.Count && c < row.Count; c++) cols[c].SetJson(e.Index, row[c]);
                    }
                });
            }
            foreach (var p in pending) p();
            Events.FireLoad();
        }

        public byte[] Save()
        {
            var tables = new JObject();
            foreach (var m in metas)
            {
                var fields = new JArray();
                foreach (var f in m.Fields) fields.Add(new JArray(f.Name, f.TypeCode, f.Id.ToString()));
                var rows = new JArray();
                for (int i = 0; i < m.CountEntities; i++) rows.Add(new JArray(m.Fields.Select(f => f.GetJson(i))));
                tables[m.Name] = new JObject { ["id"] = m.Id.ToString(), ["fields"] = fields, ["rows"] = rows };
            }
            return Encoding.UTF8.GetBytes(new JObject { ["fieldAliases"] = JObject.FromObject(FieldAliases), ["tables"] = tables }.ToString(Newtonsoft.Json.Formatting.None));
        }

        internal void Add(BGMetaEntity meta) { metas.Add(meta); byName[meta.Name] = meta; byId[meta.Id] = meta; }

        static Dictionary<string, Type> typeIndex;
        static int indexedAssemblies = -1;
        static bool IsSystem(string an)
        {
            return an.StartsWith("System") || an.StartsWith("Microsoft") || an == "mscorlib" || an == "netstandard" || an.StartsWith("Newtonsoft") || an.StartsWith("xunit") || an.StartsWith("testhost");
        }

        internal static Type FindType(string name)
        {
            var asms = AppDomain.CurrentDomain.GetAssemblies();
            if (typeIndex == null || indexedAssemblies != asms.Length)
            {
                // the game's assembly may not be loaded yet when the host touches the repo first: load what the loaded assemblies reference
                var seen = new HashSet<string>(asms.Select(a => a.GetName().Name));
                var queue = new Queue<System.Reflection.Assembly>(asms.Where(a => !a.IsDynamic && !IsSystem(a.GetName().Name)));
                while (queue.Count > 0)
                    foreach (var r in queue.Dequeue().GetReferencedAssemblies())
                        if (!IsSystem(r.Name) && seen.Add(r.Name))
                            try { queue.Enqueue(System.Reflection.Assembly.Load(r)); } catch (Exception) { }
                asms = AppDomain.CurrentDomain.GetAssemblies();
                var index = new Dictionary<string, Type>();
                foreach (var asm in asms)
                {
                    if (asm.IsDynamic || IsSystem(asm.GetName().Name)) continue;
                    Type[] all;
                    try { all = asm.GetTypes(); } catch (System.Reflection.ReflectionTypeLoadException e) { all = e.Types.Where(x => x != null).ToArray(); }
                    foreach (var x in all)
                    {
                        if (x.IsNested) continue;
                        if (!index.ContainsKey(x.Name) || x.Namespace == null) index[x.Name] = x;
                        if (x.FullName != x.Name) index[x.FullName] = x;
                    }
                }
                typeIndex = index; indexedAssemblies = asms.Length;
            }
            Type t;
            return typeIndex.TryGetValue(name, out t) ? t : null;
        }
    }
}
