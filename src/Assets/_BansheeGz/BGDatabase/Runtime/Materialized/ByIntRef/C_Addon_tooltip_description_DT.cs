/*
 * Gives typed access to one table of a BGEntity-based database. Each instance is one row, and its
 * properties read and write values held in per-column field objects at the row's Index. The
 * table's meta and each column field are looked up lazily by fixed BGIds and cached in static
 * fields. A reset callback clears each cache, so the next read looks the value up again. Static
 * methods send lookups, searches, iteration and creation to MetaDefault and cast the results to
 * this class, while the nested Factory builds instances through the private constructors.
 */
using System;
using System.Collections.Generic;
using BansheeGz.BGDatabase;
using System.Runtime.CompilerServices;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// Entity class for one table; every constructor is private, so instances come only from the nested
/// Factory or from the meta through the static NewEntity methods.
/// </summary>
[Serializable]
//Entity Addon_tooltip_description_DT
public class C_Addon_tooltip_description_DT:BGEntity{
    #region meta, repo, factory
	/// <summary>
	/// Cached table meta; null means either not yet looked up or cleared by the reset callback
	/// passed in MetaDefault.
	/// </summary>
	static private BGMetaRow _metaDefault;
	/// <summary>
	/// The ?: returns the cached meta when it is set; otherwise the assignment expression both
	/// stores and returns the result of GetMeta. The lambda passed last sets the cache back to
	/// null, so whenever BGCodeGenUtils invokes it, the next read looks the meta up again by its
	/// BGId instead of keeping an old reference. Every static member below goes through this
	/// property, so the first use of any of them triggers the lookup.
	/// </summary>
	static public BGMetaRow MetaDefault => _metaDefault!=null ? _metaDefault : 
		_metaDefault = BGCodeGenUtils.GetMeta<BGMetaRow>(new BGId(5591718675656309189ul, 7926702383771877765ul), () => _metaDefault = null);

	/// <summary>
	/// Returns the repository's event object through the BGRepo.I singleton rather than anything
	/// tied to this table's meta.
	/// </summary>
	static public BGRepoEvents Events => BGRepo.I.Events;
    /// <summary>
    /// Row count read from the meta; reading it resolves MetaDefault first if the cache is empty.
    /// </summary>
    static public int CountEntities => MetaDefault.CountEntities;

    #endregion

    #region fields

    #region F_name

	/// <summary>
	/// Cache for the name column, using the same null-and-reset scheme as _metaDefault.
	/// </summary>
	static private BGFieldEntityName _ufle12jhs77_F_name;
	/// <summary>
	/// The field is looked up inside MetaDefault by its BGId, so the meta is resolved first; the
	/// reset lambda clears only this column's cache, not the meta's.
	/// </summary>
	static public  BGFieldEntityName _F_name => _ufle12jhs77_F_name!=null ? _ufle12jhs77_F_name : 
		_ufle12jhs77_F_name = BGCodeGenUtils.GetField<BGFieldEntityName>(MetaDefault, new BGId(4722642895156934908ul, 527927777191771546ul), () =>  _ufle12jhs77_F_name = null);
	/// <summary>
	/// Index is this entity's row position, so the string lives in the field object rather than in
	/// the instance; both get and set go through the field's indexer at that position.
	/// </summary>
	public string F_name{ 
		get => _F_name[Index]; 
		set => _F_name[Index]=value;
	}
	
    #endregion
    #region F_title

	/// <summary>
	/// Title text column, cached and reset like the name column.
	/// </summary>
	static private BGFieldText _ufle12jhs77_F_title;
	static public  BGFieldText _F_title => _ufle12jhs77_F_title!=null ? _ufle12jhs77_F_title : 
		_ufle12jhs77_F_title = BGCodeGenUtils.GetField<BGFieldText>(MetaDefault, new BGId(5677568422260821113ul, 2317155603862455442ul), () =>  _ufle12jhs77_F_title = null);
	/// <summary>
	/// Reads and writes the title value of this row through the field indexer at Index.
	/// </summary>
	public string F_title{ 
		get => _F_title[Index]; 
		set => _F_title[Index]=value;
	}
	
