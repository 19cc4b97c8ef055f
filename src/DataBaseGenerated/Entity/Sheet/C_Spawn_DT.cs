/*
 * A typed row wrapper over one BGDatabase table: each instance is a row, and each property reads
 * or writes its column at that row's Index. Column objects and the table meta are looked up lazily
 * by fixed ids and cached in static fields; each lookup passes a delegate that nulls its cache so
 * the next access looks it up again. Static helpers find, enumerate, fetch, count and create rows
 * through MetaDefault. The nested Factory builds instances through the private constructors, and
 * this class's static initialization also creates one factory instance for each listed table type.
 */
using System;
using System.Collections.Generic;
using Dorsatra.Roguelike;
using BansheeGz.BGDatabase;

// ReSharper disable once InconsistentNaming
// ReSharper disable once CheckNamespace
public class C_Spawn_DT : BGEntity
{
	#region Meta Information 

	/// <summary>
	/// Cached table meta; null until the first MetaDefault read and again after its reset delegate
	/// runs.
	/// </summary>
	static BGMetaRow _metaDefault;
	/// <summary>
	/// Every column getter and static helper below goes through this property, so they all resolve
	/// against the same cached meta.
	/// </summary>
	public static BGMetaRow MetaDefault
	{
		get
		{
			// Copying the field into a local means the getter returns the value it checked, even
			// if the reset delegate nulls the field between the check and the return.
			BGMetaRow meta = _metaDefault;
			if (meta == null) _metaDefault = meta = BGCodeGenUtils.GetMeta<BGMetaRow>(new BGId(5609655669525269886, 7787729134255092120), delegate { _metaDefault = null; });
			return meta;
		}
	}

	#endregion
	
	#region Events 

	/// <summary> BGRepoEvents for this entity's repo </summary>
	public static BGRepoEvents Events { get { return BGRepo.I.Events; }}
	
	#endregion

	#region Declared fields

	/// <summary>
	/// The column object is shared by all rows and holds one value per row; Index picks this row's
	/// slot, so the same static column serves every instance.
	/// </summary>
	public	string	F_name		 	{ get { return _F_name[Index]; } 	set { _F_name[Index] = value; }}			
	/// <summary>
	/// The cast throws InvalidCastException if the stored entity is not a C_Enemy_DT; a null value
	/// passes through the cast as null.
	/// </summary>
	public	C_Enemy_DT	F_dt_enemy		 	{ get { return (C_Enemy_DT)_F_dt_enemy[Index]; } 	set { _F_dt_enemy[Index] = value; }}			
	public	bool	F_b_generated		 	{ get { return _F_b_generated[Index]; } 	set { _F_b_generated[Index] = value; }}			
	/// <summary>
	/// Same cast rule as F_dt_enemy, here against C_Enemy_set_DT.
	/// </summary>
	public	C_Enemy_set_DT	F_dt_enemy_set		 	{ get { return (C_Enemy_set_DT)_F_dt_enemy_set[Index]; } 	set { _F_dt_enemy_set[Index] = value; }}			
	/// <summary>
	/// The enum column gives back a value that is cast to Enemy_tag; the setter hands the Enum
	/// value over as is.
	/// </summary>
	public	Enemy_tag	F_e_spawn_enemy_type		 	{ get { return (Enemy_tag) _F_e_spawn_enemy_type[Index]; } 	set { _F_e_spawn_enemy_type[Index] = value; }}			
	public	bool	F_b_infnite_spawns		 	{ get { return _F_b_infnite_spawns[Index]; } 	set { _F_b_infnite_spawns[Index] = value; }}			
	/// <summary>
	/// The integer columns below store what they are given; nothing in this class checks them
	/// against each other, so callers must keep F_i_count_min no greater than F_i_count_max and
	/// keep F_i_remaining_spawns consistent with F_i_total_count.
	/// </summary>
	public	int	F_i_total_count		 	{ get { return _F_i_total_count[Index]; } 	set { _F_i_total_count[Index] = value; }}			
	public	int	F_i_count_min		 	{ get { return _F_i_count_min[Index]; } 	set { _F_i_count_min[Index] = value; }}			
	public	int	F_i_count_max		 	{ get { return _F_i_count_max[Index]; } 	set { _F_i_count_max[Index] = value; }}			
	public	int	F_i_remaining_spawns		 	{ get { return _F_i_remaining_spawns[Index]; } 	set { _F_i_remaining_spawns[Index] = value; }}			

