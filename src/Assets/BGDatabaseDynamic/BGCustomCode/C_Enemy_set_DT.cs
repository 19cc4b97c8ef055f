/*
 * Gives typed access to one BGDatabase table whose rows are enemy sets, each with a name and a
 * many-to-many link to C_Enemy_DT rows. The table meta and its two fields are found by fixed BGId
 * values on first use and kept in static fields; a reset lambda passed with each lookup sets the
 * cached value back to null. Instance properties read and write values stored in the field objects
 * at this row's Index, not in the object itself. Static methods pass queries to the meta and cast
 * each result to this class. The nested Factory is how the meta builds rows of this type.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using BansheeGz.BGDatabase;

public class C_Enemy_set_DT : BGEntity
{
	#region meta, events

		/// <summary>
		/// On first read the meta is looked up by its id and cached. The lambda passed along sets
		/// the cache back to null, so whenever it is invoked the next read repeats the lookup
		/// instead of returning a stale meta.
		/// </summary>
		public new static BGMetaRow MetaDefault => _metaDefault ?? (_metaDefault = BGCodeGenUtils.GetMeta<BGMetaRow>(new BGId(5582625549217909290UL, 3387174470321416856UL), () => _metaDefault = null));
		/// <summary>
		/// Returns the repository-wide event hub from the BGRepo singleton, so it is not limited to
		/// this table.
		/// </summary>
		public new static BGRepoEvents Events => BGRepo.I.Events;
		/// <summary>
		/// Reading this resolves MetaDefault first if it is not cached yet.
		/// </summary>
		public new static int CountEntities => MetaDefault.CountEntities;
	#endregion

	#region soft field codes

		/// <summary>
		/// The value lives in the shared field object and is indexed by this row's position
		/// (Index), so it follows the row wherever the meta places it.
		/// </summary>
		public string F_name { get => _F_name[Index]; set => _F_name[Index]= value; }
		/// <summary>
		/// Get and set go through the generic relation helpers for this row's Index in the
		/// multiple-relation field.
		/// </summary>
		public List<C_Enemy_DT> F_dt_enemies {get => BGCodeGenUtils.MultipleRelationGet<C_Enemy_DT>(_F_dt_enemies, Index); set => BGCodeGenUtils.MultipleRelationSet<C_Enemy_DT>(_F_dt_enemies, Index, value); }	
		/// <summary>
		/// Inbound links are found by this row's Id, not its Index: these are the C_Enemy_DT rows
		/// whose dt_enemy_set field points here. The two properties below follow the same pattern
		/// for encounters and spawns.
		/// </summary>
		public List<C_Enemy_DT> RelatedEnemy_DTListUsingdt_enemy_setRelation => BGCodeGenUtils.GetRelatedInbound<C_Enemy_DT>(C_Enemy_DT._F_dt_enemy_set, Id);	
		public List<C_Encounter_DT> RelatedEncounter_DTListUsingdt_enemy_setRelation => BGCodeGenUtils.GetRelatedInbound<C_Encounter_DT>(C_Encounter_DT._F_dt_enemy_set, Id);	
		public List<C_Spawn_DT> RelatedSpawn_DTListUsingdt_enemy_setRelation => BGCodeGenUtils.GetRelatedInbound<C_Spawn_DT>(C_Spawn_DT._F_dt_enemy_set, Id);	
	#endregion

	#region soft fields, do not use! Use methods defined for fields please!


		/// <summary>
		/// Field lookup is lazy and cached with the same reset lambda as MetaDefault. The first
		/// read also forces MetaDefault to resolve, because the field is searched inside that meta.
		/// </summary>
		public static BGFieldEntityName _F_name => _ufle12jhs77_F_name ?? (_ufle12jhs77_F_name = BGCodeGenUtils.GetField<BGFieldEntityName>(MetaDefault, new BGId(4904736026921748152UL, 16972175959417375661UL), () => _ufle12jhs77_F_name = null));
		/// <summary>
		/// The multiple-relation field behind F_dt_enemies and its Add and Remove helpers.
		/// </summary>
		public static BGFieldRelationMultiple _F_dt_enemies => _ufle12jhs77_F_dt_enemies ?? (_ufle12jhs77_F_dt_enemies = BGCodeGenUtils.GetField<BGFieldRelationMultiple>(MetaDefault, new BGId(5340120475592336248UL, 18274337548634564498UL), () => _ufle12jhs77_F_dt_enemies = null));
	#endregion

	#region constructors
		/// <summary>
		/// The constructors have no access modifier, so they are private. Outside code gets rows
		/// through NewEntity or through the nested Factory. The first two constructors bind to
		/// MetaDefault, and the last two take the meta they are given.
		/// </summary>
		C_Enemy_set_DT():base(MetaDefault){}
		C_Enemy_set_DT(BGId id):base(MetaDefault, id){}
		C_Enemy_set_DT(BGMetaEntity meta):base(meta){}
		C_Enemy_set_DT(BGMetaEntity meta, BGId id):base(meta, id){}
	#endregion

	#region static methods (main api to interact with database)
		public static C_Enemy_set_DT FindEntity(Predicate<C_Enemy_set_DT> filter) {
			// A null filter matches any row, so the meta returns the first entity it finds. Each
			// candidate is cast to this class before the filter sees it.
			return (C_Enemy_set_DT) MetaDefault.FindEntity(entity => filter == null || filter((C_Enemy_set_DT) entity));
		}

		/// <summary>
		/// A caller may pass result to reuse an existing list. The filter, the list and the sort
		/// are all handed to the shared helper.
		/// </summary>
		public static List<C_Enemy_set_DT> FindEntities(Predicate<C_Enemy_set_DT> filter, List<C_Enemy_set_DT> result = null, Comparison<C_Enemy_set_DT> sort = null) {
			return BGCodeGenUtils.FindEntities<C_Enemy_set_DT>(MetaDefault, filter, result , sort);
		}

		public static void ForEachEntity(Action<C_Enemy_set_DT> action, Predicate<C_Enemy_set_DT> filter = null, Comparison<C_Enemy_set_DT> sort = null) {
			// The filter and sort adapters are built only when given, so the meta receives a real
			// null otherwise. The action is called directly and must not be null.
			MetaDefault.ForEachEntity(entity => action((C_Enemy_set_DT) entity), filter==null ? (Predicate<BGEntity>) null : entity => filter((C_Enemy_set_DT) entity), sort==null ? (Comparison<BGEntity>) null : (entity1, entity2) => sort((C_Enemy_set_DT) entity1, (C_Enemy_set_DT) entity2));
		}

		public static C_Enemy_set_DT GetEntity(BGId entityId) {
			return (C_Enemy_set_DT) MetaDefault.GetEntity(entityId);
		}
		
		/// <summary>
		/// Looks a row up by position in the table, which is the same value a row exposes as Index.
		/// </summary>
		public static C_Enemy_set_DT GetEntity(int index) {
			return (C_Enemy_set_DT) MetaDefault[index];
		}

		/// <summary>
		/// Looks a row up by its entity name, the value that F_name reads and writes.
		/// </summary>
		public static C_Enemy_set_DT GetEntity(string entityName) {
			return (C_Enemy_set_DT) MetaDefault.GetEntity(entityName);
		}

		public static C_Enemy_set_DT NewEntity() {
			return (C_Enemy_set_DT) MetaDefault.NewEntity();
		}

		public static C_Enemy_set_DT NewEntity(BGId entityId) {
			return (C_Enemy_set_DT) MetaDefault.NewEntity(entityId);
		}

		public static C_Enemy_set_DT NewEntity(Action<C_Enemy_set_DT> callback) {
			// The typed callback is wrapped in a NewEntityContext, so it receives the new row
			// already cast to this class.
			return (C_Enemy_set_DT) MetaDefault.NewEntity(new BGMetaEntity.NewEntityContext(entity => callback((C_Enemy_set_DT)entity)));
		}


	#endregion

	#region  methods to work with BGRelationMultiple fields

		/// <summary>
		/// Adds related to this row's list in the multiple-relation field. Remove below works on
		/// the same field and row.
		/// </summary>
		public void F_dt_enemies_Add(C_Enemy_DT related) => BGCodeGenUtils.MultipleRelationAdd(_F_dt_enemies, Index, related);
		public void F_dt_enemies_Remove(C_Enemy_DT related) => BGCodeGenUtils.MultipleRelationRemove(_F_dt_enemies, Index, related);
	#endregion

	#region factory
		/// <summary>
		/// One factory instance for each entity class in the list, 55 in all counting this class's
		/// own (_factory2), created when this class's static fields are initialized.
		/// </summary>
		readonly static C_Character_stat_DT.Factory _factory0_PFS = new C_Character_stat_DT.Factory();
		readonly static C_Enemy_DT.Factory _factory1_PFS = new C_Enemy_DT.Factory();
		readonly static C_Enemy_set_DT.Factory _factory2_PFS = new C_Enemy_set_DT.Factory();
		readonly static C_Encounter_DT.Factory _factory3_PFS = new C_Encounter_DT.Factory();
		readonly static C_Wave_template_DT.Factory _factory4_PFS = new C_Wave_template_DT.Factory();
		readonly static C_Spawn_waves_DT.Factory _factory5_PFS = new C_Spawn_waves_DT.Factory();
		readonly static C_Spawn_DT.Factory _factory6_PFS = new C_Spawn_DT.Factory();
		readonly static C_Infinite_mode_reward_DT.Factory _factory7_PFS = new C_Infinite_mode_reward_DT.Factory();
		readonly static C_Relic_DT.Factory _factory8_PFS = new C_Relic_DT.Factory();
		readonly static C_Addon_name_DT.Factory _factory9_PFS = new C_Addon_name_DT.Factory();
		readonly static C_Addon_description_DT.Factory _factory10_PFS = new C_Addon_description_DT.Factory();
		readonly static C_Stat_icon_name_DT.Factory _factory11_PFS = new C_Stat_icon_name_DT.Factory();
		readonly static C_Stat_icon_description_DT.Factory _factory12_PFS = new C_Stat_icon_description_DT.Factory();
		readonly static C_Addon_type_name_DT.Factory _factory13_PFS = new C_Addon_type_name_DT.Factory();
		readonly static C_Weapon_name_DT.Factory _factory14_PFS = new C_Weapon_name_DT.Factory();
		readonly static C_Map_name_DT.Factory _factory15_PFS = new C_Map_name_DT.Factory();
		readonly static C_Map_description_DT.Factory _factory16_PFS = new C_Map_description_DT.Factory();
		readonly static C_System_text_DT.Factory _factory17_PFS = new C_System_text_DT.Factory();
		readonly static C_Weapon_info_DT.Factory _factory18_PFS = new C_Weapon_info_DT.Factory();
		readonly static C_Relic_name_DT.Factory _factory19_PFS = new C_Relic_name_DT.Factory();
		readonly static C_Relic_description_DT.Factory _factory20_PFS = new C_Relic_description_DT.Factory();
		readonly static C_Meta_upgrade_name_DT.Factory _factory21_PFS = new C_Meta_upgrade_name_DT.Factory();
		readonly static C_Meta_upgrade_description_DT.Factory _factory22_PFS = new C_Meta_upgrade_description_DT.Factory();
		readonly static C_Avatar_name_DT.Factory _factory23_PFS = new C_Avatar_name_DT.Factory();
		readonly static C_Avatar_description_DT.Factory _factory24_PFS = new C_Avatar_description_DT.Factory();
		readonly static C_Avatar_gain_condition_DT.Factory _factory25_PFS = new C_Avatar_gain_condition_DT.Factory();
		readonly static C_Boss_introduce_DT.Factory _factory26_PFS = new C_Boss_introduce_DT.Factory();
		readonly static C_Loading_comment_DT.Factory _factory27_PFS = new C_Loading_comment_DT.Factory();
		readonly static C_Addon_tooltip_description_DT.Factory _factory28_PFS = new C_Addon_tooltip_description_DT.Factory();
		readonly static C_Weapon_tooltip_description_DT.Factory _factory29_PFS = new C_Weapon_tooltip_description_DT.Factory();
		readonly static C_Weapon_upgradeName_DT.Factory _factory30_PFS = new C_Weapon_upgradeName_DT.Factory();
		readonly static C_NPC_comment_DT.Factory _factory31_PFS = new C_NPC_comment_DT.Factory();
		readonly static C_Weapon_upgradeDescription_DT.Factory _factory32_PFS = new C_Weapon_upgradeDescription_DT.Factory();
		readonly static C_Meta_upgrade_price_DT.Factory _factory33_PFS = new C_Meta_upgrade_price_DT.Factory();
		readonly static C_Addon_hacker_tooltip_DT.Factory _factory34_PFS = new C_Addon_hacker_tooltip_DT.Factory();
		readonly static C_EXP_DT.Factory _factory35_PFS = new C_EXP_DT.Factory();
		readonly static C_Security_system_text_DT.Factory _factory36_PFS = new C_Security_system_text_DT.Factory();
		readonly static C_SoulCode_name_DT.Factory _factory37_PFS = new C_SoulCode_name_DT.Factory();
		readonly static C_SoulCode_description_DT.Factory _factory38_PFS = new C_SoulCode_description_DT.Factory();
		readonly static C_LoadingPage_tips_DT.Factory _factory39_PFS = new C_LoadingPage_tips_DT.Factory();
		readonly static C_SoulCode_price_DT.Factory _factory40_PFS = new C_SoulCode_price_DT.Factory();
		readonly static C_Dictionary_DT.Factory _factory41_PFS = new C_Dictionary_DT.Factory();
		readonly static C_Addon_tag_DT.Factory _factory42_PFS = new C_Addon_tag_DT.Factory();
		readonly static C_Tag_name_DT.Factory _factory43_PFS = new C_Tag_name_DT.Factory();
		readonly static C_Tag_description_DT.Factory _factory44_PFS = new C_Tag_description_DT.Factory();
		readonly static C_SoulGem_description_DT.Factory _factory45_PFS = new C_SoulGem_description_DT.Factory();
		readonly static C_Relic_sub_descripition.Factory _factory46_PFS = new C_Relic_sub_descripition.Factory();
		readonly static C_GM_mail_name_DT.Factory _factory47_PFS = new C_GM_mail_name_DT.Factory();
		readonly static C_GM_mail_content_DT.Factory _factory48_PFS = new C_GM_mail_content_DT.Factory();
		readonly static C_GM_target_info_name_DT.Factory _factory49_PFS = new C_GM_target_info_name_DT.Factory();
		readonly static C_GM_target_info_content_DT.Factory _factory50_PFS = new C_GM_target_info_content_DT.Factory();
		readonly static C_GM_enemy_name_DT.Factory _factory51_PFS = new C_GM_enemy_name_DT.Factory();
		readonly static C_GM_enemy_content_DT.Factory _factory52_PFS = new C_GM_enemy_content_DT.Factory();
		readonly static C_GM_coworker_name_DT.Factory _factory53_PFS = new C_GM_coworker_name_DT.Factory();
		readonly static C_GM_coworker_content_DT.Factory _factory54_PFS = new C_GM_coworker_content_DT.Factory();		
		/// <summary>
		/// Implements the library's EntityFactory contract. Because it is nested, it can reach the
		/// private constructors and create rows with whatever meta and id the caller supplies.
		/// </summary>
		public class Factory:BGEntity.EntityFactory
		{
			public BGEntity NewEntity(BGMetaEntity meta){return new C_Enemy_set_DT(meta);}
			public BGEntity NewEntity(BGMetaEntity meta, BGId id){return new C_Enemy_set_DT(meta, id);}
		}		
		#endregion
	
	#region fields codes 
		/// <summary>
		/// Backing caches for the lazy properties above. Null means "not yet looked up or reset",
		/// and the next read fills them again.
		/// </summary>
		static BGMetaRow _metaDefault;
		static BGFieldEntityName _ufle12jhs77_F_name;
 		static BGFieldRelationMultiple _ufle12jhs77_F_dt_enemies;
		
		
		#endregion
}
