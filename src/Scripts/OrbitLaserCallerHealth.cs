/*
 * Health component for an orbital laser marker that counts itself down. On enable it resets its
 * ring and hit counter and starts a coroutine that deals 1 damage to itself every auto_call_timer
 * seconds. Every hit, from any source, is forced to 1 non-critical damage and shrinks the ring.
 * When the marker dies, it launches a pooled orbit laser 110 units above, aimed at the marker's
 * position.
 */
using Dorsatra.Roguelike.TopDown_Custom;
using DarkTonic.MasterAudio;
using DG.Tweening;
using MoreMountains.TopDownEngine;
using System.Collections;
using UnityEngine;

public class OrbitLaserCallerHealth : TopDown_custom_health
{
    public float auto_call_timer = 0.5f;
    public Weapon_laser weapon_laserScript;
    public GameObject callerCircle;
    public Vector3 originScale;
    public Vector3 endScale;
    public float stackHealth = 0;
    private float scaleValue;

    protected override void OnEnable()
    {
        if (weapon_laserScript == null)
        {
            weapon_laserScript = TopDown_custom_myCharacter.instance.myCurrentCustomMainWeapon as Weapon_laser;
        }
        callerCircle.transform.localScale = originScale;
        // These resets let a pooled marker start with a full-size ring and no hits counted.
        scaleValue = 0;
        stackHealth = 0;

        StartCoroutine(Auto_call());
        
        base.OnEnable();
    }

    protected override void OnDisable()
    {
        base.OnDisable();
        // Stops Auto_call so a disabled marker stops damaging itself.
        StopAllCoroutines();
    }
    public IEnumerator Auto_call()
    {
        MasterAudio.PlaySoundAndForget("LazerBoomOn");
        
        var timer = 0f;
        while (CurrentHealth > 0)
        {
            timer += Time.deltaTime;
            if (timer >= auto_call_timer)
            {
                // The marker is its own instigator, so this self-damage goes through the same
                // Damage override as other hits.
                Damage(1, gameObject, 0f, 0f, transform.position, false);
                timer = 0f;
            }
            yield return null;
        }
                
    }

    public override void Damage(int damage, GameObject instigator, float flickerDuration, float invincibilityDuration, Vector3 damageDirection, bool critical)
    {
        critical = false;
        damage = 1;
        stackHealth += damage;

        // stackHealth is a float, so the division is not truncated. With MaximumHealth 10 and 5
        // hits, scaleValue is 3.5 and the ring shrinks by 3.5 on x and y.
        scaleValue = 7 * (stackHealth / MaximumHealth);
        
        Vector3 newy = new Vector3(originScale.x -scaleValue,originScale.y -scaleValue,0);
        callerCircle.transform.localScale = newy ;
        
        base.Damage(damage, instigator, flickerDuration, invincibilityDuration, damageDirection, critical);
        
    }

    public override void Kill()
    {
        GameObject obj = weapon_laserScript.orbitLaserPooler.GetPooledGameObject();
        obj.GetComponent<OrbitLaser>().targetPos = transform.position;
        // Spawns the orbit laser 110 units above the marker with z set to 0, and gives it the
        // marker's position as its target.
        obj.transform.position = new Vector3(transform.position.x, transform.position.y + 110, 0);
        obj.gameObject.SetActive(true);
        
        base.Kill();
        
    }

    
}
