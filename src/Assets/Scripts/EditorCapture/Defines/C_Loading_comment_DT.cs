/*
 * Wraps one row of the BGDatabase table 'Loading_comment' as a typed entity, exposing its entity
 * name and ten text columns as string properties. The table metadata and each column's field
 * handle are looked up once by a fixed BGId and then cached in static fields. Each lookup passes a
 * callback that clears its cache when invoked, so the next read looks it up again. Instance
 * properties read and write through the shared handle at this row's Index. Static helpers pass
 * finding, iterating, fetching and creating rows to the table metadata and cast the results to
 * this type, while the nested Factory builds instances through the private constructors.
 */
using System;
using System.Collections.Generic;
using BansheeGz.BGDatabase;

///<summary>
///Entity of the table 'Loading_comment'. 
///</summary>
public class C_Loading_comment_DT  : BGEntity
{
    #region meta
    /// <summary>
    /// Cache for the table metadata, shared by all instances; it stays null until MetaDefault is
    /// first read, and goes back to null whenever the reset callback runs.
    /// </summary>
    static private BGMetaRow _metaDefault ;
    static public BGMetaRow MetaDefault
    {
        get 
        {
            // On a cache hit the ?? returns at once. Otherwise the metadata is fetched by its BGId
            // and stored. The lambda, when BGCodeGenUtils invokes it, nulls the cache so the
            // following access fetches the metadata again instead of keeping a stale reference.
            return _metaDefault ?? (_metaDefault = BGCodeGenUtils.GetMeta<BGMetaRow> (
            new  BGId(5365453210495258678UL,2784638544136179359UL) , 
            ()=>_metaDefault=null)) ;
        }
    }
    /// <summary>
    /// Forwards to the repository singleton's event hub, so listeners added here are not limited to
    /// this table.
    /// </summary>
    static public BGRepoEvents Events   {get { return BGRepo.I.Events; } }
    /// <summary>
    /// Reads the row count through MetaDefault, so the first call also triggers the metadata
    /// lookup.
    /// </summary>
    static public int          CountEntities {get { return MetaDefault.CountEntities; } }

    #endregion
    #region fields

