/*
 * Wraps one BGDatabase table, whose rows have a name, a sprite icon, ten localized text columns
 * and a bool flag, in a typed entity class. The table's meta and each column's field object are
 * found lazily by fixed BGId through BGCodeGenUtils and cached in static fields. Each lookup also
 * hands over a callback that clears its cache, so a later access resolves it again. Instance
 * properties read or write a column's value at this entity's Index through those cached fields.
 * Static methods pass lookup, iteration and creation on to MetaDefault and cast the BGEntity
 * results to this type.
 */
using System;
using System.Collections.Generic;
using BansheeGz.BGDatabase;
using UnityEngine;

// Entity: Addon
public partial class C_Addon_name_DT:BGEntity
{
	#region Meta
	/// <summary>
	/// Cached table meta; it is null until the first MetaDefault read and again after the reset
	/// callback passed to GetMeta runs.
	/// </summary>
	private static BGMetaRow _metaDefault;
	/// <summary>
	/// The ?? runs GetMeta only while the cache is null, and the assignment inside the parentheses
	/// both stores the result and yields it, so repeated reads cost one null check.
	/// </summary>
	public static BGMetaRow MetaDefault => _metaDefault ?? (_metaDefault=BGCodeGenUtils.GetMeta<BGMetaRow>(new BGId(5527506531148530295L, 15035075399719648686L), ()=>_metaDefault=null));
	/// <summary>
	/// This returns the events of the whole BGRepo.I repository, so handlers subscribed through it
	/// are not limited to this table.
	/// </summary>
	public static BGRepoEvents Events => BGRepo.I.Events;
	/// <summary>
	/// Reading this count forces MetaDefault to resolve if it has not been resolved yet.
	/// </summary>
	public static int CountEntities => MetaDefault.CountEntities;
	#endregion
	#region Fields
	/// <summary>
	/// The name is stored in the table's entity-name field, indexed by this row's Index, so a get
	/// or set touches only this row's slot.
	/// </summary>
	public string F_name
	{
		get { return _F_name[Index]; }
		set { _F_name[Index] = value; }
	}
	/// <summary>
	/// Read-only: the icon has no setter here, so changing it has to go through _F_icon directly.
	/// </summary>
	public Sprite F_icon => _F_icon[Index];
	/// <summary>
	/// Cache for the name field object; the reset callback passed to GetField sets it back to null.
	/// </summary>
	private static BGFieldEntityName _ufle12jhs77_F_name;
	/// <summary>
	/// The field is looked up by its BGId inside MetaDefault, so the first access to any column
	/// also resolves the meta before the field.
	/// </summary>
	public static BGFieldEntityName _F_name => _ufle12jhs77_F_name ?? (_ufle12jhs77_F_name=BGCodeGenUtils.GetField<BGFieldEntityName>(MetaDefault, new BGId(5748113582526543792L, 1617267005178589593L), ()=>_ufle12jhs77_F_name=null));
	private static BGFieldUnitySprite _ufle12jhs77_F_icon;
	public static BGFieldUnitySprite _F_icon => _ufle12jhs77_F_icon ?? (_ufle12jhs77_F_icon=BGCodeGenUtils.GetField<BGFieldUnitySprite>(MetaDefault, new BGId(5566840935470547880L, 14910607695289781648L), ()=>_ufle12jhs77_F_icon=null));
	/// <summary>
	/// Each translated text property follows the same pattern: it resolves its static field object,
	/// then reads or writes the slot at Index.
	/// </summary>
	public string F_t_korean
	{
		get { return _F_t_korean[Index]; }
		set { _F_t_korean[Index] = value; }
	}
	public string F_t_english
	{
		get { return _F_t_english[Index]; }
		set { _F_t_english[Index] = value; }
	}
	public string F_t_chineseSimplified
	{
		get { return _F_t_chineseSimplified[Index]; }
		set { _F_t_chineseSimplified[Index] = value; }
	}
	public string F_t_chineseTraditional
	{
		get { return _F_t_chineseTraditional[Index]; }
		set { _F_t_chineseTraditional[Index] = value; }
	}
	public string F_t_russian
	{
		get { return _F_t_russian[Index]; }
		set { _F_t_russian[Index] = value; }
	}
	public string F_t_german
	{
		get { return _F_t_german[Index]; }
		set { _F_t_german[Index] = value; }
	}
	public string F_t_portuguese
	{
		get { return _F_t_portuguese[Index]; }
		set { _F_t_portuguese[Index] = value; }
	}
	public string F_t_french
	{
		get { return _F_t_french[Index]; }
		set { _F_t_french[Index] = value; }
	}
	public string F_t_spanish
	{
		get { return _F_t_spanish[Index]; }
		set { _F_t_spanish[Index] = value; }
	}
	public string F_t_japanese
	{
		get { return _F_t_japanese[Index]; }
		set { _F_t_japanese[Index] = value; }
	}
	/// <summary>
	/// Bool column stored per row like the text columns; it uses BGFieldBool instead of
	/// BGFieldText.
	/// </summary>
	public bool F_is_dash_addon
	{
		get { return _F_is_dash_addon[Index]; }
		set { _F_is_dash_addon[Index] = value; }
	}
	/// <summary>
	/// One nullable static cache per text column; each is filled on first use and cleared by its
	/// own reset lambda.
	/// </summary>
	private static BGFieldText _ufle12jhs77_F_t_korean;
	public static BGFieldText _F_t_korean => _ufle12jhs77_F_t_korean ?? (_ufle12jhs77_F_t_korean=BGCodeGenUtils.GetField<BGFieldText>(MetaDefault, new BGId(5567472959956439839L, 10306856404064208810L), ()=>_ufle12jhs77_F_t_korean=null));
	private static BGFieldText _ufle12jhs77_F_t_english;
	public static BGFieldText _F_t_english => _ufle12jhs77_F_t_english ?? (_ufle12jhs77_F_t_english=BGCodeGenUtils.GetField<BGFieldText>(MetaDefault, new BGId(5500061277891199384L, 6597283390879337384L), ()=>_ufle12jhs77_F_t_english=null));
	private static BGFieldText _ufle12jhs77_F_t_chineseSimplified;
	public static BGFieldText _F_t_chineseSimplified => _ufle12jhs77_F_t_chineseSimplified ?? (_ufle12jhs77_F_t_chineseSimplified=BGCodeGenUtils.GetField<BGFieldText>(MetaDefault, new BGId(5183265139861589740L, 17856486911754402692L), ()=>_ufle12jhs77_F_t_chineseSimplified=null));
	private static BGFieldText _ufle12jhs77_F_t_chineseTraditional;
	public static BGFieldText _F_t_chineseTraditional => _ufle12jhs77_F_t_chineseTraditional ?? (_ufle12jhs77_F_t_chineseTraditional=BGCodeGenUtils.GetField<BGFieldText>(MetaDefault, new BGId(5685491996531381351L, 1961847882984412856L), ()=>_ufle12jhs77_F_t_chineseTraditional=null));
	private static BGFieldText _ufle12jhs77_F_t_russian;
	public static BGFieldText _F_t_russian => _ufle12jhs77_F_t_russian ?? (_ufle12jhs77_F_t_russian=BGCodeGenUtils.GetField<BGFieldText>(MetaDefault, new BGId(5493582796291313638L, 13053319727071950254L), ()=>_ufle12jhs77_F_t_russian=null));
	private static BGFieldText _ufle12jhs77_F_t_german;
	public static BGFieldText _F_t_german => _ufle12jhs77_F_t_german ?? (_ufle12jhs77_F_t_german=BGCodeGenUtils.GetField<BGFieldText>(MetaDefault, new BGId(5316998291597827161L, 12987835187563642759L), ()=>_ufle12jhs77_F_t_german=null));
	private static BGFieldText _ufle12jhs77_F_t_portuguese;
	public static BGFieldText _F_t_portuguese => _ufle12jhs77_F_t_portuguese ?? (_ufle12jhs77_F_t_portuguese=BGCodeGenUtils.GetField<BGFieldText>(MetaDefault, new BGId(5208189019445257100L, 13221205745124969355L), ()=>_ufle12jhs77_F_t_portuguese=null));
	private static BGFieldText _ufle12jhs77_F_t_french;
	public static BGFieldText _F_t_french => _ufle12jhs77_F_t_french ?? (_ufle12jhs77_F_t_french=BGCodeGenUtils.GetField<BGFieldText>(MetaDefault, new BGId(4799887539194721526L, 588069420409515905L), ()=>_ufle12jhs77_F_t_french=null));
	private static BGFieldText _ufle12jhs77_F_t_spanish;
	public static BGFieldText _F_t_spanish => _ufle12jhs77_F_t_spanish ?? (_ufle12jhs77_F_t_spanish=BGCodeGenUtils.GetField<BGFieldText>(MetaDefault, new BGId(5715449118928126040L, 8838978945206823333L), ()=>_ufle12jhs77_F_t_spanish=null));
	private static BGFieldText _ufle12jhs77_F_t_japanese;
	public static BGFieldText _F_t_japanese => _ufle12jhs77_F_t_japanese ?? (_ufle12jhs77_F_t_japanese=BGCodeGenUtils.GetField<BGFieldText>(MetaDefault, new BGId(4709274097528798157L, 7722149829529544588L), ()=>_ufle12jhs77_F_t_japanese=null));
	private static BGFieldBool _ufle12jhs77_F_is_dash_addon;
	/// <summary>
	/// Same lazy, resettable lookup as the other fields, typed as BGFieldBool so the instance
	/// property gets and sets a bool.
	/// </summary>
	public static BGFieldBool _F_is_dash_addon => _ufle12jhs77_F_is_dash_addon ?? (_ufle12jhs77_F_is_dash_addon=BGCodeGenUtils.GetField<BGFieldBool>(MetaDefault, new BGId(4795270376376073266L, 9714215025668882309L), ()=>_ufle12jhs77_F_is_dash_addon=null));
	#endregion
	#region Factory
	// Internal factory used by repo during deserialization
	public class Factory:BGEntity.EntityFactory{public BGEntity NewEntity(BGMetaEntity meta){return new C_Addon_name_DT(meta);}public BGEntity NewEntity(BGMetaEntity meta,BGId id){return new C_Addon_name_DT(meta,id);}}
	// Factories found in constants
	private static readonly C_Character_stat_DT.Factory _factory0_PFS=new C_Character_stat_DT.Factory();
	/// <summary>
	/// These static readonly factory instances, one per generated table type, are created when this
	/// class's static fields are initialized, whichever member first triggers that.
	/// </summary>
	private static readonly C_Enemy_DT.Factory _factory1_PFS=new C_Enemy_DT.Factory();
	private static readonly C_Enemy_set_DT.Factory _factory2_PFS=new C_Enemy_set_DT.Factory();
	private static readonly C_Encounter_DT.Factory _factory3_PFS=new C_Encounter_DT.Factory();
	private static readonly C_Wave_template_DT.Factory _factory4_PFS=new C_Wave_template_DT.Factory();
	private static readonly C_Spawn_waves_DT.Factory _factory5_PFS=new C_Spawn_waves_DT.Factory();
	private static readonly C_Spawn_DT.Factory _factory6_PFS=new C_Spawn_DT.Factory();
	private static readonly C_Infinite_mode_reward_DT.Factory _factory7_PFS=new C_Infinite_mode_reward_DT.Factory();
	private static readonly C_Relic_DT.Factory _factory8_PFS=new C_Relic_DT.Factory();
	/// <summary>
	/// This class's own nested Factory is in the list too, so a second instance exists beside any
	/// that the repository creates.
	/// </summary>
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
	#endregion
	#region ctors
	/// <summary>
	/// The constructors are private, so outside code creates rows through the static NewEntity
	/// methods or the nested Factory. These two bind the row to MetaDefault.
	/// </summary>
	private C_Addon_name_DT():base(MetaDefault){}
	private C_Addon_name_DT(BGId id):base(MetaDefault,id){}
	/// <summary>
	/// The nested Factory calls these overloads, which take the meta explicitly instead of reading
	/// MetaDefault.
	/// </summary>
	private C_Addon_name_DT(BGMetaEntity meta):base(meta){}
	private C_Addon_name_DT(BGMetaEntity meta,BGId id):base(meta,id){}
	#endregion
	#region static methods
	/// <summary>
	/// A null filter is turned into a predicate that matches every entity. The base result is cast
	/// to this type, and when no entity is found the cast of null yields null.
	/// </summary>
	public static C_Addon_name_DT FindEntity(Predicate<C_Addon_name_DT> filter){return (C_Addon_name_DT)MetaDefault.FindEntity(entity=>filter==null || filter((C_Addon_name_DT)entity));}
	/// <summary>
	/// The optional result list and sort are passed on unchanged to BGCodeGenUtils.FindEntities.
	/// </summary>
	public static List<C_Addon_name_DT> FindEntities(Predicate<C_Addon_name_DT> filter, List<C_Addon_name_DT> result = null, Comparison<C_Addon_name_DT> sort=null){return BGCodeGenUtils.FindEntities(MetaDefault,filter, result, sort);}
	/// <summary>
	/// A null filter or sort stays null instead of being wrapped, so the meta applies none. The
	/// action is called with no null check, so it must be non-null.
	/// </summary>
	public static void ForEachEntity(Action<C_Addon_name_DT> action, Predicate<C_Addon_name_DT> filter = null, Comparison<C_Addon_name_DT> sort=null){MetaDefault.ForEachEntity(entity=>action((C_Addon_name_DT)entity), filter==null ?null : entity=>filter((C_Addon_name_DT)entity),sort==null ?null:(e1,e2)=>sort((C_Addon_name_DT)e1,(C_Addon_name_DT)e2));}
	/// <summary>
	/// Lookup by BGId; the cast assumes MetaDefault holds only instances of this type.
	/// </summary>
	public static C_Addon_name_DT GetEntity(BGId entityId){return (C_Addon_name_DT)MetaDefault.GetEntity(entityId);}
	/// <summary>
	/// Looks up by position through the meta's indexer; range handling is left to that indexer.
	/// </summary>
	public static C_Addon_name_DT GetEntity(int index){return (C_Addon_name_DT)MetaDefault[index];}
	/// <summary>
	/// Looks up by the entity name, the value that F_name reads and writes.
	/// </summary>
	public static C_Addon_name_DT GetEntity(string entityName){return (C_Addon_name_DT)MetaDefault.GetEntity(entityName);}
	/// <summary>
	/// The new row is created by MetaDefault and cast back to this type.
	/// </summary>
	public static C_Addon_name_DT NewEntity(){return (C_Addon_name_DT)MetaDefault.NewEntity();}
	public static C_Addon_name_DT NewEntity(BGId entityId) {return (C_Addon_name_DT)MetaDefault.NewEntity(entityId);}
	/// <summary>
	/// The callback is wrapped so it gets the typed entity. Because it is invoked without a null
	/// check, passing null fails once the meta calls it.
	/// </summary>
	public static C_Addon_name_DT NewEntity(Action<C_Addon_name_DT> callback){ return (C_Addon_name_DT)MetaDefault.NewEntity(new BGMetaEntity.NewEntityContext(entity=>callback((C_Addon_name_DT)entity)));}
	#endregion
}
