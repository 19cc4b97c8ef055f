/*
 * Wraps one BGDatabase table as a typed entity class. Each instance stands for one row, and its
 * properties read and write that row's cells by passing the row's Index to shared, lazily resolved
 * column objects. Static members resolve the table's meta once, then look up, enumerate and create
 * rows, casting the database's generic BGEntity results back to this type. A nested Factory lets
 * the repository build rows of this type through the meta-taking constructors. A block of static
 * fields creates one factory for each of many generated table classes when this class's static
 * state is first initialized.
 */
using BansheeGz.BGDatabase;

public class C_Infinite_mode_reward_DT : BGEntity
{
   // static members


                              static BGMetaRow _metaDefault;
                              /// <summary>
                              /// Resolves the meta by its fixed id on first use and stores it in
                              /// the cache above. The lambda passed alongside sets the cache back
                              /// to null, so after it runs, the next access looks the meta up again
                              /// instead of returning the earlier object.
                              /// </summary>
                              public static BGMetaRow MetaDefault=> _metaDefault??=BGCodeGenUtils.GetMeta<BGMetaRow>(new BGId(5412636489537854113ul, 15292449392186694847ul), ()=>_metaDefault=null); 

   /// <summary>
   /// Shortcut to the event hub of the singleton repository as a whole, not an event source
   /// belonging only to this table.
   /// </summary>
   public static BGRepoEvents Events => BGRepo.I.Events;
   
   /// <summary>
   /// Row count comes straight from the meta, so the first call also forces the meta to be
   /// resolved.
   /// </summary>
   public static int CountEntities=>MetaDefault.CountEntities;
   // instance members

        //fields
                             static BGFieldEntityName _ufle12jhs77_F_name;

                             /// <summary>
                             /// The value is not stored in this object: the getter and setter index
                             /// the table-wide name column with this row's Index.
                             /// </summary>
                             public string F_name
                             {
                                // Reading goes through the static _F_name accessor, so the first
                                // access also resolves the column if it is not cached yet.
                                get => _F_name[Index];
                                set => _F_name[Index] = value;
                             }

                    //fields
                             static BGFieldInt _ufle12jhs77_F_i_drop_count;

                             public int F_i_drop_count
                             {
                                // Integer cell of this row, reached the same Index-based way as
                                // the name.
                                get => _F_i_drop_count[Index];
                                set => _F_i_drop_count[Index] = value;
                             }

                    //fields
                             static BGFieldBool _ufle12jhs77_F_b_is_random_spawn;

                             public bool F_b_is_random_spawn
                             {
                                // Boolean cell of this row, reached through its own lazily
                                // resolved column.
                                get => _F_b_is_random_spawn[Index];
                                set => _F_b_is_random_spawn[Index] = value;
                             }

                    //fields
                             static BGFieldHashtable _ufle12jhs77_F_h_reward_list_weighted;

                             public System.Collections.Hashtable F_h_reward_list_weighted
                             {
                                // Returns the Hashtable the column holds for this row; assigning
                                // replaces the stored value for this row only.
                                get => _F_h_reward_list_weighted[Index];
                                set => _F_h_reward_list_weighted[Index] = value;
                             }

                    //fields
                             static BGFieldHashtable _ufle12jhs77_F_h_simple_reward_list_weighted;

                             public System.Collections.Hashtable F_h_simple_reward_list_weighted
                             {
                                // A second Hashtable column, resolved and cached separately from
                                // the one above.
                                get => _F_h_simple_reward_list_weighted[Index];
                                set => _F_h_simple_reward_list_weighted[Index] = value;
                             }
    //fields
                            public static BGFieldEntityName _F_name
                            {
                                // Lazy lookup of the column by its fixed id inside MetaDefault.
                                // The reset lambda nulls the cache, so a later access resolves the
                                // field again. Each column accessor below repeats this pattern
                                // with its own id, cache field and field type.
                                get => _ufle12jhs77_F_name??=BGCodeGenUtils.GetField<BGFieldEntityName>(MetaDefault, new BGId(5397969159945678575ul, 12284994377617036690ul), ()=>_ufle12jhs77_F_name=null);
                            }

                     //fields
                            public static BGFieldInt _F_i_drop_count
                            {
                                // Same lazy pattern, requested from the meta as a BGFieldInt.
                                get => _ufle12jhs77_F_i_drop_count??=BGCodeGenUtils.GetField<BGFieldInt>(MetaDefault, new BGId(5598794415284742607ul, 6694999567452515464ul), ()=>_ufle12jhs77_F_i_drop_count=null);
                            }

