/*
 * Gives typed access to one BGDatabase table of weapon tooltip rows. Each instance wraps one row,
 * and its properties read and write that row's columns: a name, a title, a string list, a list of
 * Upgrade_tags values and ten per-language texts. The table's metadata and each column object are
 * looked up by a fixed BGId on first use and cached in static fields. Each lookup registers a
 * callback that nulls its cache, so the next access resolves it again. The static finders and
 * creators all go through MetaDefault and cast the BGEntity results back to this type, and the
 * nested Factory builds instances through the private constructors.
 */
using BansheeGz.BGDatabase;
using System;
using System.Collections.Generic;
using UnityEngine;

public class C_Weapon_tooltip_description_DT : BGEntity
{
    /// <summary>
    /// Fifty-five factory instances, one per generated table class including this one, are created
    /// once when this class's static fields are initialized.
    /// </summary>
    static readonly C_Character_stat_DT.Factory _factory0_PFS = new C_Character_stat_DT.Factory();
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
    static readonly C_GM_coworker_content_DT.Factory _factory54_PFS = new C_GM_coworker_content_DT.Factory();
    /// <summary>
    /// Gives the database a way to create rows of this type even though every constructor is
    /// private. Both overloads pass the metadata they receive straight through, so the caller
    /// decides which meta the row belongs to.
    /// </summary>
    public class Factory : EntityFactory
	{
		/// <summary>
		/// Builds a row with no explicit id; the id is left to the base BGEntity constructor.
		/// </summary>
		public BGEntity NewEntity(BGMetaEntity meta)
		{
			return new C_Weapon_tooltip_description_DT(meta);
		}

		/// <summary>
		/// Builds a row with a known id, for example when existing rows are recreated and their ids
		/// must be kept.
		/// </summary>
		public BGEntity NewEntity(BGMetaEntity meta, BGId id)
		{
			return new C_Weapon_tooltip_description_DT(meta,id);
		}
	}
    //---------------------------------------------------------------------
    //
    // Meta
    //
    //---------------------------------------------------------------------
    static BGMetaRow _metaDefault;

	/// <summary>
	/// Resolves this table's metadata lazily, and every static helper and field accessor below
	/// depends on it. Once resolved, the value stays cached until the callback passed to GetMeta
	/// sets it back to null. The first read after that repeats the lookup by id.
	/// </summary>
	public static BGMetaRow MetaDefault
	{
		get
		{
			// Checking for null first means GetMeta runs only on the first read or after a reset,
			// not on every property access. Example: the first read finds null, calls GetMeta and
			// stores the result, and the second read returns the stored row meta directly.
			if(_metaDefault == null)
				_metaDefault = BGCodeGenUtils.GetMeta<BGMetaRow>(new BGId(5271393475337790343,1335905059147630242),()=>_metaDefault=null);
			return _metaDefault;
		}
	}

	/// <summary>
	/// Returns the repository-wide events object from BGRepo.I, not one specific to this table. Any
	/// filtering by table is up to the subscriber.
	/// </summary>
	public static BGRepoEvents Events
	{
		get
		{
			return BGRepo.I.Events;
		}
	}
    /// <summary>
    /// Forwards to the metadata. Reading it therefore triggers the MetaDefault lookup if the
    /// metadata has not been resolved yet.
    /// </summary>
    public static int CountEntities
    {
        get { return MetaDefault.CountEntities; }
    }
    //---------------------------------------------------------------------
    //
    // Fields
    //
    //---------------------------------------------------------------------
    static BGFieldEntityName _ufle12jhs77_F_name;
    /// <summary>
    /// Reads and writes this row's value in the shared name column, using the entity's Index as the
    /// slot. Two instances with the same Index would see the same value.
    /// </summary>
    public string F_name
	{
		get{ return _F_name[Index]; }
		set { _F_name[Index] = value; }
	}
	
	/// <summary>
	/// Each column is cached in a static field like this one and filled on first use by the
	/// matching _F_ accessor further down, so all instances share one column object.
	/// </summary>
	static BGFieldText _ufle12jhs77_F_title;
    public string F_title
	{
		get{ return _F_title[Index]; }
		set { _F_title[Index] = value; }
	}
	
