// Replacement for the BansheeGz BGDatabase field classes (one column of a table each), written from the game's generated tables (not the vendor's code).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;
using UnityEngine;

namespace BansheeGz.BGDatabase
{
    public abstract class BGField
    {
        public BGMetaEntity Meta { get; internal set; }
        public string Name { get; internal set; }
        public BGId Id { get; internal set; }
        public string TypeCode { get; internal set; }

        internal abstract void AddRow();
        internal abstract void RemoveRow(int index);
        internal abstract void CopyValue(int from, int to);
        public abstract object GetObject(int entityIndex);
        public abstract void SetObject(int entityIndex, object value);
        internal abstract void SetJson(int entityIndex, JToken token);
        internal abstract JToken GetJson(int entityIndex);

        // Type codes of the data file: entityName, text, string, int, float, bool, listString, listInt, listFloat, listVector4, vector2,
        // hashtable:<key type>:<value type>, enum:<type>, enumList:<type>, relationSingle:<table>, relationMultiple:<table>, sprite, prefab.
        internal static BGField Create(BGMetaEntity meta, string name, string typeCode, BGId id)
        {
            var parts = typeCode.Split(':');
            BGField f;
            switch (parts[0])
            {
                case "entityName": f = new BGFieldEntityName(); break;
                case "text": f = new BGFieldText(); break;
                case "string": f = new BGFieldString(); break;
                case "int": f = new BGFieldInt(); break;
                case "float": f = new BGFieldFloat(); break;
                case "bool": f = new BGFieldBool(); break;
                case "listString": f = new BGFieldListString(); break;
                case "listInt": f = new BGFieldListInt(); break;
                case "listFloat": f = new BGFieldListFloat(); break;
                case "listVector4": f = new BGFieldListVector4(); break;
                case "vector2": f = new BGFieldVector2(); break;
                case "hashtable": f = new BGFieldHashtable(ResolveType(parts[1]), ResolveType(parts[2])); break;
                case "enum": f = new BGFieldEnum(ResolveType(parts[1])); break;
                case "enumList": f = new BGFieldEnumList(ResolveType(parts[1])); break;
                case "relationSingle": f = new BGFieldRelationSingle(parts[1]); break;
                case "relationMultiple": f = new BGFieldRelationMultiple(parts[1]); break;
                case "sprite": f = new BGFieldUnitySprite(); break;
                case "prefab": f = new BGFieldUnityPrefab(); break;
                default: throw new ArgumentException("unknown field type " + typeCode + " (" + meta.Name + "." + name + ")");
            }
            f.Meta = meta; f.Name = name; f.Id = id; f.TypeCode = typeCode;
            meta.AddField(f);
            return f;
        }

        static Type ResolveType(string name)
        {
            switch (name)
            {
                case "string": return typeof(string);
                case "int": return typeof(int);
                case "float": return typeof(float);
                case "double": return typeof(double);
                case "bool": return typeof(bool);
            }
            var t = BGRepo.FindType(name);
            if (t == null) throw new ArgumentException("BGDatabase: type not found: " + name);
            return t;
        }

        internal static object ConvertJson(JToken t, Type type)
        {
            if (t == null || t.Type == JTokenType.Null) return type.IsValueType ? Activator.CreateInstance(type) : null;
            if (type.IsEnum) return t.Type == JTokenType.Integer ? Enum.ToObject(type, (int)t) : Enum.Parse(type, (string)t);
            return t.ToObject(type);
        }

        internal static JToken ToJson(object o)
        {
            if (o == null) return JValue.CreateNull();
            if (o is Enum) return new JValue(o.ToString());
            if (o is BGEntity) return new JValue(((BGEntity)o).Name);
            return JToken.FromObject(o);
        }

        public override string ToString() { return Meta.Name + "." + Name; }
    }

