/*
 * Pulses the alpha of child images while the player's health sits at or below a fraction of its
 * maximum. On a Damaged event the handler finds the player's Health once, and if health is under
 * the threshold and no warning is running, it calls Screen_on. Screen_on starts two coroutines
 * that share use_screen_alpha: one fades the images between its two values, and the other moves
 * those values with health. Health rising above the threshold or reaching zero ends both, and
 * Screen_off clears the images so a later Damaged event can start it again.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using MoreMountains.Tools; 
using MoreMountains.TopDownEngine;

public class Deadly_screen_action : MonoBehaviour, MMEventListener<Roguelike_character_event>
{
    protected Health _hp;

    /// <summary>
    /// With 0.4 and 100 maximum health, the threshold is 40.
    /// </summary>
    public float show_screen_hp_ratio = 0.4f;

    protected Image[] screen_images;

    /// <summary>
    /// Pulse range (low, high) used when health is exactly at the threshold.
    /// </summary>
    [MMVectorAttribute("Min", "Max")]
    public Vector2 minimum_screen_alpha = new Vector2(0.2f, 0.4f);

    /// <summary>
    /// Pulse range used as health nears zero; the range in use is interpolated between this pair
    /// and the one above.
    /// </summary>
    [MMVectorAttribute("Min", "Max")]
    public Vector2 maximum_screen_alpha = new Vector2(0.4f, 0.8f);

    public float color_swap_time = 0.5f;

    protected Sequence sequence;

    protected Vector2 use_screen_alpha = new Vector2(0.2f, 0.4f);

    /// <summary>
    /// Prevents repeated damage from starting a second pair of coroutines; only Screen_off clears
    /// it.
    /// </summary>
    protected bool is_screen_on = false;

    private void Awake()
    {
        screen_images = GetComponentsInChildren<Image>();
    }

    private void OnEnable()
    {
        this.MMEventStartListening<Roguelike_character_event>();
    }

    private void OnDisable()
    {
        this.MMEventStopListening<Roguelike_character_event>();
    }

    public void Screen_on()
    {
        // The first fade uses (minimum.x, maximum.x), which is (0.2, 0.4) with the defaults;
        // Change_alpha_by_hp_ratio overwrites these values from its first run on.
        use_screen_alpha = new Vector2(minimum_screen_alpha.x, maximum_screen_alpha.x);

        StartCoroutine(Flick_co());
        StartCoroutine(Change_alpha_by_hp_ratio());
    }

    public void Set_images_alpha_zero()
    {
        for (int i = 0; i < screen_images.Length; i++)
        {
            screen_images[i].color = new Color(screen_images[i].color.r, screen_images[i].color.g, screen_images[i].color.b, 0);
        }
    }

    public void Screen_off()
    {
        Set_images_alpha_zero();
        is_screen_on = false;
    }

    private IEnumerator Flick_co()
    {

        // Colors are captured at each swap, so a change to use_screen_alpha takes effect at the
        // next swap, not in the middle of a fade.
        Color[] start_colors = new Color[screen_images.Length];
        Color[] goal_colors = new Color[screen_images.Length];


        bool is_reverse = false;

        for (int i = 0; i < screen_images.Length; i++)
        {
            screen_images[i].color = new Color(screen_images[i].color.r, screen_images[i].color.g, screen_images[i].color.b, use_screen_alpha.x);
            start_colors[i] = screen_images[i].color;
            goal_colors[i] = new Color(screen_images[i].color.r, screen_images[i].color.g, screen_images[i].color.b, use_screen_alpha.y);
        }

        while (_hp.CurrentHealth > 0)
        {
            float timer = 0;

            while (timer < color_swap_time)
            {
                float hp_ratio = _hp.MaximumHealth * show_screen_hp_ratio;
                if (_hp.CurrentHealth > hp_ratio)
                {

                    // Leaving here skips Screen_off; Change_alpha_by_hp_ratio stops on the same
                    // two conditions and calls it.
                    yield break;
                }
                if (_hp.CurrentHealth <= 0)
                {
                    yield break;
                }
                timer += Time.deltaTime;
                for (int i = 0; i < screen_images.Length; i++)
                {

                    screen_images[i].color = Color.Lerp(start_colors[i], goal_colors[i], timer / color_swap_time);
                }
                yield return null;
            }

            // The first fade goes toward y, the next back toward x, and so on.
            if (is_reverse)
            {
                for (int i = 0; i < screen_images.Length; i++)
                {
                    start_colors[i] = screen_images[i].color;
                    goal_colors[i] = new Color(screen_images[i].color.r, screen_images[i].color.g, screen_images[i].color.b, use_screen_alpha.y);
                }
            }
            else
            {
                for (int i = 0; i < screen_images.Length; i++)
                {
                    start_colors[i] = screen_images[i].color;
                    goal_colors[i] = new Color(screen_images[i].color.r, screen_images[i].color.g, screen_images[i].color.b, use_screen_alpha.x);
                }
            }
            is_reverse = !is_reverse;

            yield return null;
        }

        Screen_off();
    }

    private IEnumerator Change_alpha_by_hp_ratio()
    {
        float interval = 0;

        while (_hp.CurrentHealth > 0)
        {
            float hp_ratio = _hp.MaximumHealth * show_screen_hp_ratio;

            // With maximum 100 and ratio 0.4 the threshold is 40; at 10 health, interval = (40 -
            // 10) / 40 = 0.75, giving a pulse range of (0.35, 0.7) with the default alphas. Above
            // 40 the interval turns negative and ends the warning.
            interval = (hp_ratio - _hp.CurrentHealth) / hp_ratio;
            if (interval < 0)
            {
                break;
            }

            use_screen_alpha.x = Mathf.Lerp(minimum_screen_alpha.x, maximum_screen_alpha.x, interval);
            use_screen_alpha.y = Mathf.Lerp(minimum_screen_alpha.y, maximum_screen_alpha.y, interval);

            yield return null;
        }

        Screen_off();
    }

    public void OnMMEvent(Roguelike_character_event roguelike_event)
    {
        if (roguelike_event.EventType == Roguelike_character_event_type.Damaged)
        {
            if (_hp == null)
            {
                _hp = GameObject.FindGameObjectWithTag("Player").GetComponent<Health>();
            }

            if (_hp.CurrentHealth <= _hp.MaximumHealth * show_screen_hp_ratio && !is_screen_on)
            {
                is_screen_on = true;
                Screen_on();
            }
        }
    }
}
