// The boss patterns' angle and direction helpers, written from their callers (Guardian, Projectile_Scatter, Pattern_DariusGrap, Adam patterns …).
using UnityEngine;

namespace GALDETRA.UTILL
{
    public static class BossUtill
    {
        //각도(도) -> 단위 방향 벡터 (0도 = 오른쪽, 반시계 방향)
        public static Vector2 Get_Direction_To_Angle(float angle)
        {
            float rad = angle * Mathf.Deg2Rad;
            return new Vector2(Mathf.Cos(rad), Mathf.Sin(rad));
        }

        //방향 벡터 -> 각도(도)
        public static float Get_Angle_To_Direction(Vector2 direction)
        {
            // Result is in degrees within (-180, 180]. A zero vector gives 0.
            return Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg;
        }

        //from 에서 to 로 향하는 단위 방향 벡터
        public static Vector2 Get_Direction_To_Target(Vector2 from, Vector2 to)
        {
            Vector2 dir = to - from;
            // A zero-length offset returns the zero vector instead of normalizing.
            return dir.sqrMagnitude > 0f ? dir.normalized : Vector2.zero;
        }

        //target 이 center 를 중심으로 하는 반지름 radius 원 안에 있는지
        public static bool Is_Target_In_Circle(Vector2 center, float radius, Vector2 target)
        {
            // Compares squared lengths to avoid a square root. A point on the edge counts as
            // inside.
            return (target - center).sqrMagnitude <= radius * radius;
        }
    }
}
