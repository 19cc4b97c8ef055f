/*
 * Defines a typed wrapper over one BGDatabase table whose rows carry a name, sender, date, integer
 * index and one text column per language. Table and column metadata are looked up by fixed ids on
 * first access and cached in static fields, and every cache is handed a callback that clears it so
 * a later read fetches it again. Instance accessors read and write the shared column objects at
 * the entity's Index, and the static helpers route lookups, creation and searches through
 * MetaDefault, casting each BGEntity result to this class. A nested Factory builds instances
 * through the private constructors.
 */
using System;

//Work with database from code
public class C_GM_mail_name_DT : BansheeGz.BGDatabase.BGEntity { 
	/// <summary>
	/// Each of these fifty-five static fields holds one factory instance per listed table class,
	/// including this class's own Factory at _factory47_PFS. All are created during type
	/// initialization, before any static member of this class runs.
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
	
	/// <summary>
	/// Resolved lazily with ??=, so the lookup runs only while _metaDefault is null. The lambda
	/// passed to GetMeta sets the field back to null when invoked, which makes the next read look
	/// the table up again. Every column getter and static helper below reads this property, so the
	/// first use of any of them triggers this lookup.
	/// </summary>
	public static BansheeGz.BGDatabase.BGMetaRow MetaDefault{get{return _metaDefault??=BansheeGz.BGDatabase.BGCodeGenUtils.GetMeta<BansheeGz.BGDatabase.BGMetaRow>(new BansheeGz.BGDatabase.BGId(4820493127210692307ul, 1190845742134269338ul),()=>_metaDefault=null);}}
	private static BansheeGz.BGDatabase.BGMetaRow _metaDefault; 
	/// <summary>
	/// Not cached: each read goes to BGRepo.I.Events. A caller therefore sees whatever BGRepo.I
	/// currently returns.
	/// </summary>
	public static BansheeGz.BGDatabase.BGRepoEvents Events{get{return BansheeGz.BGDatabase.BGRepo.I.Events;}}
	
    /// <summary>
    /// Reading this also resolves MetaDefault if it is not cached yet. It returns the table's live
    /// count, so the value changes as entities are added or removed.
    /// </summary>
    public static int CountEntities{get{return MetaDefault.CountEntities;}}
    
    /// <summary>
    /// The constructors are private, so this nested class is the route by which code holding only a
    /// BGMetaEntity obtains instances of this class. Both overloads pass the meta through
    /// unchanged, so the entity is bound to the supplied meta rather than MetaDefault.
    /// </summary>
    public class Factory:BansheeGz.BGDatabase.BGEntity.EntityFactory{
		public BansheeGz.BGDatabase.BGEntity NewEntity(BansheeGz.BGDatabase.BGMetaEntity meta){return new C_GM_mail_name_DT(meta);}
		public BansheeGz.BGDatabase.BGEntity NewEntity(BansheeGz.BGDatabase.BGMetaEntity meta, BansheeGz.BGDatabase.BGId id){return new C_GM_mail_name_DT(meta,id);}
    }
	
	#region field accessors
	/// <summary>
	/// Every accessor in this region reads or writes column storage through the shared static field
	/// object at this entity's Index. For example, an entity whose Index is 3 reads _F_name[3] and
	/// assigns into the same slot, so two wrappers with the same Index see each other's writes. The
	/// column object is resolved on first use from the meta region below.
	/// </summary>
	public string F_name{get {return _F_name[Index];} set{_F_name[Index]=value;}}
	public string F_s_sender{get {return _F_s_sender[Index];} set{_F_s_sender[Index]=value;}}
	public string F_s_date{get {return _F_s_date[Index];} set{_F_s_date[Index]=value;}}
	/// <summary>
	/// The only integer column. It goes through a BGFieldInt, so a value is stored as an int with
	/// no conversion to or from string.
	/// </summary>
	public int F_i_mail_idx{get {return _F_i_mail_idx[Index];} set{_F_i_mail_idx[Index]=value;}}
	/// <summary>
	/// Each F_t_ accessor from here down pairs with its own BGFieldText column below. They differ
	/// only in the column they target, so adding another follows the same pattern of one accessor
	/// plus one cached field.
	/// </summary>
	public string F_t_korean{get {return _F_t_korean[Index];} set{_F_t_korean[Index]=value;}}
	public string F_t_english{get {return _F_t_english[Index];} set{_F_t_english[Index]=value;}}
	public string F_t_chineseSimplified{get {return _F_t_chineseSimplified[Index];} set{_F_t_chineseSimplified[Index]=value;}}
	public string F_t_chineseTraditional{get {return _F_t_chineseTraditional[Index];} set{_F_t_chineseTraditional[Index]=value;}}
	public string F_t_russian{get {return _F_t_russian[Index];} set{_F_t_russian[Index]=value;}}
	public string F_t_german{get {return _F_t_german[Index];} set{_F_t_german[Index]=value;}}
	public string F_t_portuguese{get {return _F_t_portuguese[Index];} set{_F_t_portuguese[Index]=value;}}
	public string F_t_french{get {return _F_t_french[Index];} set{_F_t_french[Index]=value;}}
	public string F_t_spanish{get {return _F_t_spanish[Index];} set{_F_t_spanish[Index]=value;}}
	public string F_t_japanese{get {return _F_t_japanese[Index];} set{_F_t_japanese[Index]=value;}}
	#endregion	

