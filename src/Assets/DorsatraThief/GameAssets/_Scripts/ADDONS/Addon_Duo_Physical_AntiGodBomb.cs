/*
 * Duo addon that replaces the support cube remote bomb on reload with a volley of anti-god bombs.
 * Activation enables the bomb weapon and unhooks the cube's Shoot from the player's reload-start
 * delegate. It hooks Shoot_antiGodBomb in its place and adds the princess bomb soul code bonus
 * when that code is on. Each reload starts a coroutine that fires spawn_num bombs 0.3 seconds
 * apart. Their targets come from a random nearby point or from the mouse position, depending on
 * the support cube's level.
 */
using Dorsatra.Roguelike.TopDown_Custom;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Addon_Duo_Physical_AntiGodBomb : Addon_base
{
    public int AntiGodBombDamage = 150;

    public Custom_weapon AntiGodBombWeapon;

    /// <summary>
    /// One cached wait sets the 0.3 second gap between bombs in a volley.
    /// </summary>
    private WaitForSeconds spawnTermWfs = new WaitForSeconds(0.3f);
    public int spawn_num = 1;
    private int initial_spawn_num = 1;

    private void Awake()
    {
    }
    public override void Setting_addon_values()
    {
        base.Setting_addon_values();

        // Recomputed from the base of 1; for example, a projectile bonus of 2 gives 3 bombs per
        // reload.
        spawn_num = initial_spawn_num + (int)TopDown_custom_myCharacter.character_status_base.projectile_amounts_bonus.Value;
    }
    public override void Activate(TopDown_custom_myCharacter player)
    {
        base.Activate(player);

        Setting_AntiGodBomb_Weapon();

        // 리모트 폭탄 버튼 헤제
        player.Upgrade_delegate_reload_start -= Addon_manager.instance.addon_RemoteBomb_Core_1_Support_cube.Shoot;

        // 발사
        player.Upgrade_delegate_reload_start += Shoot_antiGodBomb;

        // The bonus is added onto AntiGodBombDamage itself, so every later volley carries it.
        if (SoulCodeManager.Instance.is_sap_princessBomb_on)
        {
            AntiGodBombDamage += SoulCodeManager.Instance.princessBombSoulcode_addedDamage;
        }
    }
    public override void Deactive(TopDown_custom_myCharacter player)
    {
        base.Deactive(player);
    }

    public void Setting_AntiGodBomb_Weapon()
    {
        AntiGodBombWeapon.Initialization();
        AntiGodBombWeapon.gameObject.SetActive(true);
    }
    public void Shoot_antiGodBomb(TopDown_custom_myCharacter player)
    {
        StartCoroutine(AntiGodBomb_shooting_routine());
    }
    public IEnumerator AntiGodBomb_shooting_routine()
    {
        // Offset that grows with each mouse-targeted bomb: the first lands 1 unit off on x and y,
        // the second 2, and so on.
        int spread = 0;
        for(int i = 0; i < spawn_num; i ++)
        {
            // Remains the world origin when there is no support cube addon, since neither branch
            // below runs.
            Vector3 arrivePos = Vector3.zero;
            GameObject spawned;

            if(Addon_manager.instance.addon_RemoteBomb_Core_1_Support_cube)
            {
                // At level 3 each bomb picks a random point near the player, using 12 as the range
                // argument.
                if(Addon_manager.instance.addon_RemoteBomb_Core_1_Support_cube.is_level_3)
                arrivePos = CombatFomulas.Get_random_pos_nearby_transform(12, TopDown_custom_myCharacter.instance.transform.position);
            else
            {
                    Vector3 mouseRoot;
                    spread++;
                    mouseRoot = Input.mousePosition;
                    // The screen-space mouse position is converted to world space through the
                    // player's camera; only x and y are used afterwards.
                    mouseRoot = TopDown_custom_myCharacter.instance.main_camera.ScreenToWorldPoint(mouseRoot);
                    // z is forced to 0; for example, a mouse point at (5, 3) with spread 2 targets
                    // (7, 5, 0).
                    arrivePos = new Vector3(mouseRoot.x + spread, mouseRoot.y + spread, 0);
            }

            }
            // The target is set on the weapon before spawning, so the new projectile picks up this
            // bomb's destination.
            AntiGodBombWeapon.arrive_pos = arrivePos;
            spawned = AntiGodBombWeapon.SpawnProjectile(AntiGodBombDamage, TopDown_custom_myCharacter.instance.transform.position, 1, 1, true);

            // duo 능력 중에 리모트 낸 팔이 적에게 이동해야 한다는 로직
            if(Addon_manager.instance.addon_RemoteBomb_Core_1_Support_cube != null && Addon_manager.instance.addon_RemoteBomb_Core_1_Support_cube.is_level_3)
            {
                // At level 3, howitzer projectiles are flagged as instant bombs.
                Custom_howitzer_projectile howitzer = spawned.GetComponent<Custom_howitzer_projectile>();
                if(howitzer != null)
                {
                    howitzer.is_instant_bomb = true;
                }
            }

            // The wait comes after every bomb, including the last, so a volley of n bombs takes
            // about n × 0.3 seconds.
            yield return spawnTermWfs;
        }
    }

    public override void Activate_level_1_button()
    {
        base.Activate_level_1_button();

        Addon_manager.instance.addon_Duo_Physical_AntiGodBomb = this;
    }
}
