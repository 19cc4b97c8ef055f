/*
 * Typed access to one BGDatabase table whose rows hold an entity name, a sprite and ten text
 * columns. Static properties find the table's meta and each field by a fixed BGId and cache them.
 * Instance properties read and write this row's cell through those cached fields, using the row's
 * Index. Static helpers pass finding, iterating and creating rows on to the meta and cast the
 * results to this class. Rows are only built through the private constructors, which the nested
 * Factory calls. Every field lookup goes through MetaDefault, so the meta is always resolved
 * before any field.
 */
using System; //Action, Predicate, Comparison
using System.Collections.Generic; //List
using UnityEngine; //Sprite
using BansheeGz.BGDatabase;


// ReSharper disable All
public class C_Avatar_name_DT : BGEntity{
	/// <summary>
	/// Cache for the table meta. It stays null until MetaDefault is first read.
	/// </summary>
	static BGMetaRow _metaDefault;
	/// <summary>
	/// Per-field caches, one for each column, filled lazily by the matching _F_ property further
	/// down.
	/// </summary>
	static BGFieldEntityName _ufle12jhs77_F_name;
	static BGFieldUnitySprite _ufle12jhs77_F_s_avatar_image;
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
	/// <summary>
	/// Returns the cached meta. If the cache is null, it asks BGCodeGenUtils for the meta with this
	/// id. The callback passed in sets the cache back to null, so the next read looks the meta up
	/// again instead of keeping an old instance.
	/// </summary>
	public static BGMetaRow MetaDefault { get { return _metaDefault = _metaDefault ?? BGCodeGenUtils.GetMeta<BGMetaRow>(new BGId(5041332632341243257, 15537780577228874907), () => _metaDefault = null); } }
	/// <summary>
	/// Gives the repository-wide event hub of the BGRepo.I singleton, not one kept for this table
	/// alone.
	/// </summary>
	public static BGRepoEvents Events { get { return BGRepo.I.Events; } }
	/// <summary>
	/// Reading this forces MetaDefault to resolve, and may trigger its lookup.
	/// </summary>
	public static int CountEntities { get { return MetaDefault.CountEntities; } }

	
	
	
	
	
	
	
	
	
	
	

	
	/// <summary>
	/// Reads or writes the name cell of this row. It indexes the shared static field object with
	/// this entity's Index, so each row sees only its own value.
	/// </summary>
	public string F_name { 
		get { return _F_name[Index]; }
		set { _F_name[Index]=value; }
	}
	/// <summary>
	/// Has no setter, so the sprite can only be read through this class. The value comes from the
	/// BGFieldUnitySprite column at this row's Index.
	/// </summary>
	public Sprite F_s_avatar_image { get { return _F_s_avatar_image[Index];} }
	
	/// <summary>
	/// Each text property works the same way. For a row with Index 3, reading this calls
	/// _F_t_korean[3], and assigning writes that same slot.
	/// </summary>
	public string F_t_korean { 
		get { return _F_t_korean[Index]; }
		set { _F_t_korean[Index]=value; }
	}
	
	public string F_t_english { 
		get { return _F_t_english[Index]; }
		set { _F_t_english[Index]=value; }
	}
	
	public string F_t_chineseSimplified { 
		get { return _F_t_chineseSimplified[Index]; }
		set { _F_t_chineseSimplified[Index]=value; }
	}
	
	public string F_t_chineseTraditional { 
		get { return _F_t_chineseTraditional[Index]; }
		set { _F_t_chineseTraditional[Index]=value; }
	}
	
	public string F_t_russian { 
		get { return _F_t_russian[Index]; }
		set { _F_t_russian[Index]=value; }
	}
	
	public string F_t_german { 
		get { return _F_t_german[Index]; }
		set { _F_t_german[Index]=value; }
	}
	
	public string F_t_portuguese { 
		get { return _F_t_portuguese[Index]; }
		set { _F_t_portuguese[Index]=value; }
	}
	
	public string F_t_french { 
		get { return _F_t_french[Index]; }
		set { _F_t_french[Index]=value; }
	}
	
	public string F_t_spanish { 
		get { return _F_t_spanish[Index]; }
		set { _F_t_spanish[Index]=value; }
	}
	
	public string F_t_japanese { 
		get { return _F_t_japanese[Index]; }
		set { _F_t_japanese[Index]=value; }
	}
	
	
	
	
	
	
	
	
	
	
	
