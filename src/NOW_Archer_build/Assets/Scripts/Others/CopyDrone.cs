/*
 * Drone subclass that holds inspector references to weapons, particle objects and models for a
 * copy drone. Awake replaces any inspector-assigned collider and health with components found on
 * the same GameObject.
 */
using UnityEngine;

public class CopyDrone : Drone
{
    public BoxCollider2D boxCollider;
    public TopDown_custom_health custom_health;

    public Custom_weapon[] ice_guns;
    public GameObject[] ice_gunsParticles;

    //카피총기 + 아이스총2개
    public Custom_weapon[] copyGuns;


    public Custom_weapon copyRocketLauncher;
    public GameObject copyWhirlwind;
    public LaserCopyWeapon laserCustomWeapon;
    public Turret_copy_weapon turret_copy_weapon;


    public GameObject originModel;
    public GameObject IceModel;
    public GameObject helicopter_model;

    /// <summary>
    /// Runs before Start, so other scripts reading these two fields from Start onward see the
    /// looked-up components.
    /// </summary>
    private void Awake()
    {
        boxCollider=GetComponent<BoxCollider2D>();
        custom_health=GetComponent<TopDown_custom_health>();
    }
}
