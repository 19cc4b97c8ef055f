/*
 * Gives typed access to one database table whose rows hold an entity name, a title and ten
 * language-named text columns. The table's meta and each column's field object are looked up by
 * fixed BGId pairs and cached in static fields. Each cache is cleared again through the reset
 * callback handed to its lookup. Instance properties read and write a column by passing the
 * entity's Index to the cached field, and every field lookup goes through MetaDefault first.
 * Static finders and creators forward to the meta and cast results to this class, while the nested
 * Factory lets the meta build instances of it.
 */
using BansheeGz.BGDatabase;
using System;
using System.Collections.Generic;

/// <summary>
/// Every constructor is private, so outside code gets instances only through the static NewEntity
/// methods, the finders, or the nested Factory.
/// </summary>
public class C_SoulCode_description_DT : BGEntity
{
#pragma warning disable 649
#pragma warning restore 649

	#region Meta

	/// <summary>
	/// Cached meta for the table; it stays null until MetaDefault is first read, and becomes null
	/// again whenever the reset callback runs.
	/// </summary>
	static BGMetaRow _metaDefault;

	public static BGMetaRow MetaDefault
	{
		// The ?? makes the lookup happen only while the cache is null. The lambda passed to
		// GetMeta sets the cache back to null, so the next read looks the meta up again by its
		// BGId instead of keeping an old one.
		get { return _metaDefault ?? (_metaDefault = BGCodeGenUtils.GetMeta<BGMetaRow> (new BGId (5058943123014115362UL,4300333222358206867UL), ()=>_metaDefault = null)); }
	}

	#endregion Meta

	#region Fields

	/// <summary>
	/// Backing caches for the column field objects, filled by the matching _F_ properties below;
	/// each one follows the same null-and-reset pattern as _metaDefault.
	/// </summary>
	static BGFieldEntityName _ufle12jhs77_F_name;

	/// <summary>
	/// Row values live in the shared column object, not in the entity itself. The getter and setter
	/// index that field with this entity's Index, so the entity at Index 2 reads and writes slot 2
	/// of the name column.
	/// </summary>
	public string F_name {get { return _F_name[Index]; } set { _F_name[Index] = value; }}

	/// <summary>
	/// Title column; it and the language columns below are all BGFieldText, and each is reached
	/// through its own cache and _F_ accessor in the same way as F_name.
	/// </summary>
	static BGFieldText _ufle12jhs77_F_t_title;

	public string F_t_title {get { return _F_t_title[Index]; } set { _F_t_title[Index] = value; }}

	static BGFieldText _ufle12jhs77_F_t_korean;

	public string F_t_korean {get { return _F_t_korean[Index]; } set { _F_t_korean[Index] = value; }}

	static BGFieldText _ufle12jhs77_F_t_english;

	public string F_t_english {get { return _F_t_english[Index]; } set { _F_t_english[Index] = value; }}

	static BGFieldText _ufle12jhs77_F_t_chineseSimplified;

	public string F_t_chineseSimplified {get { return _F_t_chineseSimplified[Index]; } set { _F_t_chineseSimplified[Index] = value; }}

	static BGFieldText _ufle12jhs77_F_t_chineseTraditional;

	public string F_t_chineseTraditional {get { return _F_t_chineseTraditional[Index]; } set { _F_t_chineseTraditional[Index] = value; }}

	static BGFieldText _ufle12jhs77_F_t_russian;

	public string F_t_russian {get { return _F_t_russian[Index]; } set { _F_t_russian[Index] = value; }}

	static BGFieldText _ufle12jhs77_F_t_german;

	public string F_t_german {get { return _F_t_german[Index]; } set { _F_t_german[Index] = value; }}

	static BGFieldText _ufle12jhs77_F_t_portuguese;

	public string F_t_portuguese {get { return _F_t_portuguese[Index]; } set { _F_t_portuguese[Index] = value; }}

	static BGFieldText _ufle12jhs77_F_t_french;

	public string F_t_french {get { return _F_t_french[Index]; } set { _F_t_french[Index] = value; }}

	static BGFieldText _ufle12jhs77_F_t_spanish;

	public string F_t_spanish {get { return _F_t_spanish[Index]; } set { _F_t_spanish[Index] = value; }}

	static BGFieldText _ufle12jhs77_F_t_japanese;

