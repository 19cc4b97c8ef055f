using Dorsatra.Roguelike.TopDown_Custom;
using MoreMountains.TopDownEngine;
using UnityEngine;
using Xunit;

public class PlayerMovementTests
{
    static TopDown_custom_myCharacter NewPlayer()
    {
        PlayerSupport.Reset();
        PlayerSupport.World();
        var player = PlayerSupport.Player(Vector3.zero);
        UnityHost.Run(0.5f);
        return player;
    }

    [Fact]
    public void Input_moves_the_player_and_a_dash_goes_further_untouchable_then_recharges()
    {
        var player = NewPlayer();
        int dashStarts = 0;
        player.Delegate_dash_start += p => dashStarts++;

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
        Assert.Equal(0, dash.Cooldown.current_count);
        UnityHost.Step(3);
        Assert.True(dash.invurnerable);
        Assert.True(Physics2D.GetIgnoreLayerCollision(LayerMask.NameToLayer("Enemies"), LayerMask.NameToLayer("Player")));

        UnityHost.RunUntil(() => player.MovementState.CurrentState != CharacterStates.MovementStates.Dashing, 1f);
        Assert.InRange(player.transform.position.x - dash.DashOrigin.x, 2.95f, 3.05f);
        UnityHost.Run(0.6f);
        Assert.True(dash.DashOrigin.x >= walked);
        Assert.False(dash.invurnerable);
        Assert.False(Physics2D.GetIgnoreLayerCollision(LayerMask.NameToLayer("Enemies"), LayerMask.NameToLayer("Player")));
        Assert.Equal(1, dashStarts);

        UnityHost.SetButton("Player1_Dash", true);
        UnityHost.Step(1);
        UnityHost.SetButton("Player1_Dash", false);
        Assert.Equal(1, dashStarts);

        UnityHost.RunUntil(() => dash.Cooldown.Ready(), 4f);
        Assert.Equal(1, dash.Cooldown.current_count);
        Assert.Empty(UnityHost.Exceptions);
    }
}

public class PlayerDashOnMapTests
{
    [Fact]
    public void A_dash_on_the_map_stops_at_the_map_edge()
    {
        PlayerSupport.Reset();
        PlayerSupport.World();
        var map = Object.FindObjectOfType<PolyNav.PolyNav2D>();
        map.boundsCenter = Vector2.zero;
        map.boundsSize = new Vector2(10f, 10f);
        Dash_on_map dash = null;
        UnityHost.Batch(() =>
        {
            var go = new GameObject("Runner");
            go.transform.position = new Vector3(3f, 0f, 0f);
            go.AddComponent<TopDownController2D>();
            go.AddComponent<Character>();
            dash = go.AddComponent<Dash_on_map>();
            dash.DashMode = CharacterDash2D.DashModes.Fixed;
            dash.DashDirection = Vector3.right;
            dash.DashDistance = 5f;
            dash.DashDuration = 0.2f;
        });
        UnityHost.Step(1);
        dash.DashStart();
        UnityHost.Run(0.5f);
        Assert.Equal(5f, dash.transform.position.x, 2);

        dash.transform.position = new Vector3(-3f, 0f, 0f);
        dash.Cooldown.current_count = 1;
        dash.DashStart();
        UnityHost.Run(0.5f);
        Assert.Equal(2f, dash.transform.position.x, 2);
    }
}

public class PlayerInputTests
{
    [Fact]
    public void Device_checker_switches_pad_and_mouse_and_auto_aim_turns_the_gun_to_the_nearest_enemy()
    {
        PlayerSupport.Reset();
        PlayerSupport.World();
        var player = PlayerSupport.Player(Vector3.zero);
        var near = PlayerSupport.Enemy(new Vector3(0f, 4f, 0f), 50);
        PlayerSupport.Enemy(new Vector3(-9f, 0f, 0f), 50);
        UnityHost.Run(0.5f);
        var checker = Input_device_checker.instance;
        var aim = player.myCurrentCustomMainWeapon.GetComponent<MoreMountains.TopDownEngine.WeaponAim2D>();
        Assert.Equal(Input_type.M_K, checker.current_input);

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

        var run = PlayerSupport.RunManager();
        run.active_enemies.Add(near.GetComponent<Dorsatra.Roguelike.Enemy_info>());
        ES3.Save("Auto_aim_mode", Auto_aim_mode.Full);
        run.auto_aim_mode = Auto_aim_mode.Full;
        UnityHost.SetAxis("Player1_Horizontal", 1f);
        UnityHost.Step(2);
        UnityHost.SetAxis("Player1_Horizontal", 0f);
        Infinity_mode_data_manager.Instance.Set_auto_aim(player.gameObject);
        UnityHost.Run(0.3f);
        var gauntlet = player.GetComponentInChildren<Gauntlet_input_changer>();
        Assert.Equal(Input_type.GamePad, checker.current_input);
        Vector3 toNear = (near.transform.position - player.transform.position).normalized;
        Assert.InRange(Vector3.Distance(gauntlet.auto_aim_dir, toNear), 0f, 0.01f);
        Assert.InRange(Vector3.Distance(gauntlet.transform.right, toNear), 0f, 0.01f);
        Assert.Empty(UnityHost.Exceptions);
    }
}
