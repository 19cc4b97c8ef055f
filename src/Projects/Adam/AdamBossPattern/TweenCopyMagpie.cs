/*
 * Spawns a ring of create_scatter_count projectile scatterers around pivot_transform and parents
 * them to it. Each one is set up with the shoot delay, rotation speed, shots per volley, lifetime
 * and testTarget. On_Dead stops the coroutines on this component.
 */
using DG.Tweening;
using MoreMountains.Tools;
using UnityEngine;

public class TweenCopyMagpie : MMMonoBehaviour
{

    [MMInspectorGroup("오브젝트 풀 세팅", true, 50)]
    public MMSimpleObjectPooler scatter_object_pooler;
    
    [MMInspectorGroup("까마귀 스폰 설정", true, 50)]
    [Tooltip("스폰 중심 설정")]
    public Transform pivot_transform;
    [Tooltip("스폰 중심으로부터 얼만큼 떨어져 스폰할 것 인지")]
    public float transform_correction_value;
    [Tooltip("까마귀 생존 시간")]
    public float scatter_life_time;
    [Tooltip("까마귀 숫자")]
    public int create_scatter_count;
    [MMInspectorGroup("패턴 설정", true, 50)]
    [Tooltip("까마귀가 바나나를 쏘는 딜레이")]
    public float scatter_shoot_delay_time;
    [Tooltip("까마귀가 도는 속도")]
    public float scatter_rotate_speed;
    [Tooltip("까마귀가 한 번에 쏘는 총알 양")]
    public int one_time_projectile_count;

    private float now_projectile_speed;

    public Transform testTarget;
    
    public void On_Dead()
    {
        this.StopAllCoroutines();   
    }
    
    public void Create_Projectile_Scatter()
    {
        // Random start angle, then each scatterer is placed plus_angle degrees after the previous
        // one; 4 scatterers starting at 10 land at 10, 100, 190 and 280 degrees.
        var angle = Random.Range(0f, 360f);     
        var plus_angle = 360f / create_scatter_count;
        
        for (int i = 0; i < create_scatter_count; i++)
        {
            GameObject gameobject = scatter_object_pooler.GetPooledGameObject();
            if (gameobject == null)
            {
                // An empty pool stops the loop and leaves the scatterers already placed.
                return;
            }
            if (gameobject.GetComponent<MMPoolableObject>() == null)
            {
                // Pooled objects without MMPoolableObject are rejected with an exception that
                // names this object.
                throw new System.Exception(gameObject.name + " is trying to spawn objects that don't have a PoolableObject component.");
            }
            
            Vector3 circle_position = new Vector2(Mathf.Cos(angle * Mathf.Deg2Rad), Mathf.Sin(angle * Mathf.Deg2Rad));
            Vector3 gune_creation_point = pivot_transform.position + (circle_position * transform_correction_value);
            gameobject.gameObject.transform.position = gune_creation_point;
            // Parenting to the pivot makes the ring follow it.
            gameobject.transform.parent = pivot_transform;

            gameobject.GetComponent<Projectile_Scatter>().AdamInit(scatter_shoot_delay_time,pivot_transform,scatter_rotate_speed, one_time_projectile_count, scatter_life_time, testTarget);

            gameobject.gameObject.SetActive(true);
            angle += plus_angle;
        }
    }
}
