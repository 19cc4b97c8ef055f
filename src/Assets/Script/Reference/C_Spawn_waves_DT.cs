/*
 * Wraps one row type of a BGDatabase table, where each instance is a row, and binds it to the
 * table found by MetaDefault. Each instance property reads or writes a column by the row's Index,
 * through a field object that is looked up on first use and cached in a static. Static helpers
 * look up, list, visit and create rows through that table meta and cast the results to this class.
 * Wave templates are linked through a many-valued relation, which can be replaced as a list or
 * changed one item at a time. A reverse lookup finds the C_Encounter_DT rows whose dt_spawn_waves
 * relation points at this row.
 */
using BansheeGz.BGDatabase;
using System;
using System.Collections.Generic;
public class C_Spawn_waves_DT : BGEntity { 
		/// <summary>
		/// Cache for the table meta; it stays null until MetaDefault is first read, and the reset
		/// callback below sets it back to null.
		/// </summary>
		private static BGMetaRow _metaDefault;
		/// <summary>
		/// On first read it looks up the meta by its fixed BGId and stores it. The lambda passed to
		/// GetMeta clears the cache, so the next read after it runs repeats the lookup. The `as`
		/// cast applies to the whole `??` expression, so the cached value and the new lookup are
		/// treated the same way.
		/// </summary>
		public static BGMetaRow MetaDefault{get{return _metaDefault ??(_metaDefault = BGCodeGenUtils.GetMeta<BGMetaRow>(new BGId(4697817941681353701,13756054791461851540),()=>_metaDefault=null)) as BGMetaRow;}} 
		/// <summary>
		/// Returns the events of the repository singleton BGRepo.I, shared by all tables and not
		/// limited to this one.
		/// </summary>
		public static BGRepoEvents Events{get{return BGRepo.I.Events;}} /// events for those who use it
		/// <summary>
		/// Asks the meta on every read, so the count reflects rows added or removed since the last
		/// call.
		/// </summary>
		public static int CountEntities{get{return MetaDefault.CountEntities;}} 
		/// <summary>
		/// The value is stored at this row's Index in the name column, so the result depends on
		/// where the row sits in the table when the property is read.
		/// </summary>
		public string F_name{get{return _F_name[Index];} set{_F_name[Index] = value;}}
		/// <summary>
		/// The getter builds the list of related wave templates from the relation field at this
		/// row's Index. The setter replaces the row's whole relation set with the given list.
		/// F_dt_waves_Add and F_dt_waves_Remove change a single item.
		/// </summary>
		public List<C_Wave_template_DT> F_dt_waves{get{return BGCodeGenUtils.MultipleRelationGet<C_Wave_template_DT>(_F_dt_waves, Index);} set{BGCodeGenUtils.MultipleRelationSet(_F_dt_waves, Index, value);}}
		/// <summary>
		/// The name field is resolved lazily through MetaDefault by its fixed id and cached in the
		/// private static declared on the same line. Its reset callback clears only this field
		/// cache, not the meta cache.
		/// </summary>
		public static BGFieldEntityName _F_name {get{return _ufle12jhs77_F_name ??(_ufle12jhs77_F_name = BGCodeGenUtils.GetField<BGFieldEntityName>(MetaDefault, new BGId(4640449796278335813,3116448605723826068),()=>_ufle12jhs77_F_name=null)) as BGFieldEntityName;} } private static BGFieldEntityName _ufle12jhs77_F_name;
		/// <summary>
		/// Same lazy lookup as the name field, for the relation column that F_dt_waves and the
		/// Add/Remove helpers use.
		/// </summary>
		public static BGFieldRelationMultiple _F_dt_waves {get{return _ufle12jhs77_F_dt_waves ??(_ufle12jhs77_F_dt_waves = BGCodeGenUtils.GetField<BGFieldRelationMultiple>(MetaDefault, new BGId(4691824650677170379,17923952964916742533),()=>_ufle12jhs77_F_dt_waves=null)) as BGFieldRelationMultiple;} } private static BGFieldRelationMultiple _ufle12jhs77_F_dt_waves;

    /// <summary>
    /// This entity relates to instances of C_Encounter_DT relation dt_spawn_waves
    /// </summary>
    public List<C_Encounter_DT> RelatedEncounter_DTListUsingdt_spawn_wavesRelation{get{return BGCodeGenUtils.GetRelatedInbound<C_Encounter_DT>(C_Encounter_DT._F_dt_spawn_waves,Id);}}

