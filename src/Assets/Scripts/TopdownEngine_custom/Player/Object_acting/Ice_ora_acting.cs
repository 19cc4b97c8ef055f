/*
 * Runs a pooled aura through grow, damage and shrink phases. On enable it makes sure the player's
 * stats are set, scales its grown size by the attack range bonus and starts two coroutines. One
 * waits 0.3 seconds, then grows the aura, shows snow_object and turns damage on. The other waits
 * until half a second before the pooled lifetime ends, then turns damage and snow off and shrinks
 * the aura. Disabling resets the scale and stops both coroutines.
 */
using System.Collections;
using System.Collections.Generic;
using Dorsatra.Roguelike.TopDown_Custom;
using UnityEngine;

public class Ice_ora_acting : Object_acting {

    #region variables

    TopDown_custom_projectile ora_projectile;
    Damage_on_cooltime damage_on_cooltime;

    float size_down_start_time;

    Custom_poolable_object custom_poolable;

    public GameObject snow_object;
    float timer;
    public GameObject iceOraLegendWeapon;

    #endregion

    #region function

    private void OnEnable()
    {
        // Without the player instance the aura starts no coroutines and stays at its current
        // scale.
        if(!TopDown_custom_myCharacter.instance) {
            return;
        }                

        if(TopDown_custom_myCharacter.character_status_base == null) {
            TopDown_custom_myCharacter.instance.Set_character();
        }

        timer = 0f;

        // For example, anchorScale (1,1,1) with a bonus of 1.2 grows to (1.2,1.2,1.2).
        size_up_scale = anchorScale * TopDown_custom_myCharacter.character_status_base.atk_range_bonus.Value;
        // A LifeTime of 5 starts the shrink at 4.5 seconds.
        size_down_start_time = custom_poolable.LifeTime - 0.5f;

        StartCoroutine(Size_control());
        StartCoroutine(Ora_size_down());

        // 전설무기
        if(SoulCodeManager.Instance && SoulCodeManager.Instance.is_sas_iceOra) {
            iceOraLegendWeapon.SetActive(true);
        }
    }
    private void OnDisable()
    {
        Reset_size();
        StopAllCoroutines();
    }
    void Awake()
    {
        custom_poolable = GetComponent<Custom_poolable_object>();

        ora_projectile = GetComponent<TopDown_custom_projectile>();
        damage_on_cooltime = GetComponent<Damage_on_cooltime>();
    }
    IEnumerator Ora_size_down()
    {
        timer = 0;

        while(timer < size_down_start_time) {
            timer += Time.deltaTime;
            yield return null;
        }

        damage_on_cooltime.enabled = false;
        timer = 0;

        snow_object.SetActive(false);

        Size_Down_and_Remove();
    }
    IEnumerator Size_control()
    {
        float timer = 0;

        while(timer < 0.3f) {
            timer += Time.deltaTime;
            yield return null;
        }

        Size_Up();
        snow_object.SetActive(true);
        this.damage_on_cooltime.enabled = true;
    }

    #endregion

}
