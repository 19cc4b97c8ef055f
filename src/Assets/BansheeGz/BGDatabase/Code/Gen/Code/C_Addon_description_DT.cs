/*
 * Wraps one BGDatabase table as a typed row class whose properties read and write values held by
 * shared field objects. Each property indexes a field object with the entity's Index, so an
 * instance stores no column data of its own. The table's meta and every field object are looked up
 * by fixed BGId on first use and cached in static fields. Each lookup passes a callback that nulls
 * its cache, so the next read looks it up again. Static helpers forward to MetaDefault and cast
 * results to this type, and the nested Factory builds instances through the private constructors.
 */
using System;
using System.Collections.Generic;
using BansheeGz.BGDatabase;
using UnityEngine;
using Object = UnityEngine.Object;
using Random = System.Random;

/// <summary>
/// Row type for the table: the class declares no instance fields, and every value lives in the
/// static field objects below, addressed by the Index this entity inherits from BGEntity.
/// </summary>
[Serializable]
public class C_Addon_description_DT : BGEntity
{
		/// <summary>
		/// One factory instance per generated table class, including this class's own Factory at
		/// _factory10_PFS; as static readonly initializers they are all built together when this
		/// class's static fields initialize.
		/// </summary>
		static readonly C_Character_stat_DT.Factory _factory0_PFS=new C_Character_stat_DT.Factory();
		static readonly C_Enemy_DT.Factory _factory1_PFS=new C_Enemy_DT.Factory();
		static readonly C_Enemy_set_DT.Factory _factory2_PFS=new C_Enemy_set_DT.Factory();
		static readonly C_Encounter_DT.Factory _factory3_PFS=new C_Encounter_DT.Factory();
		static readonly C_Wave_template_DT.Factory _factory4_PFS=new C_Wave_template_DT.Factory();
		static readonly C_Spawn_waves_DT.Factory _factory5_PFS=new C_Spawn_waves_DT.Factory();
		static readonly C_Spawn_DT.Factory _factory6_PFS=new C_Spawn_DT.Factory();
		static readonly C_Infinite_mode_reward_DT.Factory _factory7_PFS=new C_Infinite_mode_reward_DT.Factory();
		static readonly C_Relic_DT.Factory _factory8_PFS=new C_Relic_DT.Factory();
		static readonly C_Addon_name_DT.Factory _factory9_PFS=new C_Addon_name_DT.Factory();
		static readonly C_Addon_description_DT.Factory _factory10_PFS=new C_Addon_description_DT.Factory();
		static readonly C_Stat_icon_name_DT.Factory _factory11_PFS=new C_Stat_icon_name_DT.Factory();
		static readonly C_Stat_icon_description_DT.Factory _factory12_PFS=new C_Stat_icon_description_DT.Factory();
		static readonly C_Addon_type_name_DT.Factory _factory13_PFS=new C_Addon_type_name_DT.Factory();
		static readonly C_Weapon_name_DT.Factory _factory14_PFS=new C_Weapon_name_DT.Factory();
		static readonly C_Map_name_DT.Factory _factory15_PFS=new C_Map_name_DT.Factory();
		static readonly C_Map_description_DT.Factory _factory16_PFS=new C_Map_description_DT.Factory();
		static readonly C_System_text_DT.Factory _factory17_PFS=new C_System_text_DT.Factory();
		static readonly C_Weapon_info_DT.Factory _factory18_PFS=new C_Weapon_info_DT.Factory();
		static readonly C_Relic_name_DT.Factory _factory19_PFS=new C_Relic_name_DT.Factory();
		static readonly C_Relic_description_DT.Factory _factory20_PFS=new C_Relic_description_DT.Factory();
		static readonly C_Meta_upgrade_name_DT.Factory _factory21_PFS=new C_Meta_upgrade_name_DT.Factory();
		static readonly C_Meta_upgrade_description_DT.Factory _factory22_PFS=new C_Meta_upgrade_description_DT.Factory();
		static readonly C_Avatar_name_DT.Factory _factory23_PFS=new C_Avatar_name_DT.Factory();
		static readonly C_Avatar_description_DT.Factory _factory24_PFS=new C_Avatar_description_DT.Factory();
		static readonly C_Avatar_gain_condition_DT.Factory _factory25_PFS=new C_Avatar_gain_condition_DT.Factory();
		static readonly C_Boss_introduce_DT.Factory _factory26_PFS=new C_Boss_introduce_DT.Factory();
		static readonly C_Loading_comment_DT.Factory _factory27_PFS=new C_Loading_comment_DT.Factory();
		static readonly C_Addon_tooltip_description_DT.Factory _factory28_PFS=new C_Addon_tooltip_description_DT.Factory();
		static readonly C_Weapon_tooltip_description_DT.Factory _factory29_PFS=new C_Weapon_tooltip_description_DT.Factory();
		static readonly C_Weapon_upgradeName_DT.Factory _factory30_PFS=new C_Weapon_upgradeName_DT.Factory();
		static readonly C_NPC_comment_DT.Factory _factory31_PFS=new C_NPC_comment_DT.Factory();
		static readonly C_Weapon_upgradeDescription_DT.Factory _factory32_PFS=new C_Weapon_upgradeDescription_DT.Factory();
		static readonly C_Meta_upgrade_price_DT.Factory _factory33_PFS=new C_Meta_upgrade_price_DT.Factory();
		static readonly C_Addon_hacker_tooltip_DT.Factory _factory34_PFS=new C_Addon_hacker_tooltip_DT.Factory();
		static readonly C_EXP_DT.Factory _factory35_PFS=new C_EXP_DT.Factory();
		static readonly C_Security_system_text_DT.Factory _factory36_PFS=new C_Security_system_text_DT.Factory();
		static readonly C_SoulCode_name_DT.Factory _factory37_PFS=new C_SoulCode_name_DT.Factory();
		static readonly C_SoulCode_description_DT.Factory _factory38_PFS=new C_SoulCode_description_DT.Factory();
		static readonly C_LoadingPage_tips_DT.Factory _factory39_PFS=new C_LoadingPage_tips_DT.Factory();
		static readonly C_SoulCode_price_DT.Factory _factory40_PFS=new C_SoulCode_price_DT.Factory();
		static readonly C_Dictionary_DT.Factory _factory41_PFS=new C_Dictionary_DT.Factory();
		static readonly C_Addon_tag_DT.Factory _factory42_PFS=new C_Addon_tag_DT.Factory();
		static readonly C_Tag_name_DT.Factory _factory43_PFS=new C_Tag_name_DT.Factory();
		static readonly C_Tag_description_DT.Factory _factory44_PFS=new C_Tag_description_DT.Factory();
		static readonly C_SoulGem_description_DT.Factory _factory45_PFS=new C_SoulGem_description_DT.Factory();
		static readonly C_Relic_sub_descripition.Factory _factory46_PFS=new C_Relic_sub_descripition.Factory();
		static readonly C_GM_mail_name_DT.Factory _factory47_PFS=new C_GM_mail_name_DT.Factory();
		static readonly C_GM_mail_content_DT.Factory _factory48_PFS=new C_GM_mail_content_DT.Factory();
		static readonly C_GM_target_info_name_DT.Factory _factory49_PFS=new C_GM_target_info_name_DT.Factory();
		static readonly C_GM_target_info_content_DT.Factory _factory50_PFS=new C_GM_target_info_content_DT.Factory();
		static readonly C_GM_enemy_name_DT.Factory _factory51_PFS=new C_GM_enemy_name_DT.Factory();
		static readonly C_GM_enemy_content_DT.Factory _factory52_PFS=new C_GM_enemy_content_DT.Factory();
		static readonly C_GM_coworker_name_DT.Factory _factory53_PFS=new C_GM_coworker_name_DT.Factory();
		static readonly C_GM_coworker_content_DT.Factory _factory54_PFS=new C_GM_coworker_content_DT.Factory();
        
