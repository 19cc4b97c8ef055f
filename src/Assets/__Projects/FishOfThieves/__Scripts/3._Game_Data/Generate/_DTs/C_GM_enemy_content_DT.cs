using BansheeGz.BGDatabase;

/// <summary>Extention over BGEntity of meta /General/GM_enemy_content_DT_meta</summary>
public class C_GM_enemy_content_DT : BGEntity {

    /// <summary>
    /// Static cache shared by every entity of this type. MetaDefault fills it, and all field
    /// accessors and queries below go through MetaDefault first.
    /// </summary>
    private static  BGMetaRow _metaDefault;
    ///<summary>Meta access. Equivalent to:
    /// <code> 
    ///     return GetDB().GetMeta("/General/GM_enemy_content_DT_meta");
    /// </code>
    /// </summary>        
    public static BGMetaRow MetaDefault {
        get {
            // The lookup goes by the BGId, not by the path quoted above, so only the id has to
            // match the database. The result is cached in _metaDefault, and the callback sets the
            // cache back to null so the next read looks the meta up again.
            return _metaDefault = _metaDefault ?? BGCodeGenUtils.GetMeta<BGMetaRow> (new BGId(5463532937836451836ul, 8768201958093531301ul), () => _metaDefault = null);
        }
    }
            

    
    //Events --------------------------
    ///<summary>Events. Equivalent to BGRepo.I.Events</summary>
    public static BGRepoEvents Events { get { return BGRepo.I.Events; } }

    ///<summary>Number of all GM_enemy_content_DT entities</summary>
    public static int CountEntities {
        get {
            // Reading this resolves MetaDefault if it is not cached yet, so it can run before any
            // entity has been touched.
            return MetaDefault.CountEntities;
        }
    }

    /// <summary>Index access. Equivalent to: <code>F_name = MetaDefault [index]</code></summary>
    public string F_name { get { return _F_name[Index]; } set { _F_name[Index] = value; } }
    /// <summary>
    /// Cache for the name field, filled by _F_name. It follows the same reset rule as _metaDefault:
    /// when the callback clears it, the next access fetches the field again.
    /// </summary>
    private static BGFieldEntityName  _ufle12jhs77_F_name;
    /// <summary>Access to {@link C_GM_enemy_content_DT.F_name} field meta. 
    /// Equivalent to:
    /// <code>   return MetaDefault.GetFieldChecked ("F_name");</code></summary>
    public static BGFieldEntityName _F_name => _ufle12jhs77_F_name = _ufle12jhs77_F_name ?? BGCodeGenUtils.GetField<BGFieldEntityName> (MetaDefault, new BGId(4869506574713452966ul, 4260775662020912817ul),() => _ufle12jhs77_F_name = null);
                
    /// <summary>Index access. Equivalent to: <code>F_t_korean = MetaDefault [index]</code></summary>
    public string F_t_korean { get { return _F_t_korean[Index]; } set { _F_t_korean[Index] = value; } }
    /// <summary>
    /// Each language column from here on repeats the F_name pattern with its own field id. The
    /// static field object is shared by all entities, and Index picks this entity's row, so a
    /// setter changes only this row's value in that column.
    /// </summary>
    private static BGFieldText  _ufle12jhs77_F_t_korean;
    /// <summary>Access to {@link C_GM_enemy_content_DT.F_t_korean} field meta. 
    /// Equivalent to:
    /// <code>   return MetaDefault.GetFieldChecked ("F_t_korean");</code></summary>
    public static BGFieldText _F_t_korean => _ufle12jhs77_F_t_korean = _ufle12jhs77_F_t_korean ?? BGCodeGenUtils.GetField<BGFieldText> (MetaDefault, new BGId(4701107898969383731ul, 17650607610022168964ul),() => _ufle12jhs77_F_t_korean = null);
                
