/*
 * Animates four lightning bolts as spider legs around a model: a coroutine started once in Start
 * re-rolls every leg's endpoints every 0.02 seconds while the object is active in the hierarchy.
 * Each side is a chain of two bolts, and the second bolt starts where the first one ends.
 */
using System.Collections;
using System.Collections.Generic;
using Dorsatra.Roguelike.TopDown_Custom;
using UnityEngine;

public class StaticSpider : TopDown_custom_projectile
{
    public GameObject model;
    public List<LightningBolt2D> spider_legs = new List<LightningBolt2D>();
    public LightningBolt2D left_leg_1;
    public LightningBolt2D left_leg_2;
    public LightningBolt2D right_leg_1;
    public LightningBolt2D right_leg_2;

    void Start() 
    {
        // Start runs only once per object, and deactivating the object stops its coroutines, so
        // re-enabling it does not restart the leg animation.
        StartCoroutine(Legs_movement());
    }

    public void Zigzag_movement()
    {

    }

    public IEnumerator Legs_movement()
    {
        while(gameObject.activeInHierarchy)
        {
            left_leg_1.startPoint = model.transform.position;
            // Left legs draw the first argument from 180–359 and right legs from 0–179, because
            // the integer overload of Random.Range excludes its upper bound; reach is drawn
            // between 1 and 2.
            left_leg_1.endPoint = CombatFomulas.Get_circle_position(Random.Range(180, 360), Random.Range(1f, 2f), model.transform.position);

            left_leg_2.startPoint = left_leg_1.endPoint;
            left_leg_2.endPoint =  CombatFomulas.Get_circle_position(Random.Range(0, 360), Random.Range(1f, 2f), left_leg_1.endPoint);

            right_leg_1.startPoint = model.transform.position;
            right_leg_1.endPoint = CombatFomulas.Get_circle_position(Random.Range(0, 180), Random.Range(1f, 2f), model.transform.position);
        
            right_leg_2.startPoint = right_leg_1.endPoint;
            right_leg_2.endPoint =  CombatFomulas.Get_circle_position(Random.Range(0, 360), Random.Range(1f, 2f), right_leg_1.endPoint);

            yield return new WaitForSeconds(0.02f);
        }
    }

}
