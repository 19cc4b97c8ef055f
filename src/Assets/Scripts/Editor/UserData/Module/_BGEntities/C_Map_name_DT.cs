/*
 * Gives typed access to one table of a BGDatabase repository whose rows each hold a name and ten
 * text columns. Static members find the table's meta through a fixed BGId and each column through
 * its own BGId, and cache both on first use. Every instance property then reads or writes its
 * column's value at the entity's Index. Lookup, iteration and creation calls all go through the
 * cached meta and cast the library's BGEntity results to this class, while the nested Factory can
 * build instances of it for a given meta.
 */
using BansheeGz.BGDatabase;
/// <summary>
/// Row wrapper with no instance fields of its own: all values live in the static column objects,
/// and an instance only selects its row through the Index it inherits from BGEntity.
/// </summary>
public class C_Map_name_DT : BGEntity {
	/// <summary>
	/// Null-coalescing lazy cache: the first read looks the meta up by its BGId and stores it. The
	/// lambda handed along sets the cache back to null, so if the library calls it, the next read
	/// repeats the lookup instead of keeping an old meta. Every other static member here reads
	/// through this property, so any of them can trigger that first lookup.
	/// </summary>
	public static BGMetaRow MetaDefault => _metaDefault ?? (_metaDefault = BGCodeGenUtils.GetMeta<BGMetaRow>(new BGId( 4901076790847764731ul, 10544010834820877239ul), ()=>_metaDefault = null)); static BGMetaRow _metaDefault; 
	/// <summary>
	/// Returns the event hub of the BGRepo.I singleton repository, not an object specific to this
	/// table.
	/// </summary>
	public static BGRepoEvents Events => BGRepo.I.Events;   
	/// <summary>
	/// Forwards to the cached meta, so reading the count alone is enough to resolve the meta.
	/// </summary>
	public static int CountEntities => MetaDefault.CountEntities;

	/// <summary>
	/// Each accessor indexes the static column object with this entity's Index. For an entity at
	/// Index 3, reading F_name returns _F_name[3] and assigning writes that same slot, so two
	/// wrapper objects with Index 3 in this meta share one value.
	/// </summary>
	public string F_name{get => _F_name[Index]; set => _F_name[Index]=value;} 
	/// <summary>
	/// The ten text properties follow the same pattern against their own BGFieldText columns. Their
	/// get and set go straight to the column with no null or range check of their own.
	/// </summary>
	public string F_t_korean{get => _F_t_korean[Index]; set => _F_t_korean[Index]=value;} 
	public string F_t_english{get => _F_t_english[Index]; set => _F_t_english[Index]=value;} 
	public string F_t_chineseSimplified{get => _F_t_chineseSimplified[Index]; set => _F_t_chineseSimplified[Index]=value;} 
	public string F_t_chineseTraditional{get => _F_t_chineseTraditional[Index]; set => _F_t_chineseTraditional[Index]=value;} 
	public string F_t_russian{get => _F_t_russian[Index]; set => _F_t_russian[Index]=value;} 
	public string F_t_german{get => _F_t_german[Index]; set => _F_t_german[Index]=value;} 
	public string F_t_portuguese{get => _F_t_portuguese[Index]; set => _F_t_portuguese[Index]=value;} 
	public string F_t_french{get => _F_t_french[Index]; set => _F_t_french[Index]=value;} 
	public string F_t_spanish{get => _F_t_spanish[Index]; set => _F_t_spanish[Index]=value;} 
	public string F_t_japanese{get => _F_t_japanese[Index]; set => _F_t_japanese[Index]=value;} 

