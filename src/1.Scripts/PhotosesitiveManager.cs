/*
 * Shows a photosensitivity warning before the title screen the first time this runs in a process,
 * then passes control to the title manager. On that first view it waits one second and falls back
 * to the system language if none is set. It then fades the panel in over one second, holds it for
 * three seconds and fades it out over 1.5 seconds before calling StartTitle. Later views skip the
 * warning and start the title after 0.1 seconds.
 */
using Dorsatra.Roguelike.TopDown_Custom;
using DarkTonic.MasterAudio;
using DG.Tweening;
using MoreMountains.Tools;
using PixelCrushers.DialogueSystem;
using Steamworks;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class PhotosesitiveManager : MonoBehaviour
{
    /// <summary>
    /// Static, so it keeps its value across scene loads and the warning appears once per run.
    /// </summary>
    public static bool isFirstView = true;
    public CanvasGroup canvasGroup;
    public Text_localizer title;
    public Text_localizer text;
    public Infinite_title_manager title_manager;
    private void Start()
    {
        StartCoroutine(PhotosesitiveWarningCo());
    }
    IEnumerator PhotosesitiveWarningCo()
    {
        if (isFirstView)
        {
            yield return new WaitForSeconds(1f);
            if (string.IsNullOrEmpty(Settings_static_data.lang))
            {
                Settings_static_data.lang = Application.systemLanguage.ToString();
            }
            canvasGroup.DOFade(1f, 1f).SetEase(Ease.Linear).onComplete += () =>
            {
                canvasGroup.DOFade(0f, 1.5f).SetEase(Ease.Linear).SetDelay(3f).onComplete += () =>
                {
                    title_manager.StartTitle();
                };
            };
            // Localizing here relies on the language having been filled in above, because an empty
            // value would leave nothing to pick the text by.
            title.Set_localized_text();
            text.Set_localized_text();
            isFirstView = false;
        }
        else
        {
            yield return new WaitForSeconds(0.1f);
            title_manager.StartTitle();
        }
    }
}
