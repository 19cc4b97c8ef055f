/*
 * Typed wrapper over one BGDatabase table whose rows carry an entity name, a relic name string and
 * ten text columns, one per language. The table's meta and each column are resolved lazily by a
 * fixed BGId and cached in static fields. The instance properties read and write those columns at
 * the row's Index, so a property access first resolves the field, and the field in turn resolves
 * the meta. Static helpers find, enumerate, fetch and create rows by delegating to the meta and
 * casting results to this type. Instances come only from the private constructors, reached through
 * the nested Factory named by the class attribute or through the static NewEntity helpers.
 */
using BansheeGz.BGDatabase;

/// <summary>
/// The attribute names the nested Factory as the class BGDatabase uses to construct rows of this
/// type; since every constructor is private, that factory and the static NewEntity methods are the
/// ways to obtain new instances.
/// </summary>
[BGEntity(FactoryClass = typeof(Factory))]
public class C_Relic_sub_descripition : BGEntity
{
    #region Meta information

    /// <summary>
    /// Cache for the table meta; null means it has not been resolved yet or was cleared by the
    /// callback below.
    /// </summary>
    static BGMetaRow _metaDefault;
    /// <summary>
    /// Resolves the meta once by its BGId and stores it, so the null-coalescing assignment returns
    /// the cached value on later reads. The lambda passed to GetMeta sets the cache back to null,
    /// so after it runs the next read does a fresh lookup instead of returning the earlier meta.
    /// </summary>
    public static BGMetaRow MetaDefault => _metaDefault = _metaDefault ?? BGCodeGenUtils.GetMeta<BGMetaRow>(new BGId(4657766758533648970ul, 13452333321009917873ul), () => _metaDefault = null);


    /// <summary>
    /// Shortcut to the event hub of the BGRepo singleton, which belongs to the whole repository
    /// rather than to this table alone.
    /// </summary>
    public static BGRepoEvents Events => BGRepo.I.Events;
    /// <summary>
    /// Row count read from the meta on each access, so it reflects rows added or removed since the
    /// previous call.
    /// </summary>
    public static int CountEntities => MetaDefault.CountEntities;



    #endregion



    #region Property Fields

    /*code.global.field*/
    static BGFieldEntityName _ufle12jhs77_F_name;
    /// <summary>
    /// Per-column caches filled by the field accessors further down; each stays null until its
    /// accessor first runs and goes back to null when the callback passed with it is invoked.
    /// </summary>
    static BGFieldString _ufle12jhs77_F_relic_name;
    static BGFieldText _ufle12jhs77_F_t_korean;
    static BGFieldText _ufle12jhs77_F_t_english;
    static BGFieldText _ufle12jhs77_F_t_chineseSimplified;
    static BGFieldText _ufle12jhs77_F_t_chineseTraditional;
    static BGFieldText _ufle12jhs77_F_t_russian;
    static BGFieldText _ufle12jhs77_F_t_german;
    static BGFieldText _ufle12jhs77_F_t_portuguese;
    static BGFieldText _ufle12jhs77_F_t_french;
    static BGFieldText _ufle12jhs77_F_t_spanish;
    static BGFieldText _ufle12jhs77_F_t_japanese;
    #endregion

    #region Property Accessors
#pragma warning disable 0169

    /*code.property.public*/
    #region name
    public string F_name
    {
        // Columns store values per row, so the getter indexes the field by this entity's row
        // Index. The setter writes into the same slot, changing the table's data for that row
        // rather than a value held by this object.
        get => _F_name[Index];
        set { _F_name[Index] = value; }
    }

    #endregion
    #region relic_name
    /// <summary>
    /// Plain string column, unlike the ten language columns below, which are text fields; the same
    /// row-index read and write applies.
    /// </summary>
    public string F_relic_name
    {
        get => _F_relic_name[Index];
        // Assigning here updates the stored column value for this row immediately; there is no
        // separate save step in this class.
        set { _F_relic_name[Index] = value; }
    }

    #endregion

    #region t_korean
    /// <summary>
    /// Each language column follows the same pattern: the static field accessor resolves the
    /// column, and Index selects this row's value.
    /// </summary>
    public string F_t_korean
    {
        get => _F_t_korean[Index];
        set { _F_t_korean[Index] = value; }
    }