                     //fields
                            public static BGFieldBool _F_b_is_random_spawn
                            {
                                // Same lazy pattern, requested as a BGFieldBool.
                                get => _ufle12jhs77_F_b_is_random_spawn??=BGCodeGenUtils.GetField<BGFieldBool>(MetaDefault, new BGId(5009177715860639947ul, 12352179822146486171ul), ()=>_ufle12jhs77_F_b_is_random_spawn=null);
                            }

                     //fields
                            public static BGFieldHashtable _F_h_reward_list_weighted
                            {
                                // Requested as a BGFieldHashtable, with its own id so it stays
                                // distinct from the other Hashtable column.
                                get => _ufle12jhs77_F_h_reward_list_weighted??=BGCodeGenUtils.GetField<BGFieldHashtable>(MetaDefault, new BGId(5406253328636876692ul, 14121472227486858153ul), ()=>_ufle12jhs77_F_h_reward_list_weighted=null);
                            }

                     //fields
                            public static BGFieldHashtable _F_h_simple_reward_list_weighted
                            {
                                get => _ufle12jhs77_F_h_simple_reward_list_weighted??=BGCodeGenUtils.GetField<BGFieldHashtable>(MetaDefault, new BGId(5208660937422391644ul, 17732829801558813119ul), ()=>_ufle12jhs77_F_h_simple_reward_list_weighted=null);
                            }
   // constructors
   //default (not used by the repository)
   private C_Infinite_mode_reward_DT():base(MetaDefault)
   {
   }
   //regular (not used by the repository)
   private C_Infinite_mode_reward_DT(BGId id):base(MetaDefault, id)
   {
   }
   //used by the repository
   private C_Infinite_mode_reward_DT(BGMetaEntity meta):base(meta)
   {
   }
   //used by the repository
   private C_Infinite_mode_reward_DT(BGMetaEntity meta, BGId id):base(meta, id)
   {
   }

   // static methods
   public static C_Infinite_mode_reward_DT FindEntity(System.Predicate<C_Infinite_mode_reward_DT> filter)
   {
     // A null filter becomes a predicate that accepts every row, so the call still works and
     // returns the meta's match for an unfiltered search. The hard cast leaves a null result as
     // null.
     return (C_Infinite_mode_reward_DT) MetaDefault.FindEntity(entity=>filter==null || filter((C_Infinite_mode_reward_DT)entity));
   }

   public static System.Collections.Generic.List<C_Infinite_mode_reward_DT> FindEntities(System.Predicate<C_Infinite_mode_reward_DT> filter, System.Collections.Generic.List<C_Infinite_mode_reward_DT> result=null, System.Comparison<C_Infinite_mode_reward_DT> sort=null)
   {
     // The filter, the optional result list and the comparison are handed unchanged to the generic
     // helper, with MetaDefault supplying the rows.
     return BGCodeGenUtils.FindEntities<C_Infinite_mode_reward_DT>(MetaDefault,filter, result, sort);
   }

   /// <summary>
   /// The action is required; the filter and sort default to null.
   /// </summary>
   public static void ForEachEntity(System.Action<C_Infinite_mode_reward_DT> action, System.Predicate<C_Infinite_mode_reward_DT> filter = null, System.Comparison<C_Infinite_mode_reward_DT> sort = null)
   {
    // Adapts the typed delegates to BGEntity delegates by casting each entity. An absent filter or
    // sort is passed as null rather than wrapped, so the meta's own no-filter and no-sort handling
    // stays in effect.
    MetaDefault.ForEachEntity(entity=>action((C_Infinite_mode_reward_DT)entity), filter==null?(System.Predicate<BGEntity>)null:(entity=>filter((C_Infinite_mode_reward_DT)entity)), sort==null?(System.Comparison<BGEntity>)null:((e1, e2)=>sort((C_Infinite_mode_reward_DT)e1,(C_Infinite_mode_reward_DT)e2)));
   }

   public static C_Infinite_mode_reward_DT GetEntity(BGId entityId)
   {
     // Lookup by row id; a null result stays null through the cast.
     return (C_Infinite_mode_reward_DT)MetaDefault.GetEntity(entityId);
   }

   public static C_Infinite_mode_reward_DT GetEntity(int index)
   {
     // Lookup by position through the meta's indexer, unlike the id and name overloads.
     return (C_Infinite_mode_reward_DT)MetaDefault[index];
   }