	#endregion
	
	#region Fields

	[NonSerialized] static BGFieldEntityName	_ufle12jhs77_F_name;
	/// <summary>
	/// The ?? runs GetField only while the cache is null, then keeps the result; the delegate nulls
	/// the cache so the next read resolves the column again from MetaDefault by its id.
	/// </summary>
	public static BGFieldEntityName	_F_name 		{ get {return _ufle12jhs77_F_name  				?? (_ufle12jhs77_F_name  				= BGCodeGenUtils.GetField<BGFieldEntityName	>(MetaDefault, new BGId(5735509350449506790, 11781592244631203492), delegate { _ufle12jhs77_F_name  				= null; })); }}
	[NonSerialized] static BGFieldRelationSingle	_ufle12jhs77_F_dt_enemy;
	/// <summary>
	/// Relation column holding a single referenced entity; F_dt_enemy casts what it returns.
	/// </summary>
	public static BGFieldRelationSingle	_F_dt_enemy 		{ get {return _ufle12jhs77_F_dt_enemy  				?? (_ufle12jhs77_F_dt_enemy  				= BGCodeGenUtils.GetField<BGFieldRelationSingle	>(MetaDefault, new BGId(5463530586205606666, 18221508047997761716), delegate { _ufle12jhs77_F_dt_enemy  				= null; })); }}
	[NonSerialized] static BGFieldBool	_ufle12jhs77_F_b_generated;
	public static BGFieldBool			_F_b_generated 		{ get {return _ufle12jhs77_F_b_generated  				?? (_ufle12jhs77_F_b_generated  				= BGCodeGenUtils.GetField<BGFieldBool			>(MetaDefault, new BGId(4799531902746308089, 13489611614028596113), delegate { _ufle12jhs77_F_b_generated  				= null; })); }}
	[NonSerialized] static BGFieldRelationSingle	_ufle12jhs77_F_dt_enemy_set;
	/// <summary>
	/// Second single-entity relation, read through F_dt_enemy_set.
	/// </summary>
	public static BGFieldRelationSingle	_F_dt_enemy_set 		{ get {return _ufle12jhs77_F_dt_enemy_set  				?? (_ufle12jhs77_F_dt_enemy_set  				= BGCodeGenUtils.GetField<BGFieldRelationSingle	>(MetaDefault, new BGId(5107843712853464395, 3837885750782046652), delegate { _ufle12jhs77_F_dt_enemy_set  				= null; })); }}
	[NonSerialized] static BGFieldEnum	_ufle12jhs77_F_e_spawn_enemy_type;
	/// <summary>
	/// Enum column backing F_e_spawn_enemy_type.
	/// </summary>
	public static BGFieldEnum			_F_e_spawn_enemy_type 		{ get {return _ufle12jhs77_F_e_spawn_enemy_type  				?? (_ufle12jhs77_F_e_spawn_enemy_type  				= BGCodeGenUtils.GetField<BGFieldEnum			>(MetaDefault, new BGId(5202060701756363476, 17622680393211250855), delegate { _ufle12jhs77_F_e_spawn_enemy_type  				= null; })); }}
	[NonSerialized] static BGFieldBool	_ufle12jhs77_F_b_infnite_spawns;
	public static BGFieldBool			_F_b_infnite_spawns 		{ get {return _ufle12jhs77_F_b_infnite_spawns  				?? (_ufle12jhs77_F_b_infnite_spawns  				= BGCodeGenUtils.GetField<BGFieldBool			>(MetaDefault, new BGId(4617538949868022306, 2888092214003795603), delegate { _ufle12jhs77_F_b_infnite_spawns  				= null; })); }}
	[NonSerialized] static BGFieldInt	_ufle12jhs77_F_i_total_count;
	public static BGFieldInt			_F_i_total_count 		{ get {return _ufle12jhs77_F_i_total_count  				?? (_ufle12jhs77_F_i_total_count  				= BGCodeGenUtils.GetField<BGFieldInt			>(MetaDefault, new BGId(5360021458729157636, 7606496813476843425), delegate { _ufle12jhs77_F_i_total_count  				= null; })); }}
	[NonSerialized] static BGFieldInt	_ufle12jhs77_F_i_count_min;
	public static BGFieldInt			_F_i_count_min 		{ get {return _ufle12jhs77_F_i_count_min  				?? (_ufle12jhs77_F_i_count_min  				= BGCodeGenUtils.GetField<BGFieldInt			>(MetaDefault, new BGId(5073806795035346638, 3718180017746320806), delegate { _ufle12jhs77_F_i_count_min  				= null; })); }}
	[NonSerialized] static BGFieldInt	_ufle12jhs77_F_i_count_max;
	public static BGFieldInt			_F_i_count_max 		{ get {return _ufle12jhs77_F_i_count_max  				?? (_ufle12jhs77_F_i_count_max  				= BGCodeGenUtils.GetField<BGFieldInt			>(MetaDefault, new BGId(4715401152158021095, 1140969516052944801), delegate { _ufle12jhs77_F_i_count_max  				= null; })); }}
	[NonSerialized] static BGFieldInt	_ufle12jhs77_F_i_remaining_spawns;
	public static BGFieldInt			_F_i_remaining_spawns 		{ get {return _ufle12jhs77_F_i_remaining_spawns  				?? (_ufle12jhs77_F_i_remaining_spawns  				= BGCodeGenUtils.GetField<BGFieldInt			>(MetaDefault, new BGId(5219266362811366527, 15340819130180183734), delegate { _ufle12jhs77_F_i_remaining_spawns  				= null; })); }}

