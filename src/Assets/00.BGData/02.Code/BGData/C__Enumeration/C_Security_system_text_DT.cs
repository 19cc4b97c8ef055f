/*
 * Gives typed access to one table of a BGDatabase repository whose rows carry a name, a MapType
 * value, an integer level, a list of strings and ten text columns, one per language. Static
 * properties look up the table meta and each field object by a fixed BGId on first access and
 * cache the result in a private static. Each lookup is handed a callback that clears that cache.
 * Instance properties read and write one row by indexing those field objects with the entity's
 * Index. Static facade methods search, enumerate, fetch and create rows through MetaDefault and
 * cast the results to this type. The nested Factory creates instances for the meta.
 */
using System;
using BansheeGz.BGDatabase;
using System.Collections.Generic;

// -- code-gen - DO NOT CHANGE THIS FILE MANUALLY
public class C_Security_system_text_DT : BGEntity {

    /// <summary>
    /// Static readonly factory instances for this table and the other row classes, including this
    /// class's own Factory. Each is constructed once, when this class's static fields are
    /// initialized.
    /// </summary>
    private static readonly C_Character_stat_DT.Factory _factory0_PFS =
    new C_Character_stat_DT.Factory ();

    private static readonly C_Enemy_DT.Factory _factory1_PFS =
    new C_Enemy_DT.Factory ();

    private static readonly C_Enemy_set_DT.Factory _factory2_PFS =
    new C_Enemy_set_DT.Factory ();

    private static readonly C_Encounter_DT.Factory _factory3_PFS =
    new C_Encounter_DT.Factory ();

    private static readonly C_Wave_template_DT.Factory _factory4_PFS =
    new C_Wave_template_DT.Factory ();

    private static readonly C_Spawn_waves_DT.Factory _factory5_PFS =
    new C_Spawn_waves_DT.Factory ();

    private static readonly C_Spawn_DT.Factory _factory6_PFS =
    new C_Spawn_DT.Factory ();

    private static readonly C_Infinite_mode_reward_DT.Factory _factory7_PFS =
    new C_Infinite_mode_reward_DT.Factory ();

    private static readonly C_Relic_DT.Factory _factory8_PFS =
    new C_Relic_DT.Factory ();

    private static readonly C_Addon_name_DT.Factory _factory9_PFS =
    new C_Addon_name_DT.Factory ();

    private static readonly C_Addon_description_DT.Factory _factory10_PFS =
    new C_Addon_description_DT.Factory ();

    private static readonly C_Stat_icon_name_DT.Factory _factory11_PFS =
    new C_Stat_icon_name_DT.Factory ();

    private static readonly C_Stat_icon_description_DT.Factory _factory12_PFS =
    new C_Stat_icon_description_DT.Factory ();

    private static readonly C_Addon_type_name_DT.Factory _factory13_PFS =
    new C_Addon_type_name_DT.Factory ();

    private static readonly C_Weapon_name_DT.Factory _factory14_PFS =
    new C_Weapon_name_DT.Factory ();

    private static readonly C_Map_name_DT.Factory _factory15_PFS =
    new C_Map_name_DT.Factory ();

    private static readonly C_Map_description_DT.Factory _factory16_PFS =
    new C_Map_description_DT.Factory ();

    private static readonly C_System_text_DT.Factory _factory17_PFS =
    new C_System_text_DT.Factory ();

    private static readonly C_Weapon_info_DT.Factory _factory18_PFS =
    new C_Weapon_info_DT.Factory ();

    private static readonly C_Relic_name_DT.Factory _factory19_PFS =
    new C_Relic_name_DT.Factory ();

    private static readonly C_Relic_description_DT.Factory _factory20_PFS =
    new C_Relic_description_DT.Factory ();

    private static readonly C_Meta_upgrade_name_DT.Factory _factory21_PFS =
    new C_Meta_upgrade_name_DT.Factory ();

    private static readonly C_Meta_upgrade_description_DT.Factory _factory22_PFS =
    new C_Meta_upgrade_description_DT.Factory ();

    private static readonly C_Avatar_name_DT.Factory _factory23_PFS =
    new C_Avatar_name_DT.Factory ();

