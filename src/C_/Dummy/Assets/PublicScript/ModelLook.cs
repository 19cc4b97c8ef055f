using UnityEngine;

public class ModelLook : MonoBehaviour
{
    private void Update()
    {
        transform.LookAt(Vector3.back);
    }
}
