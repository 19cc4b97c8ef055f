/*
 * Spawns a bubble that runs once on each enable after the first disable. It plays a sound, waits
 * create_time, triggers its Pop animation, waits pop_time, then fires bubble_count projectiles in
 * a ring from pop_pos. Finally it fades out and deactivates itself. The projectiles come from the
 * bubble pool of the first Parasolime_script found, and without that pool nothing is fired.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DarkTonic.MasterAudio;
using MoreMountains.Tools;
using MoreMountains.TopDownEngine;
using DG.Tweening;

public class Parasolime_bubble : MonoBehaviour
{
    protected Parasolime_script parasolime_script;
    protected MMSimpleObjectPooler bubble_pool;
    public float create_time = 0.33f;
    public float disappear_time = 2f;
    public float pop_time = 1f;
    public SpriteRenderer sr;
    public Animator anim;
    public Transform pop_pos;
    public int bubble_count = 6;
    protected bool is_initialized;
    void Awake()
    {
        anim = GetComponentInChildren<Animator>();        
    }
    void OnEnable()
    {
        
        // Enables before the first OnDisable are ignored. That first disable sets is_initialized.
        if(is_initialized == false) return;
        if (parasolime_script == null)
        {
            parasolime_script = FindObjectOfType<Parasolime_script>();
        }
        if (parasolime_script != null)
        {
            bubble_pool = parasolime_script.bubble_projectile_pool;
        }
        // Resets the alpha that the end-of-life fade left at zero.
        sr.color = Color.white;
        if(bubble_pool!=null)
            StartCoroutine(Bubble_pop_co());
    }
    void OnDisable()
    {
     if(is_initialized == false)
        {
            is_initialized = true;
            return;
        }
    }
    IEnumerator Bubble_pop_co()
    {
        
            yield return null; // 이렇게해야 function call이 겹치지 않음
       
        //time1
        if (gameObject.activeSelf == false) yield break;
        MasterAudio.PlaySoundAndForget("Slime_move");
        yield return new WaitForSeconds(create_time);
        //time2
        anim.SetTrigger("Pop");
        yield return new WaitForSeconds(pop_time);
        MasterAudio.PlaySoundAndForget("Slime_hit");
        // Spacing is 60 degrees whatever bubble_count is. Direction i is up rotated
        // counterclockwise by 60 × i degrees, so i = 1 points up-left.
        float gap_angle = 360 / 6; // 6등분
        Vector3 original_dir = Vector3.up;
        for (int i = 0; i < bubble_count; i++)
        {
            GameObject bubble = bubble_pool.GetPooledGameObject();
            Projectile current_projectile = bubble.GetComponent<Projectile>();
            current_projectile.transform.position = pop_pos.position;
            current_projectile.SetOwner(gameObject);
            Vector3 dir = Quaternion.AngleAxis(gap_angle * i, Vector3.forward) * original_dir;
            current_projectile.SetDirection(dir, transform.rotation, true);
            // Turns the projectile's Model child to face its travel direction.
            current_projectile.transform.Find("Model").right = dir;
            current_projectile.gameObject.SetActive(true);
        }
        sr.DOColor(new Color(1,1,1,0), disappear_time).onComplete += ()=>
        {
            gameObject.SetActive(false);
        };
    }

}