    #endregion
    #region F_ls_value

	/// <summary>
	/// Column holding a list of strings per row, cached like the other fields.
	/// </summary>
	static private BGFieldListString _ufle12jhs77_F_ls_value;
	static public  BGFieldListString _F_ls_value => _ufle12jhs77_F_ls_value!=null ? _ufle12jhs77_F_ls_value : 
		_ufle12jhs77_F_ls_value = BGCodeGenUtils.GetField<BGFieldListString>(MetaDefault, new BGId(4679101542353332750ul, 9980450803362105241ul), () =>  _ufle12jhs77_F_ls_value = null);
	/// <summary>
	/// The getter returns whatever the field's indexer gives for this row; the setter hands the
	/// given list to the field as this row's value.
	/// </summary>
	public List<string> F_ls_value{ 
		get => _F_ls_value[Index]; 
		set => _F_ls_value[Index]=value;
	}
	
    #endregion
    #region F_Upgrade_tags

	static private BGFieldEnumList _ufle12jhs77_F_Upgrade_tags;
	/// <summary>
	/// Enum list column; its field type is BGFieldEnumList, so it is not read through a plain typed
	/// indexer like the text columns.
	/// </summary>
	static public  BGFieldEnumList _F_Upgrade_tags => _ufle12jhs77_F_Upgrade_tags!=null ? _ufle12jhs77_F_Upgrade_tags : 
		_ufle12jhs77_F_Upgrade_tags = BGCodeGenUtils.GetField<BGFieldEnumList>(MetaDefault, new BGId(5354179368744216219ul, 12595426474347187388ul), () =>  _ufle12jhs77_F_Upgrade_tags = null);
	/// <summary>
	/// Values pass through BGCodeGenUtils.EnumListGet and EnumListSet with the field and Index,
	/// which convert between the field's storage and a List&lt;Upgrade_tags&gt;.
	/// </summary>
	public List<Upgrade_tags> F_Upgrade_tags{ 
		get => BGCodeGenUtils.EnumListGet<Upgrade_tags>(_F_Upgrade_tags, Index); 
		set => BGCodeGenUtils.EnumListSet<Upgrade_tags>(_F_Upgrade_tags, Index, value);
	}

    #endregion
    #region F_t_korean

	/// <summary>
	/// First of the language text columns. Each one down to F_t_chineseTraditional follows the
	/// F_title pattern: a BGFieldText found by its own BGId, cached statically, and read or written
	/// at Index.
	/// </summary>
	static private BGFieldText _ufle12jhs77_F_t_korean;
	static public  BGFieldText _F_t_korean => _ufle12jhs77_F_t_korean!=null ? _ufle12jhs77_F_t_korean : 
		_ufle12jhs77_F_t_korean = BGCodeGenUtils.GetField<BGFieldText>(MetaDefault, new BGId(5352092146394974884ul, 10610162879645574562ul), () =>  _ufle12jhs77_F_t_korean = null);
	public string F_t_korean{ 
		get => _F_t_korean[Index]; 
		set => _F_t_korean[Index]=value;
	}
	
    #endregion
    #region F_t_english

	/// <summary>
	/// English text column; same lazy lookup and reset as F_t_korean.
	/// </summary>
	static private BGFieldText _ufle12jhs77_F_t_english;
	static public  BGFieldText _F_t_english => _ufle12jhs77_F_t_english!=null ? _ufle12jhs77_F_t_english : 
		_ufle12jhs77_F_t_english = BGCodeGenUtils.GetField<BGFieldText>(MetaDefault, new BGId(5402179120060474877ul, 8806636908112665277ul), () =>  _ufle12jhs77_F_t_english = null);
	public string F_t_english{ 
		get => _F_t_english[Index]; 
		set => _F_t_english[Index]=value;
	}
	
