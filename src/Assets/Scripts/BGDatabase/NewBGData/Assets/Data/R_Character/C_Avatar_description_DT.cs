/*
 * Gives typed access to one table of a BGDatabase repository, whose rows each hold an entity name,
 * a list of strings and ten text values, one per language. The table's meta and each of its fields
 * are looked up lazily by fixed two-part BGId values and cached in static fields. Each instance
 * property reads or writes its field's storage at the row's own Index, so an instance is a typed
 * view onto data held by the field objects. Static methods pass searches, iteration, lookup,
 * creation and counting on to MetaDefault and cast each BGEntity result back to this class. All
 * constructors are private, so new rows come only from the nested Factory or from the NewEntity
 * methods.
 */
using System;
using BansheeGz.BGDatabase;
using System.Collections.Generic;




/// <summary>
/// Each instance stands for one row and has no instance fields of its own; every value it exposes
/// is read from or written to the static field objects at this row's Index.
/// </summary>
public class C_Avatar_description_DT : BGEntity {



	#region Meta

	/// <summary>
	/// The first read resolves the table meta through BGCodeGenUtils.GetMeta and caches it. The
	/// delegate passed in sets the cache back to null, so once that delegate runs, the next read
	/// resolves the meta again. Every other member of the class goes through this property, so the
	/// first use of any of them triggers this lookup.
	/// </summary>
	public static BGMetaRow MetaDefault { get{ return _metaDefault?? (_metaDefault = BGCodeGenUtils.GetMeta<BGMetaRow>(new BGId(5736687117311151296L, 12132010461185735070L), delegate{ _metaDefault = null;	})); } }
	/// <summary>
	/// Cache behind MetaDefault; null means the meta is not yet resolved or was cleared by the
	/// reset delegate.
	/// </summary>
	private static BGMetaRow _metaDefault;

	#endregion


	#region Repo

	/// <summary>
	/// Shortcut to the events object of the BGRepo.I singleton; it belongs to the whole repository
	/// and is not limited to this table.
	/// </summary>
	public static BGRepoEvents Events { get{return BGRepo.I.Events;} }
	
	#endregion


	#region Factory

	//defining specific EntityFactories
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
	/// <summary>
	/// One of these static instances, created when the class is initialized, is of this class's own
	/// Factory type; the others are factories for other generated row classes.
	/// </summary>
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
	/// Lets code that holds only a BGMetaEntity build rows of this class, which it could not do
	/// directly because every constructor here is private.
	/// </summary>
	public class Factory : EntityFactory {
		

		/// <summary>
		/// Builds a row on the given meta and leaves the id to the base constructor.
		/// </summary>
		public BGEntity NewEntity(BGMetaEntity meta) {  return new C_Avatar_description_DT(meta); }

		/// <summary>
		/// Builds a row on the given meta with a caller-chosen id.
		/// </summary>
		public BGEntity NewEntity(BGMetaEntity meta, BGId id) {  return new C_Avatar_description_DT(meta, id); }
	}
	
	#endregion


	#region Fields

	/// <summary>
	/// Reads and writes the name at this row's Index through the static _F_name accessor. Like
	/// every field property below, its first use also triggers the meta and field lookups.
	/// </summary>
	public string F_name { 
		get{ return _F_name[Index];} 
		set{ _F_name[Index] = value;}
	}

		/// <summary>
		/// The setter replaces the list stored at this row's Index and changes no other row.
		/// </summary>
		public List<string> F_ls_value { 
		get{ return _F_ls_value[Index];} 
		set{ _F_ls_value[Index] = value;}
	}

		/// <summary>
		/// This and the nine properties after it differ only in which text field object they index;
		/// each one holds a single language's text for this row.
		/// </summary>
		public string F_t_korean { 
		get{ return _F_t_korean[Index];} 
		set{ _F_t_korean[Index] = value;}
	}

		public string F_t_english { 
		get{ return _F_t_english[Index];} 
		set{ _F_t_english[Index] = value;}
	}

		public string F_t_chineseSimplified { 
		get{ return _F_t_chineseSimplified[Index];} 
		set{ _F_t_chineseSimplified[Index] = value;}
	}

		public string F_t_chineseTraditional { 
		get{ return _F_t_chineseTraditional[Index];} 
		set{ _F_t_chineseTraditional[Index] = value;}
	}

		public string F_t_russian { 
		get{ return _F_t_russian[Index];} 
		set{ _F_t_russian[Index] = value;}
	}