	#region meta
	/// <summary>
	/// Each column property follows the same pattern as MetaDefault. It is cached with ??=, looked
	/// up from MetaDefault by a fixed BGId, and given a lambda that nulls its backing field so the
	/// next read repeats the lookup. Reading any column here first resolves MetaDefault. The name
	/// column is typed BGFieldEntityName, not BGFieldString like the sender and date columns.
	/// </summary>
	public static BansheeGz.BGDatabase.BGFieldEntityName _F_name{get {return _ufle12jhs77_F_name??=BansheeGz.BGDatabase.BGCodeGenUtils.GetField<BansheeGz.BGDatabase.BGFieldEntityName>(MetaDefault,new BansheeGz.BGDatabase.BGId(4818990725812402685ul, 16965667462885259963ul),()=>_ufle12jhs77_F_name=null);}}
	/// <summary>
	/// Backing cache for _F_name. It stays null until the first read and returns to null when the
	/// reset lambda passed above runs.
	/// </summary>
	private static BansheeGz.BGDatabase.BGFieldEntityName _ufle12jhs77_F_name;
	public static BansheeGz.BGDatabase.BGFieldString _F_s_sender{get {return _ufle12jhs77_F_s_sender??=BansheeGz.BGDatabase.BGCodeGenUtils.GetField<BansheeGz.BGDatabase.BGFieldString>(MetaDefault,new BansheeGz.BGDatabase.BGId(5618123853246114626ul, 2444814286838348160ul),()=>_ufle12jhs77_F_s_sender=null);}}
	private static BansheeGz.BGDatabase.BGFieldString _ufle12jhs77_F_s_sender;
	public static BansheeGz.BGDatabase.BGFieldString _F_s_date{get {return _ufle12jhs77_F_s_date??=BansheeGz.BGDatabase.BGCodeGenUtils.GetField<BansheeGz.BGDatabase.BGFieldString>(MetaDefault,new BansheeGz.BGDatabase.BGId(5048380289047531884ul, 10484100764905345433ul),()=>_ufle12jhs77_F_s_date=null);}}
	private static BansheeGz.BGDatabase.BGFieldString _ufle12jhs77_F_s_date;
	/// <summary>
	/// The generic argument to GetField fixes the column's static type. The same BGId requested
	/// with a different field type would not produce a BGFieldInt here.
	/// </summary>
	public static BansheeGz.BGDatabase.BGFieldInt _F_i_mail_idx{get {return _ufle12jhs77_F_i_mail_idx??=BansheeGz.BGDatabase.BGCodeGenUtils.GetField<BansheeGz.BGDatabase.BGFieldInt>(MetaDefault,new BansheeGz.BGDatabase.BGId(5399314889449495576ul, 11605902188596054696ul),()=>_ufle12jhs77_F_i_mail_idx=null);}}
	private static BansheeGz.BGDatabase.BGFieldInt _ufle12jhs77_F_i_mail_idx;
	/// <summary>
	/// All ten language columns share this BGFieldText lookup. Only the BGId and the backing field
	/// differ between them.
	/// </summary>
	public static BansheeGz.BGDatabase.BGFieldText _F_t_korean{get {return _ufle12jhs77_F_t_korean??=BansheeGz.BGDatabase.BGCodeGenUtils.GetField<BansheeGz.BGDatabase.BGFieldText>(MetaDefault,new BansheeGz.BGDatabase.BGId(5635008624471184982ul, 4880617826297182396ul),()=>_ufle12jhs77_F_t_korean=null);}}
	private static BansheeGz.BGDatabase.BGFieldText _ufle12jhs77_F_t_korean;
	public static BansheeGz.BGDatabase.BGFieldText _F_t_english{get {return _ufle12jhs77_F_t_english??=BansheeGz.BGDatabase.BGCodeGenUtils.GetField<BansheeGz.BGDatabase.BGFieldText>(MetaDefault,new BansheeGz.BGDatabase.BGId(5205621534874759780ul, 18348315810703890080ul),()=>_ufle12jhs77_F_t_english=null);}}
	private static BansheeGz.BGDatabase.BGFieldText _ufle12jhs77_F_t_english;
	public static BansheeGz.BGDatabase.BGFieldText _F_t_chineseSimplified{get {return _ufle12jhs77_F_t_chineseSimplified??=BansheeGz.BGDatabase.BGCodeGenUtils.GetField<BansheeGz.BGDatabase.BGFieldText>(MetaDefault,new BansheeGz.BGDatabase.BGId(4851101306798450828ul, 5029419896895810976ul),()=>_ufle12jhs77_F_t_chineseSimplified=null);}}
	private static BansheeGz.BGDatabase.BGFieldText _ufle12jhs77_F_t_chineseSimplified;
	public static BansheeGz.BGDatabase.BGFieldText _F_t_chineseTraditional{get {return _ufle12jhs77_F_t_chineseTraditional??=BansheeGz.BGDatabase.BGCodeGenUtils.GetField<BansheeGz.BGDatabase.BGFieldText>(MetaDefault,new BansheeGz.BGDatabase.BGId(4816686403891892141ul, 6622340004792780673ul),()=>_ufle12jhs77_F_t_chineseTraditional=null);}}
	private static BansheeGz.BGDatabase.BGFieldText _ufle12jhs77_F_t_chineseTraditional;
	public static BansheeGz.BGDatabase.BGFieldText _F_t_russian{get {return _ufle12jhs77_F_t_russian??=BansheeGz.BGDatabase.BGCodeGenUtils.GetField<BansheeGz.BGDatabase.BGFieldText>(MetaDefault,new BansheeGz.BGDatabase.BGId(4930938106084843584ul, 18329622305303367315ul),()=>_ufle12jhs77_F_t_russian=null);}}
	private static BansheeGz.BGDatabase.BGFieldText _ufle12jhs77_F_t_russian;
	public static BansheeGz.BGDatabase.BGFieldText _F_t_german{get {return _ufle12jhs77_F_t_german??=BansheeGz.BGDatabase.BGCodeGenUtils.GetField<BansheeGz.BGDatabase.BGFieldText>(MetaDefault,new BansheeGz.BGDatabase.BGId(5549458620856793282ul, 15606892539450011566ul),()=>_ufle12jhs77_F_t_german=null);}}
	private static BansheeGz.BGDatabase.BGFieldText _ufle12jhs77_F_t_german;
	public static BansheeGz.BGDatabase.BGFieldText _F_t_portuguese{get {return _ufle12jhs77_F_t_portuguese??=BansheeGz.BGDatabase.BGCodeGenUtils.GetField<BansheeGz.BGDatabase.BGFieldText>(MetaDefault,new BansheeGz.BGDatabase.BGId(5422840396243774064ul, 15995547099470765706ul),()=>_ufle12jhs77_F_t_portuguese=null);}}
	private static BansheeGz.BGDatabase.BGFieldText _ufle12jhs77_F_t_portuguese;
	public static BansheeGz.BGDatabase.BGFieldText _F_t_french{get {return _ufle12jhs77_F_t_french??=BansheeGz.BGDatabase.BGCodeGenUtils.GetField<BansheeGz.BGDatabase.BGFieldText>(MetaDefault,new BansheeGz.BGDatabase.BGId(5054714749793135197ul, 12601622607738005121ul),()=>_ufle12jhs77_F_t_french=null);}}
	private static BansheeGz.BGDatabase.BGFieldText _ufle12jhs77_F_t_french;
	public static BansheeGz.BGDatabase.BGFieldText _F_t_spanish{get {return _ufle12jhs77_F_t_spanish??=BansheeGz.BGDatabase.BGCodeGenUtils.GetField<BansheeGz.BGDatabase.BGFieldText>(MetaDefault,new BansheeGz.BGDatabase.BGId(5509717735847748473ul, 11655900999736222864ul),()=>_ufle12jhs77_F_t_spanish=null);}}
	private static BansheeGz.BGDatabase.BGFieldText _ufle12jhs77_F_t_spanish;
	public static BansheeGz.BGDatabase.BGFieldText _F_t_japanese{get {return _ufle12jhs77_F_t_japanese??=BansheeGz.BGDatabase.BGCodeGenUtils.GetField<BansheeGz.BGDatabase.BGFieldText>(MetaDefault,new BansheeGz.BGDatabase.BGId(5166933018342278864ul, 2981537797560726448ul),()=>_ufle12jhs77_F_t_japanese=null);}}
	private static BansheeGz.BGDatabase.BGFieldText _ufle12jhs77_F_t_japanese;
	#endregion
		
