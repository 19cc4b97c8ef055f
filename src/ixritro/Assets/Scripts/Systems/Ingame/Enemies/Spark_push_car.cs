/*
 * Moves an object between two points. Go_to_end_point enables its collider, places it at
 * start_point and tweens it linearly to end_point over the given time. Go_to_start_point puts it
 * back at the start, disables the collider and fires the Appear trigger. Both methods need the
 * collider cached in Start.
 */
using UnityEngine;
using DG.Tweening;

public class Spark_push_car : MonoBehaviour
{
    public Transform start_point;
    public Transform end_point;

    protected Collider2D enemy_col;

    public Animator anim;

    void Start()
    {
        enemy_col = GetComponent<Collider2D>();
    }

    public void Go_to_end_point(float time)
    {
        if(!enemy_col.enabled)
        {
            enemy_col.enabled = true;
        }
        transform.position = start_point.position;
        transform.DOMove(end_point.position, time).SetEase(Ease.Linear);
    }

    public void Go_to_start_point()
    {
        transform.position = start_point.position;
        if(enemy_col.enabled)
        {
            enemy_col.enabled = false;
        }
        anim.SetTrigger("Appear");
    }
}
