/*
 * Scrolls each background template down at MoveSpeed units per second. Once a template's world y
 * reaches MinYValue, it wraps back to YUpValue, which gives an endless vertical scroll.
 */
using System.Collections.Generic;
using UnityEngine;

public class LormevanBackGround : MonoBehaviour
{
    public float YUpValue;
    public float MinYValue;
    public float MoveSpeed;
    public List<GameObject> ListBackTemplates;

    // Update is called once per frame
    void Update()
    {
        float moveAmount = Time.deltaTime * MoveSpeed;
        foreach (GameObject backTemplate in ListBackTemplates)
        {
            Vector3 pos = backTemplate.transform.localPosition;

            pos.y -= moveAmount;

            backTemplate.transform.localPosition = pos;

            // The threshold is checked against world y, while the reset writes local y.
            if (backTemplate.transform.position.y <= MinYValue)
            {
                backTemplate.transform.localPosition = new Vector3(pos.x, YUpValue, pos.z);
            }

        }
    }
}
