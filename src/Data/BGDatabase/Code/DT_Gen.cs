/*
 * Gives typed access to one table of a BGDatabase repository, whose rows hold a name, a sprite
 * icon and ten translated text columns. Static properties look up the table's metadata and each
 * column object by a fixed id, then cache them until a reset callback clears the cache. Instance
 * properties read and write a column at this row's Index, so every row object shares the same
 * column objects. Static lookup and creation methods forward to the metadata and cast the results
 * to this class. The nested Factory is the only shown code outside the class's own static members
 * that calls its private constructors.
 */
using System;
using System.Collections.Generic;
using BansheeGz.BGDatabase;
using UnityEngine;


/// <summary>
/// Code generated for
/// Entity: "SoulCode_name_DT"
/// Fields: name, s_icon, t_korean, t_english, t_chineseSimplified, t_chineseTraditional, t_russian, t_german, t_portuguese, t_french, t_spanish, t_japanese
/// </summary>
public class C_SoulCode_name_DT : BGEntity {
	#region Meta code region
	/// <summary>
	/// Cached table metadata. It is null until MetaDefault is first read, and becomes null again
	/// whenever the reset callback clears it.
	/// </summary>
	private static BansheeGz.BGDatabase.BGMetaRow _metaDefault;
	/// <summary>
	/// The ?? keeps a cached value; otherwise BGCodeGenUtils.GetMeta finds the table by its fixed
	/// id, and the result is stored and returned in one expression. The lambda handed over sets the
	/// cache back to null so the next read repeats the lookup, and BGCodeGenUtils decides when that
	/// callback fires. The new modifier hides the base class's static member of the same name, so
	/// calls made through this class get this table.
	/// </summary>
	public new static BansheeGz.BGDatabase.BGMetaRow MetaDefault { get { return _metaDefault = _metaDefault ?? BansheeGz.BGDatabase.BGCodeGenUtils.GetMeta<BansheeGz.BGDatabase.BGMetaRow>(new BansheeGz.BGDatabase.BGId(4697877850848781448ul, 16650274241921251996ul), () => { _metaDefault = null; }); } }

	/// <summary>
	/// Not tied to this table: this returns the event hub of the whole repository singleton
	/// BGRepo.I.
	/// </summary>
	public new static BansheeGz.BGDatabase.BGRepoEvents Events { get { return BansheeGz.BGDatabase.BGRepo.I.Events; } }
	/// <summary>
	/// Reading this resolves MetaDefault first, so on first use it also triggers the table lookup.
	/// </summary>
	public new static int CountEntities { get { return MetaDefault.CountEntities; } }
	/// <summary>
	/// Each column object holds the values for all rows, and indexing by this row's Index picks
	/// this row's cell. The row object keeps no field of its own, so a write goes straight into the
	/// shared column.
	/// </summary>
	public string F_name { get { return _F_name[Index]; } set { _F_name[Index] = value; } }

	/// <summary>
	/// Read only: unlike the text columns, the sprite column gets no setter here, so an icon can
	/// only be changed through the _F_s_icon column object itself.
	/// </summary>
	public UnityEngine.Sprite F_s_icon { get { return _F_s_icon[Index]; } }

	/// <summary>
	/// Each language property below follows the same pattern as F_name. It reads and writes the
	/// cell at Index in the matching BGFieldText column.
	/// </summary>
	public string F_t_korean { get { return _F_t_korean[Index]; } set { _F_t_korean[Index] = value; } }

	public string F_t_english { get { return _F_t_english[Index]; } set { _F_t_english[Index] = value; } }

	public string F_t_chineseSimplified { get { return _F_t_chineseSimplified[Index]; } set { _F_t_chineseSimplified[Index] = value; } }

	public string F_t_chineseTraditional { get { return _F_t_chineseTraditional[Index]; } set { _F_t_chineseTraditional[Index] = value; } }

	public string F_t_russian { get { return _F_t_russian[Index]; } set { _F_t_russian[Index] = value; } }

	public string F_t_german { get { return _F_t_german[Index]; } set { _F_t_german[Index] = value; } }

	public string F_t_portuguese { get { return _F_t_portuguese[Index]; } set { _F_t_portuguese[Index] = value; } }