   public static C_Infinite_mode_reward_DT GetEntity(string entityName)
   {
     // Lookup by entity name through the meta.
     return (C_Infinite_mode_reward_DT)MetaDefault.GetEntity(entityName);
   }

   public static C_Infinite_mode_reward_DT NewEntity()
   {
     // Creates a row through the meta and casts it to this type.
     return (C_Infinite_mode_reward_DT)MetaDefault.NewEntity();
   }

   public static C_Infinite_mode_reward_DT NewEntity(BGId entityId)
   {
     // Same as the overload above, but the caller chooses the new row's id.
     return (C_Infinite_mode_reward_DT)MetaDefault.NewEntity(entityId);
   }

   public static C_Infinite_mode_reward_DT NewEntity(System.Action<C_Infinite_mode_reward_DT> callback)
   {
     // The callback is wrapped in a NewEntityContext so that it receives the new row already cast
     // to this type.
     return (C_Infinite_mode_reward_DT)MetaDefault.NewEntity(new BGMetaEntity.NewEntityContext(entity=>callback((C_Infinite_mode_reward_DT)entity)));
   }

   
   //factories
   readonly static C_Character_stat_DT.Factory _factory0_PFS = new C_Character_stat_DT.Factory();

   /// <summary>
   /// Like the field above it, each of these static readonly fields holds a factory instance. It is
   /// created once, during static initialization of this class.
   /// </summary>
   readonly static C_Enemy_DT.Factory _factory1_PFS = new C_Enemy_DT.Factory();

   readonly static C_Enemy_set_DT.Factory _factory2_PFS = new C_Enemy_set_DT.Factory();

   readonly static C_Encounter_DT.Factory _factory3_PFS = new C_Encounter_DT.Factory();

   readonly static C_Wave_template_DT.Factory _factory4_PFS = new C_Wave_template_DT.Factory();

   readonly static C_Spawn_waves_DT.Factory _factory5_PFS = new C_Spawn_waves_DT.Factory();

   readonly static C_Spawn_DT.Factory _factory6_PFS = new C_Spawn_DT.Factory();

   /// <summary>
   /// This entry is this class's own nested Factory, the same type defined at the end of this
   /// class.
   /// </summary>
   readonly static C_Infinite_mode_reward_DT.Factory _factory7_PFS = new C_Infinite_mode_reward_DT.Factory();

   readonly static C_Relic_DT.Factory _factory8_PFS = new C_Relic_DT.Factory();

   readonly static C_Addon_name_DT.Factory _factory9_PFS = new C_Addon_name_DT.Factory();

   readonly static C_Addon_description_DT.Factory _factory10_PFS = new C_Addon_description_DT.Factory();

   readonly static C_Stat_icon_name_DT.Factory _factory11_PFS = new C_Stat_icon_name_DT.Factory();

   readonly static C_Stat_icon_description_DT.Factory _factory12_PFS = new C_Stat_icon_description_DT.Factory();

   readonly static C_Addon_type_name_DT.Factory _factory13_PFS = new C_Addon_type_name_DT.Factory();

   readonly static C_Weapon_name_DT.Factory _factory14_PFS = new C_Weapon_name_DT.Factory();

   readonly static C_Map_name_DT.Factory _factory15_PFS = new C_Map_name_DT.Factory();

   readonly static C_Map_description_DT.Factory _factory16_PFS = new C_Map_description_DT.Factory();

   readonly static C_System_text_DT.Factory _factory17_PFS = new C_System_text_DT.Factory();

   readonly static C_Weapon_info_DT.Factory _factory18_PFS = new C_Weapon_info_DT.Factory();

   readonly static C_Relic_name_DT.Factory _factory19_PFS = new C_Relic_name_DT.Factory();

   readonly static C_Relic_description_DT.Factory _factory20_PFS = new C_Relic_description_DT.Factory();

   readonly static C_Meta_upgrade_name_DT.Factory _factory21_PFS = new C_Meta_upgrade_name_DT.Factory();

   readonly static C_Meta_upgrade_description_DT.Factory _factory22_PFS = new C_Meta_upgrade_description_DT.Factory();

   readonly static C_Avatar_name_DT.Factory _factory23_PFS = new C_Avatar_name_DT.Factory();

   readonly static C_Avatar_description_DT.Factory _factory24_PFS = new C_Avatar_description_DT.Factory();

   readonly static C_Avatar_gain_condition_DT.Factory _factory25_PFS = new C_Avatar_gain_condition_DT.Factory();

