/*
 * Wires UI button events to the weapon add-on system, with handlers of three kinds. Scythe upgrade
 * handlers look up the Weapon_scythe component on the player's current weapon and store it in
 * scythe_script, apply one upgrade, then close the weapon connector UI. Cheat buttons raise a
 * single combat stat through static CombatFomulas calls and then ask Addon_testManager to re-check
 * its state. Test buttons run a whole chain of upgrade steps for one weapon core, or invoke a
 * relic delegate by string key on the player object, and most of them then lock the pressed
 * button. The shared state is the scythe_script field, the connector UI object and addon_panel,
 * all held by the partial class.
 */
using UnityEngine;
using Dorsatra.Roguelike.TopDown_Custom;
using UnityEngine.EventSystems;
using UnityEngine.UI;


public partial class Addon_manager : MonoBehaviour
{
    //Call in Unity Event for manager
    #region updgrade scythe
    public void Get_sycthe_Core_3_legend() { 
          // scythe_script is looked up only while it is null. After the first successful lookup,
          // the stored reference is reused on every later call, even if CurrentWeapon has changed
          // since then.
          if(scythe_script == null) {
            // GetComponent gives null when the current weapon carries no Weapon_scythe, and the
            // check below handles that case.
            scythe_script = TopDown_custom_myCharacter.instance.character_handle_weapon_script.CurrentWeapon.GetComponent<Weapon_scythe>(); }
         
          if(scythe_script == null) { //當scythe_script為空時，先關閉ui，避免發生錯誤
            weaponUpgrade_connector_ui.SetActive(false); 
            // On this path no upgrade is applied and Close_weapon_connector_ui is not called. Only
            // the connector object itself is deactivated.
            return; 
          }
          scythe_script.Get_scythe_3_legend(); 
          // The connector is closed only after the upgrade call has returned.
          Close_weapon_connector_ui();
    }
    /// <summary>
    /// index picks one of three first-branch sub upgrades. Any other value, for example 0 or 4,
    /// matches no branch, so nothing is applied, but the UI is still closed at the end.
    /// </summary>
    public void Get_sycthe_sub_1(int index) { 
          if(scythe_script == null) { scythe_script = TopDown_custom_myCharacter.instance.character_handle_weapon_script.CurrentWeapon.GetComponent<Weapon_scythe>(); }
          
          if(scythe_script == null) {
            weaponUpgrade_connector_ui.SetActive(false);
            return;
          }

          // The same null guard as in Get_sycthe_Core_3_legend has already run, so scythe_script
          // is non-null from here on.
          if(index == 1) { scythe_script.Get_scythe_sub_1_1(); }
          else if(index == 2) { scythe_script.Get_scythe_sub_1_2(); }
          else if(index == 3) { scythe_script.Get_scythe_sub_1_3(); }

          Close_weapon_connector_ui();
    }

    /// <summary>
    /// Works like Get_sycthe_sub_1 but routes to the second-branch methods. An index outside 1–3
    /// again applies nothing and only closes the connector.
    /// </summary>
    public void Get_sycthe_sub_2(int index) {
          if(scythe_script == null) {  scythe_script = TopDown_custom_myCharacter.instance.character_handle_weapon_script.CurrentWeapon.GetComponent<Weapon_scythe>(); }

          if(scythe_script == null) {
            weaponUpgrade_connector_ui.SetActive(false);
            return;
          }
         
          if(index == 1) { scythe_script.Get_scythe_sub_2_1(); }
          else if(index == 2) { scythe_script.Get_scythe_sub_2_2(); }
          else if(index == 3) { scythe_script.Get_scythe_sub_2_3(); }
          

          Close_weapon_connector_ui();
    }

    /// <summary>
    /// Takes no index and makes a single call on the scythe. Each press repeats that call, so the
    /// result depends on the scythe's own state.
    /// </summary>
    public void Get_sycthe_loop_1() {
          if(scythe_script == null) {  scythe_script = TopDown_custom_myCharacter.instance.character_handle_weapon_script.CurrentWeapon.GetComponent<Weapon_scythe>(); }

          if(scythe_script == null) {
            weaponUpgrade_connector_ui.SetActive(false);
            return;
          }
          
          scythe_script.Sycthe_loop_1_on_off();

          Close_weapon_connector_ui();
    }
    #endregion
    //test addon cheat

