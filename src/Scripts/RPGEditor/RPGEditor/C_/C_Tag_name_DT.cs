/*
 * Wraps one row type of a BGDatabase table as a typed entity with a name and ten text columns, one
 * per language. Static properties look up the table's meta row and each column field by a fixed
 * BGId the first time they are used, then keep them in static fields. Each lookup hands
 * BGCodeGenUtils a callback that sets its cache back to null, so the next read looks it up again.
 * Instance properties read and write a column at the entity's own Index, so a row's values live in
 * the shared field objects, not in the instance. Static helpers search, enumerate and create rows
 * through the cached meta, and the nested Factory lets the database build instances of this type.
 */
using BansheeGz.BGDatabase;
using System.Collections.Generic;
using System;
using System.Reflection;
using Random = System.Random;
/// <summary>
/// Derives from BGEntity so the database can store rows of this type and hand them back. Each
/// instance reaches its data through its meta and Index rather than through fields of its own.
/// </summary>
public class C_Tag_name_DT : BGEntity {

        #region Global

        //static fields: meta-def cache
        static BGMetaRow _metaDefault;

        //static fields: fields cache
        static BGFieldEntityName _ufle12jhs77_F_name;
        /// <summary>
        /// These ten statics cache the language text columns. Each is filled the first time the
        /// matching underscore property below is read, and is set back to null by the reset
        /// callback given to GetField. Every such lookup goes through MetaDefault, so reading any
        /// column also resolves the meta.
        /// </summary>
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
        /// Gets MetaDefault, the meta row this entity type belongs to. It is looked up once and cached until the meta is reset.
        /// </summary>
        public static BGMetaRow MetaDefault => _metaDefault ?? (_metaDefault = BGCodeGenUtils.GetMeta<BGMetaRow>(new BGId(5593255448678134320, 17073181543054623658), () => _metaDefault = null));

	/// <summary>
	/// Hides the inherited Events with the repository-wide events from BGRepo.I. Subscribers
	/// attached here therefore receive the whole repository's events, not a set limited to this
	/// table.
	/// </summary>
	public new static BGRepoEvents Events => BGRepo.I.Events;
        
        /// <summary>
        /// Reading the count resolves MetaDefault first, so it can be called before any row of this
        /// type has been touched. It reflects the number of rows in the meta at the moment of the
        /// call.
        /// </summary>
        public static int CountEntities => MetaDefault.CountEntities;

        #endregion

        #region Data
        /// <summary>
        /// Each property in this region indexes a column field by this entity's Index. For example,
        /// a row at Index 3 reading F_t_english returns _F_t_english[3], and assigning to it writes
        /// that same slot. The first access to any property also triggers the field and meta
        /// lookups.
        /// </summary>
        public string F_name
        {
            get => _F_name[Index];
            // The setter writes through the field rather than into this object, so any later read
            // of this row sees the new value, whether it comes through this property or straight
            // from _F_name.
            set => _F_name[Index] = value;

        }
        /// <summary>
        /// Follows the same per-Index pattern as F_name, but over a BGFieldText column. Reads
        /// return the text stored for this row, and writes replace it in the shared field.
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
        /// <summary>
        /// Last of the ten language columns. It follows the same Index-based read and write as the
        /// others, so adding a language means adding a cache field, a Fields-region property and a
        /// property like this one.
        /// </summary>
        public string F_t_japanese
        {
            get => _F_t_japanese[Index];
            set => _F_t_japanese[Index] = value;

        }
        #endregion Data

