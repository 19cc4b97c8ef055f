/*
 * Swaps the loading-screen caption during a scene load: a localized "Try" line first, then a line
 * keyed by the target scene's name once the loading bar passes 80 percent.
 */
using UnityEngine;
using MoreMountains.Tools;
using TMPro;

public class Loading_action_manager : MonoBehaviour
{
    public MMSceneLoadingManager loading_manager;

    string try_text;
    string invade_txt;

    void Start()
    {
        if (Infinity_mode_data_manager.Instance != null)
        {
            try_text = Infinity_mode_data_manager.Instance.Get_localized_text("Loading_comment_DT", "Try");
            invade_txt = Infinity_mode_data_manager.Instance.Get_localized_text("Loading_comment_DT", loading_manager.load_scene);

            loading_manager.LoadingText.text = try_text;
        }
    }

    private void Update()
    {
        // invade_txt stays null without a data manager, so no swap happens; the Equals check stops
        // the text being reassigned every frame after the swap.
        if (invade_txt != null && !loading_manager.LoadingText.text.Equals(invade_txt) && loading_manager.Bar_fill_amount > 0.8f)
        {
            loading_manager.LoadingText.text = invade_txt;
        }
    }
}
