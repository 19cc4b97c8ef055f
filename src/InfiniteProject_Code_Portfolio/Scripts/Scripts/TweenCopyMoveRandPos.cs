/*
 * Moves a clone by dashing it to random positions on the map. While the object is enabled, a
 * coroutine draws candidate points from CircleMap_Rand_Pos, one per frame, until a point is far
 * enough from the player character and from the last move. Call_Move dashes toward the current
 * candidate with facing locked, records it as the last move and flags that a new point is needed.
 * ReFacing unlocks facing and turns toward the AI target. The dash, facing and orientation
 * components are all fetched from this object in Awake.
 */
using Dorsatra.Roguelike.TopDown_Custom;
using MoreMountains.TopDownEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Dorsatra.Roguelike;


public class TweenCopyMoveRandPos : MoreMountains.Tools.MMMonoBehaviour
{



    #region 이동 패턴 설정


    [MoreMountains.Tools.MMInspectorGroup("Move RandPos Options", true, 1)]
    public AnimationCurve move_curve;


    public Vector2 moving_pivot_left_top;
    public Vector2 moving_pivot_right_bottom;
    public float moving_min_distance;
    public float moving_min_to_target_distnance;
    public float moving_speed;




    public GameObject ForTest;

    CharacterOrientation2D characterOrientation2D;
    Vector2 will_move_position;      //내가 움직일 위치
    Vector2 prev_moved_position;     //마지막으로 움직인 위치


    bool need_finding_next_move_pos;


    CharacterDash2D dash_component;
    protected Face_to_target_2D face_To_Target_2D;

    protected MoreMountains.Tools.AIBrain ai_brain;



    #endregion


    protected void Awake()
    {
        dash_component = GetComponent<CharacterDash2D>();
        need_finding_next_move_pos = true;
        // The spawn position seeds the last move, so the first candidate also has to keep away
        // from where the clone starts.
        prev_moved_position = transform.position;
        face_To_Target_2D = GetComponent<Face_to_target_2D>();
        if (face_To_Target_2D == null)
        {
            // Fallback facing component, used when the first lookup finds none.
            face_To_Target_2D = GetComponent<Face_To_Target2D_With_CustomCharacterOrientation2D>();
        }
        characterOrientation2D = GetComponent<CharacterOrientation2D>();
    }


    #region Dash Setting 대쉬 셋팅 구역
    public void Call_Move()
    {
        DashToRandPos();
    }


    //이동 종료시, 돌아올때 타겟을 향해 방향 전환
    public void ReFacing()
    {
        face_To_Target_2D.is_fix_face = false;
        // The brain is fetched on every call, and its Target must be set.
        ai_brain = GetComponent<MoreMountains.Tools.AIBrain>();
        var dir = (ai_brain.Target.position - transform.position).normalized;
        // Only the sign of x matters: a target to the right faces 1, anything else faces -1.
        characterOrientation2D.FaceDirection(dir.x > 0.0f ? 1 : -1);
    }


    protected void Action_Dash(Vector3 dir, AnimationCurve curve, float distance, float speed, bool fix_face)
    {
        // Without a dash or facing component the call does nothing and callCount stays unchanged.
        if (null == dash_component || null == face_To_Target_2D) { return; }


        // From the second call on, any running dash is stopped before new settings are written.
        if(callCount > 0)
        {
            dash_component.DashStop();
        }

        
        face_To_Target_2D.is_fix_face = fix_face;

            dash_component.DashDirection = dir;
        dash_component.DashCurve = curve;
        dash_component.DashDistance = distance;
        // The speed argument is used as the dash duration.
        dash_component.DashDuration = speed;
        dash_component.DashStart();
        callCount++;
    }
    #endregion




    #region 종합


    private void OnEnable()
    {
        // Re-armed on every enable so that a fresh point is searched after the object has been
        // disabled.
        need_finding_next_move_pos = true;
        StartCoroutine(Find_Next_Move_Position());
    }

    private void OnDisable()
    {
        // Stops the search coroutine; the next OnEnable starts a new one.
        StopAllCoroutines();
    }
    #endregion







    #region 랜덤 범위 검색 관련 함수
    //원안에서 랜덤한 위치를 반환
    private Vector2 GetRandomPositionInCircle(CircleCollider2D circle)
    {

        float angle = Random.Range(0.0f, 2.0f * Mathf.PI);
        // Taking the square root of a uniform value spreads points evenly over the circle's area
        // instead of bunching them near the centre. Example: radius 4 and a draw of 0.25 give a
        // distance of 2.
        float radius = Mathf.Sqrt(Random.Range(0.0f, 1.0f)) * circle.radius;

        float x = circle.transform.position.x + radius * Mathf.Cos(angle);
        float y = circle.transform.position.y + radius * Mathf.Sin(angle);

        return new Vector2(x, y);
    }

    #endregion










    #region  방향 설정 관련 코루틴 모음




    /*
     * 다음 이동 위치가 필요할 때,
     * 조건에 맞는 위치를 찾을 때 까지 계속해서 검색해주는 코루틴 함수
     */
    IEnumerator Find_Next_Move_Position()
    {
        float distance_to_target = 0.0f;
        float distance_to_prevMoved = 0.0f;


        while (true)
        {
            if (need_finding_next_move_pos)
            {
                // Both distances start at 0 so at least one candidate is drawn per search.
                distance_to_target = 0.0f;
                distance_to_prevMoved = 0.0f;
                while (distance_to_target <= moving_min_to_target_distnance
                    || distance_to_prevMoved <= moving_min_distance)
                {
                    // The search repeats until the point is farther than
                    // moving_min_to_target_distnance from the player and farther than
                    // moving_min_distance from the last move. With one try per frame, strict
                    // settings can keep it searching for many frames.
                    will_move_position = CircleMap_Rand_Pos.Get_RandPos_In_Map();
                    ForTest = TopDown_custom_myCharacter.instance.gameObject;
                    distance_to_target = Vector2.Distance(will_move_position, ForTest.transform.position);
                    distance_to_prevMoved = Vector2.Distance(will_move_position, prev_moved_position);
                    yield return null;
                }
                // Cleared only once a valid point is found. A Call_Move made before then uses
                // whatever will_move_position last held.
                need_finding_next_move_pos = false;
            }
            yield return null;
        }
    }
    #endregion








    int callCount = 0;

    #region 이하 마무리 되면 옮길 대쉬 관련 함수


    private void DashToRandPos()
    {
        Vector3 target = will_move_position;
        Vector3 direction = (target - transform.position).normalized;
        // The dash distance equals the gap to the chosen point, so the dash is sized to reach it.
        var distance = Vector2.Distance(transform.position, target);
        characterOrientation2D.FaceDirection(direction.x > 0.0f ? 1 : -1);
        Action_Dash(direction, move_curve, distance, moving_speed, true);
        prev_moved_position = will_move_position;
        // Asks the search coroutine for the next point as soon as this dash starts.
        need_finding_next_move_pos = true;
    }
    #endregion





    public void On_Dead()
    {
        dash_component.DashStop();
    }
}
