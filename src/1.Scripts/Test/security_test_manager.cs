/*
 * Inspector button that overwrites the security levels of the currently selected map. The keys are
 * prefixed with the name saved under "Selected_map". It saves the opened, current and last-opened
 * levels, then reloads the save data so the change takes effect.
 */
using Cinemachine;
using MoreMountains.Tools;
using MoreMountains.TopDownEngine;
using UnityEngine;

public class Security_test_manager : MMMonoBehaviour
{
    [MMInspectorButton("Set_security_levels")]
    public bool set_security_level_button;

    public int set_opened_security_level = 1;
    public int set_security_level = 1;

    public void Set_security_levels()
    {
        var map = ES3.Load<string>("Selected_map");

        ES3.Save<int>($"{map}_opened_security_level", set_opened_security_level);
        ES3.Save<int>($"{map}_security_level", set_security_level);

        if (!ES3.KeyExists($"{map}_last_opened_security_level"))
        {
            ES3.Save($"{map}_last_opened_security_level", 1);
        }
        ES3.Save($"{map}_last_opened_security_level", set_opened_security_level);
        Infinity_mode_data_manager.Instance.Load_save_datas();
    }
}