		public string F_t_german { 
		get{ return _F_t_german[Index];} 
		set{ _F_t_german[Index] = value;}
	}

		public string F_t_portuguese { 
		get{ return _F_t_portuguese[Index];} 
		set{ _F_t_portuguese[Index] = value;}
	}

		public string F_t_french { 
		get{ return _F_t_french[Index];} 
		set{ _F_t_french[Index] = value;}
	}

		public string F_t_spanish { 
		get{ return _F_t_spanish[Index];} 
		set{ _F_t_spanish[Index] = value;}
	}

		public string F_t_japanese { 
		get{ return _F_t_japanese[Index];} 
		set{ _F_t_japanese[Index] = value;}
	}



	/// <summary>
	/// Every static field accessor follows one pattern. On the first read it resolves the field
	/// from MetaDefault by a fixed BGId and caches it in a private static. It also passes in a
	/// delegate that nulls that cache, so the next read resolves the field anew.
	/// </summary>
	public static BGFieldEntityName _F_name { get{ return
					_ufle12jhs77_F_name ?? (_ufle12jhs77_F_name = BGCodeGenUtils.GetField<BGFieldEntityName>(MetaDefault, new BGId(4720278029070021570L, 6298456050235226812L), delegate{ _ufle12jhs77_F_name = null;})); } 
		}
	/// <summary>
	/// Cache behind _F_name; null until the first read, and null again after its reset delegate
	/// runs.
	/// </summary>
	private static BGFieldEntityName _ufle12jhs77_F_name;

	/// <summary>
	/// The field type here is BGFieldListString rather than BGFieldText, which is why F_ls_value
	/// exposes a List&lt;string&gt;.
	/// </summary>
	public static BGFieldListString _F_ls_value { get{ return
					_ufle12jhs77_F_ls_value ?? (_ufle12jhs77_F_ls_value = BGCodeGenUtils.GetField<BGFieldListString>(MetaDefault, new BGId(4750534430000245611L, 15486060737803172490L), delegate{ _ufle12jhs77_F_ls_value = null;})); } 
		}
	private static BGFieldListString _ufle12jhs77_F_ls_value;

	/// <summary>
	/// This and the following BGFieldText accessors back the string-typed language properties
	/// above, one field per language.
	/// </summary>
	public static BGFieldText _F_t_korean { get{ return
					_ufle12jhs77_F_t_korean ?? (_ufle12jhs77_F_t_korean = BGCodeGenUtils.GetField<BGFieldText>(MetaDefault, new BGId(5038740173638665248L, 7562049644944093338L), delegate{ _ufle12jhs77_F_t_korean = null;})); } 
		}
	private static BGFieldText _ufle12jhs77_F_t_korean;

	public static BGFieldText _F_t_english { get{ return
					_ufle12jhs77_F_t_english ?? (_ufle12jhs77_F_t_english = BGCodeGenUtils.GetField<BGFieldText>(MetaDefault, new BGId(5206062060038299250L, 800167507345586843L), delegate{ _ufle12jhs77_F_t_english = null;})); } 
		}
	private static BGFieldText _ufle12jhs77_F_t_english;

	public static BGFieldText _F_t_chineseSimplified { get{ return
					_ufle12jhs77_F_t_chineseSimplified ?? (_ufle12jhs77_F_t_chineseSimplified = BGCodeGenUtils.GetField<BGFieldText>(MetaDefault, new BGId(4898996892479163546L, 16372392430200460164L), delegate{ _ufle12jhs77_F_t_chineseSimplified = null;})); } 
		}
	private static BGFieldText _ufle12jhs77_F_t_chineseSimplified;

	public static BGFieldText _F_t_chineseTraditional { get{ return
					_ufle12jhs77_F_t_chineseTraditional ?? (_ufle12jhs77_F_t_chineseTraditional = BGCodeGenUtils.GetField<BGFieldText>(MetaDefault, new BGId(5382379419638514842L, 1424025727123887264L), delegate{ _ufle12jhs77_F_t_chineseTraditional = null;})); } 
		}
	private static BGFieldText _ufle12jhs77_F_t_chineseTraditional;

	public static BGFieldText _F_t_russian { get{ return
					_ufle12jhs77_F_t_russian ?? (_ufle12jhs77_F_t_russian = BGCodeGenUtils.GetField<BGFieldText>(MetaDefault, new BGId(5426711551381590934L, 4553097093050152848L), delegate{ _ufle12jhs77_F_t_russian = null;})); } 
		}
	private static BGFieldText _ufle12jhs77_F_t_russian;

