/*
 * Fills two string-keyed lookup tables with delegates to numbered upgrade methods, once for each
 * object of this class, in its constructor. Each key is a three-letter family prefix, an
 * underscore and a three-digit number, and in almost every entry that number matches the suffix of
 * the bound method. Callers fetch a delegate by code from upgrade_link_funcs and invoke it with a
 * Button, or fetch one from upgrade_for_soulcode_funcs and invoke it with no argument. Every code
 * in the second table is also a key in the first, bound to a method of the same name, so one code
 * reaches both overloads of that method.
 */
using MoreMountains.TopDownEngine;
using MoreMountains.Tools;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using UnityEngine.Serialization;

public partial class Functions_collector
{
    /// <summary>
    /// Maps an upgrade code to a handler that takes a Button. Lookups use the default string
    /// comparer, which is ordinal, so a code must match exactly, including case. Reading a code
    /// that was never added through the indexer throws KeyNotFoundException, while TryGetValue
    /// returns false. The field is public and not readonly, so other code can replace the whole
    /// table, or add and remove entries, after construction.
    /// </summary>
    public System.Collections.Generic.Dictionary<string,System.Action<Button>> upgrade_link_funcs = new System.Collections.Generic.Dictionary<string,System.Action<Button>> ();
    /// <summary>
    /// Maps a subset of the same codes to parameterless handlers. This Dictionary is created by a
    /// field initializer, so it already exists when the constructor body runs its Add calls. A code
    /// can be present in upgrade_link_funcs and absent here: most families register only 011, 021,
    /// 041 and 051, weapons add 071 and 081, and Duo and Scythe register none.
    /// </summary>
    public System.Collections.Generic.Dictionary<string,System.Action> upgrade_for_soulcode_funcs = new System.Collections.Generic.Dictionary<string,System.Action> ();
    /// <summary>
    /// Runs after both field initializers, so the two tables are empty but not null when the first
    /// Add call runs. Dictionary.Add throws ArgumentException for a key that is already present, so
    /// repeating a code within one table aborts construction. The same code may appear once in each
    /// table. The order of the calls changes only the insertion sequence, not what a lookup
    /// returns. Because the class is partial, no other part of it may declare a second
    /// parameterless constructor.
    /// </summary>
    public Functions_collector()
    {
        // Each method-group name here is converted to Action<Button>, so the compiler binds the
        // overload of that name that takes a single Button. This first block holds runs of four
        // codes at 011 to 014, 021 to 024, 041 to 044 and 051 to 054, plus the single codes 035
        // and 065, for eighteen entries. Most families below repeat this layout: Ice uses 047 in
        // place of 041, and Duo uses its own numbering.
        upgrade_link_funcs.Add("ACR_011", Addon_critical_011);
        upgrade_link_funcs.Add("ACR_012", Addon_critical_012);
        upgrade_link_funcs.Add("ACR_013", Addon_critical_013);
        upgrade_link_funcs.Add("ACR_014", Addon_critical_014);
        upgrade_link_funcs.Add("ACR_021", Addon_critical_021);
        upgrade_link_funcs.Add("ACR_022", Addon_critical_022);
        upgrade_link_funcs.Add("ACR_023", Addon_critical_023);
        upgrade_link_funcs.Add("ACR_024", Addon_critical_024);
        upgrade_link_funcs.Add("ACR_035", Addon_critical_035);
        upgrade_link_funcs.Add("ACR_041", Addon_critical_041);
        upgrade_link_funcs.Add("ACR_042", Addon_critical_042);
        upgrade_link_funcs.Add("ACR_043", Addon_critical_043);
        upgrade_link_funcs.Add("ACR_044", Addon_critical_044);
        upgrade_link_funcs.Add("ACR_051", Addon_critical_051);
        upgrade_link_funcs.Add("ACR_052", Addon_critical_052);
        upgrade_link_funcs.Add("ACR_053", Addon_critical_053);
        upgrade_link_funcs.Add("ACR_054", Addon_critical_054);
        upgrade_link_funcs.Add("ACR_065", Addon_critical_065);

		// The same method names, passed where an Action is expected, bind to a different overload,
		// one with no parameters, because a method group converts only to a delegate whose
		// parameter list matches. Here the critical family gets four soulcode codes, 011, 021, 041
		// and 051, each the first code of a run of four in the Button table above.
		upgrade_for_soulcode_funcs.Add("ACR_011", Addon_critical_011);
        upgrade_for_soulcode_funcs.Add("ACR_021", Addon_critical_021);
        upgrade_for_soulcode_funcs.Add("ACR_041", Addon_critical_041);
        upgrade_for_soulcode_funcs.Add("ACR_051", Addon_critical_051);
        
        // Second Button block for the critical family. Its keys are exactly 071 to 073, 087, 082,
        // 083, 091 to 093 and 101 to 103, twelve entries in all. The 087 entry is written ahead of
        // 082, which has no effect on lookups.
        upgrade_link_funcs.Add("ACR_071", Addon_critical_071);
        upgrade_link_funcs.Add("ACR_072", Addon_critical_072);
        upgrade_link_funcs.Add("ACR_073", Addon_critical_073);
        upgrade_link_funcs.Add("ACR_087", Addon_critical_087);
        upgrade_link_funcs.Add("ACR_082", Addon_critical_082);
        upgrade_link_funcs.Add("ACR_083", Addon_critical_083);
        upgrade_link_funcs.Add("ACR_091", Addon_critical_091);
        upgrade_link_funcs.Add("ACR_092", Addon_critical_092);
        upgrade_link_funcs.Add("ACR_093", Addon_critical_093);
        upgrade_link_funcs.Add("ACR_101", Addon_critical_101);
        upgrade_link_funcs.Add("ACR_102", Addon_critical_102);
        upgrade_link_funcs.Add("ACR_103", Addon_critical_103);

        // One code, 118, closes the critical family. That gives thirty-one Button entries against
        // four soulcode entries.
        upgrade_link_funcs.Add("ACR_118", Addon_critical_118);


        //Bolt
        upgrade_link_funcs.Add("ABO_011", Addon_bolt_011);
        // The bolt family binds ABO codes to Addon_bolt_ methods. Its first block matches the
        // critical layout exactly, eighteen entries from 011 to 065.
        upgrade_link_funcs.Add("ABO_012", Addon_bolt_012);
        upgrade_link_funcs.Add("ABO_013", Addon_bolt_013);
        upgrade_link_funcs.Add("ABO_014", Addon_bolt_014);
        upgrade_link_funcs.Add("ABO_021", Addon_bolt_021);
        upgrade_link_funcs.Add("ABO_022", Addon_bolt_022);
        upgrade_link_funcs.Add("ABO_023", Addon_bolt_023);
        upgrade_link_funcs.Add("ABO_024", Addon_bolt_024);
        upgrade_link_funcs.Add("ABO_035", Addon_bolt_035);
        upgrade_link_funcs.Add("ABO_041", Addon_bolt_041);
        upgrade_link_funcs.Add("ABO_042", Addon_bolt_042);
        upgrade_link_funcs.Add("ABO_043", Addon_bolt_043);
        upgrade_link_funcs.Add("ABO_044", Addon_bolt_044);
        upgrade_link_funcs.Add("ABO_051", Addon_bolt_051);
        upgrade_link_funcs.Add("ABO_052", Addon_bolt_052);
        upgrade_link_funcs.Add("ABO_053", Addon_bolt_053);
        upgrade_link_funcs.Add("ABO_054", Addon_bolt_054);
        upgrade_link_funcs.Add("ABO_065", Addon_bolt_065);

        // Bolt's soulcode codes mirror critical's, 011, 021, 041 and 051. Invoking one of these
        // delegates calls the parameterless Addon_bolt_ overload, not the Button overload.
        upgrade_for_soulcode_funcs.Add("ABO_011", Addon_bolt_011);
        upgrade_for_soulcode_funcs.Add("ABO_021", Addon_bolt_021);
        upgrade_for_soulcode_funcs.Add("ABO_041", Addon_bolt_041);
        upgrade_for_soulcode_funcs.Add("ABO_051", Addon_bolt_051);

        // Unlike critical's, bolt's second block has no 071 to 073. It starts at 087 and then
        // covers 082, 083, 091 to 093 and 101 to 103, nine entries.
        upgrade_link_funcs.Add("ABO_087", Addon_bolt_087);
        upgrade_link_funcs.Add("ABO_082", Addon_bolt_082);
        upgrade_link_funcs.Add("ABO_083", Addon_bolt_083);
        upgrade_link_funcs.Add("ABO_091", Addon_bolt_091);
        upgrade_link_funcs.Add("ABO_092", Addon_bolt_092);
        upgrade_link_funcs.Add("ABO_093", Addon_bolt_093);
        upgrade_link_funcs.Add("ABO_101", Addon_bolt_101);
        upgrade_link_funcs.Add("ABO_102", Addon_bolt_102);
        upgrade_link_funcs.Add("ABO_103", Addon_bolt_103);

        // Bolt registers 128 at the point where the critical, ice, remote bomb, poison and drone
        // families register 118.
        upgrade_link_funcs.Add("ABO_128", Addon_bolt_128);

        // In these three entries the key and the method suffix differ: ABO_131 runs
        // Addon_bolt_111, ABO_132 runs Addon_bolt_112 and ABO_133 runs Addon_bolt_113. Callers see
        // only the key, and no ABO_111 to ABO_113 key is registered, so these three methods can be
        // reached through the tables only by the 13x codes. Bolt totals thirty-one Button entries.
        upgrade_link_funcs.Add("ABO_131", Addon_bolt_111);
        upgrade_link_funcs.Add("ABO_132", Addon_bolt_112);
        upgrade_link_funcs.Add("ABO_133", Addon_bolt_113);


        //Ice
        upgrade_link_funcs.Add("AIC_011", Addon_ice_011);
        // The ice family binds AIC codes to Addon_ice_ methods and follows the critical layout
        // except in one slot.
        upgrade_link_funcs.Add("AIC_012", Addon_ice_012);
        upgrade_link_funcs.Add("AIC_013", Addon_ice_013);
        upgrade_link_funcs.Add("AIC_014", Addon_ice_014);
        upgrade_link_funcs.Add("AIC_021", Addon_ice_021);
        upgrade_link_funcs.Add("AIC_022", Addon_ice_022);
        upgrade_link_funcs.Add("AIC_023", Addon_ice_023);
        upgrade_link_funcs.Add("AIC_024", Addon_ice_024);
        upgrade_link_funcs.Add("AIC_035", Addon_ice_035);
        // Ice registers 047 where the other families register 041. It is written first in its run,
        // ahead of 042 to 044. No AIC_041 key exists, so a lookup for this slot must use AIC_047.
        upgrade_link_funcs.Add("AIC_047", Addon_ice_047);
        upgrade_link_funcs.Add("AIC_042", Addon_ice_042);
        upgrade_link_funcs.Add("AIC_043", Addon_ice_043);
        upgrade_link_funcs.Add("AIC_044", Addon_ice_044);
        upgrade_link_funcs.Add("AIC_051", Addon_ice_051);
        upgrade_link_funcs.Add("AIC_052", Addon_ice_052);
        upgrade_link_funcs.Add("AIC_053", Addon_ice_053);
        upgrade_link_funcs.Add("AIC_054", Addon_ice_054);
        upgrade_link_funcs.Add("AIC_065", Addon_ice_065);

        upgrade_for_soulcode_funcs.Add("AIC_011", Addon_ice_011);
        upgrade_for_soulcode_funcs.Add("AIC_021", Addon_ice_021);
        // For ice, the soulcode slot that is 041 elsewhere is 047, the same code as in the Button
        // table, so that one code again reaches both overloads of a single method name.
        upgrade_for_soulcode_funcs.Add("AIC_047", Addon_ice_047);
        upgrade_for_soulcode_funcs.Add("AIC_051", Addon_ice_051);
        
        // Ice's second block has the same twelve codes as critical's: 071 to 073, 087, 082, 083,
        // 091 to 093 and 101 to 103.
        upgrade_link_funcs.Add("AIC_071", Addon_ice_071);
        upgrade_link_funcs.Add("AIC_072", Addon_ice_072);
        upgrade_link_funcs.Add("AIC_073", Addon_ice_073);
        upgrade_link_funcs.Add("AIC_087", Addon_ice_087);
        upgrade_link_funcs.Add("AIC_082", Addon_ice_082);
        upgrade_link_funcs.Add("AIC_083", Addon_ice_083);
        upgrade_link_funcs.Add("AIC_091", Addon_ice_091);
        upgrade_link_funcs.Add("AIC_092", Addon_ice_092);
        upgrade_link_funcs.Add("AIC_093", Addon_ice_093);
        upgrade_link_funcs.Add("AIC_101", Addon_ice_101);
        upgrade_link_funcs.Add("AIC_102", Addon_ice_102);
        upgrade_link_funcs.Add("AIC_103", Addon_ice_103);

        // As with critical, 118 closes the ice family, for thirty-one Button entries and four
        // soulcode entries.
        upgrade_link_funcs.Add("AIC_118", Addon_ice_118);


        //RemoteBomb
        upgrade_link_funcs.Add("ARE_011", Addon_remote_bomb_011);
        // The remote bomb family binds ARE codes to Addon_remote_bomb_ methods, with the same
        // eighteen-entry first block as critical.
        upgrade_link_funcs.Add("ARE_012", Addon_remote_bomb_012);
        upgrade_link_funcs.Add("ARE_013", Addon_remote_bomb_013);
        upgrade_link_funcs.Add("ARE_014", Addon_remote_bomb_014);
        upgrade_link_funcs.Add("ARE_021", Addon_remote_bomb_021);
        upgrade_link_funcs.Add("ARE_022", Addon_remote_bomb_022);
        upgrade_link_funcs.Add("ARE_023", Addon_remote_bomb_023);
        upgrade_link_funcs.Add("ARE_024", Addon_remote_bomb_024);
        upgrade_link_funcs.Add("ARE_035", Addon_remote_bomb_035);
        upgrade_link_funcs.Add("ARE_041", Addon_remote_bomb_041);
        upgrade_link_funcs.Add("ARE_042", Addon_remote_bomb_042);
        upgrade_link_funcs.Add("ARE_043", Addon_remote_bomb_043);
        upgrade_link_funcs.Add("ARE_044", Addon_remote_bomb_044);
        upgrade_link_funcs.Add("ARE_051", Addon_remote_bomb_051);
        upgrade_link_funcs.Add("ARE_052", Addon_remote_bomb_052);
        upgrade_link_funcs.Add("ARE_053", Addon_remote_bomb_053);
        upgrade_link_funcs.Add("ARE_054", Addon_remote_bomb_054);
        upgrade_link_funcs.Add("ARE_065", Addon_remote_bomb_065);

        // Remote bomb gets four soulcode codes again. Each named method must also have a
        // parameterless overload, or the conversion to Action fails to compile.
        upgrade_for_soulcode_funcs.Add("ARE_011", Addon_remote_bomb_011);
        upgrade_for_soulcode_funcs.Add("ARE_021", Addon_remote_bomb_021);
        upgrade_for_soulcode_funcs.Add("ARE_041", Addon_remote_bomb_041);
        upgrade_for_soulcode_funcs.Add("ARE_051", Addon_remote_bomb_051);
        
        // Remote bomb's second block has the same twelve codes as critical and ice, 071 through
        // 103.
        upgrade_link_funcs.Add("ARE_071", Addon_remote_bomb_071);
        upgrade_link_funcs.Add("ARE_072", Addon_remote_bomb_072);
        upgrade_link_funcs.Add("ARE_073", Addon_remote_bomb_073);
        upgrade_link_funcs.Add("ARE_087", Addon_remote_bomb_087);
        upgrade_link_funcs.Add("ARE_082", Addon_remote_bomb_082);
        upgrade_link_funcs.Add("ARE_083", Addon_remote_bomb_083);
        upgrade_link_funcs.Add("ARE_091", Addon_remote_bomb_091);
        upgrade_link_funcs.Add("ARE_092", Addon_remote_bomb_092);
        upgrade_link_funcs.Add("ARE_093", Addon_remote_bomb_093);
        upgrade_link_funcs.Add("ARE_101", Addon_remote_bomb_101);
        upgrade_link_funcs.Add("ARE_102", Addon_remote_bomb_102);
        upgrade_link_funcs.Add("ARE_103", Addon_remote_bomb_103);

        // The single code 118 ends the remote bomb entries.
        upgrade_link_funcs.Add("ARE_118", Addon_remote_bomb_118);


        //Poison
        upgrade_link_funcs.Add("APO_011", Addon_poison_011);
        // The poison family binds APO codes to Addon_poison_ methods and repeats the first-block
        // layout. Keys from different families never clash even when their numbers match, because
        // the prefix is part of the key string.
        upgrade_link_funcs.Add("APO_012", Addon_poison_012);
        upgrade_link_funcs.Add("APO_013", Addon_poison_013);
        upgrade_link_funcs.Add("APO_014", Addon_poison_014);
        upgrade_link_funcs.Add("APO_021", Addon_poison_021);
        upgrade_link_funcs.Add("APO_022", Addon_poison_022);
        upgrade_link_funcs.Add("APO_023", Addon_poison_023);
        upgrade_link_funcs.Add("APO_024", Addon_poison_024);
        upgrade_link_funcs.Add("APO_035", Addon_poison_035);
        upgrade_link_funcs.Add("APO_041", Addon_poison_041);
        upgrade_link_funcs.Add("APO_042", Addon_poison_042);
        upgrade_link_funcs.Add("APO_043", Addon_poison_043);
        upgrade_link_funcs.Add("APO_044", Addon_poison_044);
        upgrade_link_funcs.Add("APO_051", Addon_poison_051);
        upgrade_link_funcs.Add("APO_052", Addon_poison_052);
        upgrade_link_funcs.Add("APO_053", Addon_poison_053);
        upgrade_link_funcs.Add("APO_054", Addon_poison_054);
        upgrade_link_funcs.Add("APO_065", Addon_poison_065);

        // Poison registers the same four soulcode codes as the other addon families.
        upgrade_for_soulcode_funcs.Add("APO_011", Addon_poison_011);
        upgrade_for_soulcode_funcs.Add("APO_021", Addon_poison_021);
        upgrade_for_soulcode_funcs.Add("APO_041", Addon_poison_041);
        upgrade_for_soulcode_funcs.Add("APO_051", Addon_poison_051);

        // Poison's second block has the same twelve codes as critical's.
        upgrade_link_funcs.Add("APO_071", Addon_poison_071);
        upgrade_link_funcs.Add("APO_072", Addon_poison_072);
        upgrade_link_funcs.Add("APO_073", Addon_poison_073);
        upgrade_link_funcs.Add("APO_087", Addon_poison_087);
        upgrade_link_funcs.Add("APO_082", Addon_poison_082);
        upgrade_link_funcs.Add("APO_083", Addon_poison_083);
        upgrade_link_funcs.Add("APO_091", Addon_poison_091);
        upgrade_link_funcs.Add("APO_092", Addon_poison_092);
        upgrade_link_funcs.Add("APO_093", Addon_poison_093);
        upgrade_link_funcs.Add("APO_101", Addon_poison_101);
        upgrade_link_funcs.Add("APO_102", Addon_poison_102);
        upgrade_link_funcs.Add("APO_103", Addon_poison_103);

        // The closing 118 entry for poison.
        upgrade_link_funcs.Add("APO_118", Addon_poison_118);


        //Drone
        upgrade_link_funcs.Add("ADR_011", Addon_Drone_011);
        // The drone family binds ADR codes to Addon_Drone_ methods. The capital D is part of the
        // method name, since C# names are case sensitive. The codes follow the critical layout.
        upgrade_link_funcs.Add("ADR_012", Addon_Drone_012);
        upgrade_link_funcs.Add("ADR_013", Addon_Drone_013);
        upgrade_link_funcs.Add("ADR_014", Addon_Drone_014);
        upgrade_link_funcs.Add("ADR_021", Addon_Drone_021);
        upgrade_link_funcs.Add("ADR_022", Addon_Drone_022);
        upgrade_link_funcs.Add("ADR_023", Addon_Drone_023);
        upgrade_link_funcs.Add("ADR_024", Addon_Drone_024);
        upgrade_link_funcs.Add("ADR_035", Addon_Drone_035);
        upgrade_link_funcs.Add("ADR_041", Addon_Drone_041);
        upgrade_link_funcs.Add("ADR_042", Addon_Drone_042);
        upgrade_link_funcs.Add("ADR_043", Addon_Drone_043);
        upgrade_link_funcs.Add("ADR_044", Addon_Drone_044);
        upgrade_link_funcs.Add("ADR_051", Addon_Drone_051);
        upgrade_link_funcs.Add("ADR_052", Addon_Drone_052);
        upgrade_link_funcs.Add("ADR_053", Addon_Drone_053);
        upgrade_link_funcs.Add("ADR_054", Addon_Drone_054);
        upgrade_link_funcs.Add("ADR_065", Addon_Drone_065);

        // Drone's soulcode codes are 011, 021, 041 and 051, each also a key in the Button table
        // above.
        upgrade_for_soulcode_funcs.Add("ADR_011", Addon_Drone_011);
        upgrade_for_soulcode_funcs.Add("ADR_021", Addon_Drone_021);
        upgrade_for_soulcode_funcs.Add("ADR_041", Addon_Drone_041);
        upgrade_for_soulcode_funcs.Add("ADR_051", Addon_Drone_051);

        // Drone's twelve-code second block is numbered the same as critical's.
        upgrade_link_funcs.Add("ADR_071", Addon_Drone_071);
        upgrade_link_funcs.Add("ADR_072", Addon_Drone_072);
        upgrade_link_funcs.Add("ADR_073", Addon_Drone_073);
        upgrade_link_funcs.Add("ADR_087", Addon_Drone_087);
        upgrade_link_funcs.Add("ADR_082", Addon_Drone_082);
        upgrade_link_funcs.Add("ADR_083", Addon_Drone_083);
        upgrade_link_funcs.Add("ADR_091", Addon_Drone_091);
        upgrade_link_funcs.Add("ADR_092", Addon_Drone_092);
        upgrade_link_funcs.Add("ADR_093", Addon_Drone_093);
        upgrade_link_funcs.Add("ADR_101", Addon_Drone_101);
        upgrade_link_funcs.Add("ADR_102", Addon_Drone_102);
        upgrade_link_funcs.Add("ADR_103", Addon_Drone_103);

        // The code 118 closes the drone family, the last addon family with soulcode entries.
        upgrade_link_funcs.Add("ADR_118", Addon_Drone_118);


        //Duo
        upgrade_link_funcs.Add("ADU_016", Addon_duo_016);
        // Duo codes step by ten from 016 to 186, eighteen codes that all end in 6. None of them is
        // added to upgrade_for_soulcode_funcs, so a soulcode lookup of any ADU code finds nothing,
        // and TryGetValue returns false.
        upgrade_link_funcs.Add("ADU_026", Addon_duo_026);
        upgrade_link_funcs.Add("ADU_036", Addon_duo_036);
        upgrade_link_funcs.Add("ADU_046", Addon_duo_046);
        upgrade_link_funcs.Add("ADU_056", Addon_duo_056);
        upgrade_link_funcs.Add("ADU_066", Addon_duo_066);
        upgrade_link_funcs.Add("ADU_076", Addon_duo_076);
        upgrade_link_funcs.Add("ADU_086", Addon_duo_086);
        upgrade_link_funcs.Add("ADU_096", Addon_duo_096);
        upgrade_link_funcs.Add("ADU_106", Addon_duo_106);
        upgrade_link_funcs.Add("ADU_116", Addon_duo_116);
        upgrade_link_funcs.Add("ADU_126", Addon_duo_126);
        upgrade_link_funcs.Add("ADU_136", Addon_duo_136);
        upgrade_link_funcs.Add("ADU_146", Addon_duo_146);
        upgrade_link_funcs.Add("ADU_156", Addon_duo_156);
        upgrade_link_funcs.Add("ADU_166", Addon_duo_166);
        upgrade_link_funcs.Add("ADU_176", Addon_duo_176);
        upgrade_link_funcs.Add("ADU_186", Addon_duo_186);


        //Howitzer
        upgrade_link_funcs.Add("WRO_011", Weapon_howitzer_011);
        // The weapon families use a W-prefixed code and Weapon_ methods. Howitzer uses the same
        // eighteen-entry first block as the addons.
        upgrade_link_funcs.Add("WRO_012", Weapon_howitzer_012);
        upgrade_link_funcs.Add("WRO_013", Weapon_howitzer_013);
        upgrade_link_funcs.Add("WRO_014", Weapon_howitzer_014);
        upgrade_link_funcs.Add("WRO_021", Weapon_howitzer_021);
        upgrade_link_funcs.Add("WRO_022", Weapon_howitzer_022);
        upgrade_link_funcs.Add("WRO_023", Weapon_howitzer_023);
        upgrade_link_funcs.Add("WRO_024", Weapon_howitzer_024);
        upgrade_link_funcs.Add("WRO_035", Weapon_howitzer_035);
        upgrade_link_funcs.Add("WRO_041", Weapon_howitzer_041);
        upgrade_link_funcs.Add("WRO_042", Weapon_howitzer_042);
        upgrade_link_funcs.Add("WRO_043", Weapon_howitzer_043);
        upgrade_link_funcs.Add("WRO_044", Weapon_howitzer_044);
        upgrade_link_funcs.Add("WRO_051", Weapon_howitzer_051);
        upgrade_link_funcs.Add("WRO_052", Weapon_howitzer_052);
        upgrade_link_funcs.Add("WRO_053", Weapon_howitzer_053);
        upgrade_link_funcs.Add("WRO_054", Weapon_howitzer_054);
        upgrade_link_funcs.Add("WRO_065", Weapon_howitzer_065);

        // Weapons register six soulcode codes instead of four: the addon four plus 071 and 081.
        upgrade_for_soulcode_funcs.Add("WRO_011", Weapon_howitzer_011);
        upgrade_for_soulcode_funcs.Add("WRO_021", Weapon_howitzer_021);
        upgrade_for_soulcode_funcs.Add("WRO_041", Weapon_howitzer_041);
        upgrade_for_soulcode_funcs.Add("WRO_051", Weapon_howitzer_051);
        // The codes 071 and 081 go into the soulcode table before their Button entries further
        // down. That order has no effect, because the two tables are separate and neither is read
        // during construction.
        upgrade_for_soulcode_funcs.Add("WRO_071", Weapon_howitzer_071);
        upgrade_for_soulcode_funcs.Add("WRO_081", Weapon_howitzer_081);

        // The weapon second block differs from the addons'. It holds 071 to 074, 081 to 084, 095,
        // 101 to 103 and 111 to 113, fifteen entries, with no 087 and no 091 to 093.
        upgrade_link_funcs.Add("WRO_071", Weapon_howitzer_071);
        upgrade_link_funcs.Add("WRO_072", Weapon_howitzer_072);
        upgrade_link_funcs.Add("WRO_073", Weapon_howitzer_073);
        upgrade_link_funcs.Add("WRO_074", Weapon_howitzer_074);
        upgrade_link_funcs.Add("WRO_081", Weapon_howitzer_081);
        upgrade_link_funcs.Add("WRO_082", Weapon_howitzer_082);
        upgrade_link_funcs.Add("WRO_083", Weapon_howitzer_083);
        upgrade_link_funcs.Add("WRO_084", Weapon_howitzer_084);
        upgrade_link_funcs.Add("WRO_095", Weapon_howitzer_095);
        upgrade_link_funcs.Add("WRO_101", Weapon_howitzer_101);
        upgrade_link_funcs.Add("WRO_102", Weapon_howitzer_102);
        upgrade_link_funcs.Add("WRO_103", Weapon_howitzer_103);
        upgrade_link_funcs.Add("WRO_111", Weapon_howitzer_111);
        upgrade_link_funcs.Add("WRO_112", Weapon_howitzer_112);
        upgrade_link_funcs.Add("WRO_113", Weapon_howitzer_113);

        // Howitzer ends with four codes stepping by ten, 128 to 158. That gives thirty-seven
        // Button entries (18 + 15 + 4) and six soulcode entries.
        upgrade_link_funcs.Add("WRO_128", Weapon_howitzer_128);
        upgrade_link_funcs.Add("WRO_138", Weapon_howitzer_138);
        upgrade_link_funcs.Add("WRO_148", Weapon_howitzer_148);
        upgrade_link_funcs.Add("WRO_158", Weapon_howitzer_158);


        //Gun
        upgrade_link_funcs.Add("WGU_011", Weapon_gun_011);
        // The gun family binds WGU codes to Weapon_gun_ methods and repeats howitzer's numbering
        // in every block.
        upgrade_link_funcs.Add("WGU_012", Weapon_gun_012);
        upgrade_link_funcs.Add("WGU_013", Weapon_gun_013);
        upgrade_link_funcs.Add("WGU_014", Weapon_gun_014);
        upgrade_link_funcs.Add("WGU_021", Weapon_gun_021);
        upgrade_link_funcs.Add("WGU_022", Weapon_gun_022);
        upgrade_link_funcs.Add("WGU_023", Weapon_gun_023);
        upgrade_link_funcs.Add("WGU_024", Weapon_gun_024);
        upgrade_link_funcs.Add("WGU_035", Weapon_gun_035);
        upgrade_link_funcs.Add("WGU_041", Weapon_gun_041);
        upgrade_link_funcs.Add("WGU_042", Weapon_gun_042);
        upgrade_link_funcs.Add("WGU_043", Weapon_gun_043);
        upgrade_link_funcs.Add("WGU_044", Weapon_gun_044);
        upgrade_link_funcs.Add("WGU_051", Weapon_gun_051);
        upgrade_link_funcs.Add("WGU_052", Weapon_gun_052);
        upgrade_link_funcs.Add("WGU_053", Weapon_gun_053);
        upgrade_link_funcs.Add("WGU_054", Weapon_gun_054);
        upgrade_link_funcs.Add("WGU_065", Weapon_gun_065);

        // Gun has the same six soulcode codes as howitzer, ending with 071 and 081.
        upgrade_for_soulcode_funcs.Add("WGU_011", Weapon_gun_011);
        upgrade_for_soulcode_funcs.Add("WGU_021", Weapon_gun_021);
        upgrade_for_soulcode_funcs.Add("WGU_041", Weapon_gun_041);
        upgrade_for_soulcode_funcs.Add("WGU_051", Weapon_gun_051);
        upgrade_for_soulcode_funcs.Add("WGU_071", Weapon_gun_071);
        upgrade_for_soulcode_funcs.Add("WGU_081", Weapon_gun_081);

        // Gun's fifteen-code second block matches howitzer's.
        upgrade_link_funcs.Add("WGU_071", Weapon_gun_071);
        upgrade_link_funcs.Add("WGU_072", Weapon_gun_072);
        upgrade_link_funcs.Add("WGU_073", Weapon_gun_073);
        upgrade_link_funcs.Add("WGU_074", Weapon_gun_074);
        upgrade_link_funcs.Add("WGU_081", Weapon_gun_081);
        upgrade_link_funcs.Add("WGU_082", Weapon_gun_082);
        upgrade_link_funcs.Add("WGU_083", Weapon_gun_083);
        upgrade_link_funcs.Add("WGU_084", Weapon_gun_084);
        upgrade_link_funcs.Add("WGU_095", Weapon_gun_095);
        upgrade_link_funcs.Add("WGU_101", Weapon_gun_101);
        upgrade_link_funcs.Add("WGU_102", Weapon_gun_102);
        upgrade_link_funcs.Add("WGU_103", Weapon_gun_103);
        upgrade_link_funcs.Add("WGU_111", Weapon_gun_111);
        upgrade_link_funcs.Add("WGU_112", Weapon_gun_112);
        upgrade_link_funcs.Add("WGU_113", Weapon_gun_113);

        // Gun's four closing codes, 128, 138, 148 and 158.
        upgrade_link_funcs.Add("WGU_128", Weapon_gun_128);
        upgrade_link_funcs.Add("WGU_138", Weapon_gun_138);
        upgrade_link_funcs.Add("WGU_148", Weapon_gun_148);
        upgrade_link_funcs.Add("WGU_158", Weapon_gun_158);


        //Whirlwind
        upgrade_link_funcs.Add("WWH_011", Weapon_whirlwind_011);
        // The whirlwind family binds WWH codes to Weapon_whirlwind_ methods and again follows
        // howitzer in all its blocks.
        upgrade_link_funcs.Add("WWH_012", Weapon_whirlwind_012);
        upgrade_link_funcs.Add("WWH_013", Weapon_whirlwind_013);
        upgrade_link_funcs.Add("WWH_014", Weapon_whirlwind_014);
        upgrade_link_funcs.Add("WWH_021", Weapon_whirlwind_021);
        upgrade_link_funcs.Add("WWH_022", Weapon_whirlwind_022);
        upgrade_link_funcs.Add("WWH_023", Weapon_whirlwind_023);
        upgrade_link_funcs.Add("WWH_024", Weapon_whirlwind_024);
        upgrade_link_funcs.Add("WWH_035", Weapon_whirlwind_035);
        upgrade_link_funcs.Add("WWH_041", Weapon_whirlwind_041);
        upgrade_link_funcs.Add("WWH_042", Weapon_whirlwind_042);
        upgrade_link_funcs.Add("WWH_043", Weapon_whirlwind_043);
        upgrade_link_funcs.Add("WWH_044", Weapon_whirlwind_044);
        upgrade_link_funcs.Add("WWH_051", Weapon_whirlwind_051);
        upgrade_link_funcs.Add("WWH_052", Weapon_whirlwind_052);
        upgrade_link_funcs.Add("WWH_053", Weapon_whirlwind_053);
        upgrade_link_funcs.Add("WWH_054", Weapon_whirlwind_054);
        upgrade_link_funcs.Add("WWH_065", Weapon_whirlwind_065);

        // Whirlwind has six soulcode codes, each bound to the parameterless overload.
        upgrade_for_soulcode_funcs.Add("WWH_011", Weapon_whirlwind_011);
        upgrade_for_soulcode_funcs.Add("WWH_021", Weapon_whirlwind_021);
        upgrade_for_soulcode_funcs.Add("WWH_041", Weapon_whirlwind_041);
        upgrade_for_soulcode_funcs.Add("WWH_051", Weapon_whirlwind_051);
        upgrade_for_soulcode_funcs.Add("WWH_071", Weapon_whirlwind_071);
        upgrade_for_soulcode_funcs.Add("WWH_081", Weapon_whirlwind_081);
        
        // Whirlwind's second block holds fifteen codes, from 071 to 113.
        upgrade_link_funcs.Add("WWH_071", Weapon_whirlwind_071);
        upgrade_link_funcs.Add("WWH_072", Weapon_whirlwind_072);
        upgrade_link_funcs.Add("WWH_073", Weapon_whirlwind_073);
        upgrade_link_funcs.Add("WWH_074", Weapon_whirlwind_074);
        upgrade_link_funcs.Add("WWH_081", Weapon_whirlwind_081);
        upgrade_link_funcs.Add("WWH_082", Weapon_whirlwind_082);
        upgrade_link_funcs.Add("WWH_083", Weapon_whirlwind_083);
        upgrade_link_funcs.Add("WWH_084", Weapon_whirlwind_084);
        upgrade_link_funcs.Add("WWH_095", Weapon_whirlwind_095);
        upgrade_link_funcs.Add("WWH_101", Weapon_whirlwind_101);
        upgrade_link_funcs.Add("WWH_102", Weapon_whirlwind_102);
        upgrade_link_funcs.Add("WWH_103", Weapon_whirlwind_103);
        upgrade_link_funcs.Add("WWH_111", Weapon_whirlwind_111);
        upgrade_link_funcs.Add("WWH_112", Weapon_whirlwind_112);
        upgrade_link_funcs.Add("WWH_113", Weapon_whirlwind_113);

        // Four closing codes, which bring whirlwind to thirty-seven Button entries.
        upgrade_link_funcs.Add("WWH_128", Weapon_whirlwind_128);
        upgrade_link_funcs.Add("WWH_138", Weapon_whirlwind_138);
        upgrade_link_funcs.Add("WWH_148", Weapon_whirlwind_148);
        upgrade_link_funcs.Add("WWH_158", Weapon_whirlwind_158);


        //Laser
        upgrade_link_funcs.Add("WLA_011", Weapon_laser_011);
        // The laser family binds WLA codes to Weapon_laser_ methods with the standard weapon first
        // block.
        upgrade_link_funcs.Add("WLA_012", Weapon_laser_012);
        upgrade_link_funcs.Add("WLA_013", Weapon_laser_013);
        upgrade_link_funcs.Add("WLA_014", Weapon_laser_014);
        upgrade_link_funcs.Add("WLA_021", Weapon_laser_021);
        upgrade_link_funcs.Add("WLA_022", Weapon_laser_022);
        upgrade_link_funcs.Add("WLA_023", Weapon_laser_023);
        upgrade_link_funcs.Add("WLA_024", Weapon_laser_024);
        upgrade_link_funcs.Add("WLA_035", Weapon_laser_035);
        upgrade_link_funcs.Add("WLA_041", Weapon_laser_041);
        upgrade_link_funcs.Add("WLA_042", Weapon_laser_042);
        upgrade_link_funcs.Add("WLA_043", Weapon_laser_043);
        upgrade_link_funcs.Add("WLA_044", Weapon_laser_044);
        upgrade_link_funcs.Add("WLA_051", Weapon_laser_051);
        upgrade_link_funcs.Add("WLA_052", Weapon_laser_052);
        upgrade_link_funcs.Add("WLA_053", Weapon_laser_053);
        upgrade_link_funcs.Add("WLA_054", Weapon_laser_054);
        upgrade_link_funcs.Add("WLA_065", Weapon_laser_065);

        // Laser has the six weapon soulcode codes, 011, 021, 041, 051, 071 and 081.
        upgrade_for_soulcode_funcs.Add("WLA_011", Weapon_laser_011);
        upgrade_for_soulcode_funcs.Add("WLA_021", Weapon_laser_021);
        upgrade_for_soulcode_funcs.Add("WLA_041", Weapon_laser_041);
        upgrade_for_soulcode_funcs.Add("WLA_051", Weapon_laser_051);
        upgrade_for_soulcode_funcs.Add("WLA_071", Weapon_laser_071);
        upgrade_for_soulcode_funcs.Add("WLA_081", Weapon_laser_081);

        // Laser's fifteen-code second block matches the other weapons'.
        upgrade_link_funcs.Add("WLA_071", Weapon_laser_071);
        upgrade_link_funcs.Add("WLA_072", Weapon_laser_072);
        upgrade_link_funcs.Add("WLA_073", Weapon_laser_073);
        upgrade_link_funcs.Add("WLA_074", Weapon_laser_074);
        upgrade_link_funcs.Add("WLA_081", Weapon_laser_081);
        upgrade_link_funcs.Add("WLA_082", Weapon_laser_082);
        upgrade_link_funcs.Add("WLA_083", Weapon_laser_083);
        upgrade_link_funcs.Add("WLA_084", Weapon_laser_084);
        upgrade_link_funcs.Add("WLA_095", Weapon_laser_095);
        upgrade_link_funcs.Add("WLA_101", Weapon_laser_101);
        upgrade_link_funcs.Add("WLA_102", Weapon_laser_102);
        upgrade_link_funcs.Add("WLA_103", Weapon_laser_103);
        upgrade_link_funcs.Add("WLA_111", Weapon_laser_111);
        upgrade_link_funcs.Add("WLA_112", Weapon_laser_112);
        upgrade_link_funcs.Add("WLA_113", Weapon_laser_113);

        // Laser's closing codes, 128 to 158.
        upgrade_link_funcs.Add("WLA_128", Weapon_laser_128);
        upgrade_link_funcs.Add("WLA_138", Weapon_laser_138);
        upgrade_link_funcs.Add("WLA_148", Weapon_laser_148);
        upgrade_link_funcs.Add("WLA_158", Weapon_laser_158);


        //Hammer
        upgrade_link_funcs.Add("WHA_011", Weapon_hammer_011);
        // The hammer family binds WHA codes to Weapon_hammer_ methods and follows the same weapon
        // layout.
        upgrade_link_funcs.Add("WHA_012", Weapon_hammer_012);
        upgrade_link_funcs.Add("WHA_013", Weapon_hammer_013);
        upgrade_link_funcs.Add("WHA_014", Weapon_hammer_014);
        upgrade_link_funcs.Add("WHA_021", Weapon_hammer_021);
        upgrade_link_funcs.Add("WHA_022", Weapon_hammer_022);
        upgrade_link_funcs.Add("WHA_023", Weapon_hammer_023);
        upgrade_link_funcs.Add("WHA_024", Weapon_hammer_024);
        upgrade_link_funcs.Add("WHA_035", Weapon_hammer_035);
        upgrade_link_funcs.Add("WHA_041", Weapon_hammer_041);
        upgrade_link_funcs.Add("WHA_042", Weapon_hammer_042);
        upgrade_link_funcs.Add("WHA_043", Weapon_hammer_043);
        upgrade_link_funcs.Add("WHA_044", Weapon_hammer_044);
        upgrade_link_funcs.Add("WHA_051", Weapon_hammer_051);
        upgrade_link_funcs.Add("WHA_052", Weapon_hammer_052);
        upgrade_link_funcs.Add("WHA_053", Weapon_hammer_053);
        upgrade_link_funcs.Add("WHA_054", Weapon_hammer_054);
        upgrade_link_funcs.Add("WHA_065", Weapon_hammer_065);

        // Hammer has the same six soulcode codes as the other weapons.
        upgrade_for_soulcode_funcs.Add("WHA_011", Weapon_hammer_011);
        upgrade_for_soulcode_funcs.Add("WHA_021", Weapon_hammer_021);
        upgrade_for_soulcode_funcs.Add("WHA_041", Weapon_hammer_041);
        upgrade_for_soulcode_funcs.Add("WHA_051", Weapon_hammer_051);
        upgrade_for_soulcode_funcs.Add("WHA_071", Weapon_hammer_071);
        upgrade_for_soulcode_funcs.Add("WHA_081", Weapon_hammer_081);

        // Hammer's fifteen-code second block, 071 to 113.
        upgrade_link_funcs.Add("WHA_071", Weapon_hammer_071);
        upgrade_link_funcs.Add("WHA_072", Weapon_hammer_072);
        upgrade_link_funcs.Add("WHA_073", Weapon_hammer_073);
        upgrade_link_funcs.Add("WHA_074", Weapon_hammer_074);
        upgrade_link_funcs.Add("WHA_081", Weapon_hammer_081);
        upgrade_link_funcs.Add("WHA_082", Weapon_hammer_082);
        upgrade_link_funcs.Add("WHA_083", Weapon_hammer_083);
        upgrade_link_funcs.Add("WHA_084", Weapon_hammer_084);
        upgrade_link_funcs.Add("WHA_095", Weapon_hammer_095);
        upgrade_link_funcs.Add("WHA_101", Weapon_hammer_101);
        upgrade_link_funcs.Add("WHA_102", Weapon_hammer_102);
        upgrade_link_funcs.Add("WHA_103", Weapon_hammer_103);
        upgrade_link_funcs.Add("WHA_111", Weapon_hammer_111);
        upgrade_link_funcs.Add("WHA_112", Weapon_hammer_112);
        upgrade_link_funcs.Add("WHA_113", Weapon_hammer_113);

        // Hammer's four closing codes, for thirty-seven Button entries.
        upgrade_link_funcs.Add("WHA_128", Weapon_hammer_128);
        upgrade_link_funcs.Add("WHA_138", Weapon_hammer_138);
        upgrade_link_funcs.Add("WHA_148", Weapon_hammer_148);
        upgrade_link_funcs.Add("WHA_158", Weapon_hammer_158);


        //Scythe
        upgrade_link_funcs.Add("WSC_011", Weapon_scythe_011);
        // The scythe family binds WSC codes to Weapon_scythe_ methods with the usual weapon first
        // block. Unlike the other five weapons, it registers nothing in
        // upgrade_for_soulcode_funcs.
        upgrade_link_funcs.Add("WSC_012", Weapon_scythe_012);
        upgrade_link_funcs.Add("WSC_013", Weapon_scythe_013);
        upgrade_link_funcs.Add("WSC_014", Weapon_scythe_014);
        upgrade_link_funcs.Add("WSC_021", Weapon_scythe_021);
        upgrade_link_funcs.Add("WSC_022", Weapon_scythe_022);
        upgrade_link_funcs.Add("WSC_023", Weapon_scythe_023);
        upgrade_link_funcs.Add("WSC_024", Weapon_scythe_024);
        upgrade_link_funcs.Add("WSC_035", Weapon_scythe_035);
        upgrade_link_funcs.Add("WSC_041", Weapon_scythe_041);
        upgrade_link_funcs.Add("WSC_042", Weapon_scythe_042);
        upgrade_link_funcs.Add("WSC_043", Weapon_scythe_043);
        upgrade_link_funcs.Add("WSC_044", Weapon_scythe_044);
        upgrade_link_funcs.Add("WSC_051", Weapon_scythe_051);
        upgrade_link_funcs.Add("WSC_052", Weapon_scythe_052);
        upgrade_link_funcs.Add("WSC_053", Weapon_scythe_053);
        upgrade_link_funcs.Add("WSC_054", Weapon_scythe_054);
        upgrade_link_funcs.Add("WSC_065", Weapon_scythe_065);

        // Scythe's second block has the same fifteen codes as the other weapons.
        upgrade_link_funcs.Add("WSC_071", Weapon_scythe_071);
        upgrade_link_funcs.Add("WSC_072", Weapon_scythe_072);
        upgrade_link_funcs.Add("WSC_073", Weapon_scythe_073);
        upgrade_link_funcs.Add("WSC_074", Weapon_scythe_074);
        upgrade_link_funcs.Add("WSC_081", Weapon_scythe_081);
        upgrade_link_funcs.Add("WSC_082", Weapon_scythe_082);
        upgrade_link_funcs.Add("WSC_083", Weapon_scythe_083);
        upgrade_link_funcs.Add("WSC_084", Weapon_scythe_084);
        upgrade_link_funcs.Add("WSC_095", Weapon_scythe_095);
        upgrade_link_funcs.Add("WSC_101", Weapon_scythe_101);
        upgrade_link_funcs.Add("WSC_102", Weapon_scythe_102);
        upgrade_link_funcs.Add("WSC_103", Weapon_scythe_103);
        upgrade_link_funcs.Add("WSC_111", Weapon_scythe_111);
        upgrade_link_funcs.Add("WSC_112", Weapon_scythe_112);
        upgrade_link_funcs.Add("WSC_113", Weapon_scythe_113);

        // Scythe closes with 128 only, without 138 to 158, for thirty-four Button entries. This is
        // the constructor's last statement, so both tables are complete once it returns.
        upgrade_link_funcs.Add("WSC_128", Weapon_scythe_128);
    }



}
