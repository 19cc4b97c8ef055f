/*
 * Fires embedded lasers from this object for laser_time seconds, spaced around a direction aimed
 * at the player when the attack starts. Each frame the whole fan turns by rot_speed degrees per
 * second. Every laser also gets its new start point, direction, lifetime and length pushed into
 * it.
 */
using System.Collections;
using System.Collections.Generic;
using MoreMountains.Tools;
using UnityEngine;

public class Enemy_laser_controller : MonoBehaviour
{
    public Enemy_embedded_laser[] lasers;
    public float laser_time = 5f;
    public float rot_speed = 20f;
    public float laser_offset = 1f;
    public float laser_length = 10f;
    private void Start()
    {
    }

    public void Laser_on()
    {
        StartCoroutine(Laser_coroutine());
    }

    private IEnumerator Laser_coroutine()
    {
        List<float> angles = new List<float>();
        angles.Add(0f);
        // Two lasers get 0° and 180°, and three get 0°, 120° and 240°; any other count gets only
        // the 0° entry.
        switch (lasers.Length)
        {
            case 2:
                angles.Add(180f);
                break;
            case 3:
                angles.Add(120f);
                angles.Add(240f);
                break;
        }
        

        var player = GameObject.FindGameObjectWithTag("Player").transform;
        var base_dir = (Vector2)player.transform.position - (Vector2)this.transform.position;
        base_dir.Normalize();

        float timer = 0f;
        float rot = 0f;

        for (int i = 0; i < lasers.Length; i++)
        {
            // Enabling first lets each laser's OnEnable run; the LifeTime it computes there is
            // then replaced by laser_time in the loop.
            lasers[i].gameObject.SetActive(true);
        }
        
        while (timer < laser_time)
        {

            
            Vector3 apply_base_dir = Quaternion.AngleAxis(rot , Vector3.forward) * base_dir;
            for (int i = 0; i < lasers.Length; i++)
            {
                Vector3 apply_differ = Quaternion.AngleAxis(angles[i], Vector3.forward) * apply_base_dir;
                lasers[i].Set_controlled_info(this.transform.position + apply_differ * laser_offset, apply_differ);
                lasers[i].LifeTime = laser_time;
                lasers[i].distance = laser_length;
            }
            
            timer += Time.deltaTime;
            // With rot_speed 20 the fan has turned 40° after two seconds.
            rot += Time.deltaTime * rot_speed;

            yield return new WaitForSeconds(Time.deltaTime);
        }
    }
}