	/// <summary>
	/// Column lookups cache the same way as MetaDefault, but each one passes MetaDefault in, so
	/// resolving a column first resolves the meta. This name column is typed BGFieldEntityName,
	/// while the rest are BGFieldText. Its reset lambda clears only this column's cache, leaving
	/// the meta and the other columns cached.
	/// </summary>
	public static BGFieldEntityName _F_name => _ufle12jhs77_F_name ?? (_ufle12jhs77_F_name = BGCodeGenUtils.GetField<BGFieldEntityName>(MetaDefault,new BGId(5219072118266969048ul, 13872232656016887943ul), ()=>_ufle12jhs77_F_name=null)); static BGFieldEntityName _ufle12jhs77_F_name;
	/// <summary>
	/// Each text column below is looked up by its own BGId within the same meta and kept in its own
	/// backing field, so resetting one cache does not touch the others.
	/// </summary>
	public static BGFieldText _F_t_korean => _ufle12jhs77_F_t_korean ?? (_ufle12jhs77_F_t_korean = BGCodeGenUtils.GetField<BGFieldText>(MetaDefault,new BGId(5020464988888131776ul, 8179008452494815142ul), ()=>_ufle12jhs77_F_t_korean=null)); static BGFieldText _ufle12jhs77_F_t_korean;
	public static BGFieldText _F_t_english => _ufle12jhs77_F_t_english ?? (_ufle12jhs77_F_t_english = BGCodeGenUtils.GetField<BGFieldText>(MetaDefault,new BGId(4732417606245724490ul, 12040460868593291188ul), ()=>_ufle12jhs77_F_t_english=null)); static BGFieldText _ufle12jhs77_F_t_english;
	public static BGFieldText _F_t_chineseSimplified => _ufle12jhs77_F_t_chineseSimplified ?? (_ufle12jhs77_F_t_chineseSimplified = BGCodeGenUtils.GetField<BGFieldText>(MetaDefault,new BGId(5630407807727838092ul, 9972384497920193444ul), ()=>_ufle12jhs77_F_t_chineseSimplified=null)); static BGFieldText _ufle12jhs77_F_t_chineseSimplified;
	public static BGFieldText _F_t_chineseTraditional => _ufle12jhs77_F_t_chineseTraditional ?? (_ufle12jhs77_F_t_chineseTraditional = BGCodeGenUtils.GetField<BGFieldText>(MetaDefault,new BGId(5157058696934487954ul, 2409503058497554096ul), ()=>_ufle12jhs77_F_t_chineseTraditional=null)); static BGFieldText _ufle12jhs77_F_t_chineseTraditional;
	public static BGFieldText _F_t_russian => _ufle12jhs77_F_t_russian ?? (_ufle12jhs77_F_t_russian = BGCodeGenUtils.GetField<BGFieldText>(MetaDefault,new BGId(5614779021043801918ul, 3699188119927979699ul), ()=>_ufle12jhs77_F_t_russian=null)); static BGFieldText _ufle12jhs77_F_t_russian;
	public static BGFieldText _F_t_german => _ufle12jhs77_F_t_german ?? (_ufle12jhs77_F_t_german = BGCodeGenUtils.GetField<BGFieldText>(MetaDefault,new BGId(5020613533084238563ul, 3252904459215494537ul), ()=>_ufle12jhs77_F_t_german=null)); static BGFieldText _ufle12jhs77_F_t_german;
	public static BGFieldText _F_t_portuguese => _ufle12jhs77_F_t_portuguese ?? (_ufle12jhs77_F_t_portuguese = BGCodeGenUtils.GetField<BGFieldText>(MetaDefault,new BGId(5606174662820627681ul, 6710615881526304159ul), ()=>_ufle12jhs77_F_t_portuguese=null)); static BGFieldText _ufle12jhs77_F_t_portuguese;
	public static BGFieldText _F_t_french => _ufle12jhs77_F_t_french ?? (_ufle12jhs77_F_t_french = BGCodeGenUtils.GetField<BGFieldText>(MetaDefault,new BGId(5430469390771459528ul, 16047143364861345953ul), ()=>_ufle12jhs77_F_t_french=null)); static BGFieldText _ufle12jhs77_F_t_french;
	public static BGFieldText _F_t_spanish => _ufle12jhs77_F_t_spanish ?? (_ufle12jhs77_F_t_spanish = BGCodeGenUtils.GetField<BGFieldText>(MetaDefault,new BGId(5291781300371282004ul, 6595975248597874318ul), ()=>_ufle12jhs77_F_t_spanish=null)); static BGFieldText _ufle12jhs77_F_t_spanish;
	public static BGFieldText _F_t_japanese => _ufle12jhs77_F_t_japanese ?? (_ufle12jhs77_F_t_japanese = BGCodeGenUtils.GetField<BGFieldText>(MetaDefault,new BGId(4824705632817897009ul, 4241729983565827234ul), ()=>_ufle12jhs77_F_t_japanese=null)); static BGFieldText _ufle12jhs77_F_t_japanese;

