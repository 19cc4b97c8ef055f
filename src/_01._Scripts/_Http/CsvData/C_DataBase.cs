/*
 * Gives typed access to one BGDatabase table: each instance is a BGEntity bound to one row through
 * its Index, and its instance properties read and write that row's cells through static field
 * objects. The table's meta and each field object are looked up lazily by a fixed BGId through
 * BGCodeGenUtils and cached in static fields. Every field lookup passes MetaDefault, so the meta
 * is always resolved before any field. The static Find, Get and New methods hand work to
 * MetaDefault and cast each returned BGEntity to this class. The nested Factory builds instances
 * of this class for a given meta.
 */
using System;
using System.Collections.Generic;
using BansheeGz.BGDatabase;

public class C_Meta_upgrade_description_DT : BGEntity
{
	//--- Meta-class

	private static BGMetaRow _metaDefault;
	/// <summary>
	/// Cached handle to the table's meta. Every static helper and every field lookup below goes
	/// through it, so it resolves on the first use of any member.
	/// </summary>
	public static BGMetaRow MetaDefault
	{
		get
		{
			// Read the cache into a local once, so the null check and the return use the same
			// value.
			var result = _metaDefault;
			if (result != null) return result;

			// Resolves the meta by its fixed id. The lambda passed in sets the cache back to null,
			// so whenever BGCodeGenUtils invokes it, the next get runs this lookup again instead
			// of returning a stale meta.
			result = BGCodeGenUtils.GetMeta<BGMetaRow>(
				new BGId(5442086312680624290ul, 12877233584760842409ul),
				() => _metaDefault = null
			);
			// Store after a successful lookup so later gets take the early return above.
			_metaDefault = result;
			return result;
		}
	}



	//--- Repo

	public static BGRepoEvents Events => BGRepo.I.Events;



	//--- Properties

	public static int CountEntities => MetaDefault.CountEntities;

	/// <summary>
	/// Row value of the Name field. It indexes the static field object with this entity's Index, so
	/// each instance sees only its own row's cell, and a set writes straight into the database.
	/// </summary>
	public string F_name
	{
		get => _F_name[Index];
		set => _F_name[Index] = value;
	}
	
	/// <summary>
	/// Boolean cell for this row, stored through a BGFieldBool rather than a text field.
	/// </summary>
	public bool F_b_is_percent
	{
		get => _F_b_is_percent[Index];
		set => _F_b_is_percent[Index] = value;
	}
	
	/// <summary>
	/// The text properties from here to F_t_japanese all work the same way: each reads or writes
	/// one text column at this row's Index, and each column has its own cached field object below.
	/// </summary>
	public string F_t_korean
	{
		get => _F_t_korean[Index];
		set => _F_t_korean[Index] = value;
	}
	
	public string F_t_english
	{
		get => _F_t_english[Index];
		set => _F_t_english[Index] = value;
	}
	
	public string F_t_chineseSimplified
	{
		get => _F_t_chineseSimplified[Index];
		set => _F_t_chineseSimplified[Index] = value;
	}
	
	public string F_t_chineseTraditional
	{
		get => _F_t_chineseTraditional[Index];
		set => _F_t_chineseTraditional[Index] = value;
	}
	
	public string F_t_russian
	{
		get => _F_t_russian[Index];
		set => _F_t_russian[Index] = value;
	}
	
	public string F_t_german
	{
		get => _F_t_german[Index];
		set => _F_t_german[Index] = value;
	}
	
	public string F_t_portuguese
	{
		get => _F_t_portuguese[Index];
		set => _F_t_portuguese[Index] = value;
	}
	
	public string F_t_french
	{
		get => _F_t_french[Index];
		set => _F_t_french[Index] = value;
	}
	
	public string F_t_spanish
	{
		get => _F_t_spanish[Index];
		set => _F_t_spanish[Index] = value;
	}
	
	public string F_t_japanese
	{
		get => _F_t_japanese[Index];
		set => _F_t_japanese[Index] = value;
	}
	

	//--- Field info

