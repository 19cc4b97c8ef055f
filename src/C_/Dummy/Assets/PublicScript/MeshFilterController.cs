/*
 * Awake builds a one-triangle mesh, puts it on this object's MeshFilter and then overrides its
 * bounds; OnDrawGizmos outlines the renderer's bounds in black.
 */
using UnityEngine;

public class MeshFilterController : MonoBehaviour
{
    public MeshFilter meshFilter;
    public bool test;
   
    void Awake()
    {
        MeshRenderer meshRenderer = GetComponent<MeshRenderer>();
        Mesh mesh = new Mesh();
        Vector3[] vertices = new Vector3[3];
        vertices[0] = new Vector3(0, 3, 0);
        vertices[1] = new Vector3(3, -3, 0);
        vertices[2] = new Vector3(-3, -3, 0);
        int[] triangles = new int[3];
        triangles[0] = 0;
        triangles[1] = 1;
        triangles[2] = 2;

        mesh.vertices = vertices;
        // Vertices go in before triangles because Unity checks triangle indices against the
        // current vertex array; the triangle spans (0,3), (3,-3) and (-3,-3).
        mesh.triangles = triangles;
        meshRenderer.GetComponent<MeshFilter>().mesh = mesh;

        // Assigning triangles makes Unity recompute the bounds, so this line has to come after it
        // to keep the unit box centred on the world position.
        meshRenderer.GetComponent<MeshFilter>().mesh.bounds = new Bounds(transform.position, Vector3.one);
    }

    void OnDrawGizmos()
    {
        MeshRenderer mesh = GetComponent<MeshRenderer>();
        if(mesh != null)
        {
            Gizmos.color = Color.black;
            // 메시의 바운딩 박스를 시각화
            Gizmos.DrawWireCube(mesh.bounds.center, mesh.bounds.size);
        }
     
    }
}
