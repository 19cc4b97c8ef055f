using System;
using System.Collections.Generic;

using BansheeGz.BGDatabase;

/// <summary>
/// Each instance is a row view: every property reads or writes its column's storage at this
/// entity's Index, so no field values live on the object itself.
/// </summary>
public class C_Weapon_upgradeDescription_DT : BGEntity {

	    /// <summary>
	    ///Value <see cref="string"/>;
        ///<para>Column name: F_name</para></summary>         
    public string F_name { get{return _F_name[Index];} set{_F_name[Index] = value;} }
    

	    /// <summary>
	    ///Value <see cref="string"/>;
        ///<para>Column name: F_title</para></summary>         
    public string F_title { get{return _F_title[Index];} set{_F_title[Index] = value;} }
    

	    /// <summary>
	    ///Value <see cref="List{T}"/> of strings;
        ///<para>Column name: F_ls_value</para></summary>         
    public List<string> F_ls_value { get{return _F_ls_value[Index];} set{_F_ls_value[Index] = value;} }
    

	    /// <summary>
	    ///Value <see cref="List{T}"/> of <see cref="Upgrade_tags"/>;
        ///<para>Column name: F_Upgrade_tags</para></summary> 	          
    public List<Upgrade_tags> F_Upgrade_tags { get{return BGCodeGenUtils.EnumListGet<Upgrade_tags>(_F_Upgrade_tags, Index);} set{BGCodeGenUtils.EnumListSet<Upgrade_tags>(_F_Upgrade_tags, Index, value);} }
    

	    /// <summary>
	    ///Value <see cref="string"/>;
        ///<para>Column name: F_t_korean</para></summary>         
    public string F_t_korean { get{return _F_t_korean[Index];} set{_F_t_korean[Index] = value;} }
    

	    /// <summary>
	    ///Value <see cref="string"/>;
        ///<para>Column name: F_t_english</para></summary>         
    public string F_t_english { get{return _F_t_english[Index];} set{_F_t_english[Index] = value;} }
    

	    /// <summary>
	    ///Value <see cref="string"/>;
        ///<para>Column name: F_t_chineseSimplified</para></summary>         
    public string F_t_chineseSimplified { get{return _F_t_chineseSimplified[Index];} set{_F_t_chineseSimplified[Index] = value;} }
    

	    /// <summary>
	    ///Value <see cref="string"/>;
        ///<para>Column name: F_t_russian</para></summary>         
    public string F_t_russian { get{return _F_t_russian[Index];} set{_F_t_russian[Index] = value;} }
    

	    /// <summary>
	    ///Value <see cref="string"/>;
        ///<para>Column name: F_t_german</para></summary>         
    public string F_t_german { get{return _F_t_german[Index];} set{_F_t_german[Index] = value;} }
    

	    /// <summary>
	    ///Value <see cref="string"/>;
        ///<para>Column name: F_t_portuguese</para></summary>         
    public string F_t_portuguese { get{return _F_t_portuguese[Index];} set{_F_t_portuguese[Index] = value;} }
    

	    /// <summary>
	    ///Value <see cref="string"/>;
        ///<para>Column name: F_t_french</para></summary>         
    public string F_t_french { get{return _F_t_french[Index];} set{_F_t_french[Index] = value;} }
    

	    /// <summary>
	    ///Value <see cref="string"/>;
        ///<para>Column name: F_t_spanish</para></summary>         
    public string F_t_spanish { get{return _F_t_spanish[Index];} set{_F_t_spanish[Index] = value;} }
    

	    /// <summary>
	    ///Value <see cref="string"/>;
        ///<para>Column name: F_t_japanese</para></summary>         
    public string F_t_japanese { get{return _F_t_japanese[Index];} set{_F_t_japanese[Index] = value;} }
    

	    /// <summary>
	    ///Value <see cref="string"/>;
        ///<para>Column name: F_t_chineseTraditional</para></summary>         
    public string F_t_chineseTraditional { get{return _F_t_chineseTraditional[Index];} set{_F_t_chineseTraditional[Index] = value;} }
    