	public static BGFieldEntityName _F_name
	{
		// Same lazy pattern as MetaDefault: return the cached field object if present, otherwise
		// resolve it and cache it.
		get
		{
			var result = _ufle12jhs77_F_name;
			if (result != null) return result;

			// Looks up the Name field inside MetaDefault by its fixed id. The reset lambda clears
			// only this field's cache, so the other columns keep their cached objects.
			result = BGCodeGenUtils.GetField<BGFieldEntityName>(
				              MetaDefault,
				              new BGId(4614283444353827477ul, 12188640184650896827ul), // Name
				              () => _ufle12jhs77_F_name = null);
			_ufle12jhs77_F_name = result;
			return result;
		}
	}
	/// <summary>
	/// Cache behind _F_name. It stays null until the first access and again after the reset lambda
	/// runs.
	/// </summary>
	private static BGFieldEntityName _ufle12jhs77_F_name;

	public static BGFieldBool _F_b_is_percent
	{
		get
		{
			var result = _ufle12jhs77_F_b_is_percent;
			if (result != null) return result;

			// Typed as BGFieldBool, so GetField is asked for the boolean column that
			// F_b_is_percent reads through.
			result = BGCodeGenUtils.GetField<BGFieldBool>(
				              MetaDefault,
				              new BGId(4916348239377291112ul, 1112555307783868805ul), // B is percent
				              () => _ufle12jhs77_F_b_is_percent = null);
			_ufle12jhs77_F_b_is_percent = result;
			return result;
		}
	}
	/// <summary>
	/// Cache behind _F_b_is_percent, filled on first access.
	/// </summary>
	private static BGFieldBool _ufle12jhs77_F_b_is_percent;

	public static BGFieldText _F_t_korean
	{
		get
		{
			var result = _ufle12jhs77_F_t_korean;
			if (result != null) return result;

			// First of the text columns. Each one resolves a BGFieldText by its own id with the
			// same cache-and-reset steps.
			result = BGCodeGenUtils.GetField<BGFieldText>(
				              MetaDefault,
				              new BGId(5270094798976320817ul, 7524005658206424196ul), // T korean
				              () => _ufle12jhs77_F_t_korean = null);
			_ufle12jhs77_F_t_korean = result;
			return result;
		}
	}
	private static BGFieldText _ufle12jhs77_F_t_korean;

	public static BGFieldText _F_t_english
	{
		get
		{
			var result = _ufle12jhs77_F_t_english;
			if (result != null) return result;

			// Resolves the english text column. If the id does not match a field of this meta, the
			// result depends on GetField, and the returned value is cached only when it is
			// non-null.
			result = BGCodeGenUtils.GetField<BGFieldText>(
				              MetaDefault,
				              new BGId(4830425659342002455ul, 7738607400120720021ul), // T english
				              () => _ufle12jhs77_F_t_english = null);
			_ufle12jhs77_F_t_english = result;
			return result;
		}
	}
	private static BGFieldText _ufle12jhs77_F_t_english;

	public static BGFieldText _F_t_chineseSimplified
	{
		get
		{
			var result = _ufle12jhs77_F_t_chineseSimplified;
			if (result != null) return result;

			// Simplified Chinese column, looked up by its own id under MetaDefault.
			result = BGCodeGenUtils.GetField<BGFieldText>(
				              MetaDefault,
				              new BGId(5634938981563741475ul, 2536727785198112930ul), // T chineseSimplified
				              () => _ufle12jhs77_F_t_chineseSimplified = null);
			_ufle12jhs77_F_t_chineseSimplified = result;
			return result;
		}
	}
	private static BGFieldText _ufle12jhs77_F_t_chineseSimplified;

	public static BGFieldText _F_t_chineseTraditional
	{
		get
		{
			var result = _ufle12jhs77_F_t_chineseTraditional;
			if (result != null) return result;

			// Traditional Chinese column, with its own id and its own cache field.
			result = BGCodeGenUtils.GetField<BGFieldText>(
				              MetaDefault,
				              new BGId(5431962150606581106ul, 14055115870328946588ul), // T chineseTraditional
				              () => _ufle12jhs77_F_t_chineseTraditional = null);
			_ufle12jhs77_F_t_chineseTraditional = result;
			return result;
		}
	}
	private static BGFieldText _ufle12jhs77_F_t_chineseTraditional;

