/*
 * Base class for weapon input switchers, listening for InputEvent only between OnEnable and
 * OnDisable. Auto_aiming starts the subclass's aiming coroutine only when the infinity-mode
 * manager exists. Auto_shooting calls ShootStart every frame while auto-aim mode is Semi. handle
 * is not assigned here; Rocket_input_changer sets it in OnEnable.
 */
using System.Collections;
using UnityEngine;
using MoreMountains.TopDownEngine;
using MoreMountains.Tools;


public class Weapon_input_changer : MonoBehaviour, MMEventListener<InputEvent>
{
    protected CharacterHandleWeapon handle = null;

    public bool is_first_setted = false;

    public bool aiming_at_automode = false;
    public float targeting_time = 0.01f;
    public Vector3 auto_aim_dir;

    public bool Aiming_at_automode { get { return aiming_at_automode; } }

    protected SpriteRenderer character_model_sr = null;
    protected SpriteRenderer weapon_sr = null;
    protected Transform weapon_tr = null;
    protected Vector3 weapon_sprite_origin_local_pos = Vector3.zero;
    public bool is_continue_aim = false;

    public virtual void OnMMEvent(InputEvent eventType)
    {
        
    }

    protected virtual void OnEnable()
    {
        EventRegister.MMEventStartListening<InputEvent>(this);
        // Needs a Player-tagged object with a "KoalaModel" child that has a SpriteRenderer;
        // otherwise the chain throws.
        character_model_sr = GameObject.FindGameObjectWithTag("Player").transform.Find("KoalaModel").GetComponent<SpriteRenderer>();
    }

    protected virtual void OnDisable()
    {
        EventRegister.MMEventStopListening<InputEvent>(this);
    }

    protected virtual IEnumerator Auto_aiming_co()
    {
        yield return null;
    }

    public virtual void Auto_aiming()
    {
        // Without the manager instance no coroutine starts, since the aiming loops read its state.
        if (Infinity_mode_game_manager.instance == null)
        {
            return;
        }

        StartCoroutine(Auto_aiming_co());
    }

    public virtual void Auto_shooting()
    {
        StartCoroutine(Auto_shoot_co());
    }

    protected virtual IEnumerator Auto_shoot_co()
    {
        // The loop ends on its own once the mode leaves Semi or the manager is gone.
        while (Infinity_mode_game_manager.instance != null && Infinity_mode_game_manager.instance.auto_aim_mode == Auto_aim_mode.Semi)
        {
            handle.ShootStart();
            yield return null;
        }
    }

    protected virtual void Game_pad_change()
    {

    }

    protected virtual void MK_change()
    {

    }

    protected virtual void Auto_aim_setting()
    {
        
    }
}
