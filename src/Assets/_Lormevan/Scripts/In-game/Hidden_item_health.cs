/*
 * Health component for a hidden destructible item whose discovery is remembered in Easy Save under
 * hidden_key_code. On enable it deactivates itself if that key is already saved as true, so found
 * items stay gone. On Kill it records the find once and, for three specific keys, tries to unlock
 * a matching avatar. It then always runs the base Kill.
 */
using MoreMountains.Tools;
using UnityEngine;

public class Hidden_item_health : TopDown_custom_health
{
    public string hidden_key_code;

   
    protected override void Awake()
    {
        base.Awake();

        

    }

    protected override void OnEnable()
    {
        base.OnEnable();

        if(ES3.KeyExists(hidden_key_code))
        {
            // The saved flag is only honored while an Infinity_mode_data_manager instance exists.
            if(Infinity_mode_data_manager.Instance)
            {
                if (ES3.Load<bool>(hidden_key_code) == true)
                gameObject.SetActive(false);
            }
            
        }
        
    }

    public override void Kill()
    {
        if (hidden_key_code != null)
        {
            // The default of false treats a missing key as not yet found, so the unlock logic runs
            // only the first time this key is killed.
            if (ES3.Load<bool>(hidden_key_code, false) == false)
            {
                ES3.Save<bool>(hidden_key_code, true);


                // Each case follows one pattern. If the avatar's open-condition delegate returns
                // true, the avatar is still saved as locked and it is not yet in the unlocked
                // list, then it is saved as unlocked, a notice is shown and it is added to the
                // list. The list check prevents a duplicate notice. Other keys only save the found
                // flag.
                switch (hidden_key_code)
                {
                    case "Parasol_find_secret_item":
                        if (Avatar_condition_data.avatar_open_conditions["Ninja"].Invoke())
                        {

                            if (ES3.Load<bool>("Ninja_locked") == true && Avatar_condition_data.unlocked_avatar_list.Contains("Ninja") == false)
                            {
                                ES3.Save<bool>("Ninja_locked", false);
                                Infinity_mode_game_manager.instance.Open_avatar_unlock_notice("Ninja");
                                Avatar_condition_data.unlocked_avatar_list.Add("Ninja");
                            }

                        }

                        break;
                            
                        case "Spark_find_secret_item":
                            if (Avatar_condition_data.avatar_open_conditions["Cheese"].Invoke())
                            {

                                if (ES3.Load<bool>("Cheese_locked") == true && Avatar_condition_data.unlocked_avatar_list.Contains("Cheese") == false)
                                {
                                    ES3.Save<bool>("Cheese_locked", false);
                                    Infinity_mode_game_manager.instance.Open_avatar_unlock_notice("Cheese");
                                    Avatar_condition_data.unlocked_avatar_list.Add("Cheese");
                                }

                            }

                            break;

                        case "Lormevan_find_secret_item":
                            if (Avatar_condition_data.avatar_open_conditions["Bee"].Invoke())
                            {

                                if (ES3.Load<bool>("Bee_locked") == true && Avatar_condition_data.unlocked_avatar_list.Contains("Bee") == false)
                                {
                                    ES3.Save<bool>("Bee_locked", false);
                                    Infinity_mode_game_manager.instance.Open_avatar_unlock_notice("Bee");
                                    Avatar_condition_data.unlocked_avatar_list.Add("Bee");
                                }

                            }

                            break;
                }
            }
        }

        base.Kill();
    }
}