    #endregion
    #region F_t_chineseSimplified

	/// <summary>
	/// Simplified Chinese text column with its own BGId and cache.
	/// </summary>
	static private BGFieldText _ufle12jhs77_F_t_chineseSimplified;
	static public  BGFieldText _F_t_chineseSimplified => _ufle12jhs77_F_t_chineseSimplified!=null ? _ufle12jhs77_F_t_chineseSimplified : 
		_ufle12jhs77_F_t_chineseSimplified = BGCodeGenUtils.GetField<BGFieldText>(MetaDefault, new BGId(5457454691176949065ul, 4501877492400307388ul), () =>  _ufle12jhs77_F_t_chineseSimplified = null);
	public string F_t_chineseSimplified{ 
		get => _F_t_chineseSimplified[Index]; 
		set => _F_t_chineseSimplified[Index]=value;
	}
	
    #endregion
    #region F_t_russian

	/// <summary>
	/// Russian text column, same scheme.
	/// </summary>
	static private BGFieldText _ufle12jhs77_F_t_russian;
	static public  BGFieldText _F_t_russian => _ufle12jhs77_F_t_russian!=null ? _ufle12jhs77_F_t_russian : 
		_ufle12jhs77_F_t_russian = BGCodeGenUtils.GetField<BGFieldText>(MetaDefault, new BGId(4914149045869273177ul, 14151611715621056185ul), () =>  _ufle12jhs77_F_t_russian = null);
	public string F_t_russian{ 
		get => _F_t_russian[Index]; 
		set => _F_t_russian[Index]=value;
	}
	
    #endregion
    #region F_t_german

	/// <summary>
	/// German text column, same scheme.
	/// </summary>
	static private BGFieldText _ufle12jhs77_F_t_german;
	static public  BGFieldText _F_t_german => _ufle12jhs77_F_t_german!=null ? _ufle12jhs77_F_t_german : 
		_ufle12jhs77_F_t_german = BGCodeGenUtils.GetField<BGFieldText>(MetaDefault, new BGId(5301927894958273022ul, 3417683384562298272ul), () =>  _ufle12jhs77_F_t_german = null);
	public string F_t_german{ 
		get => _F_t_german[Index]; 
		set => _F_t_german[Index]=value;
	}
	
    #endregion
    #region F_t_portuguese

	/// <summary>
	/// Portuguese text column, same scheme.
	/// </summary>
	static private BGFieldText _ufle12jhs77_F_t_portuguese;
	static public  BGFieldText _F_t_portuguese => _ufle12jhs77_F_t_portuguese!=null ? _ufle12jhs77_F_t_portuguese : 
		_ufle12jhs77_F_t_portuguese = BGCodeGenUtils.GetField<BGFieldText>(MetaDefault, new BGId(4924867428579597331ul, 6697352433254961303ul), () =>  _ufle12jhs77_F_t_portuguese = null);
	public string F_t_portuguese{ 
		get => _F_t_portuguese[Index]; 
		set => _F_t_portuguese[Index]=value;
	}
	
    #endregion
    #region F_t_french

	/// <summary>
	/// French text column, same scheme.
	/// </summary>
	static private BGFieldText _ufle12jhs77_F_t_french;
	static public  BGFieldText _F_t_french => _ufle12jhs77_F_t_french!=null ? _ufle12jhs77_F_t_french : 
		_ufle12jhs77_F_t_french = BGCodeGenUtils.GetField<BGFieldText>(MetaDefault, new BGId(5382284372640184849ul, 14241230947905603238ul), () =>  _ufle12jhs77_F_t_french = null);
	public string F_t_french{ 
		get => _F_t_french[Index]; 
		set => _F_t_french[Index]=value;
	}
	
