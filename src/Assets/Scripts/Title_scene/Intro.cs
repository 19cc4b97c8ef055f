/*
 * Waits the intro timeline's full duration and starts a 0.3-second linear fade. It waits that same
 * 0.3 seconds, then loads the Parasol scene through Loading_scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using MoreMountains.Tools;
using MoreMountains.Feedbacks;
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine.Playables;


public class Intro : MonoBehaviour
{
    public PlayableDirector intro_animation;
    void Start()
    {
        StartCoroutine(Game_start_coroutine("Parasol"));
    }

    protected IEnumerator Game_start_coroutine(string sceneName)
    {
        yield return new WaitForSeconds((float)intro_animation.duration);
        // 페이드 아웃 되기 전까지 대기좀
        MMFadeInEvent.Trigger(0.3f, new MMTweenType(MMTween.MMTweenCurve.LinearTween));
        yield return new WaitForSeconds(0.3f); 
        MMSceneLoadingManager.LoadScene(sceneName, "Loading_scene");
    }
   
}

/// <summary>
/// Pairs a content name with its lock flag, marked Serializable.
/// </summary>
[Serializable]
public class Content_lock{
    public string content_name;
    public bool is_content_lock;
}