    #region bonus on scythe f for cheating
    public void Bonus_coolDownHaste() { CombatFomulas.Add_coolDown_up(5f);  Addon_testManager.instance.CheckersActive(); }

    /// <summary>
    /// Each Bonus_ method applies one fixed step through a static call and then calls
    /// Addon_testManager.instance.CheckersActive, so the test manager is re-checked after every
    /// press. Most float stats step by 5f and the count-style calls step by 1.
    /// </summary>
    public void Bonus_duration() { CombatFomulas.Add_duration_up(5f); Addon_testManager.instance.CheckersActive(); }

    /// <summary>
    /// Projectile and call-object amounts are integer counts, so each press adds exactly 1.
    /// </summary>
    public void Bonus_projectileAmount() { CombatFomulas.Add_projectile_amounts_bonus(1); Addon_testManager.instance.CheckersActive(); }
    public void Bonus_callAmount() { CombatFomulas.Add_CallObject_amounts_bonus(1);  Addon_testManager.instance.CheckersActive(); }

    public void Bonus_atkSpeed() { CombatFomulas.Add_atk_speed_bonus_up(5f); Addon_testManager.instance.CheckersActive(); }
    public void Bonus_reloadSpeed() { CombatFomulas.Add_reload_time_down(5f); Addon_testManager.instance.CheckersActive(); }

    /// <summary>
    /// Battery size is changed on the player's current main weapon object, not through
    /// CombatFomulas. Each press adds 2.
    /// </summary>
    public void Bonus_batterySize() { TopDown_custom_myCharacter.instance.myCurrentCustomMainWeapon.IncreaseBatterySize(2); Addon_testManager.instance.CheckersActive(); }
    /// <summary>
    /// Passes -1 to the same IncreaseBatterySize call, so each press takes one off. Pressing
    /// Bonus_batterySize once and this twice nets zero: +2 −1 −1.
    /// </summary>
    public void Bonus_battery_down() { TopDown_custom_myCharacter.instance.myCurrentCustomMainWeapon.IncreaseBatterySize(-1); Addon_testManager.instance.CheckersActive(); }

    public void Bonus_range() { CombatFomulas.Add_atk_range_up(5f); Addon_testManager.instance.CheckersActive(); }

    /// <summary>
    /// The three damage-type bonus modifiers each take 5f per press, and Bonus_totalDamage below
    /// uses the same step.
    /// </summary>
    public void Bonus_physicalDamage() { CombatFomulas.Physical_attack_bonus_modifier(5f); Addon_testManager.instance.CheckersActive(); }
    public void Bonus_elementalDamage() { CombatFomulas.Elemental_attack_bonus_modifier(5f);  Addon_testManager.instance.CheckersActive(); }
    public void Bonus_callDamage() { CombatFomulas.Call_attack_bonus_modifier(5f); Addon_testManager.instance.CheckersActive(); }

    public void Bonus_totalDamage() { CombatFomulas.Total_damage_bonus_modifier(5f); Addon_testManager.instance.CheckersActive(); }

    /// <summary>
    /// The penalty buttons also pass a positive 5f, exactly like the bonus buttons. Only the called
    /// modifier method differs.
    /// </summary>
    public void Bonus_physicalDamagePenalty() { CombatFomulas.Physical_attack_penalty_modifier(5f); Addon_testManager.instance.CheckersActive(); }
    public void Bonus_elementalDamagePenalty() { CombatFomulas.Elemental_attack_penalty_modifier(5f);  Addon_testManager.instance.CheckersActive(); }
    public void Bonus_callDamagePenalty() { CombatFomulas.Call_attack_penalty_modifier(5f);  Addon_testManager.instance.CheckersActive(); }
    /// <summary>
    /// Skill gem bonus is a count and rises by 1 per press.
    /// </summary>
    public void Bonus_skillGem() { CombatFomulas.Add_skillGemBonus_amounts(1); Addon_testManager.instance.CheckersActive(); }

    public void Bonus_totalDamagePenalty() { CombatFomulas.Total_damage_penalty_modifier(5f);  Addon_testManager.instance.CheckersActive(); }

    /// <summary>
    /// Critical chance steps by 2f rather than the 5f used for critical damage on the next line.
    /// </summary>
    public void Bonus_criticalChance() { CombatFomulas.Add_critical_chance(2f);  Addon_testManager.instance.CheckersActive(); }
    public void Bonus_criticalDamage() { CombatFomulas.Add_critical_damage_multiple(5f);  Addon_testManager.instance.CheckersActive(); }