    #endregion
    #region F_t_spanish

	/// <summary>
	/// Spanish text column, same scheme.
	/// </summary>
	static private BGFieldText _ufle12jhs77_F_t_spanish;
	static public  BGFieldText _F_t_spanish => _ufle12jhs77_F_t_spanish!=null ? _ufle12jhs77_F_t_spanish : 
		_ufle12jhs77_F_t_spanish = BGCodeGenUtils.GetField<BGFieldText>(MetaDefault, new BGId(5540340061803705388ul, 6740620785619922857ul), () =>  _ufle12jhs77_F_t_spanish = null);
	public string F_t_spanish{ 
		get => _F_t_spanish[Index]; 
		set => _F_t_spanish[Index]=value;
	}
	
    #endregion
    #region F_t_japanese

	/// <summary>
	/// Japanese text column, same scheme.
	/// </summary>
	static private BGFieldText _ufle12jhs77_F_t_japanese;
	static public  BGFieldText _F_t_japanese => _ufle12jhs77_F_t_japanese!=null ? _ufle12jhs77_F_t_japanese : 
		_ufle12jhs77_F_t_japanese = BGCodeGenUtils.GetField<BGFieldText>(MetaDefault, new BGId(5369924467992809272ul, 1223452900289900161ul), () =>  _ufle12jhs77_F_t_japanese = null);
	public string F_t_japanese{ 
		get => _F_t_japanese[Index]; 
		set => _F_t_japanese[Index]=value;
	}
	
    #endregion
    #region F_t_chineseTraditional

	/// <summary>
	/// Traditional Chinese text column, the last of the language fields.
	/// </summary>
	static private BGFieldText _ufle12jhs77_F_t_chineseTraditional;
	static public  BGFieldText _F_t_chineseTraditional => _ufle12jhs77_F_t_chineseTraditional!=null ? _ufle12jhs77_F_t_chineseTraditional : 
		_ufle12jhs77_F_t_chineseTraditional = BGCodeGenUtils.GetField<BGFieldText>(MetaDefault, new BGId(5638099282947581368ul, 10476803683844334010ul), () =>  _ufle12jhs77_F_t_chineseTraditional = null);
	public string F_t_chineseTraditional{ 
		get => _F_t_chineseTraditional[Index]; 
		set => _F_t_chineseTraditional[Index]=value;
	}

    #endregion


    #endregion
    #region constructors

	/// <summary>
	/// The parameterless and id-only constructors bind the new entity to MetaDefault, so calling
	/// them resolves the meta if it is not cached.
	/// </summary>
	private C_Addon_tooltip_description_DT() : base(MetaDefault){}
	private C_Addon_tooltip_description_DT(BGId id):base(MetaDefault, id){}
    /// <summary>
    /// The meta-taking constructors use whatever meta the caller supplies instead of MetaDefault;
    /// the nested Factory calls these.
    /// </summary>
    private C_Addon_tooltip_description_DT(BGMetaEntity meta) : base(meta)
    {
    }

    private C_Addon_tooltip_description_DT(BGMetaEntity meta, BGId id) : base(meta, id)
    {
    }

    #endregion

    #region static methods

    /// <summary>
    /// A null filter becomes a test that accepts every entity, so FindEntity(null) yields whatever
    /// the meta's FindEntity finds first. The explicit cast passes a null result through unchanged
    /// but throws InvalidCastException if the meta returns an entity of another class.
    /// </summary>
    public static C_Addon_tooltip_description_DT FindEntity(Predicate<C_Addon_tooltip_description_DT> filter)
    {
        return (C_Addon_tooltip_description_DT) MetaDefault.FindEntity(entity => filter == null || filter((C_Addon_tooltip_description_DT) entity));
    }