    	#pragma warning disable 414
    
    /// <summary>
    /// This holds the meta once it is found. It stays null until the first read of MetaDefault and
    /// after a reset.
    /// </summary>
    static private BGMetaRow _metaDefault;
    
    
	/// <summary>
	/// This cache is null until the column is first read, and it goes back to null when its reset
	/// callback runs.
	/// </summary>
	static private BGFieldEntityName _cached_F_name;
	
    
	static private BGFieldText _cached_F_title;
	
    
	static private BGFieldListString _cached_F_ls_value;
	
    
	static private BGFieldEnumList _cached_F_Upgrade_tags;
	
    
	static private BGFieldText _cached_F_t_korean;
	
    
	static private BGFieldText _cached_F_t_english;
	
    
	static private BGFieldText _cached_F_t_chineseSimplified;
	
    
	static private BGFieldText _cached_F_t_russian;
	
    
	static private BGFieldText _cached_F_t_german;
	
    
	static private BGFieldText _cached_F_t_portuguese;
	
    
	static private BGFieldText _cached_F_t_french;
	
    
	static private BGFieldText _cached_F_t_spanish;
	
    
	static private BGFieldText _cached_F_t_japanese;
	
    
	static private BGFieldText _cached_F_t_chineseTraditional;
	
    
    #pragma warning restore 414
    
    
    /// <summary>
	///Entity meta<para/>
	///Do not change the property "MetaDefault" (without it the generated code will not work).<para/>  
	///It is used by entity factory methods like <see cref="FindEntity"/>, <see cref="FindEntities"/>, <see cref="ForEachEntity"/>, <see cref="NewEntity()"/>, <see cref="GetEntity(int)"/>
	///All of those are NOT generic methods and work with values from property "MetaDefault".<para/>
	///</summary>
	static public BGMetaRow MetaDefault { 
  get { 
            var ret =  _metaDefault;

            // The lookup runs only while the cache is null. There is no lock, so two threads
            // reading for the first time may both run the lookup, and the last assignment wins.
            if(ret == null) {
            
				BGId id;
			   	// The meta is found by this fixed id, not by table name. Renaming the table keeps
			   	// the lookup working, but replacing the table with a new id leaves this getter
			   	// pointing at nothing.
			   	ret = _metaDefault =	BGCodeGenUtils.GetMeta<BGMetaRow>(
        				id = new BGId(5002099791907282998ul, 8020767015055059337ul), 
        				() => {
        					// This callback only clears the cache. If the library invokes it, the
        					// next read of MetaDefault repeats the lookup instead of returning a
        					// stale meta.
        					_metaDefault = null;
        					}
        			);
	        	
				// The same result was already stored in the chained assignment above. This line
				// just writes it again.
				_metaDefault = ret;	
				
			}
			
			return ret;
		}
    }
    
    
	
	/// <summary>
	///Get events manager related to this entity<para/>
	///Do not change the property "Events" (without it the generated code will not work).<para/>  
	///It is equal to <see cref="BGRepo.Events"/>
	///</summary>
	static public BGRepoEvents Events {
  get {
            // This is not per-table. It returns the repository-wide event manager, shared with
            // every other table.
            return BGRepo.I.Events;
        }
    }
    
	
	/// <summary>
	///Get number of entities (rows) of this type<para/>
	///<para/>
	/// Do not change the property "CountEntities" (without it the generated code will not work).<para/>  
	/// It is equal to <code>MetaDefault.CountEntities</code><para/>
	///</summary>
	static public int CountEntities {
  get {
            // Reading the count goes through MetaDefault, so the first use also performs the meta
            // lookup.
            return MetaDefault.CountEntities;
        }
    }
	
    

