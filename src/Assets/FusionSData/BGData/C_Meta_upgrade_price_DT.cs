/*
 * Defines a BGDatabase row type for one table whose rows carry a name, a list of ints and two
 * lists of floats. Table and field metadata are looked up by fixed BGId values on first use and
 * cached in static fields. Each cache is cleared through a callback handed to BGCodeGenUtils, so
 * the next access repeats the lookup. Instance properties read and write a row's values by passing
 * the entity's Index to those shared field objects. Static helpers forward queries and creation to
 * the cached table meta and cast each BGEntity they get back to this type.
 */
using System;
using System.Collections.Generic;
using BansheeGz.BGDatabase;

[Serializable]
public class C_Meta_upgrade_price_DT: BGEntity{

	#region Features infrastructure

	/// <summary>
	/// Fifty-five factory instances, one per row type including this one, are built once when this
	/// class's static fields initialize; none of them is read anywhere in this class.
	/// </summary>
	static readonly C_Character_stat_DT.Factory _factory0_PFS=new C_Character_stat_DT.Factory();
	static readonly C_Enemy_DT.Factory _factory1_PFS=new C_Enemy_DT.Factory();
	static readonly C_Enemy_set_DT.Factory _factory2_PFS=new C_Enemy_set_DT.Factory();
	static readonly C_Encounter_DT.Factory _factory3_PFS=new C_Encounter_DT.Factory();
	static readonly C_Wave_template_DT.Factory _factory4_PFS=new C_Wave_template_DT.Factory();
	static readonly C_Spawn_waves_DT.Factory _factory5_PFS=new C_Spawn_waves_DT.Factory();
	static readonly C_Spawn_DT.Factory _factory6_PFS=new C_Spawn_DT.Factory();
	static readonly C_Infinite_mode_reward_DT.Factory _factory7_PFS=new C_Infinite_mode_reward_DT.Factory();
	static readonly C_Relic_DT.Factory _factory8_PFS=new C_Relic_DT.Factory();
	static readonly C_Addon_name_DT.Factory _factory9_PFS=new C_Addon_name_DT.Factory();
	static readonly C_Addon_description_DT.Factory _factory10_PFS=new C_Addon_description_DT.Factory();
	static readonly C_Stat_icon_name_DT.Factory _factory11_PFS=new C_Stat_icon_name_DT.Factory();
	static readonly C_Stat_icon_description_DT.Factory _factory12_PFS=new C_Stat_icon_description_DT.Factory();
	static readonly C_Addon_type_name_DT.Factory _factory13_PFS=new C_Addon_type_name_DT.Factory();
	static readonly C_Weapon_name_DT.Factory _factory14_PFS=new C_Weapon_name_DT.Factory();
	static readonly C_Map_name_DT.Factory _factory15_PFS=new C_Map_name_DT.Factory();
	static readonly C_Map_description_DT.Factory _factory16_PFS=new C_Map_description_DT.Factory();
	static readonly C_System_text_DT.Factory _factory17_PFS=new C_System_text_DT.Factory();
	static readonly C_Weapon_info_DT.Factory _factory18_PFS=new C_Weapon_info_DT.Factory();
	static readonly C_Relic_name_DT.Factory _factory19_PFS=new C_Relic_name_DT.Factory();
	static readonly C_Relic_description_DT.Factory _factory20_PFS=new C_Relic_description_DT.Factory();
	static readonly C_Meta_upgrade_name_DT.Factory _factory21_PFS=new C_Meta_upgrade_name_DT.Factory();
	static readonly C_Meta_upgrade_description_DT.Factory _factory22_PFS=new C_Meta_upgrade_description_DT.Factory();
	static readonly C_Avatar_name_DT.Factory _factory23_PFS=new C_Avatar_name_DT.Factory();
	static readonly C_Avatar_description_DT.Factory _factory24_PFS=new C_Avatar_description_DT.Factory();
	static readonly C_Avatar_gain_condition_DT.Factory _factory25_PFS=new C_Avatar_gain_condition_DT.Factory();
	static readonly C_Boss_introduce_DT.Factory _factory26_PFS=new C_Boss_introduce_DT.Factory();
	static readonly C_Loading_comment_DT.Factory _factory27_PFS=new C_Loading_comment_DT.Factory();
	static readonly C_Addon_tooltip_description_DT.Factory _factory28_PFS=new C_Addon_tooltip_description_DT.Factory();
	static readonly C_Weapon_tooltip_description_DT.Factory _factory29_PFS=new C_Weapon_tooltip_description_DT.Factory();
	static readonly C_Weapon_upgradeName_DT.Factory _factory30_PFS=new C_Weapon_upgradeName_DT.Factory();
	static readonly C_NPC_comment_DT.Factory _factory31_PFS=new C_NPC_comment_DT.Factory();
	static readonly C_Weapon_upgradeDescription_DT.Factory _factory32_PFS=new C_Weapon_upgradeDescription_DT.Factory();
	static readonly C_Meta_upgrade_price_DT.Factory _factory33_PFS=new C_Meta_upgrade_price_DT.Factory();
	static readonly C_Addon_hacker_tooltip_DT.Factory _factory34_PFS=new C_Addon_hacker_tooltip_DT.Factory();
	static readonly C_EXP_DT.Factory _factory35_PFS=new C_EXP_DT.Factory();
	static readonly C_Security_system_text_DT.Factory _factory36_PFS=new C_Security_system_text_DT.Factory();
	static readonly C_SoulCode_name_DT.Factory _factory37_PFS=new C_SoulCode_name_DT.Factory();
	static readonly C_SoulCode_description_DT.Factory _factory38_PFS=new C_SoulCode_description_DT.Factory();
	static readonly C_LoadingPage_tips_DT.Factory _factory39_PFS=new C_LoadingPage_tips_DT.Factory();
	static readonly C_SoulCode_price_DT.Factory _factory40_PFS=new C_SoulCode_price_DT.Factory();
	static readonly C_Dictionary_DT.Factory _factory41_PFS=new C_Dictionary_DT.Factory();
	static readonly C_Addon_tag_DT.Factory _factory42_PFS=new C_Addon_tag_DT.Factory();
	static readonly C_Tag_name_DT.Factory _factory43_PFS=new C_Tag_name_DT.Factory();
	static readonly C_Tag_description_DT.Factory _factory44_PFS=new C_Tag_description_DT.Factory();
	static readonly C_SoulGem_description_DT.Factory _factory45_PFS=new C_SoulGem_description_DT.Factory();
	static readonly C_Relic_sub_descripition.Factory _factory46_PFS=new C_Relic_sub_descripition.Factory();
	static readonly C_GM_mail_name_DT.Factory _factory47_PFS=new C_GM_mail_name_DT.Factory();
	static readonly C_GM_mail_content_DT.Factory _factory48_PFS=new C_GM_mail_content_DT.Factory();
	static readonly C_GM_target_info_name_DT.Factory _factory49_PFS=new C_GM_target_info_name_DT.Factory();
	static readonly C_GM_target_info_content_DT.Factory _factory50_PFS=new C_GM_target_info_content_DT.Factory();
	static readonly C_GM_enemy_name_DT.Factory _factory51_PFS=new C_GM_enemy_name_DT.Factory();
	static readonly C_GM_enemy_content_DT.Factory _factory52_PFS=new C_GM_enemy_content_DT.Factory();
	static readonly C_GM_coworker_name_DT.Factory _factory53_PFS=new C_GM_coworker_name_DT.Factory();
	static readonly C_GM_coworker_content_DT.Factory _factory54_PFS=new C_GM_coworker_content_DT.Factory();