    /// <summary>
    /// Delegates entirely to BGCodeGenUtils.FindEntities; the caller may pass its own result list
    /// to fill and an optional sort comparison.
    /// </summary>
    public static List<C_Addon_tooltip_description_DT> FindEntities(Predicate<C_Addon_tooltip_description_DT> filter, List<C_Addon_tooltip_description_DT> result = null, Comparison<C_Addon_tooltip_description_DT> sort = null)
    {
        return BGCodeGenUtils.FindEntities(MetaDefault, filter, result, sort);
    }

    /// <summary>
    /// A null filter or sort is passed on as a null base delegate rather than wrapped, so the meta
    /// treats it as absent; non-null ones are wrapped with casts from BGEntity to this class. The
    /// action is wrapped the same way and runs for each entity the meta visits.
    /// </summary>
    public static void ForEachEntity(Action<C_Addon_tooltip_description_DT> action, Predicate<C_Addon_tooltip_description_DT> filter = null, Comparison<C_Addon_tooltip_description_DT> sort = null)
    {
        MetaDefault.ForEachEntity(entity => action((C_Addon_tooltip_description_DT) entity),
            filter == null ? (Predicate<BGEntity>) null : entity => filter((C_Addon_tooltip_description_DT) entity),
            sort == null ? (Comparison<BGEntity>) null : (e1, e2) => sort((C_Addon_tooltip_description_DT) e1, (C_Addon_tooltip_description_DT) e2));
    }

    /// <summary>
    /// Lookup by BGId on the default meta; the result is cast the same way as in FindEntity.
    /// </summary>
    public static C_Addon_tooltip_description_DT GetEntity(BGId entityId)
    {
        return (C_Addon_tooltip_description_DT) MetaDefault.GetEntity(entityId);
    }

    /// <summary>
    /// Uses the meta's int indexer, so the valid range and out-of-range behavior are whatever that
    /// indexer enforces.
    /// </summary>
    public static C_Addon_tooltip_description_DT GetEntity(int index)
    {
        return (C_Addon_tooltip_description_DT) MetaDefault[index];
    }

    /// <summary>
    /// Lookup by a name string through the meta's GetEntity overload, cast to this class.
    /// </summary>
    public static C_Addon_tooltip_description_DT GetEntity(string entityName)
    {
        return (C_Addon_tooltip_description_DT) MetaDefault.GetEntity(entityName);
    }

    /// <summary>
    /// The meta creates the row in the default table; the result is cast back to this class.
    /// </summary>
    public static C_Addon_tooltip_description_DT NewEntity()
    {
        return (C_Addon_tooltip_description_DT) MetaDefault.NewEntity();
    }

    /// <summary>
    /// Same as NewEntity(), but the new row gets the BGId the caller passes.
    /// </summary>
    public static C_Addon_tooltip_description_DT NewEntity(BGId entityId)
    {
        return (C_Addon_tooltip_description_DT) MetaDefault.NewEntity(entityId);
    }

    /// <summary>
    /// The callback is wrapped in a NewEntityContext so it receives the entity already cast to this
    /// class; the meta decides when during creation it runs.
    /// </summary>
    public static C_Addon_tooltip_description_DT NewEntity(Action<C_Addon_tooltip_description_DT> callback)
    {
        return (C_Addon_tooltip_description_DT) MetaDefault.NewEntity(new BGMetaEntity.NewEntityContext(entity => callback((C_Addon_tooltip_description_DT) entity)));
    }

    #endregion

    #region factory

