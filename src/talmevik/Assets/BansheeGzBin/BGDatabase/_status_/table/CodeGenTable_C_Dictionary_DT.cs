/*
 * Gives typed access to one BGDatabase table whose rows hold a name and ten text columns, one for
 * each of ten languages. The table's metadata and each column's field object are looked up by
 * fixed BGId values on first use, then kept in private static fields. Each static lookup also
 * hands BGCodeGenUtils a callback that clears its cached value, so the next access looks it up
 * again. Instance properties read and write the field's value at the entity's Index. The static
 * query and create methods pass their work to MetaDefault and cast the returned BGEntity objects
 * to this type.
 */
using System;
using System.Collections.Generic;
using BansheeGz.BGDatabase;

/// Table Dictionary

	public class C_Dictionary_DT : BGEntity {

		/// <summary>
		/// Each of these fields holds one instance of a table class's nested Factory, this table's
		/// own included. Being static readonly, each is created once, during this type's static
		/// initialization, and can never be reassigned.
		/// </summary>
		private static readonly C_Character_stat_DT.Factory _factory0_PFS=new C_Character_stat_DT.Factory(); 
		private static readonly C_Enemy_DT.Factory _factory1_PFS=new C_Enemy_DT.Factory(); 
		private static readonly C_Enemy_set_DT.Factory _factory2_PFS=new C_Enemy_set_DT.Factory(); 
		private static readonly C_Encounter_DT.Factory _factory3_PFS=new C_Encounter_DT.Factory(); 
		private static readonly C_Wave_template_DT.Factory _factory4_PFS=new C_Wave_template_DT.Factory(); 
		private static readonly C_Spawn_waves_DT.Factory _factory5_PFS=new C_Spawn_waves_DT.Factory(); 
		private static readonly C_Spawn_DT.Factory _factory6_PFS=new C_Spawn_DT.Factory(); 
		private static readonly C_Infinite_mode_reward_DT.Factory _factory7_PFS=new C_Infinite_mode_reward_DT.Factory(); 
		private static readonly C_Relic_DT.Factory _factory8_PFS=new C_Relic_DT.Factory(); 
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
		/// <summary>
		/// Implements EntityFactory so that rows built through it are C_Dictionary_DT objects
		/// rather than plain BGEntity. The casts in the static query and create methods below
		/// depend on the rows being this type.
		/// </summary>
		public class Factory : EntityFactory
		{
		  /// <summary>
		  /// Goes through the private metadata-only constructor, so the new entity belongs to
		  /// whichever table metadata the caller passes in.
		  /// </summary>
		  public BGEntity NewEntity(BGMetaEntity meta){return new C_Dictionary_DT(meta);}
		  /// <summary>
		  /// Same as the overload above, but also passes on the caller's BGId instead of leaving
		  /// the id to the base constructor.
		  /// </summary>
		  public BGEntity NewEntity(BGMetaEntity meta, BGId id){return new C_Dictionary_DT(meta, id);}
		}
		/// <summary>
		/// Holds the cached table metadata. It stays null until MetaDefault is first read, and
		/// returns to null when the clearing callback runs.
		/// </summary>
		private static BGMetaRow _metaDefault;
		public static  BGMetaRow MetaDefault
		{
			get
			{
				// The field is read once into a local, so the null check and the return both use
				// the same value.
				BGMetaRow result=_metaDefault;
				if (result==null)
				{
					// The lambda passed here only sets the cache back to null. After that, the
					// next read of MetaDefault repeats this lookup instead of returning a stale
					// table.
					result=BGCodeGenUtils.GetMeta<BGMetaRow>(new BGId(4905511836754353353,10391772254760636039),()=>_metaDefault=null);  
					// Stores the lookup result, so later reads return it without calling GetMeta
					// again until the cache is cleared.
					_metaDefault=result;
				}
				return result;		
			}
		}

		/// <summary>
		/// Returns the event hub of the BGRepo.I singleton. It is not narrowed to this table, so
		/// subscribers get whatever that shared object raises.
		/// </summary>
		public static  BGRepoEvents Events {get{return BGRepo.I.Events;}}


		/// <summary>
		/// Every read goes through MetaDefault, so the first read of this property also triggers
		/// the metadata lookup.
		/// </summary>
		public static int CountEntities
		{
			// The count comes from the metadata itself, so it changes as rows are added or
			// removed.
			get { return MetaDefault.CountEntities; }
		}


		/// <summary>
		/// Cache for the name column's field object. It is null until the _F_name property is first
		/// read, and is cleared again by that property's callback.
		/// </summary>
		private static   BGFieldEntityName _ufle12jhs77_F_name;
		/// <summary>
		/// Each of these ten text-field caches works like the one above. Each is filled only by its
		/// own _F_ property below.
		/// </summary>
		private static   BGFieldText _ufle12jhs77_F_t_korean;
		private static   BGFieldText _ufle12jhs77_F_t_english;
		private static   BGFieldText _ufle12jhs77_F_t_chineseSimplified;
		private static   BGFieldText _ufle12jhs77_F_t_chineseTraditional;
		private static   BGFieldText _ufle12jhs77_F_t_russian;
		private static   BGFieldText _ufle12jhs77_F_t_german;
		private static   BGFieldText _ufle12jhs77_F_t_portuguese;
		private static   BGFieldText _ufle12jhs77_F_t_french;
		private static   BGFieldText _ufle12jhs77_F_t_spanish;
		private static   BGFieldText _ufle12jhs77_F_t_japanese;
 		/// <summary>
 		/// Reads or writes this row's cell by indexing the shared column object with the entity's
 		/// Index. For example, an entity at Index 3 reading F_t_english returns _F_t_english[3].
 		/// Setting F_name writes the row's name, and the name-based GetEntity lookup searches by
 		/// that value.
 		/// </summary>
 		public  string F_name {  get { return _F_name[Index]; } set {   _F_name[Index] = value; }  }  
		/// <summary>
		/// Like F_name, this and the other language properties index their column with Index. The
		/// first access to any of them resolves that column, and MetaDefault if it has not been
		/// resolved yet.
		/// </summary>
		public  string F_t_korean {  get { return _F_t_korean[Index]; } set {   _F_t_korean[Index] = value; }  }  
		public  string F_t_english {  get { return _F_t_english[Index]; } set {   _F_t_english[Index] = value; }  }  
		public  string F_t_chineseSimplified {  get { return _F_t_chineseSimplified[Index]; } set {   _F_t_chineseSimplified[Index] = value; }  }  
		public  string F_t_chineseTraditional {  get { return _F_t_chineseTraditional[Index]; } set {   _F_t_chineseTraditional[Index] = value; }  }  
		public  string F_t_russian {  get { return _F_t_russian[Index]; } set {   _F_t_russian[Index] = value; }  }  
		public  string F_t_german {  get { return _F_t_german[Index]; } set {   _F_t_german[Index] = value; }  }  
		public  string F_t_portuguese {  get { return _F_t_portuguese[Index]; } set {   _F_t_portuguese[Index] = value; }  }  
		public  string F_t_french {  get { return _F_t_french[Index]; } set {   _F_t_french[Index] = value; }  }  
		public  string F_t_spanish {  get { return _F_t_spanish[Index]; } set {   _F_t_spanish[Index] = value; }  }  
		public  string F_t_japanese {  get { return _F_t_japanese[Index]; } set {   _F_t_japanese[Index] = value; }  }  
 		/// <summary>
 		/// Resolves the column lazily in the same way MetaDefault does. It reads the cache into a
 		/// local, and on null asks BGCodeGenUtils.GetField for the field with this BGId inside
 		/// MetaDefault. It stores the result along with a callback that clears the cache.
 		/// </summary>
 		public static BGFieldEntityName _F_name { get { var result = _ufle12jhs77_F_name;  if (result==null) {result=BGCodeGenUtils.GetField<BGFieldEntityName>(MetaDefault,new BGId(4621188569774141721,13598967495490419390),()=> _ufle12jhs77_F_name=null);  _ufle12jhs77_F_name=result;} return result; }  }
		/// <summary>
		/// Each remaining text column follows the pattern above, with its own BGId and its own
		/// cache field. Only the id and the field name change.
		/// </summary>
		public static BGFieldText _F_t_korean { get { var result = _ufle12jhs77_F_t_korean;  if (result==null) {result=BGCodeGenUtils.GetField<BGFieldText>(MetaDefault,new BGId(4951490125197591412,3285093533752937889),()=> _ufle12jhs77_F_t_korean=null);  _ufle12jhs77_F_t_korean=result;} return result; }  }
		public static BGFieldText _F_t_english { get { var result = _ufle12jhs77_F_t_english;  if (result==null) {result=BGCodeGenUtils.GetField<BGFieldText>(MetaDefault,new BGId(5543551544146926049,1915723617448329346),()=> _ufle12jhs77_F_t_english=null);  _ufle12jhs77_F_t_english=result;} return result; }  }
		public static BGFieldText _F_t_chineseSimplified { get { var result = _ufle12jhs77_F_t_chineseSimplified;  if (result==null) {result=BGCodeGenUtils.GetField<BGFieldText>(MetaDefault,new BGId(5176733303573251205,5823233715410587786),()=> _ufle12jhs77_F_t_chineseSimplified=null);  _ufle12jhs77_F_t_chineseSimplified=result;} return result; }  }
		public static BGFieldText _F_t_chineseTraditional { get { var result = _ufle12jhs77_F_t_chineseTraditional;  if (result==null) {result=BGCodeGenUtils.GetField<BGFieldText>(MetaDefault,new BGId(5314989763976028482,9987728957267166363),()=> _ufle12jhs77_F_t_chineseTraditional=null);  _ufle12jhs77_F_t_chineseTraditional=result;} return result; }  }
		public static BGFieldText _F_t_russian { get { var result = _ufle12jhs77_F_t_russian;  if (result==null) {result=BGCodeGenUtils.GetField<BGFieldText>(MetaDefault,new BGId(5324016490115001674,14540717016834645666),()=> _ufle12jhs77_F_t_russian=null);  _ufle12jhs77_F_t_russian=result;} return result; }  }
		public static BGFieldText _F_t_german { get { var result = _ufle12jhs77_F_t_german;  if (result==null) {result=BGCodeGenUtils.GetField<BGFieldText>(MetaDefault,new BGId(5609366179930564170,15195446267705157258),()=> _ufle12jhs77_F_t_german=null);  _ufle12jhs77_F_t_german=result;} return result; }  }
		public static BGFieldText _F_t_portuguese { get { var result = _ufle12jhs77_F_t_portuguese;  if (result==null) {result=BGCodeGenUtils.GetField<BGFieldText>(MetaDefault,new BGId(4676796718169220024,1948636237135516091),()=> _ufle12jhs77_F_t_portuguese=null);  _ufle12jhs77_F_t_portuguese=result;} return result; }  }
		public static BGFieldText _F_t_french { get { var result = _ufle12jhs77_F_t_french;  if (result==null) {result=BGCodeGenUtils.GetField<BGFieldText>(MetaDefault,new BGId(5707639142399729237,4831128672487055020),()=> _ufle12jhs77_F_t_french=null);  _ufle12jhs77_F_t_french=result;} return result; }  }
		public static BGFieldText _F_t_spanish { get { var result = _ufle12jhs77_F_t_spanish;  if (result==null) {result=BGCodeGenUtils.GetField<BGFieldText>(MetaDefault,new BGId(5263823731463596739,15960955943569441694),()=> _ufle12jhs77_F_t_spanish=null);  _ufle12jhs77_F_t_spanish=result;} return result; }  }
		public static BGFieldText _F_t_japanese { get { var result = _ufle12jhs77_F_t_japanese;  if (result==null) {result=BGCodeGenUtils.GetField<BGFieldText>(MetaDefault,new BGId(5485963235802834066,5989237608258461364),()=> _ufle12jhs77_F_t_japanese=null);  _ufle12jhs77_F_t_japanese=result;} return result; }  }
	
		/// <summary>
		/// The constructors are private, so outside code gets instances through NewEntity, the
		/// lookups or the Factory. These first two tie the entity to MetaDefault.
		/// </summary>
		private C_Dictionary_DT():base(MetaDefault){}		
		private C_Dictionary_DT(BGId id):base(MetaDefault, id){}
		/// <summary>
		/// These two take their metadata as a parameter, and the nested Factory calls them.
		/// </summary>
		private C_Dictionary_DT(BGMetaEntity meta):base(meta){}
		private C_Dictionary_DT(BGMetaEntity meta, BGId id):base(meta, id){}


		/// <summary>
		/// Passing a null filter makes the wrapped predicate return true for every entity, so the
		/// call returns whichever entity MetaDefault.FindEntity checks first.
		/// </summary>
		public static C_Dictionary_DT FindEntity (Predicate<C_Dictionary_DT> filter){
		  // The cast inside the lambda and the cast on the result both assume every row of this
		  // table is a C_Dictionary_DT.
		  return (C_Dictionary_DT) MetaDefault.FindEntity (entity=>(filter==null || filter((C_Dictionary_DT) entity)));
		}

		/// <summary>
		/// All the work is done in BGCodeGenUtils.FindEntities. The optional result list and sort
		/// comparison go to it unchanged, along with this table's metadata.
		/// </summary>
		public static List<C_Dictionary_DT> FindEntities (Predicate<C_Dictionary_DT> filter, List<C_Dictionary_DT> result=null, Comparison<C_Dictionary_DT> sort=null){
		    return BGCodeGenUtils.FindEntities<C_Dictionary_DT>(MetaDefault, filter, result, sort);
		}

		/// <summary>
		/// Adapts the typed delegates to the BGEntity delegates that MetaDefault.ForEachEntity
		/// expects. The action is required and is called once per visited entity.
		/// </summary>
		public static void ForEachEntity (Action<C_Dictionary_DT> action, Predicate<C_Dictionary_DT> filter=null, Comparison<C_Dictionary_DT> sort=null){
		  // When filter or sort is null, null is passed on rather than a wrapper, so the base
		  // method's no-filter and no-sort behavior applies. When they are given, each wrapper
		  // casts its arguments back to this type before calling the caller's delegate.
		  MetaDefault.ForEachEntity (entity=>action((C_Dictionary_DT) entity), filter==null?(Predicate<BGEntity>)null:entity=>filter((C_Dictionary_DT) entity), sort==null?(Comparison<BGEntity>)null:(e1,e2)=>sort((C_Dictionary_DT) e1, (C_Dictionary_DT) e2));
		}

	/// <summary> Get entity by id. Return null if not found </summary>
	public static C_Dictionary_DT GetEntity (BGId entityId){return (C_Dictionary_DT) MetaDefault.GetEntity (entityId);}

	/// <summary> Get i'th entity. Note: order of entities can be randomly changed after any edit operations. Index bounds: [0 ... <see cref="CountEntities"/> )</summary>
	public static C_Dictionary_DT GetEntity (int index){return (C_Dictionary_DT) MetaDefault[index];}
  
	/// <summary> Get entity by name (field 'name' value). Return null if not found</summary>
	public static C_Dictionary_DT GetEntity (string entityName){return (C_Dictionary_DT) MetaDefault.GetEntity (entityName);}
	
	// ------------------------------------- New entity -------------------------

	/// <summary> Create new entity </summary>
	public static C_Dictionary_DT NewEntity (){return (C_Dictionary_DT) MetaDefault.NewEntity();}

	/// <summary> Create new entity with specified id</summary>
	public static C_Dictionary_DT NewEntity (BGId entityId){return (C_Dictionary_DT) MetaDefault.NewEntity (entityId);}

	/// <summary> Create new entity. </summary>
	public static C_Dictionary_DT NewEntity (Action<C_Dictionary_DT> callback){
		// The typed callback is wrapped in a BGMetaEntity.NewEntityContext, so the callback
		// receives the new row already cast to C_Dictionary_DT. The entity MetaDefault.NewEntity
		// returns is cast the same way before it is handed back.
		return (C_Dictionary_DT) MetaDefault.NewEntity (new BGMetaEntity.NewEntityContext(entity=>callback((C_Dictionary_DT) entity)));		
	}	
  }