	/// <summary>
	/// The constructors are private, so other code gets instances through NewEntity, the lookups or
	/// the nested Factory. The first two bind to MetaDefault, while the last two take whatever meta
	/// the caller passes.
	/// </summary>
	C_Map_name_DT():base(MetaDefault){}
	C_Map_name_DT(BGId id):base(MetaDefault,id){}
	C_Map_name_DT(BGMetaEntity meta):base(meta){}
	C_Map_name_DT(BGMetaEntity meta,BGId id):base(meta,id){}
	/// <summary>
	/// A null filter is turned into a predicate that accepts every entity rather than being passed
	/// on as null. The meta's result is cast to this class; a null result casts to null, while an
	/// entity of another type would throw InvalidCastException.
	/// </summary>
	public static C_Map_name_DT FindEntity(System.Predicate<C_Map_name_DT> filter) => (C_Map_name_DT)MetaDefault.FindEntity(entity=>filter==null || filter((C_Map_name_DT)entity));
	/// <summary>
	/// Hands the typed filter, the optional result list and the optional sort to
	/// BGCodeGenUtils.FindEntities together with the meta to search; result and sort are null when
	/// the caller omits them.
	/// </summary>
	public static System.Collections.Generic.List<C_Map_name_DT> FindEntities(System.Predicate<C_Map_name_DT> filter, System.Collections.Generic.List<C_Map_name_DT> result=null, System.Comparison<C_Map_name_DT> sort=null) => BGCodeGenUtils.FindEntities(MetaDefault, filter, result, sort);
	/// <summary>
	/// Unlike FindEntity, a null filter or sort is passed through as null rather than wrapped, so
	/// the meta applies its own no-filter and no-sort handling. Non-null ones are wrapped to cast
	/// each BGEntity to this class before calling the typed delegate, and the action is always
	/// wrapped the same way.
	/// </summary>
	public static void ForEachEntity(System.Action<C_Map_name_DT> action, System.Predicate<C_Map_name_DT> filter=null, System.Comparison<C_Map_name_DT> sort=null) => MetaDefault.ForEachEntity(entity => action((C_Map_name_DT)entity), filter==null?(System.Predicate<BGEntity>)null : (entity => filter((C_Map_name_DT)entity)), sort==null?(System.Comparison<BGEntity>)null : ((e1, e2) => sort((C_Map_name_DT)e1, (C_Map_name_DT)e2)));   
	/// <summary>
	/// Three overloads resolve an entity by BGId, by position through the meta's indexer, or by
	/// entity name, and each casts the meta's result to this class.
	/// </summary>
	public static C_Map_name_DT GetEntity(BGId entityId) => (C_Map_name_DT)MetaDefault.GetEntity(entityId);
	public static C_Map_name_DT GetEntity(int index) => (C_Map_name_DT)MetaDefault[index];
	public static C_Map_name_DT GetEntity(string entityName) => (C_Map_name_DT)MetaDefault.GetEntity(entityName);

	/// <summary>
	/// The new modifier hides the base class's static NewEntity overloads so callers get this type
	/// back. Creation is delegated to MetaDefault; the nested Factory below offers matching meta
	/// and meta-plus-id construction.
	/// </summary>
	public new static C_Map_name_DT NewEntity() => (C_Map_name_DT)MetaDefault.NewEntity(); 
	public new static C_Map_name_DT NewEntity(BGId entityId) => (C_Map_name_DT)MetaDefault.NewEntity(entityId); 
	/// <summary>
	/// The callback is wrapped in a NewEntityContext that casts the new entity to this class before
	/// invoking it, so the caller can fill values through the typed properties.
	/// </summary>
	public new static C_Map_name_DT NewEntity(System.Action<C_Map_name_DT> callback) => (C_Map_name_DT)MetaDefault.NewEntity(new BGMetaEntity.NewEntityContext(entity=>callback((C_Map_name_DT)entity)));

	/// <summary>
	/// Fifty-five static readonly fields, _factory0_PFS through _factory54_PFS, each hold one new
	/// instance of a table class's nested Factory. They are created when this class's static fields
	/// are initialized, and _factory15_PFS holds this class's own Factory.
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
	/// Builds this class for a given meta, with or without an id. As a nested class it can reach
	/// the private constructors, and the new modifier hides the inherited Factory name.
	/// </summary>
	public new class Factory : BGEntity.EntityFactory {
		public BGEntity NewEntity(BGMetaEntity meta) => new C_Map_name_DT(meta);
		public BGEntity NewEntity(BGMetaEntity meta, BGId id) => new C_Map_name_DT(meta, id);	}
}
