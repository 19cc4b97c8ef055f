/*
 * Gives typed access to one BGDatabase table whose rows hold an entity name, ten lists of strings
 * keyed by language, and a sprite. Static getters look up the table's meta and each field by a
 * fixed id the first time they are needed, then cache them. Every instance property reads or
 * writes a cached field at the row's own Index. Static helpers wrap the untyped meta queries
 * (find, iterate, get, create) and cast each row to this class. Rows are built through the nested
 * Factory, whose two methods call the private constructors that take a meta.
 */
using BansheeGz.BGDatabase;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Each instance stands for one row of the table. The row's data lives in the static field objects,
/// not in the instance, and is reached through the inherited Index.
/// </summary>
public class C_GM_enemy_name_DT : BGEntity
{
    /// <summary>
    /// Cache for the table's meta. Null means it has not been looked up yet or has been cleared by
    /// the reset callback below.
    /// </summary>
    private static BGMetaRow _metaDefault;
    /// <summary>
    /// The ?? makes the lookup run only while the cache is null, and the assignment then stores the
    /// result. The lambda passed to GetMeta sets the cache back to null, so whenever the library
    /// calls it, the next access looks the meta up again instead of keeping the old one.
    /// </summary>
    public static BGMetaRow MetaDefault { get { return _metaDefault = _metaDefault ?? BGCodeGenUtils.GetMeta<BGMetaRow>(new BGId(5574560147031708340UL, 9028894464156953240UL), () => _metaDefault = null); } }
    /// <summary>
    /// These per-field caches follow the same pattern as _metaDefault: each stays null until the
    /// matching public static getter below resolves it.
    /// </summary>
    private static BGFieldEntityName _ufle12jhs77_F_name;
    private static BGFieldListString _ufle12jhs77_F_t_korean;
    private static BGFieldListString _ufle12jhs77_F_t_english;
    private static BGFieldListString _ufle12jhs77_F_t_chineseSimplified;
    private static BGFieldListString _ufle12jhs77_F_t_chineseTraditional;
    private static BGFieldListString _ufle12jhs77_F_t_russian;
    private static BGFieldListString _ufle12jhs77_F_t_german;
    private static BGFieldListString _ufle12jhs77_F_t_portuguese;
    private static BGFieldListString _ufle12jhs77_F_t_french;
    private static BGFieldListString _ufle12jhs77_F_t_spanish;
    private static BGFieldListString _ufle12jhs77_F_t_japanese;
    private static BGFieldUnitySprite _ufle12jhs77_F_s_portrait;
    /// <summary>
    /// Each instance property reads or writes through the static field object using this row's
    /// Index, so two instances with the same Index see the same data. Example: F_name on the row at
    /// Index 3 returns _F_name[3].
    /// </summary>
    public string F_name { get { return _F_name[Index]; } set { _F_name[Index] = value; } }
    /// <summary>
    /// The getter returns the List held for this row rather than building a new one here, and the
    /// setter replaces the whole list. The same holds for each language list below.
    /// </summary>
    public List<string> F_t_korean { get { return _F_t_korean[Index]; } set { _F_t_korean[Index] = value; } }
    public List<string> F_t_english { get { return _F_t_english[Index]; } set { _F_t_english[Index] = value; } }
    public List<string> F_t_chineseSimplified { get { return _F_t_chineseSimplified[Index]; } set { _F_t_chineseSimplified[Index] = value; } }
    public List<string> F_t_chineseTraditional { get { return _F_t_chineseTraditional[Index]; } set { _F_t_chineseTraditional[Index] = value; } }
    public List<string> F_t_russian { get { return _F_t_russian[Index]; } set { _F_t_russian[Index] = value; } }
    public List<string> F_t_german { get { return _F_t_german[Index]; } set { _F_t_german[Index] = value; } }
    public List<string> F_t_portuguese { get { return _F_t_portuguese[Index]; } set { _F_t_portuguese[Index] = value; } }
    public List<string> F_t_french { get { return _F_t_french[Index]; } set { _F_t_french[Index] = value; } }
    public List<string> F_t_spanish { get { return _F_t_spanish[Index]; } set { _F_t_spanish[Index] = value; } }
    public List<string> F_t_japanese { get { return _F_t_japanese[Index]; } set { _F_t_japanese[Index] = value; } }
    /// <summary>
    /// Unlike the other properties, no setter is declared, so this wrapper offers no way to assign
    /// a portrait.
    /// </summary>
    public Sprite F_s_portrait { get { return _F_s_portrait[Index]; } }
    /// <summary>
    /// Each field getter goes through MetaDefault first, so reading a field also resolves the meta
    /// if needed. The field is then found in that meta by its fixed id and cached. Its callback
    /// clears the cache in the same way as the one for the meta.
    /// </summary>
    public static BGFieldEntityName _F_name { get { return _ufle12jhs77_F_name = _ufle12jhs77_F_name ?? BGCodeGenUtils.GetField<BGFieldEntityName>(MetaDefault, new BGId(5562654995964723945UL, 4276396471879191962UL), () => _ufle12jhs77_F_name = null); } }
    public static BGFieldListString _F_t_korean { get { return _ufle12jhs77_F_t_korean = _ufle12jhs77_F_t_korean ?? BGCodeGenUtils.GetField<BGFieldListString>(MetaDefault, new BGId(4936423430213140178UL, 8828211072414370206UL), () => _ufle12jhs77_F_t_korean = null); } }
    public static BGFieldListString _F_t_english { get { return _ufle12jhs77_F_t_english = _ufle12jhs77_F_t_english ?? BGCodeGenUtils.GetField<BGFieldListString>(MetaDefault, new BGId(4661977081639817409UL, 8084703915914038700UL), () => _ufle12jhs77_F_t_english = null); } }
    public static BGFieldListString _F_t_chineseSimplified { get { return _ufle12jhs77_F_t_chineseSimplified = _ufle12jhs77_F_t_chineseSimplified ?? BGCodeGenUtils.GetField<BGFieldListString>(MetaDefault, new BGId(5453476082197692837UL, 14447069829061598856UL), () => _ufle12jhs77_F_t_chineseSimplified = null); } }
    public static BGFieldListString _F_t_chineseTraditional { get { return _ufle12jhs77_F_t_chineseTraditional = _ufle12jhs77_F_t_chineseTraditional ?? BGCodeGenUtils.GetField<BGFieldListString>(MetaDefault, new BGId(5691758476674171478UL, 18039541163641589639UL), () => _ufle12jhs77_F_t_chineseTraditional = null); } }
    public static BGFieldListString _F_t_russian { get { return _ufle12jhs77_F_t_russian = _ufle12jhs77_F_t_russian ?? BGCodeGenUtils.GetField<BGFieldListString>(MetaDefault, new BGId(5297336841797427013UL, 11335021098921768098UL), () => _ufle12jhs77_F_t_russian = null); } }
    public static BGFieldListString _F_t_german { get { return _ufle12jhs77_F_t_german = _ufle12jhs77_F_t_german ?? BGCodeGenUtils.GetField<BGFieldListString>(MetaDefault, new BGId(4840459273392569078UL, 8493264364911979946UL), () => _ufle12jhs77_F_t_german = null); } }
    public static BGFieldListString _F_t_portuguese { get { return _ufle12jhs77_F_t_portuguese = _ufle12jhs77_F_t_portuguese ?? BGCodeGenUtils.GetField<BGFieldListString>(MetaDefault, new BGId(4968653923995032866UL, 3500290252493418663UL), () => _ufle12jhs77_F_t_portuguese = null); } }
    public static BGFieldListString _F_t_french { get { return _ufle12jhs77_F_t_french = _ufle12jhs77_F_t_french ?? BGCodeGenUtils.GetField<BGFieldListString>(MetaDefault, new BGId(5634032630196539538UL, 3393741965158226311UL), () => _ufle12jhs77_F_t_french = null); } }
    public static BGFieldListString _F_t_spanish { get { return _ufle12jhs77_F_t_spanish = _ufle12jhs77_F_t_spanish ?? BGCodeGenUtils.GetField<BGFieldListString>(MetaDefault, new BGId(5397902270057027135UL, 8728709399066142398UL), () => _ufle12jhs77_F_t_spanish = null); } }
    public static BGFieldListString _F_t_japanese { get { return _ufle12jhs77_F_t_japanese = _ufle12jhs77_F_t_japanese ?? BGCodeGenUtils.GetField<BGFieldListString>(MetaDefault, new BGId(4835597234906532906UL, 4833522960741231524UL), () => _ufle12jhs77_F_t_japanese = null); } }
    /// <summary>
    /// Typed for Sprite values, which matches the return type of F_s_portrait.
    /// </summary>
    public static BGFieldUnitySprite _F_s_portrait { get { return _ufle12jhs77_F_s_portrait = _ufle12jhs77_F_s_portrait ?? BGCodeGenUtils.GetField<BGFieldUnitySprite>(MetaDefault, new BGId(5089654958114368624UL, 14286529683421836696UL), () => _ufle12jhs77_F_s_portrait = null); } }
    /// <summary>
    /// All four constructors are private, so code outside this class gets rows through the static
    /// helpers or the nested Factory. The first two bind the row to MetaDefault; the other two take
    /// the meta from the caller.
    /// </summary>
    private C_GM_enemy_name_DT() : base(MetaDefault) { }
    private C_GM_enemy_name_DT(BGId id) : base(MetaDefault, id) { }
    /// <summary>
    /// These two overloads are the ones the Factory calls, letting the caller pass in the meta it
    /// is building rows for.
    /// </summary>
    private C_GM_enemy_name_DT(BGMetaEntity meta) : base(meta) { }
    private C_GM_enemy_name_DT(BGMetaEntity meta, BGId id) : base(meta, id) { }
    /// <summary>
    /// Returns the repository-wide event hub from BGRepo.I, not one scoped to this table.
    /// </summary>
    public static BGRepoEvents Events { get { return BGRepo.I.Events; } }
    /// <summary>
    /// Forwards to the meta, so reading it also resolves MetaDefault on first use.
    /// </summary>
    public static int CountEntities { get { return MetaDefault.CountEntities; } }
    /// <summary>
    /// A null filter matches every row, so FindEntity(null) accepts any row the meta's search
    /// reaches. Each row is cast to this class before the filter sees it, and the match is cast
    /// again on return.
    /// </summary>
    public static C_GM_enemy_name_DT FindEntity(System.Predicate<C_GM_enemy_name_DT> filter) { return (C_GM_enemy_name_DT)MetaDefault.FindEntity(entity => filter == null || filter((C_GM_enemy_name_DT)entity)); }
    /// <summary>
    /// Delegates to BGCodeGenUtils with the typed predicate, the optional list to fill and the
    /// optional sort. How a supplied result list is reused is decided in that call.
    /// </summary>
    public static List<C_GM_enemy_name_DT> FindEntities(System.Predicate<C_GM_enemy_name_DT> filter, List<C_GM_enemy_name_DT> result = null, System.Comparison<C_GM_enemy_name_DT> sort = null) { return BGCodeGenUtils.FindEntities(MetaDefault, filter, result, sort); }
    /// <summary>
    /// A null filter or sort is passed on as null rather than wrapped. A non-null one is wrapped in
    /// a lambda that casts each BGEntity to this class. The action is always wrapped and called
    /// with the cast row.
    /// </summary>
    public static void ForEachEntity(System.Action<C_GM_enemy_name_DT> action, System.Predicate<C_GM_enemy_name_DT> filter = null, System.Comparison<C_GM_enemy_name_DT> sort = null) { MetaDefault.ForEachEntity(entity => action((C_GM_enemy_name_DT)entity), filter == null ? (System.Predicate<BGEntity>)null : entity => filter((C_GM_enemy_name_DT)entity), sort == null ? (System.Comparison<BGEntity>)null : (e1, e2) => sort((C_GM_enemy_name_DT)e1, (C_GM_enemy_name_DT)e2)); }
    /// <summary>
    /// Lookup by id. A null result from the meta stays null through the explicit cast, while a row
    /// of another class would throw InvalidCastException.
    /// </summary>
    public static C_GM_enemy_name_DT GetEntity(BGId entityId) { return (C_GM_enemy_name_DT)MetaDefault.GetEntity(entityId); }
    /// <summary>
    /// Uses the meta's integer indexer, so which values are valid depends on the meta's rows (see
    /// CountEntities).
    /// </summary>
    public static C_GM_enemy_name_DT GetEntity(int index) { return (C_GM_enemy_name_DT)MetaDefault[index]; }
    /// <summary>
    /// Lookup by a name string; the result is cast in the same way as in the other GetEntity
    /// overloads.
    /// </summary>
    public static C_GM_enemy_name_DT GetEntity(string entityName) { return (C_GM_enemy_name_DT)MetaDefault.GetEntity(entityName); }
    /// <summary>
    /// Creates a row in MetaDefault and casts it, which assumes the meta builds rows of this class.
    /// </summary>
    public static C_GM_enemy_name_DT NewEntity() { return (C_GM_enemy_name_DT)MetaDefault.NewEntity(); }
    public static C_GM_enemy_name_DT NewEntity(BGId entityId) { return (C_GM_enemy_name_DT)MetaDefault.NewEntity(entityId); }
    /// <summary>
    /// Wraps the typed callback in a NewEntityContext so the library can pass it the new BGEntity.
    /// The lambda casts that entity before calling callback.
    /// </summary>
    public static C_GM_enemy_name_DT NewEntity(System.Action<C_GM_enemy_name_DT> callback) { return (C_GM_enemy_name_DT)MetaDefault.NewEntity(new BGMetaEntity.NewEntityContext((BGEntity entity) => callback((C_GM_enemy_name_DT)entity))); }
    /// <summary>
    /// Each of these static fields holds a Factory for a table class. Being static readonly, they
    /// are created once, when this class is initialized.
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
    private static readonly C_GM_mail_content_DT.Factory _factory48_PFS = new C_GM_mail_content_DT.Factory();
    private static readonly C_GM_target_info_name_DT.Factory _factory49_PFS = new C_GM_target_info_name_DT.Factory();
    private static readonly C_GM_target_info_content_DT.Factory _factory50_PFS = new C_GM_target_info_content_DT.Factory();
    /// <summary>
    /// Factory for this same class, kept alongside the factories for the other classes.
    /// </summary>
    private static readonly C_GM_enemy_name_DT.Factory _factory51_PFS = new C_GM_enemy_name_DT.Factory();
    private static readonly C_GM_enemy_content_DT.Factory _factory52_PFS = new C_GM_enemy_content_DT.Factory();
    private static readonly C_GM_coworker_name_DT.Factory _factory53_PFS = new C_GM_coworker_name_DT.Factory();
    private static readonly C_GM_coworker_content_DT.Factory _factory54_PFS = new C_GM_coworker_content_DT.Factory();
    /// <summary>
    /// Builds rows of this class for a given meta, with or without a fixed id, by calling the
    /// private constructors that other classes cannot reach directly.
    /// </summary>
    public class Factory : EntityFactory
    {
        /// <summary>
        /// Returns the new row as BGEntity. The caller supplies the meta, so the row is not tied to
        /// MetaDefault.
        /// </summary>
        public BGEntity NewEntity(BGMetaEntity meta) { return new C_GM_enemy_name_DT(meta); }
        public BGEntity NewEntity(BGMetaEntity meta, BGId id) { return new C_GM_enemy_name_DT(meta, id); }
    }
}