    #endregion
    #region t_english
    public string F_t_english
    {
        get => _F_t_english[Index];
        set { _F_t_english[Index] = value; }
    }

    #endregion
    #region t_chineseSimplified
    public string F_t_chineseSimplified
    {
        get => _F_t_chineseSimplified[Index];
        set { _F_t_chineseSimplified[Index] = value; }
    }

    #endregion
    #region t_chineseTraditional
    public string F_t_chineseTraditional
    {
        get => _F_t_chineseTraditional[Index];
        set { _F_t_chineseTraditional[Index] = value; }
    }

    #endregion
    #region t_russian
    public string F_t_russian
    {
        get => _F_t_russian[Index];
        set { _F_t_russian[Index] = value; }
    }

    #endregion
    #region t_german
    public string F_t_german
    {
        get => _F_t_german[Index];
        set { _F_t_german[Index] = value; }
    }

    #endregion
    #region t_portuguese
    public string F_t_portuguese
    {
        get => _F_t_portuguese[Index];
        set { _F_t_portuguese[Index] = value; }
    }

    #endregion
    #region t_french
    public string F_t_french
    {
        get => _F_t_french[Index];
        set { _F_t_french[Index] = value; }
    }

    #endregion
    #region t_spanish
    public string F_t_spanish
    {
        get => _F_t_spanish[Index];
        set { _F_t_spanish[Index] = value; }
    }

    #endregion
    #region t_japanese
    public string F_t_japanese
    {
        get => _F_t_japanese[Index];
        set { _F_t_japanese[Index] = value; }
    }

    #endregion
#pragma warning restore 0169
    #endregion


    #region Fields accessors

    /*code.global.field*/

    public static BGFieldEntityName _F_name => _ufle12jhs77_F_name = _ufle12jhs77_F_name ?? BGCodeGenUtils.GetField<BGFieldEntityName>(MetaDefault, new BGId(5698958264556655812ul, 5968786313055097480ul), () => _ufle12jhs77_F_name = null);
    /// <summary>
    /// Each accessor resolves its column by BGId inside MetaDefault, so the first access also
    /// triggers the meta lookup if the meta is not cached. The callback clears only this column's
    /// cache and leaves the other columns and the meta cache untouched.
    /// </summary>
    public static BGFieldString _F_relic_name => _ufle12jhs77_F_relic_name = _ufle12jhs77_F_relic_name ?? BGCodeGenUtils.GetField<BGFieldString>(MetaDefault, new BGId(5674130134707330840ul, 6160347688929940914ul), () => _ufle12jhs77_F_relic_name = null);
    /// <summary>
    /// The ten text accessors differ only in BGId and cache field; a column added to the table
    /// needs its own cache field, accessor and property carrying that column's id.
    /// </summary>
    public static BGFieldText _F_t_korean => _ufle12jhs77_F_t_korean = _ufle12jhs77_F_t_korean ?? BGCodeGenUtils.GetField<BGFieldText>(MetaDefault, new BGId(4777399366154329108ul, 9782423864887872170ul), () => _ufle12jhs77_F_t_korean = null);
    public static BGFieldText _F_t_english => _ufle12jhs77_F_t_english = _ufle12jhs77_F_t_english ?? BGCodeGenUtils.GetField<BGFieldText>(MetaDefault, new BGId(5457670185858667180ul, 10848608532766305951ul), () => _ufle12jhs77_F_t_english = null);
    public static BGFieldText _F_t_chineseSimplified => _ufle12jhs77_F_t_chineseSimplified = _ufle12jhs77_F_t_chineseSimplified ?? BGCodeGenUtils.GetField<BGFieldText>(MetaDefault, new BGId(4789283494250625955ul, 13541207925383984267ul), () => _ufle12jhs77_F_t_chineseSimplified = null);
    public static BGFieldText _F_t_chineseTraditional => _ufle12jhs77_F_t_chineseTraditional = _ufle12jhs77_F_t_chineseTraditional ?? BGCodeGenUtils.GetField<BGFieldText>(MetaDefault, new BGId(4764113309625540503ul, 5591318491596522651ul), () => _ufle12jhs77_F_t_chineseTraditional = null);
    public static BGFieldText _F_t_russian => _ufle12jhs77_F_t_russian = _ufle12jhs77_F_t_russian ?? BGCodeGenUtils.GetField<BGFieldText>(MetaDefault, new BGId(5677878667981799336ul, 10412921511238110381ul), () => _ufle12jhs77_F_t_russian = null);
    public static BGFieldText _F_t_german => _ufle12jhs77_F_t_german = _ufle12jhs77_F_t_german ?? BGCodeGenUtils.GetField<BGFieldText>(MetaDefault, new BGId(5091485127293384053ul, 9976228231012842899ul), () => _ufle12jhs77_F_t_german = null);
    public static BGFieldText _F_t_portuguese => _ufle12jhs77_F_t_portuguese = _ufle12jhs77_F_t_portuguese ?? BGCodeGenUtils.GetField<BGFieldText>(MetaDefault, new BGId(5703708866071047855ul, 3764222619375821446ul), () => _ufle12jhs77_F_t_portuguese = null);
    public static BGFieldText _F_t_french => _ufle12jhs77_F_t_french = _ufle12jhs77_F_t_french ?? BGCodeGenUtils.GetField<BGFieldText>(MetaDefault, new BGId(5427010352051076835ul, 7117224658246177668ul), () => _ufle12jhs77_F_t_french = null);
    public static BGFieldText _F_t_spanish => _ufle12jhs77_F_t_spanish = _ufle12jhs77_F_t_spanish ?? BGCodeGenUtils.GetField<BGFieldText>(MetaDefault, new BGId(5391439460713492441ul, 18354140833032697496ul), () => _ufle12jhs77_F_t_spanish = null);
    public static BGFieldText _F_t_japanese => _ufle12jhs77_F_t_japanese = _ufle12jhs77_F_t_japanese ?? BGCodeGenUtils.GetField<BGFieldText>(MetaDefault, new BGId(5764506925950711493ul, 7924789842758597770ul), () => _ufle12jhs77_F_t_japanese = null);