    /// <summary>
    /// Max health steps by 5f. Movement speed on the next line steps by only 1f per press.
    /// </summary>
    public void Bonus_maxHealth() { CombatFomulas.Add_health_bonus_up(5f);  Addon_testManager.instance.CheckersActive(); }
    public void Bonus_movementSpeed() { CombatFomulas.Add_moveSpeed_bonus_up(1f);  Addon_testManager.instance.CheckersActive(); }
    #endregion

    /// <summary>
    /// Locks the Button on the object the EventSystem currently has selected. When this runs from a
    /// button's click, that object is the button just pressed, so each test button works only once.
    /// An object must be selected, because GetComponent is called directly on
    /// currentSelectedGameObject.
    /// </summary>
    public void Off_interatable(){
        Button btn = EventSystem.current.currentSelectedGameObject.GetComponent<Button>();
        // Unity's bool conversion on the component lets a selected object with no Button pass
        // through untouched.
        if(btn){
            btn.interactable = false;
        }
        
     }
    #region gun function

    /// <summary>
    /// Core test pattern: apply step 1, then a random step of 2 or 3, then step 4, so one press
    /// builds a full core line. Off_interatable runs last so the button cannot apply the chain
    /// twice.
    /// </summary>
    public void Test_gunCore1Main() {
        Get_gun_shotgun_Core_1(1);
        // The integer overload of Random.Range excludes its upper bound, so Range(2, 4) returns
        // only 2 or 3, never 4.
        Get_gun_shotgun_Core_1(UnityEngine.Random.Range(2,4));
        Get_gun_shotgun_Core_1(4);
        Off_interatable();
    }
    public void Test_gunCore1Support() {
        Get_gun_shotgun_Core_1_support(1);
        Get_gun_shotgun_Core_1_support(UnityEngine.Random.Range(2, 4));
        Get_gun_shotgun_Core_1_support(4);
        Off_interatable();
    }
    /// <summary>
    /// Legend tests make a single call with no index before locking the button.
    /// </summary>
    public void Test_gunCore1Legend() {
        Get_gun_shotgun_core_1_legend();
        Off_interatable();
    }
    public void Test_gunCore2Main() {
        Get_gun_gatling_Core_2(1);
        Get_gun_gatling_Core_2(UnityEngine.Random.Range(2, 4));
        Get_gun_gatling_Core_2(4);
        Off_interatable();
    }
    public void Test_gunCore2Support() {
        Get_gun_Core_2_support(1);
        Get_gun_Core_2_support(UnityEngine.Random.Range(2, 4));
        Get_gun_Core_2_support(4);
        Off_interatable();
    }
    public void Test_gunCore2Legend() {
        Get_gun_gatling_Core_2_legend();
        Off_interatable();
    }
    public void Test_gunCore3Main() {
        Get_gun_Core_3(1);
        Get_gun_Core_3(UnityEngine.Random.Range(2, 4));
        Get_gun_Core_3(4);
        Off_interatable();
    }
    public void Test_gunCore3Support() {
        Get_gun_Core_3_support(1);
        Get_gun_Core_3_support(UnityEngine.Random.Range(2, 4));
        Get_gun_Core_3_support(4);
        Off_interatable();
    }
    public void Test_gunCore3Legend() {
        Get_Core_3_legend();
        Off_interatable();
    }
    /// <summary>
    /// Support tests take step 1 and then one fixed second step. Test_gunSupport1_1 takes 2 and
    /// Test_gunSupport1_2 takes 3, so the two buttons cover both second-step choices.
    /// </summary>
    public void Test_gunSupport1_1() {
        Get_gun_sub_1(1);
        Get_gun_sub_1(2);
        Off_interatable();
    }
    public void Test_gunSupport1_2() {
        Get_gun_sub_1(1);
        Get_gun_sub_1(3);
        Off_interatable();
    }
    /// <summary>
    /// The second support branch follows the same split: 1 then 2 here, and 1 then 3 in
    /// Test_gunSupport2_2.
    /// </summary>
    public void Test_gunSupport2_1() {
        Get_gun_sub_2(1);
        Get_gun_sub_2(2);
        Off_interatable();
    }