	public static BGFieldText _F_t_russian
	{
		get
		{
			var result = _ufle12jhs77_F_t_russian;
			if (result != null) return result;

			// Russian column. Resolution and caching work the same as the columns above.
			result = BGCodeGenUtils.GetField<BGFieldText>(
				              MetaDefault,
				              new BGId(5077688378156677155ul, 11453560168977018258ul), // T russian
				              () => _ufle12jhs77_F_t_russian = null);
			_ufle12jhs77_F_t_russian = result;
			return result;
		}
	}
	private static BGFieldText _ufle12jhs77_F_t_russian;

	public static BGFieldText _F_t_german
	{
		get
		{
			var result = _ufle12jhs77_F_t_german;
			if (result != null) return result;

			// German column. Resolution and caching work the same as the columns above.
			result = BGCodeGenUtils.GetField<BGFieldText>(
				              MetaDefault,
				              new BGId(4787128782677349896ul, 6917827336758462908ul), // T german
				              () => _ufle12jhs77_F_t_german = null);
			_ufle12jhs77_F_t_german = result;
			return result;
		}
	}
	private static BGFieldText _ufle12jhs77_F_t_german;

	public static BGFieldText _F_t_portuguese
	{
		get
		{
			var result = _ufle12jhs77_F_t_portuguese;
			if (result != null) return result;

			// Portuguese column. Resolution and caching work the same as the columns above.
			result = BGCodeGenUtils.GetField<BGFieldText>(
				              MetaDefault,
				              new BGId(5763832796150087287ul, 1326454405736563877ul), // T portuguese
				              () => _ufle12jhs77_F_t_portuguese = null);
			_ufle12jhs77_F_t_portuguese = result;
			return result;
		}
	}
	private static BGFieldText _ufle12jhs77_F_t_portuguese;

	public static BGFieldText _F_t_french
	{
		get
		{
			var result = _ufle12jhs77_F_t_french;
			if (result != null) return result;

			// French column. Resolution and caching work the same as the columns above.
			result = BGCodeGenUtils.GetField<BGFieldText>(
				              MetaDefault,
				              new BGId(4869294143468906120ul, 7403269930285346459ul), // T french
				              () => _ufle12jhs77_F_t_french = null);
			_ufle12jhs77_F_t_french = result;
			return result;
		}
	}
	private static BGFieldText _ufle12jhs77_F_t_french;

	public static BGFieldText _F_t_spanish
	{
		get
		{
			var result = _ufle12jhs77_F_t_spanish;
			if (result != null) return result;

			// Spanish column. Resolution and caching work the same as the columns above.
			result = BGCodeGenUtils.GetField<BGFieldText>(
				              MetaDefault,
				              new BGId(5614810937658707326ul, 1051961702888865175ul), // T spanish
				              () => _ufle12jhs77_F_t_spanish = null);
			_ufle12jhs77_F_t_spanish = result;
			return result;
		}
	}
	private static BGFieldText _ufle12jhs77_F_t_spanish;

	public static BGFieldText _F_t_japanese
	{
		get
		{
			var result = _ufle12jhs77_F_t_japanese;
			if (result != null) return result;

			// Japanese column, the last field object; F_t_japanese reads and writes through it.
			result = BGCodeGenUtils.GetField<BGFieldText>(
				              MetaDefault,
				              new BGId(5238724657166374221ul, 2805848894583488946ul), // T japanese
				              () => _ufle12jhs77_F_t_japanese = null);
			_ufle12jhs77_F_t_japanese = result;
			return result;
		}
	}
	/// <summary>
	/// Cache behind _F_t_japanese, filled on first access.
	/// </summary>
	private static BGFieldText _ufle12jhs77_F_t_japanese;




	//--- Construct

