// Replacement for the BansheeGz BGDatabase tables and rows (metas, entities), written from the game's generated tables and calls (not the vendor's code).
using System;
using System.Collections.Generic;
using System.Linq;

namespace BansheeGz.BGDatabase
{
    public abstract class BGMetaEntity
    {
        public class NewEntityContext
        {
            public Action<BGEntity> callback;
            public NewEntityContext() { }
            public NewEntityContext(Action<BGEntity> callback) { this.callback = callback; }
        }

        readonly List<BGEntity> entities = new List<BGEntity>();
        readonly List<BGField> fields = new List<BGField>();
        BGEntity.EntityFactory factory;
        bool factoryResolved;

        public BGRepo Repo { get; private set; }
        public string Name { get; private set; }
        public BGId Id { get; private set; }

        protected BGMetaEntity(BGRepo repo, string name, BGId id) { Repo = repo; Name = name; Id = id; }

        public int CountEntities { get { return entities.Count; } }
        public IList<BGField> Fields { get { return fields.AsReadOnly(); } }
        public BGEntity this[int index] { get { return index >= 0 && index < entities.Count ? entities[index] : null; } }

        internal void AddField(BGField f) { fields.Add(f); for (int i = 0; i < entities.Count; i++) f.AddRow(); }
        public BGField GetField(string name, bool error = false)
        {
            var f = fields.FirstOrDefault(x => x.Name == name);
            string alias;
            if (f == null && name != null && Repo.FieldAliases.TryGetValue(name, out alias)) f = fields.FirstOrDefault(x => x.Name == alias);
            if (f == null && error) throw new ArgumentException("no field " + name + " in table " + Name);
            return f;
        }
        public BGField GetField(BGId id) { return fields.FirstOrDefault(x => x.Id == id); }
        internal BGFieldEntityName NameField { get { return (BGFieldEntityName)fields.FirstOrDefault(x => x is BGFieldEntityName); } }

        public BGEntity GetEntity(int index) { return this[index]; }
        public BGEntity GetEntity(BGId id) { return entities.FirstOrDefault(e => e.Id == id); }
        public BGEntity GetEntity(string name)
        {
            var nf = NameField;
            if (nf == null || name == null) return null;
            for (int i = 0; i < entities.Count; i++) if (nf[i] == name) return entities[i];
            return null;
        }

        public BGEntity FindEntity(Predicate<BGEntity> filter) { return entities.FirstOrDefault(e => filter == null || filter(e)); }
        public List<BGEntity> FindEntities(Predicate<BGEntity> filter, List<BGEntity> result = null, Comparison<BGEntity> sort = null)
        {
            if (result == null) result = new List<BGEntity>(); else result.Clear();
            foreach (var e in entities) if (filter == null || filter(e)) result.Add(e);
            if (sort != null) result.Sort(sort);
            return result;
        }
        public void ForEachEntity(Action<BGEntity> action, Predicate<BGEntity> filter = null, Comparison<BGEntity> sort = null)
        {
            foreach (var e in FindEntities(filter, null, sort)) action(e);
        }

        public BGEntity NewEntity() { return NewEntity(BGId.NewId); }
        public BGEntity NewEntity(NewEntityContext context)
        {
            var e = NewEntity(BGId.NewId);
            if (context != null && context.callback != null) context.callback(e);
            return e;
        }
        public BGEntity NewEntity(BGId id)
        {
            if (!factoryResolved) { factory = FindFactory(); factoryResolved = true; }
            var e = factory != null ? factory.NewEntity(this, id) : new BGEntity.Plain(this, id);
            e.Index = entities.Count;
            entities.Add(e);
            foreach (var f in fields) f.AddRow();
            Repo.Events.FireEntityUpdated(e);
            return e;
        }

        BGEntity.EntityFactory FindFactory()
        {
            var type = BGRepo.FindType("C_" + Name) ?? BGRepo.FindType("C_" + Name.Replace("_DT", ""));
            if (type == null) return null;
            Type ft = null;
            var entityAttribute = (BGEntityAttribute)Attribute.GetCustomAttribute(type, typeof(BGEntityAttribute));
            var factoryAttribute = (BGInternalEntityFactoryAttribute)Attribute.GetCustomAttribute(type, typeof(BGInternalEntityFactoryAttribute));
            if (entityAttribute != null) ft = entityAttribute.FactoryClass; else if (factoryAttribute != null) ft = factoryAttribute.FactoryClass;
            if (ft == null) ft = type.GetNestedType("Factory", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic);
            return ft != null ? (BGEntity.EntityFactory)Activator.CreateInstance(ft, true) : null;
        }

        public override string ToString() { return Name; }
    }

    public class BGMetaRow : BGMetaEntity
    {
        public BGMetaRow(BGRepo repo, string name, BGId id) : base(repo, name, id) { }
    }

    public class BGEntity
    {
        public interface EntityFactory
        {
            BGEntity NewEntity(BGMetaEntity meta);
            BGEntity NewEntity(BGMetaEntity meta, BGId id);
        }

        internal sealed class Plain : BGEntity { public Plain(BGMetaEntity meta, BGId id) : base(meta, id) { } }

        public BGMetaEntity Meta { get; private set; }
        public BGId Id { get; private set; }
        public int Index { get; internal set; }

        protected BGEntity(BGMetaEntity meta) : this(meta, BGId.NewId) { }
        protected BGEntity(BGMetaEntity meta, BGId id)
        {
            if (meta == null) throw new ArgumentNullException("meta");
            Meta = meta; Id = id; Index = -1;
        }

        public string Name
        {
            get { var f = Meta.NameField; return f == null ? null : f[Index]; }
            set { var f = Meta.NameField; if (f != null) f[Index] = value; }
        }

        public T Get<T>(string fieldName) { return (T)Meta.GetField(fieldName, true).GetObject(Index); }
        public T Get<T>(BGId fieldId) { return (T)Meta.GetField(fieldId).GetObject(Index); }
        public void Set<T>(string fieldName, T value) { Meta.GetField(fieldName, true).SetObject(Index, value); }

        // A new row in the same table holding a copy of this row's values.
        public BGEntity Duplicate()
        {
            var copy = Meta.NewEntity();
            foreach (var f in Meta.Fields) f.CopyValue(Index, copy.Index);
            return copy;
        }

        public override string ToString() { return Meta.Name + "[" + Index + "] " + Name; }
    }
}