    public void Test_gunSupport2_2() {
        Get_gun_sub_2(1);
        Get_gun_sub_2(3);
        Off_interatable();
    }


    #endregion
    #region rocket
    /// <summary>
    /// Rocket core tests repeat the 1, random 2-or-3, 4 chain against the howitzer build methods.
    /// </summary>
    public void Test_rocketCore1Main() {
        Get_new_howitzer_core_1_build(1);
        Get_new_howitzer_core_1_build(UnityEngine.Random.Range(2, 4));
        Get_new_howitzer_core_1_build(4);
        Off_interatable();
    }
    public void Test_rocketCore1Support() {
        Get_new_howitzer_core_1_sub_build(1);
        Get_new_howitzer_core_1_sub_build(UnityEngine.Random.Range(2, 4));
        Get_new_howitzer_core_1_sub_build(4);
        Off_interatable();
    }
    public void Test_rocketCore1Legend() {
        Get_new_howitzer_core_1_legend_big_shot();
        Off_interatable();
    }
    public void Test_rocketCore2Main() {
        Get_new_howtizer_flame_rocket_core_2_build(1);
        Get_new_howtizer_flame_rocket_core_2_build(UnityEngine.Random.Range(2, 4));
        Get_new_howtizer_flame_rocket_core_2_build(4);
        Off_interatable();
    }
    public void Test_rocketCore2Support() {
        Get_new_howitzer_core_2_sub_build(1);
        Get_new_howitzer_core_2_sub_build(UnityEngine.Random.Range(2, 4));
        Get_new_howitzer_core_2_sub_build(4);
        Off_interatable();
    }
    public void Test_rocketCore2Legend() {
        Get_new_howitzer_flame_cyclone_core_2_legend();
        Off_interatable();
    }
    public void Test_rocketCore3Main() {
        Get_new_howitzer_core_3_build(1);
        Get_new_howitzer_core_3_build(UnityEngine.Random.Range(2, 4));
        Get_new_howitzer_core_3_build(4);
        Off_interatable();
    }
    public void Test_rocketCore3Support() {
        Get_new_howitzer_core_3_support_build(1);
        Get_new_howitzer_core_3_support_build(UnityEngine.Random.Range(2, 4));
        Get_new_howitzer_core_3_support_build(4);
        Off_interatable();
    }
    public void Test_rocketCore3Legend() {
        Get_new_howitzer_core_3_legend_shark();
        Off_interatable();
    }
    /// <summary>
    /// Sub 1 tests call Get_new_howitzer_sub_1_1 with 1 and then 2 or 3.
    /// </summary>
    public void Test_rocketSub1_1() {
        Get_new_howitzer_sub_1_1(1);
        Get_new_howitzer_sub_1_1(2);
        Off_interatable();
    }
    public void Test_rocketSub1_2() {
        Get_new_howitzer_sub_1_1(1);
        Get_new_howitzer_sub_1_1(3);
        Off_interatable();
    }
    /// <summary>
    /// Sub 2 tests call Get_new_howitzer_sub_1_2 with 1 and then 2 or 3.
    /// </summary>
    public void Test_rocketSub2_1() {
        Get_new_howitzer_sub_1_2(1);
        Get_new_howitzer_sub_1_2(2);
        Off_interatable();
    }

