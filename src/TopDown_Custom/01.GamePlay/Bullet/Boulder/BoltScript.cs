/*
 * Sets the LightningBolt2D material name on wake and clears its arcs and mesh when disabled, so a
 * pooled bolt reappears without old geometry.
 */
using UnityEngine;

public class BoltScript : MonoBehaviour
{
    private LightningBolt2D lightningBolt;

    public string LightningMaterialName = "LightningBolt2D";

    private void Awake()
    {
        lightningBolt = GetComponent<LightningBolt2D>();

        lightningBolt.BoltMaterialName = LightningMaterialName;
    }

    private void OnDisable()
    {
        lightningBolt.arcs.Clear();
        lightningBolt.mesh.Clear();
    }
}