    #endregion


    #region Constructors, factories

    /*code.constructors*/
    C_Relic_sub_descripition() : base(MetaDefault)
    {
    }

    /// <summary>
    /// Creates a row in the default meta with a caller-supplied id, for cases where a row must keep
    /// a known identity.
    /// </summary>
    C_Relic_sub_descripition(BGId id) : base(MetaDefault, id)
    {
    }

    /// <summary>
    /// Used by the Factory, which receives the meta as an argument rather than assuming
    /// MetaDefault.
    /// </summary>
    C_Relic_sub_descripition(BGMetaEntity meta) : base(meta)
    {
    }

    /// <summary>
    /// Meta-plus-id variant, reached through the Factory's second NewEntity overload.
    /// </summary>
    C_Relic_sub_descripition(BGMetaEntity meta, BGId id) : base(meta, id)
    {
    }

    /// <summary>
    /// Builds rows of this class for whatever meta and id are passed in; its two overloads map
    /// one-to-one onto the meta-only and meta-plus-id constructors.
    /// </summary>
    public class Factory : EntityFactory
    {
        public BGEntity NewEntity(BGMetaEntity meta) { return new C_Relic_sub_descripition(meta); }
        public BGEntity NewEntity(BGMetaEntity meta, BGId id) { return new C_Relic_sub_descripition(meta, id); }
    }
    #endregion


    #region Entity accessors

    /*code.entity.methods*/
    public static C_Relic_sub_descripition FindEntity(System.Predicate<C_Relic_sub_descripition> filter)
    {
        // The predicate is wrapped so that a null filter matches every row, in which case the
        // first row the meta finds is returned. Each candidate is cast to this type before the
        // caller's filter sees it.
        return (C_Relic_sub_descripition) MetaDefault.FindEntity(entity => filter == null || filter((C_Relic_sub_descripition) entity));
    }

    public static System.Collections.Generic.List<C_Relic_sub_descripition> FindEntities(System.Predicate<C_Relic_sub_descripition> filter, System.Collections.Generic.List<C_Relic_sub_descripition> result = null, System.Comparison<C_Relic_sub_descripition> sort = null)
    {
        // Delegates wholly to BGCodeGenUtils with the default meta; an existing list can be
        // supplied as result, and sort, when given, orders the matches.
        return BGCodeGenUtils.FindEntities(MetaDefault, filter, result, sort);
    }

