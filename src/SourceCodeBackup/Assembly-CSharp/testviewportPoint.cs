using Cinemachine;
using UnityEngine;
using UnityEngine.EventSystems;

public class Test_viewport_point : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // Logs this object's screen position every frame. x and y are pixels, and z is the
        // distance from the main camera.
        Debug.Log(Camera.main.WorldToScreenPoint(transform.position));
    }
}