	#endregion

	#region Relations

	/// <summary> Get inbound entities in relation dt_spawns </summary>
	public List<C_Wave_template_DT> RelatedWave_template_DTListUsingdt_spawnsRelation => BGCodeGenUtils.GetRelatedInbound<C_Wave_template_DT>(C_Wave_template_DT._F_dt_spawns, Id);

	#endregion

	#region Custom Code               
  // You can replace the following generated code with your own code 

  #region Entity constructors

	private C_Spawn_DT() : base(MetaDefault){} // default constructor
	/// <summary>
	/// Constructors are private, so outside code gets rows only through NewEntity, the Factory or
	/// the database loader; the forms taking no meta bind to MetaDefault.
	/// </summary>
	private C_Spawn_DT(BGId id):base(MetaDefault, id){} // called when loaded from file/string 
	/// <summary>
	/// A caller-supplied meta lets the row belong to a meta other than MetaDefault.
	/// </summary>
	private C_Spawn_DT(BGMetaEntity meta):base(meta){} // called when created via meta.NewEntity (BG Entity Editor)
	private C_Spawn_DT(BGMetaEntity meta, BGId id):base(meta, id){} // called when created via meta.NewEntity (Your code)

	#endregion
	
	#region Utility members 
	
	/// <summary>
	/// The typed predicate is wrapped for the untyped meta call; a null filter makes the wrapper
	/// accept every row, and the match is cast back to C_Spawn_DT.
	/// </summary>
	public static C_Spawn_DT FindEntity(Predicate<C_Spawn_DT> filter) => (C_Spawn_DT) MetaDefault.FindEntity(delegate (BGEntity entity) { return filter == null || filter((C_Spawn_DT)entity); });
   
	/// <summary>
	/// Delegates filtering, the optional result list and sorting to BGCodeGenUtils against this
	/// table's meta.
	/// </summary>
	public static List<C_Spawn_DT> FindEntities(Predicate<C_Spawn_DT> filter, List<C_Spawn_DT> result = null, Comparison<C_Spawn_DT> sort = null) => BGCodeGenUtils.FindEntities(MetaDefault, filter, result, sort);

	/// <summary>
	/// The action is invoked without a null check, so it must not be null. A null filter or sort is
	/// passed as null rather than wrapped, so the meta sees no filter or ordering instead of a
	/// wrapper that would call a null delegate.
	/// </summary>
	public static void ForEachEntity(Action<C_Spawn_DT> action, Predicate<C_Spawn_DT> filter = null, Comparison<C_Spawn_DT> sort = null) => MetaDefault.ForEachEntity(delegate(BGEntity entity) { action((C_Spawn_DT) entity); }, filter == null ? (Predicate<BGEntity>) null : delegate(BGEntity entity) { return filter((C_Spawn_DT) entity); }, sort == null ? (Comparison<BGEntity>) null : delegate(BGEntity e1, BGEntity e2) { return sort((C_Spawn_DT) e1, (C_Spawn_DT) e2); });

	/// <summary>
	/// Lookup by id; the result is cast, so a row from another type would throw.
	/// </summary>
	public static C_Spawn_DT GetEntity (BGId entityId) => (C_Spawn_DT)MetaDefault.GetEntity(entityId);
	