    public static void ForEachEntity(System.Action<C_Relic_sub_descripition> action, System.Predicate<C_Relic_sub_descripition> filter = null, System.Comparison<C_Relic_sub_descripition> sort = null)
    {
        // Null filter and sort are passed on as null rather than wrapped, because a wrapper that
        // calls a null delegate would throw NullReferenceException when invoked. The action is
        // always wrapped, and each row is cast to this type before it reaches the caller's
        // delegate.
        MetaDefault.ForEachEntity(entity => action((C_Relic_sub_descripition) entity), filter == null ? null : new System.Predicate<BGEntity>(entity => filter((C_Relic_sub_descripition) entity)), sort == null ? null : new System.Comparison<BGEntity>((e1, e2) => sort((C_Relic_sub_descripition) e1, (C_Relic_sub_descripition) e2)));
    }


    /// <summary>
    /// Lookup by BGId through the meta, with the result cast to this type.
    /// </summary>
    public static C_Relic_sub_descripition GetEntity(BGId entityId) { return (C_Relic_sub_descripition)MetaDefault.GetEntity(entityId); }
    /// <summary>
    /// Lookup by row position through the meta's indexer.
    /// </summary>
    public static C_Relic_sub_descripition GetEntity(int index) { return (C_Relic_sub_descripition)MetaDefault[index]; }
    /// <summary>
    /// Lookup by entity name through the meta.
    /// </summary>
    public static C_Relic_sub_descripition GetEntity(string entityName) { return (C_Relic_sub_descripition)MetaDefault.GetEntity(entityName); }
    /// <summary>
    /// Adds a row to the default meta and casts it; the cast depends on the meta building rows of
    /// this type.
    /// </summary>
    public static C_Relic_sub_descripition NewEntity() { return (C_Relic_sub_descripition) MetaDefault.NewEntity(); }
    /// <summary>
    /// Same as the parameterless form, but the new row takes the given id.
    /// </summary>
    public static C_Relic_sub_descripition NewEntity(BGId entityId) { return (C_Relic_sub_descripition) MetaDefault.NewEntity(entityId); }
    /// <summary>
    /// The callback is wrapped in a NewEntityContext so that it receives the new row already cast
    /// to this type.
    /// </summary>
    public static C_Relic_sub_descripition NewEntity(System.Action<C_Relic_sub_descripition> callback) { return (C_Relic_sub_descripition)MetaDefault.NewEntity(new BGMetaEntity.NewEntityContext(c => callback((C_Relic_sub_descripition) c))); }

    #endregion


    #region Preserve factories

    /// <summary>
    /// Each field builds one Factory instance of a table class as static readonly state,
    /// initialized along with this class's other static fields. The instances are only stored and
    /// are not read anywhere else in this class.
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
    /// <summary>
    /// This class's own factory is among them, listed under its type name, which lacks the _DT
    /// suffix the other entries use.
    /// </summary>
    private static readonly C_Relic_sub_descripition.Factory _factory46_PFS = new C_Relic_sub_descripition.Factory();
    private static readonly C_GM_mail_name_DT.Factory _factory47_PFS = new C_GM_mail_name_DT.Factory();
    private static readonly C_GM_mail_content_DT.Factory _factory48_PFS = new C_GM_mail_content_DT.Factory();
    private static readonly C_GM_target_info_name_DT.Factory _factory49_PFS = new C_GM_target_info_name_DT.Factory();
    private static readonly C_GM_target_info_content_DT.Factory _factory50_PFS = new C_GM_target_info_content_DT.Factory();
    private static readonly C_GM_enemy_name_DT.Factory _factory51_PFS = new C_GM_enemy_name_DT.Factory();
    private static readonly C_GM_enemy_content_DT.Factory _factory52_PFS = new C_GM_enemy_content_DT.Factory();
    private static readonly C_GM_coworker_name_DT.Factory _factory53_PFS = new C_GM_coworker_name_DT.Factory();
    private static readonly C_GM_coworker_content_DT.Factory _factory54_PFS = new C_GM_coworker_content_DT.Factory();

    #endregion
}
