/*
 * On enable, mirrors the sprite horizontally toward the projectile's arrivePos: x scale is
 * positive when arrivePos lies to the right and negative otherwise, including at equal x. Abs
 * keeps repeated enables from toggling the direction.
 */
using UnityEngine;

public class Ghost_facing : MonoBehaviour
{
    Howitzer_projectile projectile;
    private void Awake()
    {
        projectile = GetComponent<Howitzer_projectile>();
    }

    private void OnEnable()
    {
        if (projectile.arrivePos.x > transform.position.x)
        {
            transform.localScale = new Vector3(Mathf.Abs(transform.localScale.x), transform.localScale.y, transform.localScale.z);
        }
        else
        {
            transform.localScale = new Vector3(-Mathf.Abs(transform.localScale.x), transform.localScale.y, transform.localScale.z);
        }
    }
}