        #region Fields
        /// <summary>name</summary>
        public static BGFieldEntityName _F_name => _ufle12jhs77_F_name ?? (_ufle12jhs77_F_name = BGCodeGenUtils.GetField<BGFieldEntityName>(MetaDefault, new BGId(4768294522585134101, 16438798238918793150), () => _ufle12jhs77_F_name = null));
        /// <summary>t_korean</summary>
        public static BGFieldText _F_t_korean => _ufle12jhs77_F_t_korean ?? (_ufle12jhs77_F_t_korean = BGCodeGenUtils.GetField<BGFieldText>(MetaDefault, new BGId(5000861218291711746, 10410229922029419699), () => _ufle12jhs77_F_t_korean = null));
        /// <summary>t_english</summary>
        public static BGFieldText _F_t_english => _ufle12jhs77_F_t_english ?? (_ufle12jhs77_F_t_english = BGCodeGenUtils.GetField<BGFieldText>(MetaDefault, new BGId(5054861198136082062, 10972557011551324335), () => _ufle12jhs77_F_t_english = null));
        /// <summary>t_chineseSimplified</summary>
        public static BGFieldText _F_t_chineseSimplified => _ufle12jhs77_F_t_chineseSimplified ?? (_ufle12jhs77_F_t_chineseSimplified = BGCodeGenUtils.GetField<BGFieldText>(MetaDefault, new BGId(5500382406062046921, 2430961007082881202), () => _ufle12jhs77_F_t_chineseSimplified = null));
        /// <summary>t_chineseTraditional</summary>
        public static BGFieldText _F_t_chineseTraditional => _ufle12jhs77_F_t_chineseTraditional ?? (_ufle12jhs77_F_t_chineseTraditional = BGCodeGenUtils.GetField<BGFieldText>(MetaDefault, new BGId(5394080847037718068, 15084468748983828644), () => _ufle12jhs77_F_t_chineseTraditional = null));
        /// <summary>t_russian</summary>
        public static BGFieldText _F_t_russian => _ufle12jhs77_F_t_russian ?? (_ufle12jhs77_F_t_russian = BGCodeGenUtils.GetField<BGFieldText>(MetaDefault, new BGId(4637356012682753459, 1458759849769525124), () => _ufle12jhs77_F_t_russian = null));
        /// <summary>t_german</summary>
        public static BGFieldText _F_t_german => _ufle12jhs77_F_t_german ?? (_ufle12jhs77_F_t_german = BGCodeGenUtils.GetField<BGFieldText>(MetaDefault, new BGId(5046101751668883925, 17263574778793136572), () => _ufle12jhs77_F_t_german = null));
        /// <summary>t_portuguese</summary>
        public static BGFieldText _F_t_portuguese => _ufle12jhs77_F_t_portuguese ?? (_ufle12jhs77_F_t_portuguese = BGCodeGenUtils.GetField<BGFieldText>(MetaDefault, new BGId(5375195478785012406, 3883070786393700742), () => _ufle12jhs77_F_t_portuguese = null));
        /// <summary>t_french</summary>
        public static BGFieldText _F_t_french => _ufle12jhs77_F_t_french ?? (_ufle12jhs77_F_t_french = BGCodeGenUtils.GetField<BGFieldText>(MetaDefault, new BGId(4869910708697837770, 17051414121671671727), () => _ufle12jhs77_F_t_french = null));
        /// <summary>t_spanish</summary>
        public static BGFieldText _F_t_spanish => _ufle12jhs77_F_t_spanish ?? (_ufle12jhs77_F_t_spanish = BGCodeGenUtils.GetField<BGFieldText>(MetaDefault, new BGId(4757775535879135751, 11042440225202494088), () => _ufle12jhs77_F_t_spanish = null));
        /// <summary>t_japanese</summary>
        public static BGFieldText _F_t_japanese => _ufle12jhs77_F_t_japanese ?? (_ufle12jhs77_F_t_japanese = BGCodeGenUtils.GetField<BGFieldText>(MetaDefault, new BGId(4885649877368001431, 9350486874435808650), () => _ufle12jhs77_F_t_japanese = null));
        #endregion

        #region Get/Constructors

        /// <summary>
        /// The constructors are private, so callers obtain rows through NewEntity, GetEntity or the
        /// Factory. This one and the next bind the row to MetaDefault, resolving it if it has not
        /// been looked up yet.
        /// </summary>
        C_Tag_name_DT() : base(MetaDefault) {}
        /// <summary>
        /// Binds to MetaDefault like the parameterless constructor, but passes an existing BGId to
        /// the base instead of leaving the id to BGEntity.
        /// </summary>
        C_Tag_name_DT(BGId id) : base(MetaDefault, id) {}

        //constructor used by factories: never remove it
        C_Tag_name_DT(BGMetaEntity meta) : base(meta) {}
        /// <summary>
        /// The two meta-taking constructors are the ones Factory calls, so the database supplies
        /// the meta itself instead of relying on MetaDefault. Removing them would leave Factory
        /// unable to build rows.
        /// </summary>
        C_Tag_name_DT(BGMetaEntity meta, BGId id) : base(meta, id) {}

        /// <summary>
        /// Find 1-st entity that matches filter, return null if could not find anything
        /// </summary>
        public static C_Tag_name_DT FindEntity(Predicate<C_Tag_name_DT> filter){ return (C_Tag_name_DT)MetaDefault.FindEntity (entity => filter == null || filter((C_Tag_name_DT)entity)); }

        /// <summary>
        /// <para>Find all entities that satisfy filter if filter is not null and collects them in a list</para>
        /// <para>Put them in result list if result is not null, creates new list otherwise </para>
        /// <para>Sorts them according to sort if sort is not null </para>
        /// </summary>
        /// <returns>result if result is not null, newly created list of entities otherwise</returns>
        public static List<C_Tag_name_DT> FindEntities(Predicate<C_Tag_name_DT> filter, List<C_Tag_name_DT> result = null, Comparison<C_Tag_name_DT> sort = null) { return BGCodeGenUtils.FindEntities (MetaDefault, filter, result, sort); }