    /// <summary>Index access. Equivalent to: <code>F_t_english = MetaDefault [index]</code></summary>
    public string F_t_english { get { return _F_t_english[Index]; } set { _F_t_english[Index] = value; } }
    private static BGFieldText  _ufle12jhs77_F_t_english;
    /// <summary>Access to {@link C_GM_enemy_content_DT.F_t_english} field meta. 
    /// Equivalent to:
    /// <code>   return MetaDefault.GetFieldChecked ("F_t_english");</code></summary>
    public static BGFieldText _F_t_english => _ufle12jhs77_F_t_english = _ufle12jhs77_F_t_english ?? BGCodeGenUtils.GetField<BGFieldText> (MetaDefault, new BGId(5154450634349821159ul, 4085827838186757258ul),() => _ufle12jhs77_F_t_english = null);
                
    /// <summary>Index access. Equivalent to: <code>F_t_chineseSimplified = MetaDefault [index]</code></summary>
    public string F_t_chineseSimplified { get { return _F_t_chineseSimplified[Index]; } set { _F_t_chineseSimplified[Index] = value; } }
    private static BGFieldText  _ufle12jhs77_F_t_chineseSimplified;
    /// <summary>Access to {@link C_GM_enemy_content_DT.F_t_chineseSimplified} field meta. 
    /// Equivalent to:
    /// <code>   return MetaDefault.GetFieldChecked ("F_t_chineseSimplified");</code></summary>
    public static BGFieldText _F_t_chineseSimplified => _ufle12jhs77_F_t_chineseSimplified = _ufle12jhs77_F_t_chineseSimplified ?? BGCodeGenUtils.GetField<BGFieldText> (MetaDefault, new BGId(4780835632575701519ul, 8566246192780463501ul),() => _ufle12jhs77_F_t_chineseSimplified = null);
                
    /// <summary>Index access. Equivalent to: <code>F_t_chineseTraditional = MetaDefault [index]</code></summary>
    public string F_t_chineseTraditional { get { return _F_t_chineseTraditional[Index]; } set { _F_t_chineseTraditional[Index] = value; } }
    private static BGFieldText  _ufle12jhs77_F_t_chineseTraditional;
    /// <summary>Access to {@link C_GM_enemy_content_DT.F_t_chineseTraditional} field meta. 
    /// Equivalent to:
    /// <code>   return MetaDefault.GetFieldChecked ("F_t_chineseTraditional");</code></summary>
    public static BGFieldText _F_t_chineseTraditional => _ufle12jhs77_F_t_chineseTraditional = _ufle12jhs77_F_t_chineseTraditional ?? BGCodeGenUtils.GetField<BGFieldText> (MetaDefault, new BGId(5278669919837712729ul, 95171352837122449ul),() => _ufle12jhs77_F_t_chineseTraditional = null);
                
    /// <summary>Index access. Equivalent to: <code>F_t_russian = MetaDefault [index]</code></summary>
    public string F_t_russian { get { return _F_t_russian[Index]; } set { _F_t_russian[Index] = value; } }
    private static BGFieldText  _ufle12jhs77_F_t_russian;
    /// <summary>Access to {@link C_GM_enemy_content_DT.F_t_russian} field meta. 
    /// Equivalent to:
    /// <code>   return MetaDefault.GetFieldChecked ("F_t_russian");</code></summary>
    public static BGFieldText _F_t_russian => _ufle12jhs77_F_t_russian = _ufle12jhs77_F_t_russian ?? BGCodeGenUtils.GetField<BGFieldText> (MetaDefault, new BGId(5297793666804204414ul, 5038556000963082941ul),() => _ufle12jhs77_F_t_russian = null);
                
    /// <summary>Index access. Equivalent to: <code>F_t_german = MetaDefault [index]</code></summary>
    public string F_t_german { get { return _F_t_german[Index]; } set { _F_t_german[Index] = value; } }
    private static BGFieldText  _ufle12jhs77_F_t_german;
    /// <summary>Access to {@link C_GM_enemy_content_DT.F_t_german} field meta. 
    /// Equivalent to:
    /// <code>   return MetaDefault.GetFieldChecked ("F_t_german");</code></summary>
    public static BGFieldText _F_t_german => _ufle12jhs77_F_t_german = _ufle12jhs77_F_t_german ?? BGCodeGenUtils.GetField<BGFieldText> (MetaDefault, new BGId(5236265599868026451ul, 16897213692662187693ul),() => _ufle12jhs77_F_t_german = null);
                
