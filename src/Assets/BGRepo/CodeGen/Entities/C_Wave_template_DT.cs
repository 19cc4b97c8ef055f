/*
 * Gives typed access to the rows of one BGDatabase table of wave settings, with each instance
 * standing for one row. Instance properties read and write column values through static field
 * objects that hold the data for all rows and are addressed by this entity's Index, so the
 * instance itself stores none of them. The table's meta and each field object are looked up by a
 * fixed BGId and cached in static fields. Each lookup passes a lambda that nulls its cache, so the
 * next access resolves it again. Static search and creation methods forward to MetaDefault and
 * cast results to this type, and the nested Factory builds instances through the private
 * constructors.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using BansheeGz.BGDatabase;

/// <summary>
/// Declares no instance state of its own; every accessor below combines the inherited Index or Id
/// with a static field object or helper to reach the row's data.
/// </summary>
public class C_Wave_template_DT : BGEntity {

	#region Meta

	//catch changes to the entity's meta
	static private BGMetaRow _metaDefault;
	/// <summary>
	/// The assignment inside the getter does the caching. On first read _metaDefault is null, so
	/// the ?? branch asks BGCodeGenUtils.GetMeta for the row meta with the fixed id and stores it,
	/// and later reads return the stored object. Once the reset lambda has set it back to null, the
	/// next read repeats the lookup. Every static member that reads MetaDefault goes through this,
	/// including each field getter below.
	/// </summary>
	static public BGMetaRow MetaDefault {get {return _metaDefault = _metaDefault ?? BGCodeGenUtils.GetMeta<BGMetaRow>(new BGId(5244679523503844730ul,1454534399744041658ul),()=>_metaDefault=null);}} 


	//a shortcut for the repo events
	static public BGRepoEvents Events { get { return BGRepo.I.Events;}} 

	//some useful counters, just in case
	static public int CountEntities { get { return MetaDefault.CountEntities;} }
	#endregion

	#region Field Accessors

	/// <summary>
	/// Every plain accessor in this region has this shape: the getter reads the slot at Index from
	/// the static field object's indexer, and the setter writes into that same slot.
	/// </summary>
	public string         F_name { 
			get {return  _F_name[Index];}
			set {_F_name[Index] = value;}
	}

	public int         F_i_wave_index { 
			get {return  _F_i_wave_index[Index];}
			set {_F_i_wave_index[Index] = value;}
	}

	/// <summary>
	/// Enum lists bypass the field indexer; both directions call BGCodeGenUtils helpers with the
	/// field object and Index, and the getter hands back a List&lt;Wave_type&gt; for this row.
	/// </summary>
	public List<Wave_type>         F_e_wave_types { 
			get {return BGCodeGenUtils.EnumListGet<Wave_type>(_F_e_wave_types, Index);}
			set {BGCodeGenUtils.EnumListSet<Wave_type>(_F_e_wave_types, Index,value);}
	}

	public float         F_f_wave_duration { 
			get {return  _F_f_wave_duration[Index];}
			set {_F_f_wave_duration[Index] = value;}
	}

	/// <summary>
	/// Vector2 is a struct, so the getter yields a copy. To change one component, read the value,
	/// modify it and assign it back through the setter.
	/// </summary>
	public UnityEngine.Vector2         F_v_spawn_ang_min_max { 
			get {return  _F_v_spawn_ang_min_max[Index];}
			set {_F_v_spawn_ang_min_max[Index] = value;}
	}

	public float         F_f_start_delay { 
			get {return  _F_f_start_delay[Index];}
			set {_F_f_start_delay[Index] = value;}
	}

	/// <summary>
	/// The Hashtable comes back exactly as the field yields it for this row, with untyped keys and
	/// values, so callers must know what it holds.
	/// </summary>
	public Hashtable         F_h_spawn_enemies { 
			get {return  _F_h_spawn_enemies[Index];}
			set {_F_h_spawn_enemies[Index] = value;}
	}

	public Hashtable         F_h_enemy_large_cap { 
			get {return  _F_h_enemy_large_cap[Index];}
			set {_F_h_enemy_large_cap[Index] = value;}
	}

	/// <summary>
	/// The min and max intervals are two independent float fields; nothing in these accessors keeps
	/// min at or below max.
	/// </summary>
	public float         F_f_spawn_interval_min { 
			get {return  _F_f_spawn_interval_min[Index];}
			set {_F_f_spawn_interval_min[Index] = value;}
	}

	public float         F_f_spawn_interval_max { 
			get {return  _F_f_spawn_interval_max[Index];}
			set {_F_f_spawn_interval_max[Index] = value;}
	}

	public int         F_i_per_spawn_count { 
			get {return  _F_i_per_spawn_count[Index];}
			set {_F_i_per_spawn_count[Index] = value;}
	}

	public int         F_i_open_gate_count { 
			get {return  _F_i_open_gate_count[Index];}
			set {_F_i_open_gate_count[Index] = value;}
	}

	public List<Vector4>         F_l_gate_spawn_weight { 
			get {return  _F_l_gate_spawn_weight[Index];}
			set {_F_l_gate_spawn_weight[Index] = value;}
	}

	public float         F_f_spawn_line_clear_time { 
			get {return  _F_f_spawn_line_clear_time[Index];}
			set {_F_f_spawn_line_clear_time[Index] = value;}
	}

	public int         F_i_elite_type_num_count { 
			get {return  _F_i_elite_type_num_count[Index];}
			set {_F_i_elite_type_num_count[Index] = value;}
	}

	/// <summary>
	/// Many-to-many relation to C_Spawn_DT rows. Both directions go through BGCodeGenUtils with the
	/// relation field and Index, and F_dt_spawns_Add and F_dt_spawns_Remove below change the same
	/// relation one entity at a time.
	/// </summary>
	public List<C_Spawn_DT>         F_dt_spawns { 
			get {return BGCodeGenUtils.MultipleRelationGet<C_Spawn_DT>(_F_dt_spawns, Index);}
			set {BGCodeGenUtils.MultipleRelationSet<C_Spawn_DT>(_F_dt_spawns, Index,value);}
	}

	public int         F_i_elite_whole_num { 
			get {return  _F_i_elite_whole_num[Index];}
			set {_F_i_elite_whole_num[Index] = value;}
	}

	#endregion

	#region Field info accessors
	/// <summary>
	/// Each field follows this pair pattern: a private static cache, plus a public getter that
	/// resolves the field inside MetaDefault by its fixed BGId as the requested field class
	/// whenever the cache is null. The getter stores the result and hands GetField a lambda that
	/// clears the cache, forcing a later lookup.
	/// </summary>
	static private BGFieldEntityName _ufle12jhs77_F_name;
	/// <summary>
	/// Because the getter reads MetaDefault before calling GetField, resolving a field the first
	/// time also resolves and caches the meta if it is not cached yet.
	/// </summary>
	static public BGFieldEntityName _F_name {get {return _ufle12jhs77_F_name = _ufle12jhs77_F_name ?? BGCodeGenUtils.GetField<BGFieldEntityName>(MetaDefault,new BGId(4649669735255665872ul,5158927319146751167ul),()=>_ufle12jhs77_F_name=null);}}
	static private BGFieldInt _ufle12jhs77_F_i_wave_index;
	static public BGFieldInt _F_i_wave_index {get {return _ufle12jhs77_F_i_wave_index = _ufle12jhs77_F_i_wave_index ?? BGCodeGenUtils.GetField<BGFieldInt>(MetaDefault,new BGId(4948039435003981440ul,6571997535441913004ul),()=>_ufle12jhs77_F_i_wave_index=null);}}
	static private BGFieldEnumList _ufle12jhs77_F_e_wave_types;
	static public BGFieldEnumList _F_e_wave_types {get {return _ufle12jhs77_F_e_wave_types = _ufle12jhs77_F_e_wave_types ?? BGCodeGenUtils.GetField<BGFieldEnumList>(MetaDefault,new BGId(5375875734517603184ul,3415006573814098050ul),()=>_ufle12jhs77_F_e_wave_types=null);}}
	static private BGFieldFloat _ufle12jhs77_F_f_wave_duration;
	static public BGFieldFloat _F_f_wave_duration {get {return _ufle12jhs77_F_f_wave_duration = _ufle12jhs77_F_f_wave_duration ?? BGCodeGenUtils.GetField<BGFieldFloat>(MetaDefault,new BGId(5204728539187112540ul,2680551067588160944ul),()=>_ufle12jhs77_F_f_wave_duration=null);}}
	static private BGFieldVector2 _ufle12jhs77_F_v_spawn_ang_min_max;
	static public BGFieldVector2 _F_v_spawn_ang_min_max {get {return _ufle12jhs77_F_v_spawn_ang_min_max = _ufle12jhs77_F_v_spawn_ang_min_max ?? BGCodeGenUtils.GetField<BGFieldVector2>(MetaDefault,new BGId(5471553328797571132ul,2408948990302694589ul),()=>_ufle12jhs77_F_v_spawn_ang_min_max=null);}}
	static private BGFieldFloat _ufle12jhs77_F_f_start_delay;
	static public BGFieldFloat _F_f_start_delay {get {return _ufle12jhs77_F_f_start_delay = _ufle12jhs77_F_f_start_delay ?? BGCodeGenUtils.GetField<BGFieldFloat>(MetaDefault,new BGId(5748244545066396556ul,11396475983497153181ul),()=>_ufle12jhs77_F_f_start_delay=null);}}
	static private BGFieldHashtable _ufle12jhs77_F_h_spawn_enemies;
	static public BGFieldHashtable _F_h_spawn_enemies {get {return _ufle12jhs77_F_h_spawn_enemies = _ufle12jhs77_F_h_spawn_enemies ?? BGCodeGenUtils.GetField<BGFieldHashtable>(MetaDefault,new BGId(5148207458161722758ul,12165740995985983879ul),()=>_ufle12jhs77_F_h_spawn_enemies=null);}}
	static private BGFieldHashtable _ufle12jhs77_F_h_enemy_large_cap;
	static public BGFieldHashtable _F_h_enemy_large_cap {get {return _ufle12jhs77_F_h_enemy_large_cap = _ufle12jhs77_F_h_enemy_large_cap ?? BGCodeGenUtils.GetField<BGFieldHashtable>(MetaDefault,new BGId(5038624875562765739ul,13134648728447119034ul),()=>_ufle12jhs77_F_h_enemy_large_cap=null);}}
	static private BGFieldFloat _ufle12jhs77_F_f_spawn_interval_min;
	static public BGFieldFloat _F_f_spawn_interval_min {get {return _ufle12jhs77_F_f_spawn_interval_min = _ufle12jhs77_F_f_spawn_interval_min ?? BGCodeGenUtils.GetField<BGFieldFloat>(MetaDefault,new BGId(5293079731969875533ul,14211510816299375536ul),()=>_ufle12jhs77_F_f_spawn_interval_min=null);}}
	static private BGFieldFloat _ufle12jhs77_F_f_spawn_interval_max;
	static public BGFieldFloat _F_f_spawn_interval_max {get {return _ufle12jhs77_F_f_spawn_interval_max = _ufle12jhs77_F_f_spawn_interval_max ?? BGCodeGenUtils.GetField<BGFieldFloat>(MetaDefault,new BGId(5212044697729845462ul,12304709200273676959ul),()=>_ufle12jhs77_F_f_spawn_interval_max=null);}}
	static private BGFieldInt _ufle12jhs77_F_i_per_spawn_count;
	static public BGFieldInt _F_i_per_spawn_count {get {return _ufle12jhs77_F_i_per_spawn_count = _ufle12jhs77_F_i_per_spawn_count ?? BGCodeGenUtils.GetField<BGFieldInt>(MetaDefault,new BGId(5432570906881542349ul,15806131584626515117ul),()=>_ufle12jhs77_F_i_per_spawn_count=null);}}
	static private BGFieldInt _ufle12jhs77_F_i_open_gate_count;
	static public BGFieldInt _F_i_open_gate_count {get {return _ufle12jhs77_F_i_open_gate_count = _ufle12jhs77_F_i_open_gate_count ?? BGCodeGenUtils.GetField<BGFieldInt>(MetaDefault,new BGId(5219752697758273020ul,240253823740730249ul),()=>_ufle12jhs77_F_i_open_gate_count=null);}}
	static private BGFieldListVector4 _ufle12jhs77_F_l_gate_spawn_weight;
	static public BGFieldListVector4 _F_l_gate_spawn_weight {get {return _ufle12jhs77_F_l_gate_spawn_weight = _ufle12jhs77_F_l_gate_spawn_weight ?? BGCodeGenUtils.GetField<BGFieldListVector4>(MetaDefault,new BGId(5629055483461798694ul,10371786777705160895ul),()=>_ufle12jhs77_F_l_gate_spawn_weight=null);}}
	static private BGFieldFloat _ufle12jhs77_F_f_spawn_line_clear_time;
	static public BGFieldFloat _F_f_spawn_line_clear_time {get {return _ufle12jhs77_F_f_spawn_line_clear_time = _ufle12jhs77_F_f_spawn_line_clear_time ?? BGCodeGenUtils.GetField<BGFieldFloat>(MetaDefault,new BGId(5158326454756352178ul,2970364391948085680ul),()=>_ufle12jhs77_F_f_spawn_line_clear_time=null);}}
	static private BGFieldInt _ufle12jhs77_F_i_elite_type_num_count;
	static public BGFieldInt _F_i_elite_type_num_count {get {return _ufle12jhs77_F_i_elite_type_num_count = _ufle12jhs77_F_i_elite_type_num_count ?? BGCodeGenUtils.GetField<BGFieldInt>(MetaDefault,new BGId(5330789757135783712ul,10252882276983674756ul),()=>_ufle12jhs77_F_i_elite_type_num_count=null);}}
	static private BGFieldRelationMultiple _ufle12jhs77_F_dt_spawns;
	/// <summary>
	/// Typed as BGFieldRelationMultiple; F_dt_spawns and the Add and Remove methods all pass this
	/// object together with Index.
	/// </summary>
	static public BGFieldRelationMultiple _F_dt_spawns {get {return _ufle12jhs77_F_dt_spawns = _ufle12jhs77_F_dt_spawns ?? BGCodeGenUtils.GetField<BGFieldRelationMultiple>(MetaDefault,new BGId(4962610672609605769ul,9942798179587997591ul),()=>_ufle12jhs77_F_dt_spawns=null);}}
	static private BGFieldInt _ufle12jhs77_F_i_elite_whole_num;
	static public BGFieldInt _F_i_elite_whole_num {get {return _ufle12jhs77_F_i_elite_whole_num = _ufle12jhs77_F_i_elite_whole_num ?? BGCodeGenUtils.GetField<BGFieldInt>(MetaDefault,new BGId(4717124151638516004ul,4996499692893036215ul),()=>_ufle12jhs77_F_i_elite_whole_num=null);}}

	#endregion

	#region Relation info accessors

	/// <summary>
	/// Reverse direction of a relation declared on another table: asks BGCodeGenUtils for the
	/// C_Encounter_DT entities whose _F_dt_wave_template field points at this entity's Id.
	/// </summary>
	public List<C_Encounter_DT> RelatedEncounter_DTListUsingdt_wave_templateRelation {get {return BGCodeGenUtils.GetRelatedInbound<C_Encounter_DT>(C_Encounter_DT._F_dt_wave_template, Id);}}
	/// <summary>
	/// Same kind of lookup over a different C_Encounter_DT relation field. An encounter can appear
	/// here, in the list above, in both or in neither, depending on which of its fields reference
	/// this row.
	/// </summary>
	public List<C_Encounter_DT> RelatedEncounter_DTListUsingdt_spawnRelation {get {return BGCodeGenUtils.GetRelatedInbound<C_Encounter_DT>(C_Encounter_DT._F_dt_spawn, Id);}}
	/// <summary>
	/// Inbound lookup over C_Spawn_waves_DT through its _F_dt_waves field, keyed by this entity's
	/// Id.
	/// </summary>
	public List<C_Spawn_waves_DT> RelatedSpawn_waves_DTListUsingdt_wavesRelation {get {return BGCodeGenUtils.GetRelatedInbound<C_Spawn_waves_DT>(C_Spawn_waves_DT._F_dt_waves, Id);}}
	#endregion

	#region constructors

	//default constructor; does not create a real entity 
	private C_Wave_template_DT():base(MetaDefault){} 
	
	//A constructor to be used by a repo only. To create a new entity, use meta.NewEntity() or meta.NewEntity(<initialization delegate>) instead 
	//id - an id to be given to a new entity
	private C_Wave_template_DT(BGId id):base(MetaDefault,id){}

	//A constructor to be used by a meta class only. To create a new entity, use meta.NewEntity() or meta.NewEntity(<initialization delegate>) instead 
	//meta - a meta class where this enity to be created. Can be different from default meta - for inherited entities 
	//Throws exception if meta is null or incompatible 
	private C_Wave_template_DT(BGMetaEntity meta):base(meta){} 
	
	//A constructor to be used by a meta class only. To create a new entity, use meta.NewEntity() or meta.NewEntity(<initialization delegate>) instead 
	//id - an id to be given to a new entity 
	//meta - a meta class where this enity to be created. Can be different from default meta - for inherited entities 
	//Throws exception if one of the parameters is null or meta is incompatible 
	private C_Wave_template_DT(BGMetaEntity meta,BGId id):base(meta,id){}

	#endregion

	#region Entity Search

	//Returns a single entity according to the predicate. If there are more than one - returns any. If there is none, returns null.
	//filter - expression 
	static public C_Wave_template_DT FindEntity(Predicate<C_Wave_template_DT> filter) { 
		// The filter null check runs inside the lambda, so a null filter makes every entity match.
		// The returned BGEntity is cast back to this type, and a null result stays null through
		// the cast.
		return (C_Wave_template_DT) MetaDefault.FindEntity(entity=>filter==null || filter((C_Wave_template_DT)entity));
	}
	
	//Fills a list (result) with entities, according to the predicate (both parameters - optional)
	//Returns found entities
	//Possible usage: 
	//var result = new List<C_Wave_template_DT>();
	//C_Wave_template_DT.FindEntities(filter, result);
	//or
	//result = C_Wave_template_DT.FindEntities(filter);
	static public List<C_Wave_template_DT> FindEntities(Predicate<C_Wave_template_DT> filter, List<C_Wave_template_DT> result = null, Comparison<C_Wave_template_DT> sort = null) { 
		// Filtering, sorting and reuse of the passed list are all left to
		// BGCodeGenUtils.FindEntities with this table's meta; this method only fixes the type
		// argument.
		return BGCodeGenUtils.FindEntities<C_Wave_template_DT>(MetaDefault, filter, result, sort);
	}

	static public void ForEachEntity(Action<C_Wave_template_DT> action, Predicate<C_Wave_template_DT> filter = null, Comparison<C_Wave_template_DT> sort = null) { 
		// Unlike FindEntity, a null filter or sort is passed on as null rather than wrapped, so
		// the meta gets no predicate or comparison at all. Non-null ones are wrapped to cast each
		// BGEntity to this type before calling the caller's delegate, and the action is always
		// wrapped the same way.
		MetaDefault.ForEachEntity(entity=>action((C_Wave_template_DT)entity),
						filter==null?(Predicate<BGEntity>)null: entity=>filter((C_Wave_template_DT)entity),
						sort==null?(Comparison<BGEntity>)null: (e1,e2)=>sort((C_Wave_template_DT)e1,(C_Wave_template_DT)e2) 
		);
	}

	//returns an entity by its Id
	static new public C_Wave_template_DT GetEntity(BGId entityId) { 
		// The new modifier hides the inherited GetEntity so callers get a typed result; all three
		// overloads hand the lookup to MetaDefault and cast what comes back.
		return (C_Wave_template_DT) MetaDefault.GetEntity(entityId);
	}		

	//returns an entity by its index in the table
	static new public C_Wave_template_DT GetEntity(int index) { 
		// Lookup by position uses the meta's indexer rather than a GetEntity call.
		return (C_Wave_template_DT) MetaDefault[index];
	}

	//returns an entity by its name
	static new public C_Wave_template_DT GetEntity(string entityName) { 
		return (C_Wave_template_DT) MetaDefault.GetEntity(entityName);
	}

	#endregion

	#region New Entity

	//Creates a new entity 
	static new public C_Wave_template_DT NewEntity() { 
		// Creation is done entirely by MetaDefault; this overload adds only the cast to this type.
		return (C_Wave_template_DT) MetaDefault.NewEntity();
	}

	//Creates a new entity with a specified Id
	// If an entity with such id already exists - throws exception
	// If id has invalid format - throws exception
	static new public C_Wave_template_DT NewEntity(BGId entityId) { 
		return (C_Wave_template_DT) MetaDefault.NewEntity(entityId);
	}


	//Creates a new entity and passes it to the init callback
	static public C_Wave_template_DT NewEntity(Action<C_Wave_template_DT> callback){ 
		// The caller's typed callback is adapted to an untyped one inside a
		// BGMetaEntity.NewEntityContext, so it receives the new entity already cast to
		// C_Wave_template_DT.
		return (C_Wave_template_DT) MetaDefault.NewEntity(new BGMetaEntity.NewEntityContext(entity=> callback((C_Wave_template_DT) entity)));
	}
	#endregion

	#region Relations Many-to-Many

	/// <summary>
	/// Adds one C_Spawn_DT to this row's relation through BGCodeGenUtils, without building and
	/// reassigning a whole list as the F_dt_spawns setter would need.
	/// </summary>
	public void F_dt_spawns_Add(C_Spawn_DT related){
		BGCodeGenUtils.MultipleRelationAdd<C_Spawn_DT>(_F_dt_spawns, Index, related );
	}
		
	/// <summary>
	/// Removes one related C_Spawn_DT from this row's relation through the same helper family used
	/// by F_dt_spawns_Add.
	/// </summary>
	public void F_dt_spawns_Remove(C_Spawn_DT related){
		BGCodeGenUtils.MultipleRelationRemove<C_Spawn_DT>(_F_dt_spawns, Index, related);
	}
	#endregion

	#region Factory
	
	/// <summary>
	/// Implements BGEntity.EntityFactory so that code holding only a meta can create instances of
	/// this class. Being nested, it can call the private constructors.
	/// </summary>
	public class Factory : BGEntity.EntityFactory {
		/// <summary>
		/// Forwards to the meta-only constructor, which passes just the meta to the base class.
		/// </summary>
		public BGEntity NewEntity(BGMetaEntity meta){return new C_Wave_template_DT(meta);}

		/// <summary>
		/// Forwards both meta and id to the matching private constructor.
		/// </summary>
		public BGEntity NewEntity(BGMetaEntity meta,BGId id){return new C_Wave_template_DT(meta,id);} 
	}
	#endregion


	//PFS - private final static
	static private readonly C_Character_stat_DT.Factory _factory0_PFS = new C_Character_stat_DT.Factory();
	/// <summary>
	/// Together with _factory0_PFS above, these static readonly fields hold one Factory instance
	/// for each of 55 entity classes, numbered 0 to 54. C# static field initialization creates them
	/// in textual order.
	/// </summary>
	static private readonly C_Enemy_DT.Factory _factory1_PFS = new C_Enemy_DT.Factory();
	static private readonly C_Enemy_set_DT.Factory _factory2_PFS = new C_Enemy_set_DT.Factory();
	static private readonly C_Encounter_DT.Factory _factory3_PFS = new C_Encounter_DT.Factory();
	/// <summary>
	/// This class's own nested Factory, created the same way as the others.
	/// </summary>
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
	/// <summary>
	/// Last of the factory fields. Being readonly, each reference is set once during static
	/// initialization and cannot be replaced afterwards.
	/// </summary>
	static private readonly C_GM_coworker_content_DT.Factory _factory54_PFS = new C_GM_coworker_content_DT.Factory();
} 
