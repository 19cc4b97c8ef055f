// The box a wandering SpaceshipAI picks its next point in, written from SpaceshipAI (WanderType.Area).
using UnityEngine;

public class WanderingArea : MonoBehaviour
{
    //transform.position 을 중심으로 한 영역 크기
    public Vector3 size = new Vector3(10f, 10f, 0f);

    public Vector3 GetPosition()
    {
        Vector3 half = size * 0.5f;
        return transform.position + new Vector3(Random.Range(-half.x, half.x), Random.Range(-half.y, half.y), Random.Range(-half.z, half.z));
    }
}