    /// <summary>Index access. Equivalent to: <code>F_t_portuguese = MetaDefault [index]</code></summary>
    public string F_t_portuguese { get { return _F_t_portuguese[Index]; } set { _F_t_portuguese[Index] = value; } }
    private static BGFieldText  _ufle12jhs77_F_t_portuguese;
    /// <summary>Access to {@link C_GM_enemy_content_DT.F_t_portuguese} field meta. 
    /// Equivalent to:
    /// <code>   return MetaDefault.GetFieldChecked ("F_t_portuguese");</code></summary>
    public static BGFieldText _F_t_portuguese => _ufle12jhs77_F_t_portuguese = _ufle12jhs77_F_t_portuguese ?? BGCodeGenUtils.GetField<BGFieldText> (MetaDefault, new BGId(5440329927917369725ul, 10929590083465481912ul),() => _ufle12jhs77_F_t_portuguese = null);
                
    /// <summary>Index access. Equivalent to: <code>F_t_french = MetaDefault [index]</code></summary>
    public string F_t_french { get { return _F_t_french[Index]; } set { _F_t_french[Index] = value; } }
    private static BGFieldText  _ufle12jhs77_F_t_french;
    /// <summary>Access to {@link C_GM_enemy_content_DT.F_t_french} field meta. 
    /// Equivalent to:
    /// <code>   return MetaDefault.GetFieldChecked ("F_t_french");</code></summary>
    public static BGFieldText _F_t_french => _ufle12jhs77_F_t_french = _ufle12jhs77_F_t_french ?? BGCodeGenUtils.GetField<BGFieldText> (MetaDefault, new BGId(5232001113216764188ul, 8065193545673507985ul),() => _ufle12jhs77_F_t_french = null);
                
    /// <summary>Index access. Equivalent to: <code>F_t_spanish = MetaDefault [index]</code></summary>
    public string F_t_spanish { get { return _F_t_spanish[Index]; } set { _F_t_spanish[Index] = value; } }
    private static BGFieldText  _ufle12jhs77_F_t_spanish;
    /// <summary>Access to {@link C_GM_enemy_content_DT.F_t_spanish} field meta. 
    /// Equivalent to:
    /// <code>   return MetaDefault.GetFieldChecked ("F_t_spanish");</code></summary>
    public static BGFieldText _F_t_spanish => _ufle12jhs77_F_t_spanish = _ufle12jhs77_F_t_spanish ?? BGCodeGenUtils.GetField<BGFieldText> (MetaDefault, new BGId(4982035640398809709ul, 16658968063475091886ul),() => _ufle12jhs77_F_t_spanish = null);
                
    /// <summary>Index access. Equivalent to: <code>F_t_japanese = MetaDefault [index]</code></summary>
    public string F_t_japanese { get { return _F_t_japanese[Index]; } set { _F_t_japanese[Index] = value; } }
    private static BGFieldText  _ufle12jhs77_F_t_japanese;
    /// <summary>Access to {@link C_GM_enemy_content_DT.F_t_japanese} field meta. 
    /// Equivalent to:
    /// <code>   return MetaDefault.GetFieldChecked ("F_t_japanese");</code></summary>
    public static BGFieldText _F_t_japanese => _ufle12jhs77_F_t_japanese = _ufle12jhs77_F_t_japanese ?? BGCodeGenUtils.GetField<BGFieldText> (MetaDefault, new BGId(5599826089955888429ul, 147381158124525715ul),() => _ufle12jhs77_F_t_japanese = null);
                
            

    /// <summary>
    /// All constructors are private, so entities come only from NewEntity or Factory. These first
    /// two bind the entity to MetaDefault.
    /// </summary>
    private C_GM_enemy_content_DT(): base (MetaDefault) {}
    private C_GM_enemy_content_DT(BGId id): base (MetaDefault, id) {}
    /// <summary>
    /// These two take any meta. Factory uses them, so the entity's meta is whatever the caller
    /// passes, not always MetaDefault.
    /// </summary>
    private C_GM_enemy_content_DT(BGMetaEntity meta): base(meta) {}
    private C_GM_enemy_content_DT(BGMetaEntity meta, BGId id): base(meta, id)  {}



