using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;
using BansheeGz.BGDatabase;
using MoreMountains.TopDownEngine;
using WalldoffStudios.Indicators;
using DamageNumbersPro;
using Steamworks;
using MoreMountains.Tools;
using UnityEngine.Video;

/// <summary>
/// Entity class
/// </summary>
public class C_NPC_comment_DT : BGEntity
{
    /// <summary>
    /// Meta information
    /// </summary>
    private static BGMetaRow _metaDefault;

    /// <summary>
    ///  Meta information
    /// </summary>
    public static BGMetaRow MetaDefault { get { return _metaDefault ?? (_metaDefault = BGCodeGenUtils.GetMeta<BGMetaRow>(new  BGId(5722354343824679287UL,16885215057233238422UL) , () => _metaDefault = null)); } }

    /// <summary>
    /// Events
    /// </summary>
    public static BGRepoEvents Events { get { return BGRepo.I.Events; } }

    /// <summary>
    /// Helper field to iterate over entity, just a shortcut to meta.CountEntities
    /// </summary>
    public static int CountEntities { get { return MetaDefault.CountEntities; } }

    #region Prototype
    /// <summary>
    /// Prototype's field
    /// </summary>			
    public String F_name { get { return _F_name[Index] ; } set{ _F_name[Index] = value; } }

    /// <summary>
    /// Prototype's field
    /// </summary>			
    public String F_t_korean { get { return _F_t_korean[Index] ; } set{ _F_t_korean[Index] = value; } }

    /// <summary>
    /// Prototype's field
    /// </summary>			
    public String F_t_english { get { return _F_t_english[Index] ; } set{ _F_t_english[Index] = value; } }

    /// <summary>
    /// Prototype's field
    /// </summary>			
    public String F_t_chineseSimplified { get { return _F_t_chineseSimplified[Index] ; } set{ _F_t_chineseSimplified[Index] = value; } }

    /// <summary>
    /// Prototype's field
    /// </summary>			
    public String F_t_chineseTraditional { get { return _F_t_chineseTraditional[Index] ; } set{ _F_t_chineseTraditional[Index] = value; } }

    /// <summary>
    /// Prototype's field
    /// </summary>			
    public String F_t_russian { get { return _F_t_russian[Index] ; } set{ _F_t_russian[Index] = value; } }

    /// <summary>
    /// Prototype's field
    /// </summary>			
    public String F_t_german { get { return _F_t_german[Index] ; } set{ _F_t_german[Index] = value; } }

    /// <summary>
    /// Prototype's field
    /// </summary>			
    public String F_t_portuguese { get { return _F_t_portuguese[Index] ; } set{ _F_t_portuguese[Index] = value; } }

    /// <summary>
    /// Prototype's field
    /// </summary>			
    public String F_t_french { get { return _F_t_french[Index] ; } set{ _F_t_french[Index] = value; } }

    /// <summary>
    /// Prototype's field
    /// </summary>			
    public String F_t_spanish { get { return _F_t_spanish[Index] ; } set{ _F_t_spanish[Index] = value; } }

    /// <summary>
    /// Prototype's field
    /// </summary>			
    public String F_t_japanese { get { return _F_t_japanese[Index] ; } set{ _F_t_japanese[Index] = value; } }

    #endregion
    #region Entity Pointer Fields Cache

    ///<summary> Cache: Meta<BGFieldEntityName>.Get Field </summary>
    private static BGFieldEntityName _ufle12jhs77_F_name;

    ///<summary> Cache: Meta<BGFieldText>.Get Field </summary>
    private static BGFieldText _ufle12jhs77_F_t_korean;

    ///<summary> Cache: Meta<BGFieldText>.Get Field </summary>
    private static BGFieldText _ufle12jhs77_F_t_english;

    ///<summary> Cache: Meta<BGFieldText>.Get Field </summary>
    private static BGFieldText _ufle12jhs77_F_t_chineseSimplified;

    ///<summary> Cache: Meta<BGFieldText>.Get Field </summary>
    private static BGFieldText _ufle12jhs77_F_t_chineseTraditional;

    ///<summary> Cache: Meta<BGFieldText>.Get Field </summary>
    private static BGFieldText _ufle12jhs77_F_t_russian;

    ///<summary> Cache: Meta<BGFieldText>.Get Field </summary>
    private static BGFieldText _ufle12jhs77_F_t_german;

    ///<summary> Cache: Meta<BGFieldText>.Get Field </summary>
    private static BGFieldText _ufle12jhs77_F_t_portuguese;