   readonly static C_Boss_introduce_DT.Factory _factory26_PFS = new C_Boss_introduce_DT.Factory();

   readonly static C_Loading_comment_DT.Factory _factory27_PFS = new C_Loading_comment_DT.Factory();

   readonly static C_Addon_tooltip_description_DT.Factory _factory28_PFS = new C_Addon_tooltip_description_DT.Factory();

   readonly static C_Weapon_tooltip_description_DT.Factory _factory29_PFS = new C_Weapon_tooltip_description_DT.Factory();

   readonly static C_Weapon_upgradeName_DT.Factory _factory30_PFS = new C_Weapon_upgradeName_DT.Factory();

   readonly static C_NPC_comment_DT.Factory _factory31_PFS = new C_NPC_comment_DT.Factory();

   readonly static C_Weapon_upgradeDescription_DT.Factory _factory32_PFS = new C_Weapon_upgradeDescription_DT.Factory();

   readonly static C_Meta_upgrade_price_DT.Factory _factory33_PFS = new C_Meta_upgrade_price_DT.Factory();

   readonly static C_Addon_hacker_tooltip_DT.Factory _factory34_PFS = new C_Addon_hacker_tooltip_DT.Factory();

   readonly static C_EXP_DT.Factory _factory35_PFS = new C_EXP_DT.Factory();

   readonly static C_Security_system_text_DT.Factory _factory36_PFS = new C_Security_system_text_DT.Factory();

   readonly static C_SoulCode_name_DT.Factory _factory37_PFS = new C_SoulCode_name_DT.Factory();

   readonly static C_SoulCode_description_DT.Factory _factory38_PFS = new C_SoulCode_description_DT.Factory();

   readonly static C_LoadingPage_tips_DT.Factory _factory39_PFS = new C_LoadingPage_tips_DT.Factory();
      
   readonly static C_SoulCode_price_DT.Factory _factory40_PFS = new C_SoulCode_price_DT.Factory();

   readonly static C_Dictionary_DT.Factory _factory41_PFS = new C_Dictionary_DT.Factory();

   readonly static C_Addon_tag_DT.Factory _factory42_PFS = new C_Addon_tag_DT.Factory();

   readonly static C_Tag_name_DT.Factory _factory43_PFS = new C_Tag_name_DT.Factory();

   readonly static C_Tag_description_DT.Factory _factory44_PFS = new C_Tag_description_DT.Factory();

   readonly static C_SoulGem_description_DT.Factory _factory45_PFS = new C_SoulGem_description_DT.Factory();
   
   readonly static C_Relic_sub_descripition.Factory _factory46_PFS = new C_Relic_sub_descripition.Factory();
   
   readonly static C_GM_mail_name_DT.Factory _factory47_PFS = new C_GM_mail_name_DT.Factory();
   
   readonly static C_GM_mail_content_DT.Factory _factory48_PFS = new C_GM_mail_content_DT.Factory();
   
   readonly static C_GM_target_info_name_DT.Factory _factory49_PFS = new C_GM_target_info_name_DT.Factory();
   
   readonly static C_GM_target_info_content_DT.Factory _factory50_PFS = new C_GM_target_info_content_DT.Factory();
   
   readonly static C_GM_enemy_name_DT.Factory _factory51_PFS = new C_GM_enemy_name_DT.Factory();
   
   readonly static C_GM_enemy_content_DT.Factory _factory52_PFS = new C_GM_enemy_content_DT.Factory();
   
   readonly static C_GM_coworker_name_DT.Factory _factory53_PFS = new C_GM_coworker_name_DT.Factory();
   
   readonly static C_GM_coworker_content_DT.Factory _factory54_PFS = new C_GM_coworker_content_DT.Factory();


   /// <summary>
   /// Implements BGEntity.EntityFactory so the repository can build rows of this table as
   /// C_Infinite_mode_reward_DT instead of plain BGEntity. Because it is nested, it can call the
   /// private constructors.
   /// </summary>
   public class Factory:BGEntity.EntityFactory
    {
    public BGEntity NewEntity(BGMetaEntity meta)
    {
     // Uses the meta-only constructor, leaving the id to the base class.
     return new C_Infinite_mode_reward_DT(meta);
    }

    public BGEntity NewEntity(BGMetaEntity meta, BGId id)
    {
     // Uses the constructor that takes an explicit id, for rows whose id is already known.
     return new C_Infinite_mode_reward_DT(meta, id);
    }
    }
}
