/*
 * Wraps one row of a database table as a typed object whose properties read and write that row's
 * columns. The table's meta and each column's field object are looked up once by fixed BGId and
 * cached in static fields. Each lookup is given a callback that clears its cache, so the next
 * access looks it up again. Static helpers find, fetch and create rows by delegating to
 * MetaDefault and casting the results to this class. The nested Factory lets the repository build
 * this wrapper, and static readonly factory instances for many other table classes are created
 * when this class's static fields initialize.
 */
using System;
using BansheeGz.BGDatabase;
using System.Collections.Generic;

public class C_Encounter_DT : BGEntity{
	#region Meta
		/// <summary>
		/// Cached table meta: null until MetaDefault is first read, and set back to null by the
		/// callback passed to GetMeta.
		/// </summary>
		private static BGMetaRow _metaDefault;
		#pragma warning disable 0649
		/// <summary>
		/// Cached column field objects, one per column, each filled by the matching _F_ accessor on
		/// first use and cleared by the callback it passes to GetField.
		/// </summary>
		private static BGFieldEntityName _ufle12jhs77_F_name;
		private static BGFieldString _ufle12jhs77_F_s_encounter_type;
		private static BGFieldBool _ufle12jhs77_F_b_generated;
		private static BGFieldRelationSingle _ufle12jhs77_F_dt_enemy_set;
		private static BGFieldRelationSingle _ufle12jhs77_F_dt_wave_template;
		private static BGFieldRelationSingle _ufle12jhs77_F_dt_spawn_waves;
		private static BGFieldRelationSingle _ufle12jhs77_F_dt_spawn;
		private static BGFieldBool _ufle12jhs77_F_b_infinite_spawns;
		private static BGFieldInt _ufle12jhs77_F_i_current_wave_num;
		#pragma warning restore 0649
		/// <summary>
		/// Returns the cached meta if set; otherwise it looks the meta up by its fixed id and
		/// stores the result in the same assignment.
		/// </summary>
		public static BGMetaRow MetaDefault{ get{
		// The lambda clears the cache, so after it runs the next read repeats the lookup instead
		// of returning a stale meta.
		return _metaDefault = _metaDefault ?? BGCodeGenUtils.GetMeta<BGMetaRow>(new BGId(4625939503442728749, 5527002607181256620), ()=>_metaDefault=null);
	} }

		
	
	#endregion


	#region Repo

		/// <summary>
		/// The events object comes from the shared BGRepo.I instance, so handlers registered here
		/// are repository-wide and not limited to this table.
		/// </summary>
		public static BGRepoEvents Events=>BGRepo.I.Events;
		public static int CountEntities
		{
			// Reading the count goes through MetaDefault, so the first use also triggers the meta
			// lookup.
			get { return MetaDefault.CountEntities; }
		}
	


	
	#endregion

	
	#region Fields


		/// <summary>
		/// The value is not stored in this object: each property indexes the column's static field
		/// object with this row's Index, so the wrapper is only valid while Index points at its
		/// row.
		/// </summary>
		public string F_name{ set{ _F_name[Index] = value; } get{ return _F_name[Index]; } }
		
		public string F_s_encounter_type{ set{ _F_s_encounter_type[Index] = value; } get{ return _F_s_encounter_type[Index]; } }
		
		public bool F_b_generated{ set{ _F_b_generated[Index] = value; } get{ return _F_b_generated[Index]; } }
		
		/// <summary>
		/// Relation values are stored as base entities and cast here; a null relation stays null,
		/// while a related row of another class would make the cast throw InvalidCastException.
		/// </summary>
		public C_Enemy_set_DT F_dt_enemy_set{ set{_F_dt_enemy_set[Index] = value;} get{return (C_Enemy_set_DT)_F_dt_enemy_set[Index];} }
		
		public C_Wave_template_DT F_dt_wave_template{ set{_F_dt_wave_template[Index] = value;} get{return (C_Wave_template_DT)_F_dt_wave_template[Index];} }
		
		public C_Spawn_waves_DT F_dt_spawn_waves{ set{_F_dt_spawn_waves[Index] = value;} get{return (C_Spawn_waves_DT)_F_dt_spawn_waves[Index];} }
		
		public C_Wave_template_DT F_dt_spawn{ set{_F_dt_spawn[Index] = value;} get{return (C_Wave_template_DT)_F_dt_spawn[Index];} }
		
		/// <summary>
		/// Bool and int columns read and write the same way, through the field object indexed by
		/// Index.
		/// </summary>
		public bool F_b_infinite_spawns{ set{ _F_b_infinite_spawns[Index] = value; } get{ return _F_b_infinite_spawns[Index]; } }
		
		public int F_i_current_wave_num{ set{ _F_i_current_wave_num[Index] = value; } get{ return _F_i_current_wave_num[Index]; } }
		

		
		/// <summary>
		/// Each accessor uses ?? with assignment: if the cache is empty it resolves the column by
		/// its fixed id inside MetaDefault, so the first call also forces the meta lookup.
		/// </summary>
		public static BGFieldEntityName _F_name => _ufle12jhs77_F_name = _ufle12jhs77_F_name ?? BGCodeGenUtils.GetField<BGFieldEntityName>(MetaDefault, new BGId(4898266564314971327, 6852438577457772451), ()=>_ufle12jhs77_F_name=null);
		
