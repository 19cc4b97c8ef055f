/*
 * Wraps rows of one BGDatabase table as a typed entity whose columns are an entity name plus ten
 * localized text strings. Static accessors look up the table's meta and each column by a fixed
 * BGId on first use and cache the results in static fields. Column accessors pass MetaDefault into
 * their lookup, so the meta is always resolved first. Instance properties read and write the
 * cached column at the entity's own Index. Static query and creation methods delegate to
 * MetaDefault and cast each result to this type. The nested Factory, named in the class attribute,
 * lets the database build instances of this class for the table's rows.
 */
using System;
using System.Collections.Generic;
using BansheeGz.BGDatabase;
using Random = UnityEngine.Random;

/// <summary>
/// Class for entity type Map_description_DT
/// (for internal use: BGEntity.EntityFactory#NewEntity hook, BGMetaEntity#_internalGetFactory, FKs)
/// </summary>
[BGInternalEntityFactory(typeof(Factory))]
public class C_Map_description_DT : BGEntity
{
    #region meta
    /// <summary>
    /// Static cache for the table meta, shared by every instance and by all column accessors below.
    /// It stays null until MetaDefault is first read. The lambda passed to GetMeta sets it back to
    /// null, so if BGCodeGenUtils invokes that callback, the next read repeats the id lookup
    /// instead of returning the old meta.
    /// </summary>
    private static BGMetaRow _metaDefault;
    /// <summary>
	/// Default entity meta description
	/// <para>When invoked the first time in code, will trigger BGRepo#GetMeta-lookup, if present (in not runtime)</para>
	/// </summary>
	public static BGMetaRow MetaDefault => _metaDefault ?? (_metaDefault = BGCodeGenUtils.GetMeta<BGMetaRow>(new BGId(5172044193111536525, 17398121139409494445), () => _metaDefault = null));
    #endregion

    #region events
    /// <summary>
	/// Events for this entity
	/// </summary>
	public static BGRepoEvents Events => BGRepo.I.Events;
    #endregion

    #region entity properties
    /// <summary>
    /// Shortcut for entities count
    /// <br>----------------</br>
    /// 엔티티 개수
    /// </summary>
    public static int CountEntities => MetaDefault.CountEntities;
    #endregion

    #region public entity properties
    /// <summary>
	/// Entity field property public accessors
	/// <br>----------------</br>
	/// Entity name
	/// </summary>
	/// <seealso cref="_F_name"/>
	public string F_name { get => _F_name[Index]; set => _F_name[Index] = value; }
    /// <summary>
	/// Entity field property public accessors
	/// <br>----------------</br>
	/// 한국
	/// </summary>
	/// <seealso cref="_F_t_korean"/>
	public string F_t_korean { get => _F_t_korean[Index]; set => _F_t_korean[Index] = value; }
    /// <summary>
	/// Entity field property public accessors
	/// <br>----------------</br>
	/// 영어
	/// </summary>
	/// <seealso cref="_F_t_english"/>
	public string F_t_english { get => _F_t_english[Index]; set => _F_t_english[Index] = value; }
    /// <summary>
	/// Entity field property public accessors
	/// <br>----------------</br>
	/// 중국어 간체지
	/// </summary>
	/// <seealso cref="_F_t_chineseSimplified"/>
	public string F_t_chineseSimplified { get => _F_t_chineseSimplified[Index]; set => _F_t_chineseSimplified[Index] = value; }
    /// <summary>
	/// Entity field property public accessors
	/// <br>----------------</br>
	/// 중국어 번체자
	/// </summary>
	/// <seealso cref="_F_t_chineseTraditional"/>
	public string F_t_chineseTraditional { get => _F_t_chineseTraditional[Index]; set => _F_t_chineseTraditional[Index] = value; }
    /// <summary>
	/// Entity field property public accessors
	/// <br>----------------</br>
	/// 러시아
	/// </summary>
	/// <seealso cref="_F_t_russian"/>
	public string F_t_russian { get => _F_t_russian[Index]; set => _F_t_russian[Index] = value; }
    /// <summary>
	/// Entity field property public accessors
	/// <br>----------------</br>
	/// 독일
	/// </summary>
	/// <seealso cref="_F_t_german"/>
	public string F_t_german { get => _F_t_german[Index]; set => _F_t_german[Index] = value; }
    /// <summary>
	/// Entity field property public accessors
	/// <br>----------------</br>
	/// 포르투갈
	/// </summary>
	/// <seealso cref="_F_t_portuguese"/>
	public string F_t_portuguese { get => _F_t_portuguese[Index]; set => _F_t_portuguese[Index] = value; }
    /// <summary>
	/// Entity field property public accessors
	/// <br>----------------</br>
	/// 프랑스
	/// </summary>
	/// <seealso cref="_F_t_french"/>
	public string F_t_french { get => _F_t_french[Index]; set => _F_t_french[Index] = value; }
    /// <summary>
	/// Entity field property public accessors
	/// <br>----------------</br>
	/// 스페인
	/// </summary>
	/// <seealso cref="_F_t_spanish"/>
	public string F_t_spanish { get => _F_t_spanish[Index]; set => _F_t_spanish[Index] = value; }
    /// <summary>
	/// Entity field property public accessors
	/// <br>----------------</br>
	/// 일본
	/// </summary>
	/// <seealso cref="_F_t_japanese"/>
	public string F_t_japanese { get => _F_t_japanese[Index]; set => _F_t_japanese[Index] = value; }
    #endregion

