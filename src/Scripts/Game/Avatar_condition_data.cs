/*
 * Maps each avatar name to a predicate that decides, from saved progress read through ES3, whether
 * that avatar is unlocked. A caller looks up a name in avatar_open_conditions and invokes the
 * Func. Every call reads the save data again, so the answer reflects the current save rather than
 * a cached result. Several entries always return true, so those avatars are open from the start.
 */
using System.Collections.Generic;
using System;

public class Avatar_condition_data
{

    /// <summary>
    /// The keys are case-sensitive strings and do not always match the predicate names, so look up
    /// the function by its key, not by its name. For example, "Bunny" is checked by
    /// Sandring_Full_power_condition.
    /// </summary>
    public static Dictionary<String, Func<bool>> avatar_open_conditions = new Dictionary<string, Func<bool>>
    {
        { "Doctor" , Doctor_condition},
        { "Ninja" , Ninja_parasol_secret_condition},
        { "Shinobi" , Shinobi_condition},
        { "Mech_mouse" , Mech_mouse_condition},
        { "Bunny" , Sandring_Full_power_condition},
        { "Sparrow" , Chicken_condition},
        { "Maid" , Maid_condition},
        { "Nerd" ,Nerd_Ranger_Full_power_condition},
        { "Cheese" , Cheese_Spark_secret_item_condition},
        { "Fish" , Fish_condition},
        { "Skul" , Skul_condition},
        { "Angel" , Angel_condition},
        { "Demon" , Demon_condition},
        { "Sigekun" , Sigekun_condition},
        { "Ice_queen" , Ice_queen_condition},
        { "Bee" , Bee_lormevan_secret_condition },
    };

    public static List<string> unlocked_avatar_list = new List<string>();

    private static bool Ninja_parasol_secret_condition()
    {
        return ES3.Load<bool>("Parasol_find_secret_item");
    }

    private static bool Shinobi_condition()
    {
        // The check is inclusive, so exactly 30 dodges is enough.
        return ES3.Load<int>("Dodge_count") >= 30;
    }

    private static bool Mech_mouse_condition()
    {
        // The check is strict, so a saved count of 3 fails and 4 passes.
        return ES3.Load<int>("Player_total_session_count") > 3;
    }

    private static bool Bee_lormevan_secret_condition()
    {
        return ES3.Load<bool>("Lormevan_find_secret_item");
    }

    private static bool Cheese_Spark_secret_item_condition()
    {
        return ES3.Load<bool>("Spark_find_secret_item");
    }

    private static bool Chicken_condition()
    {
        return ES3.Load<bool>("Chicken_two_legend");
    }

    private static bool Lormevan_secret_item_condition()
    {
        return ES3.Load<bool>("Lormevan_find_secret_item");
    }

    /// <summary>
    /// Any one of four saved facts unlocks this avatar. For example, Parasol_opened_security_level
    /// = 7 passes on its own. A level of exactly 6 passes only together with a saved first clear.
    /// </summary>
    private static bool Maid_condition()
    {
        bool parasol_first_clear = ES3.Load<bool>("Parasol_security_level_6_first_clear");
        bool spark_first_clear = ES3.Load<bool>("Spark_security_level_6_first_clear");
        int reached_parasol = ES3.Load<int>("Parasol_opened_security_level");
        int reached_spark = ES3.Load<int>("Spark_opened_security_level");

        return parasol_first_clear||spark_first_clear||reached_parasol>6||reached_spark>6;
    }

    private static bool Doctor_condition()
    {
        return ES3.Load<bool>("Doctor_no_spell");
    }

    private static bool Sandring_Full_power_condition()
    {
        return ES3.Load<bool>("First_boss_kill_Bunny_canon_hard");
    }

    private static bool Nerd_Ranger_Full_power_condition()
    {
        // An opened Spark level of 10 passes and 9 does not, unless the hard Ranger kill flag is
        // set.
        return ES3.Load<int>("Spark_opened_security_level") > 9 || ES3.Load<bool>("First_boss_kill_Ranger_hard");
    }

    private static bool Fish_condition()
    {
        return true;
    }

    private static bool Skul_condition()
    {
        // The threshold is strict, so Spark level 13 qualifies and 12 does not, unless the hard
        // BF_arm kill flag is saved.
        return ES3.Load<bool>("First_boss_kill_BF_arm_hard")||ES3.Load<int>("Spark_opened_security_level") > 12;
    }

    private static bool Angel_condition()
    {
        return true;
    }

    private static bool Demon_condition()
    {
        return true;
    }

    private static bool Sigekun_condition()
    {
        return true;
    }

    private static bool Ice_queen_condition()
    {
        return true;
    }


}