    public void Test_rocketSub2_2() {
        Get_new_howitzer_sub_1_2(1);
        Get_new_howitzer_sub_1_2(3);
        Off_interatable();
    }
    #endregion
    #region windwhirl
    /// <summary>
    /// Whirlwind core tests use the same three-call chain and button lock.
    /// </summary>
    public void Test_whirlwind_core1Main() {
        Get_whirlwind_big_spin_core_1(1);
        Get_whirlwind_big_spin_core_1(UnityEngine.Random.Range(2, 4));
        Get_whirlwind_big_spin_core_1(4);
        Off_interatable();
    }
    public void Test_whirlwind_Core1Support() {
        Get_whirlwind_support_damage_core_1_support(1);
        Get_whirlwind_support_damage_core_1_support(UnityEngine.Random.Range(2, 4));
        Get_whirlwind_support_damage_core_1_support(4);
        Off_interatable();
    }
    public void Test_whirlwind_core1Legend() {
        Get_whirlwind_core_1_legend();
        Off_interatable();
    }
    public void Test_whirlwind_core2Main() {
        Get_whirlwind_highspeed_core_2(1);
        Get_whirlwind_highspeed_core_2(UnityEngine.Random.Range(2, 4));
        Get_whirlwind_highspeed_core_2(4);
        Off_interatable();
    }
    public void Test_whirlwind_core2Support() {
        Get_whirlwind_support_atk_speed_core_2_support(1);
        Get_whirlwind_support_atk_speed_core_2_support(UnityEngine.Random.Range(2, 4));
        Get_whirlwind_support_atk_speed_core_2_support(4);
        Off_interatable();
    }
    public void Test_whirlwind_core2Legend() {
        Get_whirlwind_core_2_legend();
        Off_interatable();
    }
    /// <summary>
    /// Test_whirlwind_core3Main drives Get_whirlwind_core3_support_mother_wind, and
    /// Test_whirlwind_core3Support drives Get_whirlwind_core3_hurricane.
    /// </summary>
    public void Test_whirlwind_core3Main() {
        Get_whirlwind_core3_support_mother_wind(1);
        Get_whirlwind_core3_support_mother_wind(UnityEngine.Random.Range(2, 4));
        Get_whirlwind_core3_support_mother_wind(4);
        Off_interatable();
    }
    public void Test_whirlwind_core3Support() {
        Get_whirlwind_core3_hurricane(1);
        Get_whirlwind_core3_hurricane(UnityEngine.Random.Range(2, 4));
        Get_whirlwind_core3_hurricane(4);
        Off_interatable();
    }
    public void Test_whirlwind_core3Legend() {
        Get_whirlwind_core_3_legend();
        Off_interatable();
    }
    /// <summary>
    /// The tail-wind tests take step 1, then step 2 here or step 3 in Test_whirlwind_sub1_2.
    /// </summary>
    public void Test_whirlwind_sub1_1() {
        Get_whirlwind_support_1_tailWind(1);
        Get_whirlwind_support_1_tailWind(2);
        Off_interatable();
    }
    public void Test_whirlwind_sub1_2() {
        Get_whirlwind_support_1_tailWind(1);
        Get_whirlwind_support_1_tailWind(3);
        Off_interatable();
    }
    /// <summary>
    /// The acceleration tests follow the same 1-then-2 and 1-then-3 split.
    /// </summary>
    public void Test_whirlwind_sub2_1() {
        Get_whirlwind_support_2_acceleration(1);
        Get_whirlwind_support_2_acceleration(2);
        Off_interatable();
    }

    public void Test_whirlwind_sub2_2() {
        Get_whirlwind_support_2_acceleration(1);
        Get_whirlwind_support_2_acceleration(3);
        Off_interatable();
    }
    #endregion
    #region laser
    /// <summary>
    /// The laser region has main and support chains for three cores but no legend or sub tests.
    /// </summary>
    public void Test_laser_core_1_main() {
        Get_laser_core_1_main(1);
        Get_laser_core_1_main(UnityEngine.Random.Range(2, 4));
        Get_laser_core_1_main(4);
        Off_interatable();
    }
    public void Test_laser_core_1_support() {
        Get_laser_core_1_support(1);
        Get_laser_core_1_support(UnityEngine.Random.Range(2, 4));
        Get_laser_core_1_support(4);
        Off_interatable();
    }
    public void Test_laser_core_2_main() {
        Get_laser_core_2_main(1);
        Get_laser_core_2_main(UnityEngine.Random.Range(2, 4));
        Get_laser_core_2_main(4);
        Off_interatable();
    }
    public void Test_laser_core_2_support() {
        Get_laser_core_2_support(1);
        Get_laser_core_2_support(UnityEngine.Random.Range(2, 4));
        Get_laser_core_2_support(4);
        Off_interatable();
    }