        /// <summary>
        /// <para>Executes given action for each C_Tag_name_DT that satisfy filter, sorted according to sort if filter and/or sort are not null</para>
        /// </summary>
        public static void ForEachEntity(Action<C_Tag_name_DT> action, Predicate<C_Tag_name_DT> filter = null, Comparison<C_Tag_name_DT> sort = null){ MetaDefault.ForEachEntity (entity => action((C_Tag_name_DT)entity), filter == null ? (Predicate<BGEntity>)null : entity => filter((C_Tag_name_DT)entity), sort == null ? (Comparison<BGEntity>)null : (entity1, entity2) => sort((C_Tag_name_DT)entity1, (C_Tag_name_DT)entity2)); }

        /// <summary>
        /// <para>Get entity by id</para>
        /// <para>If entity found but belongs to another meta, bad things will happen. So make sure you use the right meta for the job</para>
        /// </summary>
        /// <returns>C_Tag_name_DT with id provided, even if it was created after this MetaDefault was initialized</returns>
        public static C_Tag_name_DT GetEntity (BGId entityId){ return (C_Tag_name_DT)MetaDefault.GetEntity (entityId); }

        /// <summary>
        /// <para>Get entity by index</para>
        /// <para>If entity found but belongs to another meta, bad things will happen. So make sure you use the right meta for the job</para>
        /// </summary>
        /// <returns>C_Tag_name_DT with given index</returns>
        public static C_Tag_name_DT GetEntity (int index){ return (C_Tag_name_DT)MetaDefault [index]; }

        /// <summary>
        /// <para>Find entity with given name</para>
        /// <para>If entity found but belongs to another meta, bad things will happen. So make sure you use the right meta for the job</para>
        /// </summary>
        /// <returns>C_Tag_name_DT with given name or null if could not find any</returns>
        public static C_Tag_name_DT GetEntity (string entityName){ return (C_Tag_name_DT)MetaDefault.GetEntity (entityName); }

        //creates new entity instance and creates new entity id
        public static new C_Tag_name_DT NewEntity (){ return (C_Tag_name_DT)MetaDefault.NewEntity (); }

        //creates new entity instance with a given id
        public static new C_Tag_name_DT NewEntity (BGId entityId){ return (C_Tag_name_DT)MetaDefault.NewEntity (entityId); }
        /// <summary>
        /// Creates a row through a NewEntityContext whose delegate casts the new entity to this
        /// type before invoking callback. The caller gets to work with the row as C_Tag_name_DT
        /// inside that callback. Like the other NewEntity overloads, it hides the base method with
        /// new.
        /// </summary>
        public static new C_Tag_name_DT NewEntity(Action<C_Tag_name_DT> callback){ return (C_Tag_name_DT)MetaDefault.NewEntity (new BGMetaEntity.NewEntityContext(entity=>callback((C_Tag_name_DT)entity))); }

        #endregion

        #region Factory

        /// <summary>
        /// These 55 static readonly fields, numbered 0 through 54, each hold one Factory instance
        /// for a listed entity type. Static field initializers run in textual order during this
        /// class's static initialization, so every factory here is constructed once, along with
        /// this class's statics.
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
        /// <summary>
        /// This class's own Factory appears in the same list at position 43. It is built by the
        /// same static initialization as the factories of the other types.
        /// </summary>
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
        /// Last entry in the factory list. Adding a type here follows the same pattern: a static
        /// readonly field of that type's Factory, created with new.
        /// </summary>
        static readonly C_GM_coworker_content_DT.Factory _factory54_PFS = new C_GM_coworker_content_DT.Factory();

        /// <summary>
        /// Hides the inherited member named Factory and implements BGEntity.EntityFactory. Its two
        /// NewEntity overloads map straight onto the meta-taking private constructors, which is how
        /// the database creates instances of this class.
        /// </summary>
        public new class Factory : BGEntity.EntityFactory
	{
		/// <summary>
		/// Creates a row bound to the meta passed in, which need not be the one cached in
		/// MetaDefault. The result is returned as BGEntity, matching the EntityFactory contract.
		/// </summary>
		public BGEntity NewEntity(BGMetaEntity meta){ return new C_Tag_name_DT(meta); }
		/// <summary>
		/// Same as the overload above, but with a caller-supplied BGId instead of one chosen by the
		/// base class, so a row can be built under an id that is already known.
		/// </summary>
		public BGEntity NewEntity(BGMetaEntity meta, BGId id){ return new C_Tag_name_DT(meta, id); }
        }
        #endregion

}
