/*
 * Typed access to one table of a BGDatabase repository: the table's metadata is found by a fixed
 * BGId, and each column's field object is found by its own BGId within that table. Both lookups
 * happen lazily on first use and are cached in static fields. Each lookup also registers a
 * callback that sets its cache back to null, so the next access looks it up again. Instance
 * properties read or write one column at the entity's Index. The static helpers find, enumerate
 * and create rows by going through MetaDefault and casting the base BGEntity results to this
 * class.
 */
using System;
using System.Collections.Generic;
using BansheeGz.BGDatabase;

#region Classes

/// <summary>
/// Row wrapper whose state lives in the repository's column storage rather than in instance fields;
/// an instance is only a handle made of its meta and its row position (Index).
/// </summary>
public class C_Weapon_info_DT : BGEntity
    {
    /// <summary>
    /// Cached table metadata; null until MetaDefault first runs, and set back to null by the reset
    /// callback registered in MetaDefault.
    /// </summary>
    static BGMetaRow _metaDefault;
    /// <summary>
    /// Static factory instances for this row class and many sibling row classes, built once during
    /// this type's static initialization, before any other static member of the class is used.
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
    private static readonly C_GM_enemy_name_DT.Factory _factory51_PFS = new C_GM_enemy_name_DT.Factory();
    private static readonly C_GM_enemy_content_DT.Factory _factory52_PFS = new C_GM_enemy_content_DT.Factory();
    private static readonly C_GM_coworker_name_DT.Factory _factory53_PFS = new C_GM_coworker_name_DT.Factory();
    private static readonly C_GM_coworker_content_DT.Factory _factory54_PFS = new C_GM_coworker_content_DT.Factory();
    /// <summary>
    /// Produces instances of this class for a given meta, so the repository can create typed rows
    /// rather than plain BGEntity objects.
    /// </summary>
    public class Factory : EntityFactory
        {
        /// <summary>
        /// Lets the repository choose the entity's id.
        /// </summary>
        public BGEntity NewEntity(BGMetaEntity meta)
            {
            return new C_Weapon_info_DT(meta);
            }

        /// <summary>
        /// Keeps a caller-supplied id, for example when a row with a known id is recreated.
        /// </summary>
        public BGEntity NewEntity(BGMetaEntity meta, BGId id)
            {
            return new C_Weapon_info_DT(meta, id);
            }
        }

    /// <summary>
    /// Per-column caches of field metadata, one per property below; each starts null and is filled
    /// by its matching _F_ accessor further down.
    /// </summary>
    static BGFieldEntityName _ufle12jhs77_F_name;
    static BGFieldRelationSingle _ufle12jhs77_F_dt_weapon_name;
    static BGFieldUnitySprite _ufle12jhs77_F_i_image;
    static BGFieldString _ufle12jhs77_F_s_attack_damage;
    static BGFieldString _ufle12jhs77_F_s_attack_speed;
    static BGFieldString _ufle12jhs77_F_s_battery_capacity;
    static BGFieldString _ufle12jhs77_F_s_charge_speed;
    static BGFieldInt _ufle12jhs77_F_i_weapon_price;
    static BGFieldText _ufle12jhs77_F_t_korean;
    static BGFieldText _ufle12jhs77_F_t_english;
    static BGFieldText _ufle12jhs77_F_t_chineseSimplified;
    static BGFieldText _ufle12jhs77_F_t_russian;
    static BGFieldText _ufle12jhs77_F_t_german;
    static BGFieldText _ufle12jhs77_F_t_portuguese;
    static BGFieldText _ufle12jhs77_F_t_french;
    static BGFieldText _ufle12jhs77_F_t_spanish;
    static BGFieldText _ufle12jhs77_F_t_japanese;
    static BGFieldText _ufle12jhs77_F_t_chineseTraditional;

    /// <summary>
    /// Null-coalescing lazy load: the first call resolves the table by its BGId and stores it, and
    /// later calls return the stored value. The lambda passed in sets _metaDefault back to null, so
    /// after a reset the next call resolves the table again instead of keeping a stale reference.
    /// Every static helper and every _F_ accessor goes through this property, so they all trigger
    /// this lookup on first use.
    /// </summary>
    public static BGMetaRow MetaDefault { get {return _metaDefault ?? (_metaDefault = BGCodeGenUtils.GetMeta<BGMetaRow>(new BGId(4733617073064671704ul, 14620044860037339040ul), () => {_metaDefault=null;}));}}
    /// <summary>
    /// Goes straight to the repository singleton's event hub each time and caches nothing, so it
    /// always reflects the current BGRepo.I.
    /// </summary>
    public static BGRepoEvents Events { get {return BGRepo.I.Events;} }

    /// <summary>
    /// Row count of this table, read live from the metadata; it changes as rows are added through
    /// NewEntity or removed elsewhere.
    /// </summary>
    public static int CountEntities
        {
        get
            {
            return MetaDefault.CountEntities;
            }
        }
    /// <summary>
    /// Each column property indexes the shared column field with this entity's Index, so two
    /// handles with the same Index see and change the same value.
    /// </summary>
    public string F_name 
        { 
        get { return _F_name[Index]; }
        set { _F_name[Index] = value; }
        }
    /// <summary>
    /// The relation column holds a BGEntity; the explicit cast gives null for an empty relation. It
    /// throws if the related row is of some class other than C_Weapon_name_DT.
    /// </summary>
    public C_Weapon_name_DT F_dt_weapon_name 
        { 
        get { return (C_Weapon_name_DT)_F_dt_weapon_name[Index]; }
        set { _F_dt_weapon_name[Index] = value; }
        }
    /// <summary>
    /// Read-only: there is no setter, so the sprite can only be changed through the _F_i_image
    /// field object directly.
    /// </summary>
    public UnityEngine.Sprite F_i_image { get { return _F_i_image[Index]; } }
    public string F_s_attack_damage 
        { 
        get { return _F_s_attack_damage[Index]; }
        set { _F_s_attack_damage[Index] = value; }
        }
    public string F_s_attack_speed 
        { 
        get { return _F_s_attack_speed[Index]; }
        set { _F_s_attack_speed[Index] = value; }
        }
    public string F_s_battery_capacity 
        { 
        get { return _F_s_battery_capacity[Index]; }
        set { _F_s_battery_capacity[Index] = value; }
        }
    public string F_s_charge_speed 
        { 
        get { return _F_s_charge_speed[Index]; }
        set { _F_s_charge_speed[Index] = value; }
        }
    /// <summary>
    /// Stored as an int column, unlike the four stat columns above, which are strings.
    /// </summary>
    public int F_i_weapon_price 
        { 
        get { return _F_i_weapon_price[Index]; }
        set { _F_i_weapon_price[Index] = value; }
        }
    /// <summary>
    /// Each of the ten language columns is a separate text field, so a translation is chosen by
    /// which property is read rather than by a language parameter.
    /// </summary>
    public string F_t_korean 
        { 
        get { return _F_t_korean[Index]; }
        set { _F_t_korean[Index] = value; }
        }
    public string F_t_english 
        { 
        get { return _F_t_english[Index]; }
        set { _F_t_english[Index] = value; }
        }
    public string F_t_chineseSimplified 
        { 
        get { return _F_t_chineseSimplified[Index]; }
        set { _F_t_chineseSimplified[Index] = value; }
        }
    public string F_t_russian 
        { 
        get { return _F_t_russian[Index]; }
        set { _F_t_russian[Index] = value; }
        }
    public string F_t_german 
        { 
        get { return _F_t_german[Index]; }
        set { _F_t_german[Index] = value; }
        }
    public string F_t_portuguese 
        { 
        get { return _F_t_portuguese[Index]; }
        set { _F_t_portuguese[Index] = value; }
        }
    public string F_t_french 
        { 
        get { return _F_t_french[Index]; }
        set { _F_t_french[Index] = value; }
        }
    public string F_t_spanish 
        { 
        get { return _F_t_spanish[Index]; }
        set { _F_t_spanish[Index] = value; }
        }
    public string F_t_japanese 
        { 
        get { return _F_t_japanese[Index]; }
        set { _F_t_japanese[Index] = value; }
        }
    public string F_t_chineseTraditional 
        { 
        get { return _F_t_chineseTraditional[Index]; }
        set { _F_t_chineseTraditional[Index] = value; }
        }

    /// <summary>
    /// Column accessors follow the same pattern as MetaDefault: the cached field is returned if
    /// set; otherwise it is looked up by BGId inside MetaDefault, stored, and given a reset
    /// callback that clears only this one cache. Because MetaDefault is evaluated first, a cold
    /// field lookup may also trigger the table lookup.
    /// </summary>
    public static BGFieldEntityName _F_name { get { return _ufle12jhs77_F_name ?? (_ufle12jhs77_F_name = BGCodeGenUtils.GetField<BGFieldEntityName>(MetaDefault, new BGId(5476609857587911062ul, 17865104914313718671ul), () => {_ufle12jhs77_F_name = null;}));} }
    /// <summary>
    /// Backs F_dt_weapon_name; the relation field returns base entities, and the typed cast is done
    /// in the property.
    /// </summary>
    public static BGFieldRelationSingle _F_dt_weapon_name { get { return _ufle12jhs77_F_dt_weapon_name ?? (_ufle12jhs77_F_dt_weapon_name = BGCodeGenUtils.GetField<BGFieldRelationSingle>(MetaDefault, new BGId(5604328147015368316ul, 6649159747080483000ul), () => {_ufle12jhs77_F_dt_weapon_name = null;}));} }
    /// <summary>
    /// Backs F_i_image; only a getter is exposed on the instance side.
    /// </summary>
    public static BGFieldUnitySprite _F_i_image { get { return _ufle12jhs77_F_i_image ?? (_ufle12jhs77_F_i_image = BGCodeGenUtils.GetField<BGFieldUnitySprite>(MetaDefault, new BGId(4664677225936068850ul, 531262571026070185ul), () => {_ufle12jhs77_F_i_image = null;}));} }
    public static BGFieldString _F_s_attack_damage { get { return _ufle12jhs77_F_s_attack_damage ?? (_ufle12jhs77_F_s_attack_damage = BGCodeGenUtils.GetField<BGFieldString>(MetaDefault, new BGId(5064385555675399321ul, 17362244478931308688ul), () => {_ufle12jhs77_F_s_attack_damage = null;}));} }
    public static BGFieldString _F_s_attack_speed { get { return _ufle12jhs77_F_s_attack_speed ?? (_ufle12jhs77_F_s_attack_speed = BGCodeGenUtils.GetField<BGFieldString>(MetaDefault, new BGId(4812309383883717804ul, 10994386172893180590ul), () => {_ufle12jhs77_F_s_attack_speed = null;}));} }
    public static BGFieldString _F_s_battery_capacity { get { return _ufle12jhs77_F_s_battery_capacity ?? (_ufle12jhs77_F_s_battery_capacity = BGCodeGenUtils.GetField<BGFieldString>(MetaDefault, new BGId(4998629624813528244ul, 5382977712972979101ul), () => {_ufle12jhs77_F_s_battery_capacity = null;}));} }
    public static BGFieldString _F_s_charge_speed { get { return _ufle12jhs77_F_s_charge_speed ?? (_ufle12jhs77_F_s_charge_speed = BGCodeGenUtils.GetField<BGFieldString>(MetaDefault, new BGId(4698857561692222950ul, 18239368419293469342ul), () => {_ufle12jhs77_F_s_charge_speed = null;}));} }
    public static BGFieldInt _F_i_weapon_price { get { return _ufle12jhs77_F_i_weapon_price ?? (_ufle12jhs77_F_i_weapon_price = BGCodeGenUtils.GetField<BGFieldInt>(MetaDefault, new BGId(4819593831396386713ul, 16958055116201073598ul), () => {_ufle12jhs77_F_i_weapon_price = null;}));} }
    /// <summary>
    /// The text-field accessors from here to the end of the block differ only in BGId and cache
    /// variable, so adding a language means adding a cache field, an accessor and a property in the
    /// same shape.
    /// </summary>
    public static BGFieldText _F_t_korean { get { return _ufle12jhs77_F_t_korean ?? (_ufle12jhs77_F_t_korean = BGCodeGenUtils.GetField<BGFieldText>(MetaDefault, new BGId(4728393495800394616ul, 15689420868316134822ul), () => {_ufle12jhs77_F_t_korean = null;}));} }
    public static BGFieldText _F_t_english { get { return _ufle12jhs77_F_t_english ?? (_ufle12jhs77_F_t_english = BGCodeGenUtils.GetField<BGFieldText>(MetaDefault, new BGId(4955353516836217257ul, 17336398298427918767ul), () => {_ufle12jhs77_F_t_english = null;}));} }
    public static BGFieldText _F_t_chineseSimplified { get { return _ufle12jhs77_F_t_chineseSimplified ?? (_ufle12jhs77_F_t_chineseSimplified = BGCodeGenUtils.GetField<BGFieldText>(MetaDefault, new BGId(5039264195295115951ul, 12303794918500703149ul), () => {_ufle12jhs77_F_t_chineseSimplified = null;}));} }
    public static BGFieldText _F_t_russian { get { return _ufle12jhs77_F_t_russian ?? (_ufle12jhs77_F_t_russian = BGCodeGenUtils.GetField<BGFieldText>(MetaDefault, new BGId(4773358269035407799ul, 14959014718887201726ul), () => {_ufle12jhs77_F_t_russian = null;}));} }
    public static BGFieldText _F_t_german { get { return _ufle12jhs77_F_t_german ?? (_ufle12jhs77_F_t_german = BGCodeGenUtils.GetField<BGFieldText>(MetaDefault, new BGId(5258762363961981102ul, 7632467957876950942ul), () => {_ufle12jhs77_F_t_german = null;}));} }
    public static BGFieldText _F_t_portuguese { get { return _ufle12jhs77_F_t_portuguese ?? (_ufle12jhs77_F_t_portuguese = BGCodeGenUtils.GetField<BGFieldText>(MetaDefault, new BGId(5206252732797263372ul, 14947022934832013489ul), () => {_ufle12jhs77_F_t_portuguese = null;}));} }
    public static BGFieldText _F_t_french { get { return _ufle12jhs77_F_t_french ?? (_ufle12jhs77_F_t_french = BGCodeGenUtils.GetField<BGFieldText>(MetaDefault, new BGId(5177612267070598817ul, 8015593300930507938ul), () => {_ufle12jhs77_F_t_french = null;}));} }
    public static BGFieldText _F_t_spanish { get { return _ufle12jhs77_F_t_spanish ?? (_ufle12jhs77_F_t_spanish = BGCodeGenUtils.GetField<BGFieldText>(MetaDefault, new BGId(5642766419973149808ul, 15952862780588343424ul), () => {_ufle12jhs77_F_t_spanish = null;}));} }
    public static BGFieldText _F_t_japanese { get { return _ufle12jhs77_F_t_japanese ?? (_ufle12jhs77_F_t_japanese = BGCodeGenUtils.GetField<BGFieldText>(MetaDefault, new BGId(5284406380527107797ul, 17973123891246452668ul), () => {_ufle12jhs77_F_t_japanese = null;}));} }
    public static BGFieldText _F_t_chineseTraditional { get { return _ufle12jhs77_F_t_chineseTraditional ?? (_ufle12jhs77_F_t_chineseTraditional = BGCodeGenUtils.GetField<BGFieldText>(MetaDefault, new BGId(5295368552871486099ul, 16367100981745844395ul), () => {_ufle12jhs77_F_t_chineseTraditional = null;}));} }

    /// <summary>
    /// Private constructors: rows are meant to be created through NewEntity or the nested Factory,
    /// not with new from outside.
    /// </summary>
    C_Weapon_info_DT() : base (MetaDefault)
        {
        }
    C_Weapon_info_DT(BGId id) : base (MetaDefault, id)
        {
        }
    /// <summary>
    /// Used by Factory, so the entity is bound to whatever meta the repository passes rather than
    /// to MetaDefault.
    /// </summary>
    C_Weapon_info_DT(BGMetaEntity meta) : base (meta)
        {
        }
    C_Weapon_info_DT(BGMetaEntity meta, BGId id) : base (meta, id)
        {
        }
    /// <summary>
    /// A null filter becomes a predicate that accepts every row, so the result is whichever row the
    /// meta's FindEntity reaches first. A null result from the meta stays null after the cast.
    /// </summary>
    public static C_Weapon_info_DT FindEntity(Predicate<C_Weapon_info_DT> filter)
        {
        return (C_Weapon_info_DT) MetaDefault.FindEntity (e => filter == null || filter((C_Weapon_info_DT)e));
        }

    /// <summary>
    /// Filter, optional result list and optional sort are passed through unchanged to the shared
    /// helper. A caller can pass its own list to reuse it across calls.
    /// </summary>
    public static List<C_Weapon_info_DT> FindEntities(Predicate<C_Weapon_info_DT> filter, List<C_Weapon_info_DT> result = null, Comparison<C_Weapon_info_DT> sort = null)
        {
        return BGCodeGenUtils.FindEntities (MetaDefault, filter, result,sort);
        }

    /// <summary>
    /// A null filter or sort is passed on as null rather than wrapped in a lambda. A wrapper would
    /// call the null delegate and throw, while null lets the meta skip that step. The action is
    /// wrapped without a check, so it must be non-null whenever at least one row is visited.
    /// </summary>
    public static void ForEachEntity(Action<C_Weapon_info_DT> action, Predicate<C_Weapon_info_DT> filter = null, Comparison<C_Weapon_info_DT> sort = null)
        {
        MetaDefault.ForEachEntity(e => action((C_Weapon_info_DT)e), 
            filter == null? (Predicate<BGEntity>)null : e => filter((C_Weapon_info_DT)e),
            sort == null? (Comparison<BGEntity>)null : (e1,e2) => sort((C_Weapon_info_DT)e1,(C_Weapon_info_DT)e2));
        }


    /// <summary>
    /// Lookup by id; a missing id gives whatever the meta returns, cast to this class (null stays
    /// null).
    /// </summary>
    public static C_Weapon_info_DT GetEntity(BGId entityId)
        {
        return (C_Weapon_info_DT)MetaDefault.GetEntity(entityId);
        }

    /// <summary>
    /// Positional lookup through the meta's indexer; the index is the same row position that
    /// instance properties use as Index.
    /// </summary>
    public static C_Weapon_info_DT GetEntity(int index)
        {
        return (C_Weapon_info_DT)MetaDefault[index];
        }

    /// <summary>
    /// Lookup by the value held in the F_name entity-name column.
    /// </summary>
    public static C_Weapon_info_DT GetEntity(string entityName)
        {
        return (C_Weapon_info_DT)MetaDefault.GetEntity(entityName);
        }

    /// <summary>
    /// Creates a row in this table; the cast succeeds only when the meta builds instances of this
    /// class, as Factory does.
    /// </summary>
    public static C_Weapon_info_DT NewEntity()
        {
        return (C_Weapon_info_DT) MetaDefault.NewEntity();
        }


    /// <summary>
    /// Same as NewEntity() but with a caller-chosen id.
    /// </summary>
    public static C_Weapon_info_DT NewEntity(BGId entityId)
        {
        return (C_Weapon_info_DT) MetaDefault.NewEntity(entityId);
        }

    /// <summary>
    /// The callback is wrapped in a NewEntityContext so it receives the new row already cast to
    /// this class. The callback must be non-null, because the wrapper calls it unconditionally.
    /// </summary>
    public static C_Weapon_info_DT NewEntity(Action<C_Weapon_info_DT> callback)
        {
        return (C_Weapon_info_DT)MetaDefault.NewEntity (new BGMetaEntity.NewEntityContext(e => callback((C_Weapon_info_DT) e)));
        }
    }

#endregion
