// The speed controller of a SpaceshipAI craft (speeds up toward a target share of maxSpeed, brakes to stop at a point), written from SpaceshipAI and Formation.
using UnityEngine;

public class Acceleration : MonoBehaviour
{
    public float maxSpeed = 5f;
    //초당 속도 변화량
    public float accelerationRate = 3f;
    public float brakingRate = 6f;

    public float currentSpeed;
    public float targetSpeed;
    public bool isBraking;

    protected bool can_brake = true;
    protected Vector3 stop_position;
    protected float stopping_distance;

    //percentage: maxSpeed 에 대한 비율 (0~1)
    public void SetNewTargetSpeed(float percentage)
    {
        targetSpeed = Mathf.Clamp01(percentage) * maxSpeed;
    }

    public void AllowBraking(bool allow)
    {
        can_brake = allow;
        if (!allow)
        {
            isBraking = false;
        }
    }

    //position 에서 stoppingDistance 만큼 앞에 멈춤. speed >= 0 이면 그 속도를 넘지 않음
    public void StopAtPosition(Vector3 position, float stoppingDistance, float speed = -1f)
    {
        // While braking is disallowed the whole call is ignored, speed cap included.
        if (!can_brake)
        {
            return;
        }
        isBraking = true;
        stop_position = position;
        stopping_distance = Mathf.Max(0f, stoppingDistance);
        if (speed >= 0f)
        {
            currentSpeed = Mathf.Min(currentSpeed, speed);
            targetSpeed = Mathf.Min(targetSpeed, speed);
        }
    }

    public void CalculateSpeed()
    {
        float delta = Time.deltaTime;
        if (isBraking)
        {
            float distance = Mathf.Max(0f, Vector3.Distance(transform.position, stop_position) - stopping_distance);
            //남은 거리에서 멈출 수 있는 최대 속도
            float stop_speed = Mathf.Sqrt(2f * brakingRate * distance);
            //목표 속도로 가되, 남은 거리에서 멈출 수 있는 속도를 넘지 않음
            float change_rate = currentSpeed < targetSpeed ? accelerationRate : brakingRate;
            currentSpeed = Mathf.Min(Mathf.MoveTowards(currentSpeed, targetSpeed, change_rate * delta), stop_speed);
            // Within 0.01 of the stop point, or with both speeds near zero, speeds snap to 0 so
            // the craft doesn't creep.
            if (distance <= 0.01f || (currentSpeed <= 0.001f && targetSpeed <= 0.001f))
            {
                currentSpeed = 0f;
                targetSpeed = 0f;
            }
            // Braking stays on across frames; only AllowBraking(false) clears isBraking.
            return;
        }
        float rate = currentSpeed < targetSpeed ? accelerationRate : brakingRate;
        currentSpeed = Mathf.MoveTowards(currentSpeed, targetSpeed, rate * delta);
    }
}