	/// <summary>
	/// Lazily resolves the name field on MetaDefault by its BGId and caches it. The reset callback
	/// clears only this cache, not the meta cache.
	/// </summary>
	public static  BGFieldEntityName _F_name { get { return _ufle12jhs77_F_name = _ufle12jhs77_F_name ?? BGCodeGenUtils.GetField<BGFieldEntityName>(MetaDefault, new BGId(5160909357109650867, 14091130232647250345), () => _ufle12jhs77_F_name = null); } }
	/// <summary>
	/// Typed as BGFieldUnitySprite, so its indexer gives the Sprite that F_s_avatar_image returns.
	/// </summary>
	public static  BGFieldUnitySprite _F_s_avatar_image { get { return _ufle12jhs77_F_s_avatar_image = _ufle12jhs77_F_s_avatar_image ?? BGCodeGenUtils.GetField<BGFieldUnitySprite>(MetaDefault, new BGId(5363038114896576220, 3078276485110017183), () => _ufle12jhs77_F_s_avatar_image = null); } }
	/// <summary>
	/// All ten text columns follow this pattern. They differ only in the BGId and in which static
	/// cache the result fills and the callback clears.
	/// </summary>
	public static  BGFieldText _F_t_korean { get { return _ufle12jhs77_F_t_korean = _ufle12jhs77_F_t_korean ?? BGCodeGenUtils.GetField<BGFieldText>(MetaDefault, new BGId(5119216848856645194, 12163016332069145227), () => _ufle12jhs77_F_t_korean = null); } }
	public static  BGFieldText _F_t_english { get { return _ufle12jhs77_F_t_english = _ufle12jhs77_F_t_english ?? BGCodeGenUtils.GetField<BGFieldText>(MetaDefault, new BGId(5416546958563409903, 1709051196233057686), () => _ufle12jhs77_F_t_english = null); } }
	public static  BGFieldText _F_t_chineseSimplified { get { return _ufle12jhs77_F_t_chineseSimplified = _ufle12jhs77_F_t_chineseSimplified ?? BGCodeGenUtils.GetField<BGFieldText>(MetaDefault, new BGId(5664061488522298686, 10527760620489330111), () => _ufle12jhs77_F_t_chineseSimplified = null); } }
	public static  BGFieldText _F_t_chineseTraditional { get { return _ufle12jhs77_F_t_chineseTraditional = _ufle12jhs77_F_t_chineseTraditional ?? BGCodeGenUtils.GetField<BGFieldText>(MetaDefault, new BGId(5692937796734396307, 9110393948032881033), () => _ufle12jhs77_F_t_chineseTraditional = null); } }
	public static  BGFieldText _F_t_russian { get { return _ufle12jhs77_F_t_russian = _ufle12jhs77_F_t_russian ?? BGCodeGenUtils.GetField<BGFieldText>(MetaDefault, new BGId(5585947625636924887, 9861265346291646859), () => _ufle12jhs77_F_t_russian = null); } }
	public static  BGFieldText _F_t_german { get { return _ufle12jhs77_F_t_german = _ufle12jhs77_F_t_german ?? BGCodeGenUtils.GetField<BGFieldText>(MetaDefault, new BGId(4659574826426276908, 3717776976160522935), () => _ufle12jhs77_F_t_german = null); } }
	public static  BGFieldText _F_t_portuguese { get { return _ufle12jhs77_F_t_portuguese = _ufle12jhs77_F_t_portuguese ?? BGCodeGenUtils.GetField<BGFieldText>(MetaDefault, new BGId(5714868623470409683, 12575889087781077419), () => _ufle12jhs77_F_t_portuguese = null); } }
	public static  BGFieldText _F_t_french { get { return _ufle12jhs77_F_t_french = _ufle12jhs77_F_t_french ?? BGCodeGenUtils.GetField<BGFieldText>(MetaDefault, new BGId(5728148478707126694, 4162528964127670176), () => _ufle12jhs77_F_t_french = null); } }
	public static  BGFieldText _F_t_spanish { get { return _ufle12jhs77_F_t_spanish = _ufle12jhs77_F_t_spanish ?? BGCodeGenUtils.GetField<BGFieldText>(MetaDefault, new BGId(5630178406656650247, 16483718628423629730), () => _ufle12jhs77_F_t_spanish = null); } }
	public static  BGFieldText _F_t_japanese { get { return _ufle12jhs77_F_t_japanese = _ufle12jhs77_F_t_japanese ?? BGCodeGenUtils.GetField<BGFieldText>(MetaDefault, new BGId(5280989048644545922, 1655171134492649655), () => _ufle12jhs77_F_t_japanese = null); } }


	
	
	
	
	
	
	
	   