        #region meta
		/// <summary>
		/// Cache for the table's meta; it stays null until MetaDefault is first read, and the reset
		/// callback below sets it back to null.
		/// </summary>
		[NonSerialized] static BGMetaRow _metaDefault;
		/// <summary>
		/// On a null cache this calls GetMeta with the table's fixed id and stores the result. The
		/// lambda it passes only sets _metaDefault to null, so after it runs the next read repeats
		/// the lookup instead of returning a stale meta.
		/// </summary>
		public static BGMetaRow MetaDefault=>_metaDefault ?? (_metaDefault=BGCodeGenUtils.GetMeta<BGMetaRow>(new BGId(5648628017261910021, 9491323705852258700),()=>_metaDefault=null));
		/// <summary>
		/// Gives access to the repository-wide event hub through the BGRepo.I singleton, not to
		/// events scoped to this table alone.
		/// </summary>
		public static BGRepoEvents Events=>BGRepo.I.Events;
		/// <summary>
		/// Reading the count goes through MetaDefault, so it triggers the meta lookup when the
		/// cache is empty.
		/// </summary>
		public static int CountEntities=>MetaDefault.CountEntities;
        #endregion

		#region records

		/// <summary>
		/// Reads and writes go through the _F_name field object's indexer with this entity's Index,
		/// e.g. an entity at Index 3 reads the value stored at position 3 of that field; resolving
		/// _F_name also resolves MetaDefault first.
		/// </summary>
		public string F_name
		{
			get => _F_name[Index];
			set => _F_name[Index]=value;
		}
		public string F_title
		{
			get => _F_title[Index];
			set => _F_title[Index]=value;
		}
		/// <summary>
		/// Getter returns the List&lt;string&gt; the field holds at this Index, and the setter
		/// stores the given list at that position in place of the one held there.
		/// </summary>
		public List<string> F_ls_value
		{
			get => _F_ls_value[Index];
			set => _F_ls_value[Index]=value;
		}
		/// <summary>
		/// Unlike the other properties, this one goes through the BGCodeGenUtils enum-list helpers
		/// with the row Index instead of the field indexer, so callers work with
		/// List&lt;Upgrade_tags&gt; while the field is a BGFieldEnumList.
		/// </summary>
		public List<Upgrade_tags> F_Upgrade_tags
		{
			get => BGCodeGenUtils.EnumListGet<Upgrade_tags>(_F_Upgrade_tags,Index);
			set => BGCodeGenUtils.EnumListSet<Upgrade_tags>(_F_Upgrade_tags,Index, value);
		}
		/// <summary>
		/// The ten t_ properties follow one pattern: each reads and writes its own BGFieldText at
		/// this entity's Index, so a value set on one language property leaves the others
		/// unchanged.
		/// </summary>
		public string F_t_korean
		{
			get => _F_t_korean[Index];
			set => _F_t_korean[Index]=value;
		}
		public string F_t_english
		{
			get => _F_t_english[Index];
			set => _F_t_english[Index]=value;
		}
		public string F_t_chineseSimplified
		{
			get => _F_t_chineseSimplified[Index];
			set => _F_t_chineseSimplified[Index]=value;
		}
		public string F_t_russian
		{
			get => _F_t_russian[Index];
			set => _F_t_russian[Index]=value;
		}
		public string F_t_german
		{
			get => _F_t_german[Index];
			set => _F_t_german[Index]=value;
		}
		public string F_t_portuguese
		{
			get => _F_t_portuguese[Index];
			set => _F_t_portuguese[Index]=value;
		}
		public string F_t_french
		{
			get => _F_t_french[Index];
			set => _F_t_french[Index]=value;
		}
		public string F_t_spanish
		{
			get => _F_t_spanish[Index];
			set => _F_t_spanish[Index]=value;
		}
		public string F_t_japanese
		{
			get => _F_t_japanese[Index];
			set => _F_t_japanese[Index]=value;
		}
		public string F_t_chineseTraditional
		{
			get => _F_t_chineseTraditional[Index];
			set => _F_t_chineseTraditional[Index]=value;
		}