	/// <summary>
	/// Builds this row type for whatever meta the caller supplies, which need not be MetaDefault;
	/// both overloads reach constructors that only code inside this class can call.
	/// </summary>
	public class Factory: EntityFactory{
		public BGEntity NewEntity(BGMetaEntity meta){
			return new C_Meta_upgrade_price_DT(meta);
		}

		/// <summary>
		/// Passes the caller's BGId through to the base constructor along with the meta.
		/// </summary>
		public BGEntity NewEntity(BGMetaEntity meta, BGId id){
			return new C_Meta_upgrade_price_DT(meta, id);
		}
	}

	#endregion


	#region Entity meta data

	/// <summary>
	/// Cache for the table meta; null means the next MetaDefault read must look it up again.
	/// </summary>
	static BGMetaRow _metaDefault;

	/// <summary>
	/// On the first read, or after the reset delegate has nulled the cache, fetches the meta by its
	/// fixed id and stores it; every field accessor and static helper below goes through this
	/// property.
	/// </summary>
	public static BGMetaRow MetaDefault{ get{ return _metaDefault??(_metaDefault=BGCodeGenUtils.GetMeta<BGMetaRow>(new BGId(5591602415820919135UL,13154666793934972831UL), delegate{_metaDefault = null;}));} }

	/// <summary>
	/// Exposes the events of the shared repository instance BGRepo.I, not anything held by this
	/// class.
	/// </summary>
	public static BGRepoEvents Events{get{return BGRepo.I.Events;}}