	/// <summary>
	/// Every constructor is private, so outside code cannot use new. Rows come from NewEntity or
	/// from the Factory.
	/// </summary>
	private C_Avatar_name_DT():base (MetaDefault) {
	}           
	/// <summary>
	/// Attaches a given id to the row and uses the default table meta.
	/// </summary>
	private C_Avatar_name_DT(BGId  id):base (MetaDefault, id) {
	}           
	/// <summary>
	/// The two overloads that take a meta are the ones the nested Factory calls, so the row can
	/// belong to whatever meta is passed in.
	/// </summary>
	private C_Avatar_name_DT(BGMetaEntity meta):base (meta) {
	}           
	private C_Avatar_name_DT(BGMetaEntity meta, BGId  id):base (meta, id) {
	}           
	/// <summary>
	/// A null filter becomes a predicate that accepts every entity, so passing null matches any
	/// row. The result is cast to this class, and the cast throws InvalidCastException if the
	/// stored entity is another type.
	/// </summary>
	public static C_Avatar_name_DT FindEntity(Predicate<C_Avatar_name_DT> filter){
		return (C_Avatar_name_DT)MetaDefault.FindEntity(entity => filter==null || filter((C_Avatar_name_DT)entity));
	} 
	/// <summary>
	/// Leaves filtering, filling the optional result list and optional sorting to BGCodeGenUtils,
	/// typed to this class.
	/// </summary>
	public static List<C_Avatar_name_DT> FindEntities(Predicate<C_Avatar_name_DT> filter, List<C_Avatar_name_DT> result=null, Comparison<C_Avatar_name_DT> sort=null){
		return BGCodeGenUtils.FindEntities<C_Avatar_name_DT>(MetaDefault,filter, result, sort);
	}
	/// <summary>
	/// A null filter or sort is passed on as a null delegate rather than wrapped. A wrapping lambda
	/// would call the null delegate and throw on its first use. Only the action is always wrapped,
	/// so that each entity is cast before it reaches the caller.
	/// </summary>
	public static void ForEachEntity(Action<C_Avatar_name_DT> action, Predicate<C_Avatar_name_DT> filter=null, Comparison<C_Avatar_name_DT> sort=null){
		MetaDefault.ForEachEntity(entity=>action((C_Avatar_name_DT)entity), filter==null? (Predicate<BGEntity>)null : entity=>filter((C_Avatar_name_DT)entity), sort == null ? (Comparison<BGEntity>)null : (e1, e2) => sort((C_Avatar_name_DT)e1, (C_Avatar_name_DT)e2));
	} 
	/// <summary>
	/// Looks the row up by its BGId in the default meta and casts the result to this class.
	/// </summary>
	public static C_Avatar_name_DT GetEntity(BGId entityId){
		return (C_Avatar_name_DT)MetaDefault.GetEntity(entityId);
	}
	/// <summary>
	/// Uses the meta's indexer with a position, not an id. Which positions are valid depends on the
	/// meta's current row count, which CountEntities reports.
	/// </summary>
	public static C_Avatar_name_DT GetEntity(int index) {
		return (C_Avatar_name_DT)MetaDefault[index];
	}
	/// <summary>
	/// Looks the row up by its name string in the default meta.
	/// </summary>
	public static C_Avatar_name_DT GetEntity(string entityName)
	{
		return (C_Avatar_name_DT)MetaDefault.GetEntity(entityName);
	}
	/// <summary>
	/// Creates a row in the default meta. The object returned is cast, so it must be built by this
	/// class's factory for the cast to succeed.
	/// </summary>
	public static C_Avatar_name_DT NewEntity() {
		return (C_Avatar_name_DT)MetaDefault.NewEntity();
	}
	/// <summary>
	/// Same as the overload above, but the new row gets the given id.
	/// </summary>
	public static C_Avatar_name_DT NewEntity(BGId entityId) {
		return (C_Avatar_name_DT)MetaDefault.NewEntity(entityId);
	}
	/// <summary>
	/// Wraps the callback in a NewEntityContext, so the meta can pass the new entity, cast to this
	/// class, back to the caller during creation.
	/// </summary>
	public static C_Avatar_name_DT NewEntity(Action<C_Avatar_name_DT> callback) {
		return (C_Avatar_name_DT)MetaDefault.NewEntity(new BGMetaEntity.NewEntityContext(entity=>callback((C_Avatar_name_DT)entity)));
	}		


	/// <summary>
	/// Static readonly fields that each hold one Factory instance of a generated table class. All
	/// of them are built when this class's static fields are initialized.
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
	static readonly C_Map_description_DT.Factory _factory16_PFS = new C_Map_description_DT.Factory();
	static readonly C_System_text_DT.Factory _factory17_PFS = new C_System_text_DT.Factory();
	static readonly C_Weapon_info_DT.Factory _factory18_PFS = new C_Weapon_info_DT.Factory();
	static readonly C_Relic_name_DT.Factory _factory19_PFS = new C_Relic_name_DT.Factory();
	static readonly C_Relic_description_DT.Factory _factory20_PFS = new C_Relic_description_DT.Factory();
	static readonly C_Meta_upgrade_name_DT.Factory _factory21_PFS = new C_Meta_upgrade_name_DT.Factory();
	static readonly C_Meta_upgrade_description_DT.Factory _factory22_PFS = new C_Meta_upgrade_description_DT.Factory();
	/// <summary>
	/// Includes this class's own Factory, next to those of the other tables.
	/// </summary>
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
	/// Implements BGEntity.EntityFactory so that rows of this table are built as C_Avatar_name_DT
	/// instead of a plain BGEntity. This is what lets the casts in the static helpers succeed.
	/// </summary>
	public class Factory:BGEntity.EntityFactory {
		/// <summary>
		/// Builds a row for the given meta through the private meta-only constructor.
		/// </summary>
		public BGEntity NewEntity(BGMetaEntity meta) {
			return new C_Avatar_name_DT(meta);
		}          
		/// <summary>
		/// Builds a row for the given meta and id through the matching private constructor.
		/// </summary>
		public BGEntity NewEntity(BGMetaEntity meta, BGId id) {
			return new C_Avatar_name_DT(meta, id);
		}          
	}
}
