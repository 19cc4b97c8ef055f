/*
 * Gathers the game's shared combat helpers in one static class that keeps no state of its own;
 * every method reads or changes singletons such as the player character's stat block, the game and
 * data managers, the status-effect manager and the current navigation map. Position helpers build
 * candidate points from random or circular math and, in most cases, snap any point outside the
 * walkable PolyNav area onto its nearest edge. Stat helpers wrap a value in a StatModifier, attach
 * it to one named stat and usually return it so the caller can later detach that exact object;
 * many then call ReApply_stats so derived values refresh. Damage helpers turn those stat values
 * into multipliers, roll criticals and evasion, and apply area, collider or ray-based hits to
 * Health components.
 */
using System.Linq;
using DamageNumbersPro;
using UnityEngine;
using System.Collections.Generic;
using System;
using DG.Tweening;
using UnityEngine.SceneManagement;
using Dorsatra.Roguelike.Status;
using UnityEngine.Tilemaps;
using Dorsatra.Roguelike.TopDown_Custom;
using Dorsatra.Roguelike;
using PolyNav;
using Kryz.CharacterStats;
using MoreMountains.TopDownEngine;

public static class CombatFomulas
{

    #region Game Over check

    /// <summary>
    /// Reports true only while the infinity-mode manager exists and its state is Game_over or
    /// Game_clear; with no manager instance it returns false, so callers outside that mode never
    /// see a finished game.
    /// </summary>
    public static bool Is_game_over()
    {
        bool isGameover = false;

        if (Infinity_mode_game_manager.instance)
        {
            if (Infinity_mode_game_manager.instance.state == Combat_state.Game_over || Infinity_mode_game_manager.instance.state == Combat_state.Game_clear)
            {
                isGameover = true;
            }
        }

        return isGameover;
    }

    #endregion

    #region Pos detemine

