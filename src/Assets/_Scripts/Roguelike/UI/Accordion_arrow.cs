/*
 * Each frame reads whether item idx in the accordion's DataSource is open, so idx must be a valid
 * index.
 */
using UnityEngine;

public class Accordion_arrow : MonoBehaviour
{
    public UIWidgets.Accordion accordion;
    public int idx;
    public bool is_use_flip = true;
    public Vector3 nomal_value;
    public Vector3 flip_value;

    private void Update()
    {
        if (accordion.DataSource[idx].Open)
        {
            return;
        }
    }
}