	/// <summary>
	/// Positional lookup through the meta indexer; index 0 is the first stored row.
	/// </summary>
	public static C_Spawn_DT GetEntity (int index) => (C_Spawn_DT)MetaDefault[index];
	
	/// <summary>
	/// Lookup by the row's name, the value F_name exposes.
	/// </summary>
	public static C_Spawn_DT GetEntity (string entityName) => (C_Spawn_DT)MetaDefault.GetEntity(entityName);
 
	/// <summary>
	/// Creates a row in this table with a fresh id and casts it to the typed wrapper.
	/// </summary>
	public static C_Spawn_DT NewEntity() => (C_Spawn_DT)MetaDefault.NewEntity();
	
	public static C_Spawn_DT NewEntity(BGId entityId) => (C_Spawn_DT)MetaDefault.NewEntity(entityId);
	
	/// <summary>
	/// The callback receives the new row already cast, wrapped in a NewEntityContext for the meta.
	/// </summary>
	public static C_Spawn_DT NewEntity(Action<C_Spawn_DT> callback) => (C_Spawn_DT)MetaDefault.NewEntity(new BGMetaEntity.NewEntityContext(entity => callback((C_Spawn_DT) entity)));

	/// <summary>
	/// Reads the count live from the meta on every access; nothing is cached here.
	/// </summary>
	public static int CountEntities => MetaDefault.CountEntities;
	
	#endregion 
	
  #endregion
	#region Entity factory 

