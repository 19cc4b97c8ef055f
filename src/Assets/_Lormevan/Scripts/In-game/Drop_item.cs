/*
 * A pickup dropped in the field. Init_drop_item gives it a name, sprite and pickup callback, and a
 * magnet source may call Pulled to fly it toward a target along a randomized quadratic Bezier
 * curve. When a player character enters its trigger, it plays a sound chosen by name, runs the
 * callback, raises the field-item event and deactivates. OnDisable clears the callback, trail and
 * pull flag so a reused instance starts clean.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DarkTonic.MasterAudio;
using MoreMountains.Tools;
using Dorsatra.Roguelike.TopDown_Custom;

public class Drop_item : MMMonoBehaviour, IPullable
{
    /// <summary>
    /// Set only by Init_drop_item and dereferenced in every pickup, pull and name check, so
    /// Init_drop_item must run before any of them.
    /// </summary>
    protected string item_name;
    public LayerMask target_layer;
    protected bool is_pulling = false;

    protected float magnet_distance = 5f;
    protected float magnet_speed = 1f;
    protected float move_time = 0.5f;

    protected float acceleration = 0.01f;

    protected SpriteRenderer sr;

    /// <summary>
    /// Init_drop_item adds handlers with +=, so without the clearing in OnDisable they would pile
    /// up each time the object is reused.
    /// </summary>
    public System.Action<GameObject> on_pick;

    protected Bezier_calculator bezier = new Bezier_calculator();

    protected TrailRenderer trail;

    public Defense_map_game_manager spark_manager;

    public GameObject lightObject;


    private void Awake()
    {
        sr = GetComponent<SpriteRenderer>();
        trail = GetComponent<TrailRenderer>();
        
    }

    private void OnEnable()
    {
        var target = GameObject.FindGameObjectWithTag("Player");
    }

    private void OnDisable()
    {
        on_pick = null;
        trail.Clear();
        is_pulling = false;
        
    }

    protected void OnTriggerEnter2D(Collider2D col)
    {
        if (MMLayers.LayerInLayerMask(col.gameObject.layer, target_layer) && col.gameObject.GetComponent<TopDown_custom_myCharacter>() != null)
        {
            if (item_name.Equals("Ethereum"))
            {
                Roguelike_character_event.Trigger(Roguelike_character_event_type.Get_coin);
                MasterAudio.PlaySoundAndForget("Coin");
            }
            else if (item_name.Equals("Elixir"))
            {
                // A full-health player skips an elixir that merely touched them, but one already
                // being pulled is still picked up; Pulled refuses full-health elixirs, so a pull
                // only begins below full health.
                if (TopDown_custom_myCharacter.instance.player_health.CurrentHealth >= TopDown_custom_myCharacter.instance.player_health.MaximumHealth && !is_pulling)
                {
                    return;
                }
                else
                {
                    MasterAudio.PlaySoundAndForget("GetHambuger");
                }
            }
            else if (item_name.Equals("Herricane_rune"))
            {
                MasterAudio.PlaySoundAndForget("GetMagnetItem");
            }
            else
            {
                // Any other name is treated as experience: up to a third of goal_exp the pitch
                // stays 1, and above that it is three times current over goal experience, so it
                // rises as the bar fills.
                if (Infinity_mode_game_manager.instance.current_exp <= Infinity_mode_game_manager.instance.goal_exp * 0.33f)
                {
                    MasterAudio.PlaySoundAndForget("Exp_get", 1, 1);
                }
                else
                {
                    float get_exp_pitch = 3 * (Infinity_mode_game_manager.instance.current_exp / Infinity_mode_game_manager.instance.goal_exp);
                    MasterAudio.PlaySoundAndForget("Exp_get", 1, get_exp_pitch);
                }
            }
            
            
            if (on_pick != null)
            {
                on_pick(col.gameObject);
            }

            Roguelike_character_event.Trigger(Roguelike_character_event_type.Get_field_item, this.gameObject);

            if(spark_manager != null)
            {
                spark_manager.up_box_item_renderers.Remove(this.gameObject.GetComponent<SpriteRenderer>());
            }

            gameObject.SetActive(false);
        }
    }

    public void Pulled(Transform target)
    {
        if (is_pulling)
        {
            return;
        }

        // Sources outside target_layer are ignored, and is_pulling stays set until OnDisable, so
        // each item flies at most once per activation.
        if(!MMLayers.LayerInLayerMask(target.gameObject.layer, target_layer))
        {

            return;
        }
        
        if(item_name.Equals("Elixir") && TopDown_custom_myCharacter.instance.player_health.CurrentHealth >= TopDown_custom_myCharacter.instance.player_health.MaximumHealth)
        {
            return;
        }


        is_pulling = true;
        
        StartCoroutine(Bezier_line_co(target));

    }

    public void Set_magnet_option(float range, float speed)
    {
        magnet_distance = range;
        magnet_speed = speed;
    }

    public void Init_drop_item(string name, Sprite icon, System.Action<GameObject> feedback)
    {
        item_name = name;
        sr.sprite = icon;
        on_pick += feedback;
    }

    public void Set_move_properties(float speed, float time, float accel)
    {
        magnet_speed = speed;
        move_time = time;
        acceleration = accel;
    }


    protected IEnumerator Bezier_line_co(Transform target)
    {
        float timer = 0;

        // Randomly bends the curve to one side or the other; the stopover point is chosen once per
        // flight.
        float side =  (Random.value >= 0.5f) ? 0.5f : -0.5f;

        var stopover = bezier.Find_stopover_point(Random.Range(0.1f, 0.2f), transform.position, target.position, side);

        float speed = magnet_speed;

        while (timer <= move_time)
        {
            // Rebuilt every frame from the current position and the target's live position, so the
            // curve follows a moving target while the stopover stays fixed.
            var control_points = new List<Vector3> { transform.position, stopover, target.position };

            transform.position = bezier.Curve_bezier_point(control_points, timer / move_time);

            // Progress grows by frame time times a speed that rises by acceleration every frame;
            // with move_time 0.5 and timer 0.25 the point is taken at t = 0.5.
            timer += Time.deltaTime * speed;

            speed += acceleration;
             
            // Clamping keeps t at most 1, but because timer then equals move_time the loop
            // condition stays true, so the item keeps being placed at t = 1 each frame until it is
            // picked up and deactivated, which stops the coroutine.
            if(timer > move_time)
            {
                timer = move_time;
            }
            
            yield return null;
        }

        
        
        

        yield break;
    }

    public bool Check_item_name(string i_name)
    {
        if (item_name.Equals(i_name)) return true;
        else return false;
    }
    
}
