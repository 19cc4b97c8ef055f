/*
 * Gives typed access to one BGDatabase table of text rows, each with a name and ten language
 * columns. Static properties look up the table meta and each field lazily by a fixed id and cache
 * the result. Each lookup passes BGCodeGenUtils a callback that clears the cache, so the next
 * access looks it up again. Instance properties read and write the column value at this entity's
 * Index. Static helpers wrap the meta's find, iterate, get and create calls and cast the results
 * to this type, and the nested Factory lets the database build instances of it.
 */
using System;
using System.Collections.Generic;
using BansheeGz.BGDatabase;

namespace BansheeGz.BGDatabase
{

    #region Entity Class

    /// <summary>
    /// An instance is a handle to one row. Its properties hold no text themselves and pass their
    /// Index to the static field objects below, which hold the values.
    /// </summary>
    public class C_GM_coworker_content_DT : BGEntity
    {

        #region Static Fields, Properties and Methods

        /// <summary>
        /// Cached table meta. It is null until first read and is set back to null by the reset
        /// callback, which forces a fresh lookup.
        /// </summary>
        static BGMetaRow _metaDefault;
        /// <summary>
        /// Copying the cache into a local means the value returned is the one just checked or
        /// fetched, even if the callback clears the static field meanwhile.
        /// </summary>
        public static BGMetaRow MetaDefault
        {
            get
            {
                BGMetaRow meta = _metaDefault;
                // On a miss it fetches the meta by its id and stores it in both the local and the
                // cache. The lambda, once the library invokes it, empties the cache again.
                if (meta == null)
                    _metaDefault = meta = BGCodeGenUtils.GetMeta<BGMetaRow>(new BGId(4930081731433637140UL, 8904360887519122093UL), () => { _metaDefault = null; });
                return meta;
            }
        }

        /// <summary>
        /// This is the repository-wide event hub, reached through BGRepo.I, and not something owned
        /// by this table.
        /// </summary>
        public static BGRepoEvents Events => BGRepo.I.Events;
        /// <summary>
        /// This is the row count, and reading it triggers the meta lookup on first use.
        /// </summary>
        public static int CountEntities => MetaDefault.CountEntities;
        #endregion

        #region Instance Fields, Properties and Methods

        /// <summary>
        /// Each instance property indexes its static field with this row's Index, so a getter or
        /// setter touches only this row. For example, the entity at Index 2 reads and writes
        /// _F_name[2].
        /// </summary>
        public string F_name { get { return _F_name[Index]; } set { _F_name[Index] = value; } }
        /// <summary>
        /// The ten language properties from here on follow the same pattern and differ only in
        /// which static field they index.
        /// </summary>
        public string F_t_korean { get { return _F_t_korean[Index]; } set { _F_t_korean[Index] = value; } }
        public string F_t_english { get { return _F_t_english[Index]; } set { _F_t_english[Index] = value; } }
        public string F_t_chineseSimplified { get { return _F_t_chineseSimplified[Index]; } set { _F_t_chineseSimplified[Index] = value; } }
        public string F_t_chineseTraditional { get { return _F_t_chineseTraditional[Index]; } set { _F_t_chineseTraditional[Index] = value; } }
        public string F_t_russian { get { return _F_t_russian[Index]; } set { _F_t_russian[Index] = value; } }
        public string F_t_german { get { return _F_t_german[Index]; } set { _F_t_german[Index] = value; } }
        public string F_t_portuguese { get { return _F_t_portuguese[Index]; } set { _F_t_portuguese[Index] = value; } }
        public string F_t_french { get { return _F_t_french[Index]; } set { _F_t_french[Index] = value; } }
        public string F_t_spanish { get { return _F_t_spanish[Index]; } set { _F_t_spanish[Index] = value; } }
        public string F_t_japanese { get { return _F_t_japanese[Index]; } set { _F_t_japanese[Index] = value; } }
        #endregion

        #region Fields, Properties and Methods

        /// <summary>
        /// Each field accessor repeats the MetaDefault pattern. It copies the cache to a local,
        /// fetches the field from MetaDefault by its id when the local is null, and registers a
        /// callback that clears the cache. The first access to any field therefore resolves the
        /// meta too.
        /// </summary>
        public static BGFieldEntityName _F_name
        {
            get
            {
                BGFieldEntityName field = _ufle12jhs77_F_name;
                if (field == null)
                    _ufle12jhs77_F_name = field = BGCodeGenUtils.GetField<BGFieldEntityName>(MetaDefault, new BGId(4631908876431424555UL, 10910517871233354938UL), () => { _ufle12jhs77_F_name = null; });
                return field;
            }
        }
        /// <summary>
        /// Backing cache for _F_name, written only by the getter above and by its reset callback.
        /// </summary>
        private static BGFieldEntityName _ufle12jhs77_F_name;

