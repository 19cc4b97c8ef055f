//------------------------------------------------------------------
// Auto-generated. Changes will be overridden. 
//------------------------------------------------------------------


using BansheeGz.BGDatabase;


/// <summary>
/// A typed row of one BGDatabase table. No per-row data is stored on the object. Each property
/// reads or writes a shared static field object at this entity's Index. Rows are created only
/// through the static NewEntity methods or the nested Factory, because every constructor is
/// private.
/// </summary>
public class C_Weapon_name_DT : BGEntity
{
	/// <summary>
	/// Each of these 55 static factories (_factory0_PFS to _factory54_PFS) is built once, when the
	/// type initializer runs. That happens on the first access to any static member of this class,
	/// so reading MetaDefault or CountEntities also constructs every table's factory, including
	/// this class's own at _factory14_PFS.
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
	/// <summary>
	/// This is the entry for this class's own nested Factory. It is built in the same way as the
	/// factories for the other tables.
	/// </summary>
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
  /// This is the lazily filled cache behind MetaDefault. A null value means "not resolved yet", and
  /// the next MetaDefault read resolves it.
  /// </summary>
  private static BGMetaRow _metaDefault; // do not use directly, use MetaDefault
  /// <summary>
  /// On the first read, ??= calls GetMeta with this table's fixed BGId and stores the result. Later
  /// reads return the cached meta without a lookup. The delegate passed as the last argument sets
  /// the cache back to null. Whenever the library invokes it, the next MetaDefault read looks the
  /// meta up again instead of keeping a stale one.
  /// </summary>
  public static BGMetaRow MetaDefault => _metaDefault ??= BGCodeGenUtils.GetMeta<BGMetaRow>(new BGId(4645920591347740533, 15887126493874756744), () => _metaDefault = null);
  /// <summary>
  /// This forwards to the events of the singleton repository, BGRepo.I. It holds nothing specific
  /// to this table, so handlers attached here are registered on the repository as a whole.
  /// </summary>
  public static BGRepoEvents Events => BGRepo.I.Events;
  /// <summary>
  /// Nothing is cached here. Each read goes through MetaDefault, which resolves the meta on first
  /// use, and then asks the meta for its current count. Rows added or removed since the last read
  /// are therefore included.
  /// </summary>
  public static int CountEntities => MetaDefault.CountEntities;  

  // Using strongly typed fields, for better WEAK fields usage see documentation
  // field (any kind): F_name
  public string F_name {get => _F_name[Index]; set {_F_name[Index]=value;} }
  // field (Unity sprite): F_s_weapon_image
  public UnityEngine.Sprite F_s_weapon_image {get => _F_s_weapon_image[Index]; }
  // field (multiline text): F_t_korean
  public string F_t_korean {get => _F_t_korean[Index]; set {_F_t_korean[Index]=value;} }
  // field (multiline text): F_t_english
  public string F_t_english {get => _F_t_english[Index]; set {_F_t_english[Index]=value;} }
  // field (multiline text): F_t_chineseSimplified
  public string F_t_chineseSimplified {get => _F_t_chineseSimplified[Index]; set {_F_t_chineseSimplified[Index]=value;} }
  // field (multiline text): F_t_russian
  public string F_t_russian {get => _F_t_russian[Index]; set {_F_t_russian[Index]=value;} }
  // field (multiline text): F_t_german
  public string F_t_german {get => _F_t_german[Index]; set {_F_t_german[Index]=value;} }
  // field (multiline text): F_t_portuguese
  public string F_t_portuguese {get => _F_t_portuguese[Index]; set {_F_t_portuguese[Index]=value;} }
  // field (multiline text): F_t_french
  public string F_t_french {get => _F_t_french[Index]; set {_F_t_french[Index]=value;} }
  // field (multiline text): F_t_spanish
  public string F_t_spanish {get => _F_t_spanish[Index]; set {_F_t_spanish[Index]=value;} }
  // field (multiline text): F_t_japanese
  public string F_t_japanese {get => _F_t_japanese[Index]; set {_F_t_japanese[Index]=value;} }
  // field (multiline text): F_t_chineseTraditional
  public string F_t_chineseTraditional {get => _F_t_chineseTraditional[Index]; set {_F_t_chineseTraditional[Index]=value;} }



