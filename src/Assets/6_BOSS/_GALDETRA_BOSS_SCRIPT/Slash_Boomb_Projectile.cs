/*
 * Runs a delayed explosion: after Init, enabling the object shows a warning outline lasting
 * explosion_timing, then plays a sound and activates damage_obj. Init must be called before every
 * enable, because OnDisable clears is_Init and OnEnable starts nothing without it.
 */
using System.Collections;
using System.Collections.Generic;
using DarkTonic.MasterAudio;
using MoreMountains.Feedbacks;
using MoreMountains.Tools;
using UnityEngine;

public class Slash_Boomb_Projectile : MonoBehaviour
    {

        [Header("BOOMB_SETTING")]
        public float explosion_timing;

        [Header("OBJ_SETTING")]
        public float damage_script_life_time;

        [Header("Connect Part")]
        public WarningOutLine warningOutLine_info;

        public Collider_TriggerEnter_Damage_Script dmg_script;

        public GameObject damage_obj;

        private Warning_Outline_Use outline_script;

        private float interval;

        private bool is_Init;


        private void OnEnable()
        {
            if(is_Init)
                StartCoroutine(Boomb_Start());
        }

        private void OnDisable()
        {
            is_Init = false;

            StopAllCoroutines();
        }

        /// <summary>
        /// Configures the damage script and sets both the outline's lifetime and its inner-circle
        /// expansion time to explosion_timing, so the warning finishes just as damage_obj turns on.
        /// </summary>
        public void Init(int dmg)
        {
            is_Init = true;

            dmg_script.Init(dmg, damage_script_life_time);


            warningOutLine_info.life_time = explosion_timing;
            warningOutLine_info.in_circle_expand_time = explosion_timing;

            interval = explosion_timing;

            outline_script = GetComponent<Warning_Outline_Use>();
        }

        IEnumerator Boomb_Start()
        {
            // Fetched again if Init did not find the outline component.
            if (null == outline_script)
                outline_script = GetComponent<Warning_Outline_Use>();
            outline_script.Spawn_delay_warning_ui(transform.position, warningOutLine_info, Vector3.one);

            yield return new WaitForSeconds(explosion_timing);

            MasterAudio.PlaySoundAndForget("TwinBoss_earth_slash");

            damage_obj.SetActive(true);
        }
    }