        /// <summary>
        /// The language columns are typed as BGFieldText, while the name column uses
        /// BGFieldEntityName.
        /// </summary>
        public static BGFieldText _F_t_korean
        {
            get
            {
                BGFieldText field = _ufle12jhs77_F_t_korean;
                if (field == null)
                    _ufle12jhs77_F_t_korean = field = BGCodeGenUtils.GetField<BGFieldText>(MetaDefault, new BGId(4949059162490151561UL, 7849960970394239415UL), () => { _ufle12jhs77_F_t_korean = null; });
                return field;
            }
        }
        private static BGFieldText _ufle12jhs77_F_t_korean;

        /// <summary>
        /// Each column keeps its own cache and callback, so a reset of one column leaves the others
        /// resolved.
        /// </summary>
        public static BGFieldText _F_t_english
        {
            get
            {
                BGFieldText field = _ufle12jhs77_F_t_english;
                if (field == null)
                    _ufle12jhs77_F_t_english = field = BGCodeGenUtils.GetField<BGFieldText>(MetaDefault, new BGId(5019052447866307928UL, 13286484918440048815UL), () => { _ufle12jhs77_F_t_english = null; });
                return field;
            }
        }
        private static BGFieldText _ufle12jhs77_F_t_english;

        public static BGFieldText _F_t_chineseSimplified
        {
            get
            {
                BGFieldText field = _ufle12jhs77_F_t_chineseSimplified;
                if (field == null)
                    _ufle12jhs77_F_t_chineseSimplified = field = BGCodeGenUtils.GetField<BGFieldText>(MetaDefault, new BGId(5640904108543056759UL, 5388116851068574903UL), () => { _ufle12jhs77_F_t_chineseSimplified = null; });
                return field;
            }
        }
        private static BGFieldText _ufle12jhs77_F_t_chineseSimplified;

        public static BGFieldText _F_t_chineseTraditional
        {
            get
            {
                BGFieldText field = _ufle12jhs77_F_t_chineseTraditional;
                if (field == null)
                    _ufle12jhs77_F_t_chineseTraditional = field = BGCodeGenUtils.GetField<BGFieldText>(MetaDefault, new BGId(5462269643688074455UL, 5627505644982843041UL), () => { _ufle12jhs77_F_t_chineseTraditional = null; });
                return field;
            }
        }
        private static BGFieldText _ufle12jhs77_F_t_chineseTraditional;

        public static BGFieldText _F_t_russian
        {
            get
            {
                BGFieldText field = _ufle12jhs77_F_t_russian;
                if (field == null)
                    _ufle12jhs77_F_t_russian = field = BGCodeGenUtils.GetField<BGFieldText>(MetaDefault, new BGId(5236174576853520600UL, 14475275139590710179UL), () => { _ufle12jhs77_F_t_russian = null; });
                return field;
            }
        }
        private static BGFieldText _ufle12jhs77_F_t_russian;

        public static BGFieldText _F_t_german
        {
            get
            {
                BGFieldText field = _ufle12jhs77_F_t_german;
                if (field == null)
                    _ufle12jhs77_F_t_german = field = BGCodeGenUtils.GetField<BGFieldText>(MetaDefault, new BGId(4775402410960143691UL, 5107053079617696150UL), () => { _ufle12jhs77_F_t_german = null; });
                return field;
            }
        }
        private static BGFieldText _ufle12jhs77_F_t_german;

        public static BGFieldText _F_t_portuguese
        {
            get
            {
                BGFieldText field = _ufle12jhs77_F_t_portuguese;
                if (field == null)
                    _ufle12jhs77_F_t_portuguese = field = BGCodeGenUtils.GetField<BGFieldText>(MetaDefault, new BGId(5662506095005970421UL, 9725928445955895424UL), () => { _ufle12jhs77_F_t_portuguese = null; });
                return field;
            }
        }
        private static BGFieldText _ufle12jhs77_F_t_portuguese;

        public static BGFieldText _F_t_french
        {
            get
            {
                BGFieldText field = _ufle12jhs77_F_t_french;
                if (field == null)
                    _ufle12jhs77_F_t_french = field = BGCodeGenUtils.GetField<BGFieldText>(MetaDefault, new BGId(5436836198441925673UL, 896831262502517383UL), () => { _ufle12jhs77_F_t_french = null; });
                return field;
            }
        }
        private static BGFieldText _ufle12jhs77_F_t_french;

