/*
 * Scythe weapon built on the project's custom projectile weapon. Before each shot it raises
 * character events, and when initialized it registers itself as the player character's current
 * main weapon. A set of public bool flags, one per potential, is shown in the Unity inspector, and
 * each is paired through MMInspectorButton with a toggle method of the named string. Pressing a
 * button in play mode flips its flag, then calls the matching Get_ method if the flag became true
 * or the Lose_ method if it became false; in edit mode the button changes nothing. WeaponUse runs
 * its own steps before the base call, Initialization and Setting_values after it, and the on, off
 * and reload overrides only forward to the base class.
 */
using Dorsatra.Roguelike.TopDown_Custom;
using MoreMountains.Tools;
using MoreMountains.TopDownEngine;
using UnityEngine;


/// <summary>
/// Holds the potential flags and the weapon behaviour together; Addon_manager reaches this instance
/// through scythe_script once Initialization has run.
/// </summary>
public class Weapon_scythe : TopDown_Custom_ProjectileWeapon
{
    #region 전설 핵심 포텐셜들과 부가 포텐셜들
    #region scythe core 1
    #region scythe_core_한 줄이 전설 핵심 포텐셜 *지속과 단발의 중첩 페어리 빌리버 CD 스킬*
    /// <summary>
    /// Only this field carries an MMInspectorGroup attribute; the flags below declare no group of
    /// their own and rely on the inspector's grouping to place them under it.
    /// </summary>
    [MMInspectorGroup("낫_core_1", true, 10)]
    [Header("낫_core_1_1")]
    [MMInspectorButton("Sycthe_core_1_1_on_off")]
    public bool _scythe_core_1_1;
    #endregion
    #region scythe_core_두 줄이 단발 핵심 포텐셜 *스윕 강타*
    [Header("낫_core_1_2")]
    [MMInspectorButton("Sycthe_core_1_2_on_off")]
    public bool _scythe_core_1_2;
    #endregion
    #region scythe_core_세 줄이 단발 핵심 포텐셜 *스윕 확산*
    [Header("낫_core_1_3")]
    [MMInspectorButton("Sycthe_core_1_3_on_off")]
    public bool _scythe_core_1_3;
    #endregion
    #region scythe_core_네 줄이 단발 핵심 포텐셜 *짙은 그늘이 드리워져 바닥이 보이지 않는*
    [Header("낫_core_1_4")]
    [MMInspectorButton("Sycthe_core_1_4_on_off")]
    public bool _scythe_core_1_4;
    #endregion
    #endregion
    #region scythe core 2
    #region scythe_core_한 줄이 전설 핵심 포텐셜 *배축면 도약*
    /// <summary>
    /// The field and button names follow the core_1_support pattern even though the region title
    /// says core 2; the button string must match the method name, not the region.
    /// </summary>
    [Header("낫_core_1_support_1")]
    [MMInspectorButton("Sycthe_core_1_support_1_on_off")]
    public bool _scythe_core_1_support_1;
    #endregion
    #region scythe_core_두 줄이 단발 핵심 포텐셜 *내려찍기*
    [MMInspectorButton("Sycthe_core_1_support_2_on_off")]
    [Header("낫_core_1_support_2")]
    public bool _scythe_core_1_support_2;
    #endregion
    #region scythe_core_세 줄이 단발 핵심 포텐셜 *감추어진 패*
    [MMInspectorButton("Sycthe_core_1_support_3_on_off")]
    [Header("낫_core_1_support_3")]
    public bool _scythe_core_1_support_3;
    #endregion
    #region scythe_core_네 줄이 단발 핵심 포텐셜 *내려찍기*
    [Header("낫_core_1_support_4")]
    [MMInspectorButton("Sycthe_core_1_support_4_on_off")]
    public bool _scythe_core_1_support_4;
    #endregion
    #region 낫_core_1 전설 포텐셜 = "배축면 도약