    /// <summary>Query measte entities. Equivalent to:
    /// <code>return (C_GM_enemy_content_DT) MetaDefault.FindEntity (filter == null? (System.Predicate&lt;BGEntity>) null : (entity) => filter((C_GM_enemy_content_DT)entity));</code></summary>            
    public static C_GM_enemy_content_DT FindEntity (System.Predicate<C_GM_enemy_content_DT> filter) {
        // The null check sits inside the lambda, so a null filter matches every entity and the
        // first one FindEntity reaches is returned. The cast is only safe because this meta's
        // entities are created as C_GM_enemy_content_DT.
        return (C_GM_enemy_content_DT) MetaDefault.FindEntity (entity => filter == null || filter((C_GM_enemy_content_DT)entity));
    }

    /// <summary>Query measte entities. Equivalent to: <code>return BGCodeGenUtils.FindEntities (MetaDefault, filter, result, sort);</code></summary>   
    public static System.Collections.Generic.List<C_GM_enemy_content_DT> FindEntities (System.Predicate<C_GM_enemy_content_DT> filter, System.Collections.Generic.List<C_GM_enemy_content_DT> result = null, System.Comparison<C_GM_enemy_content_DT> sort = null) {
        // Filter, result and sort are passed through unchanged, so their null handling is
        // BGCodeGenUtils.FindEntities's.
        return BGCodeGenUtils.FindEntities (MetaDefault, filter, result, sort);
    }



    /// <summary>Like a foreach(var entity in XXX)</summary>
    /// <param name="action">action that should be performed for each entity</param>
    /// <param name="filter">an optional filter</param>
    /// <param name="sort"> an optional comparator to sort the entities</param>
    public static void ForEachEntity(System.Action<C_GM_enemy_content_DT> action, System.Predicate<C_GM_enemy_content_DT> filter = null,System.Comparison<C_GM_enemy_content_DT> sort = null) {
        // Null filter or sort is passed on as null rather than wrapped, so the meta applies its
        // own default for each. The action is called with no null check, so it must not be null.
        MetaDefault.ForEachEntity (entity => action((C_GM_enemy_content_DT)entity), filter == null? null : (entity => filter((C_GM_enemy_content_DT)entity)), sort == null? null : ((e1, e2) => sort((C_GM_enemy_content_DT)e1, (C_GM_enemy_content_DT)e2)));
    }


    /// <summary>Get entity by id</summary>
    public static C_GM_enemy_content_DT GetEntity (BGId entityId) {
        // Looks up by id, so the result does not depend on the entity's name or position.
        return (C_GM_enemy_content_DT) MetaDefault.GetEntity (entityId);
    }

    /// <summary>Get entity by index (position)</summary>
    public static C_GM_enemy_content_DT GetEntity (int index) {
        // Index is a position among the CountEntities entities of MetaDefault, not an id.
        // Positions can shift when entities are added or removed, so keep a BGId when a stable
        // reference is needed.
        return (C_GM_enemy_content_DT)  MetaDefault [index];
    }
    
    /// <summary>Get entity by name. Note: if there are more than 1 entity with the same name, return the first found.</summary>
    public static C_GM_enemy_content_DT GetEntity (string entityName) {
        // Names are not unique, so prefer the id or index overloads where a duplicate name could
        // pick the wrong row.
        return (C_GM_enemy_content_DT ) MetaDefault.GetEntity (entityName);
    }
            


    /// <summary>Create a new entity. The name will be 'Field-x'</summary>
    public static C_GM_enemy_content_DT NewEntity () {
        return (C_GM_enemy_content_DT) MetaDefault.NewEntity ();
    }

    /// <summary>Create a new entity with a given id</summary>
    public static C_GM_enemy_content_DT NewEntity (BGId entityId) {
        return(C_GM_enemy_content_DT)  MetaDefault.NewEntity (entityId);
    }