        public static BGFieldText _F_t_spanish
        {
            get
            {
                BGFieldText field = _ufle12jhs77_F_t_spanish;
                if (field == null)
                    _ufle12jhs77_F_t_spanish = field = BGCodeGenUtils.GetField<BGFieldText>(MetaDefault, new BGId(5187283638340902268UL, 7812136972383640968UL), () => { _ufle12jhs77_F_t_spanish = null; });
                return field;
            }
        }
        private static BGFieldText _ufle12jhs77_F_t_spanish;

        /// <summary>
        /// Japanese is the last of the ten language columns. A full row is F_name plus these ten.
        /// </summary>
        public static BGFieldText _F_t_japanese
        {
            get
            {
                BGFieldText field = _ufle12jhs77_F_t_japanese;
                if (field == null)
                    _ufle12jhs77_F_t_japanese = field = BGCodeGenUtils.GetField<BGFieldText>(MetaDefault, new BGId(5190589490433454000UL, 12936215652070929543UL), () => { _ufle12jhs77_F_t_japanese = null; });
                return field;
            }
        }
        /// <summary>
        /// Backing cache for _F_t_japanese, cleared only by that accessor's callback.
        /// </summary>
        private static BGFieldText _ufle12jhs77_F_t_japanese;

        #endregion

        #region Constructors and destructor
        /// <summary>
        /// The constructors have no access modifier, so they are private. Outside code gets rows
        /// only through NewEntity or the Factory. The parameterless and id forms bind to
        /// MetaDefault, and the other two bind to the meta the caller passes.
        /// </summary>
        C_GM_coworker_content_DT() : base(MetaDefault) { }
        C_GM_coworker_content_DT(BGId id) : base(MetaDefault, id) { }
        C_GM_coworker_content_DT(BGMetaEntity meta) : base(meta) { }
        C_GM_coworker_content_DT(BGMetaEntity meta, BGId id) : base(meta,id) { }
        #endregion

        #region code gen 15df0f29-7876-4a4a-9e6a-8e1e6cb6e9e6

        /// <summary>
        /// Returns the first row the filter accepts, cast to this type. A null filter accepts every
        /// row.
        /// </summary>
        public static C_GM_coworker_content_DT FindEntity(Predicate<C_GM_coworker_content_DT> filter)
        {
            return (C_GM_coworker_content_DT) MetaDefault.FindEntity(delegate(BGEntity entity) { return filter == null || filter((C_GM_coworker_content_DT) entity); });
        }

        /// <summary>
        /// The optional result list is passed through so callers can reuse one list. Filtering,
        /// sorting and filling are done by BGCodeGenUtils.
        /// </summary>
        public static List<C_GM_coworker_content_DT> FindEntities(Predicate<C_GM_coworker_content_DT> filter, List<C_GM_coworker_content_DT> result = null, Comparison<C_GM_coworker_content_DT> sort = null)
        {
            return BGCodeGenUtils.FindEntities(MetaDefault, filter, result, sort);
        }

        /// <summary>
        /// Adapts the typed action, filter and sort to the untyped BGEntity delegates the meta
        /// expects. A null filter or sort is passed on as null instead of being wrapped, so the
        /// meta applies no filter or ordering.
        /// </summary>
        public static void ForEachEntity(Action<C_GM_coworker_content_DT> action, Predicate<C_GM_coworker_content_DT> filter = null, Comparison<C_GM_coworker_content_DT> sort = null)
        {

            MetaDefault.ForEachEntity(
                delegate(BGEntity entity) { action((C_GM_coworker_content_DT)entity); },
                filter == null ? (Predicate<BGEntity>)null : delegate(BGEntity entity) { return filter((C_GM_coworker_content_DT)entity); },
                sort == null ? (Comparison<BGEntity>)null : delegate(BGEntity e1, BGEntity e2) { return sort((C_GM_coworker_content_DT)e1, (C_GM_coworker_content_DT)e2); }
            );
        }

        /// <summary>
        /// Looks up a row by its id and casts it to this type.
        /// </summary>
        public static C_GM_coworker_content_DT GetEntity(BGId entityId)
        {
            return (C_GM_coworker_content_DT) MetaDefault.GetEntity(entityId);
        }

        /// <summary>
        /// Looks up a row by position through the meta's indexer. For example, GetEntity(0) returns
        /// the row at position 0.
        /// </summary>
        public static C_GM_coworker_content_DT GetEntity(int index)
        {
            return (C_GM_coworker_content_DT)MetaDefault[index];
        }

