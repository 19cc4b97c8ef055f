/*
 * Maps one BGDatabase table onto a typed C# class, where each row is an entity and each column is
 * a field object found by its BGId inside the table's meta. Those field objects and the meta are
 * kept in static caches, filled on first use. Each cache gets a reset callback that sets it back
 * to null so the next access looks it up again. Instance properties read and write one column at
 * the entity's Index through the cached field objects. Static query and creation methods forward
 * to MetaDefault and cast results to this type, and the nested Factory builds instances through
 * the private constructors.
 */
using BansheeGz.BGDatabase;
using System.Collections.Generic;
using System;
/// <summary>Represents single entity (row) of "C_Character_stat_DT" meta table.</summary>
public class C_Character_stat_DT : BGEntity
{
	//DATA -----------------------
	static private BGFieldEntityName _ufle12jhs77_F_name; static public BGFieldEntityName _F_name {get{return _ufle12jhs77_F_name=_ufle12jhs77_F_name ?? BGCodeGenUtils.GetField<BGFieldEntityName>(MetaDefault, new BGId(5532953182553132400,3372343405603077549), ()=>_ufle12jhs77_F_name=null);}}
	/// <summary>
	/// Shows the caching pattern every column accessor here follows. On the first read the private
	/// cache is null, so ?? calls GetField with MetaDefault and this column's BGId, stores the
	/// result and returns it. Later reads return the stored object with no lookup. The lambda
	/// passed last sets the cache back to null; whenever BGCodeGenUtils invokes it, the next access
	/// repeats the lookup. So reading F_i_health_point first resolves MetaDefault, then this field,
	/// and then indexes it with the entity's Index.
	/// </summary>
	static private BGFieldInt _ufle12jhs77_F_i_health_point; static public BGFieldInt _F_i_health_point {get{return _ufle12jhs77_F_i_health_point=_ufle12jhs77_F_i_health_point ?? BGCodeGenUtils.GetField<BGFieldInt>(MetaDefault, new BGId(4862179331488669377,11286620878498067603), ()=>_ufle12jhs77_F_i_health_point=null);}}
	/// <summary>
	/// Float column object behind F_f_health_point_bonus, cached and reset the same way as the int
	/// accessors; its indexer yields float values for the row at Index.
	/// </summary>
	static private BGFieldFloat _ufle12jhs77_F_f_health_point_bonus; static public BGFieldFloat _F_f_health_point_bonus {get{return _ufle12jhs77_F_f_health_point_bonus=_ufle12jhs77_F_f_health_point_bonus ?? BGCodeGenUtils.GetField<BGFieldFloat>(MetaDefault, new BGId(4644523948136870846,8189129515804489608), ()=>_ufle12jhs77_F_f_health_point_bonus=null);}}
	/// <summary>
	/// Int column object behind F_i_dash_bonus_count; the int property reads and writes through its
	/// indexer, so values are whole numbers within int range.
	/// </summary>
	static private BGFieldInt _ufle12jhs77_F_i_dash_bonus_count; static public BGFieldInt _F_i_dash_bonus_count {get{return _ufle12jhs77_F_i_dash_bonus_count=_ufle12jhs77_F_i_dash_bonus_count ?? BGCodeGenUtils.GetField<BGFieldInt>(MetaDefault, new BGId(5640374955072519080,14739567434080776121), ()=>_ufle12jhs77_F_i_dash_bonus_count=null);}}
	/// <summary>
	/// Float column object behind F_f_dash_coolDown; resolved lazily against MetaDefault, so the
	/// meta must be found before this field can be.
	/// </summary>
	static private BGFieldFloat _ufle12jhs77_F_f_dash_coolDown; static public BGFieldFloat _F_f_dash_coolDown {get{return _ufle12jhs77_F_f_dash_coolDown=_ufle12jhs77_F_f_dash_coolDown ?? BGCodeGenUtils.GetField<BGFieldFloat>(MetaDefault, new BGId(4735168863696718237,2015613709334397326), ()=>_ufle12jhs77_F_f_dash_coolDown=null);}}
	/// <summary>
	/// Float column object behind F_f_dash_distance; the cache stays filled until the reset lambda
	/// clears it.
	/// </summary>
	static private BGFieldFloat _ufle12jhs77_F_f_dash_distance; static public BGFieldFloat _F_f_dash_distance {get{return _ufle12jhs77_F_f_dash_distance=_ufle12jhs77_F_f_dash_distance ?? BGCodeGenUtils.GetField<BGFieldFloat>(MetaDefault, new BGId(5720355365877165686,16661864978761541271), ()=>_ufle12jhs77_F_f_dash_distance=null);}}
	/// <summary>
	/// Float column object behind F_f_dash_speed; every instance shares this one static object, and
	/// the row is chosen only by Index.
	/// </summary>
	static private BGFieldFloat _ufle12jhs77_F_f_dash_speed; static public BGFieldFloat _F_f_dash_speed {get{return _ufle12jhs77_F_f_dash_speed=_ufle12jhs77_F_f_dash_speed ?? BGCodeGenUtils.GetField<BGFieldFloat>(MetaDefault, new BGId(5097683340980435957,17130462028687259029), ()=>_ufle12jhs77_F_f_dash_speed=null);}}
	/// <summary>
	/// Float column object behind F_f_invulnerable_at_dash_time, looked up once by its BGId and
	/// reused for each later access.
	/// </summary>
	static private BGFieldFloat _ufle12jhs77_F_f_invulnerable_at_dash_time; static public BGFieldFloat _F_f_invulnerable_at_dash_time {get{return _ufle12jhs77_F_f_invulnerable_at_dash_time=_ufle12jhs77_F_f_invulnerable_at_dash_time ?? BGCodeGenUtils.GetField<BGFieldFloat>(MetaDefault, new BGId(4778701951123269123,426265288214558123), ()=>_ufle12jhs77_F_f_invulnerable_at_dash_time=null);}}
	/// <summary>
	/// Float column object behind F_f_coolDown_bonus; the BGId, not the property name, decides
	/// which column is bound.
	/// </summary>
	static private BGFieldFloat _ufle12jhs77_F_f_coolDown_bonus; static public BGFieldFloat _F_f_coolDown_bonus {get{return _ufle12jhs77_F_f_coolDown_bonus=_ufle12jhs77_F_f_coolDown_bonus ?? BGCodeGenUtils.GetField<BGFieldFloat>(MetaDefault, new BGId(4760910716727331919,12370885771196306561), ()=>_ufle12jhs77_F_f_coolDown_bonus=null);}}
	/// <summary>
	/// Float column object behind F_f_duration_bonus, following the same null check, lookup, store
	/// and reset cycle.
	/// </summary>
	static private BGFieldFloat _ufle12jhs77_F_f_duration_bonus; static public BGFieldFloat _F_f_duration_bonus {get{return _ufle12jhs77_F_f_duration_bonus=_ufle12jhs77_F_f_duration_bonus ?? BGCodeGenUtils.GetField<BGFieldFloat>(MetaDefault, new BGId(4723165886958270043,15738849496714654081), ()=>_ufle12jhs77_F_f_duration_bonus=null);}}
	/// <summary>
	/// Float column object behind F_f_atk_speed_bonus; a write through the property goes into the
	/// row selected by the entity's Index.
	/// </summary>
	static private BGFieldFloat _ufle12jhs77_F_f_atk_speed_bonus; static public BGFieldFloat _F_f_atk_speed_bonus {get{return _ufle12jhs77_F_f_atk_speed_bonus=_ufle12jhs77_F_f_atk_speed_bonus ?? BGCodeGenUtils.GetField<BGFieldFloat>(MetaDefault, new BGId(4931472985167831784,2321783146190445968), ()=>_ufle12jhs77_F_f_atk_speed_bonus=null);}}
	/// <summary>
	/// Float column object behind F_f_range_bonus; static, so clearing it through the callback
	/// affects reads on every instance.
	/// </summary>
	static private BGFieldFloat _ufle12jhs77_F_f_range_bonus; static public BGFieldFloat _F_f_range_bonus {get{return _ufle12jhs77_F_f_range_bonus=_ufle12jhs77_F_f_range_bonus ?? BGCodeGenUtils.GetField<BGFieldFloat>(MetaDefault, new BGId(4779577717623377657,276970104967761565), ()=>_ufle12jhs77_F_f_range_bonus=null);}}
	/// <summary>
	/// Float column object behind F_f_total_damage_bonus, resolved under MetaDefault like every
	/// accessor in this block.
	/// </summary>
	static private BGFieldFloat _ufle12jhs77_F_f_total_damage_bonus; static public BGFieldFloat _F_f_total_damage_bonus {get{return _ufle12jhs77_F_f_total_damage_bonus=_ufle12jhs77_F_f_total_damage_bonus ?? BGCodeGenUtils.GetField<BGFieldFloat>(MetaDefault, new BGId(5343384540624923496,4361713919940724099), ()=>_ufle12jhs77_F_f_total_damage_bonus=null);}}
	/// <summary>
	/// Float column object behind F_f_critical_chance; the property passes the float through
	/// unchanged, so this code checks no range.
	/// </summary>
	static private BGFieldFloat _ufle12jhs77_F_f_critical_chance; static public BGFieldFloat _F_f_critical_chance {get{return _ufle12jhs77_F_f_critical_chance=_ufle12jhs77_F_f_critical_chance ?? BGCodeGenUtils.GetField<BGFieldFloat>(MetaDefault, new BGId(4909215370226287217,4840690640176219013), ()=>_ufle12jhs77_F_f_critical_chance=null);}}
	/// <summary>
	/// Float column object behind F_f_critical_damage_multiple; read and written only through its
	/// indexer at Index.
	/// </summary>
	static private BGFieldFloat _ufle12jhs77_F_f_critical_damage_multiple; static public BGFieldFloat _F_f_critical_damage_multiple {get{return _ufle12jhs77_F_f_critical_damage_multiple=_ufle12jhs77_F_f_critical_damage_multiple ?? BGCodeGenUtils.GetField<BGFieldFloat>(MetaDefault, new BGId(5070701414614446308,10601049744555767429), ()=>_ufle12jhs77_F_f_critical_damage_multiple=null);}}
	/// <summary>
	/// Float column object behind F_f_damage_reduction; the value is stored as given, and no
	/// clamping happens in this class.
	/// </summary>
	static private BGFieldFloat _ufle12jhs77_F_f_damage_reduction; static public BGFieldFloat _F_f_damage_reduction {get{return _ufle12jhs77_F_f_damage_reduction=_ufle12jhs77_F_f_damage_reduction ?? BGCodeGenUtils.GetField<BGFieldFloat>(MetaDefault, new BGId(5166912995307281464,2932378773456279463), ()=>_ufle12jhs77_F_f_damage_reduction=null);}}
	/// <summary>
	/// Float column object behind F_f_evasion_bonus, cached after the first successful lookup by
	/// BGId.
	/// </summary>
	static private BGFieldFloat _ufle12jhs77_F_f_evasion_bonus; static public BGFieldFloat _F_f_evasion_bonus {get{return _ufle12jhs77_F_f_evasion_bonus=_ufle12jhs77_F_f_evasion_bonus ?? BGCodeGenUtils.GetField<BGFieldFloat>(MetaDefault, new BGId(4778190609041518469,13479063109771199879), ()=>_ufle12jhs77_F_f_evasion_bonus=null);}}
	/// <summary>
	/// Int column object behind F_i_life_bonus; its property is int-typed, unlike the float bonus
	/// columns around it.
	/// </summary>
	static private BGFieldInt _ufle12jhs77_F_i_life_bonus; static public BGFieldInt _F_i_life_bonus {get{return _ufle12jhs77_F_i_life_bonus=_ufle12jhs77_F_i_life_bonus ?? BGCodeGenUtils.GetField<BGFieldInt>(MetaDefault, new BGId(5627036819303849504,17532930809402137251), ()=>_ufle12jhs77_F_i_life_bonus=null);}}
	/// <summary>
	/// Float column object behind F_f_invulnerable_at_damaged_time; lazily bound, so the first
	/// access pays the lookup cost.
	/// </summary>
	static private BGFieldFloat _ufle12jhs77_F_f_invulnerable_at_damaged_time; static public BGFieldFloat _F_f_invulnerable_at_damaged_time {get{return _ufle12jhs77_F_f_invulnerable_at_damaged_time=_ufle12jhs77_F_f_invulnerable_at_damaged_time ?? BGCodeGenUtils.GetField<BGFieldFloat>(MetaDefault, new BGId(5583741622741183254,10661130789923327400), ()=>_ufle12jhs77_F_f_invulnerable_at_damaged_time=null);}}
	/// <summary>
	/// Float column object behind F_f_movement_speed; this column and the one behind
	/// F_f_move_speed_bonus have different BGIds and so are separate columns.
	/// </summary>
	static private BGFieldFloat _ufle12jhs77_F_f_movement_speed; static public BGFieldFloat _F_f_movement_speed {get{return _ufle12jhs77_F_f_movement_speed=_ufle12jhs77_F_f_movement_speed ?? BGCodeGenUtils.GetField<BGFieldFloat>(MetaDefault, new BGId(5525001322501365341,1856822749417370540), ()=>_ufle12jhs77_F_f_movement_speed=null);}}
	/// <summary>
	/// Float column object behind F_f_elemental_damage_bonus, shared by every row through Index.
	/// </summary>
	static private BGFieldFloat _ufle12jhs77_F_f_elemental_damage_bonus; static public BGFieldFloat _F_f_elemental_damage_bonus {get{return _ufle12jhs77_F_f_elemental_damage_bonus=_ufle12jhs77_F_f_elemental_damage_bonus ?? BGCodeGenUtils.GetField<BGFieldFloat>(MetaDefault, new BGId(4787898833717581264,11302101129236667037), ()=>_ufle12jhs77_F_f_elemental_damage_bonus=null);}}
	/// <summary>
	/// Float column object behind F_f_physical_damage_bonus; the ?? assignment both fills the cache
	/// and returns the field in one expression.
	/// </summary>
	static private BGFieldFloat _ufle12jhs77_F_f_physical_damage_bonus; static public BGFieldFloat _F_f_physical_damage_bonus {get{return _ufle12jhs77_F_f_physical_damage_bonus=_ufle12jhs77_F_f_physical_damage_bonus ?? BGCodeGenUtils.GetField<BGFieldFloat>(MetaDefault, new BGId(5567862128056788464,79965128503096738), ()=>_ufle12jhs77_F_f_physical_damage_bonus=null);}}
	/// <summary>
	/// Float column object behind F_f_call_damage_bonus, found under MetaDefault by its BGId.
	/// </summary>
	static private BGFieldFloat _ufle12jhs77_F_f_call_damage_bonus; static public BGFieldFloat _F_f_call_damage_bonus {get{return _ufle12jhs77_F_f_call_damage_bonus=_ufle12jhs77_F_f_call_damage_bonus ?? BGCodeGenUtils.GetField<BGFieldFloat>(MetaDefault, new BGId(4887598173849222196,16734245302109213112), ()=>_ufle12jhs77_F_f_call_damage_bonus=null);}}
	/// <summary>
	/// Float column object behind F_f_charging_speed_bonus; the reset lambda only nulls the cache
	/// and does nothing else.
	/// </summary>
	static private BGFieldFloat _ufle12jhs77_F_f_charging_speed_bonus; static public BGFieldFloat _F_f_charging_speed_bonus {get{return _ufle12jhs77_F_f_charging_speed_bonus=_ufle12jhs77_F_f_charging_speed_bonus ?? BGCodeGenUtils.GetField<BGFieldFloat>(MetaDefault, new BGId(4972614071088641386,1260775173707004054), ()=>_ufle12jhs77_F_f_charging_speed_bonus=null);}}
	/// <summary>
	/// Float column object behind F_f_spread_bonus; reads go through GetField only while the cache
	/// is empty.
	/// </summary>
	static private BGFieldFloat _ufle12jhs77_F_f_spread_bonus; static public BGFieldFloat _F_f_spread_bonus {get{return _ufle12jhs77_F_f_spread_bonus=_ufle12jhs77_F_f_spread_bonus ?? BGCodeGenUtils.GetField<BGFieldFloat>(MetaDefault, new BGId(4771019439074646354,12650940884985000071), ()=>_ufle12jhs77_F_f_spread_bonus=null);}}
	/// <summary>
	/// Float column object behind F_f_projectile_speed_bonus, resolved on first use.
	/// </summary>
	static private BGFieldFloat _ufle12jhs77_F_f_projectile_speed_bonus; static public BGFieldFloat _F_f_projectile_speed_bonus {get{return _ufle12jhs77_F_f_projectile_speed_bonus=_ufle12jhs77_F_f_projectile_speed_bonus ?? BGCodeGenUtils.GetField<BGFieldFloat>(MetaDefault, new BGId(5679957038610178417,9225401216422692498), ()=>_ufle12jhs77_F_f_projectile_speed_bonus=null);}}
	/// <summary>
	/// Int column object behind F_i_skill_gem_bonus; the int property reads and writes whole values
	/// at Index.
	/// </summary>
	static private BGFieldInt _ufle12jhs77_F_i_skill_gem_bonus; static public BGFieldInt _F_i_skill_gem_bonus {get{return _ufle12jhs77_F_i_skill_gem_bonus=_ufle12jhs77_F_i_skill_gem_bonus ?? BGCodeGenUtils.GetField<BGFieldInt>(MetaDefault, new BGId(5652986162840254275,9380031140194998419), ()=>_ufle12jhs77_F_i_skill_gem_bonus=null);}}
	/// <summary>
	/// Int column object behind F_i_projectile_amounts_bonus, cached statically and cleared by its
	/// reset callback.
	/// </summary>
	static private BGFieldInt _ufle12jhs77_F_i_projectile_amounts_bonus; static public BGFieldInt _F_i_projectile_amounts_bonus {get{return _ufle12jhs77_F_i_projectile_amounts_bonus=_ufle12jhs77_F_i_projectile_amounts_bonus ?? BGCodeGenUtils.GetField<BGFieldInt>(MetaDefault, new BGId(5275237351746073310,2528074198916330921), ()=>_ufle12jhs77_F_i_projectile_amounts_bonus=null);}}
	/// <summary>
	/// Int column object behind F_i_call_amounts_bonus; unlike F_f_call_damage_bonus, this column
	/// is int-typed.
	/// </summary>
	static private BGFieldInt _ufle12jhs77_F_i_call_amounts_bonus; static public BGFieldInt _F_i_call_amounts_bonus {get{return _ufle12jhs77_F_i_call_amounts_bonus=_ufle12jhs77_F_i_call_amounts_bonus ?? BGCodeGenUtils.GetField<BGFieldInt>(MetaDefault, new BGId(5482925051098743215,11616648212230357662), ()=>_ufle12jhs77_F_i_call_amounts_bonus=null);}}
	/// <summary>
	/// Float column object behind F_f_move_speed_bonus, a column separate from F_f_movement_speed
	/// because its BGId differs.
	/// </summary>
	static private BGFieldFloat _ufle12jhs77_F_f_move_speed_bonus; static public BGFieldFloat _F_f_move_speed_bonus {get{return _ufle12jhs77_F_f_move_speed_bonus=_ufle12jhs77_F_f_move_speed_bonus ?? BGCodeGenUtils.GetField<BGFieldFloat>(MetaDefault, new BGId(5104318871729115384,290970743485782692), ()=>_ufle12jhs77_F_f_move_speed_bonus=null);}}
	/// <summary>
	/// Int column object behind F_i_reroll_bonus, the last column accessor; it follows the same
	/// lazy lookup and reset as those above it.
	/// </summary>
	static private BGFieldInt _ufle12jhs77_F_i_reroll_bonus; static public BGFieldInt _F_i_reroll_bonus {get{return _ufle12jhs77_F_i_reroll_bonus=_ufle12jhs77_F_i_reroll_bonus ?? BGCodeGenUtils.GetField<BGFieldInt>(MetaDefault, new BGId(5685209934320291154,4979088584155993023), ()=>_ufle12jhs77_F_i_reroll_bonus=null);}}
	/// <summary>
	/// Cache for MetaDefault, which uses the same ?? and reset-lambda pattern with GetMeta. Every
	/// field accessor, CountEntities, the query methods and the two constructors that take no meta
	/// depend on it. If the callback clears it, the next use looks the meta up again by its BGId
	/// and gives the field accessors a fresh meta.
	/// </summary>
	static private BGMetaRow _metaDefault;
	/// <summary>Meta row instance</summary>
	static public BGMetaRow MetaDefault{get{return _metaDefault = _metaDefault ?? BGCodeGenUtils.GetMeta<BGMetaRow>(new BGId(5060669764754963283,13466469096937309062),()=>_metaDefault=null);}}
	/// <summary>Events for all entities</summary>
	static public BGRepoEvents Events{get{return BGRepo.I.Events;}}
	/// <summary>Count of entities</summary>
	static public int CountEntities{get{return MetaDefault.CountEntities;}}
	//field name: name
	/// <summary>Field "name" value</summary>
	public string F_name{get {return _F_name[Index];} set {_F_name[Index] = value;}}
	//field name: i_health_point
	/// <summary>Field "i_health_point" value</summary>
	public int F_i_health_point{get {return _F_i_health_point[Index];} set {_F_i_health_point[Index] = value;}}
	//field name: f_health_point_bonus
	/// <summary>Field "f_health_point_bonus" value</summary>
	public float F_f_health_point_bonus{get {return _F_f_health_point_bonus[Index];} set {_F_f_health_point_bonus[Index] = value;}}
	//field name: i_dash_bonus_count
	/// <summary>Field "i_dash_bonus_count" value</summary>
	public int F_i_dash_bonus_count{get {return _F_i_dash_bonus_count[Index];} set {_F_i_dash_bonus_count[Index] = value;}}
	//field name: f_dash_coolDown
	/// <summary>Field "f_dash_coolDown" value</summary>
	public float F_f_dash_coolDown{get {return _F_f_dash_coolDown[Index];} set {_F_f_dash_coolDown[Index] = value;}}
	//field name: f_dash_distance
	/// <summary>Field "f_dash_distance" value</summary>
	public float F_f_dash_distance{get {return _F_f_dash_distance[Index];} set {_F_f_dash_distance[Index] = value;}}
	//field name: f_dash_speed
	/// <summary>Field "f_dash_speed" value</summary>
	public float F_f_dash_speed{get {return _F_f_dash_speed[Index];} set {_F_f_dash_speed[Index] = value;}}
	//field name: f_invulnerable_at_dash_time
	/// <summary>Field "f_invulnerable_at_dash_time" value</summary>
	public float F_f_invulnerable_at_dash_time{get {return _F_f_invulnerable_at_dash_time[Index];} set {_F_f_invulnerable_at_dash_time[Index] = value;}}
	//field name: f_coolDown_bonus
	/// <summary>Field "f_coolDown_bonus" value</summary>
	public float F_f_coolDown_bonus{get {return _F_f_coolDown_bonus[Index];} set {_F_f_coolDown_bonus[Index] = value;}}
	//field name: f_duration_bonus
	/// <summary>Field "f_duration_bonus" value</summary>
	public float F_f_duration_bonus{get {return _F_f_duration_bonus[Index];} set {_F_f_duration_bonus[Index] = value;}}
	//field name: f_atk_speed_bonus
	/// <summary>Field "f_atk_speed_bonus" value</summary>
	public float F_f_atk_speed_bonus{get {return _F_f_atk_speed_bonus[Index];} set {_F_f_atk_speed_bonus[Index] = value;}}
	//field name: f_range_bonus
	/// <summary>Field "f_range_bonus" value</summary>
	public float F_f_range_bonus{get {return _F_f_range_bonus[Index];} set {_F_f_range_bonus[Index] = value;}}
	//field name: f_total_damage_bonus
	/// <summary>Field "f_total_damage_bonus" value</summary>
	public float F_f_total_damage_bonus{get {return _F_f_total_damage_bonus[Index];} set {_F_f_total_damage_bonus[Index] = value;}}
	//field name: f_critical_chance
	/// <summary>Field "f_critical_chance" value</summary>
	public float F_f_critical_chance{get {return _F_f_critical_chance[Index];} set {_F_f_critical_chance[Index] = value;}}
	//field name: f_critical_damage_multiple
	/// <summary>Field "f_critical_damage_multiple" value</summary>
	public float F_f_critical_damage_multiple{get {return _F_f_critical_damage_multiple[Index];} set {_F_f_critical_damage_multiple[Index] = value;}}
	//field name: f_damage_reduction
	/// <summary>Field "f_damage_reduction" value</summary>
	public float F_f_damage_reduction{get {return _F_f_damage_reduction[Index];} set {_F_f_damage_reduction[Index] = value;}}
	//field name: f_evasion_bonus
	/// <summary>Field "f_evasion_bonus" value</summary>
	public float F_f_evasion_bonus{get {return _F_f_evasion_bonus[Index];} set {_F_f_evasion_bonus[Index] = value;}}
	//field name: i_life_bonus
	/// <summary>Field "i_life_bonus" value</summary>
	public int F_i_life_bonus{get {return _F_i_life_bonus[Index];} set {_F_i_life_bonus[Index] = value;}}
	//field name: f_invulnerable_at_damaged_time
	/// <summary>Field "f_invulnerable_at_damaged_time" value</summary>
	public float F_f_invulnerable_at_damaged_time{get {return _F_f_invulnerable_at_damaged_time[Index];} set {_F_f_invulnerable_at_damaged_time[Index] = value;}}
	//field name: f_movement_speed
	/// <summary>Field "f_movement_speed" value</summary>
	public float F_f_movement_speed{get {return _F_f_movement_speed[Index];} set {_F_f_movement_speed[Index] = value;}}
	//field name: f_elemental_damage_bonus
	/// <summary>Field "f_elemental_damage_bonus" value</summary>
	public float F_f_elemental_damage_bonus{get {return _F_f_elemental_damage_bonus[Index];} set {_F_f_elemental_damage_bonus[Index] = value;}}
	//field name: f_physical_damage_bonus
	/// <summary>Field "f_physical_damage_bonus" value</summary>
	public float F_f_physical_damage_bonus{get {return _F_f_physical_damage_bonus[Index];} set {_F_f_physical_damage_bonus[Index] = value;}}
	//field name: f_call_damage_bonus
	/// <summary>Field "f_call_damage_bonus" value</summary>
	public float F_f_call_damage_bonus{get {return _F_f_call_damage_bonus[Index];} set {_F_f_call_damage_bonus[Index] = value;}}
	//field name: f_charging_speed_bonus
	/// <summary>Field "f_charging_speed_bonus" value</summary>
	public float F_f_charging_speed_bonus{get {return _F_f_charging_speed_bonus[Index];} set {_F_f_charging_speed_bonus[Index] = value;}}
	//field name: f_spread_bonus
	/// <summary>Field "f_spread_bonus" value</summary>
	public float F_f_spread_bonus{get {return _F_f_spread_bonus[Index];} set {_F_f_spread_bonus[Index] = value;}}
	//field name: f_projectile_speed_bonus
	/// <summary>Field "f_projectile_speed_bonus" value</summary>
	public float F_f_projectile_speed_bonus{get {return _F_f_projectile_speed_bonus[Index];} set {_F_f_projectile_speed_bonus[Index] = value;}}
	//field name: i_skill_gem_bonus
	/// <summary>Field "i_skill_gem_bonus" value</summary>
	public int F_i_skill_gem_bonus{get {return _F_i_skill_gem_bonus[Index];} set {_F_i_skill_gem_bonus[Index] = value;}}
	//field name: i_projectile_amounts_bonus
	/// <summary>Field "i_projectile_amounts_bonus" value</summary>
	public int F_i_projectile_amounts_bonus{get {return _F_i_projectile_amounts_bonus[Index];} set {_F_i_projectile_amounts_bonus[Index] = value;}}
	//field name: i_call_amounts_bonus
	/// <summary>Field "i_call_amounts_bonus" value</summary>
	public int F_i_call_amounts_bonus{get {return _F_i_call_amounts_bonus[Index];} set {_F_i_call_amounts_bonus[Index] = value;}}
	//field name: f_move_speed_bonus
	/// <summary>Field "f_move_speed_bonus" value</summary>
	public float F_f_move_speed_bonus{get {return _F_f_move_speed_bonus[Index];} set {_F_f_move_speed_bonus[Index] = value;}}
	//field name: i_reroll_bonus
	/// <summary>Field "i_reroll_bonus" value</summary>
	public int F_i_reroll_bonus{get {return _F_i_reroll_bonus[Index];} set {_F_i_reroll_bonus[Index] = value;}}
	
