/*
 * Wraps one BGDatabase table whose rows hold an entity name and ten text columns, one per
 * language, as a typed C# class. The table's meta and each column's field object are looked up
 * lazily by a fixed BGId, cached in private static fields, and passed a delegate that sets the
 * cache back to null so the next access looks it up again. Instance properties read and write this
 * row's cell by passing the row's Index to those field objects. Static lookup, iteration and
 * creation methods forward to MetaDefault and cast the returned BGEntity to this type. The nested
 * Factory builds rows of this class, and a block of static readonly factories for many row classes
 * is created when this type is initialized.
 */
using BansheeGz.BGDatabase;
using MoreMountains.Tools;
using System;
using System.Reflection;
using System.Collections.Generic;
using Object = System.Object;

/// <summary>
/// Each instance is one row of the table behind MetaDefault; it stores no column values itself, and
/// every property goes through a static field object shared by all rows.
/// </summary>
public class C_Addon_tag_DT  : BGEntity{
	/// <summary>
	/// Cache for the table meta; it stays null until MetaDefault is first read, and it returns to
	/// null whenever the delegate given to GetMeta is invoked.
	/// </summary>
	private static BGMetaRow _metaDefault;
	/// <summary>
	/// The ?? returns the cached meta when present; otherwise GetMeta resolves it by this BGId, the
	/// result is stored, and the reset delegate is handed over in the same call. Every static
	/// member below, including CountEntities, each _F_ accessor, the lookups and the two private
	/// constructors without a meta argument, goes through this property first.
	/// </summary>
	public static BGMetaRow MetaDefault => _metaDefault ?? (_metaDefault = BGCodeGenUtils.GetMeta<BGMetaRow>(new BGId(5374836262784355198L,16406044705435508385L), delegate{_metaDefault = null;}));

	/// <summary>
	/// Caches for the column field objects, one per column; each is filled by its matching _F_
	/// accessor below and cleared by that accessor's own reset delegate.
	/// </summary>
	private static BansheeGz.BGDatabase.BGFieldEntityName _ufle12jhs77_F_name;
	private static BansheeGz.BGDatabase.BGFieldText _ufle12jhs77_F_t_korean;
	private static BansheeGz.BGDatabase.BGFieldText _ufle12jhs77_F_t_english;
	private static BansheeGz.BGDatabase.BGFieldText _ufle12jhs77_F_t_chineseSimplified;
	private static BansheeGz.BGDatabase.BGFieldText _ufle12jhs77_F_t_chineseTraditional;
	private static BansheeGz.BGDatabase.BGFieldText _ufle12jhs77_F_t_russian;
	private static BansheeGz.BGDatabase.BGFieldText _ufle12jhs77_F_t_german;
	private static BansheeGz.BGDatabase.BGFieldText _ufle12jhs77_F_t_portuguese;
	private static BansheeGz.BGDatabase.BGFieldText _ufle12jhs77_F_t_french;
	private static BansheeGz.BGDatabase.BGFieldText _ufle12jhs77_F_t_spanish;
	private static BansheeGz.BGDatabase.BGFieldText _ufle12jhs77_F_t_japanese;

	/// <summary>
	/// Static shortcut to the Events of BGRepo.I, so callers can reach that object through this
	/// class.
	/// </summary>
	public static BGRepoEvents Events => BGRepo.I.Events;

	/// <summary>
	/// Reading this resolves MetaDefault first if it is not cached yet, then returns its row count.
	/// </summary>
	public static int CountEntities => MetaDefault.CountEntities;