    private static readonly C_Avatar_description_DT.Factory _factory24_PFS =
    new C_Avatar_description_DT.Factory ();

    private static readonly C_Avatar_gain_condition_DT.Factory _factory25_PFS =
    new C_Avatar_gain_condition_DT.Factory ();

    private static readonly C_Boss_introduce_DT.Factory _factory26_PFS =
    new C_Boss_introduce_DT.Factory ();

    private static readonly C_Loading_comment_DT.Factory _factory27_PFS =
    new C_Loading_comment_DT.Factory ();

    private static readonly C_Addon_tooltip_description_DT.Factory _factory28_PFS =
    new C_Addon_tooltip_description_DT.Factory ();

    private static readonly C_Weapon_tooltip_description_DT.Factory _factory29_PFS =
    new C_Weapon_tooltip_description_DT.Factory ();

    private static readonly C_Weapon_upgradeName_DT.Factory _factory30_PFS =
    new C_Weapon_upgradeName_DT.Factory ();

    private static readonly C_NPC_comment_DT.Factory _factory31_PFS =
    new C_NPC_comment_DT.Factory ();

    private static readonly C_Weapon_upgradeDescription_DT.Factory _factory32_PFS =
    new C_Weapon_upgradeDescription_DT.Factory ();

    private static readonly C_Meta_upgrade_price_DT.Factory _factory33_PFS =
    new C_Meta_upgrade_price_DT.Factory ();

    private static readonly C_Addon_hacker_tooltip_DT.Factory _factory34_PFS =
    new C_Addon_hacker_tooltip_DT.Factory ();

    private static readonly C_EXP_DT.Factory _factory35_PFS =
    new C_EXP_DT.Factory ();

    private static readonly C_Security_system_text_DT.Factory _factory36_PFS =
    new C_Security_system_text_DT.Factory ();

    private static readonly C_SoulCode_name_DT.Factory _factory37_PFS =
    new C_SoulCode_name_DT.Factory ();

    private static readonly C_SoulCode_description_DT.Factory _factory38_PFS =
    new C_SoulCode_description_DT.Factory ();

    private static readonly C_LoadingPage_tips_DT.Factory _factory39_PFS =
    new C_LoadingPage_tips_DT.Factory ();

    private static readonly C_SoulCode_price_DT.Factory _factory40_PFS =
    new C_SoulCode_price_DT.Factory ();

    private static readonly C_Dictionary_DT.Factory _factory41_PFS =
    new C_Dictionary_DT.Factory ();

    private static readonly C_Addon_tag_DT.Factory _factory42_PFS =
    new C_Addon_tag_DT.Factory ();

    private static readonly C_Tag_name_DT.Factory _factory43_PFS =
    new C_Tag_name_DT.Factory ();

    private static readonly C_Tag_description_DT.Factory _factory44_PFS =
    new C_Tag_description_DT.Factory ();

    private static readonly C_SoulGem_description_DT.Factory _factory45_PFS =
    new C_SoulGem_description_DT.Factory ();

    private static readonly C_Relic_sub_descripition.Factory _factory46_PFS =
    new C_Relic_sub_descripition.Factory ();

    private static readonly C_GM_mail_name_DT.Factory _factory47_PFS =
    new C_GM_mail_name_DT.Factory ();

    private static readonly C_GM_mail_content_DT.Factory _factory48_PFS =
    new C_GM_mail_content_DT.Factory ();

    private static readonly C_GM_target_info_name_DT.Factory _factory49_PFS =
    new C_GM_target_info_name_DT.Factory ();

    private static readonly C_GM_target_info_content_DT.Factory _factory50_PFS =
    new C_GM_target_info_content_DT.Factory ();

    private static readonly C_GM_enemy_name_DT.Factory _factory51_PFS =
    new C_GM_enemy_name_DT.Factory ();

    private static readonly C_GM_enemy_content_DT.Factory _factory52_PFS =
    new C_GM_enemy_content_DT.Factory ();

    private static readonly C_GM_coworker_name_DT.Factory _factory53_PFS =
    new C_GM_coworker_name_DT.Factory ();

