/*
 * A weapon object that turns toward the player's aim, or copies its parent's rotation when it is a
 * drone beam. While active, it spawns ice beam projectiles on a fixed tick. The first enable picks
 * the pooler and the visible beam object from the soul code flag and isDroneBeam, and Ice_beam
 * uses the same split to pick its damage source and spawn point. Setting_values runs the base tick
 * through CombatFomulas.Get_Cooldown_time and caches it as a WaitForSeconds. The object's scale
 * follows the character's atk_range_bonus.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
public class Ice_gun_weapon : Custom_weapon
{
    public GameObject normal_ice_beam;
    public GameObject SC_ice_beam;
    public float beam_tick_value = 0.33f;
    /// <summary>
    /// Awake overwrites this with beam_tick_value, so it holds the unmodified base interval.
    /// </summary>
    public float initial_beam_tick_value = 0.33f;
    WaitForSeconds beam_tick;
    Quaternion _lookRotation;

    public bool isDroneBeam;
    private Vector3 originScale = new Vector3(1, 1, 1);

    private void Awake()
    {
        // Keeping the base lets Setting_values apply the cooldown formula to the original value
        // each time, instead of reducing an already reduced interval.
        initial_beam_tick_value = beam_tick_value;
        beam_tick = new WaitForSeconds(beam_tick_value);
    }

    public override void Setting_values()
    {
        base.Setting_values();
        // Scaling from the fixed originScale keeps repeated calls from compounding: a bonus of 1.5
        // always gives (1.5, 1.5, 1.5).
        transform.localScale = originScale * Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_myCharacter.character_status_base.atk_range_bonus.Value;
        beam_tick_value = CombatFomulas.Get_Cooldown_time(initial_beam_tick_value);
        // A WaitForSeconds fixes its duration when built, so it must be rebuilt after the interval
        // changes.
        beam_tick = new WaitForSeconds(beam_tick_value);
    }

    private void OnEnable()
    {
        // The pooler and visuals are chosen only when no pooler is set yet, so later changes to
        // the soul code flag do not switch them.
        if(Custom_weapon_ObjectPooler == null)
        {
            if (SoulCodeManager.Instance.is_sap_iceBeam_on && !isDroneBeam)
            {
                Custom_weapon_ObjectPooler = SoulCodeManager.Instance.iceBeamScPooler;
                normal_ice_beam.SetActive(false);
                SC_ice_beam.SetActive(true);
            }
            else
            {
                Custom_weapon_ObjectPooler = Addon_manager.instance.ice_beam_projectile_pooler;
                normal_ice_beam.SetActive(true);
                SC_ice_beam.SetActive(false);
            }
        }

        // Each enable starts a new beam loop. The loop also ends when the object leaves the
        // hierarchy.
        if (Addon_manager.instance.addon_ice_core_1_beam)
        {
            StartCoroutine(Ice_beam());
        }
        transform.localScale = originScale * Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_myCharacter.character_status_base.atk_range_bonus.Value;
    }

    protected override void Update()
    {
        base.Update();
        if (!isDroneBeam)
        {
            Aiming_ice_gun();
        }
        else
        {
            Aiming_DroneGun();
        }
    }

    public void Aiming_ice_gun()
    {
        // The plain aim is read first and used unless the gamepad auto-aim branch below replaces
        // it.
        Vector3 AimDirection = Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_myCharacter.instance.myCurrentCustomMainWeaponAimScript.CurrentAimAbsolute;

        if (null == Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_myCharacter.instance.myCurrentCustomMainWeapon)
        {
            return;
        }

        Weapon_input_changer weapon_datas = Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_myCharacter.instance.myCurrentCustomMainWeapon.GetComponent<Weapon_input_changer>();

        // Only with a gamepad and Full auto-aim. Inside this branch, aiming_at_automode decides:
        // when it is false, the weapon's auto_aim_dir is used.
        if (Infinity_mode_game_manager.instance != null && Input_device_checker.instance != null && Input_device_checker.instance.current_input == Input_type.GamePad && Infinity_mode_game_manager.instance.auto_aim_mode == Auto_aim_mode.Full)
        {
            if (Infinity_mode_game_manager.instance.auto_aim_mode == Auto_aim_mode.Full && !weapon_datas.aiming_at_automode)
            {
                AimDirection = weapon_datas.auto_aim_dir;
            }
            else
            {
                AimDirection = Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_myCharacter.instance.myCurrentCustomMainWeaponAimScript.CurrentAimAbsolute;
            }
        }

        Vector3 normalize = AimDirection.normalized;
        // Converts radians to degrees. Aim (0, 1) gives 90, a z rotation of 90 degrees.
        float angle = Mathf.Atan2(normalize.y, normalize.x) * 57.295783f;
        angle = Mathf.Clamp(angle, -180f, 180f);
        // Stored so Ice_beam can give spawned normal beams the same rotation.
        _lookRotation = Quaternion.Euler(angle * Vector3.forward);
        this.transform.rotation = _lookRotation;
    }

    public void Aiming_DroneGun()
    {
        // The drone beam leaves _lookRotation untouched.
        this.transform.rotation = this.transform.parent.rotation;
    }

    public IEnumerator Ice_beam()
    {
        // Stops when the object becomes inactive or the game reaches the over or clear state.
        while (this.gameObject.activeInHierarchy && (Infinity_mode_game_manager.instance.state != Combat_state.Game_over && Infinity_mode_game_manager.instance.state != Combat_state.Game_clear))
        {
            if(Custom_weapon_ObjectPooler != null)
            {
                if(isDroneBeam == false)
                {
                    if (!SoulCodeManager.Instance.is_sap_iceBeam_on)
                    {
                        // The normal beam spawns at the weapon's spawn point and takes the aim
                        // rotation.
                        GameObject projectileTemp = SpawnProjectile(Addon_manager.instance.addon_ice_core_1_beam.ice_beam_damage, _projectileSpawnTransform.position, 1, 1, true);
                        projectileTemp.transform.rotation = _lookRotation;
                    }
                    else
                    {
                        // The soul code beam spawns at the player character, and its position is
                        // set again after spawning.
                        GameObject projectileTemp = SpawnProjectile(SoulCodeManager.Instance.iceBeamDamage, Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_myCharacter.instance.transform.position, 1, 1, true);
                        projectileTemp.transform.position = Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_myCharacter.instance.transform.position;
                    }
                }
                else
                {
                    // The drone beam uses the drone addon's damage and keeps its spawned rotation.
                    GameObject projectileTemp = SpawnProjectile(Addon_manager.instance.addon_Duo_Physical_FrostDrone.iceBeamDamage, _projectileSpawnTransform.position, 1, 1, true);
                }
            }
            // The interval is the cached value last built in Awake or Setting_values.
            yield return beam_tick;
        }
    }
}
