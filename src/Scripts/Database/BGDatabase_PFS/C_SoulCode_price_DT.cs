/*
 * Typed access to one BGDatabase table whose rows hold a name and an integer price. The table meta
 * and both field objects are looked up by fixed BGId on first use and cached in statics. Each
 * lookup also passes a callback that sets its cache back to null, so the next access repeats the
 * lookup. Row values are not stored on the entity: the instance properties read and write the
 * shared field objects at the entity's Index. Static Find, Get and New helpers forward to
 * MetaDefault and cast the results, and the nested Factory lets the database build instances
 * through the private constructors.
 */
using System;
using System.Collections.Generic;
using BansheeGz.BGDatabase;

public class C_SoulCode_price_DT : BGEntity
{
    /// <summary>
    /// Cache behind MetaDefault; it is null before the first access and again after the reset
    /// callback has run.
    /// </summary>
    static BGMetaRow _metaDefault;
    /// <summary>
    /// On a cache miss this fetches the meta by its BGId and stores it in the same expression.
    /// Because the callback only nulls the field, the next access fetches the meta again.
    /// </summary>
    public static BGMetaRow MetaDefault { get { return _metaDefault != null ? _metaDefault : _metaDefault = BGCodeGenUtils.GetMeta<BGMetaRow>(new BGId(4928382039650078431, 199494522935053191), delegate { _metaDefault = null; }); } }

    /// <summary>
    /// Returns the repository-wide event hub from BGRepo.I, not one scoped to this table.
    /// </summary>
    public static BGRepoEvents Events { get { return BGRepo.I.Events; } }
    /// <summary>
    /// Not cached: the count is read from the meta on every call, so it tracks added and removed
    /// rows. The first call also triggers the meta lookup.
    /// </summary>
    public static int CountEntities { get { return MetaDefault.CountEntities; } }

    /// <summary>
    /// Index is this entity's position in the table, and the column object holds the value for
    /// every row. For an entity at Index 3, reading F_name returns _F_name[3], and assigning to it
    /// writes slot 3 of the shared column.
    /// </summary>
    public string F_name { get { return _F_name[Index]; } set { _F_name[Index] = value; } }
    /// <summary>
    /// Same access pattern as F_name, backed by the integer column _F_i_price.
    /// </summary>
    public int F_i_price { get { return _F_i_price[Index]; } set { _F_i_price[Index] = value; } }

    /// <summary>
    /// Uses the same lazy-cache-with-reset pattern as MetaDefault. The field is resolved inside
    /// MetaDefault, so a cold access first looks up the meta and then the field.
    /// </summary>
    public static BGFieldEntityName _F_name { get { return _ufle12jhs77_F_name != null ? _ufle12jhs77_F_name : _ufle12jhs77_F_name = BGCodeGenUtils.GetField<BGFieldEntityName>(MetaDefault, new BGId(5181633080319377491, 3952852382308694413), delegate { _ufle12jhs77_F_name = null; }); } } static BGFieldEntityName _ufle12jhs77_F_name;
    /// <summary>
    /// Integer price column, resolved and cached the same way as _F_name.
    /// </summary>
    public static BGFieldInt _F_i_price { get { return _ufle12jhs77_F_i_price != null ? _ufle12jhs77_F_i_price : _ufle12jhs77_F_i_price = BGCodeGenUtils.GetField<BGFieldInt>(MetaDefault, new BGId(5278026744813989129, 14226218747278325383), delegate { _ufle12jhs77_F_i_price = null; }); } } static BGFieldInt _ufle12jhs77_F_i_price;

    //---------------------------------------------------------------------
    // Constructors
    //---------------------------------------------------------------------
    #region Constructors
    C_SoulCode_price_DT() : base(MetaDefault)
    {
    }

    /// <summary>
    /// Binds the entity to the default meta while giving it a caller-chosen id instead of a new
    /// one.
    /// </summary>
    C_SoulCode_price_DT(BGId id) : base(MetaDefault, id)
    {
    }

    /// <summary>
    /// Accepts any meta instead of MetaDefault; the Factory below uses this constructor and the
    /// next one.
    /// </summary>
    C_SoulCode_price_DT(BGMetaEntity meta) : base(meta)
    {
    }

    C_SoulCode_price_DT(BGMetaEntity meta, BGId id) : base(meta, id)
    {
    }
    #endregion

