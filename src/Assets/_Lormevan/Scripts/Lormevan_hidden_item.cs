using UnityEngine;

public class Lormevan_hidden_item : MonoBehaviour
{
    public float speed=5f;
    // Update is called once per frame
    void Update()
    {
        // Moves up in local space at speed units per second, independent of frame rate.
        transform.Translate(Vector3.up * speed * Time.deltaTime);
    }
}