		/// <summary>
		/// Backing cache for _F_name. The property resolves the field from MetaDefault by a fixed
		/// id, casts it to BGFieldEntityName and stores it here. Its reset lambda nulls this cache
		/// so the next access repeats GetField.
		/// </summary>
		[NonSerialized] static BansheeGz.BGDatabase.BGFieldEntityName _ufle12jhs77_F_name;
		/// <summary>
		/// var_name
		/// </summary>		
		public static BansheeGz.BGDatabase.BGFieldEntityName _F_name => _ufle12jhs77_F_name ?? (_ufle12jhs77_F_name=BGCodeGenUtils.GetField<BansheeGz.BGDatabase.BGFieldEntityName>(MetaDefault, new BGId(4616889414914188629, 10503200399522741418), () => _ufle12jhs77_F_name=null));
		/// <summary>
		/// Same lazy pattern for the title text field; its distinct BGId selects the column within
		/// the table's meta.
		/// </summary>
		[NonSerialized] static BansheeGz.BGDatabase.BGFieldText _ufle12jhs77_F_title;
		/// <summary>
		/// var_title
		/// </summary>		
		public static BansheeGz.BGDatabase.BGFieldText _F_title => _ufle12jhs77_F_title ?? (_ufle12jhs77_F_title=BGCodeGenUtils.GetField<BansheeGz.BGDatabase.BGFieldText>(MetaDefault, new BGId(5095571886258599311, 11619487312226832789), () => _ufle12jhs77_F_title=null));
		/// <summary>
		/// Cache for the string-list field behind F_ls_value, resolved and reset the same way as
		/// the other field caches.
		/// </summary>
		[NonSerialized] static BansheeGz.BGDatabase.BGFieldListString _ufle12jhs77_F_ls_value;
		/// <summary>
		/// var_lsValue
		/// </summary>		
		public static BansheeGz.BGDatabase.BGFieldListString _F_ls_value => _ufle12jhs77_F_ls_value ?? (_ufle12jhs77_F_ls_value=BGCodeGenUtils.GetField<BansheeGz.BGDatabase.BGFieldListString>(MetaDefault, new BGId(4926406612821728031, 9893447873816041128), () => _ufle12jhs77_F_ls_value=null));
		/// <summary>
		/// Cache for the BGFieldEnumList that the F_Upgrade_tags helpers read and write by row
		/// index.
		/// </summary>
		[NonSerialized] static BansheeGz.BGDatabase.BGFieldEnumList _ufle12jhs77_F_Upgrade_tags;
		/// <summary>
		/// Upgrade_tags
		/// </summary>		
		public static BansheeGz.BGDatabase.BGFieldEnumList _F_Upgrade_tags => _ufle12jhs77_F_Upgrade_tags ?? (_ufle12jhs77_F_Upgrade_tags=BGCodeGenUtils.GetField<BansheeGz.BGDatabase.BGFieldEnumList>(MetaDefault, new BGId(4839310421303037501, 12513714392921824393), () => _ufle12jhs77_F_Upgrade_tags=null));
		/// <summary>
		/// First of ten BGFieldText caches, one per language column. Each has its own BGId, and
		/// each reset callback clears only its own cache, so one cleared field does not force
		/// lookups of the others.
		/// </summary>
		[NonSerialized] static BansheeGz.BGDatabase.BGFieldText _ufle12jhs77_F_t_korean;
		/// <summary>
		/// t_korean
		/// </summary>		
		public static BansheeGz.BGDatabase.BGFieldText _F_t_korean => _ufle12jhs77_F_t_korean ?? (_ufle12jhs77_F_t_korean=BGCodeGenUtils.GetField<BansheeGz.BGDatabase.BGFieldText>(MetaDefault, new BGId(5495261858669814794, 12175342280533509820), () => _ufle12jhs77_F_t_korean=null));
		[NonSerialized] static BansheeGz.BGDatabase.BGFieldText _ufle12jhs77_F_t_english;
		/// <summary>
		/// t_english
		/// </summary>		
		public static BansheeGz.BGDatabase.BGFieldText _F_t_english => _ufle12jhs77_F_t_english ?? (_ufle12jhs77_F_t_english=BGCodeGenUtils.GetField<BansheeGz.BGDatabase.BGFieldText>(MetaDefault, new BGId(4840407958755429808, 7646029037543373186), () => _ufle12jhs77_F_t_english=null));
		[NonSerialized] static BansheeGz.BGDatabase.BGFieldText _ufle12jhs77_F_t_chineseSimplified;
		/// <summary>
		/// t_chineseSimplified
		/// </summary>		
		public static BansheeGz.BGDatabase.BGFieldText _F_t_chineseSimplified => _ufle12jhs77_F_t_chineseSimplified ?? (_ufle12jhs77_F_t_chineseSimplified=BGCodeGenUtils.GetField<BansheeGz.BGDatabase.BGFieldText>(MetaDefault, new BGId(5691523735163147222, 10409750760289371529), () => _ufle12jhs77_F_t_chineseSimplified=null));
		[NonSerialized] static BansheeGz.BGDatabase.BGFieldText _ufle12jhs77_F_t_russian;
		/// <summary>
		/// t_russian
		/// </summary>		
		public static BansheeGz.BGDatabase.BGFieldText _F_t_russian => _ufle12jhs77_F_t_russian ?? (_ufle12jhs77_F_t_russian=BGCodeGenUtils.GetField<BansheeGz.BGDatabase.BGFieldText>(MetaDefault, new BGId(5013901342438350524, 7036900871598517403), () => _ufle12jhs77_F_t_russian=null));
		[NonSerialized] static BansheeGz.BGDatabase.BGFieldText _ufle12jhs77_F_t_german;
		/// <summary>
		/// t_german
		/// </summary>		
		public static BansheeGz.BGDatabase.BGFieldText _F_t_german => _ufle12jhs77_F_t_german ?? (_ufle12jhs77_F_t_german=BGCodeGenUtils.GetField<BansheeGz.BGDatabase.BGFieldText>(MetaDefault, new BGId(5023886249134797760, 10737091206500071044), () => _ufle12jhs77_F_t_german=null));
		[NonSerialized] static BansheeGz.BGDatabase.BGFieldText _ufle12jhs77_F_t_portuguese;
		/// <summary>
		/// t_portuguese
		/// </summary>		
		public static BansheeGz.BGDatabase.BGFieldText _F_t_portuguese => _ufle12jhs77_F_t_portuguese ?? (_ufle12jhs77_F_t_portuguese=BGCodeGenUtils.GetField<BansheeGz.BGDatabase.BGFieldText>(MetaDefault, new BGId(5146435101464451742, 14506258621411615908), () => _ufle12jhs77_F_t_portuguese=null));
		[NonSerialized] static BansheeGz.BGDatabase.BGFieldText _ufle12jhs77_F_t_french;
		/// <summary>
		/// t_french
		/// </summary>		
		public static BansheeGz.BGDatabase.BGFieldText _F_t_french => _ufle12jhs77_F_t_french ?? (_ufle12jhs77_F_t_french=BGCodeGenUtils.GetField<BansheeGz.BGDatabase.BGFieldText>(MetaDefault, new BGId(5630360084642239596, 15991797515926340745), () => _ufle12jhs77_F_t_french=null));
		[NonSerialized] static BansheeGz.BGDatabase.BGFieldText _ufle12jhs77_F_t_spanish;
		/// <summary>
		/// t_spanish
		/// </summary>		
		public static BansheeGz.BGDatabase.BGFieldText _F_t_spanish => _ufle12jhs77_F_t_spanish ?? (_ufle12jhs77_F_t_spanish=BGCodeGenUtils.GetField<BansheeGz.BGDatabase.BGFieldText>(MetaDefault, new BGId(4790366544975986301, 5699319480036247216), () => _ufle12jhs77_F_t_spanish=null));
		[NonSerialized] static BansheeGz.BGDatabase.BGFieldText _ufle12jhs77_F_t_japanese;
		/// <summary>
		/// t_japanese
		/// </summary>		
		public static BansheeGz.BGDatabase.BGFieldText _F_t_japanese => _ufle12jhs77_F_t_japanese ?? (_ufle12jhs77_F_t_japanese=BGCodeGenUtils.GetField<BansheeGz.BGDatabase.BGFieldText>(MetaDefault, new BGId(5448391504206002248, 13089021731869533867), () => _ufle12jhs77_F_t_japanese=null));
		[NonSerialized] static BansheeGz.BGDatabase.BGFieldText _ufle12jhs77_F_t_chineseTraditional;
		/// <summary>
		/// t_chineseTraditional
		/// </summary>		
		public static BansheeGz.BGDatabase.BGFieldText _F_t_chineseTraditional => _ufle12jhs77_F_t_chineseTraditional ?? (_ufle12jhs77_F_t_chineseTraditional=BGCodeGenUtils.GetField<BansheeGz.BGDatabase.BGFieldText>(MetaDefault, new BGId(4931161578687831244, 8493036113328546445), () => _ufle12jhs77_F_t_chineseTraditional=null));
		#endregion
		#region construction & serialization

