/*
 * Gives typed, named access to one BGDatabase table. Each row in the table holds an entity name,
 * an integer avatar price and a set of per-language text columns. Static lookups find the table
 * (MetaDefault) and each column descriptor by a fixed BGId on first use, then cache them in
 * private static fields. Each lookup also receives a lambda that clears its cache, so the next
 * access looks it up again. Instance properties read and write one row by indexing a column
 * descriptor with the entity's Index, while the static search and creation methods forward to
 * MetaDefault and cast the results back to this type.
 */
using System;
using System.Collections.Generic;
using BansheeGz.BGDatabase;

    #region Entity
    /// <summary>
    /// Instances come only from the private constructors, which are reached through the nested
    /// Factory. The base BGEntity supplies Index, and every property below uses it to select this
    /// entity's row in a column.
    /// </summary>
    public class C_Avatar_gain_condition_DT : BGEntity
    {
      #region Fields code gen

        /// <summary>
        /// Cache for the name column descriptor. It stays null until _F_name is first read and is
        /// set back to null by the reset lambda passed to GetField, so code should read the
        /// descriptor through _F_name, not this field.
        /// </summary>
        private static BGFieldEntityName _ufle12jhs77_F_name;

        /// <summary>
        /// Cache for the integer price column, filled and cleared by _F_i_avatar_price in the same
        /// way as the name cache.
        /// </summary>
        private static BGFieldInt _ufle12jhs77_F_i_avatar_price;

        /// <summary>
        /// Each text-column cache from here down follows the same pattern: it is filled on first
        /// access of its matching _F_ property and cleared by that property's reset lambda.
        /// </summary>
        private static BGFieldText _ufle12jhs77_F_t_korean;

        private static BGFieldText _ufle12jhs77_F_t_english;

        private static BGFieldText _ufle12jhs77_F_t_chineseSimplified;

        private static BGFieldText _ufle12jhs77_F_t_chineseTraditional;

        private static BGFieldText _ufle12jhs77_F_t_russian;

        private static BGFieldText _ufle12jhs77_F_t_german;

        private static BGFieldText _ufle12jhs77_F_t_portuguese;

        private static BGFieldText _ufle12jhs77_F_t_french;

        private static BGFieldText _ufle12jhs77_F_t_spanish;

        private static BGFieldText _ufle12jhs77_F_t_japanese;    
        #endregion

        #region Meta code gen

        /// <summary>
        /// Holds the resolved table. MetaDefault fills it, and the lambda given to GetMeta clears
        /// it, after which the next MetaDefault read looks the table up again.
        /// </summary>
        private static BGMetaRow _metaDefault;
        /// <summary>C_Avatar_gain_condition_DT</summary>
        public static BGMetaRow MetaDefault => _metaDefault ??= BGCodeGenUtils.GetMeta<BGMetaRow>(new BGId(5359389298555992445ul, 15180844666395192764ul), () => _metaDefault = null);

        ///<summary>"Shortcut for all change events for all entities       "</summary>
        public static BGRepoEvents Events => BGRepo.I.Events;

        /// <summary>Returns count of created entities</summary>
        public static int CountEntities => MetaDefault.CountEntities;

        #endregion        

        #region Fields

        /// <summary>Entity name. Calling this property is the same as calling GetName/SetName</summary>
        public string F_name
        {
            // The value comes from the shared table column, not from a field on this object. For
            // example, an entity with Index 2 reads slot 2 of the name column.
            get => _F_name[Index];
            // Writes go straight into the table column at the same Index, so every object pointing
            // at that row sees the new value.
            set => _F_name[Index] = value;
        }

        /// <summary>
        /// Price is stored as an int in a BGFieldInt column. For an entity at Index 4, reading
        /// returns _F_i_avatar_price[4], and assigning 500 stores 500 in that slot.
        /// </summary>
        public int F_i_avatar_price
        {
            get => _F_i_avatar_price[Index];
            set => _F_i_avatar_price[Index] = value;
        }

        /// <summary>
        /// Each language property from here down maps one text column to this row and differs only
        /// in which cached descriptor it indexes. A new language therefore needs a cache field, a
        /// descriptor property and a getter/setter pair like this one.
        /// </summary>
        public string F_t_korean
        {
            get => _F_t_korean[Index];
            set => _F_t_korean[Index] = value;
        }

        public string F_t_english
        {
            get => _F_t_english[Index];
            set => _F_t_english[Index] = value;
        }

        public string F_t_chineseSimplified
        {
            get => _F_t_chineseSimplified[Index];
            set => _F_t_chineseSimplified[Index] = value;
        }

        public string F_t_chineseTraditional
        {
            get => _F_t_chineseTraditional[Index];
            set => _F_t_chineseTraditional[Index] = value;
        }

        public string F_t_russian
        {
            get => _F_t_russian[Index];
            set => _F_t_russian[Index] = value;
        }

        public string F_t_german
        {
            get => _F_t_german[Index];
            set => _F_t_german[Index] = value;
        }

        public string F_t_portuguese
        {
            get => _F_t_portuguese[Index];
            set => _F_t_portuguese[Index] = value;
        }

        public string F_t_french
        {
            get => _F_t_french[Index];
            set => _F_t_french[Index] = value;
        }

        public string F_t_spanish
        {
            get => _F_t_spanish[Index];
            set => _F_t_spanish[Index] = value;
        }

        /// <summary>
        /// The last language property, read and written at this row's Index like the others.
        /// </summary>
        public string F_t_japanese
        {
            get => _F_t_japanese[Index];
            set => _F_t_japanese[Index] = value;
        }
      #endregion

      #region Field Name
        
        /// <summary>Entity name</summary>
        public static BGFieldEntityName _F_name => _ufle12jhs77_F_name ??= BGCodeGenUtils.GetField<BGFieldEntityName>(MetaDefault, new BGId(5500400577830579784ul, 16842543082293300902ul), () => _ufle12jhs77_F_name = null);

      #endregion

      #region Field i_avatar_price
        
        /// <summary>
        /// Finds the price column in MetaDefault by its fixed id on first access. Because
        /// MetaDefault is itself lazy, this first read can also trigger the table lookup.
        /// </summary>
        public static BGFieldInt _F_i_avatar_price => _ufle12jhs77_F_i_avatar_price ??= BGCodeGenUtils.GetField<BGFieldInt>(MetaDefault, new BGId(4910546104973075648ul, 18284151254190994314ul), () => _ufle12jhs77_F_i_avatar_price = null);

      #endregion

      #region Field t_korean
        
        /// <summary>
        /// The same find-and-cache step for the Korean text column. Its reset lambda clears only
        /// this column's cache, leaving the table and the other columns cached.
        /// </summary>
        public static BGFieldText _F_t_korean => _ufle12jhs77_F_t_korean ??= BGCodeGenUtils.GetField<BGFieldText>(MetaDefault, new BGId(5455573538727421046ul, 576370723257381012ul), () => _ufle12jhs77_F_t_korean = null);

      #endregion

      #region Field t_english
        
        public static BGFieldText _F_t_english => _ufle12jhs77_F_t_english ??= BGCodeGenUtils.GetField<BGFieldText>(MetaDefault, new BGId(5672916767071539939ul, 2159450386235382418ul), () => _ufle12jhs77_F_t_english = null);

      #endregion

      #region Field chineseSimplified
        
        public static BGFieldText _F_t_chineseSimplified => _ufle12jhs77_F_t_chineseSimplified ??= BGCodeGenUtils.GetField<BGFieldText>(MetaDefault, new BGId(5704923464392786535ul, 15556119576886975652ul), () => _ufle12jhs77_F_t_chineseSimplified = null);

      #endregion

      #region Field t_chineseTraditional
        
        public static BGFieldText _F_t_chineseTraditional => _ufle12jhs77_F_t_chineseTraditional ??= BGCodeGenUtils.GetField<BGFieldText>(MetaDefault, new BGId(4720734260740697666ul, 18419644504261984404ul), () => _ufle12jhs77_F_t_chineseTraditional = null);

      #endregion

      #region Field t_russian
        
        public static BGFieldText _F_t_russian => _ufle12jhs77_F_t_russian ??= BGCodeGenUtils.GetField<BGFieldText>(MetaDefault, new BGId(5287229049776788570ul, 7187741690418078615ul), () => _ufle12jhs77_F_t_russian = null);

      #endregion

      #region Field t_german
        
        public static BGFieldText _F_t_german => _ufle12jhs77_F_t_german ??= BGCodeGenUtils.GetField<BGFieldText>(MetaDefault, new BGId(5184227089418476932ul, 8206463362963586746ul), () => _ufle12jhs77_F_t_german = null);

      #endregion

      #region Field t_portuguese
        
        public static BGFieldText _F_t_portuguese => _ufle12jhs77_F_t_portuguese ??= BGCodeGenUtils.GetField<BGFieldText>(MetaDefault, new BGId(5007816143195339625ul, 11156888788669436559ul), () => _ufle12jhs77_F_t_portuguese = null);

      #endregion

      #region Field t_french
        
        public static BGFieldText _F_t_french => _ufle12jhs77_F_t_french ??= BGCodeGenUtils.GetField<BGFieldText>(MetaDefault, new BGId(4730492246992401113ul, 2265618968410554766ul), () => _ufle12jhs77_F_t_french = null);

      #endregion

      #region Field t_spanish
        
        public static BGFieldText _F_t_spanish => _ufle12jhs77_F_t_spanish ??= BGCodeGenUtils.GetField<BGFieldText>(MetaDefault, new BGId(5750340693244946253ul, 6619797653133399186ul), () => _ufle12jhs77_F_t_spanish = null);

      #endregion

      #region Field t_japanese
        
        /// <summary>
        /// The last column descriptor. Like the others, it requests the column from MetaDefault by
        /// id and as BGFieldText, so the table must hold a text column with that id.
        /// </summary>
        public static BGFieldText _F_t_japanese => _ufle12jhs77_F_t_japanese ??= BGCodeGenUtils.GetField<BGFieldText>(MetaDefault, new BGId(4699524270021358092ul, 1758098589657444773ul), () => _ufle12jhs77_F_t_japanese = null);

      #endregion

    #region constructors
        /// <summary>
        /// Binds a new entity to MetaDefault. The overloads without a meta argument let the class
        /// choose its own table.
        /// </summary>
        private C_Avatar_gain_condition_DT() : base(MetaDefault)
        {    
        }
        /// <summary>
        /// Same as above, but the row takes a caller-given id.
        /// </summary>
        private C_Avatar_gain_condition_DT(BGId id) : base(MetaDefault, id)
        {
        }

        /// <summary>
        /// Takes the table from the caller. These two overloads are the ones the nested Factory
        /// calls.
        /// </summary>
        private C_Avatar_gain_condition_DT(BGMetaEntity meta) : base(meta)
        {    
        }
        private C_Avatar_gain_condition_DT(BGMetaEntity meta, BGId id) : base(meta, id)
        {
        }
    #endregion

    #region FindEntity
        ///<summary>Search entity using condition</summary>
        ///<param name='filter'>entity must suit this condition. Set null to ignore</param>
        public static C_Avatar_gain_condition_DT FindEntity(Predicate<C_Avatar_gain_condition_DT> filter)
        {
            // A null filter becomes a predicate that accepts every row. Otherwise each row is cast
            // to this type before the filter sees it, and the found entity is cast back in the
            // same way.
            return (C_Avatar_gain_condition_DT) MetaDefault.FindEntity(entity => (filter == null || filter((C_Avatar_gain_condition_DT) entity)));
        }

        ///<summary>Search entities using optional condition and optional sorting</summary>
        ///<param name='filter'>entity must suit this condition. Set null to ignore</param>
        ///<param name='sort'>entity sorting. Set null to ignore</param>
        ///<param name='result'>Optional. Reuse existing list to avoid additional GC</param>
        public static List<C_Avatar_gain_condition_DT> FindEntities(Predicate<C_Avatar_gain_condition_DT> filter, List<C_Avatar_gain_condition_DT> result = null, Comparison<C_Avatar_gain_condition_DT> sort = null)
        {
            // Forwards to the shared helper with the typed filter, the optional list and the
            // optional sort. Passing a list lets a caller reuse one list across repeated searches.
            return BGCodeGenUtils.FindEntities(MetaDefault, filter, result, sort);
        }

        ///<summary>Search entities using optional condition and optional sorting. FAST way of search, use in performance critical code, safe to modify database while enumerating inside action</summary>
        ///<param name='action'>Action to perform on each entity</param>
        ///<param name='filter'>entity must suit this condition. Set null to ignore</param>
        ///<param name='sort'>entity sorting. Set null to ignore</param>
        public static void ForEachEntity(Action<C_Avatar_gain_condition_DT> action, Predicate<C_Avatar_gain_condition_DT> filter = null, Comparison<C_Avatar_gain_condition_DT> sort = null)
        {
            // Each typed delegate is wrapped in a BGEntity delegate that casts its arguments. A
            // null filter or sort is passed on as null rather than wrapped, because a wrapper
            // around null would throw a NullReferenceException when called.
            MetaDefault.ForEachEntity(entity => action((C_Avatar_gain_condition_DT)entity), filter == null ? null : (BGEntity entity) => filter((C_Avatar_gain_condition_DT) entity), sort==null ? null : (BGEntity e1, BGEntity e2) => sort((C_Avatar_gain_condition_DT)e1, (C_Avatar_gain_condition_DT)e2));
        }
    #endregion

    #region Find One
        ///<summary>Search entity using entity id. Will return null if no entity found. Consider using property instead</summary>
        ///<param name="entityId">entityId</param>
        public static C_Avatar_gain_condition_DT GetEntity(BGId entityId)
        {
            // Direct cast: a null returned by the lookup stays null, which is how a missing id
            // reaches the caller.
            return (C_Avatar_gain_condition_DT) MetaDefault.GetEntity(entityId);
        }
        ///<summary>Search entity using entity index in database. Will throw an error if out of bounds</summary>
        ///<param name="index">index</param>
        public static C_Avatar_gain_condition_DT GetEntity(int index)
        {
            // Uses the table's indexer, so index is a row position from 0 to CountEntities minus
            // 1. With 3 rows, the valid values are 0, 1 and 2.
            return (C_Avatar_gain_condition_DT) MetaDefault[index];
        }

        ///<summary>Search entity using name. Will return null if no entity found</summary>
        ///<param name="entityName">entityName</param>
        public static C_Avatar_gain_condition_DT GetEntity(string entityName)
        {
            // Looks the row up by its entity name, the same value F_name reads and writes.
            return (C_Avatar_gain_condition_DT) MetaDefault.GetEntity(entityName);
        }
    #endregion

    #region NewEntity
        /// <summary>Create new entity</summary>
        public static C_Avatar_gain_condition_DT NewEntity()
        {
            // The table creates the row. The cast succeeds only if the created object is of this
            // type, which the Factory below provides.
            return (C_Avatar_gain_condition_DT) MetaDefault.NewEntity();
        }
        /// <summary>Create new entity using provided id</summary>
        public static C_Avatar_gain_condition_DT NewEntity(BGId entityId)
        {
            // Same as above, but the new row takes the given id.
            return (C_Avatar_gain_condition_DT) MetaDefault.NewEntity(entityId);
        }
        /// <summary>Special constructor to use in 'afterCreation' callback of another constructor</summary>
        public static C_Avatar_gain_condition_DT NewEntity(Action<C_Avatar_gain_condition_DT> callback)
        {
            // Wraps the callback in a NewEntityContext so that it receives the new row already
            // cast to this type.
            return (C_Avatar_gain_condition_DT) MetaDefault.NewEntity(new BGMetaEntity.NewEntityContext(entity => callback((C_Avatar_gain_condition_DT) entity)));
        }
    #endregion     
    #region factory
    /// <summary>
    /// One static Factory instance for each generated table type, this class's own included. All of
    /// them are created once, during this class's static field initialization.
    /// </summary>
    private static readonly C_Character_stat_DT.Factory _factory0_PFS = new C_Character_stat_DT.Factory();
    private static readonly C_Enemy_DT.Factory _factory1_PFS = new C_Enemy_DT.Factory();
    private static readonly C_Enemy_set_DT.Factory _factory2_PFS = new C_Enemy_set_DT.Factory();
    private static readonly C_Encounter_DT.Factory _factory3_PFS = new C_Encounter_DT.Factory();
    private static readonly C_Wave_template_DT.Factory _factory4_PFS = new C_Wave_template_DT.Factory();
    private static readonly C_Spawn_waves_DT.Factory _factory5_PFS = new C_Spawn_waves_DT.Factory();
    private static readonly C_Spawn_DT.Factory _factory6_PFS = new C_Spawn_DT.Factory();
    private static readonly C_Infinite_mode_reward_DT.Factory _factory7_PFS = new C_Infinite_mode_reward_DT.Factory();
    private static readonly C_Relic_DT.Factory _factory8_PFS = new C_Relic_DT.Factory();
    private static readonly C_Addon_name_DT.Factory _factory9_PFS = new C_Addon_name_DT.Factory();
    private static readonly C_Addon_description_DT.Factory _factory10_PFS = new C_Addon_description_DT.Factory();
    private static readonly C_Stat_icon_name_DT.Factory _factory11_PFS = new C_Stat_icon_name_DT.Factory();
    private static readonly C_Stat_icon_description_DT.Factory _factory12_PFS = new C_Stat_icon_description_DT.Factory();
    private static readonly C_Addon_type_name_DT.Factory _factory13_PFS = new C_Addon_type_name_DT.Factory();
    private static readonly C_Weapon_name_DT.Factory _factory14_PFS = new C_Weapon_name_DT.Factory();
    private static readonly C_Map_name_DT.Factory _factory15_PFS = new C_Map_name_DT.Factory();
    private static readonly C_Map_description_DT.Factory _factory16_PFS = new C_Map_description_DT.Factory();
    private static readonly C_System_text_DT.Factory _factory17_PFS = new C_System_text_DT.Factory();
    private static readonly C_Weapon_info_DT.Factory _factory18_PFS = new C_Weapon_info_DT.Factory();
    private static readonly C_Relic_name_DT.Factory _factory19_PFS = new C_Relic_name_DT.Factory();
    private static readonly C_Relic_description_DT.Factory _factory20_PFS = new C_Relic_description_DT.Factory();
    private static readonly C_Meta_upgrade_name_DT.Factory _factory21_PFS = new C_Meta_upgrade_name_DT.Factory();
    private static readonly C_Meta_upgrade_description_DT.Factory _factory22_PFS = new C_Meta_upgrade_description_DT.Factory();
    private static readonly C_Avatar_name_DT.Factory _factory23_PFS = new C_Avatar_name_DT.Factory();
    private static readonly C_Avatar_description_DT.Factory _factory24_PFS = new C_Avatar_description_DT.Factory();
    /// <summary>
    /// This entry creates this class's own Factory, the same nested type declared below.
    /// </summary>
    private static readonly C_Avatar_gain_condition_DT.Factory _factory25_PFS = new C_Avatar_gain_condition_DT.Factory();
    private static readonly C_Boss_introduce_DT.Factory _factory26_PFS = new C_Boss_introduce_DT.Factory();
    private static readonly C_Loading_comment_DT.Factory _factory27_PFS = new C_Loading_comment_DT.Factory();
    private static readonly C_Addon_tooltip_description_DT.Factory _factory28_PFS = new C_Addon_tooltip_description_DT.Factory();
    private static readonly C_Weapon_tooltip_description_DT.Factory _factory29_PFS = new C_Weapon_tooltip_description_DT.Factory();
    private static readonly C_Weapon_upgradeName_DT.Factory _factory30_PFS = new C_Weapon_upgradeName_DT.Factory();
    private static readonly C_NPC_comment_DT.Factory _factory31_PFS = new C_NPC_comment_DT.Factory();
    private static readonly C_Weapon_upgradeDescription_DT.Factory _factory32_PFS = new C_Weapon_upgradeDescription_DT.Factory();
    private static readonly C_Meta_upgrade_price_DT.Factory _factory33_PFS = new C_Meta_upgrade_price_DT.Factory();
    private static readonly C_Addon_hacker_tooltip_DT.Factory _factory34_PFS = new C_Addon_hacker_tooltip_DT.Factory();
    private static readonly C_EXP_DT.Factory _factory35_PFS = new C_EXP_DT.Factory();
    private static readonly C_Security_system_text_DT.Factory _factory36_PFS = new C_Security_system_text_DT.Factory();
    private static readonly C_SoulCode_name_DT.Factory _factory37_PFS = new C_SoulCode_name_DT.Factory();
    private static readonly C_SoulCode_description_DT.Factory _factory38_PFS = new C_SoulCode_description_DT.Factory();
    private static readonly C_LoadingPage_tips_DT.Factory _factory39_PFS = new C_LoadingPage_tips_DT.Factory();
    private static readonly C_SoulCode_price_DT.Factory _factory40_PFS = new C_SoulCode_price_DT.Factory();
    private static readonly C_Dictionary_DT.Factory _factory41_PFS = new C_Dictionary_DT.Factory();
    private static readonly C_Addon_tag_DT.Factory _factory42_PFS = new C_Addon_tag_DT.Factory();
    private static readonly C_Tag_name_DT.Factory _factory43_PFS = new C_Tag_name_DT.Factory();
    private static readonly C_Tag_description_DT.Factory _factory44_PFS = new C_Tag_description_DT.Factory();
    private static readonly C_SoulGem_description_DT.Factory _factory45_PFS = new C_SoulGem_description_DT.Factory();
    private static readonly C_Relic_sub_descripition.Factory _factory46_PFS = new C_Relic_sub_descripition.Factory();
    private static readonly C_GM_mail_name_DT.Factory _factory47_PFS = new C_GM_mail_name_DT.Factory();
    private static readonly C_GM_mail_content_DT.Factory _factory48_PFS = new C_GM_mail_content_DT.Factory();
    private static readonly C_GM_target_info_name_DT.Factory _factory49_PFS = new C_GM_target_info_name_DT.Factory();
    private static readonly C_GM_target_info_content_DT.Factory _factory50_PFS = new C_GM_target_info_content_DT.Factory();
    private static readonly C_GM_enemy_name_DT.Factory _factory51_PFS = new C_GM_enemy_name_DT.Factory();
    private static readonly C_GM_enemy_content_DT.Factory _factory52_PFS = new C_GM_enemy_content_DT.Factory();
    private static readonly C_GM_coworker_name_DT.Factory _factory53_PFS = new C_GM_coworker_name_DT.Factory();
    private static readonly C_GM_coworker_content_DT.Factory _factory54_PFS = new C_GM_coworker_content_DT.Factory();
    /// <summary>
    /// Lets the table build rows of this type. Both methods call the private constructors that take
    /// the table as an argument, so each new row belongs to whichever meta is passed in.
    /// </summary>
    public class Factory : BGEntity.EntityFactory
        {
            /// <summary>
            /// Creates a row without a preset id.
            /// </summary>
            public BGEntity NewEntity(BGMetaEntity meta) => new C_Avatar_gain_condition_DT(meta);

            /// <summary>
            /// Creates a row that keeps the caller-given id.
            /// </summary>
            public BGEntity NewEntity(BGMetaEntity meta, BGId id) => new C_Avatar_gain_condition_DT(meta, id);

        }
    #endregion
  }
    #endregion
