/*
 * A ship that crosses the screen dropping bombs. On enable it starts the barrage and tweens to the
 * character's battleEndPos over 5 seconds, then deactivates itself on arrival. On disable it
 * returns to battleSpawnPos for its next use.
 */
using System.Collections;
using System.Collections.Generic;
using Dorsatra.Roguelike.TopDown_Custom;
using DarkTonic.MasterAudio;
using DG.Tweening;
using UnityEngine;

public class BattleCruiser : MonoBehaviour
{
    public int barrageAmounts = 12;
    WaitForSeconds barrageWfs = new WaitForSeconds(0.1f);
    Custom_weapon barrageWeapon;
    public Transform[] barragePoses;
    private void Awake()
    {
        barrageWeapon = GetComponent<Custom_weapon>();
    }

    private void OnEnable()
    {
        StartCoroutine(BarrageStart());
        transform.DOMove(TopDown_custom_myCharacter.instance.battleEndPos.position, 5).onComplete += () =>
        {
            gameObject.SetActive(false);
        };
    }

    private void OnDisable()
    {
        if(TopDown_custom_myCharacter.instance)
        {
            transform.position = TopDown_custom_myCharacter.instance.battleSpawnPos.position;
        }
    }

    public IEnumerator BarrageStart()
    {
        // Even drops spawn at barragePoses[0] and odd ones at barragePoses[1] with the bomb sound,
        // so barragePoses needs two entries. With 12 drops 0.1 s apart, each point gets 6 over
        // about 1.2 s. A drop is skipped while the pool is unset.
        for (int x = 0; x < barrageAmounts; x++)
        {
            if (x % 2 == 1)
            {
                MasterAudio.PlaySoundAndForget("BombDropSound");
                if(barrageWeapon.Custom_weapon_ObjectPooler)
                {
                    barrageWeapon.SpawnProjectile(barragePoses[1].position);
                }
            }
            else
            {
                if(barrageWeapon.Custom_weapon_ObjectPooler)
                {
                    barrageWeapon.SpawnProjectile(barragePoses[0].position);
                }
            }

            yield return barrageWfs;
        }
    }

    public IEnumerator NewBarrage()
    {
        while (gameObject.activeInHierarchy)
        {
           
            yield return barrageWfs;
        }
    }
}
