// The game's small vector maths helper, written from Enemy_embedded_laser and Enemy_Laser.
using UnityEngine;

namespace Dorsatra.Util
{
    public static class Math_util
    {
        //2D 외적의 z 값 (a x b). 양수면 b 가 a 의 반시계 방향
        public static float Cross_vector2_value(Vector2 a, Vector2 b)
        {
            // Example: a=(1,0) and b=(0,1) gives 1; swapping them gives -1.
            return a.x * b.y - a.y * b.x;
        }
    }
}