	#region constructors
	/// <summary>
	/// Both parameterless-meta constructors bind the entity to MetaDefault, which forces the table
	/// lookup before the base constructor runs. The id overload below passes a caller-chosen BGId.
	/// </summary>
	private C_GM_mail_name_DT():base(MetaDefault){} 
	private C_GM_mail_name_DT(BansheeGz.BGDatabase.BGId id):base(MetaDefault, id){} 
	/// <summary>
	/// Used by Factory. These take the meta explicitly and do not touch MetaDefault.
	/// </summary>
	private C_GM_mail_name_DT(BansheeGz.BGDatabase.BGMetaEntity meta):base(meta){} 
	private C_GM_mail_name_DT(BansheeGz.BGDatabase.BGMetaEntity meta, BansheeGz.BGDatabase.BGId id):base(meta, id){} 
	#endregion
	
	#region static entity access util methods
	/// <summary>
	/// The cast is a plain reference cast. A null result from the meta stays null. A row of another
	/// BGEntity type throws InvalidCastException.
	/// </summary>
	public static C_GM_mail_name_DT GetEntity(BansheeGz.BGDatabase.BGId entityId){ return (C_GM_mail_name_DT)MetaDefault.GetEntity(entityId);}
	/// <summary>
	/// Goes through the meta's indexer, so any bounds check on index is whatever that indexer
	/// applies. The result is cast the same way as above.
	/// </summary>
	public static C_GM_mail_name_DT GetEntity(int index){ return (C_GM_mail_name_DT)MetaDefault[index];}
	/// <summary>
	/// Looks the row up by its entity name, which is the value held in the F_name column.
	/// </summary>
	public static C_GM_mail_name_DT GetEntity(string entityName){ return (C_GM_mail_name_DT)MetaDefault.GetEntity(entityName);}
	
