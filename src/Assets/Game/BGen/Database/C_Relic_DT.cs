/*
 * Wraps one row of a BGDatabase table as a typed object and adds static helpers to find, enumerate
 * and create rows of that table. The table's meta and each column field are looked up by a fixed
 * BGId through BGCodeGenUtils. Each is cached in a private static field and paired with a lambda
 * that nulls that cache, so the next access looks it up again. Each instance property reads or
 * writes its column at this entity's Index, so all rows share the same field objects and differ
 * only by Index. The nested Factory is the only outside route to the private constructors.
 */
using BansheeGz.BGDatabase;

/*****************************************************
*  This is generated file, do not modify it          *
* If you need more methods in the file, use          *
* Partial classes feature to move your code to       *
* a hand-written class file                          *                     
*****************************************************/

public class C_Relic_DT : BGEntity {

   //// Meta row for this entity
   private static BGMetaRow _metaDefault;
   /// <summary>
   /// The null-coalescing assignment runs the lookup on first access, or again after the reset
   /// lambda has set _metaDefault back to null. Every static helper and every column property below
   /// resolves against this one meta.
   /// </summary>
   public static BGMetaRow MetaDefault => _metaDefault ?? (_metaDefault =BGCodeGenUtils.GetMeta<BGMetaRow>(new BGId(5652061897218636941uL, 7072974377572209795uL), ()=>_metaDefault=null));
   //// Repo events
   public static BGRepoEvents Events => BGRepo.I.Events;
   //// Count of entities in this table 
   public static int CountEntities => MetaDefault.CountEntities; 

   /// <summary>
   /// The _ufle12jhs77_ fields are only backing caches for the public static _F_ properties further
   /// down. The instance properties go through those properties rather than these fields, so the
   /// lazy lookup always runs before a column is indexed.
   /// </summary>
   private static BGFieldEntityName _ufle12jhs77_F_name;
   public  string F_name { 
      // The column object is shared by the whole table, and Index selects this row's slot. A
      // setter here changes the stored value for this row only.
      get { return _F_name[Index];  }
      set { _F_name[Index] = value; }
   }
   private static BGFieldUnitySprite _ufle12jhs77_F_s_icon;
   public  UnityEngine.Sprite F_s_icon { 
      // There is no setter, so the icon cannot be assigned through this wrapper.
      get { return _F_s_icon[Index]; }
   }
   private static BGFieldEnum _ufle12jhs77_F_e_type;
   public  Relic_type F_e_type { 
      // The getter casts the value stored in the enum column back to Relic_type. The setter passes
      // the Relic_type value straight to the column's indexer.
      get {return (Relic_type) _F_e_type[Index]; } 
      set { _F_e_type[Index]   = value; }
   }
   private static BGFieldInt _ufle12jhs77_F_i_capacity;
   public  int F_i_capacity { 
      get { return _F_i_capacity[Index];  }
      set { _F_i_capacity[Index] = value; }
   }
   private static BGFieldRelationSingle _ufle12jhs77_F_dt_relic_name;
   public  C_Relic_name_DT F_dt_relic_name { 
      // A row with no related entity yields null, which the cast lets through. A related row that
      // is not a C_Relic_name_DT would throw InvalidCastException here.
      get {return (C_Relic_name_DT) _F_dt_relic_name[Index]; } 
      set { _F_dt_relic_name[Index]   = value; }
   }
   private static BGFieldRelationSingle _ufle12jhs77_F_dt_relic_description;
   public  C_Relic_description_DT F_dt_relic_description { 
      // The cast behaves as for F_dt_relic_name: an empty relation yields null, and any row of
      // another class throws InvalidCastException.
      get {return (C_Relic_description_DT) _F_dt_relic_description[Index]; } 
      set { _F_dt_relic_description[Index]   = value; }
   }
   private static BGFieldBool _ufle12jhs77_F_Prologue;
   public  bool F_Prologue { 
      get { return _F_Prologue[Index];  }
      set { _F_Prologue[Index] = value; }
   }
   private static BGFieldBool _ufle12jhs77_F_noRandom;
   public  bool F_noRandom { 
      get { return _F_noRandom[Index];  }
      set { _F_noRandom[Index] = value; }
   }
   