	public static BGFieldText _F_t_german { get{ return
					_ufle12jhs77_F_t_german ?? (_ufle12jhs77_F_t_german = BGCodeGenUtils.GetField<BGFieldText>(MetaDefault, new BGId(4826434332517423402L, 1298842735771712687L), delegate{ _ufle12jhs77_F_t_german = null;})); } 
		}
	private static BGFieldText _ufle12jhs77_F_t_german;

	public static BGFieldText _F_t_portuguese { get{ return
					_ufle12jhs77_F_t_portuguese ?? (_ufle12jhs77_F_t_portuguese = BGCodeGenUtils.GetField<BGFieldText>(MetaDefault, new BGId(4949445848879523793L, 1268517506101701547L), delegate{ _ufle12jhs77_F_t_portuguese = null;})); } 
		}
	private static BGFieldText _ufle12jhs77_F_t_portuguese;

	public static BGFieldText _F_t_french { get{ return
					_ufle12jhs77_F_t_french ?? (_ufle12jhs77_F_t_french = BGCodeGenUtils.GetField<BGFieldText>(MetaDefault, new BGId(5447615975109843484L, 14498454191485952142L), delegate{ _ufle12jhs77_F_t_french = null;})); } 
		}
	private static BGFieldText _ufle12jhs77_F_t_french;

	public static BGFieldText _F_t_spanish { get{ return
					_ufle12jhs77_F_t_spanish ?? (_ufle12jhs77_F_t_spanish = BGCodeGenUtils.GetField<BGFieldText>(MetaDefault, new BGId(5367615601904189003L, 1597773862890215353L), delegate{ _ufle12jhs77_F_t_spanish = null;})); } 
		}
	private static BGFieldText _ufle12jhs77_F_t_spanish;

	public static BGFieldText _F_t_japanese { get{ return
					_ufle12jhs77_F_t_japanese ?? (_ufle12jhs77_F_t_japanese = BGCodeGenUtils.GetField<BGFieldText>(MetaDefault, new BGId(5091308668652517968L, 10995936629618724538L), delegate{ _ufle12jhs77_F_t_japanese = null;})); } 
		}
	private static BGFieldText _ufle12jhs77_F_t_japanese;

	#endregion


	#region Constructors

	/// <summary>
	/// These two constructors bind the row to MetaDefault. Because they are private, only code
	/// inside this class can call them.
	/// </summary>
	private C_Avatar_description_DT() : base(MetaDefault) {}
	private C_Avatar_description_DT(BGId id) : base(MetaDefault, id) {}


	/// <summary>
	/// The Factory uses these meta-taking constructors, so a row can be built on whatever meta the
	/// factory is handed.
	/// </summary>
	private C_Avatar_description_DT(BGMetaEntity meta) : base(meta) {}
	private C_Avatar_description_DT(BGMetaEntity meta, BGId id) : base(meta, id) {}


	#endregion


	#region Entities

	
	/// <summary>
	/// Wraps the typed filter in a BGEntity predicate that casts each entity before testing it. A
	/// null filter accepts every entity, so with no filter any entity the meta finds is returned.
	/// </summary>
	public static C_Avatar_description_DT FindEntity(Predicate<C_Avatar_description_DT> filter){
		return (C_Avatar_description_DT) MetaDefault.FindEntity(delegate(BGEntity entity){ return filter == null || filter((C_Avatar_description_DT) entity);});
	}