    public abstract class BGField<T> : BGField
    {
        protected readonly List<T> values = new List<T>();
        public virtual T this[int entityIndex] { get { return values[entityIndex]; } set { values[entityIndex] = value; } }
        protected virtual T DefaultValue { get { return default(T); } }
        protected virtual T Copy(T v) { return v; }
        internal override void AddRow() { values.Add(DefaultValue); }
        internal override void RemoveRow(int index) { values.RemoveAt(index); }
        internal override void CopyValue(int from, int to) { this[to] = Copy(this[from]); }
        public override object GetObject(int entityIndex) { return this[entityIndex]; }
        public override void SetObject(int entityIndex, object value) { this[entityIndex] = (T)value; }
        internal override void SetJson(int entityIndex, JToken token) { this[entityIndex] = (T)ConvertJson(token, typeof(T)); }
        internal override JToken GetJson(int entityIndex) { return ToJson(this[entityIndex]); }
    }

    public class BGFieldString : BGField<string> { }
    public class BGFieldText : BGFieldString { }
    public class BGFieldEntityName : BGFieldString { }
    public class BGFieldInt : BGField<int> { }
    public class BGFieldFloat : BGField<float> { }
    public class BGFieldBool : BGField<bool> { }

    public class BGFieldVector2 : BGField<Vector2>
    {
        internal override void SetJson(int i, JToken t) { this[i] = t is JArray a ? new Vector2((float)a[0], (float)a[1]) : default(Vector2); }
        internal override JToken GetJson(int i) { return new JArray(this[i].x, this[i].y); }
    }

    public abstract class BGFieldList<T> : BGField<List<T>>
    {
        protected override List<T> DefaultValue { get { return new List<T>(); } }
        protected override List<T> Copy(List<T> v) { return v == null ? null : new List<T>(v); }
        protected virtual T Item(JToken t) { return t.ToObject<T>(); }
        internal override void SetJson(int i, JToken t) { this[i] = t is JArray a ? a.Select(Item).ToList() : new List<T>(); }
    }

    public class BGFieldListString : BGFieldList<string> { }
    public class BGFieldListInt : BGFieldList<int> { }
    public class BGFieldListFloat : BGFieldList<float> { }
    public class BGFieldListVector4 : BGFieldList<Vector4>
    {
        protected override Vector4 Item(JToken t) { var a = (JArray)t; return new Vector4((float)a[0], (float)a[1], a.Count > 2 ? (float)a[2] : 0f, a.Count > 3 ? (float)a[3] : 0f); }
        internal override JToken GetJson(int i) { return this[i] == null ? JValue.CreateNull() : new JArray(this[i].Select(v => new JArray(v.x, v.y, v.z, v.w))); }
    }

    public class BGFieldHashtable : BGField<Hashtable>
    {
        readonly Type keyType, valueType;
        internal BGFieldHashtable(Type keyType, Type valueType) { this.keyType = keyType; this.valueType = valueType; }
        protected override Hashtable Copy(Hashtable v) { return v == null ? null : new Hashtable(v, StableKeys.Instance); }
        internal override void SetJson(int i, JToken t)
        {
            if (!(t is JObject o)) { this[i] = null; return; }
            var h = new Hashtable(StableKeys.Instance);
            foreach (var p in o.Properties()) h[ConvertJson(new JValue(p.Name), keyType)] = ConvertJson(p.Value, valueType);
            this[i] = h;
        }
        internal override JToken GetJson(int i)
        {
            var h = this[i];
            if (h == null) return JValue.CreateNull();
            var o = new JObject();
            foreach (DictionaryEntry e in h) o[e.Key.ToString()] = ToJson(e.Value);
            return o;
        }

        // String keys hashed the same in every process (.NET randomizes string hashes per process), so a table's order is fixed.
        class StableKeys : IEqualityComparer
        {
            public static readonly StableKeys Instance = new StableKeys();
            public new bool Equals(object x, object y) { return object.Equals(x, y); }
            public int GetHashCode(object key)
            {
                if (!(key is string s)) return key.GetHashCode();
                int h = 17;
                foreach (char c in s) h = h * 31 + c;
                return h;
            }
        }
    }

