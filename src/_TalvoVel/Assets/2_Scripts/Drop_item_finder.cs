/*
 * While switched on through SetFindActive, this scans every frame for colliders on the Drop_item
 * layer inside a bonus-scaled radius. It passes each IPullable found its motion settings and pulls
 * it toward this transform.
 */
using Dorsatra.Roguelike.TopDown_Custom;
using UnityEngine;

public class Drop_item_finder : MonoBehaviour
{
    public float magnet_range = 5;
    public float magnet_speed = 1;//초당 속도
    public float move_time = 0.5f;
    public float acceleration = 0.01f;//가속도
    protected bool findActive = false;

    private void LateUpdate()
    {
        if (!findActive) return;

        // The radius is the base range times both character bonuses, e.g. 5 × 1.2 × 1.5 = 9 units.
        float range = magnet_range * TopDown_custom_myCharacter.character_status_base.exp_range_bonus.Value * TopDown_custom_myCharacter.character_status_base.atk_range_bonus.Value;//자력범위 계산

        //타겟 레이어와(날아가는 아이템) 범위에 의해 오브젝트 획득
        foreach (var col in Physics2D.OverlapCircleAll(transform.position, range, 1 << LayerMask.NameToLayer("Drop_item")))
        {
            // This runs every frame for every item in range; Exp_currency ignores calls after its
            // first pull.
            IPullable pullable = col.GetComponent<IPullable>();

            //당겨지는 게임오브젝트에 IPullable 컴포넌트 유무 파악
            if (pullable != null)
            {
                //날아가는 속도, 방식 세팅
                pullable.Set_move_properties(magnet_speed, move_time, acceleration);
                //이동
                pullable.Pulled(transform);
            }
        }
    }

    private void OnDrawGizmos()
    {
        // Draws only the base radius, without the character bonuses that LateUpdate applies.
        Gizmos.DrawWireSphere(transform.position, magnet_range);
    }

    public void SetFindActive(bool findActive)
    {
        this.findActive = findActive;
    }
}