	// fields: 
		private static BGFieldEntityName _field_F_name; // do not use directly, use _F_name property
		/// <summary>
		/// This follows the same lazy-cache pattern as MetaDefault, but the lookup is keyed by the
		/// meta plus the field's own BGId. Reading it therefore resolves MetaDefault first. For
		/// example, the first F_name read on the row at Index 3 resolves the meta, then this field,
		/// then returns _F_name[3]. Every later read is only the indexer.
		/// </summary>
		public static BGFieldEntityName _F_name => _field_F_name ??= BGCodeGenUtils.GetField<BGFieldEntityName>(MetaDefault, new BGId(5545116320959688470, 5685154050548489861), () => _field_F_name = null); // do not use directly, use _F_name property
		private static BGFieldUnitySprite _field_F_s_weapon_image; // do not use directly, use _F_s_weapon_image property
		/// <summary>
		/// The sprite field is cached like the others. The instance property F_s_weapon_image has
		/// only a getter, so through this class the sprite can be read per row but not assigned.
		/// </summary>
		public static BGFieldUnitySprite _F_s_weapon_image => _field_F_s_weapon_image ??= BGCodeGenUtils.GetField<BGFieldUnitySprite>(MetaDefault, new BGId(5702674834352900261, 4540589571807036548), () => _field_F_s_weapon_image = null); // do not use directly, use _F_s_weapon_image property
		private static BGFieldText _field_F_t_korean; // do not use directly, use _F_t_korean property
		/// <summary>
		/// Each text field from here to the end of the block follows the same pattern. Each one has
		/// its own private cache, its own BGId and its own reset delegate. A reset clears only that
		/// one field's cache, not the meta or the other fields.
		/// </summary>
		public static BGFieldText _F_t_korean => _field_F_t_korean ??= BGCodeGenUtils.GetField<BGFieldText>(MetaDefault, new BGId(4908486654720205451, 2586986940027116184), () => _field_F_t_korean = null); // do not use directly, use _F_t_korean property
		private static BGFieldText _field_F_t_english; // do not use directly, use _F_t_english property
		/// <summary>
		/// The matching instance property indexes this field by the entity's Index. A setter call
		/// therefore writes into the shared field storage for that row only.
		/// </summary>
		public static BGFieldText _F_t_english => _field_F_t_english ??= BGCodeGenUtils.GetField<BGFieldText>(MetaDefault, new BGId(5597884154753447064, 13617188823562466993), () => _field_F_t_english = null); // do not use directly, use _F_t_english property
		private static BGFieldText _field_F_t_chineseSimplified; // do not use directly, use _F_t_chineseSimplified property
		public static BGFieldText _F_t_chineseSimplified => _field_F_t_chineseSimplified ??= BGCodeGenUtils.GetField<BGFieldText>(MetaDefault, new BGId(5020862237445107829, 10343356383120798886), () => _field_F_t_chineseSimplified = null); // do not use directly, use _F_t_chineseSimplified property
		private static BGFieldText _field_F_t_russian; // do not use directly, use _F_t_russian property
		/// <summary>
		/// Each language has its own BGFieldText, so writing one language's text on a row leaves
		/// the other language columns of that row unchanged.
		/// </summary>
		public static BGFieldText _F_t_russian => _field_F_t_russian ??= BGCodeGenUtils.GetField<BGFieldText>(MetaDefault, new BGId(4870250418380809296, 4477011023266322323), () => _field_F_t_russian = null); // do not use directly, use _F_t_russian property
		private static BGFieldText _field_F_t_german; // do not use directly, use _F_t_german property
		public static BGFieldText _F_t_german => _field_F_t_german ??= BGCodeGenUtils.GetField<BGFieldText>(MetaDefault, new BGId(5089635796792823674, 16940672189688079774), () => _field_F_t_german = null); // do not use directly, use _F_t_german property
		private static BGFieldText _field_F_t_portuguese; // do not use directly, use _F_t_portuguese property
		public static BGFieldText _F_t_portuguese => _field_F_t_portuguese ??= BGCodeGenUtils.GetField<BGFieldText>(MetaDefault, new BGId(4661177843784556218, 16219311377161225889), () => _field_F_t_portuguese = null); // do not use directly, use _F_t_portuguese property
		private static BGFieldText _field_F_t_french; // do not use directly, use _F_t_french property
		public static BGFieldText _F_t_french => _field_F_t_french ??= BGCodeGenUtils.GetField<BGFieldText>(MetaDefault, new BGId(4908228564481637383, 11910542081437799346), () => _field_F_t_french = null); // do not use directly, use _F_t_french property
		private static BGFieldText _field_F_t_spanish; // do not use directly, use _F_t_spanish property
		public static BGFieldText _F_t_spanish => _field_F_t_spanish ??= BGCodeGenUtils.GetField<BGFieldText>(MetaDefault, new BGId(5032714456702329243, 17124225862676843959), () => _field_F_t_spanish = null); // do not use directly, use _F_t_spanish property
		private static BGFieldText _field_F_t_japanese; // do not use directly, use _F_t_japanese property
		/// <summary>
		/// If the library resets MetaDefault, each of these field caches keeps its value until its
		/// own reset delegate runs, because each cache is cleared separately.
		/// </summary>
		public static BGFieldText _F_t_japanese => _field_F_t_japanese ??= BGCodeGenUtils.GetField<BGFieldText>(MetaDefault, new BGId(5379938908446225846, 17744025295625877411), () => _field_F_t_japanese = null); // do not use directly, use _F_t_japanese property
		private static BGFieldText _field_F_t_chineseTraditional; // do not use directly, use _F_t_chineseTraditional property
		/// <summary>
		/// This is the last language field. It is resolved against the same MetaDefault as every
		/// other field, so every property here depends on this table's meta being found by its
		/// BGId.
		/// </summary>
		public static BGFieldText _F_t_chineseTraditional => _field_F_t_chineseTraditional ??= BGCodeGenUtils.GetField<BGFieldText>(MetaDefault, new BGId(5421695169837223221, 15298777169793441188), () => _field_F_t_chineseTraditional = null); // do not use directly, use _F_t_chineseTraditional property



