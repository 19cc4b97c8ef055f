// Stand-in for the LightningBolt2D effect script, written from the game's calls (not the vendor's code): the bolt's ends, material name and arcs are kept, nothing is drawn.
using System.Collections.Generic;
using UnityEngine;

public class LightningBolt2D : MonoBehaviour
{
    public Vector3 startPoint;
    public Vector3 endPoint;
    public string BoltMaterialName = "LightningBolt2D";
    public List<Vector3[]> arcs = new List<Vector3[]>();
    public Mesh mesh = new Mesh();
}