		/// <summary>
		/// Constructors are private, so code outside this class creates rows through the static
		/// NewEntity methods or the nested Factory. This one binds the row to MetaDefault.
		/// </summary>
		C_Addon_description_DT():base(MetaDefault)
		{
		}

		/// <summary>
		/// Binds to MetaDefault and passes the given id to BGEntity instead of leaving the id to
		/// the base constructor.
		/// </summary>
		C_Addon_description_DT(BGId id):base(MetaDefault, id)
		{
		}

		/// <summary>
		/// Takes the meta explicitly instead of MetaDefault; the Factory's NewEntity(meta) overload
		/// uses this constructor.
		/// </summary>
		C_Addon_description_DT(BGMetaEntity meta):base(meta)
		{
		}

		/// <summary>
		/// Explicit meta and id together; the Factory's two-argument NewEntity uses this
		/// constructor.
		/// </summary>
		C_Addon_description_DT(BGMetaEntity meta, BGId id):base(meta, id)
		{
		}


		/// <summary>
		/// Wraps the typed predicate in a BGEntity predicate; a null filter makes the wrapper
		/// return true for every entity, and the result is cast back to this type.
		/// </summary>
		public static C_Addon_description_DT FindEntity(Predicate<C_Addon_description_DT> filter) => (C_Addon_description_DT)(MetaDefault.FindEntity(entity => filter == null || filter((C_Addon_description_DT)entity)) );
		/// <summary>
		/// Forwards to BGCodeGenUtils with MetaDefault; the optional result list and sort pass
		/// through unchanged, so null means the helper's own default for each.
		/// </summary>
		public static List<C_Addon_description_DT> FindEntities(Predicate<C_Addon_description_DT> filter, List<C_Addon_description_DT> result=null, Comparison<C_Addon_description_DT> sort=null) => BGCodeGenUtils.FindEntities(MetaDefault, filter, result, sort);
		/// <summary>
		/// Converts the typed action, filter and sort into BGEntity delegates by casting each
		/// entity. A null filter or sort is passed as null rather than wrapped, because wrapping
		/// would call a null delegate and fail with NullReferenceException.
		/// </summary>
		public static void ForEachEntity(Action<C_Addon_description_DT> action, Predicate<C_Addon_description_DT> filter=null, Comparison<C_Addon_description_DT> sort=null) => MetaDefault.ForEachEntity(entity => action((C_Addon_description_DT)entity), filter==null?(Predicate<BGEntity>)null:(entity => filter((C_Addon_description_DT)entity)), sort==null?(Comparison<BGEntity>)null:(Comparison<BGEntity>)((e1, e2) => sort((C_Addon_description_DT)e1, (C_Addon_description_DT)e2)));