    /// <summary>
    /// Toggled by Sycthe_core_1_legend_on_off, which calls Get_scythe_1_legend or
    /// Lose_scythe_1_legend.
    /// </summary>
    [Header("낫_core_1_legend")]
    [MMInspectorButton("Sycthe_core_1_legend_on_off")]
    public bool _scythe_core_1_legend;
    #endregion
    #endregion
    #region scythe core 3
    #region scythe_core_한 줄이 전설 핵심 포텐셜 *수확*
    [Header("낫_core_2_1")]
    [MMInspectorButton("Sycthe_core_2_1_on_off")]
    public bool _scythe_core_2_1;
    #endregion
    #region scythe_core_두 줄이 단발 핵심 포텐셜 *이보다 더 날카로울 순 없다*
    [Header("낫_core_2_2")]
    [MMInspectorButton("Sycthe_core_2_2_on_off")]
    public bool _scythe_core_2_2;
    #endregion
    #region scythe_core_세 줄이 단발 핵심 포텐셜 *사냥꾼의 궁극적인 아심*
    [MMInspectorButton("Sycthe_core_2_3_on_off")]
    [Header("낫_core_2_3")]
    public bool _scythe_core_2_3;
    #endregion
    #region scythe_core_네 줄이 단발 핵심 포텐셜 *칼람*
    [MMInspectorButton("Sycthe_core_2_4_on_off")]
    [Header("낫_core_2_4")]
    public bool _scythe_core_2_4;
    #endregion
    #region 낫_core_2 전설 포텐셜 = "수확"
    /// <summary>
    /// The field is named core_2_support_1 while its region title names a legend potential; the
    /// pairing with Sycthe_core_2_support_1_on_off goes by the name string alone.
    /// </summary>
    [MMInspectorButton("Sycthe_core_2_support_1_on_off")]
    [Header("낫_core_2_support_1")]
    public bool _scythe_core_2_support_1;
    #endregion
    #region scythe_support_한 줄이 단발 핵심 포텐셜 *날카로움*
    [Header("낫_core_2_support_2")]
    [MMInspectorButton("Sycthe_core_2_support_2_on_off")]
    public bool _scythe_core_2_support_2;
    #endregion
    #region scythe_core_세 줄이 단발 핵심 포텐셜 *소중한 사람*
    [Header("낫_core_2_support_3")]
    [MMInspectorButton("Sycthe_core_2_support_3_on_off")]
    public bool _scythe_core_2_support_3;
    #endregion
    #region scythe_support_네 줄이 단발 핵심 포텐셜 *소름끼치는 칼*
    [Header("낫_core_2_support_4")]
    [MMInspectorButton("Sycthe_core_2_support_4_on_off")]
    public bool _scythe_core_2_support_4;
    #endregion
    #region 낫_core_2 전설 포텐셜 = "추수"
    /// <summary>
    /// Toggled by Sycthe_core_2_legend_on_off through the same flip-then-call pattern as the other
    /// flags.
    /// </summary>
    [Header("낫_core_2_legend")]
    [MMInspectorButton("Sycthe_core_2_legend_on_off")]
    public bool _scythe_core_2_legend;
    #endregion
    #endregion
    #region scythe core 4 
    #region scythe_core_한 줄이 전설 핵심 포텐셜 *표표일계*
    [MMInspectorButton("Sycthe_core_3_1_on_off")]
    [Header("낫_core_3_1")]
    public bool _scythe_core_3_1;
    #endregion
    #region scythe_core_두 줄이 단발 핵심 포텐셜 *기형의 칼날*
    [MMInspectorButton("Sycthe_core_3_2_on_off")]
    [Header("낫_core_3_2")]
    public bool _scythe_core_3_2;
    #endregion
    #region scythe_core_세 줄이 단발 핵심 포텐셜 *냉각*
    [Header("낫_core_3_3")]
    [MMInspectorButton("Sycthe_core_3_3_on_off")]
    public bool _scythe_core_3_3;
    #endregion
    #region scythe_core_네 줄이 단발 핵심 포텐셜 *사냥감*
    [Header("낫_core_3_4")]
    [MMInspectorButton("Sycthe_core_3_4_on_off")]
    public bool _scythe_core_3_4;
    #endregion
    #region scythe_support_한 줄이 단발 핵심 포텐셜 *저주받은 칼*
    [Header("낫_core_3_support_1")]
    [MMInspectorButton("Sycthe_core_3_support_1_on_off")]
    public bool _scythe_core_3_support_1;
    #endregion
    #region scythe_core_두 줄이 단발 핵심 포텐셜 *귀거*
    [Header("낫_core_3_support_2")]
    [MMInspectorButton("Sycthe_core_3_support_2_on_off")]
    public bool _scythe_core_3_support_2;
    #endregion
    #region scythe_core_세 줄이 단발 핵심 포텐셜 *오점은 제거되었습니다*
    [MMInspectorButton("Sycthe_core_3_support_3_on_off")]
    [Header("낫_core_3_support_3")]
    public bool _scythe_core_3_support_3;
    #endregion
    #region scythe_core_네 줄이 단발 핵심 포텐셜 *이기주의*
    [Header("낫_core_3_support_4")]
    [MMInspectorButton("Sycthe_core_3_support_4_on_off")]
    public bool _scythe_core_3_support_4;
    #endregion
    #region 낫 3 전설 포텐셜
    /// <summary>
    /// Last of the core flags; the sub and loop flags below use the same button pattern with sub
    /// and loop in their names.
    /// </summary>
    [Header("낫_core_3_legend")]
    [MMInspectorButton("Sycthe_core_3_legend_on_off")]
    public bool _scythe_core_3_legend;
    #endregion
    #endregion
    #endregion
    #region 낫 각성 단발, 지속 포텐셜들
    #region scythe_sub_1_poential
    #region scythe_sub_1_1 = *날카로운 도려냄*
    [Header("낫_sub_1_1")]
    [MMInspectorButton("Sycthe_sub_1_1_on_off")]
    public bool _scythe_sub_1_1;
    #endregion
    #region scythe_sub_1_2 = *호미걸이*
    [Header("낫_sub_1_2")]
    [MMInspectorButton("Sycthe_sub_1_2_on_off")]
    public bool _scythe_sub_1_2;
    #endregion
    #region scythe_sub_1_3 = *휩쓸림*
    [Header("낫_sub_1_3")]
    [MMInspectorButton("Sycthe_sub_1_3_on_off")]
    public bool _scythe_sub_1_3;
    #endregion
    #endregion
    #region scythe_sub_2_poential
    #region scythe_sub_2_1 = *꺾기*
    [Header("낫_sub_2_1")]
    [MMInspectorButton("Sycthe_sub_2_1_on_off")]
    public bool _scythe_sub_2_1;
    #endregion
    #region scythe_sub_2_2 = *후려꺾기*
    [Header("낫_sub_2_2")]
    [MMInspectorButton("Sycthe_sub_2_2_on_off")]
    public bool _scythe_sub_2_2;
    #endregion
    #region scythe_sub_2_3 = *학업*
    [Header("낫_sub_2_3")]
    [MMInspectorButton("Sycthe_sub_2_3_on_off")]
    public bool _scythe_sub_2_3;
    #endregion
    #endregion
    #region scythe_loop_1_poential
    #region scythe_loop_1_1 = *투덜 거림*
    /// <summary>
    /// Single loop flag, toggled by Sycthe_loop_1_on_off.
    /// </summary>
    [Header("낫_loop_1")]
    [MMInspectorButton("Sycthe_loop_1_on_off")]
    public bool _scythe_loop_1;
    #endregion
    #endregion
    #endregion

