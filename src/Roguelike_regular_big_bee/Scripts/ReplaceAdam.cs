/*
 * On start, reads the saved "Ending_fake" quest state through ES3. Unless it is Active, it hides
 * adam and the original scarecrow and shows the replacement NPC.
 */
using Dorsatra.Roguelike.TopDown_Custom;
using PixelCrushers.DialogueSystem;
using UnityEngine;

public class ReplaceAdam : MonoBehaviour
{
    public GameObject adam;
    public GameObject originScarecrow;
    public GameObject replaceNPC;

    void Start()
    {
        if (ES3.Load<QuestState>("Ending_fake") != QuestState.Active)
        {
            adam.SetActive(false);
            originScarecrow.SetActive(false);
            replaceNPC.SetActive(true);
        }
    }
}