		/// <summary>
		/// Three lookups on MetaDefault: by BGId, by position through the meta's indexer, and by
		/// entity name, each cast to this type.
		/// </summary>
		public static C_Addon_description_DT GetEntity(BGId entityId) => (C_Addon_description_DT)MetaDefault.GetEntity(entityId);
		public static C_Addon_description_DT GetEntity(int index) => (C_Addon_description_DT)MetaDefault[index];
		public static C_Addon_description_DT GetEntity(string entityName) => (C_Addon_description_DT)MetaDefault.GetEntity(entityName);

		/// <summary>
		/// Each NewEntity overload asks MetaDefault to create the row and casts the result, so the
		/// cast needs the meta to build C_Addon_description_DT instances.
		/// </summary>
		public static C_Addon_description_DT NewEntity()=>(C_Addon_description_DT)MetaDefault.NewEntity();
		public static C_Addon_description_DT NewEntity(BGId entityId)=>(C_Addon_description_DT)MetaDefault.NewEntity(entityId);
		/// <summary>
		/// The callback is wrapped in a NewEntityContext that casts the new entity before invoking
		/// it, so the caller receives the typed row.
		/// </summary>
		public static C_Addon_description_DT NewEntity(Action<C_Addon_description_DT> callback)=>(C_Addon_description_DT)MetaDefault.NewEntity(new BGMetaEntity.NewEntityContext(entity => callback((C_Addon_description_DT)entity)));

		#region factory
		/// <summary>
		/// A nested class can reach the outer class's private constructors, so this Factory is the
		/// only way shown here to build rows for an arbitrary meta. NewEntity(meta) and
		/// NewEntity(meta, id) map onto the matching constructors.
		/// </summary>
		public class Factory:EntityFactory
		{
			public BGEntity  NewEntity(BGMetaEntity meta)=> new C_Addon_description_DT(meta);
			public BGEntity  NewEntity(BGMetaEntity meta, BGId id)=> new C_Addon_description_DT(meta, id);
		}
		#endregion
		#endregion
}