    public void Test_laser_core_3_main() {
        Get_laser_core_3_main(1);
        Get_laser_core_3_main(UnityEngine.Random.Range(2, 4));
        Get_laser_core_3_main(4);
        Off_interatable();
    }
    public void Test_laser_core_3_support() {
        Get_laser_core_3_support(1);
        Get_laser_core_3_support(UnityEngine.Random.Range(2, 4));
        Get_laser_core_3_support(4);
        Off_interatable();
    }
    #endregion
    #region hammer
    /// <summary>
    /// Hammer core tests use the same three-call chain for each core, with one legend call per
    /// core.
    /// </summary>
    public void Test_Hammer_core_1() {
        Get_hammer_Core_1(1);
        Get_hammer_Core_1(UnityEngine.Random.Range(2, 4));
        Get_hammer_Core_1(4);
        Off_interatable();
    }
    public void Test_Hammer_core_1_support() {
        Get_hammer_Core_1_support(1);
        Get_hammer_Core_1_support(UnityEngine.Random.Range(2, 4));
        Get_hammer_Core_1_support(4);
        Off_interatable();
    }
    public void Test_Hammer_core_1_legend() {
        Get_hammer_core_1_legend();
        Off_interatable();
    }
    public void Test_Hammer_core_2() {
        Get_hammer_Core_2(1);
        Get_hammer_Core_2(UnityEngine.Random.Range(2, 4));
        Get_hammer_Core_2(4);
        Off_interatable();
    }
    public void Test_Hammer_core_2_support() {
        Get_hammer_Core_2_support(1);
        Get_hammer_Core_2_support(UnityEngine.Random.Range(2, 4));
        Get_hammer_Core_2_support(4);
        Off_interatable();
    }
    public void Test_Hammer_core_2_legend() {
        Get_hammer_core_2_legend();
        Off_interatable();
    }

    public void Test_Hammer_core_3() {
        Get_hammer_Core_3(1);
        Get_hammer_Core_3(UnityEngine.Random.Range(2, 4));
        Get_hammer_Core_3(4);
        Off_interatable();
    }
    public void Test_Hammer_core_3_support() {
        Get_hammer_Core_3_support(1);
        Get_hammer_Core_3_support(UnityEngine.Random.Range(2, 4));
        Get_hammer_Core_3_support(4);
        Off_interatable();
    }
    public void Test_Hammer_core_3_legend() {
        Get_hammer_core_3_legend();
        Off_interatable();
    }
    /// <summary>
    /// The hammer support test names end in the second step they take: this one calls 1 then 2, and
    /// Test_hammer_support_1_3 calls 1 then 3.
    /// </summary>
    public void Test_hammer_support_1_2() {
        Get_hammer_sub_1(1);
        Get_hammer_sub_1(2);
        Off_interatable();
    }
    public void Test_hammer_support_1_3() {
        Get_hammer_sub_1(1);
        Get_hammer_sub_1(3);
        Off_interatable();
    }
    public void Test_hammer_support_2_2() {
        Get_hammer_sub_2(1);
        Get_hammer_sub_2(2);
        Off_interatable();
    }
    public void Test_hammer_support_2_3() {
        Get_hammer_sub_2(1);
        Get_hammer_sub_2(3);
        Off_interatable();
    }
    /// <summary>
    /// Unlike the other tests, this one does not call Off_interatable, so its button stays usable
    /// and each press calls Get_hammer_loop_1_parts again.
    /// </summary>
    public void Test_hammer_loop() {
        Get_hammer_loop_1_parts();
    }
    #endregion
    #region 07/08 addon test
    /// <summary>
    /// Each relic test reads a delegate from relic_functions by string key and invokes it with the
    /// player's GameObject. The key must match the one registered in relic_func_database. These
    /// tests do not lock their buttons, so every press invokes the relic again.
    /// </summary>
    public void Test_relic_0_superSian() { 
       relic_func_database.relic_functions[ "Super_sian" ](TopDown_custom_myCharacter.instance.gameObject);
    }
    public void Test_relic_1_praise_sun() { 
       relic_func_database.relic_functions[ "Praise_sun" ](TopDown_custom_myCharacter.instance.gameObject);
    }
    public void Test_relic_2_Steam_pack() {
       relic_func_database.relic_functions[ "Steam_pack" ](TopDown_custom_myCharacter.instance.gameObject);
    }
    public void Test_relic_3_Infinite_bandana() {
       relic_func_database.relic_functions[ "Infinite_bandana" ](TopDown_custom_myCharacter.instance.gameObject);
    }
    public void Test_relic_4_Doctor_eye() {
       relic_func_database.relic_functions[ "Doctor_eye" ](TopDown_custom_myCharacter.instance.gameObject);
    }
    public void Test_relic_5_Dia_pick() {
       relic_func_database.relic_functions[ "Dia_pick" ](TopDown_custom_myCharacter.instance.gameObject);
    }
    public void Test_relic_6_Green_hat_heart() {
       relic_func_database.relic_functions[ "Green_hat_heart" ](TopDown_custom_myCharacter.instance.gameObject);
    }
    public void Test_relic_7_Grow_up_pack() {
       relic_func_database.relic_functions[ "Grow_up_pack" ](TopDown_custom_myCharacter.instance.gameObject);
    }