	private C_Meta_upgrade_description_DT() : base(MetaDefault){}
	/// <summary>
	/// The constructors are private, so new rows come only from the static NewEntity methods or
	/// from Factory. This one binds to MetaDefault with a given id.
	/// </summary>
	private C_Meta_upgrade_description_DT(BGId id) : base(MetaDefault, id){}
	/// <summary>
	/// Takes an explicit meta instead of MetaDefault. Factory uses this constructor, and the one
	/// below, to build entities for whatever meta it is given.
	/// </summary>
	private C_Meta_upgrade_description_DT(BGMetaEntity meta) : base(meta){}
	private C_Meta_upgrade_description_DT(BGMetaEntity meta, BGId id) : base(meta, id){}

	//--- Find

	///<summary>return first found element or null</summary>
	public static C_Meta_upgrade_description_DT FindEntity( Predicate<C_Meta_upgrade_description_DT> filter ) =>
		(C_Meta_upgrade_description_DT) MetaDefault.FindEntity(entity => filter == null || filter((C_Meta_upgrade_description_DT)entity));

	///<summary>{filter==null} return all elements, {result==null} create list for result</summary>
	public static List<C_Meta_upgrade_description_DT> FindEntities(Predicate<C_Meta_upgrade_description_DT> filter,
	                                          List<C_Meta_upgrade_description_DT> result = null,
	                                          Comparison<C_Meta_upgrade_description_DT> sort = null)
	{
		// Hands filtering, optional sorting and list reuse to BGCodeGenUtils over MetaDefault. A
		// null filter returns every row, and a null result list makes a new one.
		return BGCodeGenUtils.FindEntities( MetaDefault, filter, result, sort);
	}

	/// <summary>{filter==null} don't filter</summary>
	public static void ForEachEntity( Action<C_Meta_upgrade_description_DT> action,
	                                 Predicate<C_Meta_upgrade_description_DT> filter = null ,
	                                 Comparison<C_Meta_upgrade_description_DT> sort = null)
	{
		// Wraps the typed delegates as BGEntity delegates. A null filter or sort stays null rather
		// than being wrapped, so no filtering or sorting is asked for. Each entity is cast to this
		// class before action runs.
		MetaDefault.ForEachEntity(entity => { action((C_Meta_upgrade_description_DT)entity);}, 
		filter == null?(Predicate<BGEntity>)null: (BGEntity entity) => filter((C_Meta_upgrade_description_DT)entity),
		sort == null?(Comparison<BGEntity>)null: (BGEntity e1, BGEntity e2) => sort((C_Meta_upgrade_description_DT)e1, (C_Meta_upgrade_description_DT)e2));
	}

	/// <summary>
	/// Lookup by id. A null result casts to null, while an entity of another type throws
	/// InvalidCastException.
	/// </summary>
	public static C_Meta_upgrade_description_DT GetEntity( BGId entityId ) => (C_Meta_upgrade_description_DT) MetaDefault.GetEntity(entityId);
	/// <summary>
	/// Lookup by position through the meta's indexer, which goes from 0 to CountEntities minus one.
	/// </summary>
	public static C_Meta_upgrade_description_DT GetEntity( int index ) => (C_Meta_upgrade_description_DT) MetaDefault[index];
	/// <summary>
	/// Lookup by the Name field value of the row.
	/// </summary>
	public static C_Meta_upgrade_description_DT GetEntity( string entityName ) => (C_Meta_upgrade_description_DT) MetaDefault.GetEntity(entityName);

	//--- New

	/// <summary>new element with auto-generated id</summary>
	public static C_Meta_upgrade_description_DT NewEntity() => (C_Meta_upgrade_description_DT) MetaDefault.NewEntity();

	/// <summary> new element with provided id (null for auto-generate)</summary>
	public static C_Meta_upgrade_description_DT NewEntity(BGId entityId) => (C_Meta_upgrade_description_DT) MetaDefault.NewEntity(entityId);

	///<summary>new element (id auto-generated), callback to initialize some fields before insert event</summary>
	public static C_Meta_upgrade_description_DT NewEntity(Action<C_Meta_upgrade_description_DT> callback) => 
							(C_Meta_upgrade_description_DT) MetaDefault.NewEntity(new BGMetaEntity.NewEntityContext(entity => callback((C_Meta_upgrade_description_DT)entity)));

