/*
 * Extends the TopDownEngine Weapon with roguelike behaviour. On initialization the weapon
 * registers itself in the character singleton's myWeapons list. An empty magazine triggers an
 * automatic reload after a short delay, and the reload slider on the character is driven while the
 * reload state runs. Reload start, reset and end are broadcast as Roguelike_character_event
 * triggers. When SoulCodeManager reports is_sae_bolt_on and the chain lightning addon exists,
 * stopping, turning off, releasing input or reloading turns off that addon's aiming and hides
 * scStartBolt.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using MoreMountains.Tools;
using MoreMountains.TopDownEngine;
using Dorsatra.Roguelike.TopDown_Custom;

public class TopDown_custom_weapon : Weapon
{
    public GameObject model;
    /// <summary>
    /// Set while Auto_reload is waiting, so Update starts only one reload coroutine per empty
    /// magazine.
    /// </summary>
    private bool auto_reload_checker = false;
    /// <summary>
    /// Delay in seconds between the first Reload_start and the chance of a second one in
    /// Double_Reload_event.
    /// </summary>
    private float reload_term = 0.8f;
    private WaitForSeconds reloadAgainWfs;

    /// <summary>
    /// Adds num to both magazine size and loaded ammo, then caps the magazine at 99, loaded ammo at
    /// the magazine size, and the magazine at a minimum of 1. Example: magazine 95, loaded 90, num
    /// 10 gives 105/100, which is clamped to 99/99.
    /// </summary>
    public virtual void IncreaseBatterySize(int num)
    {
        MagazineSize = MagazineSize + num;
        CurrentAmmoLoaded = CurrentAmmoLoaded + num;
        if (MagazineSize >= 100)
        {
            MagazineSize = 99;
        }
        if (CurrentAmmoLoaded >= MagazineSize)
        {
            CurrentAmmoLoaded = MagazineSize;
        }
        if (MagazineSize <= 0)
        {
            MagazineSize = 1;
        }
    }

    /// <summary>
    /// 무기별 데이터 초기화
    /// </summary>
    public virtual void Setting_values()
    {

    }

    public override void Initialization()
    {
        base.Initialization();

        // Built once and reused by every Double_Reload_event.
        reloadAgainWfs = new WaitForSeconds(reload_term);

        // Needs a direct child named "Model"; otherwise Find returns null and this line throws.
        model = this.transform.Find("Model").gameObject;

        // TopDown_custom_myCharacter.instance must already exist when the weapon initializes.
        TopDown_custom_myCharacter.instance.myWeapons.Add(this);
    }

    protected override void Update()
    {
        base.Update();

        // Auto reload applies only to magazine-based weapons that are empty and not already
        // reloading.
        if (CurrentAmmoLoaded <= 0 && !_reloading && MagazineBased && auto_reload_checker == false)
        {
            auto_reload_checker = true;
            StartCoroutine(Auto_reload());
        }
    }

    /// <summary>
    /// Waits 0.3 seconds of scaled time, clears the guard, and then starts the reload.
    /// </summary>
    IEnumerator Auto_reload()
    {
        float timer = 0;
        while (timer < 0.3f)
        {
            timer = timer + Time.deltaTime;
            yield return null;
        }
        auto_reload_checker = false;
        InitiateReloadWeapon();
    }

    public override void CaseWeaponStop()
    {
        base.CaseWeaponStop();

        // The chain lightning aim and scStartBolt are switched off whenever firing stops; the same
        // cleanup is repeated in the overrides below.
        if (SoulCodeManager.Instance && SoulCodeManager.Instance.is_sae_bolt_on == true && Addon_manager.instance.addon_bolt_core_1_chain_lightning)
        {
            Addon_manager.instance.addon_bolt_core_1_chain_lightning.aimOn = false;

            if (SoulCodeManager.Instance.scStartBolt.gameObject.activeInHierarchy)
            {
                SoulCodeManager.Instance.scStartBolt.gameObject.SetActive(false);
            }
        }
    }

    public override void TurnWeaponOff()
    {
        base.TurnWeaponOff();
        if (SoulCodeManager.Instance && SoulCodeManager.Instance.is_sae_bolt_on == true && Addon_manager.instance.addon_bolt_core_1_chain_lightning)
        {
            Addon_manager.instance.addon_bolt_core_1_chain_lightning.aimOn = false;

            if (SoulCodeManager.Instance.scStartBolt.gameObject.activeInHierarchy)
            {
                SoulCodeManager.Instance.scStartBolt.gameObject.SetActive(false);
            }
        }
    }

    public override void WeaponInputStop()
    {
        base.WeaponInputStop();
        if (SoulCodeManager.Instance && SoulCodeManager.Instance.is_sae_bolt_on == true && Addon_manager.instance.addon_bolt_core_1_chain_lightning)
        {
            Addon_manager.instance.addon_bolt_core_1_chain_lightning.aimOn = false;

            if (SoulCodeManager.Instance.scStartBolt.gameObject.activeInHierarchy)
            {
                SoulCodeManager.Instance.scStartBolt.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Runs each frame in the reload state in place of the base handler. It counts down
    /// _reloadingCounter while filling the slider, whose max is ReloadTime, so with ReloadTime 1.5
    /// the slider fills over about 1.5 seconds before the state changes to WeaponReloadStop.
    /// </summary>
    public override void CaseWeaponReload()
    {
        if (SoulCodeManager.Instance && SoulCodeManager.Instance.is_sae_bolt_on == true && Addon_manager.instance.addon_bolt_core_1_chain_lightning)
        {
            Addon_manager.instance.addon_bolt_core_1_chain_lightning.aimOn = false;

            if (SoulCodeManager.Instance.scStartBolt.gameObject.activeInHierarchy)
            {
                SoulCodeManager.Instance.scStartBolt.gameObject.SetActive(false);
            }
        }

        // The slider is shown and sized only on the first frame of a reload, while it is still
        // hidden.
        if (!TopDown_custom_myCharacter.instance.reload_slider.gameObject.activeInHierarchy)
        {
            TopDown_custom_myCharacter.instance.reload_slider.gameObject.SetActive(true);
            TopDown_custom_myCharacter.instance.reload_slider.maxValue = ReloadTime;
        }

        ResetMovementMultiplier();
        _reloadingCounter -= Time.deltaTime;
        TopDown_custom_myCharacter.instance.reload_slider.value += Time.deltaTime;
        if (_reloadingCounter <= 0)
        {
            WeaponState.ChangeState(WeaponStates.WeaponReloadStop);
            TopDown_custom_myCharacter.instance.reload_slider.value = 0;
            TopDown_custom_myCharacter.instance.reload_slider.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Sends Reload_start at once, waits reload_term, then with probability
    /// reloadEvent_double_chance plays the optional feedback and sends Reload_start a second time.
    /// </summary>
    public IEnumerator Double_Reload_event()
    {
        Roguelike_character_event.Trigger(Roguelike_character_event_type.Reload_start);

        yield return reloadAgainWfs;

        if (CombatFomulas.Get_bool_by_random_value(TopDown_custom_myCharacter.instance.reloadEvent_double_chance))
        {
            TopDown_custom_myCharacter.instance.doubleReloadEventFeedbacks?.PlayFeedbacks();
            Roguelike_character_event.Trigger(Roguelike_character_event_type.Reload_start);
        }
    }

    public override void WeaponUse()
    {
        base.WeaponUse();
    }

    protected override void ReloadWeapon()
    {
        base.ReloadWeapon();

        // Checked after the base reload has run; the double-reload roll happens only while loaded
        // ammo is still 0.
        if (CurrentAmmoLoaded == 0)
        {
            StartCoroutine(Double_Reload_event());
        }

        // Reload_for_reset is sent on every reload, whether or not the double-reload event
        // started.
        Roguelike_character_event.Trigger(Roguelike_character_event_type.Reload_for_reset);
    }
    public override void CaseWeaponReloadStop()
    {
        base.CaseWeaponReloadStop();

        // Reload_end is sent after the base reload-stop handling has finished.
        Roguelike_character_event.Trigger(Roguelike_character_event_type.Reload_end);
    }
}
