/*
 * Fires bursts of pooled projectiles along randomized curved paths while this object orbits a
 * pivot. Init or AdamInit must set timing, pivot, target and counts before the object is enabled,
 * because OnEnable reads isAdam to choose the firing coroutine. In the Init mode, one burst fires
 * after shoot_delay_time and the object deactivates after life_time. In the AdamInit mode, a burst
 * fires every shoot_delay_time until an Invoke deactivates the object. Each projectile in a burst
 * is passed a start, a jittered aim point, a control point and an end point through
 * Projectile_Bezier_Movement.Init.
 */
using System.Collections;
using System.Collections.Generic;
using GALDETRA.UTILL;
using MoreMountains.Tools;
using UnityEngine;

public class Projectile_Scatter : MonoBehaviour
    {
        public SpriteRenderer sprite;
        [Header("Set Rand Range")]
        public float real_end_point_correction_val;

        public AnimationCurve movement_curve;

        [Space(15)]
        public float projectile_bezier_duration;

        public float shooting_interval;

        /// <summary>
        /// Random angle offset applied beyond the control direction when placing the end point,
        /// with the same sign as the control offset.
        /// </summary>
        public float correction_end_angle_min, correction_end_angle_max;

        /// <summary>
        /// Random range by which the pivot-to-target angle is turned toward the shooter's side to
        /// give the control point's direction.
        /// </summary>
        public float min_control_point_angle, max_control_point_angle;

        /// <summary>
        /// Random range for how far from the shooter the control point is placed along that
        /// direction.
        /// </summary>
        public float min_control_point, max_control_point;

        public MMSimpleObjectPooler pooler;


        private float shoot_delay_time;


        private int projectile_count;

        private Transform pivot_trans, target_trans;

        private float rotate_speed;

        private float life_time;

        /// <summary>
        /// Set only by AdamInit; nothing in this class sets it back to false.
        /// </summary>
        private bool isAdam = false;

        void Start()
        {
            // Replaces any inspector-assigned pooler with this GameObject's own
            // MMSimpleObjectPooler.
            pooler = GetComponent<MMSimpleObjectPooler>();
        }


        void OnEnable()
        {
            if (!isAdam)
                StartCoroutine(Shooting_Projectile());
            else
            {
                StartCoroutine(AdamShooting_Projectile());
                Invoke("AdamActiveFalse", life_time);
            }

          
        }


        private void Update()
        {
            if (null == pivot_trans)
            {
                return;
            }

            // Orbits the pivot about the Z axis at rotate_speed degrees per second; a negative
            // speed orbits the other way.
            transform.RotateAround(pivot_trans.position, Vector3.forward, rotate_speed * Time.deltaTime);

            // RotateAround also spins the object, so its up axis is reset every frame to keep the
            // sprite upright.
            transform.up = Vector3.up;


            if (Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_myCharacter.instance)
            {
                // Flips the sprite when it is right of the player character; an x difference of
                // exactly zero leaves it unflipped.
                if (transform.position.x - Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_myCharacter.instance.transform.position.x > 0)
                    sprite.flipX = true;
                else
                    sprite.flipX = false;
            }

            

            
        }


        private void OnDisable()
        {
            StopAllCoroutines();
        }


        public void Init(float shoot_delay_time, Transform pivot, float rotate_speed, int projectile_count, float life_time, float projectile_speed, Transform target_trans)
        {
            this.shoot_delay_time = shoot_delay_time;

            this.projectile_count = projectile_count;

            this.pivot_trans = pivot;

            this.rotate_speed = rotate_speed;

            this.life_time = life_time;

            this.target_trans = target_trans;
        }

        //Adam을 위한 초기화
        public void AdamInit(float shoot_delay_time, Transform pivot, float rotate_speed, int projectile_count, float life_time, Transform target_trans)
        {
            this.shoot_delay_time = shoot_delay_time;

            this.projectile_count = projectile_count;

            this.pivot_trans = pivot;

            this.rotate_speed = rotate_speed;

            this.life_time = life_time;

            this.target_trans = target_trans;

            isAdam = true;
        }

        //Adam 전용 투사체 Active 해제 함수
        void AdamActiveFalse()
        {
            gameObject.SetActive(false);

            StopAllCoroutines();
        }

        /// <summary>
        /// Each burst starts without waiting for the previous one, so bursts overlap when
        /// projectile_count times shooting_interval exceeds shoot_delay_time.
        /// </summary>
        IEnumerator AdamShooting_Projectile()
        {
            while (true)
            {
                yield return new WaitForSeconds(shoot_delay_time);

                StartCoroutine(Shooting());
            }
        }

        /// <summary>
        /// The lifetime wait starts as soon as the burst starts, not when it ends. If the burst
        /// outlasts life_time, deactivation stops it through OnDisable.
        /// </summary>
        IEnumerator Shooting_Projectile()
        {
            yield return new WaitForSeconds(shoot_delay_time);

            StartCoroutine(Shooting());

            yield return new WaitForSeconds(life_time);

            gameObject.SetActive(false);
        }

        /// <summary>
        /// Returns the sign of the 2D cross product of a→b and a→target: positive when target is
        /// counterclockwise of the line, negative when clockwise. For a=(0,0), b=(1,0) and
        /// target=(0,1), the result is 1*1 - 0*0 = 1. Mathf.Sign returns 1 for zero, so a point on
        /// the line counts as the positive side.
        /// </summary>
        float Check_Left_Or_Right(Vector2 a, Vector2 b, Vector2 target) => Mathf.Sign((b.x - a.x) * (target.y - a.y) - (b.y - a.y) * (target.x - a.x));


        IEnumerator Shooting()
        {
            for (int i = 0; i < projectile_count; i++)
            {
                GameObject go = pooler.GetPooledGameObject();
                // An empty pool ends the whole burst, and the remaining projectiles of this burst
                // are not fired.
                if (null == go)
                    yield break;

                if (go.GetComponent<MMPoolableObject>() == null)
                {
                    throw new System.Exception(gameObject.name + " is trying to spawn objects that don't have a PoolableObject component.");
                }
                // 풀 오브젝트 포지션 설정
                go.transform.position = transform.position;


                Projectile_Bezier_Movement pbm = go.GetComponent<Projectile_Bezier_Movement>();

                //양끝 점에 대해서 설정하기전에 총구와 타겟번호간 벡터를 이용해서 수직벡터를 획득하고 타겟의 이동경로가 왼쪽인지 오른쪽인지 획득
                float left_or_right = Check_Left_Or_Right(pivot_trans.position, target_trans.position, transform.position);


                // Recomputed on every iteration, so the random angle offsets below do not
                // accumulate across projectiles.
                float center_angle = BossUtill.Get_Angle_To_Direction(BossUtill.Get_Direction_To_Target(pivot_trans.position, target_trans.position));

                //여기서 쏘고싶은 투사체 갯수만큼 뿌린다
                //각 투사체의 베지어곡선에 axis가 될 제어점 방향은 벡터 회전을 통해서 적당한 오차 범위를 줌

                //각 각 투사체의 시작위치는 투사체가 나가는 위치.

            
                Vector2 end_point;

                Vector2 control_point;

                //투사체가 나가는 방향의 몇 배 위치점을 끝점으로 설정할것인지 그 배율을 정함
                Vector2 y_root_pos = target_trans.position;
                Vector2 self_pos = transform.position;


                float distance =Vector2.Distance(self_pos, y_root_pos);


                // Moves the aim point from the target 80 percent of the way back toward the
                // shooter. For example, shooter (10,0) and target (0,0) give distance 10, so the
                // point is (0,0)+(1,0)*10*0.8 = (8,0).
                y_root_pos = y_root_pos + ((self_pos - y_root_pos).normalized * distance * 0.8f);



                // Jitter of up to a quarter of the shooter-target distance on each axis; with
                // distance 10, each component lies in [-2.5, 2.5].
                Vector2 rand_val = new Vector2(Random.Range(-(distance / 4), (distance / 4)), Random.Range(-(distance / 4), (distance / 4)));

                // On the negative side, the offsets are subtracted, turning the curve clockwise.
                // The else branch, which includes the collinear case, adds them and mirrors the
                // curve.
                if (left_or_right < 0)
                {
                    center_angle = center_angle - Random.Range(min_control_point_angle, max_control_point_angle);

                    Vector2 control_axis_dir = BossUtill.Get_Direction_To_Angle(center_angle);

                    control_point = self_pos + (control_axis_dir * Random.Range(min_control_point, max_control_point));

                    end_point = BossUtill.Get_Direction_To_Angle(center_angle - Random.Range(correction_end_angle_min,

                        correction_end_angle_max));

                    // Scales the unit direction to length real_end_point_correction_val before it
                    // is offset from y_root_pos.
                    end_point *= real_end_point_correction_val;

                    end_point = end_point + y_root_pos;

                    // The end point is built from the unjittered y_root_pos, while the second
                    // argument carries the jitter.
                    pbm.Init((Vector2)transform.position, y_root_pos + rand_val, control_point, end_point, projectile_bezier_duration, movement_curve);

                    
                }
                else
                {
                    center_angle = center_angle + Random.Range(min_control_point_angle, max_control_point_angle);

                    
                    Vector2 control_axis_dir = BossUtill.Get_Direction_To_Angle(center_angle);

                    control_point = self_pos + (control_axis_dir * Random.Range(min_control_point, max_control_point));

                    end_point = BossUtill.Get_Direction_To_Angle(center_angle + Random.Range(correction_end_angle_min,

                        correction_end_angle_max));
                    end_point *= real_end_point_correction_val;

                    end_point = end_point + y_root_pos;


                    pbm.Init((Vector2)transform.position, y_root_pos + rand_val, control_point, end_point, projectile_bezier_duration, movement_curve);
                }
                // The projectile is activated only after pbm.Init has received its path values.
                go.gameObject.SetActive(true);

                // Spacing between projectiles within one burst.
                yield return new WaitForSeconds(shooting_interval);


            }
        }

    }
