/*
 * Keeps a set of UseOnButtonActivated components from being activated while the game is paused.
 * Start fills the array from the scene if the inspector left it empty. Update then sets
 * CanActivate on all of them only when the pause state changes, with is_active remembering the
 * last state written.
 */
using MoreMountains.Tools;
using MoreMountains.TopDownEngine;
using PixelCrushers.DialogueSystem.TopDownEngineSupport;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Button_activation_manager : MonoBehaviour
{
    public UseOnButtonActivated[] btn_activates;

    // Start is called before the first frame update
    void Start()
    {
        if (btn_activates == null || btn_activates.Length == 0)
        {
            btn_activates = FindObjectsOfType<UseOnButtonActivated>();
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (GameManager.Instance.Paused && is_active)
        {
            for (int i = 0; i < btn_activates.Length; i++)
            {
                btn_activates[i].CanActivate = false;
            }

            is_active = false;
        }
        else if (!GameManager.Instance.Paused && !is_active)
        {
            for (int i = 0; i < btn_activates.Length; i++)
            {
                btn_activates[i].CanActivate = true;
            }

            is_active = true;
        }
    }

    /// <summary>
    /// Starts true, so a paused first frame disables every entry, while an unpaused first frame
    /// changes nothing.
    /// </summary>
    protected bool is_active = true;
}