    #region 무기 기본 동작
    /// <summary>
    /// Adds nothing to the base behaviour, so turning the weapon on follows the parent weapon
    /// exactly.
    /// </summary>
    protected override void TurnWeaponOn()
    {
        base.TurnWeaponOn();
    }

    /// <summary>
    /// Reload is left entirely to the base class.
    /// </summary>
    protected override void ReloadWeapon()
    {
        base.ReloadWeapon();
    }

    /// <summary>
    /// Public like the base method it overrides, and forwards straight to it.
    /// </summary>
    public override void TurnWeaponOff()
    {
        base.TurnWeaponOff();
    }

    /// <summary>
    /// Raises the player's attack events first and only then lets the base class fire, so listeners
    /// run before the projectile is spawned.
    /// </summary>
    public override void WeaponUse()
    {
        // Only a player-tagged owner raises events; any other owner goes straight to
        // base.WeaponUse.
        if (Owner.gameObject.CompareTag("Player"))
        {
            // The stat is truncated to an int before the roll, so a chance of 37.9 is passed as
            // 37.
            int criticalChance = (int)TopDown_custom_myCharacter.character_status_base.critical_chance.Value;
            // A critical roll here only raises the Attack_crticial event; nothing in this method
            // changes the shot itself.
            if (CombatFomulas.IsCritical(criticalChance))
                Roguelike_character_event.Trigger(Roguelike_character_event_type.Attack_crticial);

            // Checks the tag on this weapon's own object, not on the owner, so a weapon tagged
            // Howitzer still raises the critical event but never Attack_start.
            if (!gameObject.CompareTag("Howitzer"))
                Roguelike_character_event.Trigger(Roguelike_character_event_type.Attack_start);
        }
        // Runs for every owner and after any events, whatever the critical roll returned.
        base.WeaponUse();
    }

