/*
 * Draws a timed, damaging chain from this object through a set of elite enemies. Chaining_Start
 * picks the elites through the map manager, then launches two coroutines that share
 * line_positions: Chaining rebuilds the array every frame and feeds it to the LineRenderer, while
 * IncreaseDamageCheck raycasts along the same segments and damages whatever the chainHitLayer mask
 * catches. When chaining_time runs out or no elite is left, CoolTiming hides the line and blocks
 * new starts for chaining_cooltime. Setting_Affixes_Options should run before Chaining_Start,
 * because max_chain_count, the hit mask and the damage otherwise stay at their zero defaults.
 */
using System.Collections;
using System.Collections.Generic;
using MoreMountains.Feedbacks;
using MoreMountains.TopDownEngine;
using UnityEngine;
using Dorsatra.Roguelike;
//for elite only
public class Custom_lineChain_weapon : MonoBehaviour
{
    /// <summary>
    /// Elite transforms the chain runs through, in line order. Elites can drop out through
    /// Remove_Will_Chain_Objects while the chain is running.
    /// </summary>
    List<Transform> will_chaining_objects = new List<Transform>();

    public GameObject ChainDuo;
    
    public LineRenderer chainLine;
    
    public float overlapCircleRange;

    public MMFeedbacks use_feedbacks;

    public float chaining_time;
    public float chaining_cooltime;

    bool is_active_chain;

    Vector3[] line_positions;


    bool is_started_chaining;
    bool is_coolTiming;

    /// <summary>
    /// The wait applies only after a pass in which something was hit. Passes with no hit retry on
    /// the next frame instead.
    /// </summary>
    float damage_coolTime; //the damaging time per second. 

    LayerMask chainingLayerMask;
    LayerMask chainHitLayer;

    int max_chain_count;
    int chain_damage;
    
    void OnDisable()
    {
        // Stopping the coroutines can cut CoolTiming short, so the flags are reset here by hand.
        // Otherwise is_coolTiming could stay true and block every later Chaining_Start.
        StopAllCoroutines();
        will_chaining_objects.Clear();
        is_coolTiming = false;
        is_started_chaining = false;
        is_active_chain = false;
        chainLine.enabled = false;
    }

    public void Remove_Will_Chain_Objects(Transform remove_trans)
    {
        // The next Refresh_Line_Transform leaves this elite out of the line, and removing the last
        // elite ends the chain.
        will_chaining_objects.Remove(remove_trans);
    }


    public void Setting_Affixes_Options(int chain_count,float damage_cooltime,LayerMask chain_mask,LayerMask damage_mask,int damage)
    {
        max_chain_count = chain_count;
        
        damage_coolTime= damage_cooltime;

        chainingLayerMask = chain_mask;
        chainHitLayer= damage_mask;

        chain_damage = damage;

        is_started_chaining = false;
        is_coolTiming = false;
    }

    public void Chaining_Start()
    {
        if (is_coolTiming)
            return;

        // Elite selection and the feedback run once per cycle, because is_started_chaining stays
        // true until CoolTiming resets it.
        if(!is_started_chaining)
        {
            Check_Around_Elite_Monsters();
            if(use_feedbacks!=null)
            {
                use_feedbacks.PlayFeedbacks();
            }  
        }

        
        // is_active_chain is false here when no elites were returned, so nothing starts and no
        // cool-down follows.
        if(is_active_chain&&!is_started_chaining)
        {
            // Chaining must start first. StartCoroutine runs it up to its first yield at once, so
            // line_positions is filled before IncreaseDamageCheck raycasts along it in the same
            // call.
            StartCoroutine(Chaining());
            StartCoroutine(IncreaseDamageCheck());
        }
    }



