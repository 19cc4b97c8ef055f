using System;
using Dorsatra.Roguelike.TopDown_Custom;
using MoreMountains.TopDownEngine;
using UnityEngine;
using Random = UnityEngine.Random;

public class Test_attack : MonoBehaviour
{
    [SerializeField] private Health target;
    [SerializeField] private int damage;
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // Each Space press deals damage once to the assigned target, with this object as the
        // source. Nothing happens while target is unset.
        if (Input.GetKeyDown(KeyCode.Space))
        {
            if (target != null)
            {
                target.Damage(damage, gameObject, 0f, 0f, Vector3.zero);
            }
        }
    }
}