    ///<summary> Cache: Meta<BGFieldText>.Get Field </summary>
    private static BGFieldText _ufle12jhs77_F_t_french;

    ///<summary> Cache: Meta<BGFieldText>.Get Field </summary>
    private static BGFieldText _ufle12jhs77_F_t_spanish;

    ///<summary> Cache: Meta<BGFieldText>.Get Field </summary>
    private static BGFieldText _ufle12jhs77_F_t_japanese;

    #endregion

    #region Private Fields
    /// <summary>
    ///  Field entity accessor
    /// </summary>
    ///<summary>Meta<BGFieldEntityName>.Get Field </summary>
    public static BGFieldEntityName _F_name { get { return _ufle12jhs77_F_name ?? (_ufle12jhs77_F_name = BGCodeGenUtils.GetField<BGFieldEntityName>(MetaDefault, new BGId(5365646396031425105UL, 13049998410125190541UL), () =>_ufle12jhs77_F_name = null )); } }

    /// <summary>
    ///  Field entity accessor
    /// </summary>
    ///<summary>Meta<BGFieldText>.Get Field </summary>
    public static BGFieldText _F_t_korean { get { return _ufle12jhs77_F_t_korean ?? (_ufle12jhs77_F_t_korean = BGCodeGenUtils.GetField<BGFieldText>(MetaDefault, new BGId(5753419225531139099UL, 10795122609322079932UL), () =>_ufle12jhs77_F_t_korean = null )); } }

    /// <summary>
    ///  Field entity accessor
    /// </summary>
    ///<summary>Meta<BGFieldText>.Get Field </summary>
    public static BGFieldText _F_t_english { get { return _ufle12jhs77_F_t_english ?? (_ufle12jhs77_F_t_english = BGCodeGenUtils.GetField<BGFieldText>(MetaDefault, new BGId(5214523081887581861UL, 17094041366924411831UL), () =>_ufle12jhs77_F_t_english = null )); } }

    /// <summary>
    ///  Field entity accessor
    /// </summary>
    ///<summary>Meta<BGFieldText>.Get Field </summary>
    public static BGFieldText _F_t_chineseSimplified { get { return _ufle12jhs77_F_t_chineseSimplified ?? (_ufle12jhs77_F_t_chineseSimplified = BGCodeGenUtils.GetField<BGFieldText>(MetaDefault, new BGId(4672699118620366185UL, 8282205378928066723UL), () =>_ufle12jhs77_F_t_chineseSimplified = null )); } }

    /// <summary>
    ///  Field entity accessor
    /// </summary>
    ///<summary>Meta<BGFieldText>.Get Field </summary>
    public static BGFieldText _F_t_chineseTraditional { get { return _ufle12jhs77_F_t_chineseTraditional ?? (_ufle12jhs77_F_t_chineseTraditional = BGCodeGenUtils.GetField<BGFieldText>(MetaDefault, new BGId(5577280501616408996UL, 16314408130177137797UL), () =>_ufle12jhs77_F_t_chineseTraditional = null )); } }

    /// <summary>
    ///  Field entity accessor
    /// </summary>
    ///<summary>Meta<BGFieldText>.Get Field </summary>
    public static BGFieldText _F_t_russian { get { return _ufle12jhs77_F_t_russian ?? (_ufle12jhs77_F_t_russian = BGCodeGenUtils.GetField<BGFieldText>(MetaDefault, new BGId(4872049693277678243UL, 11402936576271366075UL), () =>_ufle12jhs77_F_t_russian = null )); } }

    /// <summary>
    ///  Field entity accessor
    /// </summary>
    ///<summary>Meta<BGFieldText>.Get Field </summary>
    public static BGFieldText _F_t_german { get { return _ufle12jhs77_F_t_german ?? (_ufle12jhs77_F_t_german = BGCodeGenUtils.GetField<BGFieldText>(MetaDefault, new BGId(5459195687361230755UL, 14352188819876672178UL), () =>_ufle12jhs77_F_t_german = null )); } }

    /// <summary>
    ///  Field entity accessor
    /// </summary>
    ///<summary>Meta<BGFieldText>.Get Field </summary>
    public static BGFieldText _F_t_portuguese { get { return _ufle12jhs77_F_t_portuguese ?? (_ufle12jhs77_F_t_portuguese = BGCodeGenUtils.GetField<BGFieldText>(MetaDefault, new BGId(5614380555949509253UL, 8127527213064018346UL), () =>_ufle12jhs77_F_t_portuguese = null )); } }