		public static BGFieldString _F_s_encounter_type => _ufle12jhs77_F_s_encounter_type = _ufle12jhs77_F_s_encounter_type ?? BGCodeGenUtils.GetField<BGFieldString>(MetaDefault, new BGId(4863758206303715444, 6597688512446065553), ()=>_ufle12jhs77_F_s_encounter_type=null);
		
		public static BGFieldBool _F_b_generated => _ufle12jhs77_F_b_generated = _ufle12jhs77_F_b_generated ?? BGCodeGenUtils.GetField<BGFieldBool>(MetaDefault, new BGId(4855873624390020094, 16533252536796252562), ()=>_ufle12jhs77_F_b_generated=null);
		
		/// <summary>
		/// The relation columns resolve to BGFieldRelationSingle, which holds a single related
		/// entity per row and matches the casts in the typed properties above.
		/// </summary>
		public static BGFieldRelationSingle _F_dt_enemy_set => _ufle12jhs77_F_dt_enemy_set = _ufle12jhs77_F_dt_enemy_set ?? BGCodeGenUtils.GetField<BGFieldRelationSingle>(MetaDefault, new BGId(5337790234992396603, 14311064647078062983), ()=>_ufle12jhs77_F_dt_enemy_set=null);
		
		public static BGFieldRelationSingle _F_dt_wave_template => _ufle12jhs77_F_dt_wave_template = _ufle12jhs77_F_dt_wave_template ?? BGCodeGenUtils.GetField<BGFieldRelationSingle>(MetaDefault, new BGId(5687421262008980403, 6340522046421478529), ()=>_ufle12jhs77_F_dt_wave_template=null);
		
		public static BGFieldRelationSingle _F_dt_spawn_waves => _ufle12jhs77_F_dt_spawn_waves = _ufle12jhs77_F_dt_spawn_waves ?? BGCodeGenUtils.GetField<BGFieldRelationSingle>(MetaDefault, new BGId(5384144183922797429, 10329459499122776972), ()=>_ufle12jhs77_F_dt_spawn_waves=null);
		
		public static BGFieldRelationSingle _F_dt_spawn => _ufle12jhs77_F_dt_spawn = _ufle12jhs77_F_dt_spawn ?? BGCodeGenUtils.GetField<BGFieldRelationSingle>(MetaDefault, new BGId(5124643585016347902, 4856380346888422325), ()=>_ufle12jhs77_F_dt_spawn=null);
		
		public static BGFieldBool _F_b_infinite_spawns => _ufle12jhs77_F_b_infinite_spawns = _ufle12jhs77_F_b_infinite_spawns ?? BGCodeGenUtils.GetField<BGFieldBool>(MetaDefault, new BGId(5183222386957139928, 6159941689392154294), ()=>_ufle12jhs77_F_b_infinite_spawns=null);
		
		/// <summary>
		/// The int column resolves the same way; its typed property reads and writes the value
		/// directly, with no cast.
		/// </summary>
		public static BGFieldInt _F_i_current_wave_num => _ufle12jhs77_F_i_current_wave_num = _ufle12jhs77_F_i_current_wave_num ?? BGCodeGenUtils.GetField<BGFieldInt>(MetaDefault, new BGId(4879221294676026726, 7272552181273872567), ()=>_ufle12jhs77_F_i_current_wave_num=null);
	
	#endregion


		
	#region Implementation
		#region Constructor

        //for creating new entity
        private C_Encounter_DT() : base(MetaDefault){}
        
        //for restoring wrapper from id
        private C_Encounter_DT(BGId id) : base(MetaDefault, id){}

		//constructors used by the entity factory
        private C_Encounter_DT(BGMetaEntity meta) : base(meta){}
        /// <summary>
        /// These two overloads take the meta from the caller and do not read MetaDefault; Factory
        /// below is the only code shown that calls them.
        /// </summary>
        private C_Encounter_DT(BGMetaEntity meta, BGId id) : base(meta, id){}
		#endregion
		
		#region	Utility methods
			#region FindEntity FindEntities
			/// <summary>
			/// A null filter becomes a predicate that accepts every row, so FindEntity(null)
			/// returns whichever row MetaDefault.FindEntity picks first instead of failing.
			/// </summary>
			public static C_Encounter_DT FindEntity(Predicate<C_Encounter_DT> filter) { return (C_Encounter_DT)MetaDefault.FindEntity(entity=>filter == null || filter((C_Encounter_DT)entity)); }
			/// <summary>
			/// The optional result list and sort comparison are passed through unchanged to
			/// BGCodeGenUtils.FindEntities.
			/// </summary>
			public static List<C_Encounter_DT> FindEntities(Predicate<C_Encounter_DT> filter, List<C_Encounter_DT> result=null, Comparison<C_Encounter_DT> sort = null) { return BGCodeGenUtils.FindEntities(MetaDefault, filter, result, sort);}
			/// <summary>
			/// A null filter or sort is passed on as null, not wrapped, leaving the default to the
			/// meta; action is wrapped without a null check, so a null action throws only once a
			/// row is visited.
			/// </summary>
			public static void ForEachEntity(Action<C_Encounter_DT> action, Predicate<C_Encounter_DT> filter=null, Comparison<C_Encounter_DT> sort = null) { MetaDefault.ForEachEntity(entity=>action((C_Encounter_DT)entity), filter == null ? null : new Predicate<BGEntity>(entity=>filter((C_Encounter_DT)entity) ), sort == null ? null : new Comparison<BGEntity>((e1, e2)=>sort((C_Encounter_DT)e1,(C_Encounter_DT)e2)));}
			#endregion

