using MoreMountains.Tools;
using UnityEngine;

public class HP_glow_bar : MonoBehaviour, MMEventListener<MoreMountains.TopDownEngine.MMDamageTakenEvent>
{
    protected MMProgressBar glow_bar;


    public void OnMMEvent(MoreMountains.TopDownEngine.MMDamageTakenEvent eventType)
    {
    }

    // Start is called before the first frame update
    void Start()
    {
        // Requires an MMProgressBar on this object, otherwise glow_bar stays null.
        glow_bar = GetComponent<MMProgressBar>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
