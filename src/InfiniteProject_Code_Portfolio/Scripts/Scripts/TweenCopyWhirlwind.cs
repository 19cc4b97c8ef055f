using MoreMountains.TopDownEngine;
using MoreMountains.Feedbacks;
using System.Collections;
using UnityEngine;
using Dorsatra.Roguelike;


public class TweenCopyWhirlwind : MoreMountains.Tools.MMMonoBehaviour
{


    #region 대쉬 설정
    [Tooltip("대쉬 최소 속도")]
    [MoreMountains.Tools.MMInspectorGroup("대쉬 속도 옵션", true, 12)]
    public float  min_dash_speed;


    [Tooltip("대쉬 최대 속도")]
    public float max_dash_speed;



    [Tooltip("대쉬가 변화는 시간주기")]
    public float change_dash_interval_time;


    [Tooltip("대쉬가 변화하는 시간")]
    public float dash_change_time;

    #endregion








    #region 연출부
    [MoreMountains.Tools.MMInspectorGroup("Feedback", true, 12)]
    public MMFeedbacks feedback_when_wall_crash;



    #endregion








    #region 소용돌이 몬스터 패턴 변수

    //잠시 적이 아래를 들어갈 수 있도록 컬라이더를 켜주는 텀
    [MoreMountains.Tools.MMInspectorGroup("Whirlwind_Action_Options", true, 24)]
    public float collider_on_interval_time;


    //플레이어를 직접 추격할 지 말지
    public bool whirlwind_to_player = false;

    public LayerMask wall_layer;

    //휘리릭 움직일 거리
    public float whirlwind_dash_distance;

    public Wall_Detector wall_detector;

   
    [Tooltip("휘린드의 벽 충돌 횟수")]
    public int wall_bound_count;



    public AnimationCurve dash_curve;
    #endregion




    //대쉬 컴포넌트
    protected CharacterDash2D dash_component;
    protected Face_to_target_2D face_To_Target_2D;

    //폭풍 타겟
    public Transform target_transform= null;

    float now_dash_speed;

    Coroutine dash_coroutine;


    #region 프로퍼티
    public bool Hammering
    {
        get { return hammering; }
    }


    #endregion

    protected void Start()
    {
        dash_component = GetComponent<CharacterDash2D>();
        whirlwind_bound_count = 0;
        is_out_of_map = false;
        whirlwind_bound_count = wall_bound_count;
    }


    bool custom_dashing = false;
    Vector3 dash_direction;
    float dash_timer;
    bool is_out_of_map;
    #region 빠른 대쉬 실행 관련

    bool hammering; // 현재 소용돌이 패턴을 진행하고 있는지의 여부
    int whirlwind_bound_count;
    Vector3 prev_dash_direction;

    public void Hammering_Start()
    {
        if (hammering) { return; }

        hammering = true;

        if (wall_detector.action_When_Wall_Detect == null)
        {
            wall_detector.action_When_Wall_Detect += Re_Hammering;
        }


        //지연시간 뒤, 벽 충돌 체크 콜라이더를 활성화
        Invoke("Detector_On", collider_on_interval_time);
        //벽 충돌 횟수 초기화

        whirlwind_bound_count = 0;


        StartCoroutine(ChangeDashSpeed());

        Dash_Hammering();

    }

    void Detector_On()
    {
        //벽 충돌 체크 콜라이더 활성화
        wall_detector.gameObject.SetActive(true);
    }


    //휘리릭 해머링 시작
    void Dash_Hammering()
    {

        Vector3 dir;
        if (whirlwind_bound_count == 0 || whirlwind_to_player)
        {
            dir = GALDETRA.UTILL.BossUtill.Get_Direction_To_Target(this.transform.position, target_transform.position);
        }
        else
        {
            custom_dashing = false;

            dir = wall_detector.Reflect_Vec;

            var angle = Vector2.Angle(-prev_dash_direction, dir);

#if UNITY_EDITOR
            Debug.Log($"Calced Angle is {angle}");
#endif

        }
        prev_dash_direction = dir;



    

        wall_detector.Caculate_Will_Reflect_Vector(dir, this.whirlwind_dash_distance, wall_layer);
        Custom_Dash_Setting(dir);
    }

    //폭풍 해머링 종료
    void Hammering_End()
    {
        custom_dashing = false;
        //해머링 관련 변수 초기화
        dash_component.DashStop();
        wall_detector.gameObject.SetActive(false);
        hammering = false;
        StopAllCoroutines();

        dash_component.Cooldown.Unlimited = false;
    }


    //휘린드 해머링을 계속 해준다.
    //특정 횟수만큼 패턴을 돈 후, 해머링 초기화 해주기
    void Re_Hammering()
    {
        feedback_when_wall_crash?.PlayFeedbacks();


        if (whirlwind_bound_count < wall_bound_count)
        {
            //해머링 횟수 카운트
            whirlwind_bound_count++;
            //해머링 한 번 더 실행
            Dash_Hammering();
        }
        else
        {
            //초기화 종료
            Hammering_End();
        }
    }





    private void Custom_Dash_Setting(Vector3 direction)
    {
        custom_dashing = true;
        dash_timer = 0f;


        dash_direction = direction;
    }


    bool testing_bug_fix = false;


    IEnumerator ChangeDashSpeed()
    {
        float       time = 0.0f;
        bool Up = true;
        float change_time = dash_change_time;

        while (true)
        {
            float startSpeed;
            float endSpeed;
            if(Up)
            {
                startSpeed = min_dash_speed;
                endSpeed = max_dash_speed;
            }
            else
            {
                startSpeed = max_dash_speed;
                endSpeed = min_dash_speed;
            }


            if(change_time <= time)
            {
                Up = !Up;
                time = 0.0f;


                yield return new WaitForSeconds(change_dash_interval_time);
            }

            time += Time.fixedDeltaTime;
            float t = time / dash_change_time;

            now_dash_speed = Mathf.Lerp(startSpeed, endSpeed, t);
           
            
            yield return null;
        }  
    }



    #endregion
    private void FixedUpdate()
    {
        if (custom_dashing == false) { return; }
        custom_dashing = true;





        Vector3 nextPosition;

       var  currentDashSpeed = now_dash_speed * Time.deltaTime;


        #region 뒤로

        //이동
        nextPosition = transform.position + dash_direction * currentDashSpeed;

        #endregion


        var uri = PolyNav.PolyNav2D.current.PointIsValid(nextPosition);

        if (uri == true)
        {
            transform.position = nextPosition;




            Debug.DrawLine(transform.position, transform.position + (dash_direction * 1000f), Color.magenta);
        }
        else
        {
            custom_dashing = false;
            var _dis = 0.3f;

            var _bounce_dir = transform.position + dash_direction * -_dis;
            transform.position = _bounce_dir;

            Re_Hammering();

        }
    }
}