	/// <summary>
	/// Not cached: each read asks the current meta for its count.
	/// </summary>
	public static int CountEntities{ get{return MetaDefault.CountEntities;}}

	#endregion

	#region Entity fields

	/// <summary>
	/// Caches for the four field descriptors, each null until its accessor below fills it. The
	/// instance properties that follow use Index, this row's position in the table, to pick a slot:
	/// a row at Index 2 reads and writes element 2 of each field, and a list property returns
	/// whatever the field holds in that slot.
	/// </summary>
	static BGFieldEntityName _ufle12jhs77_F_name;
	static BGFieldListInt _ufle12jhs77_F_i_price_per_level;
	static BGFieldListFloat _ufle12jhs77_F_f_value_per_level;
	static BGFieldListFloat _ufle12jhs77_F_f_second_value_per_level;

	//f_name
	public string F_name{ get{return _F_name[Index];} set{_F_name[Index]=value;}}
	//i_price_per_level
	public List<int> F_i_price_per_level{ get{return _F_i_price_per_level[Index];} set{_F_i_price_per_level[Index]=value;}}
	//f_value_per_level
	public List<float> F_f_value_per_level{ get{return _F_f_value_per_level[Index];} set{_F_f_value_per_level[Index]=value;}}
	//f_second_value_per_level
	public List<float> F_f_second_value_per_level{ get{return _F_f_second_value_per_level[Index];} set{_F_f_second_value_per_level[Index]=value;}}

	/// <summary>
	/// Resolves the field by its id inside MetaDefault and caches it; the delegate nulls only this
	/// field's cache, leaving the meta cache and the other three fields as they are.
	/// </summary>
	public static BGFieldEntityName _F_name{ get{ return _ufle12jhs77_F_name ?? ( _ufle12jhs77_F_name = BGCodeGenUtils.GetField<BGFieldEntityName>(MetaDefault, new BGId(5348614685933129488UL, 12193167800777594791UL), delegate{_ufle12jhs77_F_name = null;})); } }
	
	/// <summary>
	/// Same id-keyed, cached lookup as _F_name, typed for a list of ints.
	/// </summary>
	public static BGFieldListInt _F_i_price_per_level{ get{ return _ufle12jhs77_F_i_price_per_level ?? ( _ufle12jhs77_F_i_price_per_level = BGCodeGenUtils.GetField<BGFieldListInt>(MetaDefault, new BGId(5579389151071382803UL, 3097057479696770206UL), delegate{_ufle12jhs77_F_i_price_per_level = null;})); } }
	
	/// <summary>
	/// The two float-list fields follow the same pattern and differ only in id and cache.
	/// </summary>
	public static BGFieldListFloat _F_f_value_per_level{ get{ return _ufle12jhs77_F_f_value_per_level ?? ( _ufle12jhs77_F_f_value_per_level = BGCodeGenUtils.GetField<BGFieldListFloat>(MetaDefault, new BGId(5176462903223608290UL, 2370701488654744206UL), delegate{_ufle12jhs77_F_f_value_per_level = null;})); } }
	
	public static BGFieldListFloat _F_f_second_value_per_level{ get{ return _ufle12jhs77_F_f_second_value_per_level ?? ( _ufle12jhs77_F_f_second_value_per_level = BGCodeGenUtils.GetField<BGFieldListFloat>(MetaDefault, new BGId(4891554610855495176UL, 13352354401936362390UL), delegate{_ufle12jhs77_F_f_second_value_per_level = null;})); } }

	#endregion

	#region Entities management

	/// <summary>
	/// Constructors are private, so rows come from the NewEntity helpers and Factory; the first two
	/// bind to MetaDefault, the last two to a meta passed in.
	/// </summary>
	private C_Meta_upgrade_price_DT():base(MetaDefault){}

