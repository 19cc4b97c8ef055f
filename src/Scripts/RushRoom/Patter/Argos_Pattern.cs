/*
 * Runs a multi-dash attack in two phases. Argos_Pattern_Start hides the model and shows count_dash
 * warning carpets one after another near the camera, recording each carpet's start and end pivots.
 * StartDoDash then replays those dashes in the same order, teleporting to each start and dashing
 * to its end. Afterwards the object returns to where the pattern began and action_finish_pattern
 * is invoked.
 */
using MoreMountains.Tools;
using MoreMountains.TopDownEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Argos_Pattern : MMMonoBehaviour
{
    struct DashInfo
    {
        public Vector2 dash_start_pos;
        public Vector2 dash_end_pos;

        public DashInfo(Vector2 st, Vector2 ed)
        {
            dash_start_pos = st;
            dash_end_pos = ed;
        }

    }

    [MMInspectorGroup("오브젝트", true, 10)]
    [SerializeField] public GameObject warning_carpet;
    [SerializeField] public GameObject model;
    [SerializeField] public Animator model_animator;

    [MMInspectorGroup("대쉬 옵션 값", true, 1)]
    [SerializeField] public float x_correction_value;
    [SerializeField] public int count_dash;
    [SerializeField] public float dash_speed;

    [MMInspectorGroup("경고 카페트 옵션 값", true, 1)]
    [SerializeField] public float fade_speed;

    CharacterDash2D dash_component;

    List<DashInfo> list_dash_infos;

    WarningCarpet carpet;

    public Vector3 position_model_start;
    public Vector3 position_model_end;
    Vector3 position_pattern_start;
    public System.Action action_finish_pattern;

    /// <summary>
    /// Passing true hides the model; the default false shows it.
    /// </summary>
    public void Model_Hidde(bool b = false)
    {
        model.SetActive(!b);
    }

    public void Argos_Pattern_Start()
    {
        position_pattern_start = this.transform.position;
        // The previous run's dashes are cleared so indexes match this run's carpets; the list is
        // created in Start, so Start must have run first.
        list_dash_infos.Clear();
        Model_Hidde(true);
        StartCoroutine(Warning_Carpets_Setting());
    }

    private void Start()
    {
        dash_component = GetComponent<CharacterDash2D>();
        carpet = warning_carpet.GetComponent<WarningCarpet>();
        list_dash_infos = new List<DashInfo>();
    }

    IEnumerator StartDoDash()
    {
        model.transform.localPosition = position_model_start;
        Model_Hidde(false);
        model_animator.SetTrigger("Argos_start");     
        for (int i = 0; i < count_dash; i++)
        {
            Do_Dash(i);
            yield return new WaitForSeconds(dash_speed);
        }
        model.transform.localPosition = position_model_end;
        model_animator.SetTrigger("Argos_end");

        this.transform.position = position_pattern_start;
        // The callback is invoked directly, so it must be assigned before the pattern ends.
        action_finish_pattern();
    }

    IEnumerator Warning_Carpets_Setting()
    {
        for (int i = 0; i < count_dash; i++)
        {
            float wait_time = Warning_Carpet_Setting();
            yield return new WaitForSeconds(wait_time);
        }
        StartCoroutine(StartDoDash());
    }

    float Warning_Carpet_Setting()
    {
        carpet.gameObject.SetActive(true);
        Vector3 cam_position = Camera.main.transform.position;
        // Only x is randomized, within plus or minus x_correction_value of the camera; z is zeroed
        // to keep the carpet on the 2D plane.
        cam_position.x += Random.Range(-x_correction_value, x_correction_value);
        cam_position.z = 0;
        float testAngle = Random.Range(0f, 360f);

        warning_carpet.transform.position = cam_position;
        // Rotate adds to the carpet's current angle, so each placement still ends at a random
        // orientation.
        warning_carpet.transform.Rotate(new Vector3(0f, 0f, testAngle), Space.Self);

        // The pivots are read right after the carpet is moved and rotated, so they reflect this
        // placement.
        list_dash_infos.Add(new DashInfo(carpet.GetStartPosition, carpet.GetEndPosition));
        carpet.Start_DoFade(fade_speed, 1);

        // fade_speed is used as a duration: the carpet fades in and out over that time, and the
        // next carpet waits that long.
        return fade_speed;
    }

    void Do_Dash(int index)
    {
        Setting_Dash(index);
        dash_component.DashStart();
    }

    void Setting_Dash(int index)
    {
        Vector3 Dir, start_pos, end_pos;

        start_pos = list_dash_infos[index].dash_start_pos;
        end_pos = list_dash_infos[index].dash_end_pos;
        this.transform.position = start_pos;

        Dir = (end_pos - start_pos).normalized;
        dash_component.DashDirection = Dir;
        // Distance comes from the recorded pivots and duration from dash_speed, which is also the
        // wait between dashes.
        dash_component.DashDistance = Vector2.Distance(start_pos, end_pos);

        dash_component.DashDuration = dash_speed;
    }
}
