/*
 * Wraps one table of a BGDatabase repository as the typed entity C_Enemy_DT, so game code can read
 * and write an enemy's name, prefab name, enemy and spawn-point tags, stat numbers, pool numbers
 * and enemy-set link as plain properties. Each instance property reads or writes one shared column
 * object, such as _F_name, at the entity's own Index. Each column object is looked up once by its
 * BGId inside MetaDefault and cached in a static field. The table is found the same way, by a
 * fixed BGId, and cached in _metaDefault. Static helpers find, count and create rows by delegating
 * to MetaDefault and casting the results, and the nested Factory builds C_Enemy_DT instances for a
 * meta.
 */
using System;
using BansheeGz.BGDatabase;
using System.Collections.Generic;

public class C_Enemy_DT:BGEntity{
/// <summary>
/// Looks up the table's meta by its fixed BGId on first use and caches it. The lambda passed to
/// GetMeta sets the cache back to null, so after the library calls it, the next access repeats the
/// lookup instead of keeping a stale meta. The static is read into local once, so the null check
/// and the return use the same reference.
/// </summary>
public static BGMetaRow MetaDefault{ get{
            var local = _metaDefault;
            if(local==null){
               local = BGCodeGenUtils.GetMeta<BGMetaRow>(new BGId(5539063228552180470ul, 9219548477880664960ul), ()=>_metaDefault=null);
               _metaDefault = local;
            }
            return local;
         }}
/// <summary>
/// Cache for MetaDefault. Null means the meta is not yet resolved or was cleared by the reset
/// callback.
/// </summary>
private static BGMetaRow _metaDefault;

/// <summary>
/// Shortcut to the event object of the BGRepo.I repository.
/// </summary>
public static BGRepoEvents Events{ get{ return BGRepo.I.Events;}}

/// <summary>
/// One static Factory instance per table type, this one included, each created once during static
/// initialization of C_Enemy_DT.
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