	/// <summary>
	/// Creation runs on MetaDefault. The returned object is cast to this class.
	/// </summary>
	public static C_GM_mail_name_DT NewEntity(){ return (C_GM_mail_name_DT)MetaDefault.NewEntity();}
	public static C_GM_mail_name_DT NewEntity(BansheeGz.BGDatabase.BGId entityId){ return (C_GM_mail_name_DT)MetaDefault.NewEntity(entityId);}
	/// <summary>
	/// The typed callback is wrapped in an Action&lt;BGEntity&gt; that casts before calling it, so
	/// the caller's code receives this class. The wrapper is passed inside a NewEntityContext. A
	/// null callback is still wrapped, and throws NullReferenceException only if the wrapper is
	/// invoked.
	/// </summary>
	public static C_GM_mail_name_DT NewEntity(Action<C_GM_mail_name_DT> callback){ return (C_GM_mail_name_DT)MetaDefault.NewEntity(new BansheeGz.BGDatabase.BGMetaEntity.NewEntityContext(new Action<BansheeGz.BGDatabase.BGEntity>(entity=>callback((C_GM_mail_name_DT)entity))));}
	
	/// <summary>
	/// A null filter is handled here rather than passed on. The wrapper then returns true for every
	/// entity, so the search treats each row as a match.
	/// </summary>
	public static C_GM_mail_name_DT FindEntity(Predicate<C_GM_mail_name_DT> filter){return (C_GM_mail_name_DT)MetaDefault.FindEntity(entity=>filter==null || filter((C_GM_mail_name_DT)entity));}
	/// <summary>
	/// Passes the typed filter, the optional result list and the optional sort straight to
	/// BGCodeGenUtils.FindEntities along with MetaDefault. How null filter, result or sort are
	/// handled is left to that call.
	/// </summary>
	public static System.Collections.Generic.List<C_GM_mail_name_DT> FindEntities(Predicate<C_GM_mail_name_DT> filter, System.Collections.Generic.List<C_GM_mail_name_DT> result = null, Comparison<C_GM_mail_name_DT> sort = null)
	{return BansheeGz.BGDatabase.BGCodeGenUtils.FindEntities(MetaDefault, filter, result, sort);}
	/// <summary>
	/// Runs action on each entity the filter admits, in the order given by sort when one is
	/// supplied. Only action is required.
	/// </summary>
	public static void ForEachEntity(
		Action<C_GM_mail_name_DT> action, 
		Predicate<C_GM_mail_name_DT> filter = null, 
		Comparison<C_GM_mail_name_DT> sort = null
	){
		// The action is always wrapped with a cast, so a null action fails with
		// NullReferenceException at the first entity visited. Filter and sort are wrapped only
		// when non-null; otherwise null is passed, which leaves the underlying call with no filter
		// and no sort rather than a wrapper around a null delegate.
		MetaDefault.ForEachEntity(
			entity=>action((C_GM_mail_name_DT) entity),
			filter == null ? null : new Predicate<BansheeGz.BGDatabase.BGEntity>(entity => filter((C_GM_mail_name_DT) entity)),
			sort == null ? null : new Comparison<BansheeGz.BGDatabase.BGEntity>(( e1, e2)=> sort((C_GM_mail_name_DT)e1,(C_GM_mail_name_DT)e2)) 
		);
	}
	#endregion
}
