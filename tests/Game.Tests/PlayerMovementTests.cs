/*
 * Drives the player through simulated input in a quiet Parasol run. The movement test walks,
 * dashes and waits out the dash cooldown, checking invulnerability and the collision between the
 * Enemies and Player layers at each stage. The input test switches the device checker between pad
 * and keyboard-mouse. It then turns auto-aim on and off with the aim button, reading the mode back
 * from the ES3 save.
 */
using Dorsatra.Roguelike.TopDown_Custom;
using MoreMountains.TopDownEngine;
using UnityEngine;
using Xunit;

public class PlayerMovementTests
{
    [Fact]
    public void Input_moves_the_player_and_a_dash_goes_further_untouchable_then_recharges()
    {
        PlayerRun.Enter<Weapon_gun>();
        var player = PlayerRun.Player;
        int dashStarts = 0;
        player.Delegate_dash_start += p => dashStarts++;

        // One second of full right input from the origin must land the player between x 5 and 7.
        // The two frames after release let it stop before the position is read.
        UnityHost.SetAxis("Player1_Horizontal", 1f);
        UnityHost.Run(1f);
        UnityHost.SetAxis("Player1_Horizontal", 0f);
        UnityHost.Step(2);
        float walked = player.transform.position.x;
        Assert.InRange(walked, 5f, 7f);

        var dash = player.dash_script;
        UnityHost.SetButton("Player1_Dash", true);
        UnityHost.Step(1);
        UnityHost.SetButton("Player1_Dash", false);
        // A single press spends the dash's only charge at once.
        Assert.Equal(0, dash.Cooldown.current_count);
        UnityHost.Step(3);
        // A few frames in, the dash must make the player invulnerable and turn off collision
        // between the Enemies and Player layers.
        Assert.True(dash.invurnerable);
        Assert.True(Physics2D.GetIgnoreLayerCollision(LayerMask.NameToLayer("Enemies"), LayerMask.NameToLayer("Player")));

        UnityHost.RunUntil(() => player.MovementState.CurrentState != CharacterStates.MovementStates.Dashing, 1f);
        // The dash must cover about 3 units from its start. 0.6 s later, invulnerability and the
        // layer collision must both be back, and the dash must have started from where the walk
        // ended.
        Assert.InRange(player.transform.position.x - dash.DashOrigin.x, 2.95f, 3.05f);
        UnityHost.Run(0.6f);
        Assert.True(dash.DashOrigin.x >= walked);
        Assert.False(dash.invurnerable);
        Assert.False(Physics2D.GetIgnoreLayerCollision(LayerMask.NameToLayer("Enemies"), LayerMask.NameToLayer("Player")));
        Assert.Equal(1, dashStarts);

        // A second press while the cooldown is empty must not start another dash.
        UnityHost.SetButton("Player1_Dash", true);
        UnityHost.Step(1);
        UnityHost.SetButton("Player1_Dash", false);
        Assert.Equal(1, dashStarts);

        // Within 4 seconds, the cooldown refills to one charge.
        UnityHost.RunUntil(() => dash.Cooldown.Ready(), 4f);
        Assert.Equal(1, dash.Cooldown.current_count);
        PlayerRun.NoErrors();
    }
}

public class PlayerInputTests
{
    [Fact]
    public void Device_checker_switches_pad_and_mouse_and_auto_aim_turns_the_gun_to_the_nearest_enemy()
    {
        PlayerRun.Enter<Weapon_gun>();
        var player = PlayerRun.Player;
        // With the player at the origin, near at (0, 4) is closer than the enemy at (-9, 0), so
        // the expected aim direction is straight up, (0, 1).
        var near = PlayerRun.Enemy(new Vector3(0f, 4f, 0f), 50);
        PlayerRun.Enemy(new Vector3(-9f, 0f, 0f), 50);
        UnityHost.Step(2);
        var checker = Input_device_checker.instance;
        var aim = player.myCurrentCustomMainWeapon.GetComponent<MoreMountains.TopDownEngine.WeaponAim2D>();
        Assert.Equal(Input_type.M_K, checker.current_input);

        // A named joystick plus axis input switches the checker to the pad and the gun to
        // all-direction aim without the mouse. A keyboard key then switches both back.
        UnityHost.SetJoystickNames("Pad");
        UnityHost.SetAxis("Player1_Horizontal", 1f);
        UnityHost.Step(2);
        Assert.Equal(Input_type.GamePad, checker.current_input);
        Assert.Equal(MoreMountains.TopDownEngine.WeaponAim.AimControls.NoMouse_AllDirections, aim.AimControl);

        UnityHost.SetAxis("Player1_Horizontal", 0f);
        UnityHost.PressKey(KeyCode.W);
        UnityHost.Step(2);
        UnityHost.ReleaseKey(KeyCode.W);
        Assert.Equal(Input_type.M_K, checker.current_input);
        Assert.Equal(MoreMountains.TopDownEngine.WeaponAim.AimControls.Mouse, aim.AimControl);

        // the aim key turns auto-aim on; on the pad it aims the gun at the nearest enemy of the run
        Infinity_mode_game_manager.instance.active_enemies.Add(near.GetComponent<Dorsatra.Roguelike.Enemy_info>());
        UnityHost.SetButton("Change_aim", true);
        UnityHost.Step(1);
        UnityHost.SetButton("Change_aim", false);
        // Pad input after the toggle puts the checker back on the pad. There the gauntlet's
        // auto-aim direction and facing must point at near within 0.01.
        UnityHost.SetAxis("Player1_Horizontal", 1f);
        UnityHost.Step(2);
        UnityHost.SetAxis("Player1_Horizontal", 0f);
        UnityHost.Run(0.3f);
        Assert.Equal(Auto_aim_mode.Full, ES3.Load<Auto_aim_mode>("Auto_aim_mode"));
        var gauntlet = player.GetComponentInChildren<Gauntlet_input_changer>();
        Assert.Equal(Input_type.GamePad, checker.current_input);
        Vector3 toNear = (near.transform.position - player.transform.position).normalized;
        Assert.InRange(Vector3.Distance(gauntlet.auto_aim_dir, toNear), 0f, 0.01f);
        Assert.InRange(Vector3.Distance(gauntlet.transform.right, toNear), 0f, 0.01f);

        // and off again: the gun's aim goes back to the mouse with its reticle
        UnityHost.SetButton("Change_aim", true);
        UnityHost.Step(1);
        UnityHost.SetButton("Change_aim", false);
        UnityHost.Run(0.3f);
        Assert.Equal(Auto_aim_mode.None, ES3.Load<Auto_aim_mode>("Auto_aim_mode"));
        PlayerRun.NoErrors();
    }
}