    /// <summary>because BGCode generated classes are always explicitly defined, you can use no-reflection access</summary>
    public class Factory: EntityFactory {
        /// <summary>Create a new (unregistered) entity of the corresponding meta. This method always uses no-reflection access.</summary>         
            public BGEntity NewEntity (BGMetaEntity meta) {
                // Uses the meta argument rather than MetaDefault, so the caller decides which meta
                // the new entity belongs to.
                return new C_GM_enemy_content_DT(meta);
            }
            /// <summary>Create a new (unregistered) entity of the corresponding meta with a given id. This method always uses no-reflection access.</summary>         
            public BGEntity NewEntity (BGMetaEntity meta, BGId id) {
                return new C_GM_enemy_content_DT( meta, id);
            }
        }

        ///<summary>Create a new entity. The optional callback is a chance to modify entity while it's still unregistered. </summary>            
    public static C_GM_enemy_content_DT NewEntity (System.Action<C_GM_enemy_content_DT> callback) {
        // The callback is invoked with no null check, so it must not be null. Changes made inside
        // it are in place when the entity is registered.
        return ( C_GM_enemy_content_DT) MetaDefault.NewEntity (new BGMetaEntity.NewEntityContext (entity => callback((C_GM_enemy_content_DT)entity)));
    }
    
    
    // ------ No private and protected fields
    // ------ No fields of entity reference types (directly or in collections)
    