    private static readonly C_GM_coworker_content_DT.Factory _factory54_PFS =
    new C_GM_coworker_content_DT.Factory ();

    #region meta

    /// <summary>
    /// Cache behind MetaDefault. It is null until the first access, and it becomes null again
    /// whenever the reset callback passed with the lookup runs.
    /// </summary>
    private static BGMetaRow _metaDefault;

    /// <summary>
    /// Caches behind the _F_* properties below, one per column. Each follows the same rule as
    /// _metaDefault: null means the next access performs the lookup again.
    /// </summary>
    private static BGFieldEntityName _ufle12jhs77_F_name;

    private static BGFieldEnum _ufle12jhs77_F_e_map;

    private static BGFieldInt _ufle12jhs77_F_i_level;

    private static BGFieldListString _ufle12jhs77_F_ls_value;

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


    /// <summary>
    /// Resolves the table meta on demand. Every field lookup and every facade method goes through
    /// this property, so it is the single entry point into the repository for this type.
    /// </summary>
    public static BGMetaRow MetaDefault {
get { 
   // The null-coalescing assignment makes only the first access pay for the lookup. For example,
   // if the first read finds _metaDefault null, it calls GetMeta, stores the result and returns
   // it, and a second read returns the stored object directly. The delegate only assigns null, so
   // after it runs, the next read repeats the lookup rather than keeping a stale meta.
   return _metaDefault ?? (_metaDefault=BGCodeGenUtils.GetMeta<BGMetaRow>(
    new BGId(5615043284586873028UL, 9946942972996863155UL),
     delegate() { _metaDefault = null; })
     );}
 }

    /// <summary>
    /// Passes straight through to the repository-wide event object of BGRepo.I. It is not filtered
    /// to this table.
    /// </summary>
    public static BGRepoEvents Events {
     get { return BGRepo.I.Events; }
    }

    /// <summary>
    /// The count comes from the meta, so reading it resolves MetaDefault if the cache is empty.
    /// </summary>
    public static int CountEntities{get{return MetaDefault.CountEntities;}}

    /// <summary>
    /// Each instance property reads or writes the shared static field object at this entity's
    /// Index. A row therefore holds no column values of its own, and two instances with the same
    /// Index see the same data.
    /// </summary>
    public string F_name {
        get { return _F_name [Index]; }
        set { _F_name [Index] = value; }
    }//F_name

    /// <summary>
    /// The field object's value is cast to MapType when read. When written, the MapType value is
    /// handed to the field indexer as given.
    /// </summary>
    public MapType F_e_map {
        get { return (MapType)_F_e_map [Index]; }
        set { _F_e_map [Index] = value; }
    }//F_e_map

    public int F_i_level {
        get { return _F_i_level [Index]; }
        set { _F_i_level [Index] = value; }
    }//F_i_level

    /// <summary>
    /// The getter returns whatever list the field stores for this row, and the setter replaces it.
    /// Changes made to the returned list are not routed through the setter.
    /// </summary>
    public List<string> F_ls_value {
        get { return _F_ls_value [Index]; }
        set { _F_ls_value [Index] = value; }
    }//F_ls_value

    /// <summary>
    /// The ten text properties below follow one pattern and differ only in the field object each
    /// one indexes.
    /// </summary>
    public string F_t_korean {
        get { return _F_t_korean [Index]; }
        set { _F_t_korean [Index] = value; }
    }//F_t_korean

    public string F_t_english {
        get { return _F_t_english [Index]; }
        set { _F_t_english [Index] = value; }
    }//F_t_english

    public string F_t_chineseSimplified {
        get { return _F_t_chineseSimplified [Index]; }
        set { _F_t_chineseSimplified [Index] = value; }
    }//F_t_chineseSimplified

    public string F_t_chineseTraditional {
        get { return _F_t_chineseTraditional [Index]; }
        set { _F_t_chineseTraditional [Index] = value; }
    }//F_t_chineseTraditional

    public string F_t_russian {
        get { return _F_t_russian [Index]; }
        set { _F_t_russian [Index] = value; }
    }//F_t_russian