	/// <summary>
	/// Entity-name column: the getter passes this row's Index to the shared field object and
	/// returns that cell, and the setter writes the value into the same cell.
	/// </summary>
	public string F_name{
			get => _F_name[Index];
			set => _F_name[Index] = value;
	}
	/// <summary>
	/// The ten language properties below follow one pattern: each access reads the static _F_
	/// accessor, which may trigger the lazy lookup, and indexes it with this row's Index.
	/// </summary>
	public string F_t_korean{
			get => _F_t_korean[Index];
			set => _F_t_korean[Index] = value;
	}
	public string F_t_english{
			get => _F_t_english[Index];
			set => _F_t_english[Index] = value;
	}
	public string F_t_chineseSimplified{
			get => _F_t_chineseSimplified[Index];
			set => _F_t_chineseSimplified[Index] = value;
	}
	public string F_t_chineseTraditional{
			get => _F_t_chineseTraditional[Index];
			set => _F_t_chineseTraditional[Index] = value;
	}
	public string F_t_russian{
			get => _F_t_russian[Index];
			set => _F_t_russian[Index] = value;
	}
	public string F_t_german{
			get => _F_t_german[Index];
			set => _F_t_german[Index] = value;
	}
	public string F_t_portuguese{
			get => _F_t_portuguese[Index];
			set => _F_t_portuguese[Index] = value;
	}
	public string F_t_french{
			get => _F_t_french[Index];
			set => _F_t_french[Index] = value;
	}
	public string F_t_spanish{
			get => _F_t_spanish[Index];
			set => _F_t_spanish[Index] = value;
	}
	public string F_t_japanese{
			get => _F_t_japanese[Index];
			set => _F_t_japanese[Index] = value;
	}
	/// <summary>
	/// The field is resolved inside MetaDefault, so the table meta is always looked up before any
	/// column; a column BGId is searched only within this table's meta.
	/// </summary>
	public static BansheeGz.BGDatabase.BGFieldEntityName _F_name => _ufle12jhs77_F_name ?? (_ufle12jhs77_F_name = BGCodeGenUtils.GetField<BansheeGz.BGDatabase.BGFieldEntityName>(MetaDefault, new BGId(5591370751417729483L,16897803669378627253L), delegate{_ufle12jhs77_F_name = null;}));
	/// <summary>
	/// Korean text column; the same lazy cache-or-lookup steps as the name column, each with its
	/// own BGId and reset delegate.
	/// </summary>
	public static BansheeGz.BGDatabase.BGFieldText _F_t_korean => _ufle12jhs77_F_t_korean ?? (_ufle12jhs77_F_t_korean = BGCodeGenUtils.GetField<BansheeGz.BGDatabase.BGFieldText>(MetaDefault, new BGId(5475738541327934558L,10832721101315303819L), delegate{_ufle12jhs77_F_t_korean = null;}));
	public static BansheeGz.BGDatabase.BGFieldText _F_t_english => _ufle12jhs77_F_t_english ?? (_ufle12jhs77_F_t_english = BGCodeGenUtils.GetField<BansheeGz.BGDatabase.BGFieldText>(MetaDefault, new BGId(5540635955448023857L,6946664655140173215L), delegate{_ufle12jhs77_F_t_english = null;}));
	public static BansheeGz.BGDatabase.BGFieldText _F_t_chineseSimplified => _ufle12jhs77_F_t_chineseSimplified ?? (_ufle12jhs77_F_t_chineseSimplified = BGCodeGenUtils.GetField<BansheeGz.BGDatabase.BGFieldText>(MetaDefault, new BGId(4796099507530280342L,592860784518582925L), delegate{_ufle12jhs77_F_t_chineseSimplified = null;}));
	public static BansheeGz.BGDatabase.BGFieldText _F_t_chineseTraditional => _ufle12jhs77_F_t_chineseTraditional ?? (_ufle12jhs77_F_t_chineseTraditional = BGCodeGenUtils.GetField<BansheeGz.BGDatabase.BGFieldText>(MetaDefault, new BGId(5458629487307448287L,2435966341098097071L), delegate{_ufle12jhs77_F_t_chineseTraditional = null;}));
	public static BansheeGz.BGDatabase.BGFieldText _F_t_russian => _ufle12jhs77_F_t_russian ?? (_ufle12jhs77_F_t_russian = BGCodeGenUtils.GetField<BansheeGz.BGDatabase.BGFieldText>(MetaDefault, new BGId(5264123326419631128L,8625013325832351677L), delegate{_ufle12jhs77_F_t_russian = null;}));
	public static BansheeGz.BGDatabase.BGFieldText _F_t_german => _ufle12jhs77_F_t_german ?? (_ufle12jhs77_F_t_german = BGCodeGenUtils.GetField<BansheeGz.BGDatabase.BGFieldText>(MetaDefault, new BGId(5505621312057790391L,1945993315170793916L), delegate{_ufle12jhs77_F_t_german = null;}));
	public static BansheeGz.BGDatabase.BGFieldText _F_t_portuguese => _ufle12jhs77_F_t_portuguese ?? (_ufle12jhs77_F_t_portuguese = BGCodeGenUtils.GetField<BansheeGz.BGDatabase.BGFieldText>(MetaDefault, new BGId(5350721138248749384L,10177955899892572050L), delegate{_ufle12jhs77_F_t_portuguese = null;}));
	public static BansheeGz.BGDatabase.BGFieldText _F_t_french => _ufle12jhs77_F_t_french ?? (_ufle12jhs77_F_t_french = BGCodeGenUtils.GetField<BansheeGz.BGDatabase.BGFieldText>(MetaDefault, new BGId(5225621350322932950L,11396063218494492545L), delegate{_ufle12jhs77_F_t_french = null;}));
	public static BansheeGz.BGDatabase.BGFieldText _F_t_spanish => _ufle12jhs77_F_t_spanish ?? (_ufle12jhs77_F_t_spanish = BGCodeGenUtils.GetField<BansheeGz.BGDatabase.BGFieldText>(MetaDefault, new BGId(4836802627413429373L,16563283636165072047L), delegate{_ufle12jhs77_F_t_spanish = null;}));
	/// <summary>
	/// Japanese text column, the last of the ten language columns; the lookup and reset follow the
	/// same steps as the accessors above it.
	/// </summary>
	public static BansheeGz.BGDatabase.BGFieldText _F_t_japanese => _ufle12jhs77_F_t_japanese ?? (_ufle12jhs77_F_t_japanese = BGCodeGenUtils.GetField<BansheeGz.BGDatabase.BGFieldText>(MetaDefault, new BGId(4704262394675045972L,14107043189887383710L), delegate{_ufle12jhs77_F_t_japanese = null;}));