	public string F_t_french { get { return _F_t_french[Index]; } set { _F_t_french[Index] = value; } }

	public string F_t_spanish { get { return _F_t_spanish[Index]; } set { _F_t_spanish[Index] = value; } }

	public string F_t_japanese { get { return _F_t_japanese[Index]; } set { _F_t_japanese[Index] = value; } }
	#endregion Meta code region

	#region Fields code
	/// <summary>
	/// Cache for the name column. It is filled on the first read of _F_name and cleared by that
	/// property's reset lambda.
	/// </summary>
	private static BansheeGz.BGDatabase.BGFieldEntityName _ufle12jhs77_F_name;
	/// <summary>
	/// Resolves the column by its fixed id within MetaDefault, so the table is looked up first if
	/// it is not cached yet. As with MetaDefault, the lambda clears the cache so a later read
	/// fetches the column again. The remaining column properties repeat this shape, each with its
	/// own id and field type.
	/// </summary>
	public static BansheeGz.BGDatabase.BGFieldEntityName _F_name { get { return _ufle12jhs77_F_name = _ufle12jhs77_F_name ?? BansheeGz.BGDatabase.BGCodeGenUtils.GetField<BansheeGz.BGDatabase.BGFieldEntityName>(MetaDefault, new BansheeGz.BGDatabase.BGId(4648120382801813208ul, 9270368736907162531ul), () => { _ufle12jhs77_F_name = null; }); } }
	private static BansheeGz.BGDatabase.BGFieldUnitySprite _ufle12jhs77_F_s_icon;
	/// <summary>
	/// Typed as BGFieldUnitySprite, so indexing it yields the UnityEngine.Sprite values returned by
	/// F_s_icon.
	/// </summary>
	public static BansheeGz.BGDatabase.BGFieldUnitySprite _F_s_icon { get { return _ufle12jhs77_F_s_icon = _ufle12jhs77_F_s_icon ?? BansheeGz.BGDatabase.BGCodeGenUtils.GetField<BansheeGz.BGDatabase.BGFieldUnitySprite>(MetaDefault, new BansheeGz.BGDatabase.BGId(5331224761216287252ul, 7708265875658410385ul), () => { _ufle12jhs77_F_s_icon = null; }); } }
	private static BansheeGz.BGDatabase.BGFieldText _ufle12jhs77_F_t_korean;
	/// <summary>
	/// One BGFieldText per language. The F_t_* instance properties index these, so a column whose
	/// lookup fails affects every row's value for that language.
	/// </summary>
	public static BansheeGz.BGDatabase.BGFieldText _F_t_korean { get { return _ufle12jhs77_F_t_korean = _ufle12jhs77_F_t_korean ?? BansheeGz.BGDatabase.BGCodeGenUtils.GetField<BansheeGz.BGDatabase.BGFieldText>(MetaDefault, new BansheeGz.BGDatabase.BGId(5727163642055971442ul, 13534268763592838053ul), () => { _ufle12jhs77_F_t_korean = null; }); } }
	private static BansheeGz.BGDatabase.BGFieldText _ufle12jhs77_F_t_english;
	public static BansheeGz.BGDatabase.BGFieldText _F_t_english { get { return _ufle12jhs77_F_t_english = _ufle12jhs77_F_t_english ?? BansheeGz.BGDatabase.BGCodeGenUtils.GetField<BansheeGz.BGDatabase.BGFieldText>(MetaDefault, new BansheeGz.BGDatabase.BGId(5437699213508777317ul, 8637342750967913396ul), () => { _ufle12jhs77_F_t_english = null; }); } }
	private static BansheeGz.BGDatabase.BGFieldText _ufle12jhs77_F_t_chineseSimplified;
	public static BansheeGz.BGDatabase.BGFieldText _F_t_chineseSimplified { get { return _ufle12jhs77_F_t_chineseSimplified = _ufle12jhs77_F_t_chineseSimplified ?? BansheeGz.BGDatabase.BGCodeGenUtils.GetField<BansheeGz.BGDatabase.BGFieldText>(MetaDefault, new BansheeGz.BGDatabase.BGId(4766458617126989110ul, 12840740774806993816ul), () => { _ufle12jhs77_F_t_chineseSimplified = null; }); } }
	private static BansheeGz.BGDatabase.BGFieldText _ufle12jhs77_F_t_chineseTraditional;
	public static BansheeGz.BGDatabase.BGFieldText _F_t_chineseTraditional { get { return _ufle12jhs77_F_t_chineseTraditional = _ufle12jhs77_F_t_chineseTraditional ?? BansheeGz.BGDatabase.BGCodeGenUtils.GetField<BansheeGz.BGDatabase.BGFieldText>(MetaDefault, new BansheeGz.BGDatabase.BGId(5681441423570001227ul, 2059682377050784907ul), () => { _ufle12jhs77_F_t_chineseTraditional = null; }); } }
	private static BansheeGz.BGDatabase.BGFieldText _ufle12jhs77_F_t_russian;
	public static BansheeGz.BGDatabase.BGFieldText _F_t_russian { get { return _ufle12jhs77_F_t_russian = _ufle12jhs77_F_t_russian ?? BansheeGz.BGDatabase.BGCodeGenUtils.GetField<BansheeGz.BGDatabase.BGFieldText>(MetaDefault, new BansheeGz.BGDatabase.BGId(5721432701605823205ul, 1228718034049119914ul), () => { _ufle12jhs77_F_t_russian = null; }); } }
	private static BansheeGz.BGDatabase.BGFieldText _ufle12jhs77_F_t_german;
	public static BansheeGz.BGDatabase.BGFieldText _F_t_german { get { return _ufle12jhs77_F_t_german = _ufle12jhs77_F_t_german ?? BansheeGz.BGDatabase.BGCodeGenUtils.GetField<BansheeGz.BGDatabase.BGFieldText>(MetaDefault, new BansheeGz.BGDatabase.BGId(5032133403578230183ul, 9237595291592142766ul), () => { _ufle12jhs77_F_t_german = null; }); } }
	private static BansheeGz.BGDatabase.BGFieldText _ufle12jhs77_F_t_portuguese;
	public static BansheeGz.BGDatabase.BGFieldText _F_t_portuguese { get { return _ufle12jhs77_F_t_portuguese = _ufle12jhs77_F_t_portuguese ?? BansheeGz.BGDatabase.BGCodeGenUtils.GetField<BansheeGz.BGDatabase.BGFieldText>(MetaDefault, new BansheeGz.BGDatabase.BGId(4640620662079998009ul, 15166623667949871496ul), () => { _ufle12jhs77_F_t_portuguese = null; }); } }
	private static BansheeGz.BGDatabase.BGFieldText _ufle12jhs77_F_t_french;
	public static BansheeGz.BGDatabase.BGFieldText _F_t_french { get { return _ufle12jhs77_F_t_french = _ufle12jhs77_F_t_french ?? BansheeGz.BGDatabase.BGCodeGenUtils.GetField<BansheeGz.BGDatabase.BGFieldText>(MetaDefault, new BansheeGz.BGDatabase.BGId(4748340456886948738ul, 14805611685129634451ul), () => { _ufle12jhs77_F_t_french = null; }); } }
	private static BansheeGz.BGDatabase.BGFieldText _ufle12jhs77_F_t_spanish;
	public static BansheeGz.BGDatabase.BGFieldText _F_t_spanish { get { return _ufle12jhs77_F_t_spanish = _ufle12jhs77_F_t_spanish ?? BansheeGz.BGDatabase.BGCodeGenUtils.GetField<BansheeGz.BGDatabase.BGFieldText>(MetaDefault, new BansheeGz.BGDatabase.BGId(5025381360216813238ul, 1539779068393799311ul), () => { _ufle12jhs77_F_t_spanish = null; }); } }
	private static BansheeGz.BGDatabase.BGFieldText _ufle12jhs77_F_t_japanese;
	public static BansheeGz.BGDatabase.BGFieldText _F_t_japanese { get { return _ufle12jhs77_F_t_japanese = _ufle12jhs77_F_t_japanese ?? BansheeGz.BGDatabase.BGCodeGenUtils.GetField<BansheeGz.BGDatabase.BGFieldText>(MetaDefault, new BansheeGz.BGDatabase.BGId(5317487654905136392ul, 2570307926635801750ul), () => { _ufle12jhs77_F_t_japanese = null; }); } }
	#endregion Fields code

