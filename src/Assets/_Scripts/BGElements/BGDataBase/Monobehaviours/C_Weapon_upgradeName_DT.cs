/*
 * Exposes one BGDatabase table as a typed entity whose rows each hold an entity name, an icon
 * sprite and one text per language: Korean, English, simplified and traditional Chinese, Russian,
 * German, Portuguese, French, Spanish and Japanese. The static side resolves the table's meta from
 * a fixed id and caches it. Each field accessor resolves its field from that meta and caches it in
 * the same way. Instance properties read and write a field's value at the entity's own row Index.
 * Static finders and creators hand off to the meta and cast what it returns, while the nested
 * Factory builds instances through the private constructors.
 */
using BansheeGz.BGDatabase;
 using System.Collections.Generic;
 using System;
 using UnityEngine;
 /// <summary>
 /// Every constructor is private, so code outside this class gets instances only through the static
 /// GetEntity, FindEntity and NewEntity members or through the nested Factory.
 /// </summary>
 public class C_Weapon_upgradeName_DT: BGEntity{ 
  //meta code generated for the entity[C_Weapon_upgradeName_DT]
  #region Entity Static API
  //meta
  private static BGMetaRow _metaDefault;
  /// <summary>
  /// Lazy cached lookup: if _metaDefault is null, the meta is fetched by its fixed BGId, stored and
  /// returned. Later calls return the cached value without a lookup. When the delegate passed to
  /// GetMeta is invoked, it sets the cache back to null, so the next access looks the meta up
  /// again.
  /// </summary>
  public static BGMetaRow MetaDefault{ get{ BGMetaRow meta=_metaDefault; if(meta==null) meta=BGCodeGenUtils.GetMeta<BGMetaRow>(new BGId(5522204046817976259L, 2482834662114679169L), delegate{_metaDefault=null;}); _metaDefault=meta;  return meta;} }
  /// <summary>
  /// This comes from the shared repository instance BGRepo.I, so it is the same event object for
  /// every entity type, not one scoped to this table.
  /// </summary>
  public static BGRepoEvents Events{  get{ return BGRepo.I.Events;} }
  /// <summary>
  /// This goes through MetaDefault, so the first use also resolves and caches the meta.
  /// </summary>
  public static int CountEntities{  get{ return MetaDefault.CountEntities;} }
  
  /// <summary>
  /// Each instance property indexes a static field object by this entity's Index. A get reads the
  /// value stored at this entity's row, and a set writes it there. The field object is shared by
  /// all entities of the table, and only the row index tells one entity from another.
  /// </summary>
  public string F_name{  get{ return _F_name[Index];}  set{_F_name[Index]=value;}}
  /// <summary>
  /// The ten language text properties all follow the same pattern and differ only in which
  /// BGFieldText column they index.
  /// </summary>
  public string F_t_korean{  get{ return _F_t_korean[Index];}  set{_F_t_korean[Index]=value;}}
  /// <summary>
  /// Unlike the text columns, the icon has a getter only, so this class cannot change it. The value
  /// is whatever Sprite the BGFieldUnitySprite column holds for this row.
  /// </summary>
  public Sprite F_icon{  get{ return _F_icon[Index];} }
  public string F_t_english{  get{ return _F_t_english[Index];}  set{_F_t_english[Index]=value;}}
  public string F_t_chineseSimplified{  get{ return _F_t_chineseSimplified[Index];}  set{_F_t_chineseSimplified[Index]=value;}}
  public string F_t_russian{  get{ return _F_t_russian[Index];}  set{_F_t_russian[Index]=value;}}
  public string F_t_german{  get{ return _F_t_german[Index];}  set{_F_t_german[Index]=value;}}
  public string F_t_portuguese{  get{ return _F_t_portuguese[Index];}  set{_F_t_portuguese[Index]=value;}}
  public string F_t_french{  get{ return _F_t_french[Index];}  set{_F_t_french[Index]=value;}}
  public string F_t_spanish{  get{ return _F_t_spanish[Index];}  set{_F_t_spanish[Index]=value;}}
  public string F_t_japanese{  get{ return _F_t_japanese[Index];}  set{_F_t_japanese[Index]=value;}}
  public string F_t_chineseTraditional{  get{ return _F_t_chineseTraditional[Index];}  set{_F_t_chineseTraditional[Index]=value;}}
                  
  //field
  private static BGFieldEntityName _ufle12jhs77_F_name;
  /// <summary>
  /// Every field accessor uses the same cache-or-resolve pattern as MetaDefault. GetField receives
  /// MetaDefault, so touching any field first resolves the meta if needed. The delegate clears only
  /// this field's own cache, and the next access resolves it again by its fixed BGId.
  /// </summary>
  public static BGFieldEntityName _F_name{  get{ BGFieldEntityName field=_ufle12jhs77_F_name; if(field==null) field=BGCodeGenUtils.GetField<BGFieldEntityName>(MetaDefault, new BGId(4892424072051671778L, 5701173657548583575L), delegate{_ufle12jhs77_F_name=null;}); _ufle12jhs77_F_name=field;  return field;} }
  //field
  private static BGFieldText _ufle12jhs77_F_t_korean;
  /// <summary>
  /// The language columns are typed BGFieldText, while the name column above is a
  /// BGFieldEntityName.
  /// </summary>
  public static BGFieldText _F_t_korean{  get{ BGFieldText field=_ufle12jhs77_F_t_korean; if(field==null) field=BGCodeGenUtils.GetField<BGFieldText>(MetaDefault, new BGId(4801755816294301874L, 2590857588828412833L), delegate{_ufle12jhs77_F_t_korean=null;}); _ufle12jhs77_F_t_korean=field;  return field;} }
  //field
  private static BGFieldUnitySprite _ufle12jhs77_F_icon;
  /// <summary>
  /// This accessor is typed BGFieldUnitySprite, which is why F_icon returns a UnityEngine Sprite
  /// rather than a string.
  /// </summary>
  public static BGFieldUnitySprite _F_icon{  get{ BGFieldUnitySprite field=_ufle12jhs77_F_icon; if(field==null) field=BGCodeGenUtils.GetField<BGFieldUnitySprite>(MetaDefault, new BGId(5529147759010165921L, 567716405773600649L), delegate{_ufle12jhs77_F_icon=null;}); _ufle12jhs77_F_icon=field;  return field;} }
  //field
  private static BGFieldText _ufle12jhs77_F_t_english;
  public static BGFieldText _F_t_english{  get{ BGFieldText field=_ufle12jhs77_F_t_english; if(field==null) field=BGCodeGenUtils.GetField<BGFieldText>(MetaDefault, new BGId(5485920986502587276L, 5594903402436159165L), delegate{_ufle12jhs77_F_t_english=null;}); _ufle12jhs77_F_t_english=field;  return field;} }
  //field
  private static BGFieldText _ufle12jhs77_F_t_chineseSimplified;
  public static BGFieldText _F_t_chineseSimplified{  get{ BGFieldText field=_ufle12jhs77_F_t_chineseSimplified; if(field==null) field=BGCodeGenUtils.GetField<BGFieldText>(MetaDefault, new BGId(5651551649464390017L, 5366564102006494616L), delegate{_ufle12jhs77_F_t_chineseSimplified=null;}); _ufle12jhs77_F_t_chineseSimplified=field;  return field;} }
  //field
  private static BGFieldText _ufle12jhs77_F_t_russian;
  public static BGFieldText _F_t_russian{  get{ BGFieldText field=_ufle12jhs77_F_t_russian; if(field==null) field=BGCodeGenUtils.GetField<BGFieldText>(MetaDefault, new BGId(5440080177320967566L, 209491065318098823L), delegate{_ufle12jhs77_F_t_russian=null;}); _ufle12jhs77_F_t_russian=field;  return field;} }
  //field
  private static BGFieldText _ufle12jhs77_F_t_german;
  public static BGFieldText _F_t_german{  get{ BGFieldText field=_ufle12jhs77_F_t_german; if(field==null) field=BGCodeGenUtils.GetField<BGFieldText>(MetaDefault, new BGId(5732128988573138674L, 10677017878032504994L), delegate{_ufle12jhs77_F_t_german=null;}); _ufle12jhs77_F_t_german=field;  return field;} }
  //field
  private static BGFieldText _ufle12jhs77_F_t_portuguese;
  public static BGFieldText _F_t_portuguese{  get{ BGFieldText field=_ufle12jhs77_F_t_portuguese; if(field==null) field=BGCodeGenUtils.GetField<BGFieldText>(MetaDefault, new BGId(4745418582061373582L, 1252681365609759894L), delegate{_ufle12jhs77_F_t_portuguese=null;}); _ufle12jhs77_F_t_portuguese=field;  return field;} }
  //field
  private static BGFieldText _ufle12jhs77_F_t_french;
  public static BGFieldText _F_t_french{  get{ BGFieldText field=_ufle12jhs77_F_t_french; if(field==null) field=BGCodeGenUtils.GetField<BGFieldText>(MetaDefault, new BGId(4963496809826260820L, 136545129544546434L), delegate{_ufle12jhs77_F_t_french=null;}); _ufle12jhs77_F_t_french=field;  return field;} }
  //field
  private static BGFieldText _ufle12jhs77_F_t_spanish;
  public static BGFieldText _F_t_spanish{  get{ BGFieldText field=_ufle12jhs77_F_t_spanish; if(field==null) field=BGCodeGenUtils.GetField<BGFieldText>(MetaDefault, new BGId(4904583556747954685L, 16657619071793415307L), delegate{_ufle12jhs77_F_t_spanish=null;}); _ufle12jhs77_F_t_spanish=field;  return field;} }
  //field
  private static BGFieldText _ufle12jhs77_F_t_japanese;
  public static BGFieldText _F_t_japanese{  get{ BGFieldText field=_ufle12jhs77_F_t_japanese; if(field==null) field=BGCodeGenUtils.GetField<BGFieldText>(MetaDefault, new BGId(5218227636002243271L, 11333037209529420681L), delegate{_ufle12jhs77_F_t_japanese=null;}); _ufle12jhs77_F_t_japanese=field;  return field;} }
  //field
  private static BGFieldText _ufle12jhs77_F_t_chineseTraditional;
  /// <summary>
  /// This is the last of the eleven cached field accessors, one for each instance property above.
  /// </summary>
  public static BGFieldText _F_t_chineseTraditional{  get{ BGFieldText field=_ufle12jhs77_F_t_chineseTraditional; if(field==null) field=BGCodeGenUtils.GetField<BGFieldText>(MetaDefault, new BGId(5480925238567118483L, 353167801571525268L), delegate{_ufle12jhs77_F_t_chineseTraditional=null;}); _ufle12jhs77_F_t_chineseTraditional=field;  return field;} }
   //default constructor. Creates new row and a new entity that references this row.
  private  C_Weapon_upgradeName_DT():base(MetaDefault){}
   //constructor with id. Creates new row and a new entity that references this row.
  private  C_Weapon_upgradeName_DT(BGId id):base(MetaDefault,id){}
   //constructor with meta. 
  private  C_Weapon_upgradeName_DT(BGMetaEntity meta):base(meta){}
  //constructor with meta and id
  private  C_Weapon_upgradeName_DT(BGMetaEntity meta, BGId id):base(meta, id){}
  /// <summary>
  /// A null filter is replaced by a test that accepts every entity, so FindEntity(null) returns
  /// whatever the meta yields for a match-all search. Otherwise each candidate is cast to this type
  /// before the caller's predicate sees it. The result is cast back with an explicit cast.
  /// </summary>
  public static C_Weapon_upgradeName_DT FindEntity(Predicate<C_Weapon_upgradeName_DT> filter){ return (C_Weapon_upgradeName_DT) MetaDefault.FindEntity(delegate (BGEntity entity){ return filter==null || filter((C_Weapon_upgradeName_DT) entity); }); } 
  /// <summary>
  /// The optional result list and sort comparison are passed straight to
  /// BGCodeGenUtils.FindEntities along with the meta. Leaving both out uses the defaults of null.
  /// </summary>
  public static List<C_Weapon_upgradeName_DT> FindEntities(Predicate<C_Weapon_upgradeName_DT> filter, List<C_Weapon_upgradeName_DT> result = null, Comparison<C_Weapon_upgradeName_DT> sort = null) { return BGCodeGenUtils.FindEntities<C_Weapon_upgradeName_DT>(MetaDefault, filter, result, sort); }
  /// <summary>
  /// The filter and the sort are wrapped only when they are non-null. Otherwise a null delegate
  /// goes to the meta, so no filtering or sorting is asked for. The action is always wrapped and
  /// called with each visited entity cast to this type, so it must not be null whenever any entity
  /// is visited.
  /// </summary>
  public static void ForEachEntity(Action<C_Weapon_upgradeName_DT> action, Predicate<C_Weapon_upgradeName_DT> filter = null, Comparison<C_Weapon_upgradeName_DT> sort = null) { MetaDefault.ForEachEntity(delegate(BGEntity entity) {action((C_Weapon_upgradeName_DT) entity); }, filter == null ? default(Predicate<BGEntity>) : delegate(BGEntity entity) {return filter((C_Weapon_upgradeName_DT) entity); }, sort == null ? default(Comparison<BGEntity>) : delegate(BGEntity e1, BGEntity e2) { return sort((C_Weapon_upgradeName_DT) e1, (C_Weapon_upgradeName_DT) e2); } ); } 
    
   
  /// <summary>
  /// Lookup by BGId. The explicit cast throws InvalidCastException if the meta returns an entity of
  /// another type.
  /// </summary>
  public static C_Weapon_upgradeName_DT GetEntity(BGId entityId){  return (C_Weapon_upgradeName_DT)MetaDefault.GetEntity(entityId);}
  /// <summary>
  /// Uses the meta's indexer, so index is a row position in this table. For example, GetEntity(0)
  /// returns the first row the meta holds.
  /// </summary>
  public static C_Weapon_upgradeName_DT GetEntity(int index){  return (C_Weapon_upgradeName_DT)MetaDefault[index];}
  /// <summary>
  /// Lookup by entity name through the meta, cast to this type in the same way.
  /// </summary>
  public static C_Weapon_upgradeName_DT GetEntity(string entityName){  return (C_Weapon_upgradeName_DT)MetaDefault.GetEntity(entityName);}
  /// <summary>
  /// Asks the meta to create a new row. The instance itself comes back as this type.
  /// </summary>
  public static C_Weapon_upgradeName_DT NewEntity(){  return (C_Weapon_upgradeName_DT)MetaDefault.NewEntity();}
  /// <summary>
  /// Same as above, except the caller chooses the new row's BGId.
  /// </summary>
  public static C_Weapon_upgradeName_DT NewEntity(BGId entityId){  return (C_Weapon_upgradeName_DT)MetaDefault.NewEntity(entityId);}
  /// <summary>
  /// The callback is wrapped in a NewEntityContext and receives the new entity already cast to this
  /// type. Because it is invoked inside the wrapper, a null callback fails only when the meta calls
  /// it.
  /// </summary>
  public static C_Weapon_upgradeName_DT NewEntity(Action<C_Weapon_upgradeName_DT> callback){  return (C_Weapon_upgradeName_DT) MetaDefault.NewEntity(new BGMetaEntity.NewEntityContext(delegate(BGEntity entity){ callback((C_Weapon_upgradeName_DT)entity); }));}
  #endregion
  #region Factories references
  /// <summary>
  /// These static readonly fields are initialized together when this class's static state is
  /// initialized. That creates one Factory instance for each generated entity type listed here.
  /// </summary>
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
  private static readonly C_Avatar_description_DT.Factory _factory24_PFS = new C_Avatar_description_DT.Factory();
  private static readonly C_Avatar_gain_condition_DT.Factory _factory25_PFS = new C_Avatar_gain_condition_DT.Factory();
  private static readonly C_Boss_introduce_DT.Factory _factory26_PFS = new C_Boss_introduce_DT.Factory();
  private static readonly C_Loading_comment_DT.Factory _factory27_PFS = new C_Loading_comment_DT.Factory();
  private static readonly C_Addon_tooltip_description_DT.Factory _factory28_PFS = new C_Addon_tooltip_description_DT.Factory();
  private static readonly C_Weapon_tooltip_description_DT.Factory _factory29_PFS = new C_Weapon_tooltip_description_DT.Factory();
  /// <summary>
  /// The list also includes this class's own Factory, so its static initialization creates one
  /// instance of the nested Factory below.
  /// </summary>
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
  /// <summary>
  /// This is the last factory reference. None of these fields is read anywhere in this class.
  /// </summary>
  private static readonly C_GM_coworker_content_DT.Factory _factory54_PFS = new C_GM_coworker_content_DT.Factory();
  #endregion
  #region Factory
  /// <summary>
  /// Implements EntityFactory so the repository can create instances of this type for a given meta.
  /// As a nested class, it can reach the private constructors.
  /// </summary>
  public class Factory:EntityFactory{
   /// <summary>
   /// Creates an entity for the given meta through the private meta-only constructor.
   /// </summary>
   public BGEntity NewEntity(BGMetaEntity meta){return new C_Weapon_upgradeName_DT (meta);}
   /// <summary>
   /// Same, but passes the given BGId to the private meta-and-id constructor.
   /// </summary>
   public BGEntity NewEntity(BGMetaEntity meta, BGId id){return new C_Weapon_upgradeName_DT (meta, id);}
  }
  #endregion 
}