    public string F_t_german {
        get { return _F_t_german [Index]; }
        set { _F_t_german [Index] = value; }
    }//F_t_german

    public string F_t_portuguese {
        get { return _F_t_portuguese [Index]; }
        set { _F_t_portuguese [Index] = value; }
    }//F_t_portuguese

    public string F_t_french {
        get { return _F_t_french [Index]; }
        set { _F_t_french [Index] = value; }
    }//F_t_french

    public string F_t_spanish {
        get { return _F_t_spanish [Index]; }
        set { _F_t_spanish [Index] = value; }
    }//F_t_spanish

    public string F_t_japanese {
        get { return _F_t_japanese [Index]; }
        set { _F_t_japanese [Index] = value; }
    }//F_t_japanese

    #region fields

    /// <summary>
    /// Resolves the name column of the table. It passes MetaDefault in, so the first access to any
    /// column may also trigger the meta lookup.
    /// </summary>
    public static BGFieldEntityName _F_name {
get { 
   // The same lazy-cache-and-reset pattern as MetaDefault, keyed by this column's BGId. The
   // callback clears only this column's cache, so the other columns stay cached.
   return _ufle12jhs77_F_name ?? (_ufle12jhs77_F_name=BGCodeGenUtils.GetField<BGFieldEntityName>(
    MetaDefault, 
    new BGId(5104423901113036314UL, 12580428733994899639UL),
    delegate() { _ufle12jhs77_F_name = null; })
     );}
 }

    /// <summary>
    /// An enum column that backs F_e_map. The cast to MapType happens in the instance property, not
    /// here.
    /// </summary>
    public static BGFieldEnum _F_e_map {
get { 
   return _ufle12jhs77_F_e_map ?? (_ufle12jhs77_F_e_map=BGCodeGenUtils.GetField<BGFieldEnum>(
    MetaDefault, 
    new BGId(5657233694447137877UL, 17997223786581131667UL),
    delegate() { _ufle12jhs77_F_e_map = null; })
     );}
 }

    public static BGFieldInt _F_i_level {
get { 
   return _ufle12jhs77_F_i_level ?? (_ufle12jhs77_F_i_level=BGCodeGenUtils.GetField<BGFieldInt>(
    MetaDefault, 
    new BGId(5321600740806865550UL, 13840935924991439264UL),
    delegate() { _ufle12jhs77_F_i_level = null; })
     );}
 }

    /// <summary>
    /// A list-of-strings column that backs F_ls_value.
    /// </summary>
    public static BGFieldListString _F_ls_value {
get { 
   return _ufle12jhs77_F_ls_value ?? (_ufle12jhs77_F_ls_value=BGCodeGenUtils.GetField<BGFieldListString>(
    MetaDefault, 
    new BGId(4913471726889584833UL, 15812775117757398454UL),
    delegate() { _ufle12jhs77_F_ls_value = null; })
     );}
 }

    /// <summary>
    /// The text columns from here down all use BGFieldText and the same pattern. Each has its own
    /// cache field and its own BGId.
    /// </summary>
    public static BGFieldText _F_t_korean {
get { 
   return _ufle12jhs77_F_t_korean ?? (_ufle12jhs77_F_t_korean=BGCodeGenUtils.GetField<BGFieldText>(
    MetaDefault, 
    new BGId(4854041627913929955UL, 2598520782178756993UL),
    delegate() { _ufle12jhs77_F_t_korean = null; })
     );}
 }

    public static BGFieldText _F_t_english {
get { 
   return _ufle12jhs77_F_t_english ?? (_ufle12jhs77_F_t_english=BGCodeGenUtils.GetField<BGFieldText>(
    MetaDefault, 
    new BGId(4923612212815121024UL, 4959630947982530744UL),
    delegate() { _ufle12jhs77_F_t_english = null; })
     );}
 }

    public static BGFieldText _F_t_chineseSimplified {
get { 
   return _ufle12jhs77_F_t_chineseSimplified ?? (_ufle12jhs77_F_t_chineseSimplified=BGCodeGenUtils.GetField<BGFieldText>(
    MetaDefault, 
    new BGId(4981840757462744553UL, 10406362530440537522UL),
    delegate() { _ufle12jhs77_F_t_chineseSimplified = null; })
     );}
 }