	/// <param name="filter">filtering predicate; only those entities for which the predicate returns true are counted; can be null</param>
	/// <param name="result">optional output parameter <see href="http://bansheegz.com/BGDatabase/CodeApi#result">About the receipt of the request execution result</see></param>
	/// <param name="sort">optional sorting of the search result; for the possible strategies see the comparison delegates  <see cref="BGId.ByName"/>, <see cref="BGId.ByOwnerAndName"/>, <see cref="C_Avatar_description_DT.BySequence"/>, <see cref="C_Avatar_description_DT.ByRelativeOrder"/>; also, you can use your own strategy or any comparison delegate</param>
	public static List<C_Avatar_description_DT> FindEntities(Predicate<C_Avatar_description_DT> filter, List<C_Avatar_description_DT> result = null, Comparison<C_Avatar_description_DT> sort = null){
		// The typed search is handed to BGCodeGenUtils together with this table's meta, so the
		// filter, result list and sort keep their typed signatures.
		return BGCodeGenUtils.FindEntities(MetaDefault, filter, result, sort);
	}

	
		/// <param name="action">action performed on each entity</param>
	/// <param name="filter">filtering predicate; only those entities for which the predicate returns true are counted; can be null</param>
	/// <param name="sort">optional sorting of the search result; for the possible strategies see the comparison delegates  <see cref="BGId.ByName"/>, <see cref="BGId.ByOwnerAndName"/>, <see cref="C_Avatar_description_DT.BySequence"/>, <see cref="C_Avatar_description_DT.ByRelativeOrder"/>; also, you can use your own strategy or any comparison delegate</param>
	public static void ForEachEntity( Action<C_Avatar_description_DT> action, Predicate<C_Avatar_description_DT> filter=null, Comparison<C_Avatar_description_DT> sort=null){
		// Each typed delegate is adapted to BGEntity by casting. A null filter or sort is passed
		// on as null rather than wrapped, so the meta gets no filter or sort at all instead of a
		// wrapper that would call a null delegate. The action is always wrapped, so a null action
		// fails as soon as any entity is visited.
		MetaDefault.ForEachEntity((entity)=>{action((C_Avatar_description_DT) entity);}, filter==null? (Predicate<BGEntity>) null: delegate(BGEntity entity){ return filter((C_Avatar_description_DT) entity);}, sort==null? (Comparison<BGEntity>) null: delegate(BGEntity e1, BGEntity e2){ return sort((C_Avatar_description_DT) e1, (C_Avatar_description_DT) e2);})
		;
	}


	/// <summary>
	/// returns an entity per its Id; returns null if the item was not found
	/// </summary>
	public static C_Avatar_description_DT GetEntity(BGId entityId){
		// The meta does the lookup by id, and its result is cast to this class.
		return (C_Avatar_description_DT) MetaDefault.GetEntity(entityId);
	}


	/// <summary>
	/// Goes through the meta's int indexer; how an index outside the table's range is handled is
	/// left to that indexer.
	/// </summary>
	public static C_Avatar_description_DT GetEntity(int index){
		return (C_Avatar_description_DT) MetaDefault[index];
	}

	/// <summary>
	/// <para>Returns the entity per its name. If there are multiple entities with the same name, the entity is guaranteed to be of a single type (of itself or any of its subclasses), but it is undetermined, which one specifically (see <see cref="BGMetaEntity.GetEntity(string)"/> for more details).</para>
	/// <para>If no entities were found, returns null</para>
	/// </summary>
	public static C_Avatar_description_DT GetEntity(string entityName){
		// The cast is direct, so a row the meta returns must be of this class or a subclass;
		// otherwise the cast throws InvalidCastException.
		return (C_Avatar_description_DT) MetaDefault.GetEntity(entityName);
	}

	/// <summary>
	/// create a new entity
	/// </summary>
	public static  C_Avatar_description_DT NewEntity(){
		// The meta creates the row, not a constructor in this class; the result is then cast to
		// the typed class.
		return (C_Avatar_description_DT) MetaDefault.NewEntity();
	}

	/// <summary>
	/// <para>Create a new entity for a specific id. If such an id was previously used, and then the entity was removed, you can get the entity back. See <see cref="BGMetaEntity.NewEntity(BGId)"/> for more details.</para>
	/// <para>NOTE that there might be some overhead in using this method (if the Id has been previously used), so if you do not need to restore entities, use <see cref="NewEntity()"/> instead</para> 
	/// </summary>
	public static  C_Avatar_description_DT NewEntity(BGId entityId){
		// The meta does the creation and any restore of a previously used id; this method only
		// casts the result.
		return (C_Avatar_description_DT) MetaDefault.NewEntity(entityId);
	}


	/// <summary>
	/// create a new entity supplying its constructor parameters
	/// </summary>
	public static  C_Avatar_description_DT NewEntity(Action<C_Avatar_description_DT> callback){ 
		// The typed callback is wrapped in a NewEntityContext that casts the new BGEntity before
		// calling it, so the caller can set fields on the row as part of its creation.
		return (C_Avatar_description_DT) MetaDefault.NewEntity(new BGMetaEntity.NewEntityContext(entity => {callback((C_Avatar_description_DT) entity);}));
	}

	#endregion

	#region Properties

	/// <summary>
	/// Read from MetaDefault each time it is accessed; nothing is cached here, so the value always
	/// reflects the current row count the meta reports.
	/// </summary>
	public static int CountEntities{get{return MetaDefault.CountEntities;}}

	#endregion


}
