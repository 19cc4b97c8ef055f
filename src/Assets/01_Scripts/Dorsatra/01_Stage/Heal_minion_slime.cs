/*
 * Drives a healing slime that walks to the Parasolime boss and feeds itself to it. After a
 * one-frame wait, it targets the boss if the brain has no target. It then checks distance each
 * frame. Once spawn_after_heal_interval seconds have passed and it is within predation_dist, it
 * heals the target by heal_hp and deactivates.
 */
using MoreMountains.TopDownEngine;
using MoreMountains.Feedbacks;
using MoreMountains.Tools;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DarkTonic.MasterAudio;
using Dorsatra.Roguelike;

public class Heal_minion_slime : Minion_slime
{
    public float predation_dist = 3f;
    public MMFeedbacks heal_feedback;
    public int heal_hp = 1000;
    public float spawn_after_heal_interval = 3f;
    MoreMountains.Tools.AIBrain brain;
    protected override void Awake()
    {
        base.Awake();
        brain = GetComponent<MoreMountains.Tools.AIBrain>();
    }

    protected override void OnEnable()
    {
        base.OnEnable();
        StartCoroutine(Check_distance_to_boss());
    }
    //겁나 돌다리 코드 어쩔 수 없음. 이거 힐 슬라임
    IEnumerator Check_distance_to_boss()
    {
        yield return null; // 한 프레임뜀
        bool is_can_heal = false;
        float timer = 0f;
        if(brain.Target == null)
        {
            Parasolime_script boss = FindObjectOfType<Parasolime_script>();
            if(boss != null)
            {
                brain.Target = boss.transform.parent;
            }
        }
        // With no brain target and no boss found, the slime never heals.
        if (brain.Target == null)
        {
            yield break;
        }
        while (gameObject.activeSelf)
        {
            timer += Time.deltaTime;
            // Arms the heal after the delay. A slime spawned touching the boss with the default 3
            // seconds still waits those 3 seconds.
            if(timer >= spawn_after_heal_interval && is_can_heal == false)
            {
                is_can_heal = true;
            }
            if (Vector3.Distance(brain.Target.position, transform.position) < predation_dist & is_can_heal)
            {
                MasterAudio.PlaySoundAndForget("Slime_explosion");
                brain.Target.GetComponent<TopDown_custom_health>().Heal_health(heal_hp);
                gameObject.SetActive(false);
            }
            yield return null;
        }

    }


}
