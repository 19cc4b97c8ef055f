/*
 * Turns on revive mark icons that match the player's spare lives, and hides one inner mark when a
 * life is spent.
 */
using Dorsatra.Roguelike.TopDown_Custom;
using System.Collections.Generic;
using UnityEngine;

public class ReviveMarkManager : MonoBehaviour
{
    public static ReviveMarkManager Instance;
    public GameObject[] reviveMarks;
    public GameObject[] insideMarks;
    protected List<GameObject> activatedMarks = new List<GameObject>();
    protected List<GameObject> activatedInsideMarks = new List<GameObject>();
    protected int initMarkCount;

    private void Awake()
    {
        Instance = this;
    }

    public void InitializeReviveMarks()
    {
        // Lives beyond the first each get a mark. For example, life 3 runs i = 0 and 1, enabling
        // two marks and raising initMarkCount to 2.
        for (int i = 0; i < TopDown_custom_myCharacter.instance.life - 1; i++)
        {
            reviveMarks[i].SetActive(true);
            insideMarks[i].SetActive(true);
            initMarkCount++;
        }
    }

    public void DisappearInsideMark()
    {
        // The index follows the current life count, so life 2 hides insideMarks[1].
        insideMarks[TopDown_custom_myCharacter.instance.life - 1].SetActive(false);
    }
}