    /// <summary>
    /// From this point the keys are Relic_N. The method-name suffix is only a label and plays no
    /// part in the lookup.
    /// </summary>
    public void Test_relic_8_projectileAmounts() {
       relic_func_database.relic_functions[ "Relic_8" ](TopDown_custom_myCharacter.instance.gameObject);
    }

    public void Test_relic_9_summonAmounts() {
       relic_func_database.relic_functions[ "Relic_9" ](TopDown_custom_myCharacter.instance.gameObject);
    }

    public void Test_relic_10_titan() {
       relic_func_database.relic_functions[ "Relic_10" ](TopDown_custom_myCharacter.instance.gameObject);
    }

    public void Test_relic_11_compression() {
       relic_func_database.relic_functions[ "Relic_11" ](TopDown_custom_myCharacter.instance.gameObject);
    }
    public void Test_relic_12_speed_loader() {
       relic_func_database.relic_functions[ "Relic_12" ](TopDown_custom_myCharacter.instance.gameObject);
    }

    public void Test_relic_13_dot_damage() {
       relic_func_database.relic_functions[ "Relic_13" ](TopDown_custom_myCharacter.instance.gameObject);
    }
    public void Test_relic_14_instant_damage() {
       relic_func_database.relic_functions[ "Relic_14" ](TopDown_custom_myCharacter.instance.gameObject);
    }
    public void Test_relic_15_weapon_upgrade() {
       relic_func_database.relic_functions[ "Relic_15" ](TopDown_custom_myCharacter.instance.gameObject);
    }
    public void Test_relic_16_all_damage() {
       relic_func_database.relic_functions[ "Relic_16" ](TopDown_custom_myCharacter.instance.gameObject);
    }

    public void Test_relic_17_sonic() {
       relic_func_database.relic_functions[ "Relic_17" ](TopDown_custom_myCharacter.instance.gameObject);
    }
    public void Test_relic_18_drain() {
       relic_func_database.relic_functions[ "Relic_18" ](TopDown_custom_myCharacter.instance.gameObject);
    }
    public void Test_relic_19_randomMachine() {
       relic_func_database.relic_functions[ "Relic_19" ](TopDown_custom_myCharacter.instance.gameObject);
    }
    public void Test_relic_20_ReloadShoot() {
       relic_func_database.relic_functions[ "Relic_20" ](TopDown_custom_myCharacter.instance.gameObject);
    }
    public void Test_relic_21_spellGem_eater() {
       relic_func_database.relic_functions[ "Relic_21" ](TopDown_custom_myCharacter.instance.gameObject);
    }

    public void Test_relic_22_extra_life() {
       relic_func_database.relic_functions[ "Relic_22" ](TopDown_custom_myCharacter.instance.gameObject);
    }
    public void Test_relic_23_tank_Dash() {
       relic_func_database.relic_functions[ "Relic_23" ](TopDown_custom_myCharacter.instance.gameObject);
    }
    public void Test_relic_24_loki_hat() {
       relic_func_database.relic_functions[ "Relic_24" ](TopDown_custom_myCharacter.instance.gameObject);
    }
    public void Test_relic_25_gold() {
       relic_func_database.relic_functions[ "Relic_25" ](TopDown_custom_myCharacter.instance.gameObject);
    }
    #endregion

    /// <summary>
    /// Toggles the panel using activeInHierarchy rather than activeSelf. If a parent is inactive,
    /// the panel reads as inactive, so each press calls SetActive(true) and it never gets switched
    /// off here.
    /// </summary>
    public void Addon_panel_opener() {
        if(!addon_panel.activeInHierarchy) { addon_panel.SetActive(true); }
        else { addon_panel.SetActive(false); }
    }

    /// <summary>
    /// Locks the selected button like Off_interatable but sets interactable without checking the
    /// component. The selected object must therefore carry a Button, or the assignment throws.
    /// </summary>
    public void Lock_Button() {
        var btn_gameObject = EventSystem.current.currentSelectedGameObject.GetComponent<Button>();
        btn_gameObject.interactable = false;
    }

}