	/// <summary>
	/// These static readonly fields are created with this class's static initialization, so
	/// touching C_Spawn_DT also instantiates a factory for every listed table type, this one
	/// included at _factory6_PFS.
	/// </summary>
	static readonly C_Character_stat_DT.Factory _factory0_PFS = new C_Character_stat_DT.Factory();
	static readonly C_Enemy_DT.Factory _factory1_PFS = new C_Enemy_DT.Factory();
	static readonly C_Enemy_set_DT.Factory _factory2_PFS = new C_Enemy_set_DT.Factory();
	static readonly C_Encounter_DT.Factory _factory3_PFS = new C_Encounter_DT.Factory();
	static readonly C_Wave_template_DT.Factory _factory4_PFS = new C_Wave_template_DT.Factory();
	static readonly C_Spawn_waves_DT.Factory _factory5_PFS = new C_Spawn_waves_DT.Factory();
	static readonly C_Spawn_DT.Factory _factory6_PFS = new C_Spawn_DT.Factory();
	static readonly C_Infinite_mode_reward_DT.Factory _factory7_PFS = new C_Infinite_mode_reward_DT.Factory();
	static readonly C_Relic_DT.Factory _factory8_PFS = new C_Relic_DT.Factory();
	static readonly C_Addon_name_DT.Factory _factory9_PFS = new C_Addon_name_DT.Factory();
	static readonly C_Addon_description_DT.Factory _factory10_PFS = new C_Addon_description_DT.Factory();
	static readonly C_Stat_icon_name_DT.Factory _factory11_PFS = new C_Stat_icon_name_DT.Factory();
	static readonly C_Stat_icon_description_DT.Factory _factory12_PFS = new C_Stat_icon_description_DT.Factory();
	static readonly C_Addon_type_name_DT.Factory _factory13_PFS = new C_Addon_type_name_DT.Factory();
	static readonly C_Weapon_name_DT.Factory _factory14_PFS = new C_Weapon_name_DT.Factory();
	static readonly C_Map_name_DT.Factory _factory15_PFS = new C_Map_name_DT.Factory();
	static readonly C_Map_description_DT.Factory _factory16_PFS = new C_Map_description_DT.Factory();
	static readonly C_System_text_DT.Factory _factory17_PFS = new C_System_text_DT.Factory();
	static readonly C_Weapon_info_DT.Factory _factory18_PFS = new C_Weapon_info_DT.Factory();
	static readonly C_Relic_name_DT.Factory _factory19_PFS = new C_Relic_name_DT.Factory();
	static readonly C_Relic_description_DT.Factory _factory20_PFS = new C_Relic_description_DT.Factory();
	static readonly C_Meta_upgrade_name_DT.Factory _factory21_PFS = new C_Meta_upgrade_name_DT.Factory();
	static readonly C_Meta_upgrade_description_DT.Factory _factory22_PFS = new C_Meta_upgrade_description_DT.Factory();
	static readonly C_Avatar_name_DT.Factory _factory23_PFS = new C_Avatar_name_DT.Factory();
	static readonly C_Avatar_description_DT.Factory _factory24_PFS = new C_Avatar_description_DT.Factory();
	static readonly C_Avatar_gain_condition_DT.Factory _factory25_PFS = new C_Avatar_gain_condition_DT.Factory();
	static readonly C_Boss_introduce_DT.Factory _factory26_PFS = new C_Boss_introduce_DT.Factory();
	static readonly C_Loading_comment_DT.Factory _factory27_PFS = new C_Loading_comment_DT.Factory();
	static readonly C_Addon_tooltip_description_DT.Factory _factory28_PFS = new C_Addon_tooltip_description_DT.Factory();
	static readonly C_Weapon_tooltip_description_DT.Factory _factory29_PFS = new C_Weapon_tooltip_description_DT.Factory();
	static readonly C_Weapon_upgradeName_DT.Factory _factory30_PFS = new C_Weapon_upgradeName_DT.Factory();
	static readonly C_NPC_comment_DT.Factory _factory31_PFS = new C_NPC_comment_DT.Factory();
	static readonly C_Weapon_upgradeDescription_DT.Factory _factory32_PFS = new C_Weapon_upgradeDescription_DT.Factory();
	static readonly C_Meta_upgrade_price_DT.Factory _factory33_PFS = new C_Meta_upgrade_price_DT.Factory();
	static readonly C_Addon_hacker_tooltip_DT.Factory _factory34_PFS = new C_Addon_hacker_tooltip_DT.Factory();
	static readonly C_EXP_DT.Factory _factory35_PFS = new C_EXP_DT.Factory();
	static readonly C_Security_system_text_DT.Factory _factory36_PFS = new C_Security_system_text_DT.Factory();
	static readonly C_SoulCode_name_DT.Factory _factory37_PFS = new C_SoulCode_name_DT.Factory();
	static readonly C_SoulCode_description_DT.Factory _factory38_PFS = new C_SoulCode_description_DT.Factory();
	static readonly C_LoadingPage_tips_DT.Factory _factory39_PFS = new C_LoadingPage_tips_DT.Factory();
	static readonly C_SoulCode_price_DT.Factory _factory40_PFS = new C_SoulCode_price_DT.Factory();
	static readonly C_Dictionary_DT.Factory _factory41_PFS = new C_Dictionary_DT.Factory();
	static readonly C_Addon_tag_DT.Factory _factory42_PFS = new C_Addon_tag_DT.Factory();
	static readonly C_Tag_name_DT.Factory _factory43_PFS = new C_Tag_name_DT.Factory();
	static readonly C_Tag_description_DT.Factory _factory44_PFS = new C_Tag_description_DT.Factory();
	static readonly C_SoulGem_description_DT.Factory _factory45_PFS = new C_SoulGem_description_DT.Factory();
	static readonly C_Relic_sub_descripition.Factory _factory46_PFS = new C_Relic_sub_descripition.Factory();
	static readonly C_GM_mail_name_DT.Factory _factory47_PFS = new C_GM_mail_name_DT.Factory();
	static readonly C_GM_mail_content_DT.Factory _factory48_PFS = new C_GM_mail_content_DT.Factory();
	static readonly C_GM_target_info_name_DT.Factory _factory49_PFS = new C_GM_target_info_name_DT.Factory();
	static readonly C_GM_target_info_content_DT.Factory _factory50_PFS = new C_GM_target_info_content_DT.Factory();
	static readonly C_GM_enemy_name_DT.Factory _factory51_PFS = new C_GM_enemy_name_DT.Factory();
	static readonly C_GM_enemy_content_DT.Factory _factory52_PFS = new C_GM_enemy_content_DT.Factory();
	static readonly C_GM_coworker_name_DT.Factory _factory53_PFS = new C_GM_coworker_name_DT.Factory();
	static readonly C_GM_coworker_content_DT.Factory _factory54_PFS = new C_GM_coworker_content_DT.Factory();

	/// <summary> Creates new GenericEntity </summary>
	public class Factory : EntityFactory
	{
		// only one of them will be called (depending on the constructor) 
		public BGEntity NewEntity(BGMetaEntity meta) => new C_Spawn_DT(meta);
		/// <summary>
		/// The two NewEntity methods match the constructors that take a meta, without and with an
		/// id.
		/// </summary>
		public BGEntity NewEntity(BGMetaEntity meta, BGId id) => new C_Spawn_DT(meta, id);
	}	

	#endregion
}
