/*
 * On enable, plays the "SlimeWaveWarning" sound, remembers the world position and tweens the local
 * position to Destination. On disable, kills the tween and restores that position.
 */
using UnityEngine;
using DG.Tweening;
using DarkTonic.MasterAudio;

public class SimpleDoMove : MonoBehaviour
{
    public Vector3 Destination;
    public float MoveSpeed;
    private Vector3 originPos;
    private void OnEnable()
    {
        MasterAudio.PlaySoundAndForget("SlimeWaveWarning");
        originPos = transform.position;
        // MoveSpeed is passed as the tween duration in seconds, so larger values move more slowly.
        transform.DOLocalMove(Destination, MoveSpeed);
    }
    private void OnDisable()
    {
        transform.DOKill();
        transform.position = originPos;
    }
}