    /// <summary>
    /// Links this weapon to the game-wide singletons; each call overwrites the previous
    /// registration, so the most recently initialized scythe is the one they point to.
    /// </summary>
    public override void Initialization()
    {
        // The base setup runs before this weapon publishes itself to the character and manager.
        base.Initialization();
        // Addon_manager.instance must already exist when this runs, or this line throws.
        Addon_manager.instance.scythe_script = this;

        TopDown_custom_myCharacter myCharacter = TopDown_custom_myCharacter.instance;
        // GetComponent returns null if this object has no WeaponAim, and that null is stored as
        // the character's aim script.
        myCharacter.myCurrentCustomMainWeaponAimScript = GetComponent<WeaponAim>();
        myCharacter.myCurrentCustomMainWeapon = this;
        // Records this weapon's MovementMultiplier as the character's initial main-weapon move
        // speed modifier.
        myCharacter.initialMyMainWeaponMoveSpeedModifier = MovementMultiplier;
    }

    /// <summary>
    /// Runs the base value setup before reading the attack-speed bonus from the shared character
    /// status.
    /// </summary>
    public override void Setting_values()
    {
        base.Setting_values();
        _ = TopDown_custom_myCharacter.character_status_base.atk_speed_bonus.Value;
    }
    #endregion

    #region scythe core 1 on/off
    /// <summary>
    /// Called from the inspector button. Trace: with the flag false, one press sets it true and
    /// calls Get_scythe_1_1; a second press sets it false and calls Lose_scythe_1_1.
    /// </summary>
    public virtual void Sycthe_core_1_1_on_off()
    {
        // In edit mode the press returns before touching the flag, so the inspector value stays as
        // it was.
        if (!Application.isPlaying)
            return;

        // The flag is flipped before the call, so Get or Lose already sees the new value.
        _scythe_core_1_1 = !_scythe_core_1_1;
        if (_scythe_core_1_1)
            Get_scythe_1_1();
        else
            Lose_scythe_1_1();
    }
    /// <summary>
    /// Get and Lose do not change the flag themselves; calling one directly leaves _scythe_core_1_1
    /// as it was.
    /// </summary>
    public void Get_scythe_1_1() { }
    public void Lose_scythe_1_1() { }

    /// <summary>
    /// Same flip-then-call pattern as the other toggles, for _scythe_core_1_2.
    /// </summary>
    public virtual void Sycthe_core_1_2_on_off()
    {
        if (!Application.isPlaying)
            return;

        _scythe_core_1_2 = !_scythe_core_1_2;
        if (_scythe_core_1_2)
            Get_scythe_1_2();
        else
            Lose_scythe_1_2();
    }
    public void Get_scythe_1_2() { }
    public void Lose_scythe_1_2() { }

    /// <summary>
    /// Toggles _scythe_core_1_3; pressed twice, it ends with the flag back where it started,
    /// Get_scythe_1_3 and then Lose_scythe_1_3 having each run once.
    /// </summary>
    public virtual void Sycthe_core_1_3_on_off()
    {
        if (!Application.isPlaying)
            return;

        _scythe_core_1_3 = !_scythe_core_1_3;
        if (_scythe_core_1_3)
            Get_scythe_1_3();
        else
            Lose_scythe_1_3();
    }
    public void Get_scythe_1_3() { }
    public void Lose_scythe_1_3() { }