	static BGFieldListString _ufle12jhs77_F_ls_value;
    /// <summary>
    /// The getter returns whatever the list column holds for this row. The setter stores the given
    /// list as this row's value.
    /// </summary>
    public List<string> F_ls_value
	{
		get{ return _F_ls_value[Index]; }
		set { _F_ls_value[Index] = value; }
	}
	
	static BGFieldEnumList _ufle12jhs77_F_Upgrade_tags;
    /// <summary>
    /// Unlike the plain columns, the enum list is not indexed directly. EnumListGet and EnumListSet
    /// convert between the stored enum list and a typed List of Upgrade_tags for this row's Index.
    /// </summary>
    public List<Upgrade_tags> F_Upgrade_tags
	{
		get{ return BGCodeGenUtils.EnumListGet<Upgrade_tags>(_F_Upgrade_tags, Index); }
		set { BGCodeGenUtils.EnumListSet<Upgrade_tags>(_F_Upgrade_tags, Index, value); }
	}
	
	static BGFieldText _ufle12jhs77_F_t_korean;
    /// <summary>
    /// This is the first of ten text columns, one per language, and all ten follow the same
    /// pattern. Each reads and writes its own static column at this row's Index, so setting one
    /// language leaves the others unchanged.
    /// </summary>
    public string F_t_korean
	{
		get{ return _F_t_korean[Index]; }
		set { _F_t_korean[Index] = value; }
	}
	
	static BGFieldText _ufle12jhs77_F_t_english;
    /// <summary>
    /// Works like the other language properties. Its column has its own id, so renaming the
    /// property does not change which column is read.
    /// </summary>
    public string F_t_english
	{
		get{ return _F_t_english[Index]; }
		set { _F_t_english[Index] = value; }
	}
	
	static BGFieldText _ufle12jhs77_F_t_chineseSimplified;
    public string F_t_chineseSimplified
	{
		get{ return _F_t_chineseSimplified[Index]; }
		set { _F_t_chineseSimplified[Index] = value; }
	}
	
	static BGFieldText _ufle12jhs77_F_t_russian;
    public string F_t_russian
	{
		get{ return _F_t_russian[Index]; }
		set { _F_t_russian[Index] = value; }
	}
	
	static BGFieldText _ufle12jhs77_F_t_german;
    public string F_t_german
	{
		get{ return _F_t_german[Index]; }
		set { _F_t_german[Index] = value; }
	}
	
	static BGFieldText _ufle12jhs77_F_t_portuguese;
    public string F_t_portuguese
	{
		get{ return _F_t_portuguese[Index]; }
		set { _F_t_portuguese[Index] = value; }
	}
	
	static BGFieldText _ufle12jhs77_F_t_french;
    public string F_t_french
	{
		get{ return _F_t_french[Index]; }
		set { _F_t_french[Index] = value; }
	}
	
	static BGFieldText _ufle12jhs77_F_t_spanish;
    public string F_t_spanish
	{
		get{ return _F_t_spanish[Index]; }
		set { _F_t_spanish[Index] = value; }
	}
	
	static BGFieldText _ufle12jhs77_F_t_japanese;
    public string F_t_japanese
	{
		get{ return _F_t_japanese[Index]; }
		set { _F_t_japanese[Index] = value; }
	}
	
	static BGFieldText _ufle12jhs77_F_t_chineseTraditional;
    public string F_t_chineseTraditional
	{
		get{ return _F_t_chineseTraditional[Index]; }
		set { _F_t_chineseTraditional[Index] = value; }
	}
	

    //---------------------------------------------------------------------
    //
    // F_name
    //
    //---------------------------------------------------------------------

    public static BGFieldEntityName _F_name
	{
		get
		{
			// The conditional returns the cached column when it is set. Otherwise it looks the
			// column up in MetaDefault by its fixed id and stores the result in the same
			// expression. The callback clears only this field, so other cached columns stay valid
			// after a reset.
			return _ufle12jhs77_F_name != null ? _ufle12jhs77_F_name : _ufle12jhs77_F_name = BGCodeGenUtils.GetField<BGFieldEntityName>(MetaDefault,new BGId(4785382326712734536,13276630536820187830),()=>_ufle12jhs77_F_name=null);
		}
	}
    