  		// Related entities for relation: dt_weapon_name
		public System.Collections.Generic.List<C_Weapon_info_DT> RelatedWeapon_info_DTListUsingdt_weapon_nameRelation => BGCodeGenUtils.GetRelatedInbound<C_Weapon_info_DT>(C_Weapon_info_DT._F_dt_weapon_name, Id);


  
	  // Constructors for entity creation. Do not use directly, use NewEntity methods instead
	  private C_Weapon_name_DT() : base(MetaDefault){} 
	  /// <summary>
	  /// This version binds to MetaDefault like the parameterless constructor, but passes through a
	  /// caller-chosen BGId instead of letting the base class assign one.
	  /// </summary>
	  private C_Weapon_name_DT(BGId id) : base(MetaDefault, id) {}
	  /// <summary>
	  /// The Factory uses this constructor, so a new row is built against whatever meta the library
	  /// hands it, not necessarily MetaDefault.
	  /// </summary>
	  private C_Weapon_name_DT(BGMetaEntity meta) : base(meta){} 
	  /// <summary>
	  /// The Factory uses this constructor to recreate a row with a known id under a given meta.
	  /// Both values go straight to BGEntity.
	  /// </summary>
	  private C_Weapon_name_DT(BGMetaEntity meta, BGId id) : base(meta, id) {}

  
	// Searching methods
	public static C_Weapon_name_DT FindEntity(System.Predicate<C_Weapon_name_DT> filter) => (C_Weapon_name_DT)MetaDefault.FindEntity(entity => filter == null || filter((C_Weapon_name_DT)entity));
	/// <summary>
	/// This delegates entirely to BGCodeGenUtils.FindEntities. Unlike FindEntity above, there is no
	/// local null check on filter here. A caller can pass an existing list as result to have it
	/// filled instead of getting a new one. When sort is given, it orders the returned rows.
	/// </summary>
	public static System.Collections.Generic.List<C_Weapon_name_DT> FindEntities(System.Predicate<C_Weapon_name_DT> filter, System.Collections.Generic.List<C_Weapon_name_DT> result = null, System.Comparison<C_Weapon_name_DT> sort = null) => BGCodeGenUtils.FindEntities(MetaDefault, filter,result,sort);
	/// <summary>
	/// Each typed delegate is wrapped in a BGEntity-typed lambda that casts before calling. A null
	/// filter or sort is passed on as null rather than wrapped, so the meta receives no predicate
	/// or comparison at all in those cases.
	/// </summary>
	public static void ForEachEntity(System.Action<C_Weapon_name_DT> action, System.Predicate<C_Weapon_name_DT> filter = null, System.Comparison<C_Weapon_name_DT> sort = null) => MetaDefault.ForEachEntity(entity => action((C_Weapon_name_DT)entity), filter == null ? (System.Predicate<BGEntity>) null : (entity => filter((C_Weapon_name_DT)entity)), sort == null ? (System.Comparison<BGEntity>) null : ((e1, e2) => sort((C_Weapon_name_DT)e1, (C_Weapon_name_DT)e2)));
	/// <summary>
	/// This is a direct cast of what the meta returns for the id. A null result stays null, but an
	/// entity of another type would throw InvalidCastException.
	/// </summary>
	public static C_Weapon_name_DT GetEntity(BGId entityId) => (C_Weapon_name_DT) MetaDefault.GetEntity(entityId);
	/// <summary>
	/// This uses the meta's integer indexer, so the valid positions are whatever that indexer
	/// accepts. CountEntities gives the current number of rows to compare against.
	/// </summary>
	public static C_Weapon_name_DT GetEntity(int index) => (C_Weapon_name_DT)MetaDefault[index];
	/// <summary>
	/// The lookup by name is done by the meta. The result is cast in the same way as the id
	/// overload, so a miss that returns null passes through unchanged.
	/// </summary>
	public static C_Weapon_name_DT GetEntity(string entityName) => (C_Weapon_name_DT)MetaDefault.GetEntity(entityName);