    //***** Type specific code	


	
	static public BGFieldEntityName _F_name { 
	    // Example: for an entity with Index 2, the F_name property reads slot 2 of the column
	    // returned here.
	    get { 
            var ret =  _cached_F_name;

            if(ret == null) {
            
				BGId id;
			   	// Columns are resolved by id inside MetaDefault. Reading any column property
			   	// therefore also resolves and caches the meta first.
			   	ret = _cached_F_name =	BGCodeGenUtils.GetField<BGFieldEntityName>(
        				MetaDefault as BGMetaEntity, 
        				id = new BGId(5354180905298176289ul, 4007896414718989238ul),  
        				() => {
        					// This clears only this column's cache, so one column can be
        					// re-resolved while the meta and the other columns stay cached.
        					_cached_F_name = null;
        					}
        			);
	        	
        		}
			
			return ret;
        	}
    }
	
	
	
	/// <summary>
	/// Every F_t_* and F_title column below follows the same pattern: look up by a fixed id once,
	/// cache the result, and clear it on reset.
	/// </summary>
	static public BGFieldText _F_title { 
	    get { 
            var ret =  _cached_F_title;

            if(ret == null) {
            
				BGId id;
			   	ret = _cached_F_title =	BGCodeGenUtils.GetField<BGFieldText>(
        				MetaDefault as BGMetaEntity, 
        				id = new BGId(5077891079599329686ul, 16651679219248418210ul),  
        				() => {
        					_cached_F_title = null;
        					}
        			);
	        	
        		}
			
			return ret;
        	}
    }
	
	
	
	/// <summary>
	/// Each row's F_ls_value is a List&lt;string&gt; taken straight from column storage. A list
	/// obtained from the getter may be the stored instance, so any change to it should be assumed
	/// to reach the table.
	/// </summary>
	static public BGFieldListString _F_ls_value { 
	    get { 
            var ret =  _cached_F_ls_value;

            if(ret == null) {
            
				BGId id;
			   	ret = _cached_F_ls_value =	BGCodeGenUtils.GetField<BGFieldListString>(
        				MetaDefault as BGMetaEntity, 
        				id = new BGId(5447069236517256799ul, 5477257712319592863ul),  
        				() => {
        					_cached_F_ls_value = null;
        					}
        			);
	        	
        		}
			
			return ret;
        	}
    }
	
	
	
	/// <summary>
	/// This column is stored as an enum list. The typed F_Upgrade_tags property converts it through
	/// BGCodeGenUtils on every get and set, not by direct indexing like the other columns.
	/// </summary>
	static public BGFieldEnumList _F_Upgrade_tags { 
	    get { 
            var ret =  _cached_F_Upgrade_tags;

            if(ret == null) {
            
				BGId id;
			   	ret = _cached_F_Upgrade_tags =	BGCodeGenUtils.GetField<BGFieldEnumList>(
        				MetaDefault as BGMetaEntity, 
        				id = new BGId(5642176894071141907ul, 9114380285498648238ul),  
        				() => {
        					_cached_F_Upgrade_tags = null;
        					}
        			);
	        	
        		}
			
			return ret;
        	}
    }
	
	
	
	static public BGFieldText _F_t_korean { 
	    get { 
            var ret =  _cached_F_t_korean;

            if(ret == null) {
            
				BGId id;
			   	ret = _cached_F_t_korean =	BGCodeGenUtils.GetField<BGFieldText>(
        				MetaDefault as BGMetaEntity, 
        				id = new BGId(5388967518609628806ul, 9152237930808609683ul),  
        				() => {
        					_cached_F_t_korean = null;
        					}
        			);
	        	
        		}
			
			return ret;
        	}
    }
	
	
	
	static public BGFieldText _F_t_english { 
	    get { 
            var ret =  _cached_F_t_english;

            if(ret == null) {
            
				BGId id;
			   	ret = _cached_F_t_english =	BGCodeGenUtils.GetField<BGFieldText>(
        				MetaDefault as BGMetaEntity, 
        				id = new BGId(4989481904952030428ul, 16854218137199656599ul),  
        				() => {
        					_cached_F_t_english = null;
        					}
        			);
	        	
        		}
			
			return ret;
        	}
    }
	
	
	