    //Factory are without reflection, because we did a code-gen
    private readonly static C_Character_stat_DT.Factory _factory0_PFS = new C_Character_stat_DT.Factory();
    /// <summary>
    /// One factory per generated table, this one included as _factory52_PFS. They are static
    /// readonly and built when this class's static fields initialize, so every listed type must
    /// exist for this file to compile.
    /// </summary>
    private readonly static C_Enemy_DT.Factory _factory1_PFS = new C_Enemy_DT.Factory();
    private readonly static C_Enemy_set_DT.Factory _factory2_PFS = new C_Enemy_set_DT.Factory();
    private readonly static C_Encounter_DT.Factory _factory3_PFS = new C_Encounter_DT.Factory();
    private readonly static C_Wave_template_DT.Factory _factory4_PFS = new C_Wave_template_DT.Factory();
    private readonly static C_Spawn_waves_DT.Factory _factory5_PFS = new C_Spawn_waves_DT.Factory();
    private readonly static C_Spawn_DT.Factory _factory6_PFS = new C_Spawn_DT.Factory();
    private readonly static C_Infinite_mode_reward_DT.Factory _factory7_PFS = new C_Infinite_mode_reward_DT.Factory();
    private readonly static C_Relic_DT.Factory _factory8_PFS = new C_Relic_DT.Factory();
    private readonly static C_Addon_name_DT.Factory _factory9_PFS = new C_Addon_name_DT.Factory();
    private readonly static C_Addon_description_DT.Factory _factory10_PFS = new C_Addon_description_DT.Factory();
    private readonly static C_Stat_icon_name_DT.Factory _factory11_PFS = new C_Stat_icon_name_DT.Factory();
    private readonly static C_Stat_icon_description_DT.Factory _factory12_PFS = new C_Stat_icon_description_DT.Factory();
    private readonly static C_Addon_type_name_DT.Factory _factory13_PFS = new C_Addon_type_name_DT.Factory();
    private readonly static C_Weapon_name_DT.Factory _factory14_PFS = new C_Weapon_name_DT.Factory();
    private readonly static C_Map_name_DT.Factory _factory15_PFS = new C_Map_name_DT.Factory();
    private readonly static C_Map_description_DT.Factory _factory16_PFS = new C_Map_description_DT.Factory();
    private readonly static C_System_text_DT.Factory _factory17_PFS = new C_System_text_DT.Factory();
    private readonly static C_Weapon_info_DT.Factory _factory18_PFS = new C_Weapon_info_DT.Factory();
    private readonly static C_Relic_name_DT.Factory _factory19_PFS = new C_Relic_name_DT.Factory();
    private readonly static C_Relic_description_DT.Factory _factory20_PFS = new C_Relic_description_DT.Factory();
    private readonly static C_Meta_upgrade_name_DT.Factory _factory21_PFS = new C_Meta_upgrade_name_DT.Factory();
    private readonly static C_Meta_upgrade_description_DT.Factory _factory22_PFS = new C_Meta_upgrade_description_DT.Factory();
    private readonly static C_Avatar_name_DT.Factory _factory23_PFS = new C_Avatar_name_DT.Factory();
    private readonly static C_Avatar_description_DT.Factory _factory24_PFS = new C_Avatar_description_DT.Factory();
    private readonly static C_Avatar_gain_condition_DT.Factory _factory25_PFS = new C_Avatar_gain_condition_DT.Factory();
    private readonly static C_Boss_introduce_DT.Factory _factory26_PFS = new C_Boss_introduce_DT.Factory();
    private readonly static C_Loading_comment_DT.Factory _factory27_PFS = new C_Loading_comment_DT.Factory();
    private readonly static C_Addon_tooltip_description_DT.Factory _factory28_PFS = new C_Addon_tooltip_description_DT.Factory();
    private readonly static C_Weapon_tooltip_description_DT.Factory _factory29_PFS = new C_Weapon_tooltip_description_DT.Factory();
    private readonly static C_Weapon_upgradeName_DT.Factory _factory30_PFS = new C_Weapon_upgradeName_DT.Factory();
    private readonly static C_NPC_comment_DT.Factory _factory31_PFS = new C_NPC_comment_DT.Factory();
    private readonly static C_Weapon_upgradeDescription_DT.Factory _factory32_PFS = new C_Weapon_upgradeDescription_DT.Factory();
    private readonly static C_Meta_upgrade_price_DT.Factory _factory33_PFS = new C_Meta_upgrade_price_DT.Factory();
    private readonly static C_Addon_hacker_tooltip_DT.Factory _factory34_PFS = new C_Addon_hacker_tooltip_DT.Factory();
    private readonly static C_EXP_DT.Factory _factory35_PFS = new C_EXP_DT.Factory();
    private readonly static C_Security_system_text_DT.Factory _factory36_PFS = new C_Security_system_text_DT.Factory();
    private readonly static C_SoulCode_name_DT.Factory _factory37_PFS = new C_SoulCode_name_DT.Factory();
    private readonly static C_SoulCode_description_DT.Factory _factory38_PFS = new C_SoulCode_description_DT.Factory();
    private readonly static C_LoadingPage_tips_DT.Factory _factory39_PFS = new C_LoadingPage_tips_DT.Factory();
    private readonly static C_SoulCode_price_DT.Factory _factory40_PFS = new C_SoulCode_price_DT.Factory();
    private readonly static C_Dictionary_DT.Factory _factory41_PFS = new C_Dictionary_DT.Factory();
    private readonly static C_Addon_tag_DT.Factory _factory42_PFS = new C_Addon_tag_DT.Factory();
    private readonly static C_Tag_name_DT.Factory _factory43_PFS = new C_Tag_name_DT.Factory();
    private readonly static C_Tag_description_DT.Factory _factory44_PFS = new C_Tag_description_DT.Factory();
    private readonly static C_SoulGem_description_DT.Factory _factory45_PFS = new C_SoulGem_description_DT.Factory();
    private readonly static C_Relic_sub_descripition.Factory _factory46_PFS = new C_Relic_sub_descripition.Factory();
    private readonly static C_GM_mail_name_DT.Factory _factory47_PFS = new C_GM_mail_name_DT.Factory();
    private readonly static C_GM_mail_content_DT.Factory _factory48_PFS = new C_GM_mail_content_DT.Factory();
    private readonly static C_GM_target_info_name_DT.Factory _factory49_PFS = new C_GM_target_info_name_DT.Factory();
    private readonly static C_GM_target_info_content_DT.Factory _factory50_PFS = new C_GM_target_info_content_DT.Factory();
    private readonly static C_GM_enemy_name_DT.Factory _factory51_PFS = new C_GM_enemy_name_DT.Factory();
    private readonly static C_GM_enemy_content_DT.Factory _factory52_PFS = new C_GM_enemy_content_DT.Factory();
    private readonly static C_GM_coworker_name_DT.Factory _factory53_PFS = new C_GM_coworker_name_DT.Factory();
    private readonly static C_GM_coworker_content_DT.Factory _factory54_PFS = new C_GM_coworker_content_DT.Factory();
}
