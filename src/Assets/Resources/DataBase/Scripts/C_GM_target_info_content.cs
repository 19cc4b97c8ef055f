/*
 * Wraps one BGDatabase table as a typed entity class. Each row carries an entity name, one plain
 * string and ten text values labelled by language. Static members reach the table through
 * MetaDefault, which is looked up once and cached; every query and creation method forwards to it
 * and casts the returned BGEntity back to this type. Row values are not held in the instance: each
 * property reads or writes a shared static field object at the entity's Index, and those field
 * objects are cached the same way as the table. New rows are built only through the private
 * constructors, which the nested Factory calls.
 */
using BansheeGz.BGDatabase;
using System.Collections.Generic;
#pragma warning disable 0219

/// <summary>
/// Instances stand for single rows of the table described by MetaDefault; all row data beyond what
/// BGEntity keeps is reached through the static field objects below.
/// </summary>
public class C_GM_target_info_content_DT : BGEntity
{
    #region Meta

    /// <summary>
    /// Cache for the table's metadata; it is null until MetaDefault is first read, and null again
    /// after the reset callback runs.
    /// </summary>
    static BGMetaRow _metaDefault;
    /// <summary>
    /// On first read, or after the cache has been reset, asks BGCodeGenUtils.GetMeta for the table
    /// with this fixed BGId and stores it; later reads return the cached object without a lookup.
    /// The lambda given as the last argument sets the cache back to null, so the next read performs
    /// a fresh lookup instead of keeping an old reference.
    /// </summary>
    public static BGMetaRow MetaDefault { get { return _metaDefault ?? (_metaDefault = BGCodeGenUtils.GetMeta<BGMetaRow>(new BGId(5308399648525801570ul, 17173294450949456518ul),()=>_metaDefault  = null)); } }
    #endregion

    #region Events

    /// <summary>
    /// Returns the event hub of the whole repository singleton, BGRepo.I, not one scoped to this
    /// table, so handlers added here can also see events from other tables.
    /// </summary>
    public static BGRepoEvents Events { get { return BGRepo.I.Events; } }

    #endregion

    #region Entities

    /// <summary>
    /// Reads the count from the table on each call, so it reflects rows added or removed since the
    /// last call.
    /// </summary>
    public static int CountEntities { get { return MetaDefault.CountEntities; } }
	
    /// <summary>
    /// A null filter is turned into a predicate that accepts every entity, so FindEntity(null)
    /// returns whatever the table's FindEntity yields for an always-true test. A non-null filter
    /// gets each BGEntity cast to this type before it is tested.
    /// </summary>
    public static C_GM_target_info_content_DT FindEntity(System.Predicate<C_GM_target_info_content_DT> filter) { return (C_GM_target_info_content_DT)MetaDefault.FindEntity(entity => filter == null || filter((C_GM_target_info_content_DT)entity));  }
    /// <summary>
    /// The optional result list and sort are passed through unchanged; which list comes back when
    /// result is given is decided by BGCodeGenUtils.FindEntities.
    /// </summary>
    public static List<C_GM_target_info_content_DT> FindEntities(System.Predicate<C_GM_target_info_content_DT> filter, List<C_GM_target_info_content_DT>  result = null, System.Comparison<C_GM_target_info_content_DT> sort = null) { return BGCodeGenUtils.FindEntities(MetaDefault,filter,result,sort);  }
    /// <summary>
    /// A null filter or sort stays null rather than being wrapped, so the table treats it as
    /// absent. The casts to System.Predicate&lt;BGEntity&gt; and System.Comparison&lt;BGEntity&gt;
    /// give both branches of each conditional the same type. The action is called without a null
    /// check, so it must be supplied.
    /// </summary>
    public static void ForEachEntity(System.Action<C_GM_target_info_content_DT> action, System.Predicate<C_GM_target_info_content_DT> filter = null, System.Comparison<C_GM_target_info_content_DT> sort = null) { MetaDefault.ForEachEntity(entity => action((C_GM_target_info_content_DT)entity), filter == null ? (System.Predicate<BGEntity>)null : entity => filter((C_GM_target_info_content_DT)entity), sort == null ? (System.Comparison<BGEntity>)null : (entity1, entity2) => sort((C_GM_target_info_content_DT)entity1,(C_GM_target_info_content_DT)entity2));  }
    /// <summary>
    /// The three GetEntity overloads look a row up by BGId, by position through the table's
    /// indexer, or by entity name, and each casts the result to this type.
    /// </summary>
    public static C_GM_target_info_content_DT GetEntity(BGId entityId) { return (C_GM_target_info_content_DT) MetaDefault.GetEntity(entityId);  }
    public static C_GM_target_info_content_DT GetEntity(int index) { return (C_GM_target_info_content_DT) MetaDefault[index];  }
    public static C_GM_target_info_content_DT GetEntity(string entityName) { return (C_GM_target_info_content_DT) MetaDefault.GetEntity(entityName);  }
    /// <summary>
    /// The creation overloads ask the table to make the row, and the version with a BGId passes
    /// that id on. The callback version wraps the callback in a NewEntityContext so that it
    /// receives the new row already cast to this type.
    /// </summary>
    public static C_GM_target_info_content_DT NewEntity() { return (C_GM_target_info_content_DT) MetaDefault.NewEntity();  } 
    public static C_GM_target_info_content_DT NewEntity(BGId entityId) { return (C_GM_target_info_content_DT) MetaDefault.NewEntity(entityId);  }
    public static C_GM_target_info_content_DT NewEntity(System.Action<C_GM_target_info_content_DT> callback) { return (C_GM_target_info_content_DT) MetaDefault.NewEntity(new BGMetaEntity.NewEntityContext(entity=>callback((C_GM_target_info_content_DT)entity)));  }