	//--- Factories

	private static readonly C_Character_stat_DT.Factory _factory0_PFS = new  C_Character_stat_DT.Factory ();
	/// <summary>
	/// One factory instance per generated row type, all created once when this class's static
	/// fields initialize. They are readonly and are not referenced again in this class.
	/// </summary>
	private static readonly C_Enemy_DT.Factory _factory1_PFS = new  C_Enemy_DT.Factory ();
	private static readonly C_Enemy_set_DT.Factory _factory2_PFS = new  C_Enemy_set_DT.Factory ();
	private static readonly C_Encounter_DT.Factory _factory3_PFS = new  C_Encounter_DT.Factory ();
	private static readonly C_Wave_template_DT.Factory _factory4_PFS = new  C_Wave_template_DT.Factory ();
	private static readonly C_Spawn_waves_DT.Factory _factory5_PFS = new  C_Spawn_waves_DT.Factory ();
	private static readonly C_Spawn_DT.Factory _factory6_PFS = new  C_Spawn_DT.Factory ();
	private static readonly C_Infinite_mode_reward_DT.Factory _factory7_PFS = new  C_Infinite_mode_reward_DT.Factory ();
	private static readonly C_Relic_DT.Factory _factory8_PFS = new  C_Relic_DT.Factory ();
	private static readonly C_Addon_name_DT.Factory _factory9_PFS = new  C_Addon_name_DT.Factory ();
	private static readonly C_Addon_description_DT.Factory _factory10_PFS = new  C_Addon_description_DT.Factory ();
	private static readonly C_Stat_icon_name_DT.Factory _factory11_PFS = new  C_Stat_icon_name_DT.Factory ();
	private static readonly C_Stat_icon_description_DT.Factory _factory12_PFS = new  C_Stat_icon_description_DT.Factory ();
	private static readonly C_Addon_type_name_DT.Factory _factory13_PFS = new  C_Addon_type_name_DT.Factory ();
	private static readonly C_Weapon_name_DT.Factory _factory14_PFS = new  C_Weapon_name_DT.Factory ();
	private static readonly C_Map_name_DT.Factory _factory15_PFS = new  C_Map_name_DT.Factory ();
	private static readonly C_Map_description_DT.Factory _factory16_PFS = new  C_Map_description_DT.Factory ();
	private static readonly C_System_text_DT.Factory _factory17_PFS = new  C_System_text_DT.Factory ();
	private static readonly C_Weapon_info_DT.Factory _factory18_PFS = new  C_Weapon_info_DT.Factory ();
	private static readonly C_Relic_name_DT.Factory _factory19_PFS = new  C_Relic_name_DT.Factory ();
	private static readonly C_Relic_description_DT.Factory _factory20_PFS = new  C_Relic_description_DT.Factory ();
	private static readonly C_Meta_upgrade_name_DT.Factory _factory21_PFS = new  C_Meta_upgrade_name_DT.Factory ();
	/// <summary>
	/// This class's own factory, built the same way as the factories of the other row types.
	/// </summary>
	private static readonly C_Meta_upgrade_description_DT.Factory _factory22_PFS = new  C_Meta_upgrade_description_DT.Factory ();
	private static readonly C_Avatar_name_DT.Factory _factory23_PFS = new  C_Avatar_name_DT.Factory ();
	private static readonly C_Avatar_description_DT.Factory _factory24_PFS = new  C_Avatar_description_DT.Factory ();
	private static readonly C_Avatar_gain_condition_DT.Factory _factory25_PFS = new  C_Avatar_gain_condition_DT.Factory ();
	private static readonly C_Boss_introduce_DT.Factory _factory26_PFS = new  C_Boss_introduce_DT.Factory ();
	private static readonly C_Loading_comment_DT.Factory _factory27_PFS = new  C_Loading_comment_DT.Factory ();
	private static readonly C_Addon_tooltip_description_DT.Factory _factory28_PFS = new  C_Addon_tooltip_description_DT.Factory ();
	private static readonly C_Weapon_tooltip_description_DT.Factory _factory29_PFS = new  C_Weapon_tooltip_description_DT.Factory ();
	private static readonly C_Weapon_upgradeName_DT.Factory _factory30_PFS = new  C_Weapon_upgradeName_DT.Factory ();
	private static readonly C_NPC_comment_DT.Factory _factory31_PFS = new  C_NPC_comment_DT.Factory ();
	private static readonly C_Weapon_upgradeDescription_DT.Factory _factory32_PFS = new  C_Weapon_upgradeDescription_DT.Factory ();
	private static readonly C_Meta_upgrade_price_DT.Factory _factory33_PFS = new  C_Meta_upgrade_price_DT.Factory ();
	private static readonly C_Addon_hacker_tooltip_DT.Factory _factory34_PFS = new  C_Addon_hacker_tooltip_DT.Factory ();
	private static readonly C_EXP_DT.Factory _factory35_PFS = new  C_EXP_DT.Factory ();
	private static readonly C_Security_system_text_DT.Factory _factory36_PFS = new  C_Security_system_text_DT.Factory ();
	private static readonly C_SoulCode_name_DT.Factory _factory37_PFS = new  C_SoulCode_name_DT.Factory ();
	private static readonly C_SoulCode_description_DT.Factory _factory38_PFS = new  C_SoulCode_description_DT.Factory ();
	private static readonly C_LoadingPage_tips_DT.Factory _factory39_PFS = new  C_LoadingPage_tips_DT.Factory ();
	private static readonly C_SoulCode_price_DT.Factory _factory40_PFS = new  C_SoulCode_price_DT.Factory ();
	private static readonly C_Dictionary_DT.Factory _factory41_PFS = new  C_Dictionary_DT.Factory ();
	private static readonly C_Addon_tag_DT.Factory _factory42_PFS = new  C_Addon_tag_DT.Factory ();
	private static readonly C_Tag_name_DT.Factory _factory43_PFS = new  C_Tag_name_DT.Factory ();
	private static readonly C_Tag_description_DT.Factory _factory44_PFS = new  C_Tag_description_DT.Factory ();
	private static readonly C_SoulGem_description_DT.Factory _factory45_PFS = new  C_SoulGem_description_DT.Factory ();
	private static readonly C_Relic_sub_descripition.Factory _factory46_PFS = new  C_Relic_sub_descripition.Factory ();
	private static readonly C_GM_mail_name_DT.Factory _factory47_PFS = new  C_GM_mail_name_DT.Factory ();
	private static readonly C_GM_mail_content_DT.Factory _factory48_PFS = new  C_GM_mail_content_DT.Factory ();
	private static readonly C_GM_target_info_name_DT.Factory _factory49_PFS = new  C_GM_target_info_name_DT.Factory ();
	private static readonly C_GM_target_info_content_DT.Factory _factory50_PFS = new  C_GM_target_info_content_DT.Factory ();
	private static readonly C_GM_enemy_name_DT.Factory _factory51_PFS = new  C_GM_enemy_name_DT.Factory ();
	private static readonly C_GM_enemy_content_DT.Factory _factory52_PFS = new  C_GM_enemy_content_DT.Factory ();
	private static readonly C_GM_coworker_name_DT.Factory _factory53_PFS = new  C_GM_coworker_name_DT.Factory ();
	private static readonly C_GM_coworker_content_DT.Factory _factory54_PFS = new  C_GM_coworker_content_DT.Factory ();

	/// <summary>
	/// Lets the database build rows of this type. Both methods call the private constructors that
	/// take an explicit meta.
	/// </summary>
	public class Factory:EntityFactory
	{
		/// <summary>
		/// Builds a new row for the given meta with no id passed. The id comes from the base
		/// constructor.
		/// </summary>
		public BGEntity NewEntity(BGMetaEntity meta) => new C_Meta_upgrade_description_DT(meta);
		/// <summary>
		/// Builds a row with the given id, for a row whose id is already known.
		/// </summary>
		public BGEntity NewEntity(BGMetaEntity meta, BGId id) => new C_Meta_upgrade_description_DT(meta, id);
	}
}
