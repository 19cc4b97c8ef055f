using MoreMountains.TopDownEngine;
using UnityEngine;

/// <summary>
/// Mirrors the sprite to the CharacterOrientation2D facing every frame. flipX is written only when
/// it differs.
/// </summary>
public class Orientation_for_spark_bosses : MonoBehaviour
{
    public CharacterOrientation2D orientation;
    public SpriteRenderer model_sr;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // With no orientation assigned, the sprite keeps its current flip.
        if(orientation != null)
        {
            if(orientation.IsFacingRight)
            {
                if(model_sr.flipX == true)
                {
                    model_sr.flipX = false;
                }
            }
            else
            {
                if(model_sr.flipX == false)
                {
                    model_sr.flipX = true;
                }
            }
        }
    }
}
