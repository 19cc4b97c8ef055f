// Stand-in for the Hovl Studio laser script as the game edited it, written from the game's calls (not the vendor's code): nothing is drawn; while shown, the beam hits the first enemy on its line every attackCooltime.
using System.Reflection;
using MoreMountains.TopDownEngine;
using UnityEngine;

public class Hovl_Laser : MonoBehaviour
{
    public MonoBehaviour laserWeaponScript;
    public float attackCooltime = 0.1f;
    public int customDamage;
    public float MaxLength = 10f;
    public LayerMask TargetLayerMask = LayerMask.GetMask("Enemies");
    public bool isShooting;
    public int shootCount;
    public int initialisationCount;
    public int hitCount;
    float timer;

    // Finds the weapon that owns the beam (the parent holding laserDamage); the copies built by skills and drones use customDamage.
    public void initialiazation()
    {
        initialisationCount++;
        if (laserWeaponScript != null) return;
        foreach (var mb in GetComponentsInParent<MonoBehaviour>(true))
        {
            if (mb != this && mb.GetType().GetField("laserDamage") != null) { laserWeaponScript = mb; break; }
        }
    }

    public void ShootLaser()
    {
        isShooting = true;
        shootCount++;
        gameObject.SetActive(true);
    }

    void OnEnable() { timer = 0f; }

    void Update()
    {
        timer -= Time.deltaTime;
        if (timer > 0f) return;
        timer = attackCooltime;

        int damage = customDamage;
        float length = MaxLength;
        FieldInfo lastHit = null;
        if (laserWeaponScript != null)
        {
            var t = laserWeaponScript.GetType();
            var d = t.GetField("laserDamage");
            if (damage <= 0 && d != null) damage = (int)d.GetValue(laserWeaponScript);
            var l = t.GetField("MaxLength");
            if (l != null && l.FieldType == typeof(float) && (float)l.GetValue(laserWeaponScript) > 0f) length = (float)l.GetValue(laserWeaponScript);
            lastHit = t.GetField("lastHitPos");
        }

        RaycastHit2D hit = Physics2D.Raycast(transform.position, transform.right, length, TargetLayerMask);
        if (hit.collider == null) return;
        if (lastHit != null) lastHit.SetValue(laserWeaponScript, (Vector3)hit.point);
        Health health = hit.collider.GetComponent<Health>();
        if (health == null || damage <= 0) return;
        health.Damage(damage, gameObject, 0f, 0f, transform.right, false);
        hitCount++;
    }
}
