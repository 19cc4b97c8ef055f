/*
 * Debug panel actions for testing levels and enemies. Dropdowns pick which prebuilt level object
 * to show and which enemy prefab to spawn, buttons clear enemies or reset everything, and the
 * minus and plus keys damage or heal every Enemy-tagged object by 10.
 */
using UnityEngine;
using TMPro;
using MoreMountains.TopDownEngine;

public class Level_and_AI_test_manager : MonoBehaviour
{
    public TMP_Dropdown level_dropdown;
    public TMP_Dropdown enemy_dropdown;

    public GameObject[] levels;
    public GameObject[] enemies;

    public Transform spawn_point;

    public void Open_panel(GameObject panel)
    {
        panel.SetActive(true);
        panel.GetComponent<CanvasGroup>().alpha = 1;
    }

    public void Close_panel(GameObject panel)
    {
        panel.GetComponent<CanvasGroup>().alpha = 0;
        panel.SetActive(false);
    }

    //Level 생성
    public void Create_level()
    {
        // A dropdown index past the end of the array leaves the scene unchanged; otherwise only
        // the chosen level stays active.
        if (levels.Length <= level_dropdown.value) return;

        for (int i = 0; i < levels.Length; ++i)
        {
            levels[i].SetActive(false);
        }
        levels[level_dropdown.value].SetActive(true);
    }

    //적 생성
    public void Create_enemy()
    {
        if (enemies.Length <= enemy_dropdown.value) return;

        GameObject player = GameObject.FindGameObjectWithTag("Player");

        // Enemies spawn only while a Player-tagged object exists, and they appear at spawn_point,
        // not near the player.
        if (player == null) return;

        GameObject enemy = Instantiate(enemies[enemy_dropdown.value], spawn_point.position, Quaternion.identity);
    }

    //적 제거
    public void Clear_enemies()
    {
        // Destroys every Enemy-tagged object, including ones not created from this panel.
        GameObject[] enemies = GameObject.FindGameObjectsWithTag("Enemy");

        foreach (GameObject enemy in enemies)
        {
            Destroy(enemy);
        }
    }

    //전부 리셋
    public void All_reset()
    {
        for (int i = 0; i < levels.Length; ++i)
        {
            levels[i].SetActive(false);
        }

        GameObject[] enemies = GameObject.FindGameObjectsWithTag("Enemy");

        foreach (GameObject enemy in enemies)
        {
            Destroy(enemy);
        }
    }

    protected void Update()
    {
        if (Input.GetKeyDown(KeyCode.Minus))
        {
            GameObject[] enemies = GameObject.FindGameObjectsWithTag("Enemy");

            foreach (GameObject enemy in enemies)
            {
                Health health = enemy.GetComponent<Health>();
                // Deals 10 damage with this object as instigator; every Enemy-tagged object is
                // expected to carry a Health component.
                health.Damage(10, gameObject, 0.1f, 0.1f, Vector3.zero);
            }
            // Returning here means a single frame handles only one of the two keys.
            return;
        }

        if (Input.GetKeyDown(KeyCode.Plus))
        {
            GameObject[] enemies = GameObject.FindGameObjectsWithTag("Enemy");

            foreach (GameObject enemy in enemies)
            {
                Health health = enemy.GetComponent<Health>();
                // Adds health by writing CurrentHealth directly instead of calling a Health
                // method.
                health.CurrentHealth += 10;
            }
        }
    }
}
