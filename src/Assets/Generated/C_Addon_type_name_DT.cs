/*
 * Gives typed access to one BGDatabase table whose rows hold a name plus ten text columns, one per
 * language. Static getters look up the table's meta and each column by fixed ids on first use and
 * cache them in static fields. Each lookup also passes a delegate that nulls its cache, so the
 * next read looks it up again. Instance properties read and write a row's cell by indexing a
 * cached column with the entity's Index, and each column lookup goes through MetaDefault first.
 * Static helpers find, list, fetch and create rows through MetaDefault and cast the results to
 * this class, while the nested Factory builds instances through the private constructors.
 */
using System;
using System.Collections.Generic;
using BansheeGz.BGDatabase;
public class C_Addon_type_name_DT : BGEntity
{
	#region definition
	/// <summary>
	/// Cache for the table meta; null means "not looked up yet" or "reset by the delegate passed at
	/// lookup".
	/// </summary>
	private static BGMetaRow _metaDefault;
	public static BGMetaRow MetaDefault
	{
		get
		{
		    // The field is copied into a local and the getter returns only that local. If the
		    // reset delegate clears the field mid-call, this call still returns the meta it
		    // fetched rather than null.
		    var result = _metaDefault;
			if (result == null)
			{
				// The delegate only sets the cache back to null and does no fetch of its own. When
				// it runs is up to BGCodeGenUtils, and after it runs the next read repeats this
				// lookup.
				result = BGCodeGenUtils.GetMeta<BGMetaRow>( new BGId(5193997229717415774,16850174987309266088), delegate {_metaDefault = null;} );
				_metaDefault = result;
			}
			return result;
		}
	}
	
