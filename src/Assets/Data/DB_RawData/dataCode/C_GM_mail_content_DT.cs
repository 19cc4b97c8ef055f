/*
 * Wraps one BGDatabase table as a typed entity class whose rows hold an entity name, a sprite, an
 * int and ten text columns named after languages. Static members look up the table and each column
 * object by a fixed BGId on first use and cache them. Every instance property reads or writes its
 * column at this row's own Index. The static find, iterate, get and create helpers forward to the
 * table's meta object and cast results back to this type, and the nested Factory builds rows
 * through the private constructors.
 */
using BansheeGz.BGDatabase;
using UnityEngine;

public class C_GM_mail_content_DT : BGEntity
{
  #region meta
  /// <summary>
  /// Resolves the table once and caches it in _metaDefault; the callback handed to GetMeta sets the
  /// cache back to null, so after the library calls it the next read looks the table up again by
  /// the same id. Every other static member goes through this property, so the first call to any of
  /// them triggers the lookup.
  /// </summary>
  public static BGMetaRow MetaDefault => _metaDefault ?? (_metaDefault = BGCodeGenUtils.GetMeta<BGMetaRow>(new BGId(5546772480878546472ul, 1519676614397337734ul), () => _metaDefault = null));
  /// <summary>
  /// Cache behind MetaDefault; null means not yet resolved or cleared by the reset callback.
  /// </summary>
  static BGMetaRow _metaDefault;
  /// <summary>
  /// Shortcut to the repository-wide event hub of BGRepo.I, not to events for this table alone.
  /// </summary>
  public static BGRepoEvents Events => BGRepo.I.Events;
  /// <summary>
  /// Row count of this table; reading it resolves MetaDefault first if needed.
  /// </summary>
  public static int CountEntities => MetaDefault.CountEntities;
  #endregion