    #region private entity properties
    /// <summary>
    /// Cache for the entity-name column, filled once by the ?? in _F_name and cleared by that
    /// accessor's reset lambda. F_name indexes this field with the entity's Index, so one column
    /// object holds the values for all rows and each entity supplies only its row position.
    /// </summary>
    private static BGFieldEntityName _ufle12jhs77_F_name; /// <seealso cref="F_name"/>
	/// <summary>
	/// Reading this accessor first forces MetaDefault to resolve, because the meta is the owner in
	/// which GetField looks up the column id. The same order holds for every column accessor below,
	/// so each first column read may trigger two lookups.
	/// </summary>
	public static BGFieldEntityName _F_name => _ufle12jhs77_F_name ?? (_ufle12jhs77_F_name = BGCodeGenUtils.GetField<BGFieldEntityName>(MetaDefault, new BGId(4890030164950409669, 277665539330936236), () => _ufle12jhs77_F_name = null));
    /// <summary>
    /// Each text column repeats the name column's pattern. A private static cache is paired with a
    /// public static accessor that fills it through GetField&lt;BGFieldText&gt; under its own fixed
    /// id. A callback resets the cache to null.
    /// </summary>
    private static BGFieldText _ufle12jhs77_F_t_korean; /// <seealso cref="F_t_korean"/>
	/// <summary>
	/// Example path: reading entity.F_t_korean calls this accessor, which looks up and caches the
	/// column on the first call only. Later calls return the cached BGFieldText, and indexing it
	/// with entity.Index yields that row's string. Assigning F_t_korean writes through the same
	/// indexer.
	/// </summary>
	public static BGFieldText _F_t_korean => _ufle12jhs77_F_t_korean ?? (_ufle12jhs77_F_t_korean = BGCodeGenUtils.GetField<BGFieldText>(MetaDefault, new BGId(4783517920777433713, 1117034024337172152), () => _ufle12jhs77_F_t_korean = null));
    private static BGFieldText _ufle12jhs77_F_t_english; /// <seealso cref="F_t_english"/>
	public static BGFieldText _F_t_english => _ufle12jhs77_F_t_english ?? (_ufle12jhs77_F_t_english = BGCodeGenUtils.GetField<BGFieldText>(MetaDefault, new BGId(5516591387140462545, 122274942846036636), () => _ufle12jhs77_F_t_english = null));
    private static BGFieldText _ufle12jhs77_F_t_chineseSimplified; /// <seealso cref="F_t_chineseSimplified"/>
	public static BGFieldText _F_t_chineseSimplified => _ufle12jhs77_F_t_chineseSimplified ?? (_ufle12jhs77_F_t_chineseSimplified = BGCodeGenUtils.GetField<BGFieldText>(MetaDefault, new BGId(4901009830547781594, 15370988659936582019), () => _ufle12jhs77_F_t_chineseSimplified = null));
    private static BGFieldText _ufle12jhs77_F_t_chineseTraditional; /// <seealso cref="F_t_chineseTraditional"/>
	public static BGFieldText _F_t_chineseTraditional => _ufle12jhs77_F_t_chineseTraditional ?? (_ufle12jhs77_F_t_chineseTraditional = BGCodeGenUtils.GetField<BGFieldText>(MetaDefault, new BGId(5082662544039780062, 4783911861241030287), () => _ufle12jhs77_F_t_chineseTraditional = null));
    private static BGFieldText _ufle12jhs77_F_t_russian; /// <seealso cref="F_t_russian"/>
	public static BGFieldText _F_t_russian => _ufle12jhs77_F_t_russian ?? (_ufle12jhs77_F_t_russian = BGCodeGenUtils.GetField<BGFieldText>(MetaDefault, new BGId(5470691153022435584, 9491232992481040035), () => _ufle12jhs77_F_t_russian = null));
    private static BGFieldText _ufle12jhs77_F_t_german; /// <seealso cref="F_t_german"/>
	public static BGFieldText _F_t_german => _ufle12jhs77_F_t_german ?? (_ufle12jhs77_F_t_german = BGCodeGenUtils.GetField<BGFieldText>(MetaDefault, new BGId(5390628782717324286, 5830774772265303432), () => _ufle12jhs77_F_t_german = null));
    private static BGFieldText _ufle12jhs77_F_t_portuguese; /// <seealso cref="F_t_portuguese"/>
	public static BGFieldText _F_t_portuguese => _ufle12jhs77_F_t_portuguese ?? (_ufle12jhs77_F_t_portuguese = BGCodeGenUtils.GetField<BGFieldText>(MetaDefault, new BGId(5193172812350261744, 15297623727194353836), () => _ufle12jhs77_F_t_portuguese = null));
    private static BGFieldText _ufle12jhs77_F_t_french; /// <seealso cref="F_t_french"/>
	public static BGFieldText _F_t_french => _ufle12jhs77_F_t_french ?? (_ufle12jhs77_F_t_french = BGCodeGenUtils.GetField<BGFieldText>(MetaDefault, new BGId(5761221060141777876, 12304970543118056349), () => _ufle12jhs77_F_t_french = null));
    private static BGFieldText _ufle12jhs77_F_t_spanish; /// <seealso cref="F_t_spanish"/>
	public static BGFieldText _F_t_spanish => _ufle12jhs77_F_t_spanish ?? (_ufle12jhs77_F_t_spanish = BGCodeGenUtils.GetField<BGFieldText>(MetaDefault, new BGId(5557747224303578917, 4341560088713986460), () => _ufle12jhs77_F_t_spanish = null));
    private static BGFieldText _ufle12jhs77_F_t_japanese; /// <seealso cref="F_t_japanese"/>
	/// <summary>
	/// Last of the ten text columns. A new column needs its own cache field, a fixed-id accessor
	/// and a matching instance property above, all in the same pattern.
	/// </summary>
	public static BGFieldText _F_t_japanese => _ufle12jhs77_F_t_japanese ?? (_ufle12jhs77_F_t_japanese = BGCodeGenUtils.GetField<BGFieldText>(MetaDefault, new BGId(4759673677796313806, 18242286707205449602), () => _ufle12jhs77_F_t_japanese = null));
    #endregion