    /// <summary>
    ///  Field entity accessor
    /// </summary>
    ///<summary>Meta<BGFieldText>.Get Field </summary>
    public static BGFieldText _F_t_french { get { return _ufle12jhs77_F_t_french ?? (_ufle12jhs77_F_t_french = BGCodeGenUtils.GetField<BGFieldText>(MetaDefault, new BGId(5129322136431468459UL, 13505063071242502278UL), () =>_ufle12jhs77_F_t_french = null )); } }

    /// <summary>
    ///  Field entity accessor
    /// </summary>
    ///<summary>Meta<BGFieldText>.Get Field </summary>
    public static BGFieldText _F_t_spanish { get { return _ufle12jhs77_F_t_spanish ?? (_ufle12jhs77_F_t_spanish = BGCodeGenUtils.GetField<BGFieldText>(MetaDefault, new BGId(5371794502495050661UL, 7217997987463989153UL), () =>_ufle12jhs77_F_t_spanish = null )); } }

    /// <summary>
    ///  Field entity accessor
    /// </summary>
    ///<summary>Meta<BGFieldText>.Get Field </summary>
    public static BGFieldText _F_t_japanese { get { return _ufle12jhs77_F_t_japanese ?? (_ufle12jhs77_F_t_japanese = BGCodeGenUtils.GetField<BGFieldText>(MetaDefault, new BGId(5336806695817326536UL, 9116611512038686895UL), () =>_ufle12jhs77_F_t_japanese = null )); } }

    #endregion

    #region Constructors
    /// <summary>
    /// Entity constructor. It is for internal use only. To create a new entity, use a Meta.NewEntity method. 
    /// </summary>
    private C_NPC_comment_DT() : base(MetaDefault) {}
    /// <summary>
    /// Entity constructor. It is for internal use only. To create a new entity, use a Meta.NewEntity method. 
    /// </summary>
    private C_NPC_comment_DT(BGId id) : base(MetaDefault,id) {}
    /// <summary>
    /// Entity constructor. It is for internal use only. To create a new entity, use a Meta.NewEntity method. 
    /// </summary>
    private C_NPC_comment_DT(BGMetaEntity meta) : base(meta) {}
    /// <summary>
    /// Entity constructor. It is for internal use only. To create a new entity, use a Meta.NewEntity method. 
    /// </summary>
    private C_NPC_comment_DT(BGMetaEntity meta, BGId id) : base(meta, id) {}
    #endregion
     #region factories
    
     /// <summary>
     /// Each field holds a new factory instance for one entity type, created when this class's
     /// static fields are initialised. The number in each name follows the order of the list. This
     /// type's own factory sits at 31.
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
    /// Entity factory. 
    /// </summary>
    public class Factory: EntityFactory
    {
        /// <summary>
        /// EntityFactory implementation.
        /// </summary>
        public BGEntity NewEntity(BGMetaEntity meta)
        {
            // Factory is nested, so it can reach the private constructors that code outside this
            // class cannot call. The entity is bound to the meta passed in, not to MetaDefault.
            return new C_NPC_comment_DT(meta) ;
        }
        /// <summary>
        /// EntityFactory implementation.
        /// </summary>
        public BGEntity NewEntity(BGMetaEntity meta, BGId id)
        {
            // The supplied id is kept as given instead of being generated, so the caller decides
            // the row's identity.
            return new C_NPC_comment_DT(meta,id);
        }
    }