  #region fields
  /// <summary>
  /// Entity name of this row, stored in a BGFieldEntityName column and read or written at Index, so
  /// renaming a row goes through this setter.
  /// </summary>
  public string F_name
  {
    get => _F_name[Index];
    set => _F_name[Index] = value;
  }
  /// <summary>
  /// Column accessor; each column in this class follows the same pattern of a lazy GetField lookup
  /// by BGId inside MetaDefault, cached in a static backing field that the reset callback can set
  /// to null so the column is found again on the next access.
  /// </summary>
  public static BGFieldEntityName _F_name
  {
	get => _ufle12jhs77_F_name??(_ufle12jhs77_F_name = BGCodeGenUtils.GetField<BGFieldEntityName>(MetaDefault,new BGId(4873616487402021800ul,9137187547167633546ul), () => _ufle12jhs77_F_name = null ));
  }
  /// <summary>
  /// Cache for the name column; shared by all rows because a column object serves every row through
  /// an index.
  /// </summary>
  static BGFieldEntityName _ufle12jhs77_F_name;
  /// <summary>
  /// Has only a getter, so code using this class cannot assign the sprite through this property;
  /// the value comes from the BGFieldUnitySprite column at this row's Index.
  /// </summary>
  public Sprite F_s_profile
  {
    get => _F_s_profile[Index];
  }
  /// <summary>
  /// Resolved like the other columns, but typed as a Unity sprite field, so the indexer yields a
  /// Sprite rather than a reference string.
  /// </summary>
  public static BGFieldUnitySprite _F_s_profile
  {
	get => _ufle12jhs77_F_s_profile??(_ufle12jhs77_F_s_profile = BGCodeGenUtils.GetField<BGFieldUnitySprite>(MetaDefault,new BGId(5064905936418816249ul,17344762790586567831ul), () => _ufle12jhs77_F_s_profile = null ));
  }
  static BGFieldUnitySprite _ufle12jhs77_F_s_profile;
  /// <summary>
  /// Plain int column for this row; the setter writes straight into the shared column at Index,
  /// with no range check here.
  /// </summary>
  public int F_i_mail_idx
  {
    get => _F_i_mail_idx[Index];
    set => _F_i_mail_idx[Index] = value;
  }
  public static BGFieldInt _F_i_mail_idx
  {
	get => _ufle12jhs77_F_i_mail_idx??(_ufle12jhs77_F_i_mail_idx = BGCodeGenUtils.GetField<BGFieldInt>(MetaDefault,new BGId(5605207024013666282ul,15002186376817778100ul), () => _ufle12jhs77_F_i_mail_idx = null ));
  }
  static BGFieldInt _ufle12jhs77_F_i_mail_idx;
  /// <summary>
  /// First of ten text columns that differ only in name and BGId; each getter and setter goes to
  /// its own BGFieldText column at this row's Index, so adding a language means a new trio of
  /// property, accessor and cache field like these.
  /// </summary>
  public string F_t_korean
  {
    get => _F_t_korean[Index];
    set => _F_t_korean[Index] = value;
  }
  public static BGFieldText _F_t_korean
  {
	get => _ufle12jhs77_F_t_korean??(_ufle12jhs77_F_t_korean = BGCodeGenUtils.GetField<BGFieldText>(MetaDefault,new BGId(5144034125615366281ul,12084381552292537267ul), () => _ufle12jhs77_F_t_korean = null ));
  }
  static BGFieldText _ufle12jhs77_F_t_korean;
  /// <summary>
  /// Same Index-based read and write as the other text columns, against its own column id.
  /// </summary>
  public string F_t_english
  {
    get => _F_t_english[Index];
    set => _F_t_english[Index] = value;
  }
  public static BGFieldText _F_t_english
  {
	get => _ufle12jhs77_F_t_english??(_ufle12jhs77_F_t_english = BGCodeGenUtils.GetField<BGFieldText>(MetaDefault,new BGId(4685743081461923532ul,5513460216629822115ul), () => _ufle12jhs77_F_t_english = null ));
  }
  static BGFieldText _ufle12jhs77_F_t_english;
  public string F_t_chineseSimplified
  {
    get => _F_t_chineseSimplified[Index];
    set => _F_t_chineseSimplified[Index] = value;
  }
  public static BGFieldText _F_t_chineseSimplified
  {
	get => _ufle12jhs77_F_t_chineseSimplified??(_ufle12jhs77_F_t_chineseSimplified = BGCodeGenUtils.GetField<BGFieldText>(MetaDefault,new BGId(5317113292177303831ul,10550547568711765424ul), () => _ufle12jhs77_F_t_chineseSimplified = null ));
  }
  static BGFieldText _ufle12jhs77_F_t_chineseSimplified;
  public string F_t_chineseTraditional
  {
    get => _F_t_chineseTraditional[Index];
    set => _F_t_chineseTraditional[Index] = value;
  }
  public static BGFieldText _F_t_chineseTraditional
  {
	get => _ufle12jhs77_F_t_chineseTraditional??(_ufle12jhs77_F_t_chineseTraditional = BGCodeGenUtils.GetField<BGFieldText>(MetaDefault,new BGId(4703497961223601153ul,11126528773170242712ul), () => _ufle12jhs77_F_t_chineseTraditional = null ));
  }
  static BGFieldText _ufle12jhs77_F_t_chineseTraditional;
  public string F_t_russian
  {
    get => _F_t_russian[Index];
    set => _F_t_russian[Index] = value;
  }
  public static BGFieldText _F_t_russian
  {
	get => _ufle12jhs77_F_t_russian??(_ufle12jhs77_F_t_russian = BGCodeGenUtils.GetField<BGFieldText>(MetaDefault,new BGId(4857597494961514133ul,8948440782402053297ul), () => _ufle12jhs77_F_t_russian = null ));
  }
  static BGFieldText _ufle12jhs77_F_t_russian;
  public string F_t_german
  {
    get => _F_t_german[Index];
    set => _F_t_german[Index] = value;
  }
  public static BGFieldText _F_t_german
  {
	get => _ufle12jhs77_F_t_german??(_ufle12jhs77_F_t_german = BGCodeGenUtils.GetField<BGFieldText>(MetaDefault,new BGId(4937830551903847920ul,2712534386657424013ul), () => _ufle12jhs77_F_t_german = null ));
  }
  static BGFieldText _ufle12jhs77_F_t_german;
  public string F_t_portuguese
  {
    get => _F_t_portuguese[Index];
    set => _F_t_portuguese[Index] = value;
  }
  public static BGFieldText _F_t_portuguese
  {
	get => _ufle12jhs77_F_t_portuguese??(_ufle12jhs77_F_t_portuguese = BGCodeGenUtils.GetField<BGFieldText>(MetaDefault,new BGId(5083652938186144834ul,1347186123278600629ul), () => _ufle12jhs77_F_t_portuguese = null ));
  }
  static BGFieldText _ufle12jhs77_F_t_portuguese;
  public string F_t_french
  {
    get => _F_t_french[Index];
    set => _F_t_french[Index] = value;
  }
  public static BGFieldText _F_t_french
  {
	get => _ufle12jhs77_F_t_french??(_ufle12jhs77_F_t_french = BGCodeGenUtils.GetField<BGFieldText>(MetaDefault,new BGId(5735124378640595654ul,13067032705969225394ul), () => _ufle12jhs77_F_t_french = null ));
  }
  static BGFieldText _ufle12jhs77_F_t_french;
  public string F_t_spanish
  {
    get => _F_t_spanish[Index];
    set => _F_t_spanish[Index] = value;
  }
  public static BGFieldText _F_t_spanish
  {
	get => _ufle12jhs77_F_t_spanish??(_ufle12jhs77_F_t_spanish = BGCodeGenUtils.GetField<BGFieldText>(MetaDefault,new BGId(4954131931574460273ul,12517240356481956505ul), () => _ufle12jhs77_F_t_spanish = null ));
  }
  static BGFieldText _ufle12jhs77_F_t_spanish;
  public string F_t_japanese
  {
    get => _F_t_japanese[Index];
    set => _F_t_japanese[Index] = value;
  }
  public static BGFieldText _F_t_japanese
  {
	get => _ufle12jhs77_F_t_japanese??(_ufle12jhs77_F_t_japanese = BGCodeGenUtils.GetField<BGFieldText>(MetaDefault,new BGId(4719604482288529031ul,1498448456045292726ul), () => _ufle12jhs77_F_t_japanese = null ));
  }
  static BGFieldText _ufle12jhs77_F_t_japanese;
  #endregion