	static public BGFieldText _F_t_chineseSimplified { 
	    get { 
            var ret =  _cached_F_t_chineseSimplified;

            if(ret == null) {
            
				BGId id;
			   	ret = _cached_F_t_chineseSimplified =	BGCodeGenUtils.GetField<BGFieldText>(
        				MetaDefault as BGMetaEntity, 
        				id = new BGId(5303737598483702247ul, 17611516253501414571ul),  
        				() => {
        					_cached_F_t_chineseSimplified = null;
        					}
        			);
	        	
        		}
			
			return ret;
        	}
    }
	
	
	
	static public BGFieldText _F_t_russian { 
	    get { 
            var ret =  _cached_F_t_russian;

            if(ret == null) {
            
				BGId id;
			   	ret = _cached_F_t_russian =	BGCodeGenUtils.GetField<BGFieldText>(
        				MetaDefault as BGMetaEntity, 
        				id = new BGId(5641330532314855760ul, 16731720736311522487ul),  
        				() => {
        					_cached_F_t_russian = null;
        					}
        			);
	        	
        		}
			
			return ret;
        	}
    }
	
	
	
	static public BGFieldText _F_t_german { 
	    get { 
            var ret =  _cached_F_t_german;

            if(ret == null) {
            
				BGId id;
			   	ret = _cached_F_t_german =	BGCodeGenUtils.GetField<BGFieldText>(
        				MetaDefault as BGMetaEntity, 
        				id = new BGId(5518041904539489224ul, 15373735403472548491ul),  
        				() => {
        					_cached_F_t_german = null;
        					}
        			);
	        	
        		}
			
			return ret;
        	}
    }
	
	
	
	static public BGFieldText _F_t_portuguese { 
	    get { 
            var ret =  _cached_F_t_portuguese;

            if(ret == null) {
            
				BGId id;
			   	ret = _cached_F_t_portuguese =	BGCodeGenUtils.GetField<BGFieldText>(
        				MetaDefault as BGMetaEntity, 
        				id = new BGId(4804097486723515124ul, 11453058716081638795ul),  
        				() => {
        					_cached_F_t_portuguese = null;
        					}
        			);
	        	
        		}
			
			return ret;
        	}
    }
	
	
	
	static public BGFieldText _F_t_french { 
	    get { 
            var ret =  _cached_F_t_french;

            if(ret == null) {
            
				BGId id;
			   	ret = _cached_F_t_french =	BGCodeGenUtils.GetField<BGFieldText>(
        				MetaDefault as BGMetaEntity, 
        				id = new BGId(5455522994103931746ul, 1788892246713263500ul),  
        				() => {
        					_cached_F_t_french = null;
        					}
        			);
	        	
        		}
			
			return ret;
        	}
    }
	
	
	
	static public BGFieldText _F_t_spanish { 
	    get { 
            var ret =  _cached_F_t_spanish;

            if(ret == null) {
            
				BGId id;
			   	ret = _cached_F_t_spanish =	BGCodeGenUtils.GetField<BGFieldText>(
        				MetaDefault as BGMetaEntity, 
        				id = new BGId(5046796560633356432ul, 10389226975043352741ul),  
        				() => {
        					_cached_F_t_spanish = null;
        					}
        			);
	        	
        		}
			
			return ret;
        	}
    }
	
	
	
	static public BGFieldText _F_t_japanese { 
	    get { 
            var ret =  _cached_F_t_japanese;

            if(ret == null) {
            
				BGId id;
			   	ret = _cached_F_t_japanese =	BGCodeGenUtils.GetField<BGFieldText>(
        				MetaDefault as BGMetaEntity, 
        				id = new BGId(5743784423764975676ul, 3972988773598947205ul),  
        				() => {
        					_cached_F_t_japanese = null;
        					}
        			);
	        	
        		}
			
			return ret;
        	}
    }
	
	
	