    /// <summary>
    /// Cache behind the _F_name handle, filled the first time _F_name is read; each text column
    /// below has a cache of the same shape.
    /// </summary>
    [NonSerialized]
    static private BGFieldEntityName _ufle12jhs77_F_name;
    /// <summary>
    /// The value is not held in this object: the static field handle is indexed by this row's
    /// Index, so a row at Index 3 reads and writes _F_name[3]. Every text property below works the
    /// same way against its own handle.
    /// </summary>
    public  string     F_name 
    {  
        get { return _F_name[Index];}
        set { _F_name[Index]=value;}
    }
    [NonSerialized]
    static private BGFieldText _ufle12jhs77_F_t_korean;
    public  string     F_t_korean 
    {  
        get { return _F_t_korean[Index];}
        set { _F_t_korean[Index]=value;}
    }
    [NonSerialized]
    static private BGFieldText _ufle12jhs77_F_t_english;
    public  string     F_t_english 
    {  
        get { return _F_t_english[Index];}
        set { _F_t_english[Index]=value;}
    }
    [NonSerialized]
    static private BGFieldText _ufle12jhs77_F_t_chineseSimplified;
    public  string     F_t_chineseSimplified 
    {  
        get { return _F_t_chineseSimplified[Index];}
        set { _F_t_chineseSimplified[Index]=value;}
    }
    [NonSerialized]
    static private BGFieldText _ufle12jhs77_F_t_chineseTraditional;
    public  string     F_t_chineseTraditional 
    {  
        get { return _F_t_chineseTraditional[Index];}
        set { _F_t_chineseTraditional[Index]=value;}
    }
    [NonSerialized]
    static private BGFieldText _ufle12jhs77_F_t_russian;
    public  string     F_t_russian 
    {  
        get { return _F_t_russian[Index];}
        set { _F_t_russian[Index]=value;}
    }
    [NonSerialized]
    static private BGFieldText _ufle12jhs77_F_t_german;
    public  string     F_t_german 
    {  
        get { return _F_t_german[Index];}
        set { _F_t_german[Index]=value;}
    }
    [NonSerialized]
    static private BGFieldText _ufle12jhs77_F_t_portuguese;
    public  string     F_t_portuguese 
    {  
        get { return _F_t_portuguese[Index];}
        set { _F_t_portuguese[Index]=value;}
    }
    [NonSerialized]
    static private BGFieldText _ufle12jhs77_F_t_french;
    public  string     F_t_french 
    {  
        get { return _F_t_french[Index];}
        set { _F_t_french[Index]=value;}
    }
    [NonSerialized]
    static private BGFieldText _ufle12jhs77_F_t_spanish;
    public  string     F_t_spanish 
    {  
        get { return _F_t_spanish[Index];}
        set { _F_t_spanish[Index]=value;}
    }
    [NonSerialized]
    static private BGFieldText _ufle12jhs77_F_t_japanese;
    public  string     F_t_japanese 
    {  
        get { return _F_t_japanese[Index];}
        set { _F_t_japanese[Index]=value;}
    }
    /// <summary>
    /// Field handles are resolved lazily like MetaDefault. Because MetaDefault is passed as the
    /// owner, the first access to any column also resolves the table metadata if it is not cached
    /// yet.
    /// </summary>
    static public BGFieldEntityName _F_name
    {
        get
        {
            // Looks the field up by its BGId within the table; the reset lambda clears only this
            // handle's cache, leaving the other columns and the metadata cached.
            return _ufle12jhs77_F_name ?? (_ufle12jhs77_F_name  = BGCodeGenUtils.GetField<BGFieldEntityName>(MetaDefault,new BGId(5487723659181293973UL,7475738002131645077UL),()=>_ufle12jhs77_F_name=null));
        }    
    }
    static public BGFieldText _F_t_korean
    {
        get
        {
            return _ufle12jhs77_F_t_korean ?? (_ufle12jhs77_F_t_korean  = BGCodeGenUtils.GetField<BGFieldText>(MetaDefault,new BGId(4681201812058228128UL,14906023664233492411UL),()=>_ufle12jhs77_F_t_korean=null));
        }    
    }
    static public BGFieldText _F_t_english
    {
        get
        {
            return _ufle12jhs77_F_t_english ?? (_ufle12jhs77_F_t_english  = BGCodeGenUtils.GetField<BGFieldText>(MetaDefault,new BGId(5685187265767116970UL,5572054110571721601UL),()=>_ufle12jhs77_F_t_english=null));
        }    
    }
    static public BGFieldText _F_t_chineseSimplified
    {
        get
        {
            return _ufle12jhs77_F_t_chineseSimplified ?? (_ufle12jhs77_F_t_chineseSimplified  = BGCodeGenUtils.GetField<BGFieldText>(MetaDefault,new BGId(5088537663264993707UL,9560828724777758622UL),()=>_ufle12jhs77_F_t_chineseSimplified=null));
        }    
    }
    static public BGFieldText _F_t_chineseTraditional
    {
        get
        {
            return _ufle12jhs77_F_t_chineseTraditional ?? (_ufle12jhs77_F_t_chineseTraditional  = BGCodeGenUtils.GetField<BGFieldText>(MetaDefault,new BGId(5666219515872732012UL,921030674089054637UL),()=>_ufle12jhs77_F_t_chineseTraditional=null));
        }    
    }
    static public BGFieldText _F_t_russian
    {
        get
        {
            return _ufle12jhs77_F_t_russian ?? (_ufle12jhs77_F_t_russian  = BGCodeGenUtils.GetField<BGFieldText>(MetaDefault,new BGId(4709980202843898519UL,6857036791771310220UL),()=>_ufle12jhs77_F_t_russian=null));
        }    
    }
    static public BGFieldText _F_t_german
    {
        get
        {
            return _ufle12jhs77_F_t_german ?? (_ufle12jhs77_F_t_german  = BGCodeGenUtils.GetField<BGFieldText>(MetaDefault,new BGId(5686234714639787521UL,3144395425984149671UL),()=>_ufle12jhs77_F_t_german=null));
        }    
    }
    static public BGFieldText _F_t_portuguese
    {
        get
        {
            return _ufle12jhs77_F_t_portuguese ?? (_ufle12jhs77_F_t_portuguese  = BGCodeGenUtils.GetField<BGFieldText>(MetaDefault,new BGId(4896399040270448203UL,11420708944991342741UL),()=>_ufle12jhs77_F_t_portuguese=null));
        }    
    }
    static public BGFieldText _F_t_french
    {
        get
        {
            return _ufle12jhs77_F_t_french ?? (_ufle12jhs77_F_t_french  = BGCodeGenUtils.GetField<BGFieldText>(MetaDefault,new BGId(5531394067688492610UL,2573991564042197382UL),()=>_ufle12jhs77_F_t_french=null));
        }    
    }
    static public BGFieldText _F_t_spanish
    {
        get
        {
            return _ufle12jhs77_F_t_spanish ?? (_ufle12jhs77_F_t_spanish  = BGCodeGenUtils.GetField<BGFieldText>(MetaDefault,new BGId(4710480051882990093UL,13130154417814755225UL),()=>_ufle12jhs77_F_t_spanish=null));
        }    
    }
    static public BGFieldText _F_t_japanese
    {
        get
        {
            return _ufle12jhs77_F_t_japanese ?? (_ufle12jhs77_F_t_japanese  = BGCodeGenUtils.GetField<BGFieldText>(MetaDefault,new BGId(4864488855164381614UL,11357534666412917893UL),()=>_ufle12jhs77_F_t_japanese=null));
        }    
    }
    #endregion    