	/// <summary>
	/// Builds rows of this class from a given meta, with or without an id, which lets code that
	/// only holds a BGMetaEntity create instances of this class despite the private constructors.
	/// </summary>
	public class Factory : BGEntity.EntityFactory {
		public BGEntity NewEntity(BGMetaEntity meta) => new C_Addon_tag_DT(meta);
		public BGEntity NewEntity(BGMetaEntity meta, BGId id) => new C_Addon_tag_DT(meta, id);
	}
	/// <summary>
	/// Private constructors: the two without a meta bind the row to MetaDefault, while the two with
	/// one use the meta they receive, which is the path the Factory takes.
	/// </summary>
	private C_Addon_tag_DT() : base(MetaDefault){}
	private C_Addon_tag_DT(BGId id) : base(MetaDefault, id){}
	private C_Addon_tag_DT(BGMetaEntity meta) : base(meta){}
	private C_Addon_tag_DT(BGMetaEntity meta, BGId id) : base(meta, id){}
	/// <summary>
	/// A null filter matches every row; otherwise each row is cast to this type before the
	/// predicate runs, and the match returned by MetaDefault.FindEntity is cast back.
	/// </summary>
	public static C_Addon_tag_DT FindEntity(Predicate<C_Addon_tag_DT> filter) => 
		(C_Addon_tag_DT) MetaDefault.FindEntity(entity => filter == null || filter((C_Addon_tag_DT)entity));

	/// <summary>
	/// Forwards filter, an optional list to fill and an optional sort to
	/// BGCodeGenUtils.FindEntities for this table's meta, returning its typed list.
	/// </summary>
	public static List<C_Addon_tag_DT> FindEntities(Predicate<C_Addon_tag_DT> filter, List<C_Addon_tag_DT> result = null, Comparison<C_Addon_tag_DT> sort = null) => 
		BGCodeGenUtils.FindEntities<C_Addon_tag_DT>(MetaDefault, filter, result, sort);

	/// <summary>
	/// The action is always wrapped in a casting lambda, but a null filter or sort is passed on as
	/// null instead of wrapped, so MetaDefault receives null for it rather than a delegate that
	/// would call a null predicate.
	/// </summary>
	public static void ForEachEntity(Action<C_Addon_tag_DT> action, Predicate<C_Addon_tag_DT> filter = null, Comparison<C_Addon_tag_DT> sort = null) => 
		MetaDefault.ForEachEntity(entity => action((C_Addon_tag_DT) entity), filter == null ? (Predicate<BGEntity>) null : entity => filter((C_Addon_tag_DT) entity),
			sort == null ? (Comparison<BGEntity>) null : (e1, e2) => sort((C_Addon_tag_DT)e1, (C_Addon_tag_DT)e2));

	/// <summary>
	/// Looks a row up by its BGId through MetaDefault and casts the result to this type.
	/// </summary>
	public static C_Addon_tag_DT GetEntity(BGId entityId) => 
		(C_Addon_tag_DT) MetaDefault.GetEntity(entityId);

	/// <summary>
	/// Uses the meta's indexer, so index is a row position in the table, not an id; range handling
	/// is left to that indexer.
	/// </summary>
	public static C_Addon_tag_DT GetEntity(int index) => (C_Addon_tag_DT) MetaDefault[index];
	/// <summary>
	/// Looks a row up by its entity name, the value held in the F_name column.
	/// </summary>
	public static C_Addon_tag_DT GetEntity(string entityName) => 
		(C_Addon_tag_DT) MetaDefault.GetEntity(entityName);

	/// <summary>
	/// Adds a new row through MetaDefault; the cast holds when MetaDefault creates rows of this
	/// class.
	/// </summary>
	public static C_Addon_tag_DT NewEntity() => (C_Addon_tag_DT) MetaDefault.NewEntity();
	public static C_Addon_tag_DT NewEntity(BGId entityId) => 
		(C_Addon_tag_DT) MetaDefault.NewEntity(entityId);

	/// <summary>
	/// The callback goes into a NewEntityContext wrapped in a lambda that casts the new entity to
	/// this type before invoking it.
	/// </summary>
	public static C_Addon_tag_DT NewEntity(Action<C_Addon_tag_DT> callback) => 
		(C_Addon_tag_DT) MetaDefault.NewEntity(new BGMetaEntity.NewEntityContext(entity => callback((C_Addon_tag_DT)entity)));

	/// <summary>
	/// Static readonly, so each of these factory instances is created during this type's static
	/// initialization, before any static member of this class is first used.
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
	/// <summary>
	/// The list includes this class's own Factory alongside those of the other row classes.
	/// </summary>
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
	/// <summary>
	/// Final entry of the block; all factories from _factory0_PFS to _factory54_PFS are created
	/// whenever this class initializes, whichever member triggers that.
	/// </summary>
	private static readonly C_GM_coworker_content_DT.Factory _factory54_PFS = new C_GM_coworker_content_DT.Factory();
}