	static public BGFieldText _F_t_chineseTraditional { 
	    get { 
            var ret =  _cached_F_t_chineseTraditional;

            if(ret == null) {
            
				BGId id;
			   	ret = _cached_F_t_chineseTraditional =	BGCodeGenUtils.GetField<BGFieldText>(
        				MetaDefault as BGMetaEntity, 
        				id = new BGId(4627597474679747922ul, 18406573419605691824ul),  
        				() => {
        					_cached_F_t_chineseTraditional = null;
        					}
        			);
	        	
        		}
			
			return ret;
        	}
    }
    
    
    /// <summary>
    ///Creates an entity in <see cref="MetaDefault"/>.
    ///</summary>
    private C_Weapon_upgradeDescription_DT() : base(MetaDefault){}
    
    /// <summary>
    ///Same as <see cref="C_Weapon_upgradeDescription_DT()"/> but with a specific Id.
    ///</summary>
    private C_Weapon_upgradeDescription_DT(BGId id) : base(MetaDefault, id){}
    
    /// <summary>
    ///Registers entity in a concrete meta.     
    /// </summary>
    private C_Weapon_upgradeDescription_DT(BGMetaEntity meta) : base (meta){}
     
    /// <summary>
    ///Same as <see cref="C_Weapon_upgradeDescription_DT(BGMetaEntity)"/> but registers in specific meta using specific Id
    ///</summary>
    private C_Weapon_upgradeDescription_DT(BGMetaEntity meta, BGId id) : base(meta, id){}
    
    
        /// <summary>
        ///<para>Search this entity (in all entity of this type).</para>
        ///<para>Return null if not found.</para>
        ///</summary>
        static public C_Weapon_upgradeDescription_DT FindEntity(Predicate<C_Weapon_upgradeDescription_DT> filter){
            // A null filter matches every entity, so FindEntity(null) returns the first entity the
            // meta yields, or null when the table is empty. The cast assumes every row in
            // MetaDefault is this type.
            return (C_Weapon_upgradeDescription_DT) MetaDefault.FindEntity(entity => filter == null || filter((C_Weapon_upgradeDescription_DT)entity));
        }
        
        /// <summary>
        ///<para>Search entities (in all entity of this type).</para>
        ///<para>Default <paramref name="filter"/> value: null (get all entities).</para>
        ///<para>Default <paramref name="result"/> value: null (create new list in this case).</para>
        ///<para>Default <paramref name="sort"/> value: null (no sorting is done).</para>
        ///</summary>
        static public List<C_Weapon_upgradeDescription_DT> FindEntities(Predicate<C_Weapon_upgradeDescription_DT> filter, List<C_Weapon_upgradeDescription_DT> result = null, Comparison<C_Weapon_upgradeDescription_DT> sort = null){
            // Passing a caller-owned list as result fills that list instead of allocating a new
            // one. A null result gets a fresh list.
            return BGCodeGenUtils.FindEntities(MetaDefault, filter, result, sort);
        }
        
        /// <summary>
        ///<para>For all entities (of this type) satisfying <paramref name="filter"/> condition do <paramref name="action"/> in the order specified by <paramref name="sort"/>.</para>
        ///<para>Default <paramref name="filter"/> value: null (all entities are used).</para>
        ///<para> Default <paramref name="sort"/> value: null (no sorting is done).</para>
        ///</summary>
        static public void ForEachEntity(Action<C_Weapon_upgradeDescription_DT> action, Predicate<C_Weapon_upgradeDescription_DT> filter = null, Comparison<C_Weapon_upgradeDescription_DT> sort = null){
            // A null filter or sort is passed on as null rather than wrapped, so the library takes
            // its no-filter and no-sort path. Action is never null-checked and is called once per
            // matching entity.
            MetaDefault.ForEachEntity(entity => action((C_Weapon_upgradeDescription_DT) entity), filter == null ? null : (Predicate<BGEntity>)(entity => filter((C_Weapon_upgradeDescription_DT) entity)), sort == null ? null : (Comparison<BGEntity>)((e1, e2) => sort((C_Weapon_upgradeDescription_DT) e1, (C_Weapon_upgradeDescription_DT) e2)));
        }
            
        
        /// <summary>
        ///<para>Search this entity (only in this particular entity type). Return null if not found</para>.
        ///</summary>
        static public C_Weapon_upgradeDescription_DT GetEntity(BGId entityId){
            // This looks up by id only within this table. An id belonging to another table is not
            // searched for here.
            return (C_Weapon_upgradeDescription_DT) MetaDefault.GetEntity(entityId);
        }
        