	#region Entity construction and lookup code
	/// <summary>
	/// The constructors are private, so outside code gets rows through the static NewEntity methods
	/// or through Factory. This constructor and the next use MetaDefault, which binds the row to
	/// this table and resolves the metadata if it is not cached.
	/// </summary>
	private C_SoulCode_name_DT() : base(MetaDefault) { }

	private C_SoulCode_name_DT(BansheeGz.BGDatabase.BGId id) : base(MetaDefault, id) { }

	/// <summary>
	/// This constructor and the next take any meta. Factory calls them so that a row is built for
	/// whatever meta it is given.
	/// </summary>
	private C_SoulCode_name_DT(BansheeGz.BGDatabase.BGMetaEntity meta) : base(meta) { }

	private C_SoulCode_name_DT(BansheeGz.BGDatabase.BGMetaEntity meta, BansheeGz.BGDatabase.BGId id) : base(meta, id) { }

	/// <summary>
	/// A null filter accepts every entity; otherwise each candidate is cast to this class before
	/// the filter sees it. The result is cast too, so the meta's rows must be instances of this
	/// class. A null result from the meta stays null through the cast.
	/// </summary>
	public static C_SoulCode_name_DT FindEntity(System.Predicate<C_SoulCode_name_DT> filter) { return (C_SoulCode_name_DT)MetaDefault.FindEntity(entity => filter == null || filter((C_SoulCode_name_DT)entity)); }