		/// <summary>
		/// The parameterless constructor and the id constructor always bind the row to MetaDefault.
		/// The two constructors that take a meta bind it to whatever meta they receive, and Factory
		/// uses them.
		/// </summary>
		C_Spawn_waves_DT():base(MetaDefault){} 
	
		C_Spawn_waves_DT(BGId id):base(MetaDefault, id){}

		/// <summary>
		/// Factory.NewEntity(meta) calls this constructor.
		/// </summary>
		C_Spawn_waves_DT(BGMetaEntity meta):base(meta){} 
	
		C_Spawn_waves_DT(BGMetaEntity meta, BGId id):base(meta, id){}

		/// <summary>
		/// A null filter matches every entity, so a null filter returns the first entity that the
		/// meta's search yields. The direct cast passes a null result through unchanged.
		/// </summary>
		public static C_Spawn_waves_DT FindEntity(Predicate<C_Spawn_waves_DT> filter)
			{var def = MetaDefault; C_Spawn_waves_DT res = (C_Spawn_waves_DT) def.FindEntity(entity=>filter==null||filter((C_Spawn_waves_DT) entity)); return res;}

		/// <summary>
		/// The optional result list and sort are handed straight to the helper, which does the
		/// matching and ordering.
		/// </summary>
		public static List<C_Spawn_waves_DT> FindEntities(Predicate<C_Spawn_waves_DT> filter, List<C_Spawn_waves_DT> result =null, Comparison<C_Spawn_waves_DT> sort=null) 
			{return BGCodeGenUtils.FindEntities(MetaDefault, filter, result, sort);}
		
		/// <summary>
		/// Null filter and sort stay null rather than being wrapped, so the meta sees "no filter"
		/// and "no ordering". The action is called without a null check, so it must not be null.
		/// </summary>
		public static void ForEachEntity(Action<C_Spawn_waves_DT> action, Predicate<C_Spawn_waves_DT> filter=null, Comparison<C_Spawn_waves_DT> sort=null)
			{MetaDefault.ForEachEntity(entity => action((C_Spawn_waves_DT) entity), filter == null ? (Predicate<BGEntity>) null :entity=>filter((C_Spawn_waves_DT) entity), sort==null ? (Comparison<BGEntity>) null :(e1, e2)=>sort((C_Spawn_waves_DT) e1, (C_Spawn_waves_DT) e2));}
			
		/// <summary>
		/// All three GetEntity overloads ask MetaDefault and then cast; a null result passes
		/// through the cast.
		/// </summary>
		public static C_Spawn_waves_DT GetEntity(BGId entityId)
			{var def = MetaDefault; var res = (C_Spawn_waves_DT) def.GetEntity(entityId); return res;}

		/// <summary>
		/// Goes through the meta's indexer, so the index is the row's position in the table.
		/// </summary>
		public static C_Spawn_waves_DT GetEntity(int index)
			{var def = MetaDefault; var res = (C_Spawn_waves_DT) def[index]; return res;}

		public static C_Spawn_waves_DT GetEntity(string entityName)
			{var def = MetaDefault; var res = (C_Spawn_waves_DT) def.GetEntity(entityName); return res;}

		/// <summary>
		/// The new row is created by the meta and cast to this class.
		/// </summary>
		public static C_Spawn_waves_DT NewEntity()
			{var def = MetaDefault; var res = (C_Spawn_waves_DT) def.NewEntity(); return res;}

		public static C_Spawn_waves_DT NewEntity(BGId entityId)
			{var def = MetaDefault; var res = (C_Spawn_waves_DT) def.NewEntity(entityId); return res;}

		/// <summary>
		/// The callback is wrapped in a NewEntityContext that casts the base entity to this class
		/// before calling it.
		/// </summary>
		public static C_Spawn_waves_DT NewEntity(Action<C_Spawn_waves_DT> callback)
			{var def = MetaDefault; var res = (C_Spawn_waves_DT) def.NewEntity(new BGMetaEntity.NewEntityContext(entity=>callback((C_Spawn_waves_DT) entity))); return res;}

