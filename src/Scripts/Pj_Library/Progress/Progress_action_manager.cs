/*
 * Places and updates gate markers on a run-progress bar. Awake hides every marker; then one of the
 * Set_gate_icons overloads shows some of them, each placed between the bar's start and end at its
 * boss time as a fraction of the total time. The list overload then snaps each marker to the
 * nearest anchor point. Open_gate marks markers as passed in order through a shared index.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Progress_action_manager : MonoBehaviour
{
    public RectTransform[] gate_icons;
    public RectTransform[] box_icons;

    public RectTransform bar_start;
    public RectTransform bar_end;

    public int current_gate_idx;

    public Sprite opened_gate_icon;

    protected int max_gate_count;

    public RectTransform[] points;

    public static Progress_action_manager instance;

    private void Awake()
    {
        // Set in Awake, so the last instance to wake replaces earlier ones.
        instance = this;
        
        for (int i = 0; i < gate_icons.Length; ++i)
        {
            gate_icons[i].gameObject.SetActive(false);
        }
    }

    public void Set_gate_icons(int boss_count, float total_time, float[] boss_times = null)
    {
        // The last boss gets no marker, so 4 bosses show 3 gates; gate_icons needs at least that
        // many entries.
        max_gate_count = boss_count - 1;

        for (int i = 0; i < max_gate_count; ++i)
        {
            gate_icons[i].gameObject.SetActive(true);

            if (boss_times != null && i < boss_times.Length)
            {
                // For example, a boss time of 60 with a total of 240 gives 0.25, a quarter of the
                // way along; markers without a time are shown but keep their position.
                float ratio = boss_times[i] / (total_time);

                gate_icons[i].position = Vector3.Lerp(bar_start.position, bar_end.position, ratio);
            }
        }
    }

    public void Set_gate_icons(int mini_boss_count, float total_time, List<float> boss_times = null, bool is_full = true)
    {
        for (int i = 0; i < mini_boss_count; ++i)
        {
            gate_icons[i].gameObject.SetActive(true);

            if (boss_times != null && i < boss_times.Count)
            {
                float ratio = boss_times[i] / (total_time);

                gate_icons[i].position = Vector3.Lerp(bar_start.position, bar_end.position, ratio);

                // Picks the anchor nearest the interpolated position; if points is empty, the
                // marker moves to the world origin.
                float smallest_distance = 100000000f;
                Vector3 closest_pos = new Vector3();

                for (int j = 0; j < points.Length; ++j)
                {
                    float dist = Vector3.Distance(gate_icons[i].position, points[j].position);

                    if (dist < smallest_distance)
                    {
                        smallest_distance = dist;
                        closest_pos = points[j].position;
                    }
                }

                gate_icons[i].position = closest_pos;
            }
        }
    }

    /// <summary>
    /// Each call handles the next marker in order, so it must not be called more times than
    /// gate_icons has entries.
    /// </summary>
    public void Open_gate()
    {
        if (opened_gate_icon != null)
        {
            gate_icons[current_gate_idx].GetComponent<Image>().sprite = opened_gate_icon;
        }
        else
        {
            gate_icons[current_gate_idx].gameObject.SetActive(false);
        }

        current_gate_idx++;
    }
}
