/*
 * Bolt skill that, when cast, plays a sound and shows a pooled thunder wave at the player's model.
 * It computes elemental damage, then damages every Enemy or Breakable_obstacle collider within
 * thunder_wave_radius. Ordinary enemies are also frozen for freeze_duration seconds, while bosses
 * and elites are only damaged. A selection gizmo draws the hit radius.
 */
using Dorsatra.Roguelike.TopDown_Custom;
using MoreMountains.TopDownEngine;
using MoreMountains.Tools;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Bolt_skill_ability : Skill_ability
{
    public bool upgraded;
    public float thunder_wave_radius = 10;
    public int damage = 80;
    public float freeze_duration = 3;


    GameObject thunder_wave_object;

    protected override void Start()
    {
        base.Start();
    }

    public void Thunder_wave ()
    {
        DarkTonic.MasterAudio.MasterAudio.PlaySoundAndForget("ABO_skill");
        thunder_wave_object = Addon_manager.instance.thunder_wave_pooler.GetPooledGameObject();
        thunder_wave_object.transform.position = TopDown_custom_myCharacter.instance._health.Model.transform.position;
        if (Addon_manager.instance.addon_bolt_skill_1.is_level_3)
        {
            // Level-3 range bonus as a uniform scale: a rangePercentage of 20 gives 1 + 20 * 0.01
            // = 1.2.
            var thunder_wave_scale_num = 1.00f + (Addon_manager.instance.addon_bolt_skill_1.level_3_rangePercentage * 0.01f); 
            thunder_wave_object.transform.localScale = new Vector3(thunder_wave_scale_num, thunder_wave_scale_num, thunder_wave_scale_num);
        }

        thunder_wave_object.SetActive(true);
        bool g_cri = false;

        var g_damage = damage;

        // Damage goes through the elemental formula first, is rounded, then multiplied by
        // boltDamageBonus and rounded again. For example, 80 becoming 100 with a bonus of 1.25
        // gives 125.
        g_damage = Mathf.RoundToInt(CombatFomulas.Calculate_Elemental_attack_instant_damage(TopDown_custom_myCharacter.character_status_base,g_damage,g_cri));
        g_damage = Mathf.RoundToInt(g_damage * TopDown_custom_myCharacter.character_status_base.boltDamageBonus.Value);

        // The hit area centers on this object's position with the unscaled radius, so the level-3
        // scale above changes only the wave object.
        var thunder_damage_cds = Physics2D.OverlapCircleAll(transform.position, thunder_wave_radius);
        for (int e = 0; e < thunder_damage_cds.Length; e++)
        {
            if (thunder_damage_cds[e].CompareTag("Enemy") || thunder_damage_cds[e].CompareTag("Breakable_obstacle"))
            {
                if (thunder_damage_cds[e].CompareTag("Enemy"))
                {            
                    var target_roguelike_monster = thunder_damage_cds[e].GetComponent<TopDown_custom_character>();
                    if (target_roguelike_monster != null)
                    {
                        if (!target_roguelike_monster.is_boss && !target_roguelike_monster.is_elite)
                        {
                            // Started before the damage below, and the coroutine's first steps run
                            // at once, so its health check sees health before this hit.
                            StartCoroutine(Freeze_character(target_roguelike_monster));
                        }
                        if (target_roguelike_monster._health != null)
                        {
                            // Enemies are damaged on behalf of boltSkillAttacker, while obstacles
                            // below use this skill's gameObject.
                            target_roguelike_monster._health.Damage(g_damage, Addon_manager.instance.boltSkillAttacker, 0f, 0f, transform.position, g_cri);
                        }                  
                    }
                }
                else
                {
                    var target_obstacle = thunder_damage_cds[e].GetComponent<Health>();
                    if (target_obstacle != null)
                    {
                        target_obstacle.Damage(g_damage, gameObject, 0f, 0f, transform.position, g_cri);                    
                    }
                }
            }
        }
    }

    IEnumerator Freeze_character (TopDown_custom_character character_script)
    {
        // Already dead or boss/elite targets are left alone, so the coroutine is safe to start for
        // any hit character.
        if (character_script._health.CurrentHealth <= 0)
        {
            yield break;
        }

        if (character_script.is_boss || character_script.is_elite)
        {
            yield break;
        }

        character_script.elecPauseOn = true;
        character_script.Freeze();
        character_script.elec_pause_effect.SetActive(true);

        float timer = 0;
        while (timer < freeze_duration)
        {
            // Counts scaled frame time, so the freeze lasts longer in game time slowdowns and does
            // not advance while time is paused.
            timer += Time.deltaTime;
            yield return null;
        }

        character_script.elecPauseOn = false;
        character_script.elec_pause_effect.SetActive(false);
        character_script.UnFreeze();
    }

    protected override void Skill_start()
    {
        base.Skill_start();
        Thunder_wave();
    }

    public override void ProcessAbility()
    {
        base.ProcessAbility();
    }

    protected void OnDrawGizmosSelected()
    {
        if (!Application.isPlaying)
        {
            DrawGizmos();
            return;
        }
        DrawGizmos();
    }

    protected void DrawGizmos()
    {
        Gizmos.DrawWireSphere(transform.position, thunder_wave_radius);
    }
}
