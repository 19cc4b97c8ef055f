/*
 * Call_ReBounding resets the sibling mesh's bounds to a 1000×1000 box centred on this object's
 * position.
 */
using UnityEngine;

public class Mesh_Testing : MonoBehaviour
{
    public MeshRenderer meshRenderer;
    public void Call_ReBounding()
    {
        meshRenderer.GetComponent<MeshFilter>().mesh.bounds = new Bounds(transform.position, new Vector3(1000, 1000, 0));
    }
}
