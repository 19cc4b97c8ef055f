/*
 * Wraps one row of a BGDatabase table as a typed object holding a name, a list of strings for each
 * of ten languages, and a portrait sprite. Static accessors find the table's meta and each field
 * by fixed ids and cache them; a reset callback clears each cache so the next read looks it up
 * again. Instance properties read and write this row's values by indexing those shared field
 * objects with the entity's Index. Static helpers find, enumerate, fetch and create entities,
 * casting the base BGEntity results to this type, and the nested Factory builds instances through
 * the private constructors.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using BansheeGz.BGDatabase;
public class C_GM_coworker_name_DT : BGEntity {
	/// <summary>
	/// Looks up the table meta on first read and caches it; the callback passed to GetMeta sets the
	/// cache back to null, so the next read repeats the lookup instead of keeping a stale meta.
	/// Every field accessor and helper below goes through this property, so it is always resolved
	/// before any field.
	/// </summary>
	public static BGMetaRow MetaDefault { get {if (_metaDefault == null) _metaDefault = BGCodeGenUtils.GetMeta<BGMetaRow>(new BGId(5253653776142219309UL,11178027370161154713UL), ()=>_metaDefault = null); return _metaDefault;} }
	/// <summary>
	/// Returns the repository-wide event hub from BGRepo.I, not an object for this table alone, so
	/// subscribers here hear events from the whole repository.
	/// </summary>
	public static BGRepoEvents Events { get { return BGRepo.I.Events;} }
	/// <summary>
	/// Row count of this table, read from the meta on each call rather than cached.
	/// </summary>
	public static int CountEntities { get { return MetaDefault.CountEntities;} }
	/// <summary>
	/// Column values are stored per field, not per object: the getter reads the shared _F_name
	/// field at this entity's Index, so the entity at Index 3 reads _F_name[3], and the setter
	/// writes that same slot.
	/// </summary>
	public string F_name { get { return _F_name[Index]; } set { _F_name[Index] = value; } }
	public List<string> F_t_korean { get { return _F_t_korean[Index]; } set { _F_t_korean[Index] = value; } }
	public List<string> F_t_english { get { return _F_t_english[Index]; } set { _F_t_english[Index] = value; } }
	public List<string> F_t_chineseSimplified { get { return _F_t_chineseSimplified[Index]; } set { _F_t_chineseSimplified[Index] = value; } }
	public List<string> F_t_chineseTraditional { get { return _F_t_chineseTraditional[Index]; } set { _F_t_chineseTraditional[Index] = value; } }
	public List<string> F_t_russian { get { return _F_t_russian[Index]; } set { _F_t_russian[Index] = value; } }
	public List<string> F_t_german { get { return _F_t_german[Index]; } set { _F_t_german[Index] = value; } }
	public List<string> F_t_portuguese { get { return _F_t_portuguese[Index]; } set { _F_t_portuguese[Index] = value; } }
	public List<string> F_t_french { get { return _F_t_french[Index]; } set { _F_t_french[Index] = value; } }
	public List<string> F_t_spanish { get { return _F_t_spanish[Index]; } set { _F_t_spanish[Index] = value; } }
	public List<string> F_t_japanese { get { return _F_t_japanese[Index]; } set { _F_t_japanese[Index] = value; } }
	/// <summary>
	/// Unlike the text columns, the portrait has only a getter, so the sprite can be read through
	/// this class but not assigned.
	/// </summary>
	public Sprite F_s_portrait { get { return _F_s_portrait[Index]; } }
	public static BGFieldEntityName _F_name { get { if (__F_name == null) __F_name = BGCodeGenUtils.GetField<BGFieldEntityName>(MetaDefault, new BGId(5231876397442647464UL,13142918076497767838UL), ()=>__F_name = null); return __F_name; } }
	public static BGFieldListString _F_t_korean { get { if (__F_t_korean == null) __F_t_korean = BGCodeGenUtils.GetField<BGFieldListString>(MetaDefault, new BGId(5444262082586859628UL,4696282450260582308UL), ()=>__F_t_korean = null); return __F_t_korean; } }
	public static BGFieldListString _F_t_english { get { if (__F_t_english == null) __F_t_english = BGCodeGenUtils.GetField<BGFieldListString>(MetaDefault, new BGId(5383730388616852750UL,7099937095420604607UL), ()=>__F_t_english = null); return __F_t_english; } }
	public static BGFieldListString _F_t_chineseSimplified { get { if (__F_t_chineseSimplified == null) __F_t_chineseSimplified = BGCodeGenUtils.GetField<BGFieldListString>(MetaDefault, new BGId(4956705948857994577UL,771708831508791477UL), ()=>__F_t_chineseSimplified = null); return __F_t_chineseSimplified; } }
	public static BGFieldListString _F_t_chineseTraditional { get { if (__F_t_chineseTraditional == null) __F_t_chineseTraditional = BGCodeGenUtils.GetField<BGFieldListString>(MetaDefault, new BGId(5120961562174862990UL,16658481372994799533UL), ()=>__F_t_chineseTraditional = null); return __F_t_chineseTraditional; } }
	public static BGFieldListString _F_t_russian { get { if (__F_t_russian == null) __F_t_russian = BGCodeGenUtils.GetField<BGFieldListString>(MetaDefault, new BGId(4752402095293678595UL,3571657809623414446UL), ()=>__F_t_russian = null); return __F_t_russian; } }
	public static BGFieldListString _F_t_german { get { if (__F_t_german == null) __F_t_german = BGCodeGenUtils.GetField<BGFieldListString>(MetaDefault, new BGId(5310227935343059208UL,6770587618866120087UL), ()=>__F_t_german = null); return __F_t_german; } }
	public static BGFieldListString _F_t_portuguese { get { if (__F_t_portuguese == null) __F_t_portuguese = BGCodeGenUtils.GetField<BGFieldListString>(MetaDefault, new BGId(5663524094981030488UL,15322272449320667574UL), ()=>__F_t_portuguese = null); return __F_t_portuguese; } }
	public static BGFieldListString _F_t_french { get { if (__F_t_french == null) __F_t_french = BGCodeGenUtils.GetField<BGFieldListString>(MetaDefault, new BGId(5303541401419330655UL,5212699946673206422UL), ()=>__F_t_french = null); return __F_t_french; } }
	public static BGFieldListString _F_t_spanish { get { if (__F_t_spanish == null) __F_t_spanish = BGCodeGenUtils.GetField<BGFieldListString>(MetaDefault, new BGId(5504891825054899700UL,9127448725637191097UL), ()=>__F_t_spanish = null); return __F_t_spanish; } }
	public static BGFieldListString _F_t_japanese { get { if (__F_t_japanese == null) __F_t_japanese = BGCodeGenUtils.GetField<BGFieldListString>(MetaDefault, new BGId(4796690705138896849UL,9451921387260653957UL), ()=>__F_t_japanese = null); return __F_t_japanese; } }
	/// <summary>
	/// Resolved as a BGFieldUnitySprite, so indexing it yields a Sprite rather than a string list.
	/// </summary>
	public static BGFieldUnitySprite _F_s_portrait { get { if (__F_s_portrait == null) __F_s_portrait = BGCodeGenUtils.GetField<BGFieldUnitySprite>(MetaDefault, new BGId(4819261551468669256UL,5040484789045638793UL), ()=>__F_s_portrait = null); return __F_s_portrait; } }
	/// <summary>
	/// All constructors are private, so code outside this class gets instances only from the static
	/// NewEntity helpers or from the nested Factory. The two without a meta argument bind to
	/// MetaDefault; the two with one use the meta passed in.
	/// </summary>
	private C_GM_coworker_name_DT() : base(MetaDefault) {}
	private C_GM_coworker_name_DT(BGId id) : base(MetaDefault, id) {}
	private C_GM_coworker_name_DT(BGMetaEntity meta) : base(meta) {}
	private C_GM_coworker_name_DT(BGMetaEntity meta , BGId id) : base(meta, id) {}
	/// <summary>
	/// When filter is null the wrapped predicate returns true for every entity, so the call yields
	/// the first entity the meta finds. The result is cast to this type, and the cast throws
	/// InvalidCastException if the meta returns an entity of another type.
	/// </summary>
	public static C_GM_coworker_name_DT FindEntity(Predicate<C_GM_coworker_name_DT> filter) { return (C_GM_coworker_name_DT)MetaDefault.FindEntity(entity => filter == null || filter((C_GM_coworker_name_DT)entity)); }
// Not allowed to modify these lines =========!!! GENERATED ALL INTERNALS BELOW !!! ==============
	public static List<C_GM_coworker_name_DT> FindEntities(Predicate<C_GM_coworker_name_DT> filter, List<C_GM_coworker_name_DT> result = null, Comparison<C_GM_coworker_name_DT> sort = null) { return BGCodeGenUtils.FindEntities<C_GM_coworker_name_DT>(MetaDefault, filter, result, sort);}
	/// <summary>
	/// Wraps the typed delegates as BGEntity delegates for the meta. A null filter or sort is
	/// passed on as null rather than wrapped, so no wrapper ever calls a null delegate; action is
	/// wrapped without a check.
	/// </summary>
	public static void ForEachEntity(Action<C_GM_coworker_name_DT> action, Predicate<C_GM_coworker_name_DT> filter = null, Comparison<C_GM_coworker_name_DT> sort = null) {MetaDefault.ForEachEntity(entity => action((C_GM_coworker_name_DT) entity), filter == null ? (Predicate<BGEntity>) null : entity => filter((C_GM_coworker_name_DT) entity), sort == null ? (Comparison<BGEntity>) null : (e1, e2) => sort((C_GM_coworker_name_DT) e1, (C_GM_coworker_name_DT) e2));}
	/// <summary>
	/// Looks the entity up by id and casts it; a null result passes through the cast unchanged.
	/// </summary>
	public static C_GM_coworker_name_DT GetEntity(BGId entityId) { return (C_GM_coworker_name_DT)MetaDefault.GetEntity(entityId);}
	/// <summary>
	/// Fetches by position through the meta's indexer, so the index must fall within 0 to
	/// CountEntities minus one.
	/// </summary>
	public static C_GM_coworker_name_DT GetEntity(int index) { return (C_GM_coworker_name_DT)MetaDefault[index];}
	/// <summary>
	/// Looks the entity up by the name stored in the _F_name field.
	/// </summary>
	public static C_GM_coworker_name_DT GetEntity(string entityName) { return (C_GM_coworker_name_DT)MetaDefault.GetEntity(entityName);}
	/// <summary>
	/// Creates a row in the meta and casts it to this type.
	/// </summary>
	public static C_GM_coworker_name_DT NewEntity() { return (C_GM_coworker_name_DT)MetaDefault.NewEntity();}
	public static C_GM_coworker_name_DT NewEntity(BGId entityId) { return (C_GM_coworker_name_DT)MetaDefault.NewEntity(entityId);}
	/// <summary>
	/// The callback is wrapped in a NewEntityContext so it receives the new entity already cast to
	/// this type. It is not checked for null before wrapping.
	/// </summary>
	public static C_GM_coworker_name_DT NewEntity(Action<C_GM_coworker_name_DT> callback) { return (C_GM_coworker_name_DT)MetaDefault.NewEntity(new BGMetaEntity.NewEntityContext(entity=>callback((C_GM_coworker_name_DT)entity)));}
	/// <summary>
	/// Backing caches for the lazy accessors above. Each stays null until first read and goes back
	/// to null when its reset callback runs.
	/// </summary>
	private static BGMetaRow _metaDefault; private static BGFieldEntityName __F_name; private static BGFieldListString __F_t_korean; private static BGFieldListString __F_t_english; private static BGFieldListString __F_t_chineseSimplified; private static BGFieldListString __F_t_chineseTraditional; private static BGFieldListString __F_t_russian; private static BGFieldListString __F_t_german; private static BGFieldListString __F_t_portuguese; private static BGFieldListString __F_t_french; private static BGFieldListString __F_t_spanish; private static BGFieldListString __F_t_japanese; private static BGFieldUnitySprite __F_s_portrait;
// Not allowed to modify these lines =========!!! GENERATED ALL INTERNALS(FILTERS) LINE !!! ===============
	public class Factory : BGEntity.EntityFactory{
		/// <summary>
		/// Creates an entity bound to the given meta through the private constructor, so the entity
		/// may use a meta other than MetaDefault.
		/// </summary>
		public BGEntity NewEntity(BGMetaEntity meta) { return new C_GM_coworker_name_DT(meta); }
		/// <summary>
		/// Same as the overload above, but also gives the new entity the supplied id.
		/// </summary>
		public BGEntity NewEntity(BGMetaEntity meta, BGId id) { return new C_GM_coworker_name_DT(meta,id); }
	}
	static readonly private C_Character_stat_DT.Factory _factory0_PFS = new C_Character_stat_DT.Factory();
	static readonly private C_Enemy_DT.Factory _factory1_PFS = new C_Enemy_DT.Factory();
	static readonly private C_Enemy_set_DT.Factory _factory2_PFS = new C_Enemy_set_DT.Factory();
	static readonly private C_Encounter_DT.Factory _factory3_PFS = new C_Encounter_DT.Factory();
	static readonly private C_Wave_template_DT.Factory _factory4_PFS = new C_Wave_template_DT.Factory();
	static readonly private C_Spawn_waves_DT.Factory _factory5_PFS = new C_Spawn_waves_DT.Factory();
	static readonly private C_Spawn_DT.Factory _factory6_PFS = new C_Spawn_DT.Factory();
	static readonly private C_Infinite_mode_reward_DT.Factory _factory7_PFS = new C_Infinite_mode_reward_DT.Factory();
	static readonly private C_Relic_DT.Factory _factory8_PFS = new C_Relic_DT.Factory();
	static readonly private C_Addon_name_DT.Factory _factory9_PFS = new C_Addon_name_DT.Factory();
	static readonly private C_Addon_description_DT.Factory _factory10_PFS = new C_Addon_description_DT.Factory();
	static readonly private C_Stat_icon_name_DT.Factory _factory11_PFS = new C_Stat_icon_name_DT.Factory();
	static readonly private C_Stat_icon_description_DT.Factory _factory12_PFS = new C_Stat_icon_description_DT.Factory();
	static readonly private C_Addon_type_name_DT.Factory _factory13_PFS = new C_Addon_type_name_DT.Factory();
	static readonly private C_Weapon_name_DT.Factory _factory14_PFS = new C_Weapon_name_DT.Factory();
	static readonly private C_Map_name_DT.Factory _factory15_PFS = new C_Map_name_DT.Factory();
	static readonly private C_Map_description_DT.Factory _factory16_PFS = new C_Map_description_DT.Factory();
	static readonly private C_System_text_DT.Factory _factory17_PFS = new C_System_text_DT.Factory();
	static readonly private C_Weapon_info_DT.Factory _factory18_PFS = new C_Weapon_info_DT.Factory();
	static readonly private C_Relic_name_DT.Factory _factory19_PFS = new C_Relic_name_DT.Factory();
	static readonly private C_Relic_description_DT.Factory _factory20_PFS = new C_Relic_description_DT.Factory();
	static readonly private C_Meta_upgrade_name_DT.Factory _factory21_PFS = new C_Meta_upgrade_name_DT.Factory();
	static readonly private C_Meta_upgrade_description_DT.Factory _factory22_PFS = new C_Meta_upgrade_description_DT.Factory();
	static readonly private C_Avatar_name_DT.Factory _factory23_PFS = new C_Avatar_name_DT.Factory();
	static readonly private C_Avatar_description_DT.Factory _factory24_PFS = new C_Avatar_description_DT.Factory();
	static readonly private C_Avatar_gain_condition_DT.Factory _factory25_PFS = new C_Avatar_gain_condition_DT.Factory();
	static readonly private C_Boss_introduce_DT.Factory _factory26_PFS = new C_Boss_introduce_DT.Factory();
	static readonly private C_Loading_comment_DT.Factory _factory27_PFS = new C_Loading_comment_DT.Factory();
	static readonly private C_Addon_tooltip_description_DT.Factory _factory28_PFS = new C_Addon_tooltip_description_DT.Factory();
	static readonly private C_Weapon_tooltip_description_DT.Factory _factory29_PFS = new C_Weapon_tooltip_description_DT.Factory();
	static readonly private C_Weapon_upgradeName_DT.Factory _factory30_PFS = new C_Weapon_upgradeName_DT.Factory();
	static readonly private C_NPC_comment_DT.Factory _factory31_PFS = new C_NPC_comment_DT.Factory();
	static readonly private C_Weapon_upgradeDescription_DT.Factory _factory32_PFS = new C_Weapon_upgradeDescription_DT.Factory();
	static readonly private C_Meta_upgrade_price_DT.Factory _factory33_PFS = new C_Meta_upgrade_price_DT.Factory();
	static readonly private C_Addon_hacker_tooltip_DT.Factory _factory34_PFS = new C_Addon_hacker_tooltip_DT.Factory();
	static readonly private C_EXP_DT.Factory _factory35_PFS = new C_EXP_DT.Factory();
	static readonly private C_Security_system_text_DT.Factory _factory36_PFS = new C_Security_system_text_DT.Factory();
	static readonly private C_SoulCode_name_DT.Factory _factory37_PFS = new C_SoulCode_name_DT.Factory();
	static readonly private C_SoulCode_description_DT.Factory _factory38_PFS = new C_SoulCode_description_DT.Factory();
	static readonly private C_LoadingPage_tips_DT.Factory _factory39_PFS = new C_LoadingPage_tips_DT.Factory();
	static readonly private C_SoulCode_price_DT.Factory _factory40_PFS = new C_SoulCode_price_DT.Factory();
	static readonly private C_Dictionary_DT.Factory _factory41_PFS = new C_Dictionary_DT.Factory();
	static readonly private C_Addon_tag_DT.Factory _factory42_PFS = new C_Addon_tag_DT.Factory();
	static readonly private C_Tag_name_DT.Factory _factory43_PFS = new C_Tag_name_DT.Factory();
	static readonly private C_Tag_description_DT.Factory _factory44_PFS = new C_Tag_description_DT.Factory();
	static readonly private C_SoulGem_description_DT.Factory _factory45_PFS = new C_SoulGem_description_DT.Factory();
	static readonly private C_Relic_sub_descripition.Factory _factory46_PFS = new C_Relic_sub_descripition.Factory();
	static readonly private C_GM_mail_name_DT.Factory _factory47_PFS = new C_GM_mail_name_DT.Factory();
	static readonly private C_GM_mail_content_DT.Factory _factory48_PFS = new C_GM_mail_content_DT.Factory();
	static readonly private C_GM_target_info_name_DT.Factory _factory49_PFS = new C_GM_target_info_name_DT.Factory();
	static readonly private C_GM_target_info_content_DT.Factory _factory50_PFS = new C_GM_target_info_content_DT.Factory();
	static readonly private C_GM_enemy_name_DT.Factory _factory51_PFS = new C_GM_enemy_name_DT.Factory();
	static readonly private C_GM_enemy_content_DT.Factory _factory52_PFS = new C_GM_enemy_content_DT.Factory();
	/// <summary>
	/// The Factory instance for this class, held alongside those of the other table classes.
	/// </summary>
	static readonly private C_GM_coworker_name_DT.Factory _factory53_PFS = new C_GM_coworker_name_DT.Factory();
	static readonly private C_GM_coworker_content_DT.Factory _factory54_PFS = new C_GM_coworker_content_DT.Factory();
}