	#region constructors

	/// <summary>
	/// Private constructors, so rows are obtained only through the static helpers or the Factory;
	/// the parameterless and id overloads bind the row to MetaDefault.
	/// </summary>
	C_Loading_comment_DT():base(MetaDefault){}
	C_Loading_comment_DT(BGId id) : base(MetaDefault,  id) {}
	 /// <summary>
	 /// The overloads taking a meta argument accept whatever metadata the caller supplies; the
	 /// Factory below uses them.
	 /// </summary>
	 C_Loading_comment_DT(BGMetaEntity meta):base(meta){}
    C_Loading_comment_DT(BGMetaEntity meta, BGId id) : base(meta,  id) {}

    #endregion
    #region static methods

    /// <summary>
    /// A null filter is turned into a match-all predicate, so FindEntity(null) yields whatever
    /// MetaDefault.FindEntity returns for an unfiltered search. The cast relies on every row of
    /// this table being this type.
    /// </summary>
    static public C_Loading_comment_DT FindEntity(Predicate<C_Loading_comment_DT> filter)
    {
        return (C_Loading_comment_DT) MetaDefault.FindEntity(entity=> filter==null || filter((C_Loading_comment_DT) entity));
    }

    /// <summary>
    /// Passing an existing list as result lets a caller reuse it across calls; sort is optional and
    /// null leaves the order to BGCodeGenUtils.
    /// </summary>
    static public List<C_Loading_comment_DT> FindEntities(Predicate<C_Loading_comment_DT> filter,  List<C_Loading_comment_DT> result=null , Comparison<C_Loading_comment_DT> sort=null)
    {
      return BGCodeGenUtils.FindEntities(MetaDefault, filter, result, sort);
    }

    /// <summary>
    /// A null filter or sort is passed on as null rather than wrapped, so the metadata applies no
    /// filtering or custom ordering. The action itself is wrapped without a null check and is
    /// called for each row visited.
    /// </summary>
    static public void ForEachEntity(Action<C_Loading_comment_DT> action, Predicate<C_Loading_comment_DT> filter = null, Comparison<C_Loading_comment_DT> sort = null)
    {
        MetaDefault.ForEachEntity(entity => action((C_Loading_comment_DT) entity), 
            filter==null? (Predicate<BGEntity>)null : entity=>filter((C_Loading_comment_DT) entity),
            sort==null? (Comparison<BGEntity>)null :  (e1,e2)=>sort((C_Loading_comment_DT)e1 ,(C_Loading_comment_DT)e2) );    
    }


    /// <summary>
    /// Lookup by the row's BGId; the result is cast to this type.
    /// </summary>
    static public C_Loading_comment_DT GetEntity(BGId entityId)
    {
      return (C_Loading_comment_DT) MetaDefault.GetEntity(entityId);
    }

    /// <summary>
    /// Lookup by position through the metadata indexer; the valid range is the one that indexer
    /// accepts, with 0 through CountEntities - 1 as the row positions.
    /// </summary>
    static public C_Loading_comment_DT GetEntity(int index)
    {
      return (C_Loading_comment_DT) MetaDefault[index];
    }

    /// <summary>
    /// Lookup by the value stored in the entity name column, which is what F_name reads and writes.
    /// </summary>
    static public C_Loading_comment_DT GetEntity(string entityName)
    {
      return (C_Loading_comment_DT) MetaDefault.GetEntity( entityName);
    }