	public string F_t_japanese {get { return _F_t_japanese[Index]; } set { _F_t_japanese[Index] = value; }}

	/// <summary>
	/// Each accessor resolves its column by BGId inside MetaDefault, so reading any of them also
	/// resolves the meta first. Its reset lambda clears only its own cache and leaves the other
	/// columns cached.
	/// </summary>
	public static BGFieldEntityName _F_name => _ufle12jhs77_F_name ?? (_ufle12jhs77_F_name = BGCodeGenUtils.GetField<BGFieldEntityName> (MetaDefault, new BGId (5054771855528869813UL,13152424150376960428UL),()=>_ufle12jhs77_F_name= null));
	public static BGFieldText _F_t_title => _ufle12jhs77_F_t_title ?? (_ufle12jhs77_F_t_title = BGCodeGenUtils.GetField<BGFieldText> (MetaDefault, new BGId (5524136318750506966UL,11963497863462141325UL),()=>_ufle12jhs77_F_t_title= null));
	public static BGFieldText _F_t_korean => _ufle12jhs77_F_t_korean ?? (_ufle12jhs77_F_t_korean = BGCodeGenUtils.GetField<BGFieldText> (MetaDefault, new BGId (5631312123917717809UL,5724016967507094938UL),()=>_ufle12jhs77_F_t_korean= null));
	public static BGFieldText _F_t_english => _ufle12jhs77_F_t_english ?? (_ufle12jhs77_F_t_english = BGCodeGenUtils.GetField<BGFieldText> (MetaDefault, new BGId (5495254820622681056UL,7145122661327930016UL),()=>_ufle12jhs77_F_t_english= null));
	public static BGFieldText _F_t_chineseSimplified => _ufle12jhs77_F_t_chineseSimplified ?? (_ufle12jhs77_F_t_chineseSimplified = BGCodeGenUtils.GetField<BGFieldText> (MetaDefault, new BGId (5047371590417199053UL,6533305713974203030UL),()=>_ufle12jhs77_F_t_chineseSimplified= null));
	public static BGFieldText _F_t_chineseTraditional => _ufle12jhs77_F_t_chineseTraditional ?? (_ufle12jhs77_F_t_chineseTraditional = BGCodeGenUtils.GetField<BGFieldText> (MetaDefault, new BGId (5052456299501967394UL,1194624158722652848UL),()=>_ufle12jhs77_F_t_chineseTraditional= null));
	public static BGFieldText _F_t_russian => _ufle12jhs77_F_t_russian ?? (_ufle12jhs77_F_t_russian = BGCodeGenUtils.GetField<BGFieldText> (MetaDefault, new BGId (5249953492704670444UL,4494214615343570579UL),()=>_ufle12jhs77_F_t_russian= null));
	public static BGFieldText _F_t_german => _ufle12jhs77_F_t_german ?? (_ufle12jhs77_F_t_german = BGCodeGenUtils.GetField<BGFieldText> (MetaDefault, new BGId (5490463239785788590UL,17490709166293306506UL),()=>_ufle12jhs77_F_t_german= null));
	public static BGFieldText _F_t_portuguese => _ufle12jhs77_F_t_portuguese ?? (_ufle12jhs77_F_t_portuguese = BGCodeGenUtils.GetField<BGFieldText> (MetaDefault, new BGId (5139226923116342699UL,2091008755639285153UL),()=>_ufle12jhs77_F_t_portuguese= null));
	public static BGFieldText _F_t_french => _ufle12jhs77_F_t_french ?? (_ufle12jhs77_F_t_french = BGCodeGenUtils.GetField<BGFieldText> (MetaDefault, new BGId (5723139506567919624UL,4610928230123290029UL),()=>_ufle12jhs77_F_t_french= null));
	public static BGFieldText _F_t_spanish => _ufle12jhs77_F_t_spanish ?? (_ufle12jhs77_F_t_spanish = BGCodeGenUtils.GetField<BGFieldText> (MetaDefault, new BGId (5217715053702438823UL,7309376287208070547UL),()=>_ufle12jhs77_F_t_spanish= null));
	public static BGFieldText _F_t_japanese => _ufle12jhs77_F_t_japanese ?? (_ufle12jhs77_F_t_japanese = BGCodeGenUtils.GetField<BGFieldText> (MetaDefault, new BGId (4888114098970684480UL,939113787780148415UL),()=>_ufle12jhs77_F_t_japanese= null));

