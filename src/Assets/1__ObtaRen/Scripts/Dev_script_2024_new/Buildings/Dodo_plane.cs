/*
 * Each activation puts the plane back at its starting position and tweens it up to y = 20 over a
 * whole number of seconds from 2 to 7. The plane then deactivates itself so the spawner can reuse
 * it.
 */
using DG.Tweening;
using UnityEngine;
using Random = UnityEngine.Random;

public class Dodo_plane : MonoBehaviour
{
    private float speed;
    private Vector3 origin_pos;
    private void Awake()
    {
        origin_pos = transform.position;
    }

    private void OnEnable()
    {
        transform.position = origin_pos;
        speed = Random.Range(2, 8);
        transform.DOMoveY(20, speed).onComplete += () => { gameObject.SetActive(false); };
    }

    public void Off()
    {
        gameObject.SetActive(false);
    }
}