	/// <summary>
	/// result and sort are optional. They are passed unchanged to BGCodeGenUtils.FindEntities,
	/// which does the collecting and ordering for this meta.
	/// </summary>
	public static List<C_SoulCode_name_DT> FindEntities(System.Predicate<C_SoulCode_name_DT> filter, List<C_SoulCode_name_DT> result = null, System.Comparison<C_SoulCode_name_DT> sort = null) { return BGCodeGenUtils.FindEntities<C_SoulCode_name_DT>(MetaDefault, filter, result, sort); }

	/// <summary>
	/// Wraps each typed delegate in one that takes BGEntity and casts back to this class. A null
	/// filter or sort is passed on as null rather than wrapped, so the meta's own handling of a
	/// missing filter or order applies. The action is always wrapped and called once per visited
	/// entity.
	/// </summary>
	public static void ForEachEntity(System.Action<C_SoulCode_name_DT> action, System.Predicate<C_SoulCode_name_DT> filter = null, System.Comparison<C_SoulCode_name_DT> sort = null) { MetaDefault.ForEachEntity(entity => action((C_SoulCode_name_DT)entity), filter == null ? (System.Predicate<BansheeGz.BGDatabase.BGEntity>)null : entity => filter((C_SoulCode_name_DT)entity), sort == null ? (Comparison<BansheeGz.BGDatabase.BGEntity>)null : (e1, e2) => sort((C_SoulCode_name_DT)e1, (C_SoulCode_name_DT)e2)); }

	/// <summary>
	/// Looks up a row by its BGId and casts it to this class. A miss yields whatever the meta
	/// returns, and a null value passes through the cast as null.
	/// </summary>
	public static C_SoulCode_name_DT GetEntity(BGId entityId) { return (C_SoulCode_name_DT)MetaDefault.GetEntity(entityId); }

	/// <summary>
	/// Uses the meta's indexer, so the meta decides the valid positions and what happens when one
	/// is out of range. CountEntities gives the current number of rows.
	/// </summary>
	public static C_SoulCode_name_DT GetEntity(int index) { return (C_SoulCode_name_DT)MetaDefault[index]; }

	/// <summary>
	/// Looks up a row by its entity name, which is the value stored in the F_name column, and casts
	/// the result.
	/// </summary>
	public static C_SoulCode_name_DT GetEntity(string entityName) { return (C_SoulCode_name_DT)MetaDefault.GetEntity(entityName); }

	/// <summary>
	/// The meta creates the row and this method only casts it, so the cast holds only if the meta
	/// builds rows of this class.
	/// </summary>
	public static C_SoulCode_name_DT NewEntity() { return (C_SoulCode_name_DT)MetaDefault.NewEntity(); }