	#endregion Fields

	#region Events

	/// <summary>
	/// Hands back the events object of the BGRepo.I singleton rather than anything held by this
	/// class.
	/// </summary>
	public static BGRepoEvents Events => BGRepo.I.Events;

	#endregion Events

#pragma warning disable 1591



#pragma warning restore 1591

	#region Counter

	/// <summary>
	/// Read from the meta on every call, never cached here, so it reflects rows added or removed
	/// since an earlier read.
	/// </summary>
	public static int CountEntities => MetaDefault.CountEntities;

	#endregion Counter

	#region Constructors

	/// <summary>
	/// Passing MetaDefault means that constructing without a meta triggers the meta lookup if it
	/// has not happened yet.
	/// </summary>
	C_SoulCode_description_DT () : base (MetaDefault){}

	C_SoulCode_description_DT (BGId id) : base (MetaDefault, id){}

	/// <summary>
	/// The overloads that take a meta are the ones Factory calls, binding the new instance to
	/// whatever meta it is handed.
	/// </summary>
	C_SoulCode_description_DT (BGMetaEntity meta) : base (meta){}

	C_SoulCode_description_DT (BGMetaEntity meta, BGId id) : base (meta, id){}

	#endregion Constructors

	#region Finders

	/// <summary>
	/// With a null filter, the ?? true makes the predicate accept every entity, so the call yields
	/// whatever entity the meta's search stops at first. A non-null filter sees each row already
	/// cast to this class.
	/// </summary>
	public static C_SoulCode_description_DT FindEntity (Predicate<C_SoulCode_description_DT> filter) => (C_SoulCode_description_DT)MetaDefault.FindEntity (entity => filter?.Invoke((C_SoulCode_description_DT)entity) ?? true);

	/// <summary>
	/// Filtering, the optional sort and the filling of an optional caller-supplied result list are
	/// all left to BGCodeGenUtils.FindEntities.
	/// </summary>
	public static List<C_SoulCode_description_DT> FindEntities (Predicate<C_SoulCode_description_DT> filter, List<C_SoulCode_description_DT> result = default, Comparison<C_SoulCode_description_DT> sort = default) => BGCodeGenUtils.FindEntities(MetaDefault, filter, result, sort);

	/// <summary>
	/// A null filter or sort is passed on as null rather than wrapped, leaving the meta's default
	/// behaviour in place. The action is wrapped without a null check, so a null action throws when
	/// the first entity is visited.
	/// </summary>
	public static void ForEachEntity (Action<C_SoulCode_description_DT> action, Predicate<C_SoulCode_description_DT> filter = default, Comparison<C_SoulCode_description_DT> sort = default) => MetaDefault.ForEachEntity (entity => action((C_SoulCode_description_DT)entity), filter == default ? default(Predicate<BGEntity>) : entity => filter((C_SoulCode_description_DT)entity), sort == default ? default(Comparison<BGEntity>) : (e1, e2) => sort((C_SoulCode_description_DT)e1, (C_SoulCode_description_DT)e2));

	/// <summary>
	/// Casting a null result gives null, but the cast throws InvalidCastException if the meta
	/// returns an entity of another class.
	/// </summary>
	public static C_SoulCode_description_DT GetEntity (BGId entityId) => (C_SoulCode_description_DT)MetaDefault.GetEntity (entityId);

	/// <summary>
	/// Selects by position through the meta's indexer, unlike the BGId and name overloads, which
	/// ask the meta to search.
	/// </summary>
	public static C_SoulCode_description_DT GetEntity (int index) => (C_SoulCode_description_DT)MetaDefault [index];

	/// <summary>
	/// Looks up by entity name through the meta; the same cast rules as the BGId overload apply to
	/// the result.
	/// </summary>
	public static C_SoulCode_description_DT GetEntity (string entityName) => (C_SoulCode_description_DT)MetaDefault.GetEntity (entityName);

	#endregion Finders

	#region Creators

	/// <summary>
	/// The meta adds the row and returns it typed as BGEntity, which is why the result is cast back
	/// to this class.
	/// </summary>
	public static C_SoulCode_description_DT NewEntity() => (C_SoulCode_description_DT)MetaDefault.NewEntity();