    /// <summary>
    /// Toggles _scythe_core_1_4 and calls Get_scythe_1_4 or Lose_scythe_1_4 to match its new value.
    /// </summary>
    public virtual void Sycthe_core_1_4_on_off()
    {
        if (!Application.isPlaying)
            return;

        _scythe_core_1_4 = !_scythe_core_1_4;
        if (_scythe_core_1_4)
            Get_scythe_1_4();
        else
            Lose_scythe_1_4();
    }
    public void Get_scythe_1_4() { }
    public void Lose_scythe_1_4() { }
    #endregion

    #region scythe core 2 on/off
    /// <summary>
    /// Toggles _scythe_core_1_support_1; being virtual, a subclass override replaces the flip and
    /// the call unless it calls this base.
    /// </summary>
    public virtual void Sycthe_core_1_support_1_on_off()
    {
        if (!Application.isPlaying)
            return;

        _scythe_core_1_support_1 = !_scythe_core_1_support_1;
        if (_scythe_core_1_support_1)
            Get_scythe_1_support_1();
        else
            Lose_scythe_1_support_1();
    }
    public void Get_scythe_1_support_1() { }
    public void Lose_scythe_1_support_1() { }

    /// <summary>
    /// Toggles _scythe_core_1_support_2 through the same play-mode-only pattern.
    /// </summary>
    public virtual void Sycthe_core_1_support_2_on_off()
    {
        if (!Application.isPlaying)
            return;

        _scythe_core_1_support_2 = !_scythe_core_1_support_2;
        if (_scythe_core_1_support_2)
            Get_scythe_1_support_2();
        else
            Lose_scythe_1_support_2();
    }
    public void Get_scythe_1_support_2() { }
    public void Lose_scythe_1_support_2() { }

    /// <summary>
    /// Toggles _scythe_core_1_support_3; Lose_scythe_1_support_3 runs only after the flag has been
    /// true and is pressed again.
    /// </summary>
    public virtual void Sycthe_core_1_support_3_on_off()
    {
        if (!Application.isPlaying)
            return;

        _scythe_core_1_support_3 = !_scythe_core_1_support_3;
        if (_scythe_core_1_support_3)
            Get_scythe_1_support_3();
        else
            Lose_scythe_1_support_3();
    }
    public void Get_scythe_1_support_3() { }
    public void Lose_scythe_1_support_3() { }

    /// <summary>
    /// Toggles _scythe_core_1_support_4 and calls the paired Get or Lose method.
    /// </summary>
    public virtual void Sycthe_core_1_support_4_on_off()
    {
        if (!Application.isPlaying)
            return;

        _scythe_core_1_support_4 = !_scythe_core_1_support_4;
        if (_scythe_core_1_support_4)
            Get_scythe_1_support_4();
        else
            Lose_scythe_1_support_4();
    }
    public void Get_scythe_1_support_4() { }
    public void Lose_scythe_1_support_4() { }

    /// <summary>
    /// Toggles _scythe_core_1_legend; the legend flag is independent of the four support flags, and
    /// none of them is checked here.
    /// </summary>
    public virtual void Sycthe_core_1_legend_on_off()
    {
        if (!Application.isPlaying)
            return;

        _scythe_core_1_legend = !_scythe_core_1_legend;
        if (_scythe_core_1_legend)
            Get_scythe_1_legend();
        else
            Lose_scythe_1_legend();
    }
    public void Get_scythe_1_legend() { }
    public void Lose_scythe_1_legend() { }
    #endregion

    #region scythe core 3 on/off
    /// <summary>
    /// Toggles _scythe_core_2_1 and calls Get_scythe_2_1 or Lose_scythe_2_1.
    /// </summary>
    public virtual void Sycthe_core_2_1_on_off()
    {
        if (!Application.isPlaying)
            return;

        _scythe_core_2_1 = !_scythe_core_2_1;
        if (_scythe_core_2_1)
            Get_scythe_2_1();
        else
            Lose_scythe_2_1();
    }
    public void Get_scythe_2_1() { }
    public void Lose_scythe_2_1() { }

    /// <summary>
    /// Toggles _scythe_core_2_2 in play mode only.
    /// </summary>
    public virtual void Sycthe_core_2_2_on_off()
    {
        if (!Application.isPlaying)
            return;

        _scythe_core_2_2 = !_scythe_core_2_2;
        if (_scythe_core_2_2)
            Get_scythe_2_2();
        else
            Lose_scythe_2_2();
    }
    public void Get_scythe_2_2() { }
    public void Lose_scythe_2_2() { }

