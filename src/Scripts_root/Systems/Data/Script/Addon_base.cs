/*
 * Base component for addons. Subclasses override Activate, Deactive, Setting_addon_values and the
 * requirement checks, while this class tracks the level (1 to 4) and the level-2 and level-3 flags
 * and refreshes values after each level change. Play-mode inspector buttons let a level be forced
 * for testing; they route through Addon_manager or Activate and then call ReApply_stats on the
 * player.
 */
using Dorsatra.Roguelike.TopDown_Custom;
using MoreMountains.Tools;
using UnityEngine;
using UnityEngine.UI;

public class Addon_base : MonoBehaviour
{
    [Header("Addon properties")]
    public bool need_requirement;
    protected bool requirement_ready;
    public bool is_legend_addon;
    public bool is_duo_addon;
    public Addon_type addon_type;
    public Addon_type addon_2_type;
    public Addon_tag addon_tag;
    public string addon_id;
    public bool is_level_2, is_level_3;

    public int addon_level = 1;

    /// <summary>
    /// MMInspectorButton draws an inspector button that calls the named method, and the bools are
    /// read-only status markers.
    /// </summary>
    [MMInspectorButton("Activate_level_1_button")]
    [MMReadOnly]
    public bool addon_activated;
    [MMInspectorButton("Activate_level_2_button")]
    [MMReadOnly]
    public bool addon_level_2_test;
    [MMInspectorButton("Activate_level_3_button")]
    [MMReadOnly]
    public bool addon_level_3_test;
    [MMInspectorButton("Activate_level_4_button")]
    [MMReadOnly]
    public bool addon_level_4_test;

    private void Get_value_from_database()
    {
    }


    protected virtual void OnEnable()
    {
        Get_value_from_database();
    }

    public virtual void Activate(TopDown_custom_myCharacter player)
    {
        Setting_addon_values();
        addon_activated = true;
    }

    public virtual void Deactive(TopDown_custom_myCharacter player)
    {
        Setting_addon_values();
        addon_activated = false;
    }

    protected virtual void Set_initial_value()
    {

    }

    public virtual void Setting_addon_values()
    {

    }

    public virtual void Level_up_and_set_value(int level)
    {
        switch (level)
        {
            case 2:
                addon_level = 2;
                is_level_2 = true;
                is_level_3 = false;
                break;
            case 3:
                addon_level = 3;
                is_level_2 = false;
                is_level_3 = true;
                break;
            // Level 4 leaves is_level_2 and is_level_3 as they were, so the earlier level-2 or
            // level-3 choice carries into level 4. Any other value changes nothing here but still
            // refreshes the values.
            case 4:
                addon_level = 4;
                break;
        }

        Setting_addon_values();
    }

    public virtual void Level_down()
    {
        if (addon_level == 2)
        {
            addon_level = 1;
            is_level_2 = false;
        }
        else if (addon_level == 3)
        {
            // Level 3 drops straight to 1, not to 2.
            addon_level = 1;
            is_level_3 = false;
        }
        else if (addon_level == 4)
        {
            addon_level = 3;
            is_level_2 = false;
            is_level_3 = true;
        }
        else
        {
            // Level 1, or any other value, returns without refreshing values.
            return;
        }

        Setting_addon_values();
    }


    public virtual void Grade_up()
    {

    }


    public virtual bool Check_requirement()
    {
        if (!need_requirement)
        {
            // Without a requirement, the flag latches to true. Otherwise the method returns
            // whatever a subclass has set.
            requirement_ready = true;
            return requirement_ready;
        }
        else
        {
            return requirement_ready;
        }
    }

    public virtual void CheckLegendAndDuo()
    {
    }

    //Test method for Inspector
    public virtual void Activate_level_1_button()
    {
        if (!Application.isPlaying)
        {
            return;
        }
        // The level resets to 1 only when the component was disabled; an enabled addon keeps its
        // current level.
        if (!this.enabled)
        {
            this.enabled = true;
            addon_level = 1;
        }
        addon_activated = true;
        Addon_manager.instance.Insert_and_activate_addon(this);
        TopDown_custom_myCharacter.instance.ReApply_stats();
    }

    public void Activate_level_2_button()
    {
        if (!Application.isPlaying)
        {
            return;
        }
        // An inactive addon is activated directly through Activate, not through Addon_manager, and
        // then leveled.
        if (!addon_activated)
        {
            addon_level = 2;
            addon_activated = true;
            Activate(TopDown_custom_myCharacter.instance);
        }
        addon_level_2_test = true;
        Level_up_and_set_value(2);
    }

    public void Activate_level_3_button()
    {
        if (!Application.isPlaying)
        {
            return;
        }
        if (!addon_activated)
        {
            addon_level = 3;
            addon_activated = true;
            Activate(TopDown_custom_myCharacter.instance);
        }
        addon_level_3_test = true;
        Level_up_and_set_value(3);
    }

    public void Activate_level_4_button()
    {
        if (!Application.isPlaying)
        {
            return;
        }
        if (!addon_activated)
        {
            this.enabled = true;
            addon_level = 4;
            addon_activated = true;
            Addon_manager.instance.Insert_and_activate_addon(this);
        }

        if (!is_level_2 && !is_level_3)
        {
            // Random.Range with int bounds excludes the maximum, so this picks level 2 or 3 before
            // moving to level 4.
            Level_up_and_set_value(UnityEngine.Random.Range(2, 4));
        }

        addon_level_4_test = true;
        Level_up_and_set_value(4);
        TopDown_custom_myCharacter.instance.ReApply_stats();
    }
}