       // Define fields here
  public string F_name{
              // The column object _F_name holds the values for all rows. This instance only
              // supplies Index, its row position, so two entities with different Index values read
              // different cells of the same column.
              get{return _F_name[Index ];}
              set{_F_name[Index ] = value;}
           } 
  public string F_s_prefab_name{
              get{return _F_s_prefab_name[Index ];}
              set{_F_s_prefab_name[Index ] = value;}
           } 
  public Dorsatra.Roguelike.Enemy_tag F_e_enemy_type{
              // The enum column stores values as System.Enum. The getter casts back to Enemy_tag,
              // and the setter boxes the tag as System.Enum before storing it.
              get{return (Dorsatra.Roguelike.Enemy_tag)_F_e_enemy_type[Index ];}
              set{_F_e_enemy_type[Index ] = (System.Enum) value;}
           } 
  public string F_s_parent_stage{
              get{return _F_s_parent_stage[Index ];}
              set{_F_s_parent_stage[Index ] = value;}
           } 
  public Int32 F_i_large_unit_cap{
              get{return _F_i_large_unit_cap[Index ];}
              set{_F_i_large_unit_cap[Index ] = value;}
           } 
  public Dorsatra.Roguelike.Level.Spawn_point_tag F_e_spawn_point_type{
              // Same enum round trip as F_e_enemy_type, here with Spawn_point_tag.
              get{return (Dorsatra.Roguelike.Level.Spawn_point_tag)_F_e_spawn_point_type[Index ];}
              set{_F_e_spawn_point_type[Index ] = (System.Enum) value;}
           } 
  public Single F_f_difficulty_rating{
              get{return _F_f_difficulty_rating[Index ];}
              set{_F_f_difficulty_rating[Index ] = value;}
           } 
  public Single F_f_exp{
              get{return _F_f_exp[Index ];}
              set{_F_f_exp[Index ] = value;}
           } 
  public C_Enemy_set_DT F_dt_enemy_set{
              // The relation column stores a BGEntity. The getter casts it down to C_Enemy_set_DT,
              // which throws InvalidCastException if the stored entity is of another class. A null
              // stored value stays null.
              get{return (C_Enemy_set_DT)_F_dt_enemy_set[Index ];}
              set{_F_dt_enemy_set[Index ] = (BGEntity) value;}
           } 
  public Int32 F_i_pool_size{
              // Same indexed read and write as the other scalar columns, applied to the pool-size
              // column.
              get{return _F_i_pool_size[Index];}
              set{_F_i_pool_size[Index] = value;}
           } 
  public Int32 F_i_pool_capacity{
              get{return _F_i_pool_capacity[Index];}
              set{_F_i_pool_capacity[Index] = value;}
           } 
/// <summary>
/// Column lookup: finds the field by its BGId inside MetaDefault and caches it. It registers a
/// callback that clears the cache so a later access finds the field again. Because MetaDefault is
/// evaluated as the first argument, the table is always resolved before any of its fields.
/// </summary>
public static BGFieldEntityName _F_name{ get{ 
            var local = _ufle12jhs77_F_name;
            if(local==null){
                  local = BGCodeGenUtils.GetField<BGFieldEntityName>(MetaDefault, new BGId(5716172837299385665ul, 3898931440899578755ul), ()=>_ufle12jhs77_F_name=null);
                  _ufle12jhs77_F_name = local;
            }
            return local;
         }}
/// <summary>
/// Cache for _F_name; null until the first lookup or after the reset callback has run.
/// </summary>
private static BGFieldEntityName _ufle12jhs77_F_name;
  /// <summary>
  /// Same cached lookup pattern as _F_name, typed as BGFieldString for the prefab-name column.
  /// </summary>
  public static BGFieldString _F_s_prefab_name{ get{ 
            var local = _ufle12jhs77_F_s_prefab_name;
            if(local==null){
                  local = BGCodeGenUtils.GetField<BGFieldString>(MetaDefault, new BGId(5304001132879403712ul, 5277458180842798002ul), ()=>_ufle12jhs77_F_s_prefab_name=null);
                  _ufle12jhs77_F_s_prefab_name = local;
            }
            return local;
         }}
private static BGFieldString _ufle12jhs77_F_s_prefab_name;
  /// <summary>
  /// Same cached lookup, typed as BGFieldEnum. F_e_enemy_type relies on it holding Enemy_tag
  /// values.
  /// </summary>
  public static BGFieldEnum _F_e_enemy_type{ get{ 
            var local = _ufle12jhs77_F_e_enemy_type;
            if(local==null){
                  local = BGCodeGenUtils.GetField<BGFieldEnum>(MetaDefault, new BGId(5428439641012426100ul, 18030398724194239667ul), ()=>_ufle12jhs77_F_e_enemy_type=null);
                  _ufle12jhs77_F_e_enemy_type = local;
            }
            return local;
         }}
private static BGFieldEnum _ufle12jhs77_F_e_enemy_type;
  public static BGFieldString _F_s_parent_stage{ get{ 
            var local = _ufle12jhs77_F_s_parent_stage;
            if(local==null){
                  local = BGCodeGenUtils.GetField<BGFieldString>(MetaDefault, new BGId(5104311924662681961ul, 13074693981520818083ul), ()=>_ufle12jhs77_F_s_parent_stage=null);
                  _ufle12jhs77_F_s_parent_stage = local;
            }
            return local;
         }}
private static BGFieldString _ufle12jhs77_F_s_parent_stage;
  /// <summary>
  /// Same cached lookup, typed as BGFieldInt; F_i_large_unit_cap indexes it by row.
  /// </summary>
  public static BGFieldInt _F_i_large_unit_cap{ get{ 
            var local = _ufle12jhs77_F_i_large_unit_cap;
            if(local==null){
                  local = BGCodeGenUtils.GetField<BGFieldInt>(MetaDefault, new BGId(4620266166053242438ul, 11441755714654891142ul), ()=>_ufle12jhs77_F_i_large_unit_cap=null);
                  _ufle12jhs77_F_i_large_unit_cap = local;
            }
            return local;
         }}
private static BGFieldInt _ufle12jhs77_F_i_large_unit_cap;
  public static BGFieldEnum _F_e_spawn_point_type{ get{ 
            var local = _ufle12jhs77_F_e_spawn_point_type;
            if(local==null){
                  local = BGCodeGenUtils.GetField<BGFieldEnum>(MetaDefault, new BGId(5542367905709689152ul, 15275555247002539692ul), ()=>_ufle12jhs77_F_e_spawn_point_type=null);
                  _ufle12jhs77_F_e_spawn_point_type = local;
            }
            return local;
         }}
private static BGFieldEnum _ufle12jhs77_F_e_spawn_point_type;
  /// <summary>
  /// Same cached lookup, typed as BGFieldFloat; backs F_f_difficulty_rating.
  /// </summary>
  public static BGFieldFloat _F_f_difficulty_rating{ get{ 
            var local = _ufle12jhs77_F_f_difficulty_rating;
            if(local==null){
                  local = BGCodeGenUtils.GetField<BGFieldFloat>(MetaDefault, new BGId(5597642411658302456ul, 9457395496114505353ul), ()=>_ufle12jhs77_F_f_difficulty_rating=null);
                  _ufle12jhs77_F_f_difficulty_rating = local;
            }
            return local;
         }}
private static BGFieldFloat _ufle12jhs77_F_f_difficulty_rating;
  public static BGFieldFloat _F_f_exp{ get{ 
            var local = _ufle12jhs77_F_f_exp;
            if(local==null){
                  local = BGCodeGenUtils.GetField<BGFieldFloat>(MetaDefault, new BGId(5006898628636337990ul, 6616730286490966429ul), ()=>_ufle12jhs77_F_f_exp=null);
                  _ufle12jhs77_F_f_exp = local;
            }
            return local;
         }}
private static BGFieldFloat _ufle12jhs77_F_f_exp;
  /// <summary>
  /// Same cached lookup, typed as BGFieldRelationSingle. A single-relation column holds at most one
  /// linked entity per row, which F_dt_enemy_set casts to C_Enemy_set_DT.
  /// </summary>
  public static BGFieldRelationSingle _F_dt_enemy_set{ get{ 
            var local = _ufle12jhs77_F_dt_enemy_set;
            if(local==null){
                  local = BGCodeGenUtils.GetField<BGFieldRelationSingle>(MetaDefault, new BGId(5527737951814566475ul, 3787572232176778139ul), ()=>_ufle12jhs77_F_dt_enemy_set=null);
                  _ufle12jhs77_F_dt_enemy_set = local;
            }
            return local;
         }}
private static BGFieldRelationSingle _ufle12jhs77_F_dt_enemy_set;
  public static BGFieldInt _F_i_pool_size{ get{ 
            var local = _ufle12jhs77_F_i_pool_size;
            if(local==null){
                  local = BGCodeGenUtils.GetField<BGFieldInt>(MetaDefault, new BGId(4624058841544788287ul, 7039947722704917431ul), ()=>_ufle12jhs77_F_i_pool_size=null);
                  _ufle12jhs77_F_i_pool_size = local;
            }
            return local;
         }}
private static BGFieldInt _ufle12jhs77_F_i_pool_size;
  /// <summary>
  /// Same cached lookup, typed as BGFieldInt for the pool-capacity column.
  /// </summary>
  public static BGFieldInt _F_i_pool_capacity{ get{ 
            var local = _ufle12jhs77_F_i_pool_capacity;
            if(local==null){
                  local = BGCodeGenUtils.GetField<BGFieldInt>(MetaDefault, new BGId(5698035711315195428ul, 2983258237313361552ul), ()=>_ufle12jhs77_F_i_pool_capacity=null);
                  _ufle12jhs77_F_i_pool_capacity = local;
            }
            return local;
         }}
private static BGFieldInt _ufle12jhs77_F_i_pool_capacity;