   /// <summary>
   /// Each _F_ property finds its column inside MetaDefault by its own BGId and caches the result.
   /// The lambda it registers clears only its own cache, so resetting one column leaves the others
   /// cached.
   /// </summary>
   public static BGFieldEntityName _F_name => _ufle12jhs77_F_name ?? ( _ufle12jhs77_F_name =BGCodeGenUtils.GetField<BGFieldEntityName>(C_Relic_DT.MetaDefault, new BGId(4669319565124244989uL, 2045306923013077639uL),()=>_ufle12jhs77_F_name=null));
   public static BGFieldUnitySprite _F_s_icon => _ufle12jhs77_F_s_icon ?? ( _ufle12jhs77_F_s_icon =BGCodeGenUtils.GetField<BGFieldUnitySprite>(C_Relic_DT.MetaDefault, new BGId(5236458581648981598uL, 7068145485048649389uL),()=>_ufle12jhs77_F_s_icon=null));
   public static BGFieldEnum _F_e_type => _ufle12jhs77_F_e_type ?? ( _ufle12jhs77_F_e_type =BGCodeGenUtils.GetField<BGFieldEnum>(C_Relic_DT.MetaDefault, new BGId(5662429639823959500uL, 10272645070773805500uL),()=>_ufle12jhs77_F_e_type=null));
   public static BGFieldInt _F_i_capacity => _ufle12jhs77_F_i_capacity ?? ( _ufle12jhs77_F_i_capacity =BGCodeGenUtils.GetField<BGFieldInt>(C_Relic_DT.MetaDefault, new BGId(5403088385304086169uL, 3628520315031079062uL),()=>_ufle12jhs77_F_i_capacity=null));
   public static BGFieldRelationSingle _F_dt_relic_name => _ufle12jhs77_F_dt_relic_name ?? ( _ufle12jhs77_F_dt_relic_name =BGCodeGenUtils.GetField<BGFieldRelationSingle>(C_Relic_DT.MetaDefault, new BGId(5343891069628153741uL, 318230289631062969uL),()=>_ufle12jhs77_F_dt_relic_name=null));
   public static BGFieldRelationSingle _F_dt_relic_description => _ufle12jhs77_F_dt_relic_description ?? ( _ufle12jhs77_F_dt_relic_description =BGCodeGenUtils.GetField<BGFieldRelationSingle>(C_Relic_DT.MetaDefault, new BGId(4923993813094754835uL, 15441836723767399571uL),()=>_ufle12jhs77_F_dt_relic_description=null));
   public static BGFieldBool _F_Prologue => _ufle12jhs77_F_Prologue ?? ( _ufle12jhs77_F_Prologue =BGCodeGenUtils.GetField<BGFieldBool>(C_Relic_DT.MetaDefault, new BGId(5740029794340002278uL, 8052538947018142082uL),()=>_ufle12jhs77_F_Prologue=null));
   public static BGFieldBool _F_noRandom => _ufle12jhs77_F_noRandom ?? ( _ufle12jhs77_F_noRandom =BGCodeGenUtils.GetField<BGFieldBool>(C_Relic_DT.MetaDefault, new BGId(5537267843763276696uL, 2157658852785612935uL),()=>_ufle12jhs77_F_noRandom=null));
   /// <summary>
   /// The parameterless and id-only constructors bind the row to MetaDefault. The two overloads
   /// that take a meta use whatever meta the caller supplies, and Factory builds rows through
   /// those.
   /// </summary>
   private C_Relic_DT():base(MetaDefault){}

   private C_Relic_DT(BGId id):base(MetaDefault, id){}
   
   private C_Relic_DT(BGMetaEntity meta):base(meta){}