	/// <summary>
	/// Same as the parameterless overload, but the new row takes the supplied BGId instead of one
	/// the meta chooses.
	/// </summary>
	public static C_SoulCode_description_DT NewEntity(BGId entityId) => (C_SoulCode_description_DT)MetaDefault.NewEntity(entityId);

	/// <summary>
	/// The callback is wrapped in a NewEntityContext and receives the new row cast to this class.
	/// When it runs relative to the return is decided by the meta.
	/// </summary>
	public static C_SoulCode_description_DT NewEntity(Action<C_SoulCode_description_DT> callback) => (C_SoulCode_description_DT)MetaDefault.NewEntity(new BGMetaEntity.NewEntityContext(entity => callback((C_SoulCode_description_DT)entity)));

	#endregion Creators

	#region Support

	/// <summary>
	/// Lets the meta create instances of this class even though its constructors are private. Each
	/// method forwards to the constructor with the same parameters.
	/// </summary>
	public class Factory : BGEntity.EntityFactory
	{
		public BGEntity NewEntity(BGMetaEntity meta) => new C_SoulCode_description_DT(meta);

		public BGEntity NewEntity(BGMetaEntity meta, BGId id) => new C_SoulCode_description_DT(meta, id);
	}

	/// <summary>
	/// Static Factory instances for many table classes, including this class's own Factory at
	/// _factory38_PFS. They are created when this class's static fields are initialized, before any
	/// of its static members are first used.
	/// </summary>
	static readonly C_Character_stat_DT.Factory   _factory0_PFS = new C_Character_stat_DT.Factory();
	static readonly C_Enemy_DT.Factory   _factory1_PFS = new C_Enemy_DT.Factory();
	static readonly C_Enemy_set_DT.Factory   _factory2_PFS = new C_Enemy_set_DT.Factory();
	static readonly C_Encounter_DT.Factory   _factory3_PFS = new C_Encounter_DT.Factory();
	static readonly C_Wave_template_DT.Factory   _factory4_PFS = new C_Wave_template_DT.Factory();
	static readonly C_Spawn_waves_DT.Factory   _factory5_PFS = new C_Spawn_waves_DT.Factory();
	static readonly C_Spawn_DT.Factory   _factory6_PFS = new C_Spawn_DT.Factory();
	static readonly C_Infinite_mode_reward_DT.Factory   _factory7_PFS = new C_Infinite_mode_reward_DT.Factory();
	static readonly C_Relic_DT.Factory   _factory8_PFS = new C_Relic_DT.Factory();
	static readonly C_Addon_name_DT.Factory   _factory9_PFS = new C_Addon_name_DT.Factory();
	static readonly C_Addon_description_DT.Factory   _factory10_PFS = new C_Addon_description_DT.Factory();
	static readonly C_Stat_icon_name_DT.Factory   _factory11_PFS = new C_Stat_icon_name_DT.Factory();
	static readonly C_Stat_icon_description_DT.Factory   _factory12_PFS = new C_Stat_icon_description_DT.Factory();
	static readonly C_Addon_type_name_DT.Factory   _factory13_PFS = new C_Addon_type_name_DT.Factory();
	static readonly C_Weapon_name_DT.Factory   _factory14_PFS = new C_Weapon_name_DT.Factory();
	static readonly C_Map_name_DT.Factory   _factory15_PFS = new C_Map_name_DT.Factory();
	static readonly C_Map_description_DT.Factory   _factory16_PFS = new C_Map_description_DT.Factory();
	static readonly C_System_text_DT.Factory   _factory17_PFS = new C_System_text_DT.Factory();
	static readonly C_Weapon_info_DT.Factory   _factory18_PFS = new C_Weapon_info_DT.Factory();
	static readonly C_Relic_name_DT.Factory   _factory19_PFS = new C_Relic_name_DT.Factory();
	static readonly C_Relic_description_DT.Factory   _factory20_PFS = new C_Relic_description_DT.Factory();
	static readonly C_Meta_upgrade_name_DT.Factory   _factory21_PFS = new C_Meta_upgrade_name_DT.Factory();
	static readonly C_Meta_upgrade_description_DT.Factory   _factory22_PFS = new C_Meta_upgrade_description_DT.Factory();
	static readonly C_Avatar_name_DT.Factory   _factory23_PFS = new C_Avatar_name_DT.Factory();
	static readonly C_Avatar_description_DT.Factory   _factory24_PFS = new C_Avatar_description_DT.Factory();
	static readonly C_Avatar_gain_condition_DT.Factory   _factory25_PFS = new C_Avatar_gain_condition_DT.Factory();
	static readonly C_Boss_introduce_DT.Factory   _factory26_PFS = new C_Boss_introduce_DT.Factory();
	static readonly C_Loading_comment_DT.Factory   _factory27_PFS = new C_Loading_comment_DT.Factory();
	static readonly C_Addon_tooltip_description_DT.Factory   _factory28_PFS = new C_Addon_tooltip_description_DT.Factory();
	static readonly C_Weapon_tooltip_description_DT.Factory   _factory29_PFS = new C_Weapon_tooltip_description_DT.Factory();
	static readonly C_Weapon_upgradeName_DT.Factory   _factory30_PFS = new C_Weapon_upgradeName_DT.Factory();
	static readonly C_NPC_comment_DT.Factory   _factory31_PFS = new C_NPC_comment_DT.Factory();
	static readonly C_Weapon_upgradeDescription_DT.Factory   _factory32_PFS = new C_Weapon_upgradeDescription_DT.Factory();
	static readonly C_Meta_upgrade_price_DT.Factory   _factory33_PFS = new C_Meta_upgrade_price_DT.Factory();
	static readonly C_Addon_hacker_tooltip_DT.Factory   _factory34_PFS = new C_Addon_hacker_tooltip_DT.Factory();
	static readonly C_EXP_DT.Factory   _factory35_PFS = new C_EXP_DT.Factory();
	static readonly C_Security_system_text_DT.Factory   _factory36_PFS = new C_Security_system_text_DT.Factory();
	static readonly C_SoulCode_name_DT.Factory   _factory37_PFS = new C_SoulCode_name_DT.Factory();
	static readonly C_SoulCode_description_DT.Factory   _factory38_PFS = new C_SoulCode_description_DT.Factory();
	static readonly C_LoadingPage_tips_DT.Factory   _factory39_PFS = new C_LoadingPage_tips_DT.Factory();
	static readonly C_SoulCode_price_DT.Factory   _factory40_PFS = new C_SoulCode_price_DT.Factory();
	static readonly C_Dictionary_DT.Factory   _factory41_PFS = new C_Dictionary_DT.Factory();
	static readonly C_Addon_tag_DT.Factory   _factory42_PFS = new C_Addon_tag_DT.Factory();
	static readonly C_Tag_name_DT.Factory   _factory43_PFS = new C_Tag_name_DT.Factory();
	static readonly C_Tag_description_DT.Factory   _factory44_PFS = new C_Tag_description_DT.Factory();
	static readonly C_SoulGem_description_DT.Factory   _factory45_PFS = new C_SoulGem_description_DT.Factory();
	static readonly C_Relic_sub_descripition.Factory   _factory46_PFS = new C_Relic_sub_descripition.Factory();
	static readonly C_GM_mail_name_DT.Factory   _factory47_PFS = new C_GM_mail_name_DT.Factory();
	static readonly C_GM_mail_content_DT.Factory   _factory48_PFS = new C_GM_mail_content_DT.Factory();
	static readonly C_GM_target_info_name_DT.Factory   _factory49_PFS = new C_GM_target_info_name_DT.Factory();
	static readonly C_GM_target_info_content_DT.Factory   _factory50_PFS = new C_GM_target_info_content_DT.Factory();
	static readonly C_GM_enemy_name_DT.Factory   _factory51_PFS = new C_GM_enemy_name_DT.Factory();
	static readonly C_GM_enemy_content_DT.Factory   _factory52_PFS = new C_GM_enemy_content_DT.Factory();
	static readonly C_GM_coworker_name_DT.Factory   _factory53_PFS = new C_GM_coworker_name_DT.Factory();
	/// <summary>
	/// Last factory instance. The fields run from _factory0_PFS to _factory54_PFS, 55 in all, and
	/// each number in a name matches its place in the list.
	/// </summary>
	static readonly C_GM_coworker_content_DT.Factory   _factory54_PFS = new C_GM_coworker_content_DT.Factory();
	#endregion Support

}