       // Define related entities here
  public List<C_Enemy_set_DT> RelatedEnemy_set_DTListUsingdt_enemiesRelation{ get{ 
                // Inbound lookup: collects the C_Enemy_set_DT rows whose dt_enemies column points
                // at this entity's Id. The lookup runs on every read of the property, so store the
                // list when you need it more than once.
                return BGCodeGenUtils.GetRelatedInbound<C_Enemy_set_DT>(C_Enemy_set_DT._F_dt_enemies, Id);
         }}
  public List<C_Spawn_DT> RelatedSpawn_DTListUsingdt_enemyRelation{ get{ 
                // Inbound lookup on the C_Spawn_DT table: returns the rows whose dt_enemy column
                // refers to this entity's Id, recomputed on each read.
                return BGCodeGenUtils.GetRelatedInbound<C_Spawn_DT>(C_Spawn_DT._F_dt_enemy, Id);
         }}

       /// <summary>
       /// All constructors are private. The two without a meta argument bind to MetaDefault. The
       /// two that take a meta are the ones Factory calls, so the library can build an instance for
       /// the meta it supplies.
       /// </summary>
       private C_Enemy_DT():base(MetaDefault){}
private C_Enemy_DT(BGId id):base(MetaDefault, id){}
  private C_Enemy_DT(BGMetaEntity meta):base(meta){}
private C_Enemy_DT(BGMetaEntity meta, BGId id):base(meta, id){}

