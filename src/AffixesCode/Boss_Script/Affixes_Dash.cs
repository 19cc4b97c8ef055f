/*
 * Affix that dashes the owning character a fixed distance, on a coin flip either toward the AI
 * brain's target or in a random direction. Init finds the AIBrain and CharacterDash2D on a parent
 * and puts the dash in fixed mode. Activation needs both components. The dash is skipped when
 * there is no target or when the end point is not a valid point on the current PolyNav map.
 */
using MoreMountains.TopDownEngine;

using MoreMountains.Tools;

using UnityEngine;

public class Affixes_Dash : Monster_Affixes
{
    [MMInspectorGroup("Affixes Options", true, 22)]


    //옵션
    public Dash_type dash_type;
    public bool random_dasher = false;
    public float dash_distance;
    public float dash_time;
    public AnimationCurve dash_curve;



    CharacterDash2D dash_component;
    AIBrain ai_brain;
    Transform parent_transform;




    public override void Affixes_Active()
    {
        Vector2 dir;
        Vector3 starter = transform.localPosition;
        starter = transform.TransformPoint(starter);
        // Flattened to z 0 so the direction and end point stay in the 2D plane.
        starter.z = 0f;
        if (ai_brain.Target == null)
        {
            return;
        }
        Vector3 target = ai_brain.Target.transform.position;
        target.z = 0f;
        dir = (target - starter).normalized;

        //대쉬 방향 뽑아오기.
        dir = Random.insideUnitCircle.normalized;

        // With int bounds, Random.Range excludes the upper bound, so 0 and 1 each come up about
        // half the time. This choice replaces both earlier values of dir.
        if (Random.Range(0, 2) == 0)
        {
            dir = (target - starter).normalized;
        }
        else
        {
            dir = Random.insideUnitCircle.normalized;
        }


        // Example: dir (0.6, 0.8) and distance 5 give an end point 3 units right of and 4 units
        // above the start.
        var result_position = dir * dash_distance;
        var result_target_position = new Vector2(starter.x + result_position.x, starter.y + result_position.y);

        // Only the end point is tested against the navigation map, not the path to it.
        var uri = PolyNav.PolyNav2D.current.PointIsValid(result_target_position);
        if (uri == false)
        {
            return;
        }

        // Any running dash is stopped before the new curve, distance, duration and direction are
        // written.
        dash_component.DashStop();

        //대쉬 커브 지정
        dash_component.DashCurve = dash_curve;
        //대쉬 거리 지정
        dash_component.DashDistance = dash_distance;
        //대쉬 시간 지정
        dash_component.DashDuration = dash_time;
        //대쉬 방향 지정
        dash_component.DashDirection = dir;


        dash_component.DashStart();
    }

    private void OnEnable()
    {
    }

    public override void Init()
    {
        if (ai_brain == null)
        {
           ai_brain  =  GetComponentInParent<AIBrain>();
        }
        parent_transform = ai_brain.gameObject.transform;

        if (null == dash_component)
        {
            dash_component = GetComponentInParent<CharacterDash2D>();
        }


        // A missing component is only logged; Init carries on.
        if (null == dash_component || null == ai_brain)
        {
            Debug.Log("Error the affixes component missing");
        }

        //대쉬 모드 지정
        if (null != dash_component)
        {
            dash_component.DashMode = CharacterDash2D.DashModes.Fixed;
        }



    }
}
