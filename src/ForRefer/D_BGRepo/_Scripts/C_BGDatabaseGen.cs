using System;
using System.Collections.Generic;
using BansheeGz.BGDatabase;
using BGDatabaseEnum;
// DO NOT EDIT THIS CODE (it is automatically generated in #Scripts/CodeGen/") 
// ReSharper disable ArrangeObjectCreationWhenTypeEvident
// ReSharper disable CheckNamespace
// ReSharper disable once BadNamespaceBraces
namespace BGDatabaseEnum { }
    public class C_Tag_description_DT : BGEntity
    {
        #region Meta
        public static BGMetaRow MetaDefault => _metaDefault??= BGCodeGenUtils.GetMeta<BGMetaRow> (new BGId(5561561906327778434UL,12111419077231946655UL), () => _metaDefault = null);
        private static BGMetaRow _metaDefault;
        #endregion

        #region Events
        public static BGRepoEvents Events => BGRepo.I.Events;
        #endregion
        
        #region Shortcuts  
        public static int CountEntities => MetaDefault.CountEntities;
        #endregion  
        
        #region Field accessors     
                    
		// string name
		                public string F_name 
                {
                    get => _F_name[Index];
                    set => _F_name[Index] = value;
                }

		// string t_korean
		                public string F_t_korean 
                {
                    get => _F_t_korean[Index];
                    set => _F_t_korean[Index] = value;
                }

		// string t_english
		                public string F_t_english 
                {
                    get => _F_t_english[Index];
                    set => _F_t_english[Index] = value;
                }

		// string t_chineseSimplified
		                public string F_t_chineseSimplified 
                {
                    get => _F_t_chineseSimplified[Index];
                    set => _F_t_chineseSimplified[Index] = value;
                }

		// string t_chineseTraditional
		                public string F_t_chineseTraditional 
                {
                    get => _F_t_chineseTraditional[Index];
                    set => _F_t_chineseTraditional[Index] = value;
                }

		// string t_russian
		                public string F_t_russian 
                {
                    get => _F_t_russian[Index];
                    set => _F_t_russian[Index] = value;
                }

		// string t_german
		                public string F_t_german 
                {
                    get => _F_t_german[Index];
                    set => _F_t_german[Index] = value;
                }

		// string t_portuguese
		                public string F_t_portuguese 
                {
                    get => _F_t_portuguese[Index];
                    set => _F_t_portuguese[Index] = value;
                }

		// string t_french
		                public string F_t_french 
                {
                    get => _F_t_french[Index];
                    set => _F_t_french[Index] = value;
                }

		// string t_spanish
		                public string F_t_spanish 
                {
                    get => _F_t_spanish[Index];
                    set => _F_t_spanish[Index] = value;
                }

		// string t_japanese
		                public string F_t_japanese 
                {
                    get => _F_t_japanese[Index];
                    set => _F_t_japanese[Index] = value;
                }

        
        #endregion

        #region Fields
		                            public static BGFieldEntityName _F_name => _ufle12jhs77_F_name ??= BGCodeGenUtils.GetField<BGFieldEntityName>(MetaDefault, new BGId(5533405358022720923UL,9581773858911372705UL), () => _ufle12jhs77_F_name = null);
            private static BGFieldEntityName _ufle12jhs77_F_name;
                        public static BGFieldText _F_t_korean => _ufle12jhs77_F_t_korean ??= BGCodeGenUtils.GetField<BGFieldText>(MetaDefault, new BGId(5102711356564638125UL,2709943624331942572UL), () => _ufle12jhs77_F_t_korean = null);
            private static BGFieldText _ufle12jhs77_F_t_korean;
                        public static BGFieldText _F_t_english => _ufle12jhs77_F_t_english ??= BGCodeGenUtils.GetField<BGFieldText>(MetaDefault, new BGId(5207664389595192994UL,11473689254469390501UL), () => _ufle12jhs77_F_t_english = null);
            private static BGFieldText _ufle12jhs77_F_t_english;
                        public static BGFieldText _F_t_chineseSimplified => _ufle12jhs77_F_t_chineseSimplified ??= BGCodeGenUtils.GetField<BGFieldText>(MetaDefault, new BGId(5135806453592938430UL,8078700736193351603UL), () => _ufle12jhs77_F_t_chineseSimplified = null);
            private static BGFieldText _ufle12jhs77_F_t_chineseSimplified;
                        public static BGFieldText _F_t_chineseTraditional => _ufle12jhs77_F_t_chineseTraditional ??= BGCodeGenUtils.GetField<BGFieldText>(MetaDefault, new BGId(4971917027083506769UL,14539727810037788041UL), () => _ufle12jhs77_F_t_chineseTraditional = null);
            private static BGFieldText _ufle12jhs77_F_t_chineseTraditional;
                        public static BGFieldText _F_t_russian => _ufle12jhs77_F_t_russian ??= BGCodeGenUtils.GetField<BGFieldText>(MetaDefault, new BGId(4818352860464635724UL,8038140612640222369UL), () => _ufle12jhs77_F_t_russian = null);
            private static BGFieldText _ufle12jhs77_F_t_russian;
                        public static BGFieldText _F_t_german => _ufle12jhs77_F_t_german ??= BGCodeGenUtils.GetField<BGFieldText>(MetaDefault, new BGId(4653136299316119496UL,18280820741427092352UL), () => _ufle12jhs77_F_t_german = null);
            private static BGFieldText _ufle12jhs77_F_t_german;
                        public static BGFieldText _F_t_portuguese => _ufle12jhs77_F_t_portuguese ??= BGCodeGenUtils.GetField<BGFieldText>(MetaDefault, new BGId(5492683035234432853UL,4194805691713440184UL), () => _ufle12jhs77_F_t_portuguese = null);
            private static BGFieldText _ufle12jhs77_F_t_portuguese;
                        public static BGFieldText _F_t_french => _ufle12jhs77_F_t_french ??= BGCodeGenUtils.GetField<BGFieldText>(MetaDefault, new BGId(4892418384159628953UL,9668616380023247000UL), () => _ufle12jhs77_F_t_french = null);
            private static BGFieldText _ufle12jhs77_F_t_french;
                        public static BGFieldText _F_t_spanish => _ufle12jhs77_F_t_spanish ??= BGCodeGenUtils.GetField<BGFieldText>(MetaDefault, new BGId(5179945222206212936UL,11237776054701897911UL), () => _ufle12jhs77_F_t_spanish = null);
            private static BGFieldText _ufle12jhs77_F_t_spanish;
                        public static BGFieldText _F_t_japanese => _ufle12jhs77_F_t_japanese ??= BGCodeGenUtils.GetField<BGFieldText>(MetaDefault, new BGId(5444294763548936632UL,5933341366595115398UL), () => _ufle12jhs77_F_t_japanese = null);
            private static BGFieldText _ufle12jhs77_F_t_japanese;
                
        #endregion
                
        #region Constructors        
        private C_Tag_description_DT() : base(MetaDefault) {}
        private C_Tag_description_DT(BGId id) : base(MetaDefault, id) {}
                    private C_Tag_description_DT(BGMetaEntity meta) : base(meta) {}
                    private C_Tag_description_DT(BGMetaEntity meta, BGId id) : base(meta,id) {}
        #endregion
                
        #region Static entity management    
        
        public static C_Tag_description_DT FindEntity(Predicate<C_Tag_description_DT> filter) => (C_Tag_description_DT)MetaDefault.FindEntity(entity => filter==null || filter((C_Tag_description_DT)entity));
        public static List<C_Tag_description_DT> FindEntities(Predicate<C_Tag_description_DT> filter, List<C_Tag_description_DT> result = null, Comparison<C_Tag_description_DT> sort = null) => BGCodeGenUtils.FindEntities(MetaDefault, filter, result, sort);
        public static void ForEachEntity(Action<C_Tag_description_DT> action, Predicate<C_Tag_description_DT> filter = null, Comparison<C_Tag_description_DT> sort = null) => MetaDefault.ForEachEntity (entity => action ((C_Tag_description_DT) entity), filter==null? null: entity => filter ((C_Tag_description_DT) entity), sort==null? null: (e1, e2) => sort((C_Tag_description_DT) e1, (C_Tag_description_DT) e2));

                public static C_Tag_description_DT GetEntity(BGId entityId) => (C_Tag_description_DT)MetaDefault.GetEntity(entityId);        
                
        public static C_Tag_description_DT GetEntity(int index) => (C_Tag_description_DT)MetaDefault[index];        
                
        public static C_Tag_description_DT GetEntity(string entityName) => (C_Tag_description_DT)MetaDefault.GetEntity(entityName);        
                
        public static C_Tag_description_DT NewEntity() => (C_Tag_description_DT)MetaDefault.NewEntity();

                public static C_Tag_description_DT NewEntity(BGId entityId) => (C_Tag_description_DT)MetaDefault.NewEntity(entityId);
                
        public static C_Tag_description_DT NewEntity(Action<C_Tag_description_DT> callback) => (C_Tag_description_DT)MetaDefault.NewEntity(new BGMetaEntity.NewEntityContext ( entity => callback((C_Tag_description_DT) entity)));

        #endregion
        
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
        public class Factory : BGEntity.EntityFactory{
            public BGEntity NewEntity(BGMetaEntity meta) { return new C_Tag_description_DT(meta);}
            public BGEntity NewEntity(BGMetaEntity meta, BGId id) { return new C_Tag_description_DT(meta,id);}
        }
    }