    /// <summary>
    /// Creates a row through the metadata with its default id handling and casts it to this type.
    /// </summary>
    static public C_Loading_comment_DT NewEntity()
    {
      return (C_Loading_comment_DT) MetaDefault.NewEntity();
    }

    /// <summary>
    /// Creates a row with a caller-chosen BGId instead of leaving the id to the metadata.
    /// </summary>
    static public C_Loading_comment_DT NewEntity(BGId entityId)
    {
      return (C_Loading_comment_DT) MetaDefault.NewEntity(entityId );
    }

    static public C_Loading_comment_DT NewEntity(Action<C_Loading_comment_DT> callback)
    {
        // The callback is wrapped in a NewEntityContext, so it receives the new row already cast
        // to this type; when it runs relative to the row being added is decided by the metadata.
        return (C_Loading_comment_DT) MetaDefault.NewEntity(new BGMetaEntity.NewEntityContext(entity=>callback((C_Loading_comment_DT) entity)));
    }

    #endregion    

    //this section protects your factories from obfuscators and linkers
    private static readonly C_Character_stat_DT.Factory _factory0_PFS=new C_Character_stat_DT.Factory();
    /// <summary>
    /// Together with the field just above, each line constructs one Factory per table entity class,
    /// including this class's own, as a static readonly field. All of them are built during this
    /// class's static initialization.
    /// </summary>
    private static readonly C_Enemy_DT.Factory _factory1_PFS=new C_Enemy_DT.Factory();
    private static readonly C_Enemy_set_DT.Factory _factory2_PFS=new C_Enemy_set_DT.Factory();
    private static readonly C_Encounter_DT.Factory _factory3_PFS=new C_Encounter_DT.Factory();
    private static readonly C_Wave_template_DT.Factory _factory4_PFS=new C_Wave_template_DT.Factory();
    private static readonly C_Spawn_waves_DT.Factory _factory5_PFS=new C_Spawn_waves_DT.Factory();
    private static readonly C_Spawn_DT.Factory _factory6_PFS=new C_Spawn_DT.Factory();
    private static readonly C_Infinite_mode_reward_DT.Factory _factory7_PFS=new C_Infinite_mode_reward_DT.Factory();
    private static readonly C_Relic_DT.Factory _factory8_PFS=new C_Relic_DT.Factory();
    private static readonly C_Addon_name_DT.Factory _factory9_PFS=new C_Addon_name_DT.Factory();
    private static readonly C_Addon_description_DT.Factory _factory10_PFS=new C_Addon_description_DT.Factory();
    private static readonly C_Stat_icon_name_DT.Factory _factory11_PFS=new C_Stat_icon_name_DT.Factory();
    private static readonly C_Stat_icon_description_DT.Factory _factory12_PFS=new C_Stat_icon_description_DT.Factory();
    private static readonly C_Addon_type_name_DT.Factory _factory13_PFS=new C_Addon_type_name_DT.Factory();
    private static readonly C_Weapon_name_DT.Factory _factory14_PFS=new C_Weapon_name_DT.Factory();
    private static readonly C_Map_name_DT.Factory _factory15_PFS=new C_Map_name_DT.Factory();
    private static readonly C_Map_description_DT.Factory _factory16_PFS=new C_Map_description_DT.Factory();
    private static readonly C_System_text_DT.Factory _factory17_PFS=new C_System_text_DT.Factory();
    private static readonly C_Weapon_info_DT.Factory _factory18_PFS=new C_Weapon_info_DT.Factory();
    private static readonly C_Relic_name_DT.Factory _factory19_PFS=new C_Relic_name_DT.Factory();
    private static readonly C_Relic_description_DT.Factory _factory20_PFS=new C_Relic_description_DT.Factory();
    private static readonly C_Meta_upgrade_name_DT.Factory _factory21_PFS=new C_Meta_upgrade_name_DT.Factory();
    private static readonly C_Meta_upgrade_description_DT.Factory _factory22_PFS=new C_Meta_upgrade_description_DT.Factory();
    private static readonly C_Avatar_name_DT.Factory _factory23_PFS=new C_Avatar_name_DT.Factory();
    private static readonly C_Avatar_description_DT.Factory _factory24_PFS=new C_Avatar_description_DT.Factory();
    private static readonly C_Avatar_gain_condition_DT.Factory _factory25_PFS=new C_Avatar_gain_condition_DT.Factory();
    private static readonly C_Boss_introduce_DT.Factory _factory26_PFS=new C_Boss_introduce_DT.Factory();
    private static readonly C_Loading_comment_DT.Factory _factory27_PFS=new C_Loading_comment_DT.Factory();
    private static readonly C_Addon_tooltip_description_DT.Factory _factory28_PFS=new C_Addon_tooltip_description_DT.Factory();
    private static readonly C_Weapon_tooltip_description_DT.Factory _factory29_PFS=new C_Weapon_tooltip_description_DT.Factory();
    private static readonly C_Weapon_upgradeName_DT.Factory _factory30_PFS=new C_Weapon_upgradeName_DT.Factory();
    private static readonly C_NPC_comment_DT.Factory _factory31_PFS=new C_NPC_comment_DT.Factory();
    private static readonly C_Weapon_upgradeDescription_DT.Factory _factory32_PFS=new C_Weapon_upgradeDescription_DT.Factory();
    private static readonly C_Meta_upgrade_price_DT.Factory _factory33_PFS=new C_Meta_upgrade_price_DT.Factory();
    private static readonly C_Addon_hacker_tooltip_DT.Factory _factory34_PFS=new C_Addon_hacker_tooltip_DT.Factory();
    private static readonly C_EXP_DT.Factory _factory35_PFS=new C_EXP_DT.Factory();
    private static readonly C_Security_system_text_DT.Factory _factory36_PFS=new C_Security_system_text_DT.Factory();
    private static readonly C_SoulCode_name_DT.Factory _factory37_PFS=new C_SoulCode_name_DT.Factory();
    private static readonly C_SoulCode_description_DT.Factory _factory38_PFS=new C_SoulCode_description_DT.Factory();
    private static readonly C_LoadingPage_tips_DT.Factory _factory39_PFS=new C_LoadingPage_tips_DT.Factory();
    private static readonly C_SoulCode_price_DT.Factory _factory40_PFS=new C_SoulCode_price_DT.Factory();
    private static readonly C_Dictionary_DT.Factory _factory41_PFS=new C_Dictionary_DT.Factory();
    private static readonly C_Addon_tag_DT.Factory _factory42_PFS=new C_Addon_tag_DT.Factory();
    private static readonly C_Tag_name_DT.Factory _factory43_PFS=new C_Tag_name_DT.Factory();
    private static readonly C_Tag_description_DT.Factory _factory44_PFS=new C_Tag_description_DT.Factory();
    private static readonly C_SoulGem_description_DT.Factory _factory45_PFS=new C_SoulGem_description_DT.Factory();
    private static readonly C_Relic_sub_descripition.Factory _factory46_PFS=new C_Relic_sub_descripition.Factory();
    private static readonly C_GM_mail_name_DT.Factory _factory47_PFS=new C_GM_mail_name_DT.Factory();
    private static readonly C_GM_mail_content_DT.Factory _factory48_PFS=new C_GM_mail_content_DT.Factory();
    private static readonly C_GM_target_info_name_DT.Factory _factory49_PFS=new C_GM_target_info_name_DT.Factory();
    private static readonly C_GM_target_info_content_DT.Factory _factory50_PFS=new C_GM_target_info_content_DT.Factory();
    private static readonly C_GM_enemy_name_DT.Factory _factory51_PFS=new C_GM_enemy_name_DT.Factory();
    private static readonly C_GM_enemy_content_DT.Factory _factory52_PFS=new C_GM_enemy_content_DT.Factory();
    private static readonly C_GM_coworker_name_DT.Factory _factory53_PFS=new C_GM_coworker_name_DT.Factory();
    private static readonly C_GM_coworker_content_DT.Factory _factory54_PFS=new C_GM_coworker_content_DT.Factory();

    /// <summary> 
    /// This class is to support obfuscators/linkers that mess up factories.
    /// Pass it to Database.SetFactory before laoding the db.
    /// </summary>
    public class Factory : BGEntity.EntityFactory
    {
        /// <summary>
        /// Builds a row bound to the given metadata and lets it receive its id from the base
        /// constructor.
        /// </summary>
        public BGEntity NewEntity(BGMetaEntity meta)
        {
          return new C_Loading_comment_DT(meta);
        }

        /// <summary>
        /// Builds a row with both metadata and an explicit id, matching the metadata and id
        /// constructor overload.
        /// </summary>
        public BGEntity NewEntity(BGMetaEntity meta, BGId id)
        {
          return new C_Loading_comment_DT(meta,id);
        }

    }
}