	/// <summary>
	/// Returns the repository-wide event hub from BGRepo.I, so it is not limited to this table's
	/// events.
	/// </summary>
	public static BGRepoEvents Events {get {return BGRepo.I.Events;}}
	/// <summary>
	/// Delegates to the meta on every read, so the count reflects rows added or removed since the
	/// last call.
	/// </summary>
	public static int CountEntities 
	{
		get { return MetaDefault.CountEntities; }
	}
	
	
	/// <summary>
	/// Each instance property indexes a shared static column object with this entity's Index. A
	/// read or write therefore touches the row this entity currently occupies, and the first access
	/// also triggers the meta and column lookups.
	/// </summary>
	public String F_name 
	{ 
		get {return _F_name[Index];}
		set {_F_name[Index] = value;}
	}
	/// <summary>
	/// The ten language properties below differ only in the column they use; all are BGFieldText
	/// columns, while the name column above is a BGFieldEntityName.
	/// </summary>
	public String F_t_korean 
	{ 
		get {return _F_t_korean[Index];}
		set {_F_t_korean[Index] = value;}
	}
	public String F_t_english 
	{ 
		get {return _F_t_english[Index];}
		set {_F_t_english[Index] = value;}
	}
	public String F_t_chineseSimplified 
	{ 
		get {return _F_t_chineseSimplified[Index];}
		set {_F_t_chineseSimplified[Index] = value;}
	}
	public String F_t_chineseTraditional 
	{ 
		get {return _F_t_chineseTraditional[Index];}
		set {_F_t_chineseTraditional[Index] = value;}
	}
	public String F_t_russian 
	{ 
		get {return _F_t_russian[Index];}
		set {_F_t_russian[Index] = value;}
	}
	public String F_t_german 
	{ 
		get {return _F_t_german[Index];}
		set {_F_t_german[Index] = value;}
	}
	public String F_t_portuguese 
	{ 
		get {return _F_t_portuguese[Index];}
		set {_F_t_portuguese[Index] = value;}
	}
	public String F_t_french 
	{ 
		get {return _F_t_french[Index];}
		set {_F_t_french[Index] = value;}
	}
	public String F_t_spanish 
	{ 
		get {return _F_t_spanish[Index];}
		set {_F_t_spanish[Index] = value;}
	}
	public String F_t_japanese 
	{ 
		get {return _F_t_japanese[Index];}
		set {_F_t_japanese[Index] = value;}
	}
    /// <summary>
    /// Column caches follow the same pattern as the meta cache: null until first read, and null
    /// again whenever the reset delegate passed at lookup runs.
    /// </summary>
    private static BGFieldEntityName _cachedF_name;
    public static BGFieldEntityName _F_name
    {
        get 
		{ 
			var result = _cachedF_name;
			if (result == null)
			{
				// The column is resolved against MetaDefault, so this read first ensures the meta
				// is cached and then looks the field up by its fixed id within that meta.
				result =  BGCodeGenUtils.GetField<BGFieldEntityName>( MetaDefault, new BGId(5546541897630044013,1328069397201048229), delegate {_cachedF_name = null;} );
				_cachedF_name = result;
			}
			return result;
		}
    }
    /// <summary>
    /// Same caching scheme as the name column, but typed as a text column; the other language
    /// columns repeat it with their own ids.
    /// </summary>
    private static BGFieldText _cachedF_t_korean;
    public static BGFieldText _F_t_korean
    {
        get 
		{ 
			var result = _cachedF_t_korean;
			if (result == null)
			{
				result =  BGCodeGenUtils.GetField<BGFieldText>( MetaDefault, new BGId(5220662159900215622,15841768295252083884), delegate {_cachedF_t_korean = null;} );
				_cachedF_t_korean = result;
			}
			return result;
		}
    }
    private static BGFieldText _cachedF_t_english;
    public static BGFieldText _F_t_english
    {
        get 
		{ 
			var result = _cachedF_t_english;
			if (result == null)
			{
				result =  BGCodeGenUtils.GetField<BGFieldText>( MetaDefault, new BGId(5323663099815709120,9764698084491660989), delegate {_cachedF_t_english = null;} );
				_cachedF_t_english = result;
			}
			return result;
		}
    }
    private static BGFieldText _cachedF_t_chineseSimplified;
    public static BGFieldText _F_t_chineseSimplified
    {
        get 
		{ 
			var result = _cachedF_t_chineseSimplified;
			if (result == null)
			{
				result =  BGCodeGenUtils.GetField<BGFieldText>( MetaDefault, new BGId(5089253911722180472,3323498022310514366), delegate {_cachedF_t_chineseSimplified = null;} );
				_cachedF_t_chineseSimplified = result;
			}
			return result;
		}
    }
    private static BGFieldText _cachedF_t_chineseTraditional;
    public static BGFieldText _F_t_chineseTraditional
    {
        get 
		{ 
			var result = _cachedF_t_chineseTraditional;
			if (result == null)
			{
				result =  BGCodeGenUtils.GetField<BGFieldText>( MetaDefault, new BGId(4626230157708743748,1742557769545729211), delegate {_cachedF_t_chineseTraditional = null;} );
				_cachedF_t_chineseTraditional = result;
			}
			return result;
		}
    }
    private static BGFieldText _cachedF_t_russian;
    public static BGFieldText _F_t_russian
    {
        get 
		{ 
			var result = _cachedF_t_russian;
			if (result == null)
			{
				result =  BGCodeGenUtils.GetField<BGFieldText>( MetaDefault, new BGId(4641026651848381169,2817683950347559598), delegate {_cachedF_t_russian = null;} );
				_cachedF_t_russian = result;
			}
			return result;
		}
    }
    private static BGFieldText _cachedF_t_german;
    public static BGFieldText _F_t_german
    {
        get 
		{ 
			var result = _cachedF_t_german;
			if (result == null)
			{
				result =  BGCodeGenUtils.GetField<BGFieldText>( MetaDefault, new BGId(5462664815251984657,16800159437958907559), delegate {_cachedF_t_german = null;} );
				_cachedF_t_german = result;
			}
			return result;
		}
    }
    private static BGFieldText _cachedF_t_portuguese;
    public static BGFieldText _F_t_portuguese
    {
        get 
		{ 
			var result = _cachedF_t_portuguese;
			if (result == null)
			{
				result =  BGCodeGenUtils.GetField<BGFieldText>( MetaDefault, new BGId(4999490788464617987,3264015066667500948), delegate {_cachedF_t_portuguese = null;} );
				_cachedF_t_portuguese = result;
			}
			return result;
		}
    }
    private static BGFieldText _cachedF_t_french;
    public static BGFieldText _F_t_french
    {
        get 
		{ 
			var result = _cachedF_t_french;
			if (result == null)
			{
				result =  BGCodeGenUtils.GetField<BGFieldText>( MetaDefault, new BGId(5281332832582143068,7863501146285865622), delegate {_cachedF_t_french = null;} );
				_cachedF_t_french = result;
			}
			return result;
		}
    }
    private static BGFieldText _cachedF_t_spanish;
    public static BGFieldText _F_t_spanish
    {
        get 
		{ 
			var result = _cachedF_t_spanish;
			if (result == null)
			{
				result =  BGCodeGenUtils.GetField<BGFieldText>( MetaDefault, new BGId(4668321959055554246,3389940509298161575), delegate {_cachedF_t_spanish = null;} );
				_cachedF_t_spanish = result;
			}
			return result;
		}
    }
    private static BGFieldText _cachedF_t_japanese;
    public static BGFieldText _F_t_japanese
    {
        get 
		{ 
			var result = _cachedF_t_japanese;
			if (result == null)
			{
				result =  BGCodeGenUtils.GetField<BGFieldText>( MetaDefault, new BGId(4866186358689159431,933366597891511210), delegate {_cachedF_t_japanese = null;} );
				_cachedF_t_japanese = result;
			}
			return result;
		}
    }
	
	
	/// <summary>
	/// One factory instance per listed table class is created once, when this type is initialized,
	/// and kept in a static readonly field.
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