    #endregion
    #region Static Helper Methods
    /// <summary>
    /// Helper method. Meta. Find first entity to match some condition.
    /// </summary>
    /// <returns>found entity or null</returns>
    /// <param name="filter">filter condition. If null returns first entity</param>
    public static C_NPC_comment_DT FindEntity(Predicate<C_NPC_comment_DT> filter)
    {
        // The null check sits inside the lambda, so with a null filter every entity matches, no
        // cast is attempted, and the first entity is returned. With a filter, the cast inside the
        // lambda throws if the meta holds an entity of another type. The outer "as" turns "nothing
        // found" into null.
        return MetaDefault.FindEntity(entity => filter==null || filter((C_NPC_comment_DT)entity)) as C_NPC_comment_DT;
    }
    /// <summary>
    /// Helper method. Meta. Find all entities to match some condition and perform some (optional) action on result.
    /// </summary>
    /// <returns>found entities</returns>
    /// <param name="filter">filter condition. If null returns all entities</param>
    /// <param name="result">Optional param. If not null, found entities will be appended to result. 
    /// If result==null, new List will be created</param>
    /// <param name="sort">Optional param. If not null, result will be sorted with that Comparison</param>
    public static List<C_NPC_comment_DT> FindEntities(Predicate<C_NPC_comment_DT> filter, List<C_NPC_comment_DT> result = null, Comparison<C_NPC_comment_DT> sort=null)
    {
        // Filter, result and sort keep the meanings documented above. Passing the same result list
        // into several calls therefore accumulates matches across those calls.
        return BGCodeGenUtils.FindEntities(MetaDefault,filter,result,sort);
    }
    /// <summary>
    /// Helper method. Meta. Iterate over all entities.
    /// </summary>
    /// <param name="action">Action to perform</param>
    /// <param name="filter">Optional param. Filter condition. If null, action will be performed for all entities.</param>
    /// <param name="sort">Optional param. Sort condition. If null, no sort will be performed.</param>
    public static void ForEachEntity(Action<C_NPC_comment_DT> action, Predicate<C_NPC_comment_DT> filter=null, Comparison<C_NPC_comment_DT> sort=null)
    {
        // Filter and sort are passed on as null rather than wrapped, so the meta treats them as
        // absent instead of as a match-all predicate or a no-op comparison. The action is always
        // wrapped, so a null action fails only when the first entity reaches it; on an empty
        // table, or when the filter matches nothing, no exception is raised.
        MetaDefault.ForEachEntity(entity => action((C_NPC_comment_DT)entity),filter==null ? (Predicate<BGEntity>)null : entity => filter((C_NPC_comment_DT)entity),
            sort==null ? (Comparison<BGEntity>)null : (e1,e2) => sort((C_NPC_comment_DT)e1,(C_NPC_comment_DT)e2));
    }
    /// <summary>
    /// Helper method. Meta. Find first an entity by Id. Only exact match supported.
    /// </summary>
    /// <returns>entity with <code> entityId</code> or null</returns>
    /// <param name = "entityId"> id to find</param>
    public static C_NPC_comment_DT GetEntity(BGId entityId)
    {
        // "as" returns null both when the id is not found and when the entity found is not this
        // type. Callers cannot tell those two cases apart.
        return MetaDefault.GetEntity(entityId) as C_NPC_comment_DT;
    }
    /// <summary>
    /// Helper method. Meta. Get entity by its index in Meta.Entities.
    /// </summary>
    /// <param name = "index"> index of entity</param>
    /// <returns>Entity at <code> index</code> index</returns>
    public static C_NPC_comment_DT GetEntity(int index)
    {
        // This uses a hard cast where the id overload uses "as": an entity of another type throws
        // InvalidCastException instead of yielding null. A null from the indexer still passes
        // through as null, because casting null to a reference type is allowed.
        return (C_NPC_comment_DT)MetaDefault[index];
    }
    /// <summary>
    /// Helper method. Meta. Get entity by its name.
    /// </summary>
    /// <param name = "entityName"> name of entity</param>
    /// <returns>Entity with <code> entityName</code> name</returns>
    public static C_NPC_comment_DT GetEntity(string entityName)
    {
        // The hard cast lets a null lookup result through as null, but throws if the named entity
        // belongs to another type.
        return (C_NPC_comment_DT)MetaDefault.GetEntity(entityName);
    }
    /// <summary>
    /// Helper method. Meta. Create new entity.
    /// </summary>
    /// <returns>New entity/row</returns>
    public static C_NPC_comment_DT NewEntity()
    {
        // The cast relies on MetaDefault producing instances of this class, which is what Factory
        // returns.
        return (C_NPC_comment_DT)MetaDefault.NewEntity();
    }
    /// <summary>
    /// Helper method. Meta. (For internal usage) Posts a "new entity" command. Created entity will have provided <code> entityId</code> id.
    /// </summary>
    /// <returns>New entity/row</returns>
    /// <param name = "entityId"> id to be assigned to newly created entity.</param>
    public static C_NPC_comment_DT NewEntity(BGId entityId)
    {
        // The caller chooses the id, and the cast makes the same type assumption as the overload
        // above.
        return (C_NPC_comment_DT)MetaDefault.NewEntity(entityId);
    }
   /// <summary>
    /// Helper method. Meta. Create new entity.
    /// </summary>
    /// <returns>New entity/row</returns>
    /// <param name="callback">callback invoked after entity is created. entity passed as a parameter</param>
	public static C_NPC_comment_DT NewEntity(Action<C_NPC_comment_DT> callback)
    {
		// The callback is wrapped whether or not it is null, so a null callback fails only when
		// the context invokes it. The callback receives the entity already cast to this type, the
		// same object that is returned.
		return (C_NPC_comment_DT)MetaDefault.NewEntity(new BGMetaEntity.NewEntityContext( entity => callback((C_NPC_comment_DT)entity)));
	}

    #endregion
}
