/*
 * Helpers for a spark gate. They play the named MasterAudio open and close sounds, forward item
 * layer switches to the Defense_map_game_manager, and move this sprite between the Above and
 * Default sorting layers.
 */
using UnityEngine;


public class ChangeSortingLayer : MonoBehaviour
{
    private SpriteRenderer spriteRenderer;

    public Defense_map_game_manager spark_manager;

    void Start()
    {
        spriteRenderer = GetComponent<SpriteRenderer>();
    }

    public void PlayOpenSound()
    {
        DarkTonic.MasterAudio.MasterAudio.PlaySoundAndForget("SparkGateOpen");
    }

    public void PlayCloseSound()
    {
        DarkTonic.MasterAudio.MasterAudio.PlaySoundAndForget("SparkGateClose");
    }

    public void TranslateItemLayersDefault()
    {
        spark_manager.TranslateDefaultLayer();
    }

    public void TranslateItemLayersAbove()
    {
        spark_manager.TranslateAboveLayer();
    }

    /// <summary>
    /// This uses the renderer cached in Start, so layer switches need Start to have run.
    /// </summary>
    public void ChangeLayerToAdove()
    {
        spriteRenderer.sortingLayerName = "Above";
    }

    public void ChangeLayerToDefault()
    {
        spriteRenderer.sortingLayerName = "Default";
    }
}