	#endregion	

	#region Constructors
	/// <summary>
	/// Constructors are private, so instances come from the nested Factory or from the meta's own
	/// NewEntity path. The first two constructors bind to MetaDefault, and the last two take the
	/// meta explicitly.
	/// </summary>
	private C_Addon_type_name_DT():base(MetaDefault)
	{
	}

	/// <summary>
	/// Same as the parameterless form but passes a caller-chosen id to the base entity instead of
	/// letting it assign one.
	/// </summary>
	private C_Addon_type_name_DT(BGId id):base(MetaDefault, id)
	{
	}

	/// <summary>
	/// Used by Factory so the entity is tied to whatever meta the library hands in, not necessarily
	/// the cached MetaDefault.
	/// </summary>
	private C_Addon_type_name_DT(BGMetaEntity meta):base(meta)
	{
	}

	private C_Addon_type_name_DT(BGMetaEntity meta, BGId id):base(meta, id)
	{
	}

	#endregion


	#region Helper methods

	/// <summary>
	/// Returns the first row the meta reports as matching, cast to this class.
	/// </summary>
	public static C_Addon_type_name_DT FindEntity(Predicate<C_Addon_type_name_DT> filter)
	{
		// A null filter turns into a predicate that is true for every row, so the first row the
		// meta returns comes back. The explicit cast throws InvalidCastException if that row is
		// not of this class.
		return (C_Addon_type_name_DT)MetaDefault.FindEntity(entity=>filter == null || filter((C_Addon_type_name_DT)entity));
	}
	/// <summary>
	/// The optional result list and sort are passed through unchanged, so how they are filled or
	/// applied is decided by BGCodeGenUtils.FindEntities.
	/// </summary>
	public static List<C_Addon_type_name_DT> FindEntities(Predicate<C_Addon_type_name_DT> filter, List<C_Addon_type_name_DT> result = null, Comparison<C_Addon_type_name_DT> sort = null)
	{
	    return BGCodeGenUtils.FindEntities(MetaDefault, filter, result, sort);
	}
	/// <summary>
	/// The action is required; it is invoked once per selected row, so a null action throws only
	/// when at least one row is visited.
	/// </summary>
	public static void ForEachEntity(Action<C_Addon_type_name_DT> action, Predicate<C_Addon_type_name_DT> filter = null, Comparison<C_Addon_type_name_DT> sort = null)
	{
	    // Typed filter and sort are wrapped into BGEntity delegates that cast each argument, but a
	    // missing one stays a plain null rather than a wrapper. The meta can therefore still tell
	    // "no filter" or "no sort" apart from a real one.
	    MetaDefault.ForEachEntity(entity=>action((C_Addon_type_name_DT)entity), filter!=null? entity=>filter((C_Addon_type_name_DT)entity):(Predicate<BGEntity>)null, sort!=null? (e1, e2) => sort((C_Addon_type_name_DT)e1, (C_Addon_type_name_DT)e2):(Comparison<BGEntity>)null);
	}
	