        /// <summary>
        ///<para>Get entity (only in this particular entity type) by index (position).</para>
        ///<para>Do not use this method til you have to.</para>
        ///<para>If possible use links </para>
        ///<para>or</para>
        ///<para>Instead of GetEntity(3).fX use GetEntity($entityId).fX</para>
        ///</summary>
        static public C_Weapon_upgradeDescription_DT GetEntity(int index){
            // The index is a position in the table, not an identity. The same index can refer to a
            // different row after rows are added or removed.
            return (C_Weapon_upgradeDescription_DT) MetaDefault[index];
        }
        
        /// <summary>
        ///<para>Search this entity (only in this particular entity type). Return null if not found</para>.
        ///<para>Do not use this method til you have to.</para>
        ///<para>If possible use links </para>
        ///<para>or</para>
        ///<para>Instead of GetEntity("Moscow").fX use GetEntity($entityId).fX</para>
        ///</summary>        
        static public C_Weapon_upgradeDescription_DT GetEntity(string entityName){
            // This looks up by the entity name, the value held in the F_name column. Names are not
            // ids, so this relies on the name being unique within the table.
            return (C_Weapon_upgradeDescription_DT) MetaDefault.GetEntity(entityName);
        }
            
    
    /// <summary>
    ///Create new entity and register it in <see cref="BGMetaEntity">MetaDefault</see>
    ///</summary>    
    static public C_Weapon_upgradeDescription_DT NewEntity(){
        // The row is created through the meta, which builds it with this type's Factory. That is
        // why the cast to this class holds.
        return (C_Weapon_upgradeDescription_DT) MetaDefault.NewEntity();
    }
    
    
    /// <summary>
    ///Create new entity with specific id and register it in <see cref="BGMetaEntity">MetaDefault</see>
    ///</summary>    
    static public C_Weapon_upgradeDescription_DT NewEntity(BGId entityId ){
        // The caller picks the id. The meta's own rules decide what happens when that id is
        // already used.
        return (C_Weapon_upgradeDescription_DT) MetaDefault.NewEntity(entityId);
    }
    
    /// <summary>
    ///Create new entity and set initial values<para/>
    ///For example:<para/>
    ///<code>
    ///	NewEntity(entity => entity.Fx = 34);
    ///</code>
    ///is equal to
    ///<code>
    ///	var entity = NewEntity();
    ///	entity.Fx = 34;
    ///</code>
    ///</summary>
    static public C_Weapon_upgradeDescription_DT NewEntity(Action<C_Weapon_upgradeDescription_DT> callback){
        // The callback runs inside the creation context, before NewEntity returns. The callback is
        // not null-checked here.
        return (C_Weapon_upgradeDescription_DT) MetaDefault.NewEntity(new BGMetaEntity.NewEntityContext(entity => callback((C_Weapon_upgradeDescription_DT)entity)));
    }


	/// <summary>
	/// These are static readonly fields, so each factory is constructed once, when this class's
	/// static fields are initialised, before any static member is first used.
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
	/// <summary>
	/// This class's own Factory appears in the same list as those of the other tables.
	/// </summary>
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
	///Entity factory<para/>
	/// It is used during deserialization.<para/>
	///</summary>        
	public class Factory : EntityFactory {
		/// <summary>
		/// This path is used during deserialization. It registers the row in the meta it is given,
		/// which need not be MetaDefault.
		/// </summary>
		public BGEntity NewEntity(BGMetaEntity meta) {
			return new C_Weapon_upgradeDescription_DT(meta);	
		}
		
		/// <summary>
		/// This is the same as above, but it keeps the id from the stored data, so references by id
		/// stay valid after loading.
		/// </summary>
		public BGEntity NewEntity(BGMetaEntity meta, BGId id) {
			return new C_Weapon_upgradeDescription_DT(meta, id);	
		}
	}
}
