/*
 * Core object of the defense map. Two seconds after it is enabled, it adds extra maximum health
 * according to the infinity-mode security level and refills its health. It can be healed to full,
 * can fire a pooled explosion carrying explosion_damage, and exposes sound methods for timeline
 * playback. On death it sets the game-over state. It freezes game time, takes the camera from its
 * controllers, zooms in on the core, plays a destroy animation and zooms back to the player on
 * unscaled time. It then restores time and the camera rig.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using MoreMountains.TopDownEngine;
using MoreMountains.Tools;
using Dorsatra.Roguelike.TopDown_Custom;
using MoreMountains.Feedbacks;
using DarkTonic.MasterAudio;
using DG.Tweening;
using UnityEngine.UI;

public class Defense_core : MonoBehaviour
{
    public TopDown_custom_health health;

    // keep
    public int[] core_hp_added_value = new int[] {};
    public MMSimpleObjectPooler explosion_pooler;
    public int explosion_damage;

    // 인스펙터 창에서 core 자폭 시 터지는(플레이어에게도 해당) feedback
    public MMFeedbacks explosion_feedback;

    // charging slider
    public Slider jewel_charging_slider;

    void Start()
    {
        // Set in Start; Set_handCore only reads it after its two-second wait.
        health = GetComponent<TopDown_custom_health>();
    }

    // *** sound effect for timeline playback ***
    public void BucketSetSound()
    {
        MasterAudio.PlaySoundAndForget("SparkBucketSet");
    }

    public void Get_gem_sound()
    {
        MasterAudio.PlaySoundAndForget("Get_gem");
    }

    public void Charging_sound()
    {
        MasterAudio.PlaySoundAndForget("Charging_finger_snap");
    }

    public void Finger_snap_sound()
    {
        MasterAudio.PlaySoundAndForget("Finger_snap_0");        
        MasterAudio.PlaySoundAndForget("Finger_snap_1");        
    }

    void OnEnable()
    {
        StartCoroutine(Set_handCore());
    }

    IEnumerator Set_handCore()
    {
        // WaitForSeconds counts scaled time, so the wait does not advance while timeScale is 0.
        yield return new WaitForSeconds(2.0f);
        if (Infinity_mode_data_manager.Instance)
        {
            // Raised to at least 1 so the array index level-1 is never negative.
            if (Infinity_mode_data_manager.Instance.current_security_level < 1)
            {
                Infinity_mode_data_manager.Instance.current_security_level = 1;
            }
            // Level 3 reads core_hp_added_value[2]; the array needs at least
            // current_security_level entries. Each time the object is enabled, this adds to
            // MaximumHealth again.
            health.MaximumHealth += core_hp_added_value[Infinity_mode_data_manager.Instance.current_security_level-1];
            health.CurrentHealth = health.MaximumHealth;
        }
    }

    public void Heal_core()
    {
        // Healing by MaximumHealth fills health from any current value.
        health.Heal_health(health.MaximumHealth);
        health.heal_feedback?.PlayFeedbacks();
    }

    public void Shoot_explosion()
    {
        GameObject explosion = explosion_pooler.GetPooledGameObject();
        // The pooled object must carry TopDown_Custom_DamageOnTouch; damage and position are set
        // before it is activated.
        explosion.GetComponent<TopDown_Custom_DamageOnTouch>().DamageCaused = explosion_damage;
        explosion.transform.position = transform.position;

        explosion.SetActive(true);

        // feedback 실행
        explosion_feedback?.PlayFeedbacks();
    }

    // OnDeath 이벤트 발생 시 경고 시설이 팡 터지는 연출
    public void OnDeath()
    {
        StartCoroutine(Core_destroy_co());

        TopDown_custom_myCharacter.instance.Kill_after_time(3f);
    }

    protected IEnumerator Core_destroy_co()
    {
        // Set first, before any camera work, so the game-over state takes effect immediately.
        Infinity_mode_game_manager.instance.state = Combat_state.Game_over;

        // timescale과 무관하게 슬로우 처리
        var cam_controller = FindObjectOfType<MoreMountains.TopDownEngine.CinemachineCameraController>();
        var pixel_cam = Camera.main.GetComponent<UnityEngine.Experimental.Rendering.Universal.PixelPerfectCamera>();

        var vcam = FindObjectOfType<Cinemachine.CinemachineVirtualCamera>();
        // The virtual camera, the camera controller and the pixel-perfect camera are switched off
        // so they do not override the manual move and zoom below.
        vcam.enabled = false;
        cam_controller.enabled = false;
        pixel_cam.enabled = false;

        // Gameplay freezes here; the tween uses SetUpdate(true) and the loops use
        // unscaledDeltaTime so the camera still animates.
        Time.timeScale = 0f;
        Camera.main.transform.DOMove(new Vector3(transform.position.x, transform.position.y, Camera.main.transform.position.z), 1f).SetUpdate(true);

        float origin_size = Camera.main.orthographicSize;

        float timer = 0;

        while(timer < 1f)
        {
            // Zooms from the current size to 12 over one real second.
            Camera.main.orthographicSize = Mathf.Lerp(origin_size, 12f, (timer/1f));

            timer+= Time.unscaledDeltaTime;
            yield return null;
        }


        var handscore_animator = GetComponent<Animator>();
        // Unscaled update mode lets the Destroy animation play while timeScale is 0.
        handscore_animator.updateMode = AnimatorUpdateMode.UnscaledTime;

        handscore_animator.SetTrigger("Destroy");

        yield return new WaitForSecondsRealtime(2.2f);

        // 주인공 위치 잡아줌
        var player = GameObject.FindGameObjectWithTag("Player");
        Camera.main.transform.DOMove(new Vector3(player.transform.position.x, player.transform.position.y, Camera.main.transform.position.z), 1f).SetUpdate(true);

        timer = 0;
        while(timer<1f)
        {
            // The timer is used directly as the ratio because this leg also lasts one second.
            Camera.main.orthographicSize = Mathf.Lerp(12f, origin_size, (timer));
            timer+=Time.unscaledDeltaTime;
            yield return null;
        }

        // Time is restored first; then the controller is snapped to the player and the camera
        // components are re-enabled and set to follow the player.
        Time.timeScale = 1f;

        cam_controller.transform.position=new Vector3(player.transform.position.x, player.transform.position.y, cam_controller.transform.position.z);
        vcam.enabled = true;
        vcam.Follow= player.transform;
        cam_controller.enabled = true;
        pixel_cam.enabled = true;
    }
}
