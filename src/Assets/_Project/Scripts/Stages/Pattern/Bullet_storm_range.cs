/*
 * Moves this object to follow an owner while a cone indicator is drawing. When the owner is on
 * screen, the object snaps to the owner. When the owner is off screen, the object's own viewport
 * position is clamped to the screen edges, so it stays at the border.
 */
using UnityEngine;
using WalldoffStudios.Indicators;

public class Bullet_storm_range : MonoBehaviour
{
    
    public Transform owner;
    public WalldoffStudios.Indicators.ConeIndicator indicator;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if(!indicator.IsDrawing)
            return;

        Vector3 ownerViewPos = Camera.main.WorldToViewportPoint(owner.position);
        // Viewport coordinates run from 0 to 1 across the main camera's view, so a value outside
        // that range on either axis means the owner is off screen.
        bool around = false;
        // Check x position
        if(ownerViewPos.x < 0f){
            around = true;

        }
        if(ownerViewPos.x > 1f){
            around = true;

        }
        if(ownerViewPos.y < 0f)
        {
            around = true;
        }
        if(ownerViewPos.y > 1f)
        {
            around = true;

        }

        if(around)
        {
            Vector3 myViewPos = Camera.main.WorldToViewportPoint(this.transform.position);
            // Check x position
            if(myViewPos.x < 0f){
                myViewPos.x = 0f;

            }
            if(myViewPos.x > 1f){
                myViewPos.x = 1f;

            }
            if(myViewPos.y < 0f)
            {
                myViewPos.y = 0f;
            }
            if(myViewPos.y > 1f)
            {
                myViewPos.y = 1f;

            }

            // The z value from WorldToViewportPoint holds the camera distance, so converting back
            // keeps the same depth. For example, a viewport x of 1.3 is clamped to 1, the right
            // edge.
            transform.position = Camera.main.ViewportToWorldPoint(myViewPos);
            return;

        }
        transform.position = owner.position;
    }
}