    //---------------------------------------------------------------------
    //
    // F_title
    //
    //---------------------------------------------------------------------

    public static BGFieldText _F_title
	{
		get
		{
			// Follows the same lazy lookup as _F_name, but asks for a BGFieldText. The generic
			// type given to GetField must match the column's actual field type.
			return _ufle12jhs77_F_title != null ? _ufle12jhs77_F_title : _ufle12jhs77_F_title = BGCodeGenUtils.GetField<BGFieldText>(MetaDefault,new BGId(5703999434176954056,5703056048599168938),()=>_ufle12jhs77_F_title=null);
		}
	}
    
    //---------------------------------------------------------------------
    //
    // F_ls_value
    //
    //---------------------------------------------------------------------

    public static BGFieldListString _F_ls_value
	{
		get
		{
			// The list column is fetched as BGFieldListString, which is the column object that the
			// F_ls_value property indexes by row.
			return _ufle12jhs77_F_ls_value != null ? _ufle12jhs77_F_ls_value : _ufle12jhs77_F_ls_value = BGCodeGenUtils.GetField<BGFieldListString>(MetaDefault,new BGId(5179567959046014854,17517558360881143216),()=>_ufle12jhs77_F_ls_value=null);
		}
	}
    
    //---------------------------------------------------------------------
    //
    // F_Upgrade_tags
    //
    //---------------------------------------------------------------------

    public static BGFieldEnumList _F_Upgrade_tags
	{
		get
		{
			// This column is fetched as BGFieldEnumList and is only used through the EnumListGet
			// and EnumListSet helpers, never indexed directly like the text columns.
			return _ufle12jhs77_F_Upgrade_tags != null ? _ufle12jhs77_F_Upgrade_tags : _ufle12jhs77_F_Upgrade_tags = BGCodeGenUtils.GetField<BGFieldEnumList>(MetaDefault,new BGId(5016394927087982429,10932003184074561935),()=>_ufle12jhs77_F_Upgrade_tags=null);
		}
	}
    
    //---------------------------------------------------------------------
    //
    // F_t_korean
    //
    //---------------------------------------------------------------------

    public static BGFieldText _F_t_korean
	{
		get
		{
			// The language columns from here down differ only in the cached field and the id they
			// resolve. Each id picks out exactly one column, so copying an accessor without
			// changing its id would make two properties share one column.
			return _ufle12jhs77_F_t_korean != null ? _ufle12jhs77_F_t_korean : _ufle12jhs77_F_t_korean = BGCodeGenUtils.GetField<BGFieldText>(MetaDefault,new BGId(4931938539446317387,3809649187824247717),()=>_ufle12jhs77_F_t_korean=null);
		}
	}
    
    //---------------------------------------------------------------------
    //
    // F_t_english
    //
    //---------------------------------------------------------------------

    public static BGFieldText _F_t_english
	{
		get
		{
			return _ufle12jhs77_F_t_english != null ? _ufle12jhs77_F_t_english : _ufle12jhs77_F_t_english = BGCodeGenUtils.GetField<BGFieldText>(MetaDefault,new BGId(5526345788590153707,10402152791876486279),()=>_ufle12jhs77_F_t_english=null);
		}
	}
    
    //---------------------------------------------------------------------
    //
    // F_t_chineseSimplified
    //
    //---------------------------------------------------------------------

    public static BGFieldText _F_t_chineseSimplified
	{
		get
		{
			return _ufle12jhs77_F_t_chineseSimplified != null ? _ufle12jhs77_F_t_chineseSimplified : _ufle12jhs77_F_t_chineseSimplified = BGCodeGenUtils.GetField<BGFieldText>(MetaDefault,new BGId(5657489043315381628,6280234844489327250),()=>_ufle12jhs77_F_t_chineseSimplified=null);
		}
	}
    
    //---------------------------------------------------------------------
    //
    // F_t_russian
    //
    //---------------------------------------------------------------------

    public static BGFieldText _F_t_russian
	{
		get
		{
			return _ufle12jhs77_F_t_russian != null ? _ufle12jhs77_F_t_russian : _ufle12jhs77_F_t_russian = BGCodeGenUtils.GetField<BGFieldText>(MetaDefault,new BGId(5615312337277696275,18044980250361580215),()=>_ufle12jhs77_F_t_russian=null);
		}
	}
    