    #endregion
    
    #region Instance
    
    /// <summary>
    /// The constructors are private, so outside code gets rows only through NewEntity or the table.
    /// The first two bind to MetaDefault, the last two to whatever meta the caller passes.
    /// </summary>
    private C_GM_target_info_content_DT() : base(MetaDefault) { }
    private C_GM_target_info_content_DT(BGId id) : base(MetaDefault, id) { }
    /// <summary>
    /// Used by Factory, which receives the meta from its caller rather than reading MetaDefault.
    /// </summary>
    private C_GM_target_info_content_DT(BGMetaEntity meta) : base(meta) { }
    private C_GM_target_info_content_DT(BGMetaEntity meta, BGId id) : base(meta, id) { }

    #endregion

    #region Manual

    #endregion

    #region Fields

    /// <summary>
    /// Each property reads or writes slot Index of the matching static field object. Two instances
    /// with the same Index therefore see the same value, and a setter changes the table's stored
    /// value, not a per-instance copy. F_name goes through a BGFieldEntityName object, while the
    /// other properties use BGFieldString or BGFieldText.
    /// </summary>
    public string F_name {
        get { return _F_name[Index]; }
        set { _F_name[Index] = value; }
    }
    /// <summary>
    /// Backed by a BGFieldString, the only field of that type here; the ten language-labelled
    /// properties below all use BGFieldText.
    /// </summary>
    public string F_s_target_name {
        get { return _F_s_target_name[Index]; }
        set { _F_s_target_name[Index] = value; }
    }
    public string F_t_korean {
        get { return _F_t_korean[Index]; }
        set { _F_t_korean[Index] = value; }
    }
    public string F_t_english {
        get { return _F_t_english[Index]; }
        set { _F_t_english[Index] = value; }
    }
    public string F_t_chineseSimplified {
        get { return _F_t_chineseSimplified[Index]; }
        set { _F_t_chineseSimplified[Index] = value; }
    }
    public string F_t_chineseTraditional {
        get { return _F_t_chineseTraditional[Index]; }
        set { _F_t_chineseTraditional[Index] = value; }
    }
    public string F_t_russian {
        get { return _F_t_russian[Index]; }
        set { _F_t_russian[Index] = value; }
    }
    public string F_t_german {
        get { return _F_t_german[Index]; }
        set { _F_t_german[Index] = value; }
    }
    public string F_t_portuguese {
        get { return _F_t_portuguese[Index]; }
        set { _F_t_portuguese[Index] = value; }
    }
    public string F_t_french {
        get { return _F_t_french[Index]; }
        set { _F_t_french[Index] = value; }
    }
    public string F_t_spanish {
        get { return _F_t_spanish[Index]; }
        set { _F_t_spanish[Index] = value; }
    }
    public string F_t_japanese {
        get { return _F_t_japanese[Index]; }
        set { _F_t_japanese[Index] = value; }
    }

    /// <summary>
    /// Per-field cache, handled the same way as _metaDefault: it is filled on first access and
    /// cleared by the reset callback passed to GetField.
    /// </summary>
    static BGFieldEntityName _ufle12jhs77_F_name;
    /// <summary>
    /// Looks the field up inside MetaDefault by its fixed BGId, so reading any field accessor first
    /// resolves the table. Each accessor below follows this pattern with its own BGId and field
    /// type. Swapping an id or a type would bind a property to the wrong column or to a field of
    /// another kind.
    /// </summary>
    public static BGFieldEntityName _F_name { get { return _ufle12jhs77_F_name ?? (_ufle12jhs77_F_name = BGCodeGenUtils.GetField<BGFieldEntityName>(MetaDefault, new BGId(5255014348130302363ul, 5015657798138737058ul),()=>_ufle12jhs77_F_name  = null)); } }

    static BGFieldString _ufle12jhs77_F_s_target_name;
    public static BGFieldString _F_s_target_name { get { return _ufle12jhs77_F_s_target_name ?? (_ufle12jhs77_F_s_target_name = BGCodeGenUtils.GetField<BGFieldString>(MetaDefault, new BGId(4981321883791123821ul, 9829706420706820006ul),()=>_ufle12jhs77_F_s_target_name  = null)); } }

