/*
 * Enables this button once, the first time both linked addon buttons are found non-interactable.
 */
using UnityEngine;
using UnityEngine.UI;

public class AddonTestChecker : MonoBehaviour
{
    Button thisButton;
    public Button addonA;
    public Button addonB;
    public bool isActivate;

    private void Awake()
    {
        thisButton = GetComponent<Button>();
    }

    public void ActiveSpecialAddon()
    {
        if (addonA && addonB)
        {
            // The isActivate latch makes this fire only once, and nothing here disables the button
            // again.
            if (!addonA.interactable && !addonB.interactable && !isActivate)
            {
                isActivate = true;
                thisButton.interactable = true;
            }
        }

    }
}
