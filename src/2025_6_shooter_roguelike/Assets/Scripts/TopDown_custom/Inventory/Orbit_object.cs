using UnityEngine;

/// <summary>
/// center 주위를 orbit_speed(초당 각도)로 공전하는 오브젝트 (휠윈드 토네이도)
/// </summary>
public class Orbit_object : MonoBehaviour
{
    public GameObject center;
    public float orbit_speed = 100f;

    private void Update()
    {
        if (center == null)
        {
            return;
        }
        transform.RotateAround(center.transform.position, Vector3.forward, orbit_speed * Time.deltaTime);
    }
}