  #region constructors
  /// <summary>
  /// Constructors are private, so new rows come from NewEntity or from the nested Factory rather
  /// than from outside code calling new.
  /// </summary>
  C_GM_mail_content_DT() : base(MetaDefault){}
  /// <summary>
  /// Uses the default table with a caller-chosen id instead of one picked by the base class.
  /// </summary>
  C_GM_mail_content_DT(BGId id) : base(MetaDefault,id){}
  /// <summary>
  /// Takes an explicit meta; the Factory calls this overload and the next one, which lets the
  /// database build rows for whichever meta it passes in.
  /// </summary>
  C_GM_mail_content_DT(BGMetaEntity meta) : base(meta) { }
  C_GM_mail_content_DT(BGMetaEntity meta, BGId id) : base(meta,id) { }
  #endregion

  #region find and for each
  /// <summary>
  /// A null filter falls through "?? true", so any entity passes; otherwise the typed predicate
  /// runs on each candidate after a cast. The found BGEntity is cast back to this type.
  /// </summary>
  public static C_GM_mail_content_DT FindEntity(System.Predicate<C_GM_mail_content_DT> filter)=> (C_GM_mail_content_DT)MetaDefault.FindEntity(entity => filter?.Invoke((C_GM_mail_content_DT)entity) ?? true);
  /// <summary>
  /// Forwards to BGCodeGenUtils.FindEntities with the optional list to fill and optional comparison
  /// for ordering, both null by default.
  /// </summary>
  public static System.Collections.Generic.List<C_GM_mail_content_DT> FindEntities(System.Predicate<C_GM_mail_content_DT> filter, System.Collections.Generic.List<C_GM_mail_content_DT> result=null, System.Comparison<C_GM_mail_content_DT> sort=null)=>BGCodeGenUtils.FindEntities(MetaDefault, filter, result, sort);
  /// <summary>
  /// Runs action on each row that passes filter, in the order given by sort.
  /// </summary>
  public static void ForEachEntity(System.Action<C_GM_mail_content_DT> action, System.Predicate<C_GM_mail_content_DT> filter = null, System.Comparison<C_GM_mail_content_DT> sort = null)
  {
    // Null filter and null sort are passed on as null rather than wrapped in lambdas, so the table
    // applies no filtering or sorting in those cases; given ones are wrapped to cast each BGEntity
    // to this type before calling them.
    MetaDefault.ForEachEntity(entity => action((C_GM_mail_content_DT) entity), filter == null ? (System.Predicate<BGEntity>) null : entity => filter((C_GM_mail_content_DT) entity), sort == null ? (System.Comparison<BGEntity>) null : (e1, e2) => sort((C_GM_mail_content_DT) e1, (C_GM_mail_content_DT)e2));
  }
  #endregion

