/*
 * A timed nuclear strike: each enable shows the aim indicator and waits until half a second before
 * the indicator's fill time runs out. It then tweens the model down to local y 0 over that half
 * second, swaps in the effect, and damages the player found by raycasting around the indicator.
 * When the final-boss upgrade flag is set, it also takes a radiation object from a named global
 * pool and places it at this position. OnDisable puts the model back and hides the effect.
 */
using DarkTonic.MasterAudio;
using DG.Tweening;
using System.Collections;
using UnityEngine;
using WalldoffStudios.Indicators;

public class BF_arm_nuclear : MonoBehaviour
{
    public IndicatorController indicator_ctrl;
    public IndicatorSettings indicator_settings;
    public LayerMask target_layer;

    public int nulear_damage = 40;

    public float vfx_time = 1f;

    public Transform model;
    public GameObject vfx;

    Vector3 model_local_pos;
    Transform target;

    protected MoreMountains.Tools.MMSimpleObjectPooler nuclear_radiation_pool;

    private void Awake()
    {
        indicator_ctrl.SetWorldSpace(true);
        model_local_pos = model.localPosition;
    }

    private void OnEnable()
    {
        StartCoroutine(Nuclear_damage());

        if (Security_level_manager.Instance.is_spark_finalBoss_upgrade)
        {
            if (nuclear_radiation_pool == null)
            {
                // The pool is found by name under Global_pools only when the upgrade flag is set,
                // and then cached for the spawn at the end of Nuclear_damage.
                nuclear_radiation_pool = GameObject.Find("Global_pools").transform.Find("Nuclear_radiation_pool").
                    GetComponent<MoreMountains.Tools.MMSimpleObjectPooler>();
            }
        }
    }

    private void OnDisable()
    {
        model.localPosition = model_local_pos;
        vfx.SetActive(false);
        model.gameObject.SetActive(true);
    }

    IEnumerator Nuclear_damage()
    {
        yield return null;

        indicator_ctrl.ToggleAim(true);
        indicator_ctrl.ShotIndicator();
        // With FillSpeed 0.5 the fill lasts 2 s, so this waits 1.5 s and the 0.5 s drop below
        // lands as the fill completes.
        yield return new WaitForSeconds(1f / indicator_settings.FillSpeed - 0.5f);

        // If the object was switched off during the wait, the strike ends without dropping or
        // dealing damage.
        if (gameObject.activeSelf == false)
        {
            yield break;
        }

        model.DOLocalMoveY(0, 0.5f).SetEase(Ease.Linear);
        //nuclear이 떨어짐
        yield return new WaitForSeconds(0.5f);
        model.gameObject.SetActive(false);
        vfx.SetActive(true);

        if (target == null)
        {
            // The player is looked up by tag once and cached for later strikes.
            target = GameObject.FindGameObjectWithTag("Player").transform;
        }

        TopDown_custom_health opponent = target.GetComponent<TopDown_custom_health>();
        // A one-slot buffer keeps only the nearest target_layer hit per ray, so anything on that
        // layer in front of the player blocks that ray.
        RaycastHit2D[] temp_raycast_hit2D = new RaycastHit2D[1];

        // Sends 361 rays one degree apart, with 0 and 360 pointing the same way, out to the
        // indicator's Range; Damage is called once for every ray whose first hit is the player.
        for (int i = 0; i <= 360; i++)
        {
            Vector3 dir = (Quaternion.AngleAxis(i, Vector3.forward) * Vector3.up);

            if (Physics2D.RaycastNonAlloc(indicator_ctrl.transform.position, dir, temp_raycast_hit2D, indicator_settings.Range, target_layer) > 0
                && temp_raycast_hit2D[0].transform == target)
            {
                //nuclear에 플레이어가 영향을 받으면 피해를 입음
                opponent.Damage(nulear_damage, gameObject, 0f, 1f, Vector3.zero);
            }
        }

        MasterAudio.PlaySoundAndForget("BF_nuclear");

        indicator_ctrl.ToggleAim(false);

        if (Security_level_manager.Instance.is_spark_finalBoss_upgrade)
        {
            var p_add = nuclear_radiation_pool.GetPooledGameObject();
            p_add.transform.position = transform.position;
            p_add.SetActive(true);
        }
    }
}