    #region constructor
    /// <summary>
    /// The constructors are private, so outside code creates rows only through the static NewEntity
    /// methods or the nested Factory. This overload and the next one bind to MetaDefault, so
    /// calling them resolves the meta as a side effect.
    /// </summary>
    private C_Map_description_DT() : base(MetaDefault) { }
    private C_Map_description_DT(BGId id) : base(MetaDefault, id) { }
    /// <summary>
    /// This overload and the next take the meta from the caller instead of MetaDefault. The Factory
    /// uses them so the database can supply the meta it is filling.
    /// </summary>
    private C_Map_description_DT(BGMetaEntity meta) : base(meta) { }
    private C_Map_description_DT(BGMetaEntity meta, BGId id) : base(meta, id) { }
    #endregion
    #region entity static methods

    
    /// <summary>
    /// Find entity by filter
    /// <br>----------------</br>
    /// 필터에 의한 엔티티 검색
    /// </summary>
    public static C_Map_description_DT FindEntity(Predicate<C_Map_description_DT> filter) => (C_Map_description_DT) MetaDefault.FindEntity(entity => filter == null || filter((C_Map_description_DT) entity));
    
    
    /// <summary>
    /// Find all entities by filter
    /// <br>----------------</br>
    /// 필터에 의한 모든 엔티티 검색
    /// </summary>
    public static List<C_Map_description_DT> FindEntities(Predicate<C_Map_description_DT> filter, List<C_Map_description_DT> result = null, Comparison<C_Map_description_DT> sort = null) => BGCodeGenUtils.FindEntities(MetaDefault, filter, result, sort);
    
    
    /// <summary>
    /// Invoke the action for all entities, optionally filtered and sorted
    /// <br>----------------</br>
    /// 엔티티 각각에 대해 액션 명령 호출, 필터 및 정렬 선택적으로 가능
    /// </summary>
    public static void ForEachEntity(Action<C_Map_description_DT> action, Predicate<C_Map_description_DT> filter = null, Comparison<C_Map_description_DT> sort = null) => MetaDefault.ForEachEntity(entity => action((C_Map_description_DT) entity),
	    filter == null ? (Predicate<BGEntity>) null : entity => filter((C_Map_description_DT) entity),
	    sort == null ? (Comparison<BGEntity>) null : (e1, e2) => sort((C_Map_description_DT) e1, (C_Map_description_DT) e2));