        /// <summary>
        /// Looks up a row by its entity name.
        /// </summary>
        public static C_GM_coworker_content_DT GetEntity(string entityName)
        {
            return (C_GM_coworker_content_DT) MetaDefault.GetEntity(entityName);
        }

        /// <summary>
        /// Adds a new row to this table with a generated id and returns it typed.
        /// </summary>
        public static C_GM_coworker_content_DT NewEntity()
        {
            return (C_GM_coworker_content_DT) MetaDefault.NewEntity();
        }

        /// <summary>
        /// Adds a new row under the id the caller supplies.
        /// </summary>
        public static C_GM_coworker_content_DT NewEntity(BGId entityId)
        {	
            return (C_GM_coworker_content_DT) MetaDefault.NewEntity(entityId);
        }

        /// <summary>
        /// Wraps the typed callback in a NewEntityContext so it receives the new row as this type
        /// instead of as a BGEntity.
        /// </summary>
        public static C_GM_coworker_content_DT NewEntity(Action<C_GM_coworker_content_DT> callback)
        {	
            return (C_GM_coworker_content_DT) MetaDefault.NewEntity(new BGMetaEntity.NewEntityContext(delegate(BGEntity entity) { callback((C_GM_coworker_content_DT) entity); }));
        }

        // Factories holds references to all factories to prevent garbage collector killing them, and keep one instance per factory. And makes it easier to copy-paste them manually
        static readonly C_Character_stat_DT.Factory _factory0_PFS = new C_Character_stat_DT.Factory();
        /// <summary>
        /// Each of these static readonly fields creates one factory when the class is first
        /// initialized. They are never reassigned.
        /// </summary>
        static readonly C_Enemy_DT.Factory _factory1_PFS = new C_Enemy_DT.Factory();
        static readonly C_Enemy_set_DT.Factory _factory2_PFS = new C_Enemy_set_DT.Factory();
        static readonly C_Encounter_DT.Factory _factory3_PFS = new C_Encounter_DT.Factory();
        static readonly C_Wave_template_DT.Factory _factory4_PFS = new C_Wave_template_DT.Factory();
        static readonly C_Spawn_waves_DT.Factory _factory5_PFS = new C_Spawn_waves_DT.Factory();
        static readonly C_Spawn_DT.Factory _factory6_PFS = new C_Spawn_DT.Factory();
        static readonly C_Infinite_mode_reward_DT.Factory _factory7_PFS = new C_Infinite_mode_reward_DT.Factory();
        static readonly C_Relic_DT.Factory _factory8_PFS = new C_Relic_DT.Factory();
        static readonly C_Addon_name_DT.Factory _factory9_PFS = new C_Addon_name_DT.Factory();
        static readonly C_Addon_description_DT.Factory _factory10_PFS = new C_Addon_description_DT.Factory();
        static readonly C_Stat_icon_name_DT.Factory _factory11_PFS = new C_Stat_icon_name_DT.Factory();
        static readonly C_Stat_icon_description_DT.Factory _factory12_PFS = new C_Stat_icon_description_DT.Factory();
        static readonly C_Addon_type_name_DT.Factory _factory13_PFS = new C_Addon_type_name_DT.Factory();
        static readonly C_Weapon_name_DT.Factory _factory14_PFS = new C_Weapon_name_DT.Factory();
        static readonly C_Map_name_DT.Factory _factory15_PFS = new C_Map_name_DT.Factory();
        static readonly C_Map_description_DT.Factory _factory16_PFS = new C_Map_description_DT.Factory();
        static readonly C_System_text_DT.Factory _factory17_PFS = new C_System_text_DT.Factory();
        static readonly C_Weapon_info_DT.Factory _factory18_PFS = new C_Weapon_info_DT.Factory();
        static readonly C_Relic_name_DT.Factory _factory19_PFS = new C_Relic_name_DT.Factory();
        static readonly C_Relic_description_DT.Factory _factory20_PFS = new C_Relic_description_DT.Factory();
        static readonly C_Meta_upgrade_name_DT.Factory _factory21_PFS = new C_Meta_upgrade_name_DT.Factory();
        static readonly C_Meta_upgrade_description_DT.Factory _factory22_PFS = new C_Meta_upgrade_description_DT.Factory();
        static readonly C_Avatar_name_DT.Factory _factory23_PFS = new C_Avatar_name_DT.Factory();
        static readonly C_Avatar_description_DT.Factory _factory24_PFS = new C_Avatar_description_DT.Factory();
        static readonly C_Avatar_gain_condition_DT.Factory _factory25_PFS = new C_Avatar_gain_condition_DT.Factory();
        static readonly C_Boss_introduce_DT.Factory _factory26_PFS = new C_Boss_introduce_DT.Factory();
        static readonly C_Loading_comment_DT.Factory _factory27_PFS = new C_Loading_comment_DT.Factory();
        static readonly C_Addon_tooltip_description_DT.Factory _factory28_PFS = new C_Addon_tooltip_description_DT.Factory();
        static readonly C_Weapon_tooltip_description_DT.Factory _factory29_PFS = new C_Weapon_tooltip_description_DT.Factory();
        static readonly C_Weapon_upgradeName_DT.Factory _factory30_PFS = new C_Weapon_upgradeName_DT.Factory();
        static readonly C_NPC_comment_DT.Factory _factory31_PFS = new C_NPC_comment_DT.Factory();
        static readonly C_Weapon_upgradeDescription_DT.Factory _factory32_PFS = new C_Weapon_upgradeDescription_DT.Factory();
        static readonly C_Meta_upgrade_price_DT.Factory _factory33_PFS = new C_Meta_upgrade_price_DT.Factory();
        static readonly C_Addon_hacker_tooltip_DT.Factory _factory34_PFS = new C_Addon_hacker_tooltip_DT.Factory();
        static readonly C_EXP_DT.Factory _factory35_PFS = new C_EXP_DT.Factory();
        static readonly C_Security_system_text_DT.Factory _factory36_PFS = new C_Security_system_text_DT.Factory();
        static readonly C_SoulCode_name_DT.Factory _factory37_PFS = new C_SoulCode_name_DT.Factory();
        static readonly C_SoulCode_description_DT.Factory _factory38_PFS = new C_SoulCode_description_DT.Factory();
        static readonly C_LoadingPage_tips_DT.Factory _factory39_PFS = new C_LoadingPage_tips_DT.Factory();
        static readonly C_SoulCode_price_DT.Factory _factory40_PFS = new C_SoulCode_price_DT.Factory();
        static readonly C_Dictionary_DT.Factory _factory41_PFS = new C_Dictionary_DT.Factory();
        static readonly C_Addon_tag_DT.Factory _factory42_PFS = new C_Addon_tag_DT.Factory();
        static readonly C_Tag_name_DT.Factory _factory43_PFS = new C_Tag_name_DT.Factory();
        static readonly C_Tag_description_DT.Factory _factory44_PFS = new C_Tag_description_DT.Factory();
        static readonly C_SoulGem_description_DT.Factory _factory45_PFS = new C_SoulGem_description_DT.Factory();
        static readonly C_Relic_sub_descripition.Factory _factory46_PFS = new C_Relic_sub_descripition.Factory();
        static readonly C_GM_mail_name_DT.Factory _factory47_PFS = new C_GM_mail_name_DT.Factory();
        static readonly C_GM_mail_content_DT.Factory _factory48_PFS = new C_GM_mail_content_DT.Factory();
        static readonly C_GM_target_info_name_DT.Factory _factory49_PFS = new C_GM_target_info_name_DT.Factory();
        static readonly C_GM_target_info_content_DT.Factory _factory50_PFS = new C_GM_target_info_content_DT.Factory();
        static readonly C_GM_enemy_name_DT.Factory _factory51_PFS = new C_GM_enemy_name_DT.Factory();
        static readonly C_GM_enemy_content_DT.Factory _factory52_PFS = new C_GM_enemy_content_DT.Factory();
        static readonly C_GM_coworker_name_DT.Factory _factory53_PFS = new C_GM_coworker_name_DT.Factory();
        /// <summary>
        /// This table's own factory is in the list, so initializing this class also creates the
        /// Factory declared below.
        /// </summary>
        static readonly C_GM_coworker_content_DT.Factory _factory54_PFS = new C_GM_coworker_content_DT.Factory();

        /// <summary>
        /// Builds instances through the private constructors, which only code inside this class can
        /// reach. The two overloads match the meta and the meta-plus-id constructors.
        /// </summary>
        public class Factory : BGEntity.EntityFactory
        {
            public BGEntity NewEntity(BGMetaEntity meta) { return new C_GM_coworker_content_DT(meta); }
            public BGEntity NewEntity(BGMetaEntity meta, BGId id) { return new C_GM_coworker_content_DT(meta, id); }
        }

        #endregion

    }
    #endregion
}
