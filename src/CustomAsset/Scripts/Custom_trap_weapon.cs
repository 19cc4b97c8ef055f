/*
 * Throws pooled traps from a shoot point to random spots around this object and arms each trap
 * when it lands. Setting_Affixes_Options must run first: it stores the shoot point, jump settings,
 * scale and health, and looks up the trap pool by hierarchy name. Setting_Trap then spawns one
 * trap per call.
 */
using DG.Tweening;
using MoreMountains.Feedbacks;
using MoreMountains.Tools;
using UnityEngine;
using DarkTonic.MasterAudio;

public class Custom_trap_weapon : MonoBehaviour
{
    public MMFeedbacks use_feedbacks;
    float trap_throw_power = 3;
    float trap_move_time = 1;
    float trap_spawn_interval_time = 3;
    float trap_spawn_interval_range = 4f;


    MMSimpleObjectPooler trap_pool;
    Transform trap_shoot_pos;
    Transform target_transform;
    float trap_scale_ratio;
    int trap_health;
    public void Setting_Affixes_Options(Transform shootPos, float throw_power, float move_time, float interval_time, Transform target, float set_interval_range, float scale_ratio, int hp)
    {
        target_transform = target;
        trap_shoot_pos = shootPos;
        trap_throw_power = throw_power;
        trap_move_time = move_time;
        trap_spawn_interval_time = interval_time;
        trap_spawn_interval_range = set_interval_range;
        trap_scale_ratio = scale_ratio;
        trap_health = hp;
        // Looks under the Global_pools object for a child named Elite_trap_pool. Setting_Trap
        // repeats the lookup if this left the pool null.
        trap_pool =  GameObject.Find("Global_pools").transform.Find("Elite_trap_pool").GetComponent<MMSimpleObjectPooler>();
    }

    public void Setting_Trap()
    {
        use_feedbacks?.PlayFeedbacks();
        // The landing spot is picked within trap_spawn_interval_range of this object's position,
        // not of the shoot point.
        var rand_pos = SettingTrapRandPosition();

        if(null == trap_pool)
        {
            trap_pool = GameObject.Find("Global_pools").transform.Find("Elite_trap_pool").GetComponent<MMSimpleObjectPooler>();
        }
        var trap = trap_pool.GetPooledGameObject();
        trap.transform.position = trap_shoot_pos.position;
        trap.SetActive(true);
        // Scales the trap uniformly; a scale_ratio of 1 keeps the prefab size.
        trap.transform.localScale = new Vector3(trap_scale_ratio, trap_scale_ratio, trap_scale_ratio);

        // Current, initial and maximum health are all set to hp, so a reused trap starts at full
        // health.
        var t_health = trap.GetComponent<TopDown_custom_health>();
        t_health.SetHealth(trap_health);
        t_health.InitialHealth = trap_health;
        t_health.MaximumHealth = trap_health;
        // The install sound plays and the trap is armed only when the eased jump finishes.
        trap.transform.DOJump(rand_pos, trap_throw_power,1, trap_move_time,false).SetEase(Ease.InSine).onComplete += () =>
        {
            
            MasterAudio.PlaySoundAndForget("Ranger_install_trap", 1);
            trap.GetComponent<Ranger_trap>().Set_trap();
        };
    }


    protected Vector3 SettingTrapRandPosition()
    {
        return CombatFomulas.Get_random_circle_point_position(trap_spawn_interval_range,transform.position);
    }

}