	// New entity creation
	public static C_Weapon_name_DT NewEntity() => (C_Weapon_name_DT) MetaDefault.NewEntity();
	/// <summary>
	/// The caller supplies the BGId of the new row. The meta builds the row, and this method only
	/// casts it to the typed class.
	/// </summary>
	public static C_Weapon_name_DT NewEntity(BGId entityId) => (C_Weapon_name_DT) MetaDefault.NewEntity(entityId); 
	/// <summary>
	/// The typed callback is wrapped so that the meta's NewEntityContext receives a BGEntity
	/// callback. That wrapper casts back to C_Weapon_name_DT before calling the caller's code with
	/// the new row.
	/// </summary>
	public static C_Weapon_name_DT NewEntity(System.Action<C_Weapon_name_DT> callback) => (C_Weapon_name_DT)MetaDefault.NewEntity(new BGMetaEntity.NewEntityContext((entity => callback((C_Weapon_name_DT)entity)))); 



 	/// <summary>
 	/// As a nested class, Factory can reach the private constructors. It lets the library create
 	/// typed rows for a given meta without exposing those constructors to other code.
 	/// </summary>
 	public class Factory : EntityFactory
 	{
		/// <summary>
		/// The new row is built against the meta passed in, through the private meta constructor,
		/// and returned as a plain BGEntity. The id is left for the base class to assign.
		/// </summary>
		public BGEntity NewEntity(BGMetaEntity meta) => new C_Weapon_name_DT (meta);
		/// <summary>
		/// This is like the overload above, but it keeps the supplied BGId. It is used where a row
		/// must be recreated with a specific id.
		/// </summary>
		public BGEntity NewEntity(BGMetaEntity meta, BGId id) => new C_Weapon_name_DT (meta, id);              
 	}   

} // class end