    //---------------------------------------------------------------------
    //
    // F_t_german
    //
    //---------------------------------------------------------------------

    public static BGFieldText _F_t_german
	{
		get
		{
			return _ufle12jhs77_F_t_german != null ? _ufle12jhs77_F_t_german : _ufle12jhs77_F_t_german = BGCodeGenUtils.GetField<BGFieldText>(MetaDefault,new BGId(5347214747580214896,14251750008478855085),()=>_ufle12jhs77_F_t_german=null);
		}
	}
    
    //---------------------------------------------------------------------
    //
    // F_t_portuguese
    //
    //---------------------------------------------------------------------

    public static BGFieldText _F_t_portuguese
	{
		get
		{
			return _ufle12jhs77_F_t_portuguese != null ? _ufle12jhs77_F_t_portuguese : _ufle12jhs77_F_t_portuguese = BGCodeGenUtils.GetField<BGFieldText>(MetaDefault,new BGId(5035282804325099673,1692860916875094403),()=>_ufle12jhs77_F_t_portuguese=null);
		}
	}
    
    //---------------------------------------------------------------------
    //
    // F_t_french
    //
    //---------------------------------------------------------------------

    public static BGFieldText _F_t_french
	{
		get
		{
			return _ufle12jhs77_F_t_french != null ? _ufle12jhs77_F_t_french : _ufle12jhs77_F_t_french = BGCodeGenUtils.GetField<BGFieldText>(MetaDefault,new BGId(4636646912140296448,811152514038848917),()=>_ufle12jhs77_F_t_french=null);
		}
	}
    
    //---------------------------------------------------------------------
    //
    // F_t_spanish
    //
    //---------------------------------------------------------------------

    public static BGFieldText _F_t_spanish
	{
		get
		{
			return _ufle12jhs77_F_t_spanish != null ? _ufle12jhs77_F_t_spanish : _ufle12jhs77_F_t_spanish = BGCodeGenUtils.GetField<BGFieldText>(MetaDefault,new BGId(5499234209181618873,18244200915270324393),()=>_ufle12jhs77_F_t_spanish=null);
		}
	}
    
    //---------------------------------------------------------------------
    //
    // F_t_japanese
    //
    //---------------------------------------------------------------------

    public static BGFieldText _F_t_japanese
	{
		get
		{
			return _ufle12jhs77_F_t_japanese != null ? _ufle12jhs77_F_t_japanese : _ufle12jhs77_F_t_japanese = BGCodeGenUtils.GetField<BGFieldText>(MetaDefault,new BGId(4902650362617625652,6819019268186913179),()=>_ufle12jhs77_F_t_japanese=null);
		}
	}
    
    //---------------------------------------------------------------------
    //
    // F_t_chineseTraditional
    //
    //---------------------------------------------------------------------

    public static BGFieldText _F_t_chineseTraditional
	{
		get
		{
			return _ufle12jhs77_F_t_chineseTraditional != null ? _ufle12jhs77_F_t_chineseTraditional : _ufle12jhs77_F_t_chineseTraditional = BGCodeGenUtils.GetField<BGFieldText>(MetaDefault,new BGId(4957623870785986573,6384901511549190314),()=>_ufle12jhs77_F_t_chineseTraditional=null);
		}
	}
    
    /// <summary>
    /// The parameterless forms bind the new row to MetaDefault. Calling them therefore resolves the
    /// metadata if it is not already cached.
    /// </summary>
    private C_Weapon_tooltip_description_DT() : base(MetaDefault)
    {
    }

    private C_Weapon_tooltip_description_DT(BGId id) : base(MetaDefault,id)
    {
    }

	/// <summary>
	/// The forms that take a meta are the ones the nested Factory calls. They attach the row to
	/// whatever meta the database supplies instead of MetaDefault.
	/// </summary>
	private C_Weapon_tooltip_description_DT(BGMetaEntity meta) : base(meta)
	{
	}

	private C_Weapon_tooltip_description_DT(BGMetaEntity meta, BGId id) : base(meta,id)
	{
	}

