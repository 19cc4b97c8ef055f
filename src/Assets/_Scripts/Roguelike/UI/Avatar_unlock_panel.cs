/*
 * Shows newly unlocked avatars one at a time. On enable it shakes the panel, shows the localized
 * name and image of the first entry in unlock_avatar_names, pauses the game and starts
 * Check_input. Each interact press or left click, accepted no sooner than input_interval after the
 * previous one, moves to the next avatar. After the last one it unpauses and deactivates the
 * panel, and OnDisable clears both lists, so the list must be filled again, non-empty, before each
 * enable.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using MoreMountains.Tools;
using MoreMountains.TopDownEngine;
using TMPro;
using UnityEngine.UI;

public class Avatar_unlock_panel : MonoBehaviour
{
    public Image avatar_image;
    public TextMeshProUGUI avatar_name_txt;
    public List<string> unlock_avatar_names = new List<string>();
    public float input_interval = 0.5f;
    protected int depth;
    private void OnEnable()
    {
        CombatFomulas.Shake_scale_unscaled(this.gameObject, Vector3.one, 0.1f, 1.1f);

        // depth is the number of avatars left, counting the one on screen.
        depth = unlock_avatar_names.Count;

        C_Avatar_name_DT D = C_Avatar_name_DT.GetEntity(unlock_avatar_names[0]);

        avatar_name_txt.text = Infinity_mode_data_manager.instance.Get_localized_text("Avatar_name_DT", D.F_name);
        avatar_image.sprite = D.F_s_avatar_image;

        StartCoroutine(Check_input());

        GameManager.Instance.Pause(PauseMethods.NoPauseMenu);
    }

    private void OnDisable()
    {
        unlock_avatar_names.Clear();
        Avatar_condition_data.unlocked_avatar_list.Clear();
    }

    IEnumerator Check_input()
    {
        // Realtime waits ignore Time.timeScale. The first wait also keeps the input that opened
        // the panel from skipping the first avatar.
        yield return new WaitForSecondsRealtime(input_interval);
        while (depth > 0)
        {
            if (Input.GetButtonDown("Player1_Interact") || Input.GetMouseButtonDown(0))
            {
                depth--;
                if (depth > 0)
                {
                    // Index Count - depth: with 3 names, the first press leaves depth 2 and shows
                    // index 1, the next shows index 2, and the third press ends the loop.
                    C_Avatar_name_DT D = C_Avatar_name_DT.GetEntity(unlock_avatar_names[unlock_avatar_names.Count - depth]);

                    avatar_name_txt.text = Infinity_mode_data_manager.instance.Get_localized_text("Avatar_name_DT", D.F_name);
                    avatar_image.sprite = D.F_s_avatar_image;

                    yield return new WaitForSecondsRealtime(input_interval);
                }
            }
            // Yields one frame per check, so input is polled every frame.
            yield return null;
        }
        GameManager.Instance.UnPause(PauseMethods.NoPauseMenu);
        this.gameObject.SetActive(false);
    }
}
