// Replacement for the BansheeGz BGDatabase helpers the generated table classes call, written from those calls (not the vendor's code).
using System;
using System.Collections.Generic;
using System.Linq;

namespace BansheeGz.BGDatabase
{
    public static class BGCodeGenUtils
    {
        public static T GetMeta<T>(BGId metaId, Action onUnload) where T : BGMetaEntity
        {
            var meta = BGRepo.I.GetMeta(metaId) as T;
            if (meta == null) throw new BGException("BGDatabase: no table with id " + metaId + " in the data file");
            BGRepo.AddCacheReset(onUnload);
            return meta;
        }

        public static T GetField<T>(BGMetaEntity meta, BGId fieldId, Action onUnload) where T : BGField
        {
            var field = meta.GetField(fieldId) as T;
            if (field == null) throw new BGException("BGDatabase: table " + meta.Name + " has no " + typeof(T).Name + " with id " + fieldId + " in the data file");
            BGRepo.AddCacheReset(onUnload);
            return field;
        }

        public static List<T> FindEntities<T>(BGMetaEntity meta, Predicate<T> filter, List<T> result = null, Comparison<T> sort = null) where T : BGEntity
        {
            if (result == null) result = new List<T>(); else result.Clear();
            meta.ForEachEntity(e => { var t = (T)e; if (filter == null || filter(t)) result.Add(t); });
            if (sort != null) result.Sort(sort);
            return result;
        }

        public static List<T> EnumListGet<T>(BGFieldEnumList field, int entityIndex)
        {
            var list = field[entityIndex];
            return list == null ? null : list.Select(e => (T)(object)e).ToList();
        }

        public static void EnumListSet<T>(BGFieldEnumList field, int entityIndex, List<T> value)
        {
            field[entityIndex] = value == null ? null : value.Select(e => (Enum)(object)e).ToList();
        }

        public static List<T> MultipleRelationGet<T>(BGFieldRelationMultiple field, int entityIndex) where T : BGEntity
        {
            var list = field[entityIndex];
            return list == null ? null : list.Cast<T>().ToList();
        }

        public static void MultipleRelationSet<T>(BGFieldRelationMultiple field, int entityIndex, List<T> value) where T : BGEntity
        {
            field[entityIndex] = value == null ? null : value.Cast<BGEntity>().ToList();
        }

        public static void MultipleRelationAdd<T>(BGFieldRelationMultiple field, int entityIndex, T related) where T : BGEntity
        {
            var list = field[entityIndex] == null ? new List<BGEntity>() : new List<BGEntity>(field[entityIndex]);
            list.Add(related);
            field[entityIndex] = list;
        }

        public static void MultipleRelationRemove<T>(BGFieldRelationMultiple field, int entityIndex, T related) where T : BGEntity
        {
            if (field[entityIndex] == null) return;
            var list = new List<BGEntity>(field[entityIndex]);
            list.Remove(related);
            field[entityIndex] = list;
        }

        // Rows of the field's table whose relation points at the entity with this id.
        public static List<T> GetRelatedInbound<T>(BGField relationField, BGId entityId) where T : BGEntity
        {
            var result = new List<T>();
            var meta = relationField.Meta;
            for (int i = 0; i < meta.CountEntities; i++)
            {
                var v = relationField.GetObject(i);
                var single = v as BGEntity;
                var many = v as List<BGEntity>;
                if ((single != null && single.Id == entityId) || (many != null && many.Any(e => e != null && e.Id == entityId))) result.Add((T)meta[i]);
            }
            return result;
        }
    }

    public class BGException : Exception
    {
        public BGException(string message) : base(message) { }
    }
}