    static BGFieldText _ufle12jhs77_F_t_korean;
    /// <summary>
    /// The ten text fields share one type, BGFieldText, and differ only in their BGId and in the
    /// cache each one fills.
    /// </summary>
    public static BGFieldText _F_t_korean { get { return _ufle12jhs77_F_t_korean ?? (_ufle12jhs77_F_t_korean = BGCodeGenUtils.GetField<BGFieldText>(MetaDefault, new BGId(5350123304461799499ul, 8853402604779774080ul),()=>_ufle12jhs77_F_t_korean  = null)); } }

    static BGFieldText _ufle12jhs77_F_t_english;
    public static BGFieldText _F_t_english { get { return _ufle12jhs77_F_t_english ?? (_ufle12jhs77_F_t_english = BGCodeGenUtils.GetField<BGFieldText>(MetaDefault, new BGId(4932869471047393253ul, 7210302246964075199ul),()=>_ufle12jhs77_F_t_english  = null)); } }

    static BGFieldText _ufle12jhs77_F_t_chineseSimplified;
    public static BGFieldText _F_t_chineseSimplified { get { return _ufle12jhs77_F_t_chineseSimplified ?? (_ufle12jhs77_F_t_chineseSimplified = BGCodeGenUtils.GetField<BGFieldText>(MetaDefault, new BGId(5653543875800633918ul, 13173176319829789112ul),()=>_ufle12jhs77_F_t_chineseSimplified  = null)); } }

    static BGFieldText _ufle12jhs77_F_t_chineseTraditional;
    public static BGFieldText _F_t_chineseTraditional { get { return _ufle12jhs77_F_t_chineseTraditional ?? (_ufle12jhs77_F_t_chineseTraditional = BGCodeGenUtils.GetField<BGFieldText>(MetaDefault, new BGId(5448520640527177816ul, 3748698448063022501ul),()=>_ufle12jhs77_F_t_chineseTraditional  = null)); } }


    static BGFieldText _ufle12jhs77_F_t_russian;
    public static BGFieldText _F_t_russian { get { return _ufle12jhs77_F_t_russian ?? (_ufle12jhs77_F_t_russian = BGCodeGenUtils.GetField<BGFieldText>(MetaDefault, new BGId(5748656397777129598ul, 14627163998949503651ul),()=>_ufle12jhs77_F_t_russian  = null)); } }

    static BGFieldText _ufle12jhs77_F_t_german;
    public static BGFieldText _F_t_german { get { return _ufle12jhs77_F_t_german ?? (_ufle12jhs77_F_t_german = BGCodeGenUtils.GetField<BGFieldText>(MetaDefault, new BGId(5565060081399104381ul, 12212856772145370760ul),()=>_ufle12jhs77_F_t_german  = null)); } }

    static BGFieldText _ufle12jhs77_F_t_portuguese;
    public static BGFieldText _F_t_portuguese { get { return _ufle12jhs77_F_t_portuguese ?? (_ufle12jhs77_F_t_portuguese = BGCodeGenUtils.GetField<BGFieldText>(MetaDefault, new BGId(5295873333468139110ul, 3795587067970106515ul),()=>_ufle12jhs77_F_t_portuguese  = null)); } }

    static BGFieldText _ufle12jhs77_F_t_french;
    public static BGFieldText _F_t_french { get { return _ufle12jhs77_F_t_french ?? (_ufle12jhs77_F_t_french = BGCodeGenUtils.GetField<BGFieldText>(MetaDefault, new BGId(5454937692606108115ul, 17416229432711723681ul),()=>_ufle12jhs77_F_t_french  = null)); } }

    static BGFieldText _ufle12jhs77_F_t_spanish;
    public static BGFieldText _F_t_spanish { get { return _ufle12jhs77_F_t_spanish ?? (_ufle12jhs77_F_t_spanish = BGCodeGenUtils.GetField<BGFieldText>(MetaDefault, new BGId(4990307082537125114ul, 2617873974954341308ul),()=>_ufle12jhs77_F_t_spanish  = null)); } }

    static BGFieldText _ufle12jhs77_F_t_japanese;
    public static BGFieldText _F_t_japanese { get { return _ufle12jhs77_F_t_japanese ?? (_ufle12jhs77_F_t_japanese = BGCodeGenUtils.GetField<BGFieldText>(MetaDefault, new BGId(5567047963390162688ul, 16743212176124621218ul),()=>_ufle12jhs77_F_t_japanese  = null)); } }
    #endregion	
	
    #region Enums
    #endregion

    #region Factory

    /// <summary>
    /// One instance of each listed class's nested Factory is created during this class's static
    /// initialization. The list includes this class's own Factory at _factory50_PFS.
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
    /// Lets the table create rows of this type by calling the private constructors, which code
    /// outside the class cannot reach.
    /// </summary>
    public class Factory : EntityFactory
    {
        /// <summary>
        /// Both methods use the given meta instead of MetaDefault, so the row belongs to whichever
        /// meta the caller supplies; the second method also keeps the supplied BGId.
        /// </summary>
        public BGEntity NewEntity(BGMetaEntity meta) { return new C_GM_target_info_content_DT(meta); }
        public BGEntity NewEntity(BGMetaEntity meta, BGId id) { return new C_GM_target_info_content_DT(meta, id); }
    }
    #endregion
}