    //---------------------------------------------------------------------
    // Factory
    //---------------------------------------------------------------------
    #region EntityFactory
    static readonly C_Character_stat_DT.Factory _factory0_PFS = new C_Character_stat_DT.Factory();
    /// <summary>
    /// Like the field above, each of these static readonly fields creates one Factory instance of
    /// the named class when this class's static fields are initialized.
    /// </summary>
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
    /// <summary>
    /// Gives the database a way to create C_SoulCode_price_DT objects, since all constructors are
    /// private. The meta and optional id it receives go unchanged to the matching constructor.
    /// </summary>
    public class Factory : EntityFactory
    {
        public BGEntity NewEntity(BGMetaEntity meta) { return new C_SoulCode_price_DT(meta); }
        public BGEntity NewEntity(BGMetaEntity meta, BGId id) { return new C_SoulCode_price_DT(meta, id); }
    }
    #endregion

    //---------------------------------------------------------------------
    // Select / Find
    //---------------------------------------------------------------------
    #region Find
    public static C_SoulCode_price_DT FindEntity(Predicate<C_SoulCode_price_DT> filter) { return (C_SoulCode_price_DT)MetaDefault.FindEntity(entity => filter == null || filter((C_SoulCode_price_DT)entity)); }
    /// <summary>
    /// A caller-supplied result list can be passed in to be filled. The sort is optional, and the
    /// filtering itself is done by BGCodeGenUtils.FindEntities on MetaDefault.
    /// </summary>
    public static List<C_SoulCode_price_DT> FindEntities(Predicate<C_SoulCode_price_DT> filter, List<C_SoulCode_price_DT> result = null, Comparison<C_SoulCode_price_DT> sort = null) { return BGCodeGenUtils.FindEntities(MetaDefault, filter, result, sort); }
    /// <summary>
    /// Wraps each typed delegate into a BGEntity delegate that casts and forwards. A null filter or
    /// sort is passed on as null instead of a wrapper, so the library sees the option as absent.
    /// </summary>
    public static void ForEachEntity(Action<C_SoulCode_price_DT> action, Predicate<C_SoulCode_price_DT> filter = null, Comparison<C_SoulCode_price_DT> sort = null) { MetaDefault.ForEachEntity(entity => action((C_SoulCode_price_DT)entity), filter == null ? (Predicate<BGEntity>)null : entity => filter((C_SoulCode_price_DT)entity), sort == null ? (Comparison<BGEntity>)null : (e1, e2) => sort((C_SoulCode_price_DT)e1, (C_SoulCode_price_DT)e2)); }
    #endregion

    //---------------------------------------------------------------------
    // Get Entity 
    //---------------------------------------------------------------------
    #region Get
    public static C_SoulCode_price_DT GetEntity(BGId entityId) { return (C_SoulCode_price_DT)MetaDefault.GetEntity(entityId); }
    /// <summary>
    /// Positional lookup through the meta indexer; valid positions run from 0 up to CountEntities
    /// minus 1.
    /// </summary>
    public static C_SoulCode_price_DT GetEntity(int index) { return (C_SoulCode_price_DT)MetaDefault[index]; }
    /// <summary>
    /// Looks the row up by its entity name, the value held in the F_name column.
    /// </summary>
    public static C_SoulCode_price_DT GetEntity(string entityName) { return (C_SoulCode_price_DT)MetaDefault.GetEntity(entityName); }
    #endregion

    //---------------------------------------------------------------------
    // New Entity
    //---------------------------------------------------------------------
    #region New
    public static C_SoulCode_price_DT NewEntity() { return (C_SoulCode_price_DT)MetaDefault.NewEntity(); }
    /// <summary>
    /// Creates a row in the default table with the given id instead of a newly made one.
    /// </summary>
    public static C_SoulCode_price_DT NewEntity(BGId entityId) { return (C_SoulCode_price_DT)MetaDefault.NewEntity(entityId); }
    /// <summary>
    /// The callback is wrapped so that it receives the new entity already cast to this type. It is
    /// handed to the meta through a NewEntityContext.
    /// </summary>
    public static C_SoulCode_price_DT NewEntity(Action<C_SoulCode_price_DT> callback) { return (C_SoulCode_price_DT)MetaDefault.NewEntity(new BGMetaEntity.NewEntityContext(entity => callback((C_SoulCode_price_DT)entity))); }
    #endregion
}
