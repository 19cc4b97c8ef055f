/*
 * Every shoot_time seconds, activates one random plane from dodoes and draws the next interval
 * between min_time and max_time. The first plane appears after 3 seconds.
 */
using System.Collections.Generic;
using UnityEngine;

public class Dodo_airplane_spawn : MonoBehaviour
{
    public List<GameObject> dodoes;
    public float min_time;
    public float max_time;
    private float shoot_time = 3;
    private float timer;
    
    
    void Update()
    {
        timer += Time.deltaTime;
        if (timer >= shoot_time)
        {
            shoot_time = UnityEngine.Random.Range(min_time, max_time);
            // If the chosen plane is already active, SetActive does nothing and that tick passes
            // with no new flight.
            dodoes[UnityEngine.Random.Range(0, dodoes.Count)].SetActive(true);
            timer = 0;
        }
    }
}