    /// <summary>
    /// Get entity by id
    /// <br>----------------</br>
    /// id로 엔티티를 얻기
    /// </summary>
    public static C_Map_description_DT GetEntity(BGId entityId) => (C_Map_description_DT) MetaDefault.GetEntity(entityId);
    /// <summary>
    /// The index is a row position passed to MetaDefault's indexer, and this method does no range
    /// check of its own. As with every lookup here, the returned BGEntity is cast to this type.
    /// </summary>
    [Obsolete] public static C_Map_description_DT GetEntity(int index) => (C_Map_description_DT) MetaDefault[index];
    /// <summary>
    /// Looks up a row by a name string through MetaDefault.GetEntity and casts the result to this
    /// type.
    /// </summary>
    [Obsolete] public static C_Map_description_DT GetEntity(string entityName) => (C_Map_description_DT) MetaDefault.GetEntity(entityName);
    
    /// <summary>
    /// Create new entity
    /// <br>----------------</br>
    /// 새 엔티티 생성
    /// </summary>
    public static C_Map_description_DT NewEntity() => (C_Map_description_DT) MetaDefault.NewEntity();
    /// <summary>
    /// Create new entity and set id
    /// <br>----------------</br>
    /// 새 엔티티 생성 및 id 설정
    /// </summary>
    public static C_Map_description_DT NewEntity(BGId entityId) => (C_Map_description_DT) MetaDefault.NewEntity(entityId);
    /// <summary>
    /// Create new entity and initialize
    /// <br>----------------</br>
    /// 새 엔티티 생성 및 초기화
    /// </summary>
    public static C_Map_description_DT NewEntity(Action<C_Map_description_DT> callback) => (C_Map_description_DT) MetaDefault.NewEntity(new BGMetaEntity.NewEntityContext(entity => callback((C_Map_description_DT) entity)));
    #endregion

    #region other

    /// <summary>
    /// Creates one static readonly instance of a generated table class's Factory per field, from
    /// _factory0_PFS through _factory54_PFS. C# runs these initializers once, in declaration order,
    /// when the class's static fields are initialized. Each one calls new on the nested Factory of
    /// the class it names.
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
    /// <summary>
    /// This entry creates this class's own nested Factory, alongside the factories of the other
    /// table classes.
    /// </summary>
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
    /// <summary>
    /// Last of the 55 factory fields.
    /// </summary>
    static readonly C_GM_coworker_content_DT.Factory _factory54_PFS = new C_GM_coworker_content_DT.Factory();
    
    /// <summary>
    /// The BGInternalEntityFactory attribute on the class names this type, so the database can
    /// create C_Map_description_DT objects rather than plain BGEntity objects for this table.
    /// Because Factory is nested, it can call the private constructors that outside code cannot
    /// reach.
    /// </summary>
    public class Factory : BGEntity.EntityFactory
    {
        /// <summary>
        /// Used when no id is supplied: calls the meta-only constructor with the meta handed in by
        /// the caller.
        /// </summary>
        public BGEntity NewEntity(BGMetaEntity meta) => new C_Map_description_DT(meta);
        /// <summary>
        /// Used when an id is supplied: calls the constructor that keeps the given BGId for the new
        /// row.
        /// </summary>
        public BGEntity NewEntity(BGMetaEntity meta, BGId id) => new C_Map_description_DT(meta, id);
    }
    #endregion
}