  #region get, new
  /// <summary>
  /// Looks a row up by its BGId and casts the result to this type.
  /// </summary>
  public static C_GM_mail_content_DT GetEntity(BGId entityId)=>(C_GM_mail_content_DT)MetaDefault.GetEntity(entityId);
  /// <summary>
  /// Looks a row up by position through the table's indexer; position is the row's place in the
  /// table, not its id.
  /// </summary>
  public static C_GM_mail_content_DT GetEntity(int index)=>(C_GM_mail_content_DT)MetaDefault[index];
  /// <summary>
  /// Looks a row up by the name stored in the F_name column.
  /// </summary>
  public static C_GM_mail_content_DT GetEntity(string entityName)=>(C_GM_mail_content_DT)MetaDefault.GetEntity(entityName);
  /// <summary>
  /// Adds a new row to the default table and returns it typed.
  /// </summary>
  public static C_GM_mail_content_DT NewEntity()=>(C_GM_mail_content_DT)MetaDefault.NewEntity();
  /// <summary>
  /// Same as NewEntity but with a caller-chosen id.
  /// </summary>
  public static C_GM_mail_content_DT NewEntity(BGId entityId)=>(C_GM_mail_content_DT)MetaDefault.NewEntity(entityId);
  /// <summary>
  /// The callback is wrapped in a NewEntityContext, so it receives the new row as this type and can
  /// set its columns when the table invokes the context during creation.
  /// </summary>
  public static C_GM_mail_content_DT NewEntity(System.Action<C_GM_mail_content_DT> callback)=>(C_GM_mail_content_DT)MetaDefault.NewEntity(new BGMetaEntity.NewEntityContext(entity => callback((C_GM_mail_content_DT)entity)));
  #endregion

  /// <summary>
  /// First of 55 readonly factory instances, numbered 0 to 54, one per table entity type; all are
  /// created when this class's static fields are initialized.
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
  /// <summary>
  /// Factory for this class itself, in the same list as the other tables' factories.
  /// </summary>
  private static readonly C_GM_mail_content_DT.Factory _factory48_PFS = new C_GM_mail_content_DT.Factory();
  private static readonly C_GM_target_info_name_DT.Factory _factory49_PFS = new C_GM_target_info_name_DT.Factory();
  private static readonly C_GM_target_info_content_DT.Factory _factory50_PFS = new C_GM_target_info_content_DT.Factory();
  private static readonly C_GM_enemy_name_DT.Factory _factory51_PFS = new C_GM_enemy_name_DT.Factory();
  private static readonly C_GM_enemy_content_DT.Factory _factory52_PFS = new C_GM_enemy_content_DT.Factory();
  private static readonly C_GM_coworker_name_DT.Factory _factory53_PFS = new C_GM_coworker_name_DT.Factory();
  private static readonly C_GM_coworker_content_DT.Factory _factory54_PFS = new C_GM_coworker_content_DT.Factory();
  /// <summary>
  /// Implements BGEntity.EntityFactory; as a nested class it can reach the private constructors,
  /// which code outside the class cannot.
  /// </summary>
  public class Factory : BGEntity.EntityFactory
  {
    /// <summary>
    /// Builds a row bound to the given meta, with the id left to the base constructor.
    /// </summary>
    public BGEntity NewEntity(BGMetaEntity meta)
    {
      return new C_GM_mail_content_DT(meta);
    }
    /// <summary>
    /// Builds a row bound to the given meta with the given id.
    /// </summary>
    public BGEntity NewEntity(BGMetaEntity meta, BGId id)
    {
      return new C_GM_mail_content_DT(meta, id);
    }
  }
}