    public static BGFieldText _F_t_chineseTraditional {
get { 
   return _ufle12jhs77_F_t_chineseTraditional ?? (_ufle12jhs77_F_t_chineseTraditional=BGCodeGenUtils.GetField<BGFieldText>(
    MetaDefault, 
    new BGId(5281304767812091719UL, 15332417784981788347UL),
    delegate() { _ufle12jhs77_F_t_chineseTraditional = null; })
     );}
 }

    public static BGFieldText _F_t_russian {
get { 
   return _ufle12jhs77_F_t_russian ?? (_ufle12jhs77_F_t_russian=BGCodeGenUtils.GetField<BGFieldText>(
    MetaDefault, 
    new BGId(5346748844139415660UL, 4850829683668377UL),
    delegate() { _ufle12jhs77_F_t_russian = null; })
     );}
 }

    public static BGFieldText _F_t_german {
get { 
   return _ufle12jhs77_F_t_german ?? (_ufle12jhs77_F_t_german=BGCodeGenUtils.GetField<BGFieldText>(
    MetaDefault, 
    new BGId(5479180240900298519UL, 9858656528834135682UL),
    delegate() { _ufle12jhs77_F_t_german = null; })
     );}
 }

    public static BGFieldText _F_t_portuguese {
get { 
   return _ufle12jhs77_F_t_portuguese ?? (_ufle12jhs77_F_t_portuguese=BGCodeGenUtils.GetField<BGFieldText>(
    MetaDefault, 
    new BGId(5521849235094345434UL, 7733693175229373607UL),
    delegate() { _ufle12jhs77_F_t_portuguese = null; })
     );}
 }

    public static BGFieldText _F_t_french {
get { 
   return _ufle12jhs77_F_t_french ?? (_ufle12jhs77_F_t_french=BGCodeGenUtils.GetField<BGFieldText>(
    MetaDefault, 
    new BGId(5171046637394173259UL, 3031752573706673280UL),
    delegate() { _ufle12jhs77_F_t_french = null; })
     );}
 }

    public static BGFieldText _F_t_spanish {
get { 
   return _ufle12jhs77_F_t_spanish ?? (_ufle12jhs77_F_t_spanish=BGCodeGenUtils.GetField<BGFieldText>(
    MetaDefault, 
    new BGId(4731033880590011161UL, 104331510617882766UL),
    delegate() { _ufle12jhs77_F_t_spanish = null; })
     );}
 }

    public static BGFieldText _F_t_japanese {
get { 
   return _ufle12jhs77_F_t_japanese ?? (_ufle12jhs77_F_t_japanese=BGCodeGenUtils.GetField<BGFieldText>(
    MetaDefault, 
    new BGId(5173651117009045770UL, 2186651625588430006UL),
    delegate() { _ufle12jhs77_F_t_japanese = null; })
     );}
 }

    #endregion

    #region ctor

    /// <summary>
    /// All constructors are private, so code outside this class cannot create instances directly.
    /// Rows are obtained through the facade methods or through Factory.
    /// </summary>
    private C_Security_system_text_DT():base(MetaDefault){}

    private C_Security_system_text_DT(BGId id):base(MetaDefault, id){}

    /// <summary>
    /// These overloads take the meta as a parameter instead of using MetaDefault. Factory calls
    /// them to build an entity for whatever meta it is given.
    /// </summary>
    private C_Security_system_text_DT(BGMetaEntity meta):base(meta){}

    private C_Security_system_text_DT(BGMetaEntity meta, BGId id):base(meta, id){}

    #endregion ctor

    #region static facade methods

    /// <summary>
    /// A null filter matches any entity, so FindEntity(null) returns whatever the meta's search
    /// yields first. Each candidate is cast to this type before the caller's predicate sees it.
    /// </summary>
    public static C_Security_system_text_DT FindEntity(Predicate<C_Security_system_text_DT> filter){
           return (C_Security_system_text_DT)MetaDefault.FindEntity(
               delegate(BGEntity entity){ return filter==null || filter((C_Security_system_text_DT)entity); });
    }