	/// <summary>
	/// A null filter matches any entity, so FindEntity(null) returns the first row the metadata
	/// yields. The explicit cast throws if the found entity is of another type, and a null result
	/// passes through as null.
	/// </summary>
	public static C_Weapon_tooltip_description_DT FindEntity(Predicate<C_Weapon_tooltip_description_DT> filter)
	{
		return (C_Weapon_tooltip_description_DT)MetaDefault.FindEntity(entity => filter==null || filter((C_Weapon_tooltip_description_DT) entity));
	}

	/// <summary>
	/// The optional result list and sort are handed to BGCodeGenUtils unchanged, so whether the
	/// list is reused or a new one is created depends on what the caller passes.
	/// </summary>
	public static List<C_Weapon_tooltip_description_DT> FindEntities(Predicate<C_Weapon_tooltip_description_DT> filter, List<C_Weapon_tooltip_description_DT> result=null, Comparison<C_Weapon_tooltip_description_DT> sort=null)
	{
		return BGCodeGenUtils.FindEntities(MetaDefault,filter, result,sort);
	}

	/// <summary>
	/// Wraps the typed delegates into BGEntity delegates for the metadata. A null filter or sort is
	/// passed on as null instead of being wrapped, so the metadata sees that no filtering or
	/// sorting was asked for. The action itself is always wrapped and must not be null.
	/// </summary>
	public static void ForEachEntity(Action<C_Weapon_tooltip_description_DT> action,Predicate<C_Weapon_tooltip_description_DT> filter=null, Comparison<C_Weapon_tooltip_description_DT> sort=null)
	{
		MetaDefault.ForEachEntity(entity=>action((C_Weapon_tooltip_description_DT) entity),filter==null?(Predicate<BGEntity>) null:entity=> filter((C_Weapon_tooltip_description_DT)entity),sort==null?(Comparison<BGEntity>) null:(e1,e2)=> sort((C_Weapon_tooltip_description_DT)e1,(C_Weapon_tooltip_description_DT)e2));
	}

	/// <summary>
	/// Looks up a row by its id and casts it. A null result casts to null without error.
	/// </summary>
	public static C_Weapon_tooltip_description_DT GetEntity(BGId entityId)
	{
	    return (C_Weapon_tooltip_description_DT)MetaDefault.GetEntity(entityId);
	}

    /// <summary>
    /// Looks up a row by position using the metadata's indexer. The meaning of an out-of-range
    /// index is decided by that indexer.
    /// </summary>
    public static C_Weapon_tooltip_description_DT GetEntity(int index)
    {
        return (C_Weapon_tooltip_description_DT)MetaDefault[index];
    }
	
	/// <summary>
	/// Looks up a row by its entity name, which is the value exposed through F_name.
	/// </summary>
	public static C_Weapon_tooltip_description_DT GetEntity(string entityName)
    {
        return (C_Weapon_tooltip_description_DT)MetaDefault.GetEntity(entityName);
    }

	/// <summary>
	/// Creates a new row in this table through the metadata and returns it typed. Creation goes
	/// through the registered factory rather than the constructors directly.
	/// </summary>
	public static C_Weapon_tooltip_description_DT NewEntity()
	{
		return (C_Weapon_tooltip_description_DT)MetaDefault.NewEntity();
	}

	/// <summary>
	/// Creates a row with a chosen id, for example when a row must keep an id known elsewhere.
	/// </summary>
	public static C_Weapon_tooltip_description_DT NewEntity(BGId entityId)
	{
		return (C_Weapon_tooltip_description_DT)MetaDefault.NewEntity(entityId);
	}

	/// <summary>
	/// Wraps the typed callback in a NewEntityContext so it receives the new row already cast to
	/// this type. This lets the caller fill in its fields as part of creation.
	/// </summary>
	public static C_Weapon_tooltip_description_DT NewEntity(Action<C_Weapon_tooltip_description_DT> callback)
	{
		return (C_Weapon_tooltip_description_DT)MetaDefault.NewEntity(new BGMetaEntity.NewEntityContext(entity=>callback((C_Weapon_tooltip_description_DT) entity)));
	}
}