    IEnumerator IncreaseDamageCheck()
    { 
        float time = Time.timeSinceLevelLoad + chaining_time;
        
        // Uses the same chaining_time window as Chaining and stops early once the chain turns
        // inactive.
        while (time >= Time.timeSinceLevelLoad&&is_active_chain)
        {
            List<RaycastHit2D> damagehit= RayCasting();

            if (damagehit == null||damagehit.Count==0)
            {
                
                yield return null;
            }

            else {
                // Several segments can hit the same collider in one pass, and each of those hits
                // deals damage separately.
                for (int i = 0; i < damagehit.Count; i++)
                {
                    Health hit_health = damagehit[i].collider.gameObject.GetComponent<Health>();
                    
                    // Targets already at zero health or dashing are skipped. The Character lookup
                    // expects every hit Health to carry a Character.
                    if ( hit_health!= null && hit_health.CurrentHealth > 0 && hit_health.GetComponent<Character>().MovementState.CurrentState != CharacterStates.MovementStates.Dashing)
                    {
                        hit_health.Damage(chain_damage, this.gameObject, 0, 0, transform.position, false);
                        GameObject damage_particle = Addon_manager.instance.axeHitParticlePooler.GetPooledGameObject();
                        damage_particle.transform.position = hit_health.transform.position;
                        damage_particle.gameObject.SetActive(true);
                    }
                }
            
                yield return new WaitForSeconds(damage_coolTime);
            }
        }
    }

    //in running Raycast check to line between chains and player continuously 
    //magenta= target layer colliders

    List<RaycastHit2D> RayCasting()
    {
        List<RaycastHit2D> damagehit = new List<RaycastHit2D>();

        // Segment i runs from line_positions[i] to line_positions[i + 1], where index 0 is this
        // object. With two elites, the segments are self to elite 1 and elite 1 to elite 2.
        for (int i = 0; i < will_chaining_objects.Count; i++)
        {

            Vector3 direction = line_positions[i + 1] - line_positions[i];
            Vector3 point1Direction = direction.normalized;
            float distance = Vector3.Distance(line_positions[i], line_positions[i+1]);

            Debug.DrawRay(line_positions[i], direction * distance, Color.magenta);


            RaycastHit2D[] damage_list = Physics2D.RaycastAll(line_positions[i], point1Direction, distance, chainHitLayer);

            damagehit.AddRange(damage_list);
        }

        return damagehit;
    }




    IEnumerator Chaining() //the real function of this
    {
        float time = Time.timeSinceLevelLoad + chaining_time;
        
        is_started_chaining = true;
        chainLine.enabled = true;
        
        // The loop ends either when chaining_time elapses or through the break when
        // is_active_chain turns false. Either way, the cool-down follows.
        while (time >= Time.timeSinceLevelLoad)
        {
            if(is_active_chain)
            {
                if(!chainLine.enabled)
                {
                    chainLine.enabled = true;
                }
                Refresh_Line_Transform();
                chainLine.positionCount = line_positions.Length;
                chainLine.SetPositions(line_positions); //line_positions has changed every single frame

                yield return null;
            }
            else{
                break;
            }
        }
        StartCoroutine(CoolTiming());
    }

    IEnumerator CoolTiming()
    {
        is_started_chaining = false;

        chainLine.enabled = false;
        is_active_chain = false;

        is_coolTiming = true;
        yield return new WaitForSeconds(chaining_cooltime);
        will_chaining_objects.Clear();
        is_coolTiming = false;
    }





    void Check_Around_Elite_Monsters() //must be call only one time per start
    {
        Enemy_info selfinfo = GetComponentInParent<Enemy_info>();

        will_chaining_objects.Clear();

        // A null result means no elite is available, which leaves the chain inactive.
        Transform[] list= Lormevan_map_manager.lormevan_instance.Get_Random_Elite_Transform(selfinfo, max_chain_count);

        if(list==null)
        {
            is_active_chain = false;
            
            return;
        }

        will_chaining_objects.AddRange(list);

        foreach(Transform trans in will_chaining_objects)
        {
            // Each elite records this weapon in its Affixes_Manager, so every returned elite must
            // carry that component.
            trans.gameObject.GetComponent<Affixes_Manager>().list_custom_line.Add(this);
        }

        is_active_chain = true;
    }


    //you can add new object for chaining in multiple times
    //but also delete the elite monster that was exiting
    void Refresh_Line_Transform()
    {
        // One slot per elite plus slot 0 for this object. For example, two elites give three
        // points: self, elite 1, elite 2.
        line_positions = new Vector3[will_chaining_objects.Count + 1];

        for (int i = 0; i < will_chaining_objects.Count; i++)
        {
            line_positions[i + 1] = will_chaining_objects[i].position;
        }
        line_positions[0] = this.transform.position;


        // Only this object is left, so the chain switches itself off, which ends both running
        // coroutines.
        if (line_positions.Length == 1)
        {
            is_active_chain = false;
        }
    }
}
