using System.Collections;
using System.Collections.Generic;
using MoreMountains.TopDownEngine;
using UnityEngine;
using Dorsatra.Roguelike;

/// <summary>
/// Draws a line through the Elite enemies found around this object at Start, ending at this
/// object's own position.
/// </summary>
public class Custom_LineChain : MonoBehaviour
{
    //if elite is spawned, then check around overlapcircle to know the list of them

    List<Transform> will_chaining_objects=new List<Transform>();

    public bool is_active_chain = false;

    
    public LineRenderer chainLine;
    
    public float overlapCircleRange;

    Vector3[] line_positions;
    

    void Start()
    {
        Check_Around_Elite_Monsters();
        StartCoroutine(Chaining());
    }
    
    IEnumerator Chaining()
    {
        while(true)
        {
            // Once this loop exits it never restarts, because only Start launches it. The flag
            // must already be true when Start runs.
            if(!is_active_chain)
            {
                break;
            }
            
            if(!chainLine.enabled)
            {
                chainLine.enabled = true;
            }

            Refresh_Line_Transform();
            chainLine.positionCount = line_positions.Length;
            chainLine.SetPositions(line_positions); //line_positions has changed every single frame

            yield return null;
        }
    }



    void Check_Around_Elite_Monsters() //must be call only one time per start
    {
        // The mask is the bit for the "Enemies" layer index, so only colliders on that layer are
        // gathered.
        Collider2D[] chain = Physics2D.OverlapCircleAll(transform.position, overlapCircleRange, 1 << LayerMask.NameToLayer("Enemies"));
        
        foreach (Collider2D col in chain)
        {
            Enemy_info thisinfo = col.GetComponent<Enemy_info>();

            if (null==thisinfo)
                continue;

            if(thisinfo.type==Enemy_tag.Elite)
            {
                will_chaining_objects.Add(col.gameObject.transform);
            }
        }
    }


    //you can add new object for chaining in multiple times
    //but also delete the elite monster that was exiting
    void Refresh_Line_Transform()
    {
        // The array is rebuilt every frame with one extra slot, so the last point is always this
        // object. With no elites the line is a single point.
        line_positions = new Vector3[will_chaining_objects.Count+1];

        for (int i = 0; i < will_chaining_objects.Count; i++)
        {
            line_positions[i] = will_chaining_objects[i].position;
        }
        line_positions[will_chaining_objects.Count] = this.transform.position;
    }
}
