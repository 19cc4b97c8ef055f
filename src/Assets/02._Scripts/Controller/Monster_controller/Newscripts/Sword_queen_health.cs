/*
 * Boss health that ignores hits whose source stands inside immune_area, showing a localized block
 * text instead, except for the Special_dot_attacker tag. The same object summons pooled swords
 * around the player, more of them as its health drops.
 */
using System.Collections;
using System.Collections.Generic;
using DarkTonic.MasterAudio;
using MoreMountains.Feedbacks;
using MoreMountains.Tools;
using MoreMountains.TopDownEngine;
using UnityEngine;
using Random = UnityEngine.Random;

public class Sword_queen_health : TopDown_custom_health
{
    public bool is_hard_mode;
    public PolygonCollider2D immune_area;
    public MMSimpleObjectPooler sword_pool;
    public MMFeedbacks blockFeedback;

    public override void Damage(int damage, GameObject instigator, float flickerDuration, float invincibilityDuration, Vector3 damageDirection, bool critical)
    {
        // For anything but a projectile, the test point is the root of the instigator's hierarchy,
        // such as the attacker itself, not its weapon child.
        Transform temp = instigator.transform;
        if (instigator.GetComponent<Projectile>() == null)
            while (temp.parent != null)
            {
                temp = temp.parent;
            }


        if (!instigator.CompareTag("Special_dot_attacker"))
        {
            if (immune_area.bounds.Contains(temp.position))
            {
                // A blocked hit shows the text 3 units above the boss and returns before
                // base.Damage, so no health is lost.
                blockFeedback?.PlayFeedbacks();

                string Number = $"{Infinity_mode_data_manager.Instance.Get_localized_text("System_text_DT", "Block")}!!";
                Damage_ui_manager.instance.player_discript_number.Spawn(new Vector3(gameObject.transform.position.x, gameObject.transform.position.y + 3, gameObject.transform.position.z), Number);
                return;
            }
        }

        base.Damage(damage, instigator, flickerDuration, invincibilityDuration, damageDirection, critical);
    }

    public bool Is_in_immune_area(Transform tr)
    {
        return immune_area.bounds.Contains(tr.position);
    }

    public void Sword_call()
    {
        StartCoroutine(Sword_call_coroutine());
    }

    protected IEnumerator Sword_call_coroutine()
    {


        Transform player = GameObject.FindGameObjectWithTag("Player").transform;
        int call_count = 3;
        AIBrain brain = GetComponent<AIBrain>();
        Collider2D spawn_area = FindObjectOfType<Boss_fence>().transform.Find("Spawn_area").GetComponent<Collider2D>();
        List<Vector3> candidates = new List<Vector3>();
        // 36 points, 10 degrees apart on a circle of radius 12 around the player, are kept only
        // when inside the fence's spawn area.
        for (int i = 0; i < 36; i++)
        {
            Vector3 test_Dir = Quaternion.AngleAxis(10 * i, Vector3.forward) * Vector3.up * 12;
            if (spawn_area.bounds.Contains(player.position + test_Dir))
                candidates.Add(player.position + test_Dir);
        }

        // Above 70% health the count stays 3. With a maximum of 1000 and 400 current it is 4, and
        // below 300 it is 5.
        if (CurrentHealth < MaximumHealth * 0.7f && CurrentHealth >= MaximumHealth * 0.5f)
        {
            call_count = 3;
        }
        else if (CurrentHealth < MaximumHealth * 0.5f && CurrentHealth >= MaximumHealth * 0.3f)
        {
            call_count = 4;
        }
        else if (CurrentHealth < MaximumHealth * 0.3f)
        {
            call_count = 5;
        }


        for (int i = 0; i < call_count; i++)
        {

            int temp = Random.Range(0, candidates.Count);
            
            Vector3 point = candidates[temp];
            // Each point is removed after use so two swords never share a spot; swords appear 0.5
            // s apart.
            candidates.RemoveAt(temp);
            MasterAudio.PlaySoundAndForget("SwordQueenSummon");
            GameObject obj = sword_pool.GetPooledGameObject();
            obj.transform.position = (Vector2)point;
            obj.SetActive(true);
            yield return new WaitForSeconds(0.5f);

        }



    }
}