    /// <summary>
    /// Toggles _scythe_core_2_3 and calls the matching Get or Lose method.
    /// </summary>
    public virtual void Sycthe_core_2_3_on_off()
    {
        if (!Application.isPlaying)
            return;

        _scythe_core_2_3 = !_scythe_core_2_3;
        if (_scythe_core_2_3)
            Get_scythe_2_3();
        else
            Lose_scythe_2_3();
    }
    public void Get_scythe_2_3() { }
    public void Lose_scythe_2_3() { }

    /// <summary>
    /// Toggles _scythe_core_2_4 with the same flip-then-call order.
    /// </summary>
    public virtual void Sycthe_core_2_4_on_off()
    {
        if (!Application.isPlaying)
            return;

        _scythe_core_2_4 = !_scythe_core_2_4;
        if (_scythe_core_2_4)
            Get_scythe_2_4();
        else
            Lose_scythe_2_4();
    }
    public void Get_scythe_2_4() { }
    public void Lose_scythe_2_4() { }

    /// <summary>
    /// Toggles _scythe_core_2_support_1, the flag whose region is titled as the core 2 legend.
    /// </summary>
    public virtual void Sycthe_core_2_support_1_on_off()
    {
        if (!Application.isPlaying)
            return;

        _scythe_core_2_support_1 = !_scythe_core_2_support_1;
        if (_scythe_core_2_support_1)
            Get_scythe_2_support_1();
        else
            Lose_scythe_2_support_1();
    }
    public void Get_scythe_2_support_1() { }
    public void Lose_scythe_2_support_1() { }

    /// <summary>
    /// Toggles _scythe_core_2_support_2 and calls the paired method.
    /// </summary>
    public virtual void Sycthe_core_2_support_2_on_off()
    {
        if (!Application.isPlaying)
            return;

        _scythe_core_2_support_2 = !_scythe_core_2_support_2;
        if (_scythe_core_2_support_2)
            Get_scythe_2_support_2();
        else
            Lose_scythe_2_support_2();
    }
    public void Get_scythe_2_support_2() { }
    public void Lose_scythe_2_support_2() { }

    /// <summary>
    /// Toggles _scythe_core_2_support_3 in play mode only.
    /// </summary>
    public virtual void Sycthe_core_2_support_3_on_off()
    {
        if (!Application.isPlaying)
            return;

        _scythe_core_2_support_3 = !_scythe_core_2_support_3;
        if (_scythe_core_2_support_3)
            Get_scythe_2_support_3();
        else
            Lose_scythe_2_support_3();
    }
    public void Get_scythe_2_support_3() { }
    public void Lose_scythe_2_support_3() { }

    /// <summary>
    /// Toggles _scythe_core_2_support_4 and calls Get or Lose to match.
    /// </summary>
    public virtual void Sycthe_core_2_support_4_on_off()
    {
        if (!Application.isPlaying)
            return;

        _scythe_core_2_support_4 = !_scythe_core_2_support_4;
        if (_scythe_core_2_support_4)
            Get_scythe_2_support_4();
        else
            Lose_scythe_2_support_4();
    }
    public void Get_scythe_2_support_4() { }
    public void Lose_scythe_2_support_4() { }

    /// <summary>
    /// Toggles _scythe_core_2_legend; it checks no other flag before calling Get_scythe_2_legend.
    /// </summary>
    public virtual void Sycthe_core_2_legend_on_off()
    {
        if (!Application.isPlaying)
            return;

        _scythe_core_2_legend = !_scythe_core_2_legend;
        if (_scythe_core_2_legend)
            Get_scythe_2_legend();
        else
            Lose_scythe_2_legend();
    }
    public void Get_scythe_2_legend() { }
    public void Lose_scythe_2_legend() { }
    #endregion

    #region scythe core 4 on/off
    /// <summary>
    /// Toggles _scythe_core_3_1 and calls Get_scythe_3_1 or Lose_scythe_3_1.
    /// </summary>
    public virtual void Sycthe_core_3_1_on_off()
    {
        if (!Application.isPlaying)
            return;

        _scythe_core_3_1 = !_scythe_core_3_1;
        if (_scythe_core_3_1)
            Get_scythe_3_1();
        else
            Lose_scythe_3_1();
    }
    public void Get_scythe_3_1() { }
    public void Lose_scythe_3_1() { }