	/// <summary>
	/// Looks up by id in this table only; the cast throws if the stored row is not this class.
	/// </summary>
	public static C_Addon_type_name_DT GetEntity(BGId entityId)
	{
		return (C_Addon_type_name_DT)MetaDefault.GetEntity(entityId);
	}

	/// <summary>
	/// Index is a position in the meta's row list, e.g. 0 for the first row; range checking is left
	/// to the meta's indexer.
	/// </summary>
	public static C_Addon_type_name_DT GetEntity(int index)
	{
	    return (C_Addon_type_name_DT)MetaDefault[index];
	}

	/// <summary>
	/// Looks up by the entity name, which is held in the BGFieldEntityName column exposed as
	/// F_name.
	/// </summary>
	public static C_Addon_type_name_DT GetEntity(String entityName)
	{
	    return (C_Addon_type_name_DT)MetaDefault.GetEntity(entityName);
	}
	/// <summary>
	/// Creates the row through the meta rather than a constructor, so the meta assigns its id and
	/// registers it; the result is cast to this class.
	/// </summary>
	public static C_Addon_type_name_DT NewEntity()
	{
	    return (C_Addon_type_name_DT)MetaDefault.NewEntity();
	}

	/// <summary>
	/// Like NewEntity() but the meta is given the id to use for the new row.
	/// </summary>
	public static C_Addon_type_name_DT NewEntity(BGId entityId)
	{
	    return (C_Addon_type_name_DT)MetaDefault.NewEntity(entityId);
	}

	/// <summary>
	/// Lets the caller set up the new row through the callback, which receives it already cast to
	/// this class.
	/// </summary>
	public static C_Addon_type_name_DT NewEntity(Action<C_Addon_type_name_DT> callback)
	{
	    // The callback is wrapped in a NewEntityContext; a null callback is not checked here and
	    // throws when the wrapper calls it.
	    return (C_Addon_type_name_DT)MetaDefault.NewEntity(new BGMetaEntity.NewEntityContext(entity => callback((C_Addon_type_name_DT)entity)));
	}
	#endregion
		/// <summary>
		/// Implements the library's entity factory so rows of this table are built as
		/// C_Addon_type_name_DT instead of a plain BGEntity.
		/// </summary>
		public class Factory: BGEntity.EntityFactory
	{
	    /// <summary>
	    /// Builds a row bound to the given meta, letting the base entity choose its id.
	    /// </summary>
	    public BGEntity NewEntity (BGMetaEntity meta)
	    {
	      return new C_Addon_type_name_DT(meta);
	    }
	
	    /// <summary>
	    /// Builds a row bound to the given meta with the given id, using the private constructor
	    /// reachable from this nested class.
	    /// </summary>
	    public BGEntity NewEntity (BGMetaEntity meta, BGId id)
	    {
	      return new C_Addon_type_name_DT(meta, id);
	    }
	}

}
