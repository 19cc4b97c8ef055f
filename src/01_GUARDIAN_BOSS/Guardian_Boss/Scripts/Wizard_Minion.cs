/*
 * Base class for boss minions that can be shielded, registered with a rage pattern and temporarily
 * upgraded. Subclasses supply the upgrade and restore logic. This class caches the touch damage
 * and health components and toggles the shield object together with the health's shield flag. On
 * death it hides its icons, leaves the map manager's active enemies and restores its pre-upgrade
 * values.
 */
using Dorsatra.Roguelike.TopDown_Custom;
using MoreMountains.Tools;
using System.Collections;
using UnityEngine;

public abstract class Wizard_Minion : MMMonoBehaviour
{
    [MMInspectorGroup("MinionSetting", true, 13)]
    public GameObject rage_icon_obj;
    public GameObject shield_obj;

    protected Pattern_Rage rage_pattern;
        
    protected TopDown_Custom_DamageOnTouch damage_script;

    protected TopDown_custom_health health;

    public abstract void Upgrade();
    public abstract void Go_Back_To_Before_Upgrade();
    public abstract IEnumerator Upgrade_For_A_Moment(float time);
    protected virtual void Awake()
    {
        // Looked up only when it is not already set.
        if(null == damage_script)
        {
            damage_script = GetComponent<TopDown_Custom_DamageOnTouch>();
        }
        health = GetComponent<TopDown_custom_health>();
    }

    public void Damage_Disabled()
    {
        shield_obj.gameObject.SetActive(true);
        health.is_shield_on = true;
    }

    public void Damage_Enabled()
    {
        shield_obj.gameObject.SetActive(false);
        health.is_shield_on = false;
    }
  
    public void Register_Will_Rage_Monster(Pattern_Rage rage_pattern)
    {
        // A null pattern is ignored, so any earlier registration stays in place.
        if (null != rage_pattern)
        {
            this.rage_pattern = rage_pattern;
            this.rage_pattern.Register_Spawned_Minion(this);
        }
    }

    public void UnRegister_Rage_Mosnter()
    {
        if(null != rage_pattern)
        {
            rage_pattern.Delete_Spawned_Minion(this);
        }
        // Base stats are restored even when no pattern was registered.
        Go_Back_To_Before_Upgrade();
    }

    public virtual void OnDead()
    {
        if (rage_icon_obj != null)
        {
            rage_icon_obj.gameObject.SetActive(false);
        }
        if(shield_obj != null)
        {
            shield_obj.gameObject.SetActive(false);
        }
        // Enemies without Enemy_info are skipped; the rest are removed from the map manager's
        // active enemy list.
        if(null != GetComponent<Dorsatra.Roguelike.Enemy_info>())
        {
            Lormevan_map_manager.lormevan_instance.UnRegisterActiveEnemies(GetComponent<Dorsatra.Roguelike.Enemy_info>());
        }
        Go_Back_To_Before_Upgrade();
    }
}