    /// <summary>
    /// Toggles _scythe_core_3_2 with the same play-mode guard.
    /// </summary>
    public virtual void Sycthe_core_3_2_on_off()
    {
        if (!Application.isPlaying)
            return;

        _scythe_core_3_2 = !_scythe_core_3_2;
        if (_scythe_core_3_2)
            Get_scythe_3_2();
        else
            Lose_scythe_3_2();
    }
    public void Get_scythe_3_2() { }
    public void Lose_scythe_3_2() { }

    /// <summary>
    /// Toggles _scythe_core_3_3 and calls the matching method.
    /// </summary>
    public virtual void Sycthe_core_3_3_on_off()
    {
        if (!Application.isPlaying)
            return;

        _scythe_core_3_3 = !_scythe_core_3_3;
        if (_scythe_core_3_3)
            Get_scythe_3_3();
        else
            Lose_scythe_3_3();
    }
    public void Get_scythe_3_3() { }
    public void Lose_scythe_3_3() { }

    /// <summary>
    /// Toggles _scythe_core_3_4; a checkbox edit made in edit mode is not undone here, it is simply
    /// flipped from that value.
    /// </summary>
    public virtual void Sycthe_core_3_4_on_off()
    {
        if (!Application.isPlaying)
            return;

        _scythe_core_3_4 = !_scythe_core_3_4;
        if (_scythe_core_3_4)
            Get_scythe_3_4();
        else
            Lose_scythe_3_4();
    }
    public void Get_scythe_3_4() { }
    public void Lose_scythe_3_4() { }

    /// <summary>
    /// Toggles _scythe_core_3_support_1 and calls the paired method.
    /// </summary>
    public virtual void Sycthe_core_3_support_1_on_off()
    {
        if (!Application.isPlaying)
            return;

        _scythe_core_3_support_1 = !_scythe_core_3_support_1;
        if (_scythe_core_3_support_1)
            Get_scythe_3_support_1();
        else
            Lose_scythe_3_support_1();
    }
    public void Get_scythe_3_support_1() { }
    public void Lose_scythe_3_support_1() { }

    /// <summary>
    /// Toggles _scythe_core_3_support_2 in play mode only.
    /// </summary>
    public virtual void Sycthe_core_3_support_2_on_off()
    {
        if (!Application.isPlaying)
            return;

        _scythe_core_3_support_2 = !_scythe_core_3_support_2;
        if (_scythe_core_3_support_2)
            Get_scythe_3_support_2();
        else
            Lose_scythe_3_support_2();
    }
    public void Get_scythe_3_support_2() { }
    public void Lose_scythe_3_support_2() { }

    /// <summary>
    /// Toggles _scythe_core_3_support_3 and calls Get or Lose to match.
    /// </summary>
    public virtual void Sycthe_core_3_support_3_on_off()
    {
        if (!Application.isPlaying)
            return;

        _scythe_core_3_support_3 = !_scythe_core_3_support_3;
        if (_scythe_core_3_support_3)
            Get_scythe_3_support_3();
        else
            Lose_scythe_3_support_3();
    }
    public void Get_scythe_3_support_3() { }
    public void Lose_scythe_3_support_3() { }

    /// <summary>
    /// Toggles _scythe_core_3_support_4 with the same flip-then-call order.
    /// </summary>
    public virtual void Sycthe_core_3_support_4_on_off()
    {
        if (!Application.isPlaying)
            return;

        _scythe_core_3_support_4 = !_scythe_core_3_support_4;
        if (_scythe_core_3_support_4)
            Get_scythe_3_support_4();
        else
            Lose_scythe_3_support_4();
    }
    public void Get_scythe_3_support_4() { }
    public void Lose_scythe_3_support_4() { }

    /// <summary>
    /// Toggles _scythe_core_3_legend, the last of the core toggles.
    /// </summary>
    public virtual void Sycthe_core_3_legend_on_off()
    {
        if (!Application.isPlaying)
            return;

        _scythe_core_3_legend = !_scythe_core_3_legend;
        if (_scythe_core_3_legend)
            Get_scythe_3_legend();
        else
            Lose_scythe_3_legend();
    }
    public void Get_scythe_3_legend() { }
    public void Lose_scythe_3_legend() { }
    #endregion