		/// <summary>
		/// Adds one wave template to the relation at this row's Index, leaving the rest of the set
		/// as it is.
		/// </summary>
		public void F_dt_waves_Add(C_Wave_template_DT related){BGCodeGenUtils.MultipleRelationAdd (_F_dt_waves, Index, related);}
		/// <summary>
		/// Removes one wave template from this row's relation set at its Index.
		/// </summary>
		public void F_dt_waves_Remove(C_Wave_template_DT related){BGCodeGenUtils.MultipleRelationRemove (_F_dt_waves, Index, related);}

			
			/// <summary>
			/// These static readonly fields each hold one factory instance per listed entity class.
			/// They are all created when this class's static fields are initialized.
			/// </summary>
			static readonly C_Character_stat_DT.Factory _factory0_PFS = new C_Character_stat_DT.Factory(); /// performance hack
			static readonly C_Enemy_DT.Factory _factory1_PFS = new C_Enemy_DT.Factory(); /// performance hack
			static readonly C_Enemy_set_DT.Factory _factory2_PFS = new C_Enemy_set_DT.Factory(); /// performance hack
			static readonly C_Encounter_DT.Factory _factory3_PFS = new C_Encounter_DT.Factory(); /// performance hack
			static readonly C_Wave_template_DT.Factory _factory4_PFS = new C_Wave_template_DT.Factory(); /// performance hack
			/// <summary>
			/// This is the factory for this class itself, built from the nested Factory type below.
			/// </summary>
			static readonly C_Spawn_waves_DT.Factory _factory5_PFS = new C_Spawn_waves_DT.Factory(); /// performance hack
			static readonly C_Spawn_DT.Factory _factory6_PFS = new C_Spawn_DT.Factory(); /// performance hack
			static readonly C_Infinite_mode_reward_DT.Factory _factory7_PFS = new C_Infinite_mode_reward_DT.Factory(); /// performance hack
			static readonly C_Relic_DT.Factory _factory8_PFS = new C_Relic_DT.Factory(); /// performance hack
			static readonly C_Addon_name_DT.Factory _factory9_PFS = new C_Addon_name_DT.Factory(); /// performance hack
			static readonly C_Addon_description_DT.Factory _factory10_PFS = new C_Addon_description_DT.Factory(); /// performance hack
			static readonly C_Stat_icon_name_DT.Factory _factory11_PFS = new C_Stat_icon_name_DT.Factory(); /// performance hack
			static readonly C_Stat_icon_description_DT.Factory _factory12_PFS = new C_Stat_icon_description_DT.Factory(); /// performance hack
			static readonly C_Addon_type_name_DT.Factory _factory13_PFS = new C_Addon_type_name_DT.Factory(); /// performance hack
			static readonly C_Weapon_name_DT.Factory _factory14_PFS = new C_Weapon_name_DT.Factory(); /// performance hack
			static readonly C_Map_name_DT.Factory _factory15_PFS = new C_Map_name_DT.Factory(); /// performance hack
			static readonly C_Map_description_DT.Factory _factory16_PFS = new C_Map_description_DT.Factory(); /// performance hack
			static readonly C_System_text_DT.Factory _factory17_PFS = new C_System_text_DT.Factory(); /// performance hack
			static readonly C_Weapon_info_DT.Factory _factory18_PFS = new C_Weapon_info_DT.Factory(); /// performance hack
			static readonly C_Relic_name_DT.Factory _factory19_PFS = new C_Relic_name_DT.Factory(); /// performance hack
			static readonly C_Relic_description_DT.Factory _factory20_PFS = new C_Relic_description_DT.Factory(); /// performance hack
			static readonly C_Meta_upgrade_name_DT.Factory _factory21_PFS = new C_Meta_upgrade_name_DT.Factory(); /// performance hack
			static readonly C_Meta_upgrade_description_DT.Factory _factory22_PFS = new C_Meta_upgrade_description_DT.Factory(); /// performance hack
			static readonly C_Avatar_name_DT.Factory _factory23_PFS = new C_Avatar_name_DT.Factory(); /// performance hack
			static readonly C_Avatar_description_DT.Factory _factory24_PFS = new C_Avatar_description_DT.Factory(); /// performance hack
			static readonly C_Avatar_gain_condition_DT.Factory _factory25_PFS = new C_Avatar_gain_condition_DT.Factory(); /// performance hack
			static readonly C_Boss_introduce_DT.Factory _factory26_PFS = new C_Boss_introduce_DT.Factory(); /// performance hack
			static readonly C_Loading_comment_DT.Factory _factory27_PFS = new C_Loading_comment_DT.Factory(); /// performance hack
			static readonly C_Addon_tooltip_description_DT.Factory _factory28_PFS = new C_Addon_tooltip_description_DT.Factory(); /// performance hack
			static readonly C_Weapon_tooltip_description_DT.Factory _factory29_PFS = new C_Weapon_tooltip_description_DT.Factory(); /// performance hack
			static readonly C_Weapon_upgradeName_DT.Factory _factory30_PFS = new C_Weapon_upgradeName_DT.Factory(); /// performance hack
			static readonly C_NPC_comment_DT.Factory _factory31_PFS = new C_NPC_comment_DT.Factory(); /// performance hack
			static readonly C_Weapon_upgradeDescription_DT.Factory _factory32_PFS = new C_Weapon_upgradeDescription_DT.Factory(); /// performance hack
			static readonly C_Meta_upgrade_price_DT.Factory _factory33_PFS = new C_Meta_upgrade_price_DT.Factory(); /// performance hack
			static readonly C_Addon_hacker_tooltip_DT.Factory _factory34_PFS = new C_Addon_hacker_tooltip_DT.Factory(); /// performance hack
			static readonly C_EXP_DT.Factory _factory35_PFS = new C_EXP_DT.Factory(); /// performance hack
			static readonly C_Security_system_text_DT.Factory _factory36_PFS = new C_Security_system_text_DT.Factory(); /// performance hack
			static readonly C_SoulCode_name_DT.Factory _factory37_PFS = new C_SoulCode_name_DT.Factory(); /// performance hack
			static readonly C_SoulCode_description_DT.Factory _factory38_PFS = new C_SoulCode_description_DT.Factory(); /// performance hack
			static readonly C_LoadingPage_tips_DT.Factory _factory39_PFS = new C_LoadingPage_tips_DT.Factory(); /// performance hack
			static readonly C_SoulCode_price_DT.Factory _factory40_PFS = new C_SoulCode_price_DT.Factory(); /// performance hack
			static readonly C_Dictionary_DT.Factory _factory41_PFS = new C_Dictionary_DT.Factory(); /// performance hack
			static readonly C_Addon_tag_DT.Factory _factory42_PFS = new C_Addon_tag_DT.Factory(); /// performance hack
			static readonly C_Tag_name_DT.Factory _factory43_PFS = new C_Tag_name_DT.Factory(); /// performance hack
			static readonly C_Tag_description_DT.Factory _factory44_PFS = new C_Tag_description_DT.Factory(); /// performance hack
			static readonly C_SoulGem_description_DT.Factory _factory45_PFS = new C_SoulGem_description_DT.Factory(); /// performance hack
			static readonly C_Relic_sub_descripition.Factory _factory46_PFS = new C_Relic_sub_descripition.Factory(); /// performance hack
			static readonly C_GM_mail_name_DT.Factory _factory47_PFS = new C_GM_mail_name_DT.Factory(); /// performance hack
			static readonly C_GM_mail_content_DT.Factory _factory48_PFS = new C_GM_mail_content_DT.Factory(); /// performance hack
			static readonly C_GM_target_info_name_DT.Factory _factory49_PFS = new C_GM_target_info_name_DT.Factory(); /// performance hack
			static readonly C_GM_target_info_content_DT.Factory _factory50_PFS = new C_GM_target_info_content_DT.Factory(); /// performance hack
			static readonly C_GM_enemy_name_DT.Factory _factory51_PFS = new C_GM_enemy_name_DT.Factory(); /// performance hack
			static readonly C_GM_enemy_content_DT.Factory _factory52_PFS = new C_GM_enemy_content_DT.Factory(); /// performance hack
			static readonly C_GM_coworker_name_DT.Factory _factory53_PFS = new C_GM_coworker_name_DT.Factory(); /// performance hack
			static readonly C_GM_coworker_content_DT.Factory _factory54_PFS = new C_GM_coworker_content_DT.Factory(); /// performance hack
/// <summary>
/// Implements EntityFactory with two overloads that call the meta-taking private constructors. This
/// lets a meta build rows of this class, with or without a given id, from outside the class.
/// </summary>
public class Factory : EntityFactory{public BGEntity NewEntity(BGMetaEntity meta){return new C_Spawn_waves_DT(meta);} public BGEntity NewEntity(BGMetaEntity meta,BGId id){return new C_Spawn_waves_DT(meta, id);}}
}