	/// <summary>
	/// Same as the overload above, except the caller supplies the new row's BGId.
	/// </summary>
	public static C_SoulCode_name_DT NewEntity(BansheeGz.BGDatabase.BGId entityId) { return (C_SoulCode_name_DT)MetaDefault.NewEntity(entityId); }

	/// <summary>
	/// The callback is wrapped in a NewEntityContext and receives the new row already cast to this
	/// class. BGMetaEntity decides at which point of creation the callback runs.
	/// </summary>
	public static C_SoulCode_name_DT NewEntity(System.Action<C_SoulCode_name_DT> callback) { return (C_SoulCode_name_DT)MetaDefault.NewEntity(new BansheeGz.BGDatabase.BGMetaEntity.NewEntityContext(entity => callback((C_SoulCode_name_DT)entity))); }
	#endregion Entity construction and lookup code

	#region Factory
	/// <summary>
	/// Holds one factory instance for each table class listed here, including this class's own
	/// Factory at _factory37_PFS. All of them are created when this class's static fields are
	/// initialized.
	/// </summary>
	static private readonly C_Character_stat_DT.Factory _factory0_PFS = new C_Character_stat_DT.Factory();
	static private readonly C_Enemy_DT.Factory _factory1_PFS = new C_Enemy_DT.Factory();
	static private readonly C_Enemy_set_DT.Factory _factory2_PFS = new C_Enemy_set_DT.Factory();
	static private readonly C_Encounter_DT.Factory _factory3_PFS = new C_Encounter_DT.Factory();
	static private readonly C_Wave_template_DT.Factory _factory4_PFS = new C_Wave_template_DT.Factory();
	static private readonly C_Spawn_waves_DT.Factory _factory5_PFS = new C_Spawn_waves_DT.Factory();
	static private readonly C_Spawn_DT.Factory _factory6_PFS = new C_Spawn_DT.Factory();
	static private readonly C_Infinite_mode_reward_DT.Factory _factory7_PFS = new C_Infinite_mode_reward_DT.Factory();
	static private readonly C_Relic_DT.Factory _factory8_PFS = new C_Relic_DT.Factory();
	static private readonly C_Addon_name_DT.Factory _factory9_PFS = new C_Addon_name_DT.Factory();
	static private readonly C_Addon_description_DT.Factory _factory10_PFS = new C_Addon_description_DT.Factory();
	static private readonly C_Stat_icon_name_DT.Factory _factory11_PFS = new C_Stat_icon_name_DT.Factory();
	static private readonly C_Stat_icon_description_DT.Factory _factory12_PFS = new C_Stat_icon_description_DT.Factory();
	static private readonly C_Addon_type_name_DT.Factory _factory13_PFS = new C_Addon_type_name_DT.Factory();
	static private readonly C_Weapon_name_DT.Factory _factory14_PFS = new C_Weapon_name_DT.Factory();
	static private readonly C_Map_name_DT.Factory _factory15_PFS = new C_Map_name_DT.Factory();
	static private readonly C_Map_description_DT.Factory _factory16_PFS = new C_Map_description_DT.Factory();
	static private readonly C_System_text_DT.Factory _factory17_PFS = new C_System_text_DT.Factory();
	static private readonly C_Weapon_info_DT.Factory _factory18_PFS = new C_Weapon_info_DT.Factory();
	static private readonly C_Relic_name_DT.Factory _factory19_PFS = new C_Relic_name_DT.Factory();
	static private readonly C_Relic_description_DT.Factory _factory20_PFS = new C_Relic_description_DT.Factory();
	static private readonly C_Meta_upgrade_name_DT.Factory _factory21_PFS = new C_Meta_upgrade_name_DT.Factory();
	static private readonly C_Meta_upgrade_description_DT.Factory _factory22_PFS = new C_Meta_upgrade_description_DT.Factory();
	static private readonly C_Avatar_name_DT.Factory _factory23_PFS = new C_Avatar_name_DT.Factory();
	static private readonly C_Avatar_description_DT.Factory _factory24_PFS = new C_Avatar_description_DT.Factory();
	static private readonly C_Avatar_gain_condition_DT.Factory _factory25_PFS = new C_Avatar_gain_condition_DT.Factory();
	static private readonly C_Boss_introduce_DT.Factory _factory26_PFS = new C_Boss_introduce_DT.Factory();
	static private readonly C_Loading_comment_DT.Factory _factory27_PFS = new C_Loading_comment_DT.Factory();
	static private readonly C_Addon_tooltip_description_DT.Factory _factory28_PFS = new C_Addon_tooltip_description_DT.Factory();
	static private readonly C_Weapon_tooltip_description_DT.Factory _factory29_PFS = new C_Weapon_tooltip_description_DT.Factory();
	static private readonly C_Weapon_upgradeName_DT.Factory _factory30_PFS = new C_Weapon_upgradeName_DT.Factory();
	static private readonly C_NPC_comment_DT.Factory _factory31_PFS = new C_NPC_comment_DT.Factory();
	static private readonly C_Weapon_upgradeDescription_DT.Factory _factory32_PFS = new C_Weapon_upgradeDescription_DT.Factory();
	static private readonly C_Meta_upgrade_price_DT.Factory _factory33_PFS = new C_Meta_upgrade_price_DT.Factory();
	static private readonly C_Addon_hacker_tooltip_DT.Factory _factory34_PFS = new C_Addon_hacker_tooltip_DT.Factory();
	static private readonly C_EXP_DT.Factory _factory35_PFS = new C_EXP_DT.Factory();
	static private readonly C_Security_system_text_DT.Factory _factory36_PFS = new C_Security_system_text_DT.Factory();
	static private readonly C_SoulCode_name_DT.Factory _factory37_PFS = new C_SoulCode_name_DT.Factory();
	static private readonly C_SoulCode_description_DT.Factory _factory38_PFS = new C_SoulCode_description_DT.Factory();
	static private readonly C_LoadingPage_tips_DT.Factory _factory39_PFS = new C_LoadingPage_tips_DT.Factory();
	static private readonly C_SoulCode_price_DT.Factory _factory40_PFS = new C_SoulCode_price_DT.Factory();
	static private readonly C_Dictionary_DT.Factory _factory41_PFS = new C_Dictionary_DT.Factory();
	static private readonly C_Addon_tag_DT.Factory _factory42_PFS = new C_Addon_tag_DT.Factory();
	static private readonly C_Tag_name_DT.Factory _factory43_PFS = new C_Tag_name_DT.Factory();
	static private readonly C_Tag_description_DT.Factory _factory44_PFS = new C_Tag_description_DT.Factory();
	static private readonly C_SoulGem_description_DT.Factory _factory45_PFS = new C_SoulGem_description_DT.Factory();
	static private readonly C_Relic_sub_descripition.Factory _factory46_PFS = new C_Relic_sub_descripition.Factory();
	static private readonly C_GM_mail_name_DT.Factory _factory47_PFS = new C_GM_mail_name_DT.Factory();
	static private readonly C_GM_mail_content_DT.Factory _factory48_PFS = new C_GM_mail_content_DT.Factory();
	static private readonly C_GM_target_info_name_DT.Factory _factory49_PFS = new C_GM_target_info_name_DT.Factory();
	static private readonly C_GM_target_info_content_DT.Factory _factory50_PFS = new C_GM_target_info_content_DT.Factory();
	static private readonly C_GM_enemy_name_DT.Factory _factory51_PFS = new C_GM_enemy_name_DT.Factory();
	static private readonly C_GM_enemy_content_DT.Factory _factory52_PFS = new C_GM_enemy_content_DT.Factory();
	static private readonly C_GM_coworker_name_DT.Factory _factory53_PFS = new C_GM_coworker_name_DT.Factory();
	static private readonly C_GM_coworker_content_DT.Factory _factory54_PFS = new C_GM_coworker_content_DT.Factory();
	//Unity factory code
	public class Factory : EntityFactory
	{
		/// <summary>
		/// Implements EntityFactory by mapping both overloads onto the private constructors that
		/// take a meta. Being nested, this class may call those constructors.
		/// </summary>
		public BGEntity NewEntity(BGMetaEntity meta) { return new C_SoulCode_name_DT(meta); }
		/// <summary>
		/// Passes the given BGId to the base constructor together with the meta, instead of letting
		/// the base constructor assign one.
		/// </summary>
		public BGEntity NewEntity(BGMetaEntity meta, BGId id) { return new C_SoulCode_name_DT(meta, id); }
	}
	#endregion Factory code
}
