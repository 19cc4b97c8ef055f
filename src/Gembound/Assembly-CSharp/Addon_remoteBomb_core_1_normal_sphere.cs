/*
 * Core-1 sphere bomb addon that works like the cube variant with its own damage and soul code
 * bonus. Activation enables the shared remote bomb weapon and hooks Shoot onto reload start until
 * Deactive. Each reload may start a volley thrown one tick apart, landing on random ring points
 * or, from level 3, on nearby enemies. Setting_addon_values rebuilds live damage, volley size and
 * wait from the initial_ fields, and Level_up_and_set_value reapplies it after level 2 damage or
 * level 4 volley gains. Circle_shoot instead spreads a volley evenly on a fixed ring.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Dorsatra.Roguelike.TopDown_Custom;

public class Addon_remoteBomb_core_1_normal_sphere : Addon_base
{
    public int normal_sphere_remoteBomb_damage = 40;
    public int normal_sphere_remoteBomb_spawn_amounts = 2;
    public int shootPercentage = 70;
    public float thorowTick = 0.2f;

    /// <summary>
    /// Damage base filled in Awake; level 2 and the hero bomb soul code add here before
    /// Setting_addon_values copies it to the live value.
    /// </summary>
    public int initial_normal_sphere_remoteBomb_damage;
    public int initial_spawn_amounts;

    /// <summary>
    /// Created in Setting_addon_values from the cooldown-adjusted thorowTick; the coroutines yield
    /// it between throws.
    /// </summary>
    WaitForSeconds normal_sphere_remoteBomb_throw_tick;

    public float min_distance = 6;
    public float max_distance = 14;

    public int level_2_normal_sphere_added_damage = 20;
    public int level_4_normal_sphere_add_amounts = 2;

    public float level_3_spread_value;
    public float reach_time;
    private void Awake()
    {

        initial_normal_sphere_remoteBomb_damage = normal_sphere_remoteBomb_damage;
        initial_spawn_amounts = normal_sphere_remoteBomb_spawn_amounts;


    }



    public override void Activate(TopDown_custom_myCharacter player)
    {

        base.Activate(player);

        // Either core-1 addon may activate first, so the weapon is initialized and parented to the
        // player only while it is inactive.
        if (!Addon_manager.instance.remote_bomb_weapon.gameObject.activeInHierarchy)
        {
            Addon_manager.instance.remote_bomb_weapon.Initialization();
            Addon_manager.instance.remote_bomb_weapon.transform.parent = player.transform;
            Addon_manager.instance.remote_bomb_weapon.gameObject.SetActive(true);
        }

        if (SoulCodeManager.Instance.is_sap_heroBomb_on)
        {
            initial_normal_sphere_remoteBomb_damage += SoulCodeManager.Instance.heroBombSoulcode_addedDamage;
        }

        TopDown_custom_myCharacter.instance.Upgrade_delegate_reload_start += Shoot;
    }




    public override void Deactive(TopDown_custom_myCharacter player)
    {
        base.Deactive(player);
        TopDown_custom_myCharacter.instance.Upgrade_delegate_reload_start -= Shoot;
    }

    public void Shoot(TopDown_custom_myCharacter player)
    {
        // The roll decides, per reload, whether any volley is thrown at all.
        if (CombatFomulas.Get_bool_by_random_value(shootPercentage))
        {
            if (!is_level_3)
            {
                StartCoroutine(Target_around_Shoot_routine());
            }
            else
            {
                StartCoroutine(Chasing_Shoot_routine());
            }

        }
    }

    public IEnumerator Circle_shoot()
    {
        // Integer division: 4 bombs sit 90 degrees apart, while 7 sit 51 apart and leave a 54
        // degree last gap; the volley size must be nonzero.
        int degree_piece = 360 / normal_sphere_remoteBomb_spawn_amounts;


        for (int i = 0; i < normal_sphere_remoteBomb_spawn_amounts; i++)
        {
            // The radius is fixed at 6 rather than taken from min_distance and max_distance.
            Vector3 spawn_pos = CombatFomulas.Get_circle_position(degree_piece * i, 6, TopDown_custom_myCharacter.instance.transform.position);
            Addon_manager.instance.remote_bomb_weapon.arrive_pos = spawn_pos;
            Addon_manager.instance.remote_bomb_weapon.Spawn_Normal_sphere_remoteBomb(normal_sphere_remoteBomb_damage, TopDown_custom_myCharacter.instance.transform.position);

            yield return normal_sphere_remoteBomb_throw_tick;
        }

    }

    public IEnumerator Chasing_Shoot_routine()
    {

        for (int i = 0; i < normal_sphere_remoteBomb_spawn_amounts; i++)
        {
            Vector3 arrive_pos;

            // The nearest-target lookup picks where this bomb lands; with no target the bomb falls
            // back to a random ring point.
            if (TopDown_custom_myCharacter.instance.current_random_nearest_target_character() != null)
            {
                arrive_pos = TopDown_custom_myCharacter.instance.current_random_nearest_target_character().transform.position;
            }
            else
            {
                arrive_pos = CombatFomulas.Get_random_circle_pos_min_max_nearby_transform(min_distance, max_distance, TopDown_custom_myCharacter.instance.transform.position);
            }


            Addon_manager.instance.remote_bomb_weapon.arrive_pos = arrive_pos;
            GameObject go = Addon_manager.instance.remote_bomb_weapon.Spawn_Normal_sphere_remoteBomb(normal_sphere_remoteBomb_damage, TopDown_custom_myCharacter.instance.transform.position);
            Custom_howitzer_projectile custom_Howitzer_Projectile = go.GetComponent<Custom_howitzer_projectile>();
            // Only chasing throws override the projectile's reach_time with this addon's value.
            custom_Howitzer_Projectile.reach_time = reach_time;
            yield return normal_sphere_remoteBomb_throw_tick;
        }
    }
    public IEnumerator Target_around_Shoot_routine()
    {
        for (int i = 0; i < normal_sphere_remoteBomb_spawn_amounts; i++)
        {
            Vector3 mousePos = Input.mousePosition;
            mousePos = CombatFomulas.Get_random_circle_pos_min_max_nearby_transform(min_distance, max_distance, TopDown_custom_myCharacter.instance.transform.position);

            if (!PolyNav.PolyNav2D.current.PointIsValid(mousePos))
            {
                // Off-mesh ring points are replaced with the closer PolyNav edge point so the
                // landing spot stays walkable.
                mousePos = (Vector3)PolyNav.PolyNav2D.current.GetCloserEdgePoint(mousePos);

            }

            Addon_manager.instance.remote_bomb_weapon.arrive_pos = mousePos;
            Addon_manager.instance.remote_bomb_weapon.Spawn_Normal_sphere_remoteBomb(normal_sphere_remoteBomb_damage, TopDown_custom_myCharacter.instance.transform.position);

            yield return normal_sphere_remoteBomb_throw_tick;
        }
    }

    public override void Setting_addon_values()
    {
        base.Setting_addon_values();
        float throwTick_value = CombatFomulas.Get_Cooldown_time(thorowTick);
        normal_sphere_remoteBomb_throw_tick = new WaitForSeconds(throwTick_value);
        // The int cast drops the fractional projectile bonus: 2 plus 1.9 gives 3.
        int add_amounts = initial_spawn_amounts + (int)TopDown_custom_myCharacter.character_status_base.projectile_amounts_bonus.Value;
        normal_sphere_remoteBomb_spawn_amounts = add_amounts;
        normal_sphere_remoteBomb_damage = initial_normal_sphere_remoteBomb_damage;
    }


    public override void Level_up_and_set_value(int level)
    {
        base.Level_up_and_set_value(level);

        // Gains are added to the initial_ fields, e.g. base damage 40 becomes 60 at level 2, and
        // the call below makes them live.
        if (addon_level == 2)
        {
            initial_normal_sphere_remoteBomb_damage += level_2_normal_sphere_added_damage;
        }
        else if (addon_level == 4)
        {
            initial_spawn_amounts += level_4_normal_sphere_add_amounts;
        }

        Setting_addon_values();
    }


}