    /// <summary>
    /// Asks the current PolyNav2D map whether the point lies inside its walkable area;
    /// PolyNav2D.current must be set, as every navigation-based helper here assumes.
    /// </summary>
    public static bool Is_valid_pos(Vector3 originPos)
    {
        if (!PolyNav2D.current.PointIsValid(originPos))
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Leaves a walkable point untouched and otherwise replaces it with the closest point on the
    /// edge of the walkable area, so the result can be handed to pathing without another check.
    /// </summary>
    public static Vector3 Get_valid_pos(Vector3 originPos)
    {
        if (!PolyNav2D.current.PointIsValid(originPos))
        {
            originPos = PolyNav2D.current.GetCloserEdgePoint(originPos);
        }
        return originPos;
    }

    #endregion

    #region Advanced range

    /// <summary>
    /// Despite the name, nothing is sorted: every dropped experience item within radius (inclusive)
    /// is returned in the manager's list order, and items flagged is_mixer_exp are left out. A
    /// fresh list is built on each call, so the caller may keep or change it; with nothing in range
    /// it is empty.
    /// </summary>
    public static List<Exp_currency> Get_nearest_normal_currencies(float radius, Vector3 center)
    {
        List<Exp_currency> returnItems = new List<Exp_currency>();
        for (int i = 0; i < Drop_item_manager.instance.dropped_exp_currencies.Count; i++)
        {
            if (Vector3.Distance(Drop_item_manager.instance.dropped_exp_currencies[i].transform.position, center) <= radius)
            {
                if (!Drop_item_manager.instance.dropped_exp_currencies[i].is_mixer_exp)
                {
                    returnItems.Add(Drop_item_manager.instance.dropped_exp_currencies[i]);
                }
            }
        }

        return returnItems;
    }

    /// <summary>
    /// Same inclusive distance test over the manager's active enemies, returning their GameObjects
    /// in list order with no sorting or count limit. Vector3.Distance is 3D, so a z offset between
    /// enemy and center counts toward the radius.
    /// </summary>
    public static List<GameObject> Get_nearest_enemies(float radius, Vector3 center)
    {
        List<GameObject> returnItems = new List<GameObject>();

        for (int i = 0; i < Infinity_mode_game_manager.instance.active_enemies.Count; i++)
        {
            if (Vector3.Distance(Infinity_mode_game_manager.instance.active_enemies[i].transform.position, center) <= radius)
            {
                returnItems.Add(Infinity_mode_game_manager.instance.active_enemies[i].gameObject);
            }
        }

        return returnItems;
    }

    #endregion

    #region Random pos

    /// <summary>
    /// Picks a random pixel of the full screen, converts it to world space with the main camera and
    /// snaps it onto the walkable area. The screen point has z 0, and the Vector2 return type drops
    /// z anyway, so only x and y matter to callers.
    /// </summary>
    public static Vector2 Random_pos_in_camera()
    {
        Camera cachingMainCam = Camera.main;
        Vector2 screenSize = new Vector2(Screen.width, Screen.height);
        Vector2 screenRangePos = new Vector2(UnityEngine.Random.Range(0, screenSize.x), UnityEngine.Random.Range(0, screenSize.y));
        Vector3 worldPos = cachingMainCam.ScreenToWorldPoint(screenRangePos);

        if (!PolyNav2D.current.PointIsValid(worldPos))
        {
            worldPos = PolyNav2D.current.GetCloserEdgePoint(worldPos);
        }

        return worldPos;
    }

    #endregion

    #region Animation 

    /// <summary>
    /// Tweens the object up to origin_scale times power over duration, then on completion snaps
    /// straight back to origin_scale instead of tweening down. With the defaults, a scale of
    /// (1,1,1) grows to (1.3,1.3,1.3) over 0.1 s and then jumps back. Because the resting scale is
    /// passed in rather than read from the object, a shake started during another shake still
    /// restores the true size.
    /// </summary>
    public static void Shake_scale(GameObject target, Vector3 origin_scale, float duration = 0.1f, float power = 1.3f)
    {
        Vector3 growScale = origin_scale * power;
        target.gameObject.transform.DOScale(growScale, duration).onComplete += () => target.gameObject.transform.localScale = origin_scale;
    }

    /// <summary>
    /// Same pulse, but SetUpdate(true) makes the DOTween tween run on unscaled time, so it still
    /// plays while Time.timeScale is 0, such as in a paused menu.
    /// </summary>
    public static void Shake_scale_unscaled(GameObject target, Vector3 origin_scale, float duration = 0.1f, float power = 1.3f)
    {
        Vector3 growScale = origin_scale * power;
        target.gameObject.transform.DOScale(growScale, duration).SetUpdate(true).onComplete += () => target.gameObject.transform.localScale = origin_scale;
    }

    #endregion

    #region Sheet data system

    /// <summary>
    /// Looks up an entity by name in the named BGDatabase table and returns null when no entity is
    /// found. The column then read is a language id: "t_english" by default, or the id that
    /// Get_langage_id maps from Settings_static_data.lang.
    /// </summary>
    public static string Get_localized_texts(string data_table, string name)
    {
        BansheeGz.BGDatabase.BGEntity entity = BansheeGz.BGDatabase.BGRepo.I[data_table].GetEntity(name);

        //Fail to read data table.
        if (entity == null)
        {
            return null;
        }

        string Language = "t_english";
        // ES3.KeyExists checks the save data for a stored Language key, and the static lang field
        // must also be non-empty; if either is missing the English column is used.
        if (ES3.KeyExists("Language") && !string.IsNullOrEmpty(Settings_static_data.lang))
        {
            Language = Infinity_mode_data_manager.Get_langage_id(Settings_static_data.lang);
        }

        // For system-text rows that carry a non-empty F_ls_value list, the localized string is
        // treated as a format pattern and its {0}, {1} and later placeholders are filled from that
        // list in order; other entities are returned as read.
        string getString = entity.Get<string>(Language);
        if (entity is C_System_text_DT value_text_entity)
        {
            if (value_text_entity.F_ls_value != null && value_text_entity.F_ls_value.Count > 0)
            {
                getString = string.Format(getString, value_text_entity.F_ls_value.ToArray());
            }
        }

        return getString;
    }

    #endregion

    #region Circle position calculate

    /// <summary>
    /// Converts degrees to radians and places the point radius away from the transform's current
    /// position, with 0° along +x and angles turning counterclockwise, so 90° with radius 2 around
    /// (0,0) gives (0,2). The result has z 0 and is not snapped to the walkable area.
    /// </summary>
    public static Vector3 CircleDegreePos(Transform centerPos, float degree, float radius)
    {
        float rad = degree * Mathf.Deg2Rad;
        return new Vector3(centerPos.position.x + radius * MathF.Cos(rad), centerPos.position.y + radius * MathF.Sin(rad));
    }

    /// <summary>
    /// Calculate circle position in degree
    /// </summary>

    public static Vector3 CircleDegreePos(float degree, float radius, Vector3 centerPos)
    {
        // Same math as the Transform overload but with an explicit center; 180° with radius 3
        // around (1,1) gives (-2,1), within float rounding.
        float rad = degree * Mathf.Deg2Rad;
        return new Vector3(centerPos.x + radius * MathF.Cos(rad), centerPos.y + radius * MathF.Sin(rad));
    }

    #endregion

    #region Position Random finding

    /// <summary>
    /// A zero distance returns the center unchanged, z included. Otherwise x and y are drawn
    /// independently within ±distance, so the point falls in a square, not a circle, and corners
    /// reach about 1.41 times distance away; z becomes 0 and the point is snapped onto the walkable
    /// area.
    /// </summary>
    public static Vector3 Get_random_pos_nearby_transform(float distance, Vector3 center)
    {
        Vector3 posTest = center;
        if (distance == 0)
        {
            return posTest;
        }
        posTest = new Vector3(UnityEngine.Random.Range(posTest.x - distance, posTest.x + distance), UnityEngine.Random.Range(center.y - distance, center.y + distance));

        if (!PolyNav.PolyNav2D.current.PointIsValid(posTest))
        {
            posTest = PolyNav.PolyNav2D.current.GetCloserEdgePoint(posTest);
        }

        return posTest;
    }

    /// <summary>
    /// Samples evenly over the ring between min_distance and max_distance: the squared radius ratio
    /// is drawn uniformly and square-rooted so the wider outer part of the ring gets its share of
    /// points. With min 2 and max 4 the ratio is 0.5, the draw lies in [0.25, 1], its root in [0.5,
    /// 1] and the radius in [2, 4]. The point gets z 0 and is snapped onto the walkable area.
    /// </summary>
    public static Vector3 Get_random_circle_pos_min_max_nearby_transform(float min_distance, float max_distance, Vector3 center)
    {
        float randomAngle = UnityEngine.Random.Range(0f, Mathf.PI * 2f);
        float minSquare = min_distance / max_distance;
        float randomRadiusSquare = Mathf.Sqrt(UnityEngine.Random.Range((minSquare * minSquare), 1f)) * max_distance;

        float x = center.x + (randomRadiusSquare * Mathf.Cos(randomAngle));
        float y = center.y + (randomRadiusSquare * Mathf.Sin(randomAngle));
        Vector3 posTest = new Vector3(x, y, 0);

        if (!PolyNav.PolyNav2D.current.PointIsValid(posTest))
        {
            posTest = PolyNav2D.current.GetCloserEdgePoint(posTest);
        }

        return posTest;
    }

    /// <summary>
    /// Moves pos by up to distance on each axis, away from target on each axis separately, so the
    /// point lands in the quadrant facing away from target. For pos (5,5) and target (0,0), both
    /// offsets are drawn from [0, distance]. When pos equals target on an axis, the greater-than
    /// test fails and that axis moves negative. Zero distance returns pos as given; otherwise z
    /// becomes 0 and the result is snapped to the walkable area.
    /// </summary>
    public static Vector3 Get_random_further_pos_from_target(float distance, Vector3 pos, Vector3 target)
    {
        Vector3 test_posXX = pos;
        if (distance == 0)
        {
            return test_posXX;
        }
        if (pos.x > target.x)
        {
            if (pos.y > target.y)
            {
                test_posXX = new Vector3(test_posXX.x + UnityEngine.Random.Range(0, distance),
                    test_posXX.y + UnityEngine.Random.Range(0, distance));
            }
            else
            {
                test_posXX = new Vector3(test_posXX.x + UnityEngine.Random.Range(0, distance),
                    test_posXX.y + UnityEngine.Random.Range(-distance, 0));
            }
        }
        else
        {
            if (pos.y > target.y)
            {
                test_posXX = new Vector3(test_posXX.x + UnityEngine.Random.Range(-distance, 0),
                    test_posXX.y + UnityEngine.Random.Range(0, distance));
            }
            else
            {
                test_posXX = new Vector3(test_posXX.x + UnityEngine.Random.Range(-distance, 0),
                    test_posXX.y + UnityEngine.Random.Range(-distance, 0));
            }
        }
        if (!PolyNav.PolyNav2D.current.PointIsValid(test_posXX))
        {
            test_posXX = PolyNav.PolyNav2D.current.GetCloserEdgePoint(test_posXX);
        }

        return test_posXX;
    }

    /// <summary>
    /// Unlike CircleDegreePos, x uses sine and y uses cosine, so 0° points to +y and angles grow
    /// clockwise: 90° with radius 2 around (0,0) gives (2,0). The point gets z 0 and is snapped to
    /// the walkable area.
    /// </summary>
    public static Vector3 Get_circle_position(float degree, float radius, Vector3 center)
    {
        float rad = Mathf.Deg2Rad * degree;
        float x = radius * Mathf.Sin(rad);
        float y = radius * Mathf.Cos(rad);
        Vector3 posTest = new Vector3(center.x + x, center.y + y, 0);

        if (!PolyNav.PolyNav2D.current.PointIsValid(posTest))
        {
            posTest = PolyNav.PolyNav2D.current.GetCloserEdgePoint(posTest);
        }

        return posTest;
    }

    /// <summary>
    /// Picks a whole-number angle from 0 to 359, since the int overload of Random.Range excludes
    /// its maximum, and places the point with the same up-is-0° convention as Get_circle_position
    /// before snapping it to the walkable area.
    /// </summary>
    public static Vector3 Get_random_circle_point_position(float radius, Vector3 center)
    {
        int degree = UnityEngine.Random.Range(0, 360);
        float rad = Mathf.Deg2Rad * degree;
        float x = radius * Mathf.Sin(rad);
        float y = radius * Mathf.Cos(rad);
        Vector3 posTest = new Vector3(center.x + x, center.y + y, 0);

        if (!PolyNav.PolyNav2D.current.PointIsValid(posTest))
        {
            posTest = PolyNav.PolyNav2D.current.GetCloserEdgePoint(posTest);
        }

        return posTest;
    }

    /// <summary>
    /// Averages the three points' x and y to get their centroid, so (0,0), (3,0) and (0,3) give
    /// (1,1); z is 0 and an unwalkable centroid is moved to the nearest edge.
    /// </summary>
    public static Vector3 Get_center_pos_of_points(Vector3 pos_1, Vector3 pos_2, Vector3 pos_3)
    {
        Vector3 posTest = new Vector3((pos_1.x + pos_2.x + pos_3.x) / 3, (pos_1.y + pos_2.y + pos_3.y) / 3);

        if (!PolyNav.PolyNav2D.current.PointIsValid(posTest))
        {
            posTest = PolyNav.PolyNav2D.current.GetCloserEdgePoint(posTest);
        }

        return posTest;
    }

    #endregion

    #region AddOn and Trait data

    /// <summary>
    /// Values are added flat with no percent scaling. The source overloads return nothing; their
    /// modifiers are removed with Remove_critical_chance(object), which strips every modifier
    /// tagged with that source. The overloads without a source return the modifier, which must be
    /// kept to remove it later. None of the critical helpers call ReApply_stats.
    /// </summary>
    public static void Add_critical_chance(object source, float value)
    {
        StatModifier newMod = new StatModifier(value, StatModType.Flat, source);
        TopDown_custom_myCharacter.character_status_base.critical_chance.AddModifier(newMod);
    }

    public static StatModifier Add_critical_chance(float value)
    {
        StatModifier newMod = new StatModifier(value, StatModType.Flat);
        TopDown_custom_myCharacter.character_status_base.critical_chance.AddModifier(newMod);
        return newMod;
    }

    /// <summary>
    /// Same source-tagged pattern for critical_multiple; the Calculate_* damage methods divide this
    /// stat by 100, so a stat total of 50 makes a critical hit deal 1.5 times the damage.
    /// </summary>
    public static void Add_critical_damage_multiple(object source, float value)
    {
        StatModifier newMod = new StatModifier(value, StatModType.Flat, source);
        TopDown_custom_myCharacter.character_status_base.critical_multiple.AddModifier(newMod);
    }

    public static StatModifier Add_critical_damage_multiple(float value)
    {
        StatModifier newMod = new StatModifier(value, StatModType.Flat);
        TopDown_custom_myCharacter.character_status_base.critical_multiple.AddModifier(newMod);
        return newMod;
    }

    public static void Remove_critical_chance(StatModifier modifier)
    {
        TopDown_custom_myCharacter.character_status_base.critical_chance.RemoveModifier(modifier);
    }

    public static void Remove_critical_chance(object source)
    {
        TopDown_custom_myCharacter.character_status_base.critical_chance.RemoveAllModifiersFromSource(source);
    }

    public static void Remove_critical_multiple(StatModifier modifier)
    {
        TopDown_custom_myCharacter.character_status_base.critical_multiple.RemoveModifier(modifier);
    }

    public static void Remove_critical_multiple(object source)
    {
        TopDown_custom_myCharacter.character_status_base.critical_multiple.RemoveAllModifiersFromSource(source);
    }

    /// <summary>
    /// Callers pass a whole percentage that is scaled by 0.01, so 20 becomes a 0.2 PercentAdd
    /// modifier. ReApply_stats runs after each add and each remove so values derived from the stat
    /// block pick up the change; the returned modifier is the handle to pass to the matching Remove
    /// method.
    /// </summary>
    public static StatModifier Add_knockBack_range_bonus_up(float value)
    {
        value *= 0.01f;
        StatModifier newMod = new StatModifier(value, StatModType.PercentAdd);
        TopDown_custom_myCharacter.character_status_base.knockbackRangeBonus.AddModifier(newMod);
        TopDown_custom_myCharacter.instance.ReApply_stats();
        return newMod;
    }

    public static void Remove_knockBack_range_bonus_up(StatModifier mod)
    {
        TopDown_custom_myCharacter.character_status_base.knockbackRangeBonus.RemoveModifier(mod);
        TopDown_custom_myCharacter.instance.ReApply_stats();
    }

    public static StatModifier Add_knockBack_power_bonus_up(float value)
    {
        value *= 0.01f;
        StatModifier newMod = new StatModifier(value, StatModType.PercentAdd);
        TopDown_custom_myCharacter.character_status_base.knockbackPowerBonus.AddModifier(newMod);
        TopDown_custom_myCharacter.instance.ReApply_stats();
        return newMod;
    }

    public static void Remove_knockBack_power_bonus_up(StatModifier mod)
    {
        TopDown_custom_myCharacter.character_status_base.knockbackPowerBonus.RemoveModifier(mod);
        TopDown_custom_myCharacter.instance.ReApply_stats();
    }


    /// <summary>
    /// Dodge is added flat and unscaled, so 5 adds 5 to dodge_percentage_bonus as given.
    /// </summary>
    public static StatModifier Add_dodge_percentage_modifier(float value)
    {
        StatModifier newMod = new StatModifier(value, StatModType.Flat);
        TopDown_custom_myCharacter.character_status_base.dodge_percentage_bonus.AddModifier(newMod);
        TopDown_custom_myCharacter.instance.ReApply_stats();
        return newMod;
    }

    public static void Remove_dodge_modifier(StatModifier mod)
    {
        TopDown_custom_myCharacter.character_status_base.dodge_percentage_bonus.RemoveModifier(mod);
        TopDown_custom_myCharacter.instance.ReApply_stats();
    }


    /// <summary>
    /// Same whole-percent convention as the knockback helpers, written as division by 100: 15
    /// becomes 0.15.
    /// </summary>
    public static StatModifier Add_atk_speed_bonus_up(float value)
    {
        value /= 100;
        StatModifier newMod = new StatModifier(value, StatModType.PercentAdd);
        TopDown_custom_myCharacter.character_status_base.atk_speed_bonus.AddModifier(newMod);
        TopDown_custom_myCharacter.instance.ReApply_stats();
        return newMod;
    }

    public static void Remove_atk_speed_bonus_up(StatModifier modifier)
    {
        TopDown_custom_myCharacter.character_status_base.atk_speed_bonus.RemoveModifier(modifier);
        TopDown_custom_myCharacter.instance.ReApply_stats();
    }

    public static StatModifier Add_projectile_speed_up(float value)
    {
        value /= 100;
        StatModifier newMod = new StatModifier(value, StatModType.PercentAdd);
        TopDown_custom_myCharacter.character_status_base.projectile_speed_bonus.AddModifier(newMod);
        TopDown_custom_myCharacter.instance.ReApply_stats();
        return newMod;
    }

    public static void Remove_projectile_speed_up(StatModifier modifier)
    {
        TopDown_custom_myCharacter.character_status_base.projectile_speed_bonus.RemoveModifier(modifier);
        TopDown_custom_myCharacter.instance.ReApply_stats();
    }

    /// <summary>
    /// Multiplies the raw speed by the stat's current Value, so a speed of 10 with a Value of 1.2
    /// returns 12; it does not call ReApply_stats and reads whatever the stat block already holds.
    /// </summary>
    public static float Get_projectile_speed_value(float value)
    {
        float bonus = TopDown_custom_myCharacter.character_status_base.projectile_speed_bonus.Value;
        value *= bonus;
        return value;
    }


    public static StatModifier Add_atk_range_up(float value)
    {
        value /= 100;
        StatModifier newMod = new StatModifier(value, StatModType.PercentAdd);
        TopDown_custom_myCharacter.character_status_base.atk_range_bonus.AddModifier(newMod);
        TopDown_custom_myCharacter.instance.ReApply_stats();
        return newMod;
    }

    public static StatModifier Add_remote_bomb_range_up(float value)
    {
        value /= 100;
        StatModifier newMod = new StatModifier(value, StatModType.PercentAdd);
        TopDown_custom_myCharacter.character_status_base.remote_bomb_range_bonus.AddModifier(newMod);
        TopDown_custom_myCharacter.instance.ReApply_stats();
        return newMod;
    }
    public static void Remove_atk_range_up(StatModifier modifier)
    {
        TopDown_custom_myCharacter.character_status_base.atk_range_bonus.RemoveModifier(modifier);
        TopDown_custom_myCharacter.instance.ReApply_stats();
    }

    /// <summary>
    /// Scales a base range by atk_range_bonus: a range of 5 with a Value of 1.4 returns 7.
    /// </summary>
    public static float Get_range_value(float value)
    {
        float bonus = TopDown_custom_myCharacter.character_status_base.atk_range_bonus.Value;
        TopDown_custom_myCharacter.instance.ReApply_stats();
        value *= bonus;
        return value;
    }

    public static StatModifier Add_spread_bonus_up(float percentage)
    {
        percentage /= 100;
        StatModifier newMod = new StatModifier(percentage, StatModType.PercentAdd);
        TopDown_custom_myCharacter.character_status_base.spread_bonus.AddModifier(newMod);
        TopDown_custom_myCharacter.instance.ReApply_stats();
        return newMod;
    }

    public static void Remove_spread_up(StatModifier modifier)
    {
        TopDown_custom_myCharacter.character_status_base.spread_bonus.RemoveModifier(modifier);
        TopDown_custom_myCharacter.instance.ReApply_stats();
    }

    public static StatModifier Add_Xp_range_bonus(float value)
    {
        value *= 0.01f;
        StatModifier newMod = new StatModifier(value, StatModType.PercentAdd);
        TopDown_custom_myCharacter.character_status_base.exp_range_bonus.AddModifier(newMod);
        TopDown_custom_myCharacter.instance.ReApply_stats();
        return newMod;
    }
    public static StatModifier Add_Xp_amount_bonus(float value)
    {
        value *= 0.01f;
        StatModifier newMod = new StatModifier(value, StatModType.PercentAdd);
        TopDown_custom_myCharacter.character_status_base.expGetAmount_bonus.AddModifier(newMod);
        TopDown_custom_myCharacter.instance.ReApply_stats();
        return newMod;
    }

    /// <summary>
    /// Gold drop chance is added flat with no scaling, unlike the experience range and amount
    /// helpers just before it.
    /// </summary>
    public static StatModifier Add_Gold_drop_chance_bonus(float value)
    {

        StatModifier newMod = new StatModifier(value, StatModType.Flat);
        TopDown_custom_myCharacter.character_status_base.coinGet_chance_bonus.AddModifier(newMod);
        TopDown_custom_myCharacter.instance.ReApply_stats();
        return newMod;
    }

    /// <summary>
    /// Takes an int and adds it flat, so 2 raises projectile_amounts_bonus by 2; the int is widened
    /// to float for the modifier.
    /// </summary>
    public static StatModifier Add_projectile_amounts_bonus(int num)
    {
        StatModifier newMod = new StatModifier(num, StatModType.Flat);
        TopDown_custom_myCharacter.character_status_base.projectile_amounts_bonus.AddModifier(newMod);
        TopDown_custom_myCharacter.instance.ReApply_stats();
        return newMod;
    }

    public static void Remove_projectile_amounts_bonus_modifier(StatModifier mod)
    {
        TopDown_custom_myCharacter.character_status_base.projectile_amounts_bonus.RemoveModifier(mod);
        TopDown_custom_myCharacter.instance.ReApply_stats();
    }

    public static StatModifier Add_CallObject_amounts_bonus(int num)
    {
        StatModifier newMod = new StatModifier(num, StatModType.Flat);
        TopDown_custom_myCharacter.character_status_base.call_amounts_bonus.AddModifier(newMod);
        TopDown_custom_myCharacter.instance.ReApply_stats();
        return newMod;
    }

    public static void Remove_callObject_amounts_bonus_modifer(StatModifier mod)
    {
        TopDown_custom_myCharacter.character_status_base.call_amounts_bonus.RemoveModifier(mod);
        TopDown_custom_myCharacter.instance.ReApply_stats();
    }

    /// <summary>
    /// Dash count is also added flat from an int; Remove_dash_count takes the returned modifier
    /// back off and calls ReApply_stats as well.
    /// </summary>
    public static StatModifier Add_DashCount_bonus(int num)
    {
        StatModifier newMod = new StatModifier(num, StatModType.Flat);
        TopDown_custom_myCharacter.character_status_base.dash_count_bonus.AddModifier(newMod);
        TopDown_custom_myCharacter.instance.ReApply_stats();
        return newMod;
    }

    public static void Remove_dash_count(StatModifier mod)
    {
        TopDown_custom_myCharacter.character_status_base.dash_count_bonus.RemoveModifier(mod);
        TopDown_custom_myCharacter.instance.ReApply_stats();
    }
    public static StatModifier Rocket_range_bonus(float percentage)
    {
        percentage *= 0.01f;
        StatModifier newMod = new StatModifier(percentage, StatModType.PercentAdd);
        TopDown_custom_myCharacter.character_status_base.rocketRangeBonus.AddModifier(newMod);
        TopDown_custom_myCharacter.instance.ReApply_stats();
        return newMod;
    }

    public static void Remove_Rocket_range_bonus(StatModifier mod)
    {
        TopDown_custom_myCharacter.character_status_base.rocketRangeBonus.RemoveModifier(mod);
        TopDown_custom_myCharacter.instance.ReApply_stats();
    }

    public static StatModifier Add_reload_time_down(float value)
    {
        value /= 100;
        StatModifier newMod = new StatModifier(value, StatModType.PercentAdd);
        TopDown_custom_myCharacter.character_status_base.reloadSpeed_bonus.AddModifier(newMod);
        TopDown_custom_myCharacter.instance.ReApply_stats();
        return newMod;
    }

    public static void Remove_reload_time_down(StatModifier modifier)
    {
        TopDown_custom_myCharacter.character_status_base.reloadSpeed_bonus.RemoveModifier(modifier);
        TopDown_custom_myCharacter.instance.ReApply_stats();
    }

    /// <summary>
    /// Multiplies the base time by reloadSpeed_bonus's Value: 2 s with a Value of 1.25 returns 2.5
    /// s.
    /// </summary>
    public static float Get_reloadTime_value(float value)
    {
        float bonus = TopDown_custom_myCharacter.character_status_base.reloadSpeed_bonus.Value;
        value *= bonus;
        return value;
    }

    public static StatModifier Add_wolf_spread_bonus_up(float percentage)
    {
        percentage *= 0.01f;
        StatModifier newMod = new StatModifier(percentage, StatModType.PercentAdd);
        TopDown_custom_myCharacter.character_status_base.wolf_range_bonus.AddModifier(newMod);
        TopDown_custom_myCharacter.instance.ReApply_stats();
        return newMod;
    }

    public static StatModifier Add_moveSpeed_bonus_up(float percentage)
    {
        percentage *= 0.01f;
        StatModifier newMod = new StatModifier(percentage, StatModType.PercentAdd);
        TopDown_custom_myCharacter.character_status_base.movement_speed_bonus.AddModifier(newMod);
        TopDown_custom_myCharacter.instance.ReApply_stats();
        return newMod;
    }

    public static void Remove_moveSpeed_bonus_up(StatModifier modifier)
    {
        TopDown_custom_myCharacter.character_status_base.movement_speed_bonus.RemoveModifier(modifier);
        TopDown_custom_myCharacter.instance.ReApply_stats();
    }

    public static float Get_moveSpeed_value(float value)
    {
        float bonus = TopDown_custom_myCharacter.character_status_base.movement_speed_bonus.Value;
        value *= bonus;
        return value;
    }

    /// <summary>
    /// Health bonus modifiers are flat, matching Get_health_value, which adds the stat's Value to
    /// the base instead of multiplying.
    /// </summary>
    public static StatModifier Add_health_bonus_up(float value)
    {
        StatModifier newMod = new StatModifier(value, StatModType.Flat);
        TopDown_custom_myCharacter.character_status_base.health_point_bonus.AddModifier(newMod);
        TopDown_custom_myCharacter.instance.ReApply_stats();
        return newMod;
    }

    public static void Remove_health_bonus_up(StatModifier modifier)
    {
        TopDown_custom_myCharacter.character_status_base.health_point_bonus.RemoveModifier(modifier);
        TopDown_custom_myCharacter.instance.ReApply_stats();
    }

    /// <summary>
    /// Unlike the other getters, health adds the bonus: a base of 100 with a Value of 20 returns
    /// 120.
    /// </summary>
    public static float Get_health_value(float value)
    {
        float bonus = TopDown_custom_myCharacter.character_status_base.health_point_bonus.Value;
        value += bonus;
        return value;
    }

    public static StatModifier Add_skillGemBonus_amounts(int value)
    {
        StatModifier newMod = new StatModifier(value, StatModType.Flat);
        TopDown_custom_myCharacter.character_status_base.skill_cost_bonus.AddModifier(newMod);
        TopDown_custom_myCharacter.instance.ReApply_stats();
        return newMod;
    }

    public static void Remove_skillGemBonus_amounts(StatModifier modifier)
    {
        TopDown_custom_myCharacter.character_status_base.skill_cost_bonus.RemoveModifier(modifier);
        TopDown_custom_myCharacter.instance.ReApply_stats();
    }

    /// <summary>
    /// Treats coolDown_bonus values above 1 as a reduction: the excess over 1 is the fraction
    /// removed, so the result is value × (2 − bonus). With bonus 1.3 a 10 s cooldown becomes 7 s.
    /// The bonus is capped at 1.9, so the result never drops below 10% of the input; at or below 1
    /// the input is returned unchanged, so the bonus never lengthens a cooldown.
    /// </summary>
    public static float Get_Cooldown_time(float value)
    {
        float bonus = TopDown_custom_myCharacter.character_status_base.coolDown_bonus.Value;
        if (bonus >= 1.9f)
        {
            bonus = 1.9f;
        }
        if (bonus > 1)
        {
            value -= value * (bonus - 1);
        }

        return value;
    }

    /// <summary>
    /// The general and wolf-specific bonuses are multiplied before the same cap and reduction: 1.2
    /// × 1.25 = 1.5, so 10 s becomes 5 s.
    /// </summary>
    public static float Get_wolf_Cooldown_time(float value)
    {
        float bonus = TopDown_custom_myCharacter.character_status_base.coolDown_bonus.Value * TopDown_custom_myCharacter.character_status_base.wolf_cool_down_bonus.Value;
        if (bonus >= 1.9f)
        {
            bonus = 1.9f;
        }
        if (bonus > 1)
        {
            value -= value * (bonus - 1);
        }

        return value;
    }

    /// <summary>
    /// Returns the raw coolDown_bonus capped at 1.99, while Get_Cooldown_time and
    /// Get_wolf_Cooldown_time cap at 1.9.
    /// </summary>
    public static float Get_coolDown_percentage()
    {
        float bonus = TopDown_custom_myCharacter.character_status_base.coolDown_bonus.Value;
        if (bonus >= 1.99f)
        {
            bonus = 1.99f;
        }

        return bonus;
    }


    /// <summary>
    /// Adding 30 here yields a 0.3 PercentAdd modifier on coolDown_bonus, which feeds the reduction
    /// in the cooldown calculations.
    /// </summary>
    public static StatModifier Add_coolDown_up(float value)
    {
        value /= 100;
        StatModifier newMod = new StatModifier(value, StatModType.PercentAdd);
        TopDown_custom_myCharacter.character_status_base.coolDown_bonus.AddModifier(newMod);
        TopDown_custom_myCharacter.instance.ReApply_stats();
        return newMod;
    }


    public static StatModifier Add_wolf_coolDown_up(float value)
    {
        value /= 100;
        StatModifier newMod = new StatModifier(value, StatModType.PercentAdd);
        TopDown_custom_myCharacter.character_status_base.wolf_cool_down_bonus.AddModifier(newMod);
        TopDown_custom_myCharacter.instance.ReApply_stats();
        return newMod;
    }

    public static void Remove_coolDown_up(StatModifier modifier)
    {
        TopDown_custom_myCharacter.character_status_base.coolDown_bonus.RemoveModifier(modifier);
        TopDown_custom_myCharacter.instance.ReApply_stats();
    }

    /// <summary>
    /// Multiplies the base duration by duration_bonus's Value, so 4 s with a Value of 1.5 returns 6
    /// s.
    /// </summary>
    public static float Get_duration_time(float value)
    {
        float bonus = TopDown_custom_myCharacter.character_status_base.duration_bonus.Value;
        value *= bonus;
        return value;
    }

    public static StatModifier Add_duration_up(float value)
    {
        value /= 100;
        StatModifier newMod = new StatModifier(value, StatModType.PercentAdd);
        TopDown_custom_myCharacter.character_status_base.duration_bonus.AddModifier(newMod);
        TopDown_custom_myCharacter.instance.ReApply_stats();
        return newMod;
    }

    public static void Remove_duration_up(StatModifier modifier)
    {
        TopDown_custom_myCharacter.character_status_base.duration_bonus.RemoveModifier(modifier);
        TopDown_custom_myCharacter.instance.ReApply_stats();
    }

    /// <summary>
    /// The whirlwind variant targets its own separate stat, while
    /// Remove_attackingMovementSpeedModifierBonus works only on moveSpeedWhileAttackingBonus.
    /// </summary>
    public static StatModifier Add_attackingMovementSpeedBonusModifier(float value)
    {
        value /= 100;
        StatModifier newMod = new StatModifier(value, StatModType.PercentAdd);
        TopDown_custom_myCharacter.character_status_base.moveSpeedWhileAttackingBonus.AddModifier(newMod);
        TopDown_custom_myCharacter.instance.ReApply_stats();
        return newMod;
    }

    public static StatModifier Add_whirlwind_attackingMovementSpeedBonusModifier(float value)
    {
        value /= 100;
        StatModifier newMod = new StatModifier(value, StatModType.PercentAdd);
        TopDown_custom_myCharacter.character_status_base.whirlwind_moveSpeed_while_attacking_bonus.AddModifier(newMod);
        TopDown_custom_myCharacter.instance.ReApply_stats();
        return newMod;
    }

    public static void Remove_attackingMovementSpeedModifierBonus(StatModifier mod)
    {
        TopDown_custom_myCharacter.character_status_base.moveSpeedWhileAttackingBonus.RemoveModifier(mod);
        TopDown_custom_myCharacter.instance.ReApply_stats();
    }

    public static StatModifier Add_hammer_turret_atk_speed_modifier(float value)
    {
        value /= 100;
        StatModifier newMod = new StatModifier(value, StatModType.PercentAdd);
        TopDown_custom_myCharacter.character_status_base.turret_atk_speed_bonus.AddModifier(newMod);
        TopDown_custom_myCharacter.instance.ReApply_stats();
        return newMod;
    }

    public static void Remove_turret_atk_speed_modifier(StatModifier mod)
    {
        TopDown_custom_myCharacter.character_status_base.turret_atk_speed_bonus.RemoveModifier(mod);
        TopDown_custom_myCharacter.instance.ReApply_stats();
    }

    #endregion

    #region Calculation for demaging

    /// <summary>
    /// Builds the result from three factors in one product. Bonus is 1 plus (total + physical
    /// bonus) / 100; penalty is total penalty times physical penalty, used as ready factors;
    /// critical is 1 plus critical_multiple / 100, only when isCritical. Example: damage 100,
    /// bonuses 20 and 10 give 1.3, penalties 1 and 0.9 give 0.9, critical 50 gives 1.5, so 100 ×
    /// 1.3 × 0.9 × 1.5 = 175.5. The stats are whichever block the caller passes, and nothing here
    /// rounds the result.
    /// </summary>
    public static float Calculate_Physical_attack_damage(Character_stats_base target_stats, float damage, bool isCritical = false)
    {
        float critical_bonus = 0;
        if (isCritical)
        {
            critical_bonus = target_stats.critical_multiple.Value;
            //Cap the minium because there is no area of damage reduce by itself 
            if (critical_bonus < -100)
            {
                critical_bonus = -99f;
            }
        }
        // A critical_multiple of 80 gives 1.8 here; with isCritical false the factor is exactly 1.
        float critical_multiple = 1 + (critical_bonus / 100);

        float bonus_percent = 1;
        float panelty_percent = 1;

        bonus_percent = 1 + ((target_stats.total_damage_bonus.Value + target_stats.physical_damage_bonus.Value) * 0.01f);
        // Penalties are multiplied with each other, not summed: 0.8 and 0.9 give 0.72.
        panelty_percent = target_stats.total_damage_penalty.Value * target_stats.physical_damage_penalty.Value;

        damage = damage * bonus_percent * panelty_percent * critical_multiple;

        return damage;
    }
    /// <summary>
    /// Boss bonus is a whole percent: 30 gives ×1.3, so 100 becomes 130. Only this one factor is
    /// applied.
    /// </summary>
    public static float Calculate_boss_attack_damage(Character_stats_base target_stats, float damage)
    {
        float final_damage = 1;
        final_damage = 1 + (target_stats.boss_damage_bonus.Value * 0.01f);
        damage *= final_damage;

        return damage;
    }

    /// <summary>
    /// Fires the Call_attack_hitted event before any math, so listeners run on every call even when
    /// damage is 0. The formula matches physical damage with call_damage_bonus and
    /// call_damage_penalty, except that the critical value is not clamped here.
    /// </summary>
    public static float Calculate_Call_attack_damage(Character_stats_base target_stats, float damage, bool isCritical = false)
    {
        Roguelike_character_event.Trigger(Roguelike_character_event_type.Call_attack_hitted);

        //critical now take effect to all attack
        float critical_bonus = isCritical ? target_stats.critical_multiple.Value : 0;
        float critical_multiple = 1 + (critical_bonus / 100);

        float bonus_percent = 1;
        float panelty_percent = 1;

        bonus_percent = 1 + ((target_stats.total_damage_bonus.Value + target_stats.call_damage_bonus.Value) * 0.01f);
        panelty_percent = target_stats.total_damage_penalty.Value * target_stats.call_damage_penalty.Value;

        float result = damage * bonus_percent * panelty_percent * critical_multiple;
        return result;
    }

    /// <summary>
    /// Fires Elemental_attack_hitted first, then sums three bonus terms: total, elemental and
    /// instant-elemental. With 10, 20 and 5 the bonus factor is 1.35. The penalty uses
    /// elemental_damage_penalty.
    /// </summary>
    public static float Calculate_Elemental_attack_instant_damage(Character_stats_base target_stats, float damage, bool isCritical = false)
    {
        Roguelike_character_event.Trigger(Roguelike_character_event_type.Elemental_attack_hitted);

        //critical now take effect to all attack
        float critical_bonus = isCritical ? target_stats.critical_multiple.Value : 0;
        float critical_multiple = 1 + (critical_bonus / 100);


        float bonus_percent = 1;
        float panelty_percent = 1;

        bonus_percent = 1 + ((target_stats.total_damage_bonus.Value + target_stats.elemental_damage_bonus.Value + target_stats.elemental_instant_damage_bonus.Value) * 0.01f);
        panelty_percent = target_stats.total_damage_penalty.Value * target_stats.elemental_damage_penalty.Value;

        damage = damage * bonus_percent * panelty_percent * critical_multiple;

        return damage;
    }

    /// <summary>
    /// Differs from the instant version only in using elemental_dot_damage_bonus as the third term;
    /// both fire the same event, so listeners cannot tell instant hits from over-time hits by event
    /// type.
    /// </summary>
    public static float Calculate_Elemental_attack_dot_damage(Character_stats_base target_stats, float damage, bool isCritical = false)
    {
        Roguelike_character_event.Trigger(Roguelike_character_event_type.Elemental_attack_hitted);

        //critical now take effect to all attack
        float critical_bonus = isCritical ? target_stats.critical_multiple.Value : 0;
        float critical_multiple = 1 + (critical_bonus / 100);

        float bonus_percent = 1;
        float panelty_percent = 1;

        bonus_percent = 1 + ((target_stats.total_damage_bonus.Value + target_stats.elemental_damage_bonus.Value + target_stats.elemental_dot_damage_bonus.Value) * 0.01f);
        panelty_percent = target_stats.total_damage_penalty.Value * target_stats.elemental_damage_penalty.Value;

        damage = damage * bonus_percent * panelty_percent * critical_multiple;

        return damage;
    }

    /// <summary>
    /// Changes the shared burn damage on Status_effect_manager directly, with no modifier object,
    /// so there is nothing to return and nothing to remove by handle.
    /// </summary>
    public static void Add_burnDamage(int value)
    {
        Status_effect_manager.instance.burn_damage += value;
    }

    /// <summary>
    /// Grows burn damage by a whole percent of its current value, rounded by Mathf.RoundToInt,
    /// which sends halves to the even integer: 10 with 25% adds round(2.5) = 2 for 12. Repeated
    /// calls compound, each working from the already raised number.
    /// </summary>
    public static void Add_burnDamage_percentage(float percentage)
    {
        Status_effect_manager.instance.burn_damage = Status_effect_manager.instance.burn_damage + Mathf.RoundToInt(Status_effect_manager.instance.burn_damage * percentage * 0.01f);
    }

    public static void Add_poisonDamage(int value)
    {
        Status_effect_manager.instance.poison_damage += value;

    }

    /// <summary>
    /// Same compounding percent rule for poison; a poison damage of 0 stays 0 whatever the
    /// percentage.
    /// </summary>
    public static void Add_poisonDamage_percentage(float percentage)
    {
        Status_effect_manager.instance.poison_damage = Status_effect_manager.instance.poison_damage + Mathf.RoundToInt(Status_effect_manager.instance.poison_damage * percentage * 0.01f);
    }

    /// <summary>
    /// The helpers from here on add modifiers without calling ReApply_stats; several of these stats
    /// are read directly by the Calculate_* methods at hit time. Damage bonus stats take flat whole
    /// percents, so 15 adds 15 to the sum that is later multiplied by 0.01, unlike the drone, bolt,
    /// turret-size and close-enemy bonuses, which are scaled by 0.01 into PercentAdd modifiers.
    /// </summary>
    public static StatModifier Total_damage_bonus_modifier(float percentage)
    {
        StatModifier newMod = new StatModifier(percentage, StatModType.Flat);
        TopDown_custom_myCharacter.character_status_base.total_damage_bonus.AddModifier(newMod);
        return newMod;
    }

    public static StatModifier Boss_damage_bonus_modifier(float percentage)
    {
        StatModifier newMod = new StatModifier(percentage, StatModType.Flat);
        TopDown_custom_myCharacter.character_status_base.boss_damage_bonus.AddModifier(newMod);
        return newMod;
    }

    /// <summary>
    /// This and most removal helpers below skip a null modifier; Remove_turret_size_bonus_modifier
    /// passes its argument straight through.
    /// </summary>
    public static void Remove_Total_damage_bonus_modifier(StatModifier modifier)
    {
        if (modifier != null)
        {
            TopDown_custom_myCharacter.character_status_base.total_damage_bonus.RemoveModifier(modifier);
        }
    }

    public static StatModifier Drone_damageUpBonus_modifier(float percentage)
    {
        percentage *= 0.01f;
        StatModifier newMod = new StatModifier(percentage, StatModType.PercentAdd);
        TopDown_custom_myCharacter.character_status_base.droneDamageBonus.AddModifier(newMod);
        return newMod;
    }

    public static void Remove_drone_damageUpBonus_modifier(StatModifier modifier)
    {
        if (modifier != null)
        {
            TopDown_custom_myCharacter.character_status_base.droneDamageBonus.RemoveModifier(modifier);
        }
    }

    public static StatModifier Bolt_damageUpBonus_modifier(float percentage)
    {
        percentage *= 0.01f;
        StatModifier newMod = new StatModifier(percentage, StatModType.PercentAdd);
        TopDown_custom_myCharacter.character_status_base.boltDamageBonus.AddModifier(newMod);
        return newMod;
    }

    public static void Remove_bolt_damageUpBonus_modifier(StatModifier modifier)
    {
        if (modifier != null)
        {
            TopDown_custom_myCharacter.character_status_base.boltDamageBonus.RemoveModifier(modifier);
        }
    }

    public static StatModifier Total_damage_penalty_modifier(float percentage)
    {
        StatModifier newMod = new StatModifier(percentage, StatModType.Flat);
        TopDown_custom_myCharacter.character_status_base.total_damage_penalty.AddModifier(newMod);
        return newMod;
    }

    public static void Remove_total_damage_penalty_modifier(StatModifier modifier)
    {
        if (modifier != null)
        {
            TopDown_custom_myCharacter.character_status_base.total_damage_penalty.RemoveModifier(modifier);
        }
    }

    public static StatModifier Physical_attack_bonus_modifier(float percentage)
    {
        StatModifier newMod = new StatModifier(percentage, StatModType.Flat);
        TopDown_custom_myCharacter.character_status_base.physical_damage_bonus.AddModifier(newMod);
        return newMod;
    }

    public static void Remove_Physical_attack_bonus_modifier(StatModifier modifier)
    {
        if (modifier != null)
        {
            TopDown_custom_myCharacter.character_status_base.physical_damage_bonus.RemoveModifier(modifier);
        }
    }

    /// <summary>
    /// Penalties use the custom percentPanelty modifier type, whose arithmetic is defined by the
    /// stat library; the damage formulas multiply the resulting Value directly, so the stat acts as
    /// a factor where 1 leaves damage unchanged.
    /// </summary>
    public static StatModifier Physical_attack_penalty_modifier(float percentage)
    {
        StatModifier newMod = new StatModifier(percentage, StatModType.percentPanelty);
        TopDown_custom_myCharacter.character_status_base.physical_damage_penalty.AddModifier(newMod);
        return newMod;
    }

    public static void Remove_Physical_attack_penalty(StatModifier modifier)
    {
        if (modifier != null)
        {
            TopDown_custom_myCharacter.character_status_base.physical_damage_penalty.RemoveModifier(modifier);
        }
    }

    public static StatModifier Elemental_attack_bonus_modifier(float percentage)
    {
        StatModifier newMod = new StatModifier(percentage, StatModType.Flat);
        TopDown_custom_myCharacter.character_status_base.elemental_damage_bonus.AddModifier(newMod);
        return newMod;
    }

    public static void Remove_Elemental_attack_bonus_modifier(StatModifier modifier)
    {
        if (modifier != null)
        {
            TopDown_custom_myCharacter.character_status_base.elemental_damage_bonus.RemoveModifier(modifier);
        }
    }

    public static StatModifier Elemental_attack_penalty_modifier(float percentage)
    {
        StatModifier newMod = new StatModifier(percentage, StatModType.percentPanelty);
        TopDown_custom_myCharacter.character_status_base.elemental_damage_penalty.AddModifier(newMod);
        return newMod;
    }

    public static void Remove_Elemental_attack_penalty(StatModifier modifier)
    {
        if (modifier != null)
        {
            TopDown_custom_myCharacter.character_status_base.elemental_damage_penalty.RemoveModifier(modifier);
        }
    }

    public static StatModifier Elemental_attack_instant_bonus_modifier(float percentage)
    {
        StatModifier newMod = new StatModifier(percentage, StatModType.Flat);
        TopDown_custom_myCharacter.character_status_base.elemental_instant_damage_bonus.AddModifier(newMod);
        return newMod;
    }

    public static StatModifier Elemental_attack_dot_bonus_modifier(float percentage)
    {
        StatModifier newMod = new StatModifier(percentage, StatModType.Flat);
        TopDown_custom_myCharacter.character_status_base.elemental_dot_damage_bonus.AddModifier(newMod);
        return newMod;
    }

    /// <summary>
    /// Adds the same flat percentage to the physical, elemental and call bonus stats as three
    /// separate modifiers. None is returned or tagged with a source, so these helpers offer no
    /// handle to take them back off.
    /// </summary>
    public static void Add_all_attack_damage_bonus(float percentage)
    {
        StatModifier phyBonus = new StatModifier(percentage, StatModType.Flat);
        StatModifier eleBonus = new StatModifier(percentage, StatModType.Flat);
        StatModifier callBonus = new StatModifier(percentage, StatModType.Flat);
        TopDown_custom_myCharacter.character_status_base.physical_damage_bonus.AddModifier(phyBonus);
        TopDown_custom_myCharacter.character_status_base.elemental_damage_bonus.AddModifier(eleBonus);
        TopDown_custom_myCharacter.character_status_base.call_damage_bonus.AddModifier(callBonus);
    }

    public static StatModifier Call_attack_bonus_modifier(float percentage)
    {
        StatModifier newMod = new StatModifier(percentage, StatModType.Flat);
        TopDown_custom_myCharacter.character_status_base.call_damage_bonus.AddModifier(newMod);
        return newMod;
    }

    public static void Remove_Call_attack_bonus_modifier(StatModifier modifier)
    {
        if (modifier != null)
        {
            TopDown_custom_myCharacter.character_status_base.call_damage_bonus.RemoveModifier(modifier);
        }
    }

    public static StatModifier Call_attack_penalty_modifier(float percentage)
    {
        StatModifier newMod = new StatModifier(percentage, StatModType.percentPanelty);
        TopDown_custom_myCharacter.character_status_base.call_damage_penalty.AddModifier(newMod);
        return newMod;
    }

    public static void Remove_Call_attack_penalty(StatModifier modifier)
    {
        if (modifier != null)
        {
            TopDown_custom_myCharacter.character_status_base.call_damage_penalty.RemoveModifier(modifier);
        }
    }

    /// <summary>
    /// Turret count takes an int added flat, so 1 raises turret_num_bonus by 1.
    /// </summary>
    public static StatModifier Turret_num_bonus_amount_modifier(int bonus)
    {
        StatModifier newMod = new StatModifier(bonus, StatModType.Flat);
        TopDown_custom_myCharacter.character_status_base.turret_num_bonus.AddModifier(newMod);
        return newMod;
    }

    public static void Remove_turrent_num_bonus_modifier(StatModifier mod)
    {
        if (mod != null)
        {
            TopDown_custom_myCharacter.character_status_base.turret_num_bonus.RemoveModifier(mod);
        }
    }

    public static StatModifier Turret_size_bonus_modifier(float percentage)
    {
        percentage *= 0.01f;
        StatModifier newMod = new StatModifier(percentage, StatModType.PercentAdd);
        TopDown_custom_myCharacter.character_status_base.turret_size_bonus.AddModifier(newMod);
        return newMod;
    }

    public static void Remove_turret_size_bonus_modifier(StatModifier modifier)
    {
        TopDown_custom_myCharacter.character_status_base.turret_size_bonus.RemoveModifier(modifier);
    }

    public static StatModifier Add_closedEnemy_damageBonus_modifier(float percentage)
    {
        percentage *= 0.01f;
        StatModifier newMod = new StatModifier(percentage, StatModType.PercentAdd);
        TopDown_custom_myCharacter.character_status_base.closed_enemy_damage_bonus.AddModifier(newMod);
        return newMod;
    }

    public static void Remove_closedEnemy_damageBonus_modifier(StatModifier mod)
    {
        if (mod != null)
        {
            TopDown_custom_myCharacter.character_status_base.closed_enemy_damage_bonus.RemoveModifier(mod);
        }
    }

    // is critical type Physical OR Elementsl
    public static bool IsCritical(int chance, TopDown_custom_character target)
    {
        // A missing target never crits. Chance is in whole percent and is raised by the
        // fatal-wound addon's amount while the target is poisoned, and by 5 while it is scared;
        // only the local copy changes, not the caller's value.
        if (target == null)
        {
            return false;
        }

        bool isCritical = false;

        // Addon_manager is optional here: both addon checks run only when its instance exists.
        if (Addon_manager.instance)
        {
            if (Addon_manager.instance.addon_duo_fatalWound)
            {
                if (target.im_poisoning)
                {
                    chance += Addon_manager.instance.addon_duo_fatalWound.fatalWoundCriticalChance;
                }
            }
        }

        if (target.im_scared)
        {
            chance += 5;
        }


        // A single roll draws an int from 0 to 99 and crits when it is below chance, so 25 gives
        // 25%. With double_dice two rolls are made and either suffices: 25% becomes 1 − 0.75² =
        // 43.75%. A chance of 100 or more always crits and 0 or less never does; ||
        // short-circuits, so the second roll is drawn only when the first fails.
        if (!TopDown_custom_myCharacter.instance.double_dice)
        {
            int randomVal = UnityEngine.Random.Range(0, 100);
            if (randomVal < chance)
            {
                isCritical = true;
            }
            else
            {
                isCritical = false;
            }
        }
        else
        {
            if (UnityEngine.Random.Range(0, 100) < chance || UnityEngine.Random.Range(0, 100) < chance)
            {
                isCritical = true;
            }
            else
            {
                isCritical = false;
            }
        }

        // With the blood-thunder addon active, each critical result immediately spawns its
        // projectile at the target's position, so calling this method has a side effect beyond the
        // returned flag.
        if (Addon_manager.instance)
        {
            if (Addon_manager.instance.addon_Duo_Elemental_BloodThunder)
            {
                if (isCritical)
                {
                    Addon_manager.instance.bloodThunderWeapon.SpawnProjectile(Addon_manager.instance.addon_Duo_Elemental_BloodThunder.BloodThunderDamage, target.transform.position, 1, 1, TargetEnemy: true);
                }
            }
        }

        return isCritical;
    }

    //reworked 1.05
    //reworked 1.06 both version exist cause some monsters are not family
    public static bool IsCritical(int chance)
    {
        // Same single or double-dice roll, without the target-based chance bonuses and without the
        // blood-thunder spawn.
        bool isCritical = false;
        if (!TopDown_custom_myCharacter.instance.double_dice)
        {
            int randomVal = UnityEngine.Random.Range(0, 100);
            if (randomVal < chance)
            {
                isCritical = true;
            }
            else
            {
                isCritical = false;
            }
        }
        else
        {
            if (UnityEngine.Random.Range(0, 100) < chance || UnityEngine.Random.Range(0, 100) < chance)
            {
                isCritical = true;
            }
            else
            {
                isCritical = false;
            }
        }

        return isCritical;
    }

    /// <summary>
    /// Draws a float in [0, 100], since the float overload includes both ends, and succeeds when it
    /// is at or below evation, so 100 or more always succeeds and 0 succeeds only on an exact 0
    /// draw.
    /// </summary>
    public static bool Caculate_character_evation(float evation)
    {
        float random_point = UnityEngine.Random.Range(0, 100f);

        if (random_point <= evation)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Only evasion is applied: an evaded hit returns 0 and otherwise the damage passes through
    /// unchanged, with no bonus or penalty factor.
    /// </summary>
    public static float Caculate_Monster_attack_damage(Character_stats_base target_stats, float damage)
    {
        if (Caculate_character_evation(target_stats.evasion_point.Value))
        {
            return 0;
        }

        return damage;
    }

    #endregion

    #region Addon and trait spawn changing

    /// <summary>
    /// Pick-weight helpers scale a whole percent by 0.01 into PercentAdd modifiers and, like the
    /// damage helpers, skip ReApply_stats.
    /// </summary>
    public static StatModifier Add_criticalAddon_pickWeight(float percentage)
    {
        percentage *= 0.01f;
        StatModifier newMod = new StatModifier(percentage, StatModType.PercentAdd);
        TopDown_custom_myCharacter.character_status_base.critical_addonPickWeight.AddModifier(newMod);
        return newMod;
    }

    public static void Remove_criticalAddon_pickWeight(StatModifier mod)
    {
        if (mod != null)
        {
            TopDown_custom_myCharacter.character_status_base.critical_addonPickWeight.RemoveModifier(mod);
        }
    }

    public static StatModifier Add_boltAddon_pickWeight(float percentage)
    {
        percentage *= 0.01f;
        StatModifier newMod = new StatModifier(percentage, StatModType.PercentAdd);
        TopDown_custom_myCharacter.character_status_base.bolt_addonPickWeight.AddModifier(newMod);
        return newMod;
    }

    public static void Remove_boltAddon_pickWeight(StatModifier mod)
    {
        if (mod != null)
        {
            TopDown_custom_myCharacter.character_status_base.bolt_addonPickWeight.RemoveModifier(mod);
        }
    }

    public static StatModifier Add_iceAddon_pickWeight(float percentage)
    {
        percentage *= 0.01f;
        StatModifier newMod = new StatModifier(percentage, StatModType.PercentAdd);
        TopDown_custom_myCharacter.character_status_base.ice_addonPickWeight.AddModifier(newMod);
        return newMod;
    }

    public static void Remove_iceAddon_pickWeight(StatModifier mod)
    {
        if (mod != null)
        {
            TopDown_custom_myCharacter.character_status_base.ice_addonPickWeight.RemoveModifier(mod);
        }
    }
    public static StatModifier Add_bombAddon_pickWeight(float percentage)
    {
        percentage *= 0.01f;
        StatModifier newMod = new StatModifier(percentage, StatModType.PercentAdd);
        TopDown_custom_myCharacter.character_status_base.bomb_addonPickWeight.AddModifier(newMod);
        return newMod;
    }

    public static void Remove_bombAddon_pickWeight(StatModifier mod)
    {
        if (mod != null)
        {
            TopDown_custom_myCharacter.character_status_base.bomb_addonPickWeight.RemoveModifier(mod);
        }
    }

    public static StatModifier Add_poisonAddon_pickWeight(float percentage)
    {
        percentage *= 0.01f;
        StatModifier newMod = new StatModifier(percentage, StatModType.PercentAdd);
        TopDown_custom_myCharacter.character_status_base.poison_addonPickWeight.AddModifier(newMod);
        return newMod;
    }

    public static void Remove_poisonAddon_pickWeight(StatModifier mod)
    {
        if (mod != null)
        {
            TopDown_custom_myCharacter.character_status_base.poison_addonPickWeight.RemoveModifier(mod);
        }
    }

    public static StatModifier Add_droneAddon_pickWeight(float percentage)
    {
        percentage *= 0.01f;
        StatModifier newMod = new StatModifier(percentage, StatModType.PercentAdd);
        TopDown_custom_myCharacter.character_status_base.drone_addonPickWeight.AddModifier(newMod);
        return newMod;
    }

    public static void Remove_droneAddon_pickWeight(StatModifier mod)
    {
        if (mod != null)
        {
            TopDown_custom_myCharacter.character_status_base.drone_addonPickWeight.RemoveModifier(mod);
        }
    }

    /// <summary>
    /// Legend pop-up weight is added flat and unscaled, unlike the addon pick weights.
    /// </summary>
    public static StatModifier Add_LegendUpgrade_popUpWeight(float value)
    {
        StatModifier newMod = new StatModifier(value, StatModType.Flat);

        TopDown_custom_myCharacter.character_status_base.LegendPopUpWeight.AddModifier(newMod);

        return newMod;
    }

    #endregion

    #region Will apply to security data

    /// <summary>
    /// Changes enemy-side tuning in the data manager's security_variables instead of the player's
    /// stat block. Spawn-interval helpers scale by 0.01 into PercentAdd modifiers, while health,
    /// speed and damage helpers add the raw value as a flat modifier; each returns its modifier.
    /// </summary>
    public static StatModifier Add_security_spawn_interval_bonus(float value)
    {
        value *= 0.01f;
        StatModifier newMod = new StatModifier(value, StatModType.PercentAdd);
        Infinity_mode_data_manager.Instance.security_variables.enemies_spawn_interval_bonus.AddModifier(newMod);
        return newMod;
    }

    public static StatModifier Add_security_last_spawn_interval_bonus(float value)
    {
        value *= 0.01f;
        StatModifier newMod = new StatModifier(value, StatModType.PercentAdd);
        Infinity_mode_data_manager.instance.security_variables.enemies_last_spawn_interval_bonus.AddModifier(newMod);
        return newMod;
    }

    public static StatModifier Add_security_end_spawn_interval_bonus(float value)
    {
        value *= 0.01f;
        StatModifier newMod = new StatModifier(value, StatModType.PercentAdd);
        Infinity_mode_data_manager.instance.security_variables.enemies_end_spawn_interval_bonus.AddModifier(newMod);
        return newMod;
    }

    public static StatModifier Add_security_normal_enemy_bonusHealth(float value)
    {
        StatModifier newMod = new StatModifier(value, StatModType.Flat);
        Infinity_mode_data_manager.Instance.security_variables.normal_enemy_hp.AddModifier(newMod);
        return newMod;
    }

    public static StatModifier Add_security_elite_enemy_bonusHealth(float value)
    {
        StatModifier newMod = new StatModifier(value, StatModType.Flat);
        Infinity_mode_data_manager.Instance.security_variables.elite_enemy_hp.AddModifier(newMod);
        return newMod;
    }

    public static StatModifier Add_security_boss_bonusHealth(float value)
    {
        StatModifier newMod = new StatModifier(value, StatModType.Flat);
        Infinity_mode_data_manager.Instance.security_variables.boss_enemy_hp.AddModifier(newMod);
        return newMod;
    }

    public static StatModifier Add_security_normal_moveSpeed(float value)
    {
        StatModifier newMod = new StatModifier(value, StatModType.Flat);
        Infinity_mode_data_manager.Instance.security_variables.normal_enemy_speed.AddModifier(newMod);
        return newMod;
    }

    public static StatModifier Add_security_elite_moveSpeed(float value)
    {
        StatModifier newMod = new StatModifier(value, StatModType.Flat);
        Infinity_mode_data_manager.Instance.security_variables.elite_enemy_speed.AddModifier(newMod);
        return newMod;
    }

    public static StatModifier Add_security_boss_moveSpeed(float value)
    {
        StatModifier newMod = new StatModifier(value, StatModType.Flat);
        Infinity_mode_data_manager.Instance.security_variables.boss_enemy_speed.AddModifier(newMod);
        return newMod;
    }

    public static StatModifier Add_security_normal_damage(float value)
    {
        StatModifier newMod = new StatModifier(value, StatModType.Flat);
        Infinity_mode_data_manager.Instance.security_variables.normal_enemy_dmg.AddModifier(newMod);
        return newMod;
    }

    public static StatModifier Add_security_elite_damage(float value)
    {
        StatModifier newMod = new StatModifier(value, StatModType.Flat);
        Infinity_mode_data_manager.Instance.security_variables.elite_enemy_dmg.AddModifier(newMod);
        return newMod;
    }

    public static StatModifier Add_security_boss_damage(float value)
    {
        StatModifier newMod = new StatModifier(value, StatModType.Flat);
        Infinity_mode_data_manager.Instance.security_variables.boss_enemy_dmg.AddModifier(newMod);
        return newMod;
    }



    #endregion
    /// <summary>
    /// Random.Range(0, 100) with int arguments returns 0 to 99, widened to float, and passes when
    /// below percentage: 30 gives exactly 30%, 0 never passes and 100 always does. A fractional
    /// percentage acts rounded up, so 30.5 behaves as 31.
    /// </summary>
    public static bool Get_bool_by_random_value(float percentage)
    {
        float rValue = UnityEngine.Random.Range(0, 100);
        if (rValue < percentage)
        {
            return true;
        }

        return false;
    }

    #region Radius Damage_for enemy skill and stuff boss
    /// <summary>
    /// Collects every collider on the given layers overlapping the circle and damages each one that
    /// has a Health, skipping objects tagged Core and characters currently in the Dashing movement
    /// state, which lets a dash avoid the hit.
    /// </summary>
    public static void Damage_to_target_circle(Vector3 pos, GameObject inigator, float radius, LayerMask layer, int damage, bool is_critical = false)
    {
        foreach (Collider2D c in Physics2D.OverlapCircleAll(pos, radius, layer))
        {
            Health h = c.GetComponent<Health>();
            if (h != null && !h.gameObject.CompareTag("Core"))
            {
                if (h.GetComponent<Character>().MovementState.CurrentState == CharacterStates.MovementStates.Dashing)
                {
                    continue;
                }
                // Damage is passed along with 0, 1, a zero direction and the critical flag, the
                // same arguments every area helper here uses.
                h.Damage(damage, inigator, 0, 1, Vector3.zero, is_critical);
            }
        }
    }

    /// <summary>
    /// Uses the given collider's own shape instead of a circle, filtered to target_layer through a
    /// ContactFilter2D; unlike the circle version it has no Core tag check, so Core objects on that
    /// layer can be damaged too.
    /// </summary>
    public static void Damage_to_target_collider(GameObject inigator, Collider2D col, LayerMask target_layer, int damage, bool is_critical = false)
    {
        ContactFilter2D filter2D = new ContactFilter2D();
        filter2D.layerMask = target_layer;
        filter2D.useLayerMask = true;
        List<Collider2D> col2Ds = new List<Collider2D>();
        col.OverlapCollider(filter2D, col2Ds);

        for (int i = 0; i < col2Ds.Count; i++)
        {
            Health h = col2Ds[i].GetComponent<Health>();
            if (h != null)
            {
                if (h.GetComponent<Character>().MovementState.CurrentState == CharacterStates.MovementStates.Dashing)
                {
                    continue;
                }
                h.Damage(damage, inigator, 0, 1, Vector3.zero, is_critical);
            }
        }

    }

    /// <summary>
    /// Sweeps rays one degree apart from 0 to 360 inclusive, each from pos out to dist and each
    /// keeping only its first hit on target_layer. Only rays whose first hit is the given target
    /// count, so anything on those layers standing between pos and the target blocks those rays; a
    /// dashing target is skipped for that ray.
    /// </summary>
    public static void Damage_to_target_coverup_circle(Vector3 pos, Transform target, GameObject inigator, float dist, LayerMask target_layer, int damage, bool is_critical = false)
    {
        // A one-slot buffer makes RaycastNonAlloc report only the first collider each ray meets,
        // with no allocation per ray.
        RaycastHit2D[] raycast_looking_for_hits = new RaycastHit2D[1];
        for (int i = 0; i <= 360; i += 1)
        {
            Vector3 directionX = Quaternion.AngleAxis(i, Vector3.forward) * Vector3.up;
            if (Physics2D.RaycastNonAlloc(pos, directionX, raycast_looking_for_hits, dist, target_layer) > 0)
            {
                if (raycast_looking_for_hits[0].transform == target)
                {
                    Health h = target.GetComponent<Health>();
                    if (h != null)
                    {
                        if (h.GetComponent<Character>().MovementState.CurrentState == CharacterStates.MovementStates.Dashing)
                        {
                            continue;
                        }
                        h.Damage(damage, inigator, 0, 1, Vector3.zero, is_critical);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Casts raycast_count parallel rays along look, spread evenly across total_width on the right
    /// axis and centered on pos: with width 3 and 3 rays the offsets are −1, 0 and +1 times right.
    /// Each ray keeps only its first hit; hits without a Character, tagged Core or dashing are
    /// dropped. Only the nearest remaining hit takes damage, and start_end_pos receives pos and
    /// that hit's position, which a caller can read back from the array it passed in.
    /// </summary>
    public static void Damage_to_target_coverup_line(Vector3 pos, Vector3 look, Vector3 right, float total_width, int raycast_count, GameObject inigator, float dist, LayerMask target_layer, int damage, bool is_critical = false, Vector3[] start_end_pos = null)
    {
        RaycastHit2D[] raycast_looking_for_hits = new RaycastHit2D[1];
        float width = (total_width) / raycast_count;
        Vector3 midLeft = right * (total_width * (-1f / 2));
        midLeft += right * (width * 1 / 2);

        // A null array is replaced by a local one, so the endpoints are still written but are not
        // visible to the caller.
        if (start_end_pos == null)
        {
            start_end_pos = new Vector3[2];
        }
        start_end_pos[0] = pos;

        // Three parallel lists hold, at the same index, each candidate's Health, hit distance and
        // transform position.
        List<Health> temp_hits_health = new List<Health>();
        List<float> temp_hits_distance = new List<float>();
        List<Vector3> temp_hits_pos = new List<Vector3>();

        for (int i = 0; i < raycast_count; i++)
        {
            Vector3 oriX = midLeft;
            oriX += right * (width * i);
            // (oriX + look) − oriX is just look, so every ray points the same way and the offsets
            // only shift where the rays start.
            Vector3 directionX = ((oriX + look) - oriX).normalized;
            if (Physics2D.RaycastNonAlloc(pos + oriX, directionX, raycast_looking_for_hits, dist, target_layer) > 0)
            {
                Health h = raycast_looking_for_hits[0].transform.GetComponent<Health>();
                Character c = raycast_looking_for_hits[0].transform.GetComponent<Character>();
                if (h != null)
                {
                    if (h.gameObject.CompareTag("Core") || c == null)
                    {
                        continue;
                    }
                    if (c.MovementState.CurrentState != CharacterStates.MovementStates.Dashing)
                    {
                        temp_hits_health.Add(h);
                        temp_hits_distance.Add(raycast_looking_for_hits[0].distance);
                        temp_hits_pos.Add(raycast_looking_for_hits[0].transform.position);
                    }
                }
            }
        }

        // With no valid hit nothing is damaged and the beam end is set to pos + look × dist.
        if (temp_hits_health.Count == 0)
        {
            start_end_pos[1] = pos + (look * dist);
            return;
        }

        //Find nearest

        float min = 1000;
        int nearest_index = 0;

        // Linear scan for the smallest hit distance; ties keep the earlier ray, so among equally
        // near hits the one furthest to the left of right wins.
        for (int i = 0; i < temp_hits_distance.Count; i++)
        {
            if (temp_hits_distance[i] < min)
            {
                min = temp_hits_distance[i];
                nearest_index = i;
            }
        }

        // The end point is the hit object's transform position, not the ray's contact point.
        start_end_pos[1] = temp_hits_pos[nearest_index];
        temp_hits_health[nearest_index].Damage(damage, inigator, 0, 1, Vector3.zero, is_critical);

    }

    #endregion

    # region Co_pathFind
    /// <summary>
    /// Builds a ring of points exactly minDist from the transform, stepping by findAng from findAng
    /// up to 360, which gives 36 points at the default 10° with 0° meaning straight up. Points
    /// inside bounds are kept and one is picked at random. Bounds.Contains checks z too, so the
    /// base position's z must sit within the bounds' depth for any point to pass.
    /// </summary>
    public static Vector3 FindMovePointAround(Transform baseTr, float minDist, Bounds bounds, float findAng = 10f)
    {
        Vector2 right = Vector2.up;
        List<Vector3> pointList = new List<Vector3>();
        List<Vector3> mapList = new List<Vector3>();
        for (float ang = 0; ang < 360f;)
        {
            ang += findAng;
            Vector2 dir = Quaternion.AngleAxis(ang, Vector3.forward) * right;
            pointList.Add(baseTr.position + (Vector3)dir * minDist);
            mapList.Add(baseTr.position + (Vector3)dir * minDist);
        }

        // Removing while iterating forward needs the i-- so the element that slides into index i
        // is checked on the next pass.
        for (int i = 0; i < mapList.Count; i++)
        {
            if (!bounds.Contains(mapList[i]))
            {
                mapList.RemoveAt(i);
                i--;
            }
        }
        Vector3 movePoint;

        if (mapList.Count > 0)
        {
            movePoint = mapList[UnityEngine.Random.Range(0, mapList.Count)];
        }
        else
        {
            // When no ring point lies inside bounds, a random ring point is clamped onto the
            // bounds with ClosestPoint, so the result can be closer than minDist to the center.
            movePoint = bounds.ClosestPoint(pointList[UnityEngine.Random.Range(0, pointList.Count)]);
        }
        return movePoint;
    }

    /// <summary>
    /// Same ring search as the Transform overload, centered on a position value instead of a
    /// transform's current position, with the same clamped fallback when no point fits inside
    /// bounds.
    /// </summary>
    public static Vector3 FindMovePointAround(Vector3 pos, float minDist, Bounds bounds, float findAng = 10f)
    {
        Vector2 right = Vector2.up;
        List<Vector3> pointList = new List<Vector3>();
        List<Vector3> mapList = new List<Vector3>();
        for (float ang = 0; ang < 360f;)
        {
            ang += findAng;
            Vector2 dir = Quaternion.AngleAxis(ang, Vector3.forward) * right;
            pointList.Add(pos + (Vector3)dir * minDist);
            mapList.Add(pos + (Vector3)dir * minDist);
            mapList.Add(pos + (Vector3)dir * minDist);
        }
        for (int i = 0; i < mapList.Count; i++)
        {
            if (!bounds.Contains(mapList[i]))
            {
                mapList.RemoveAt(i);
                i--;
            }
        }
        Vector3 movePoint;
        if (mapList.Count > 0)
        {
            movePoint = mapList[UnityEngine.Random.Range(0, mapList.Count)];
        }
        else
        {
            movePoint = bounds.ClosestPoint(pointList[UnityEngine.Random.Range(0, pointList.Count)]);
        }
        return movePoint;
    }
    #endregion

}
