/*
 * Hides this object once its parent's health reaches zero or below; ReAttach detaches it to the
 * scene root.
 */
using UnityEngine;

public class AttachmentObject : MonoBehaviour
{
   private TopDown_custom_health healthScript;

    private void OnEnable()
    {
        if(transform.parent != null)
        {
            // The parent's health is cached only at enable time; with no parent then, nothing is
            // tracked.
            healthScript = transform.parent.GetComponent<TopDown_custom_health>();
        }
    }
    void Update()
    {
        if(healthScript != null && healthScript.CurrentHealth <= 0)
        {
            gameObject.SetActive(false);
        }
    }

    private void OnDisable()
    {
        
    }

    public void ReAttach()
    {
        transform.SetParent(null);
    }

}
