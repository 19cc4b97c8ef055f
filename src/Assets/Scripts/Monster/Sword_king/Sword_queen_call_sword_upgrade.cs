/*
 * Switches a summoned sword to its upgraded behaviour when it is enabled. If a
 * Security_level_manager exists, its is_parasol_second_middleBoss_upgrade flag decides; without
 * one, the hard-mode flag of the scene's Sword_queen_health decides. An upgrade swaps in
 * upgrade_behaviour_tree, restarts it and turns off path updates on the navigation agent, but only
 * when that tree is not already set; every upgraded case starts the spin.
 */
using NodeCanvas.BehaviourTrees;
using System.Collections;
using UnityEngine;
using Dorsatra.Roguelike;

public class Sword_queen_call_sword_upgrade : MonoBehaviour
{

    private Transform model;
    public float rot_speed = 10f;
    public Transform trail_pos;
    public Transform[] trails;
    public BehaviourTreeOwner behaviour_owner;
    public BehaviourTree upgrade_behaviour_tree;


    private void Awake()
    {
        model = transform.Find("Model");
    }

    private void OnEnable()
    {
        if (Security_level_manager.Instance != null)
        {
            if (Security_level_manager.Instance.is_parasol_second_middleBoss_upgrade)
            {
                if (behaviour_owner.behaviour != upgrade_behaviour_tree)
                {
                    behaviour_owner.behaviour = upgrade_behaviour_tree;
                    behaviour_owner.RestartBehaviour();
                    GetComponent<PolyNavAgent_with_TopDownEngine>().isUpdatePath = false;
                    StartCoroutine(Rotate_model());


                }
                else
                {
                    StartCoroutine(Rotate_model());
                }
            }
        }
        // 광폭화에서도 소환수 업그레이드
        else
        {
            if (FindObjectOfType<Sword_queen_health>().is_hard_mode)
            {
                if (behaviour_owner.behaviour != upgrade_behaviour_tree)
                {
                    behaviour_owner.behaviour = upgrade_behaviour_tree;
                    behaviour_owner.RestartBehaviour();
                    GetComponent<PolyNavAgent_with_TopDownEngine>().isUpdatePath = false;
                    StartCoroutine(Rotate_model());
                }
                else
                {
                    StartCoroutine(Rotate_model());
                }
            }
        }
    }

    private IEnumerator Rotate_model()
    {
        // After a 0.6 second delay, spins the whole object about z at rot_speed degrees per
        // second, so a value of 10 gives one turn every 36 seconds. The rotation is never reset,
        // so each enable continues from the last angle.
        yield return new WaitForSeconds(0.6f);

        while (gameObject.activeSelf)
        {
            transform.Rotate(Vector3.forward * rot_speed * Time.deltaTime);
            yield return null;
        }
    }

}