    /// <summary>
    /// Static readonly factory instances, one per generated entity class listed here. Each is
    /// created once when this type's static fields are initialized.
    /// </summary>
    private static readonly C_Character_stat_DT.Factory                         _factory0_PFS  = new C_Character_stat_DT.Factory();
    private static readonly C_Enemy_DT.Factory                                  _factory1_PFS  = new C_Enemy_DT.Factory();
    private static readonly C_Enemy_set_DT.Factory                              _factory2_PFS  = new C_Enemy_set_DT.Factory();
    private static readonly C_Encounter_DT.Factory                              _factory3_PFS  = new C_Encounter_DT.Factory();
    private static readonly C_Wave_template_DT.Factory                          _factory4_PFS  = new C_Wave_template_DT.Factory();
    private static readonly C_Spawn_waves_DT.Factory                            _factory5_PFS  = new C_Spawn_waves_DT.Factory();
    private static readonly C_Spawn_DT.Factory                                  _factory6_PFS  = new C_Spawn_DT.Factory();
    private static readonly C_Infinite_mode_reward_DT.Factory                   _factory7_PFS  = new C_Infinite_mode_reward_DT.Factory();
    private static readonly C_Relic_DT.Factory                                  _factory8_PFS  = new C_Relic_DT.Factory();
    private static readonly C_Addon_name_DT.Factory                             _factory9_PFS  = new C_Addon_name_DT.Factory();
    private static readonly C_Addon_description_DT.Factory                      _factory10_PFS = new C_Addon_description_DT.Factory();
    private static readonly C_Stat_icon_name_DT.Factory                         _factory11_PFS = new C_Stat_icon_name_DT.Factory();
    private static readonly C_Stat_icon_description_DT.Factory                  _factory12_PFS = new C_Stat_icon_description_DT.Factory();
    private static readonly C_Addon_type_name_DT.Factory                        _factory13_PFS = new C_Addon_type_name_DT.Factory();
    private static readonly C_Weapon_name_DT.Factory                            _factory14_PFS = new C_Weapon_name_DT.Factory();
    private static readonly C_Map_name_DT.Factory                               _factory15_PFS = new C_Map_name_DT.Factory();
    private static readonly C_Map_description_DT.Factory                        _factory16_PFS = new C_Map_description_DT.Factory();
    private static readonly C_System_text_DT.Factory                            _factory17_PFS = new C_System_text_DT.Factory();
    private static readonly C_Weapon_info_DT.Factory                            _factory18_PFS = new C_Weapon_info_DT.Factory();
    private static readonly C_Relic_name_DT.Factory                             _factory19_PFS = new C_Relic_name_DT.Factory();
    private static readonly C_Relic_description_DT.Factory                      _factory20_PFS = new C_Relic_description_DT.Factory();
    private static readonly C_Meta_upgrade_name_DT.Factory                      _factory21_PFS = new C_Meta_upgrade_name_DT.Factory();
    private static readonly C_Meta_upgrade_description_DT.Factory               _factory22_PFS = new C_Meta_upgrade_description_DT.Factory();
    private static readonly C_Avatar_name_DT.Factory                            _factory23_PFS = new C_Avatar_name_DT.Factory();
    private static readonly C_Avatar_description_DT.Factory                     _factory24_PFS = new C_Avatar_description_DT.Factory();
    private static readonly C_Avatar_gain_condition_DT.Factory                  _factory25_PFS = new C_Avatar_gain_condition_DT.Factory();
    private static readonly C_Boss_introduce_DT.Factory                         _factory26_PFS = new C_Boss_introduce_DT.Factory();
    private static readonly C_Loading_comment_DT.Factory                        _factory27_PFS = new C_Loading_comment_DT.Factory();
    /// <summary>
    /// This class's own Factory, listed among the others.
    /// </summary>
    private static readonly C_Addon_tooltip_description_DT.Factory              _factory28_PFS = new C_Addon_tooltip_description_DT.Factory();
    private static readonly C_Weapon_tooltip_description_DT.Factory             _factory29_PFS = new C_Weapon_tooltip_description_DT.Factory();
    private static readonly C_Weapon_upgradeName_DT.Factory                     _factory30_PFS = new C_Weapon_upgradeName_DT.Factory();
    private static readonly C_NPC_comment_DT.Factory                            _factory31_PFS = new C_NPC_comment_DT.Factory();
    private static readonly C_Weapon_upgradeDescription_DT.Factory              _factory32_PFS = new C_Weapon_upgradeDescription_DT.Factory();
    private static readonly C_Meta_upgrade_price_DT.Factory                     _factory33_PFS = new C_Meta_upgrade_price_DT.Factory();
    private static readonly C_Addon_hacker_tooltip_DT.Factory                   _factory34_PFS = new C_Addon_hacker_tooltip_DT.Factory();
    private static readonly C_EXP_DT.Factory                                    _factory35_PFS = new C_EXP_DT.Factory();
    private static readonly C_Security_system_text_DT.Factory                   _factory36_PFS = new C_Security_system_text_DT.Factory();
    private static readonly C_SoulCode_name_DT.Factory                          _factory37_PFS = new C_SoulCode_name_DT.Factory();
    private static readonly C_SoulCode_description_DT.Factory                   _factory38_PFS = new C_SoulCode_description_DT.Factory();
    private static readonly C_LoadingPage_tips_DT.Factory                       _factory39_PFS = new C_LoadingPage_tips_DT.Factory();
    private static readonly C_SoulCode_price_DT.Factory                         _factory40_PFS = new C_SoulCode_price_DT.Factory();
    private static readonly C_Dictionary_DT.Factory                             _factory41_PFS = new C_Dictionary_DT.Factory();
    private static readonly C_Addon_tag_DT.Factory                              _factory42_PFS = new C_Addon_tag_DT.Factory();
    private static readonly C_Tag_name_DT.Factory                               _factory43_PFS = new C_Tag_name_DT.Factory();
    private static readonly C_Tag_description_DT.Factory                        _factory44_PFS = new C_Tag_description_DT.Factory();
    private static readonly C_SoulGem_description_DT.Factory                    _factory45_PFS = new C_SoulGem_description_DT.Factory();
    private static readonly C_Relic_sub_descripition.Factory                    _factory46_PFS = new C_Relic_sub_descripition.Factory();
    private static readonly C_GM_mail_name_DT.Factory                           _factory47_PFS = new C_GM_mail_name_DT.Factory();
    private static readonly C_GM_mail_content_DT.Factory                        _factory48_PFS = new C_GM_mail_content_DT.Factory();
    private static readonly C_GM_target_info_name_DT.Factory                    _factory49_PFS = new C_GM_target_info_name_DT.Factory();
    private static readonly C_GM_target_info_content_DT.Factory                 _factory50_PFS = new C_GM_target_info_content_DT.Factory();
    private static readonly C_GM_enemy_name_DT.Factory                          _factory51_PFS = new C_GM_enemy_name_DT.Factory();
    private static readonly C_GM_enemy_content_DT.Factory                       _factory52_PFS = new C_GM_enemy_content_DT.Factory();
    private static readonly C_GM_coworker_name_DT.Factory                       _factory53_PFS = new C_GM_coworker_name_DT.Factory();
    private static readonly C_GM_coworker_content_DT.Factory                    _factory54_PFS = new C_GM_coworker_content_DT.Factory();


    /// <summary>
    /// Implements BGEntity.EntityFactory; as a nested class it can call the private constructors
    /// that outside code cannot reach.
    /// </summary>
    public class Factory : BGEntity.EntityFactory
    {
        /// <summary>
        /// Passes the given meta through, so the new instance is bound to that meta rather than to
        /// MetaDefault.
        /// </summary>
        public BGEntity NewEntity(BGMetaEntity meta)
        {
            return new C_Addon_tooltip_description_DT(meta);
        }

        /// <summary>
        /// Same as the overload above, but also hands the supplied BGId to the base constructor so
        /// the entity keeps that id.
        /// </summary>
        public BGEntity NewEntity(BGMetaEntity meta, BGId id)
        {
            return new C_Addon_tooltip_description_DT(meta, id);
        }
    }

    #endregion
}
