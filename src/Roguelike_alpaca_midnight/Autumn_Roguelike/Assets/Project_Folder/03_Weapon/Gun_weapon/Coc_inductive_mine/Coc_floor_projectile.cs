/*
 * A pooled floor projectile that dies on enable unless its circle overlaps a collider on
 * Check_floor_layers. Initialization records the inspector speed and scale and switches the damage
 * collider off. Each enable switches the collider back on, checks the floor, and rebuilds speed
 * and scale from the recorded values and the character's bonuses.
 */
using Dorsatra.Roguelike.TopDown_Custom;
using MoreMountains.TopDownEngine;
using UnityEngine;

public class Coc_floor_projectile : TopDown_custom_projectile
{
    public int projectile_damage;

    private Health health;
    private Collider2D _damageAreaCollider2D;
    private CircleCollider2D circleCollider;

    public Vector3 damage_zone_radius;

    public LayerMask Check_floor_layers;
    private float initial_speed;

    Vector3 originScale;
    protected override void OnEnable()
    {
        base.OnEnable();
        EnableDamageArea();

        if (TopDown_custom_myCharacter.instance == null)
        {
            return;
        }

        if (TopDown_custom_myCharacter.character_status_base == null)
        {
            // Builds character_status_base when it is still null.
            TopDown_custom_myCharacter.instance.Set_character();
        }

        // Speed and scale are rebuilt from stored base values, so reusing the object from the pool
        // does not compound the bonuses.
        Speed = initial_speed*TopDown_custom_myCharacter.character_status_base.projectile_speed_bonus.Value;

        transform.localScale = originScale * TopDown_custom_myCharacter.character_status_base.atk_range_bonus.Value;



    }
    protected override  void Initialization()
    {
        // Keeps the inspector speed as the base that OnEnable scales from.
        initial_speed = Speed;
        base.Initialization();
        _damageAreaCollider2D = this.GetComponent<Collider2D>();
        circleCollider = this.GetComponent<CircleCollider2D>();
        health = this.GetComponent<Health>();

        originScale = this.transform.localScale;
        Create_damage_area();
    }


    private void Create_damage_area()
    {
        
        _damageAreaCollider2D.enabled = false;
    }
    private void EnableDamageArea()
    {
        if (_damageAreaCollider2D != null)
        {
            _damageAreaCollider2D.enabled = true;
        }

        // This passes the inherited _health, not the private health field.
        Check_floor(_health);
    }

    public void Check_floor(Health health)
    {
        if(circleCollider!= null)
        {
            // The radius used is the collider's own radius value, without the range bonus applied.
            var enterIDs = Physics2D.OverlapCircleAll(transform.position, circleCollider.radius, Check_floor_layers);
            if (enterIDs.Length == 0)
            {
                // With no floor collider underneath, the projectile is killed at once.
                health.Kill();
            }
            else
            {
                return;
            }
        }
    }
}
