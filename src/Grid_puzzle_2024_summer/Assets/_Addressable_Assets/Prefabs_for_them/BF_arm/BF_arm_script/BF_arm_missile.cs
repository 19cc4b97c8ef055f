/*
 * A timed missile hazard: each enable after the first resets the missile model, sizes the ground
 * indicator and sets it to fill over the fall time, and moves the model down to local y 0. It then
 * swaps the model for the explosion effect and deals circular damage at this object's position,
 * using the radius from the BF_arm_script it found. After vfx_time it deactivates itself, and
 * OnDisable restores the model and hides the effect so the next enable starts fresh.
 */
using DarkTonic.MasterAudio;
using System.Collections;
using UnityEngine;
using WalldoffStudios.Indicators;

public class BF_arm_missile : MonoBehaviour
{
    public float missile_fall_time = 1f;
    public float vfx_time = 1f;
    public Transform missile_model;
    public IndicatorController indicator;
    public GameObject missile_vfx;

    public int missile_damage = 20;
    public LayerMask target_layer;

    protected Vector3 missile_origin_pos;
    protected bool is_first_inited;
    protected BF_arm_script bf_arm_script;

    private void Awake()
    {
        missile_origin_pos = missile_model.localPosition;
        indicator.SetWorldSpace(true);
    }

    private void OnEnable()
    {
        // The first OnEnable only sets the flag, so an object that starts enabled does not drop;
        // only later activations fire a missile.
        if (is_first_inited == false)
        {
            is_first_inited = true;
            return;
        }

        if (bf_arm_script == null)
        {
            // The arm is searched for once and then cached; its missile_radius sets both indicator
            // size and damage radius.
            bf_arm_script = FindObjectOfType<BF_arm_script>();
        }

        StartCoroutine(Missile_drop_co());
    }

    IEnumerator Missile_drop_co()
    {
        yield return null;

        missile_model.localPosition = missile_origin_pos;
        var indicator_settings = indicator.GetComponentInChildren<IndicatorSettings>();
        // Fill speed is the reciprocal of fall time, so a 0.5 s fall gives 2 and the indicator
        // fills as the missile lands; the range is the diameter, so radius 3 gives 6.
        indicator_settings.SetFillSpeed(1f / missile_fall_time);
        indicator_settings.SetRange(bf_arm_script.missile_radius * 2f);
        indicator.ToggleAim(true);
        indicator.ShotIndicator();

        yield return StartCoroutine(Missile_local_move_co
            (new Vector3(missile_model.localPosition.x, 0f, missile_model.localPosition.z), missile_fall_time));

        missile_model.gameObject.SetActive(false);
        missile_vfx.SetActive(true);
        CombatFomulas.Damage_to_target_circle(transform.position, bf_arm_script.gameObject, bf_arm_script.missile_radius, target_layer, missile_damage);
        indicator.ToggleAim(false);
        // Plays the explosion sound, waits vfx_time, then deactivates the object, which runs
        // OnDisable's reset.
        StartCoroutine(Set_active_co());
    }

    private void OnDisable()
    {
        missile_model.gameObject.SetActive(true);
        missile_vfx.SetActive(false);
    }

    IEnumerator Set_active_co()
    {
        MasterAudio.PlaySoundAndForget("BFArmMissileRainExplosion");
        yield return new WaitForSeconds(vfx_time);
        gameObject.SetActive(false);
    }

    IEnumerator Missile_local_move_co(Vector3 move_point, float move_time)
    {
        float timer = 0;
        Vector3 start_pos = missile_model.localPosition;

        while (timer < move_time)
        {
            // The fraction timer / move_time climbs from 0 toward 1; with a move_time of 0 the
            // loop never runs and the model stays where it started.
            missile_model.localPosition = Vector3.Lerp(start_pos, move_point, timer / move_time);

            timer += Time.deltaTime;
            yield return null;
        }
    }
}