       public static C_Enemy_DT FindEntity(Predicate<C_Enemy_DT> filter){

         // A null filter accepts every entity. Otherwise the predicate receives each candidate
         // cast to C_Enemy_DT. A null result from the meta stays null after the cast.
         return (C_Enemy_DT)MetaDefault.FindEntity(entity => filter==null || filter((C_Enemy_DT)entity));         

       }

       public static List<C_Enemy_DT> FindEntities(Predicate<C_Enemy_DT> filter, List<C_Enemy_DT> result = null, Comparison<C_Enemy_DT> sort = null){

         // Passes the typed filter, an optional list to fill and an optional comparison straight
         // through to BGCodeGenUtils.FindEntities on this table's meta.
         return BGCodeGenUtils.FindEntities(MetaDefault, filter, result, sort);         

       }

       public static void ForEachEntity(Action<C_Enemy_DT> action, Predicate<C_Enemy_DT> filter = null, Comparison<C_Enemy_DT> sort = null){

          // Adapts the typed delegates to BGEntity delegates. A null filter or sort is forwarded
          // as null rather than wrapped, because a wrapper would call the null delegate and throw.
          // The action is always wrapped, so a null action fails when the first entity is visited.
          MetaDefault.ForEachEntity(entity => action((C_Enemy_DT)entity), filter == null ? (Predicate<BGEntity>) null : entity => filter((C_Enemy_DT)entity), sort==null ? (Comparison<BGEntity>) null : (e1,e2) => sort((C_Enemy_DT)e1, (C_Enemy_DT)e2));         

       }


       // get by ID
       public static C_Enemy_DT GetEntity(BGId entityId){
          // Looks up a row by its BGId and casts it to C_Enemy_DT; a null result stays null.
          return (C_Enemy_DT)MetaDefault.GetEntity(entityId);
       }

       // get by index (position in meta row)
       public static C_Enemy_DT GetEntity(int index){
          // Index is a row position in MetaDefault, not an Id. For example, 0 gives the first row,
          // and the range rules are those of the meta's indexer.
          return (C_Enemy_DT)MetaDefault[index];
       }

       // get by name
       public static C_Enemy_DT GetEntity(string entityName){
          // Looks up a row by its entity name, which is the value held in the _F_name column.
          return (C_Enemy_DT)MetaDefault.GetEntity(entityName);
       }

       /// <summary>
       /// Reads the row count from MetaDefault on every access rather than caching it.
       /// </summary>
       public static int CountEntities {get{                   return MetaDefault.CountEntities;}}

       public static C_Enemy_DT NewEntity(){
           // Adds a new row to this table and returns it as C_Enemy_DT; its Id is assigned by the
           // meta.
           return (C_Enemy_DT)MetaDefault.NewEntity();                    
       }

       // creates new entity with given Id
       public static C_Enemy_DT NewEntity(BGId entityId){
           // Same as NewEntity(), but the new row takes the given entityId instead of one assigned
           // by the meta.
           return (C_Enemy_DT)MetaDefault.NewEntity(entityId);                    
       }

       // creates new entity and passes it to 'callback'
       public static C_Enemy_DT NewEntity(Action<C_Enemy_DT> callback){
          // Wraps the typed callback in a NewEntityContext that casts the BGEntity to C_Enemy_DT,
          // so the caller receives the typed row.
          return (C_Enemy_DT)MetaDefault.NewEntity(new BGMetaEntity.NewEntityContext(entity => callback((C_Enemy_DT)entity)));                    
       }

       /// <summary>
       /// Factory for this table: lets the library construct C_Enemy_DT objects for a given meta,
       /// either with an Id it supplies or without one.
       /// </summary>
       public class Factory:BGEntity.EntityFactory{
          public BGEntity NewEntity (BGMetaEntity meta){
             return new C_Enemy_DT(meta);
          }
          public BGEntity NewEntity (BGMetaEntity meta, BGId id){
             return new C_Enemy_DT(meta, id);
          }
       }
}