			#region GetEntity 
			/// <summary>
			/// Lookup by row id; the result is cast to this class, and whatever MetaDefault returns
			/// for an unknown id reaches the caller through the cast.
			/// </summary>
			public static C_Encounter_DT GetEntity(BGId entityId) { return (C_Encounter_DT)MetaDefault.GetEntity(entityId);}
            /// <summary>
            /// Lookup by position goes through the meta's indexer, so valid indexes run from 0 to
            /// CountEntities - 1.
            /// </summary>
            public static C_Encounter_DT GetEntity(int index) { return (C_Encounter_DT)MetaDefault[index];}
			/// <summary>
			/// Lookup by row name, which is the value held in the F_name column.
			/// </summary>
			public static C_Encounter_DT GetEntity(string entityName) { return (C_Encounter_DT)MetaDefault.GetEntity(entityName);}
			#endregion
			
			#region New entity
			public static C_Encounter_DT NewEntity() { return  (C_Encounter_DT)MetaDefault.NewEntity();}
			/// <summary>
			/// Creates the row with a caller-chosen id instead of one assigned by the meta.
			/// </summary>
			public static C_Encounter_DT NewEntity(BGId entityId) { return  (C_Encounter_DT)MetaDefault.NewEntity(entityId);}
			/// <summary>
			/// The callback receives the new row already cast to this class, through a
			/// NewEntityContext.
			/// </summary>
			public static C_Encounter_DT NewEntity(Action<C_Encounter_DT> callback) { return  (C_Encounter_DT)MetaDefault.NewEntity(new BGMetaEntity.NewEntityContext(entity=>callback((C_Encounter_DT)entity)));}
			#endregion
			
		#endregion
		
		#region Factory
		/// <summary>
		/// The repository calls these methods to build rows of this table; they can reach the
		/// private constructors only because Factory is nested inside this class.
		/// </summary>
		public class Factory : EntityFactory {
            public BGEntity NewEntity(BGMetaEntity meta) { return new C_Encounter_DT(meta); }
            public BGEntity NewEntity(BGMetaEntity meta, BGId id) { return new C_Encounter_DT(meta, id); }
        }
		#endregion
	#endregion
	
	#region DT dependences
	/// <summary>
	/// Each factory is created during static initialization of this class, before any of its static
	/// members is first used; the number in each name is only its position in this list.
	/// </summary>
	private static readonly C_Character_stat_DT.Factory _factory0_PFS=new C_Character_stat_DT.Factory();
	private static readonly C_Enemy_DT.Factory _factory1_PFS=new C_Enemy_DT.Factory();
	private static readonly C_Enemy_set_DT.Factory _factory2_PFS=new C_Enemy_set_DT.Factory();
	/// <summary>
	/// The list includes this class's own Factory, alongside the factories of the tables its
	/// relations point to.
	/// </summary>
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
	/// <summary>
	/// Other tables' factories are created the same way; the shown code of this class never reads
	/// any of these fields.
	/// </summary>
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
	/// <summary>
	/// The type is named C_Relic_sub_descripition, without the _DT suffix the other entries carry;
	/// the field refers to it by that exact name.
	/// </summary>
	private static readonly C_Relic_sub_descripition.Factory _factory46_PFS=new C_Relic_sub_descripition.Factory();
	private static readonly C_GM_mail_name_DT.Factory _factory47_PFS=new C_GM_mail_name_DT.Factory();
	private static readonly C_GM_mail_content_DT.Factory _factory48_PFS=new C_GM_mail_content_DT.Factory();
	private static readonly C_GM_target_info_name_DT.Factory _factory49_PFS=new C_GM_target_info_name_DT.Factory();
	private static readonly C_GM_target_info_content_DT.Factory _factory50_PFS=new C_GM_target_info_content_DT.Factory();
	private static readonly C_GM_enemy_name_DT.Factory _factory51_PFS=new C_GM_enemy_name_DT.Factory();
	/// <summary>
	/// The list ends with paired name and content tables, and each pair gets its own factory
	/// instance like every other entry.
	/// </summary>
	private static readonly C_GM_enemy_content_DT.Factory _factory52_PFS=new C_GM_enemy_content_DT.Factory();
	private static readonly C_GM_coworker_name_DT.Factory _factory53_PFS=new C_GM_coworker_name_DT.Factory();
	private static readonly C_GM_coworker_content_DT.Factory _factory54_PFS=new C_GM_coworker_content_DT.Factory();
	#endregion
}