    public class BGFieldEnum : BGField<Enum>
    {
        public Type EnumType { get; private set; }
        internal BGFieldEnum(Type enumType) { EnumType = enumType; }
        protected override Enum DefaultValue { get { return (Enum)Activator.CreateInstance(EnumType); } }
        internal override void SetJson(int i, JToken t) { this[i] = (Enum)ConvertJson(t, EnumType); }
    }

    public class BGFieldEnumList : BGFieldList<Enum>
    {
        public Type EnumType { get; private set; }
        internal BGFieldEnumList(Type enumType) { EnumType = enumType; }
        protected override Enum Item(JToken t) { return (Enum)ConvertJson(t, EnumType); }
    }

    // Relations keep entities; names (or row indexes) read from the data file are resolved on first use, once every table is loaded.
    public abstract class BGAbstractRelation<T> : BGField<T>
    {
        readonly string toName;
        readonly Dictionary<int, JToken> pending = new Dictionary<int, JToken>();
        protected BGAbstractRelation(string toName) { this.toName = toName; }
        public BGMetaEntity RelatedMeta { get { return Meta.Repo[toName]; } }
        protected BGEntity Resolve(JToken t)
        {
            if (t == null || t.Type == JTokenType.Null) return null;
            var to = RelatedMeta;
            var e = t.Type == JTokenType.Integer ? to[(int)t] : to.GetEntity((string)t);
            if (e == null) throw new ArgumentException("BGDatabase: " + this + " names a missing row " + t);
            return e;
        }
        protected abstract T FromJson(JToken t);
        protected void ResolvePending()
        {
            if (pending.Count == 0) return;
            var list = pending.ToList();
            pending.Clear();
            foreach (var p in list) values[p.Key] = FromJson(p.Value);
        }
        public override T this[int entityIndex] { get { ResolvePending(); return values[entityIndex]; } set { ResolvePending(); values[entityIndex] = value; } }
        internal override void RemoveRow(int index) { ResolvePending(); base.RemoveRow(index); }
        internal override void SetJson(int i, JToken t) { pending[i] = t; }
    }

    public class BGFieldRelationSingle : BGAbstractRelation<BGEntity>
    {
        internal BGFieldRelationSingle(string toName) : base(toName) { }
        protected override BGEntity FromJson(JToken t) { return Resolve(t); }
    }

    public class BGFieldRelationMultiple : BGAbstractRelation<List<BGEntity>>
    {
        internal BGFieldRelationMultiple(string toName) : base(toName) { }
        protected override List<BGEntity> FromJson(JToken t) { return t is JArray a ? a.Select(Resolve).ToList() : null; }
        protected override List<BGEntity> Copy(List<BGEntity> v) { return v == null ? null : new List<BGEntity>(v); }
        internal override JToken GetJson(int i) { return this[i] == null ? JValue.CreateNull() : new JArray(this[i].Select(e => e.Name)); }
    }

    // Unity asset fields: the data file names an asset key; the value is the object the host registered under it (BGRepo.RegisterAsset), else null.
    public abstract class BGFieldUnityObject<T> : BGField<T> where T : class
    {
        readonly List<string> keys = new List<string>();
        internal override void AddRow() { base.AddRow(); keys.Add(null); }
        internal override void RemoveRow(int index) { base.RemoveRow(index); keys.RemoveAt(index); }
        internal override void CopyValue(int from, int to) { base.CopyValue(from, to); keys[to] = keys[from]; }
        public override T this[int entityIndex]
        {
            get { return values[entityIndex] ?? BGRepo.FindAsset(keys[entityIndex]) as T; }
            set { values[entityIndex] = value; }
        }
        internal override void SetJson(int i, JToken t) { keys[i] = t == null || t.Type == JTokenType.Null ? null : (string)t; }
        internal override JToken GetJson(int i) { return new JValue(keys[i]); }
    }

    public class BGFieldUnitySprite : BGFieldUnityObject<Sprite> { }
    public class BGFieldUnityPrefab : BGFieldUnityObject<GameObject> { }
}