	//FACTORY ---------------------
	static private readonly Factory _factory0_PFS = new Factory();
	/// <summary>
	/// Private constructors, so rows are made through the static NewEntity methods or the nested
	/// Factory. This one and the next pass MetaDefault to the base, which resolves the meta during
	/// construction.
	/// </summary>
	private C_Character_stat_DT():base(MetaDefault){}
	/// <summary>
	/// Binds the new entity to MetaDefault under the caller's BGId instead of one the base chooses.
	/// </summary>
	private C_Character_stat_DT(BGId id):base(MetaDefault, id){}
	/// <summary>
	/// Used by Factory.NewEntity(meta); the meta is passed in, so MetaDefault is not read here.
	/// </summary>
	private C_Character_stat_DT(BGMetaEntity meta):base(meta){}
	/// <summary>
	/// Used by Factory.NewEntity(meta, id) to rebuild a row with a known BGId under a given meta.
	/// </summary>
	private C_Character_stat_DT(BGMetaEntity meta, BGId id):base(meta, id){}
	
	/// <summary>
	/// Each readonly field from here on holds one Factory instance of another entity class. They
	/// are created once, in declaration order, when this class's static fields are initialized.
	/// </summary>
	static private readonly C_Enemy_DT.Factory _factory1_PFS = new C_Enemy_DT.Factory();
	static private readonly C_Enemy_set_DT.Factory _factory2_PFS = new C_Enemy_set_DT.Factory();
	static private readonly C_Encounter_DT.Factory _factory3_PFS = new C_Encounter_DT.Factory();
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
	static private readonly C_GM_coworker_content_DT.Factory _factory54_PFS = new C_GM_coworker_content_DT.Factory();
	/// <summary>
	/// Entity factory
	/// </summary>
	public class Factory: BGEntity.EntityFactory
	{
		///<Inheritdoc/>
		public BGEntity NewEntity(BGMetaEntity meta){return new C_Character_stat_DT(meta);}
		///<Inheritdoc/>
		public BGEntity NewEntity(BGMetaEntity meta, BGId id){return new C_Character_stat_DT(meta, id);}
	}
	// ----------------------- QUERY METHODS
	static public C_Character_stat_DT FindEntity(Predicate<C_Character_stat_DT> filter)
	{
		// A null filter turns the predicate into one that always returns true, so the meta returns
		// whatever entity its search reaches first. The result is cast to this type, and a null
		// result stays null after the cast.
		return (C_Character_stat_DT)MetaDefault.FindEntity((entity) => filter == null || filter((C_Character_stat_DT)entity));
	}
	/// <summary>
	/// The optional result list and sort are forwarded as given to BGCodeGenUtils.FindEntities,
	/// together with MetaDefault.
	/// </summary>
	static public List<C_Character_stat_DT> FindEntities(Predicate<C_Character_stat_DT> filter, List<C_Character_stat_DT> result = null, Comparison<C_Character_stat_DT> sort = null)
	{
		// The matching, filling and ordering are all done by the helper, and this method returns
		// whatever list it gives back.
		return BGCodeGenUtils.FindEntities(MetaDefault, filter, result, sort);
	}
	/// <summary>
	/// Visits rows with an optional filter and ordering; action itself is not optional.
	/// </summary>
	static public void ForEachEntity(Action<C_Character_stat_DT> action, Predicate<C_Character_stat_DT> filter = null, Comparison<C_Character_stat_DT> sort = null)
	{
		// The wrappers cast each base entity to this type before calling the typed delegates. A
		// null filter or sort is passed as null so the meta uses its own defaults, but action is
		// wrapped with no null check, so it must be non-null.
		MetaDefault.ForEachEntity(entity=>action((C_Character_stat_DT)entity), filter == null? null: (entity) => filter((C_Character_stat_DT)entity), sort == null? null: (e1, e2) => sort((C_Character_stat_DT)e1, (C_Character_stat_DT)e2));
	}
	/// <summary>
	/// Looks a row up by its BGId.
	/// </summary>
	static public C_Character_stat_DT GetEntity(BGId entityId)
	{
		// Casts the meta's result directly, so a null result stays null.
		return (C_Character_stat_DT)MetaDefault.GetEntity(entityId);
	}
	/// <summary>
	/// Looks a row up by its integer position in the meta; CountEntities reports how many rows the
	/// same meta holds.
	/// </summary>
	static public C_Character_stat_DT GetEntity(int index)
	{
		// Uses the meta's indexer; the behavior for an out-of-range index comes from that indexer,
		// not from this class.
		return (C_Character_stat_DT)MetaDefault[index];
	}
	/// <summary>
	/// Looks a row up by its entity name, which is the value held in the name column.
	/// </summary>
	static public C_Character_stat_DT GetEntity(string entityName)
	{
		// Forwards the name to the meta unchanged; this class does not trim or change case.
		return (C_Character_stat_DT)MetaDefault.GetEntity(entityName);
	}
	/// <summary>
	/// Adds a row to the meta with a BGId chosen by the base code and returns it as this type.
	/// </summary>
	static public C_Character_stat_DT NewEntity()
	{
		// The meta creates the row, and the cast assumes it made an instance of this class.
		return (C_Character_stat_DT)MetaDefault.NewEntity();
	}
	
	
	/// <summary>
	/// Adds a row under a BGId the caller chooses, for example to keep ids the same across data
	/// sets.
	/// </summary>
	static public C_Character_stat_DT NewEntity(BGId entityId)
	{
		// Duplicate-id handling is left entirely to MetaDefault.NewEntity.
		return (C_Character_stat_DT)MetaDefault.NewEntity(entityId);
	}
	
	/// <summary>
	/// Creates a row and gives it to a typed callback through a creation context.
	/// </summary>
	static public C_Character_stat_DT NewEntity(Action<C_Character_stat_DT> callback)
	{
		// The callback is wrapped in a NewEntityContext so the meta hands it the new entity cast
		// to this type. The same entity is then returned to the caller.
		return (C_Character_stat_DT)MetaDefault.NewEntity(new BGMetaEntity.NewEntityContext(entity=>callback((C_Character_stat_DT)entity)));
	}
	
}
