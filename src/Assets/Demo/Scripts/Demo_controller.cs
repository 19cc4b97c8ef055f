/*
 * Waits for the infinity-mode manager to start and then stop spawning. It then kills every
 * Enemy-tagged object that has a Health, shows the end panel and pauses the game. Go_to_title
 * undoes that pause and loads scene 0.
 */
using MoreMountains.TopDownEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using MoreMountains.Tools; 
public class Demo_controller : MonoBehaviour
{
    public GameObject demo_end_panel; 
    private void Start()
    {
        StartCoroutine(Demo_quit_coroutine());
    }

    IEnumerator Demo_quit_coroutine()
    {
        while (Infinity_mode_game_manager.instance.is_spawning == false)
            yield return null;

        // Lets one more frame pass after spawning begins before it starts waiting for spawning to
        // end.
        yield return null;

        while (Infinity_mode_game_manager.instance.is_spawning)
            yield return null;
        
        GameObject[] gameObjects = GameObject.FindGameObjectsWithTag("Enemy");

        for(int i = 0; i< gameObjects.Length; i++)
        {
            if (gameObjects[i].GetComponent<Health>() != null)
                gameObjects[i].GetComponent<Health>().Kill();
        }
        demo_end_panel.SetActive(true);
        MMPersistentSingleton<GameManager>.Instance.Pause(PauseMethods.NoPauseMenu);
    }
    public void Go_to_title()
    {
        // Unpauses with the same NoPauseMenu method the coroutine used to pause, before leaving
        // the scene.
        MMPersistentSingleton<GameManager>.Instance.UnPause(PauseMethods.NoPauseMenu);
        SceneManager.LoadScene(0);
    }
}