	private C_Meta_upgrade_price_DT(BGId id):base(MetaDefault, id){}

	private C_Meta_upgrade_price_DT(BGMetaEntity meta):base(meta){}

	private C_Meta_upgrade_price_DT(BGMetaEntity meta, BGId id):base(meta, id){}

	public static C_Meta_upgrade_price_DT FindEntity(Predicate<C_Meta_upgrade_price_DT> filter) {
		// A null filter becomes a predicate that accepts every entity, so the result is whatever
		// the meta's search returns for a match-all test; the direct cast throws
		// InvalidCastException if the entity is of another type.
		return (C_Meta_upgrade_price_DT) MetaDefault.FindEntity(delegate(BGEntity entity) { return filter == null || filter((C_Meta_upgrade_price_DT)entity); });
	}

	public static List<C_Meta_upgrade_price_DT> FindEntities(Predicate<C_Meta_upgrade_price_DT> filter, List<C_Meta_upgrade_price_DT> result = null, Comparison<C_Meta_upgrade_price_DT> sort = null) {
		// Delegates filtering, optional sorting and filling of the optional result list to
		// BGCodeGenUtils using this table's meta.
		return BGCodeGenUtils.FindEntities<C_Meta_upgrade_price_DT>(MetaDefault, filter, result, sort);
	}

	public static void ForEachEntity(Action<C_Meta_upgrade_price_DT> action, Predicate<C_Meta_upgrade_price_DT> filter = null, Comparison<C_Meta_upgrade_price_DT> sort = null) {
		// Wraps the typed action, filter and sort in BGEntity delegates that cast each entity. A
		// null filter or sort is passed on as null rather than wrapped. The action is not checked,
		// so a null action throws NullReferenceException the first time it is called for an
		// entity.
		MetaDefault.ForEachEntity(delegate(BGEntity entity) { action((C_Meta_upgrade_price_DT)entity); }, filter == null ? null : (Predicate<BGEntity>) delegate(BGEntity entity) { return filter((C_Meta_upgrade_price_DT)entity); }, sort == null ? null: (Comparison<BGEntity>) delegate(BGEntity e1, BGEntity e2) { return sort((C_Meta_upgrade_price_DT)e1, (C_Meta_upgrade_price_DT)e2); });
	}
	
	///Get entity by id. Returns null if not found
	public static C_Meta_upgrade_price_DT GetEntity(BGId entityId) {
		return (C_Meta_upgrade_price_DT)MetaDefault.GetEntity(entityId);
	}

	///Get entity by index. Much faster than other overridings. Throws exception if not found    
	public static C_Meta_upgrade_price_DT GetEntity(int index) {
		// Valid indexes run from 0 to CountEntities minus 1; with 3 rows, index 3 is out of range.
		return (C_Meta_upgrade_price_DT) MetaDefault[index];
	}

	///Get entity by name. Much slower than by id or index. Returns null if not found
	public static C_Meta_upgrade_price_DT GetEntity(string entityName) {
		return (C_Meta_upgrade_price_DT)MetaDefault.GetEntity(entityName);
	}

	//Create new C_Meta_upgrade_price_DT
	public static C_Meta_upgrade_price_DT NewEntity(){
		return (C_Meta_upgrade_price_DT)MetaDefault.NewEntity();
	}

	//Create new C_Meta_upgrade_price_DT with id
	public static C_Meta_upgrade_price_DT NewEntity(BGId entityId){
		return (C_Meta_upgrade_price_DT)MetaDefault.NewEntity(entityId);
	}

	///
	///Create new C_Meta_upgrade_price_DT and invoke a callback to fill its fields just after it is created and BEFORE any events are risen
	///
	public static C_Meta_upgrade_price_DT NewEntity(Action<C_Meta_upgrade_price_DT> callback){
		// The callback receives the entity already cast, so typed setters such as F_name can be
		// used on it; a null callback throws inside the context delegate, during creation.
		return (C_Meta_upgrade_price_DT)MetaDefault.NewEntity(new BGMetaEntity.NewEntityContext(delegate(BGEntity entity) { callback((C_Meta_upgrade_price_DT)entity); }));
	}

	



	#endregion

	}