    #region 낫 각성 단발, 지속 포텐셜 on/off
    /// <summary>
    /// Toggles _scythe_sub_1_1; the sub and loop toggles follow the same pattern but call methods
    /// named Get_scythe_sub_ and Lose_scythe_sub_.
    /// </summary>
    public virtual void Sycthe_sub_1_1_on_off()
    {
        if (!Application.isPlaying)
            return;

        _scythe_sub_1_1 = !_scythe_sub_1_1;
        if (_scythe_sub_1_1)
            Get_scythe_sub_1_1();
        else
            Lose_scythe_sub_1_1();
    }
    public void Get_scythe_sub_1_1() { }
    public void Lose_scythe_sub_1_1() { }

    /// <summary>
    /// Toggles _scythe_sub_1_2 and calls the paired method.
    /// </summary>
    public virtual void Sycthe_sub_1_2_on_off()
    {
        if (!Application.isPlaying)
            return;

        _scythe_sub_1_2 = !_scythe_sub_1_2;
        if (_scythe_sub_1_2)
            Get_scythe_sub_1_2();
        else
            Lose_scythe_sub_1_2();
    }
    public void Get_scythe_sub_1_2() { }
    public void Lose_scythe_sub_1_2() { }

    /// <summary>
    /// Toggles _scythe_sub_1_3 in play mode only.
    /// </summary>
    public virtual void Sycthe_sub_1_3_on_off()
    {
        if (!Application.isPlaying)
            return;

        _scythe_sub_1_3 = !_scythe_sub_1_3;
        if (_scythe_sub_1_3)
            Get_scythe_sub_1_3();
        else
            Lose_scythe_sub_1_3();
    }
    public void Get_scythe_sub_1_3() { }
    public void Lose_scythe_sub_1_3() { }

    /// <summary>
    /// Toggles _scythe_sub_2_1 and calls Get or Lose to match.
    /// </summary>
    public virtual void Sycthe_sub_2_1_on_off()
    {
        if (!Application.isPlaying)
            return;

        _scythe_sub_2_1 = !_scythe_sub_2_1;
        if (_scythe_sub_2_1)
            Get_scythe_sub_2_1();
        else
            Lose_scythe_sub_2_1();
    }
    public void Get_scythe_sub_2_1() { }
    public void Lose_scythe_sub_2_1() { }

    /// <summary>
    /// Toggles _scythe_sub_2_2 with the same flip-then-call order.
    /// </summary>
    public virtual void Sycthe_sub_2_2_on_off()
    {
        if (!Application.isPlaying)
            return;

        _scythe_sub_2_2 = !_scythe_sub_2_2;
        if (_scythe_sub_2_2)
            Get_scythe_sub_2_2();
        else
            Lose_scythe_sub_2_2();
    }
    public void Get_scythe_sub_2_2() { }
    public void Lose_scythe_sub_2_2() { }

    /// <summary>
    /// Toggles _scythe_sub_2_3 and calls the matching method.
    /// </summary>
    public virtual void Sycthe_sub_2_3_on_off()
    {
        if (!Application.isPlaying)
            return;

        _scythe_sub_2_3 = !_scythe_sub_2_3;
        if (_scythe_sub_2_3)
            Get_scythe_sub_2_3();
        else
            Lose_scythe_sub_2_3();
    }
    public void Get_scythe_sub_2_3() { }
    public void Lose_scythe_sub_2_3() { }

    /// <summary>
    /// Toggles _scythe_loop_1; like every toggle here, it is reached from the inspector button
    /// named on its field.
    /// </summary>
    public virtual void Sycthe_loop_1_on_off()
    {
        if (!Application.isPlaying)
            return;

        _scythe_loop_1 = !_scythe_loop_1;
        if (_scythe_loop_1)
            Get_scythe_loop_1();
        else
            Lose_scythe_loop_1();
    }
    /// <summary>
    /// As with the other pairs, these run only through the toggle above or a direct call, never
    /// from a checkbox edit.
    /// </summary>
    public void Get_scythe_loop_1() { }
    public void Lose_scythe_loop_1() { }
    #endregion
}