   private C_Relic_DT(BGMetaEntity meta, BGId id) : base(meta, id) {}    
   /// <summary>
   /// When filter is null, the wrapping lambda returns true for every entity, so the first entity
   /// the meta yields is returned. Otherwise each entity is cast to C_Relic_DT before the filter
   /// sees it.
   /// </summary>
   public static C_Relic_DT FindEntity(System.Predicate<C_Relic_DT> filter) {
      return (C_Relic_DT) MetaDefault.FindEntity(entity => filter==null || filter((C_Relic_DT) entity)) ;
   }

   public static System.Collections.Generic.List<C_Relic_DT> FindEntities(System.Predicate<C_Relic_DT> filter, System.Collections.Generic.List<C_Relic_DT> result=null, System.Comparison<C_Relic_DT> sort=null) {
      // The result list and the sort comparison are optional and are passed through unchanged to
      // BGCodeGenUtils, which does the typed collection.
      return BGCodeGenUtils.FindEntities(MetaDefault, filter, result, sort);
   }

   public static void ForEachEntity(System.Action<C_Relic_DT> action, System.Predicate<C_Relic_DT> filter=null, System.Comparison<C_Relic_DT> sort=null) {
      // A null filter or sort is passed on as null rather than wrapped, because a wrapping lambda
      // would invoke a null delegate and throw NullReferenceException. The action is always
      // wrapped, so a null action throws as soon as the first entity is visited.
      MetaDefault.ForEachEntity(
         entity => action((C_Relic_DT) entity), 
         filter == null ? (System.Predicate<BGEntity>) null : entity => filter((C_Relic_DT) entity),
         sort == null ? (System.Comparison<BGEntity>) null :(e1,e2) => sort((C_Relic_DT) e1,(C_Relic_DT) e2)
      );
   }

   public static C_Relic_DT GetEntity(BGId entityId) {
      // Looks the row up by its BGId and casts the result to C_Relic_DT.
      return (C_Relic_DT) MetaDefault.GetEntity(entityId);
   }

   public static C_Relic_DT GetEntity(int index) {
      // Uses the meta's indexer, so the argument is a position in the table rather than an id.
      return (C_Relic_DT) MetaDefault[index];
   }

   public static C_Relic_DT GetEntity(string entityName) {
      // Looks the row up by name through the meta and casts the result to C_Relic_DT.
      return (C_Relic_DT) MetaDefault.GetEntity(entityName);
   }

   public static C_Relic_DT NewEntity() {
      // The meta creates the row, and this method only casts it to C_Relic_DT.
      return (C_Relic_DT) MetaDefault.NewEntity();
   }

   public static C_Relic_DT NewEntity(BGId entityId) {
      return (C_Relic_DT) MetaDefault.NewEntity(entityId);
   }

   public static C_Relic_DT NewEntity(System.Action<C_Relic_DT> callback) {
      // The callback is wrapped in a NewEntityContext and receives the new row already cast to
      // C_Relic_DT. A null callback throws NullReferenceException when the context invokes it.
      return (C_Relic_DT) MetaDefault.NewEntity(new BGMetaEntity.NewEntityContext(entity => callback((C_Relic_DT) entity)));
   }



   /// <summary>
   /// The 55 static readonly fields hold one Factory instance for each listed table class,
   /// including this one. Each instance is created once, when C_Relic_DT's static fields are
   /// initialized.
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
   /// The class implements BGEntity.EntityFactory. It is nested so that it can call C_Relic_DT's
   /// private constructors.
   /// </summary>
   public class Factory: BGEntity.EntityFactory {
      public BGEntity NewEntity(BGMetaEntity meta) {
         // The row is tied to the meta passed in. This overload gives no id, so the choice of id
         // is left to the BGEntity base constructor.
         return new C_Relic_DT(meta); 
      }

      public BGEntity NewEntity(BGMetaEntity meta, BGId id) {
         // The row is tied to the meta passed in and keeps the BGId the caller supplies.
         return new C_Relic_DT(meta, id); 
      }
   }
}