    /// <summary>
    /// Delegates filtering, collecting and sorting to BGCodeGenUtils. The optional result list and
    /// sort comparison are passed through as given.
    /// </summary>
    public static List<C_Security_system_text_DT> FindEntities(Predicate<C_Security_system_text_DT> filter, 
        List<C_Security_system_text_DT> result=null, 
        Comparison<C_Security_system_text_DT> sort=null){
           return BGCodeGenUtils.FindEntities(MetaDefault, filter, result, sort);
    }

    /// <summary>
    /// The action is invoked for each entity visited, so it must not be null. The filter and sort
    /// are optional.
    /// </summary>
    public static void ForEachEntity(Action<C_Security_system_text_DT> action, 
         Predicate<C_Security_system_text_DT> filter=null, 
         Comparison<C_Security_system_text_DT> sort=null){
        // A null filter or sort is passed on as null rather than wrapped. A non-null one is
        // wrapped so that it receives entities already cast to this type.
        MetaDefault.ForEachEntity (
           delegate (BGEntity entity) {action((C_Security_system_text_DT)entity);},
           filter==null? (Predicate<BGEntity>)null : delegate(BGEntity entity){ return filter((C_Security_system_text_DT)entity); },
           sort==null? (Comparison<BGEntity>)null : delegate(BGEntity e1, BGEntity e2){ return sort((C_Security_system_text_DT)e1, (C_Security_system_text_DT)e2); }            
        );
    }

    /// <summary>
    /// Looks up a row by its BGId and casts the meta's result to this type.
    /// </summary>
    public static C_Security_system_text_DT GetEntity(BGId entityId){ 
       return (C_Security_system_text_DT)MetaDefault.GetEntity(entityId);
    }

    /// <summary>
    /// Uses the meta's positional indexer. Valid positions depend on the meta, and CountEntities
    /// reports how many rows it holds.
    /// </summary>
    public static C_Security_system_text_DT GetEntity(int index){ return (C_Security_system_text_DT)MetaDefault[index]; }

    /// <summary>
    /// Looks up a row by its entity name, the same value that F_name reads and writes.
    /// </summary>
    public static C_Security_system_text_DT GetEntity(string entityName){ 
       return (C_Security_system_text_DT)MetaDefault.GetEntity(entityName);
    }

    /// <summary>
    /// Creates a new row in this table through the meta and returns it cast to this type.
    /// </summary>
    public static C_Security_system_text_DT NewEntity(){ 
            return (C_Security_system_text_DT)MetaDefault.NewEntity();
    }

    /// <summary>
    /// Same as NewEntity() but supplies the BGId for the new row instead of leaving the choice to
    /// the meta.
    /// </summary>
    public static C_Security_system_text_DT NewEntity(BGId entityId){ 
            return (C_Security_system_text_DT)MetaDefault.NewEntity(entityId);
    }

    /// <summary>
    /// The callback is wrapped in a NewEntityContext and receives the new row already cast to this
    /// type. The wrapper calls the callback directly, so it must not be null.
    /// </summary>
    public static C_Security_system_text_DT NewEntity(Action<C_Security_system_text_DT> callback){ 
            return (C_Security_system_text_DT)MetaDefault.NewEntity(new BGMetaEntity.NewEntityContext( 
                delegate(BGEntity entity){callback((C_Security_system_text_DT)entity);}));
    }

    #endregion static facade methods

 /// <summary>
 /// Lets the meta create instances of this class despite the private constructors. Each overload
 /// forwards to the matching private constructor with the meta it is given.
 /// </summary>
 public class Factory : EntityFactory {
		/// <summary>
		/// Passes the supplied meta through rather than MetaDefault, so the entity is bound to
		/// whichever meta requested it.
		/// </summary>
		public BGEntity NewEntity(BGMetaEntity meta){ return new C_Security_system_text_DT(meta);}
		public BGEntity NewEntity(BGMetaEntity meta, BGId id){ return new C_Security_system_text_DT(meta, id);}
  }

    #endregion meta

}//code-gen
