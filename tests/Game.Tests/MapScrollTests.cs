using System;
using System.IO;
using System.Linq;
using Dorsatra.Roguelike;
using Dorsatra.Roguelike.TopDown_Custom;
using UnityEngine;
using Xunit;

// Job 4: map scrolling and boundaries on the Parasol run (example/Scenes.cs) — loop boundaries, scrolling tiles, enemies brought back near the player.
public class MapScrollTests : IDisposable
{
    readonly string dataPath = Path.Combine(Path.GetTempPath(), "map_scroll_" + Guid.NewGuid().ToString("N"));

    public MapScrollTests() { TestWorld.Reset(); Directory.CreateDirectory(dataPath); }
    public void Dispose()
    {
        UnityHost.Reset();
        Settings_static_data.lang = ""; Steam_complete_manager.is_logined = false; Steam_complete_manager.save_file_name = "";
        try { Directory.Delete(dataPath, true); } catch (IOException) { }
    }

    static Loop_map_boundary Boundary(Loop_boundary_type type, Vector3 at, Vector2 size)
    {
        Loop_map_boundary b = null;
        UnityHost.Batch(() =>
        {
            var g = new GameObject(type + "_boundary");
            g.transform.position = at;
            var box = g.AddComponent<BoxCollider2D>(); box.size = size; box.isTrigger = true;
            b = g.AddComponent<Loop_map_boundary>();
            b.boundary_type = type; b.offset = 2f; b.recognize_interval = 0.2f;
            b.target_layer = LayerMask.GetMask("Player", "Enemies");
        });
        return b;
    }

    [Fact]
    public void Boundaries_and_scrolling_keep_the_player_and_the_enemies_inside_the_map()
    {
        Session.PressStart(Session.BootTitle(dataPath), "Parasol");
        var gm = (Closed_map_game_manager)Infinity_mode_game_manager.instance;
        var player = TopDown_custom_myCharacter.instance;
        var watch = new Watcher(s => { });
        watch.Shoot = false;
        watch.StopWhen = () => gm.active_enemies.Count(e => e.gameObject.activeInHierarchy) >= 2;
        watch.Play(30f);
        UnityHost.RunUntil(() => ES3.Load<bool>("Is_seen_tutorial") && !PixelCrushers.DialogueSystem.DialogueManager.isConversationActive && Time.timeScale > 0.99f, 10f);   // the tutorial talk pauses the run
        player.Freeze();                                    // held still: only the map's own code moves it now

        // loop boundaries: walking into one edge puts the player just inside the opposite edge
        Boundary(Loop_boundary_type.Left, new Vector3(-40, 0), new Vector2(2, 80));
        Boundary(Loop_boundary_type.Right, new Vector3(40, 0), new Vector2(2, 80));
        Boundary(Loop_boundary_type.Up, new Vector3(0, 40), new Vector2(80, 2));
        Boundary(Loop_boundary_type.Down, new Vector3(0, -40), new Vector2(80, 2));
        UnityHost.Run(0.5f);
        player.transform.position = new Vector3(40, 5, 0);
        UnityHost.Step(3);
        Assert.Equal(-38f, player.transform.position.x, 1);
        Assert.Equal(5f, player.transform.position.y, 1);
        UnityHost.Run(0.5f);
        player.transform.position = new Vector3(3, -40, 0);
        UnityHost.Step(3);
        Assert.Equal(38f, player.transform.position.y, 1);

        // scrolling tiles follow the player; the nav map is rebuilt around it
        Scroll_map_manager scroll = null;
        Transform tile = null;
        UnityHost.Batch(() =>
        {
            tile = new GameObject("Tile").transform;
            var nav = UnityEngine.Object.FindObjectOfType<PolyNav.PolyNav2D>();
            nav.gameObject.AddComponent<BoxCollider2D>().isTrigger = true;   // the nav area (not a wall)
            scroll = new GameObject("Scroll_map_manager").AddComponent<Scroll_map_manager>();
            scroll.tiles = new[] { tile }; scroll.poly_nav = nav.transform;
            scroll.tile_check_distance = 30f; scroll.tile_move_distance = 60f; scroll.update_map_interval = 1f;
            scroll.is_scroll_enemy = false;
        });
        player.transform.position = new Vector3(0, 0, 0);
        UnityHost.Step();
        Assert.Equal(Vector3.zero, tile.position);
        player.transform.position = new Vector3(35, -31, 0);
        UnityHost.Step();
        Assert.Equal(new Vector3(60, -60, 0), tile.position);
        UnityHost.Run(1.2f);
        Assert.Equal((Vector2)player.transform.position, (Vector2)UnityEngine.Object.FindObjectOfType<PolyNav.PolyNav2D>().transform.position);
        Assert.Equal(new Vector2(100, 100), UnityEngine.Object.FindObjectOfType<PolyNav.PolyNav2D>().GetComponent<BoxCollider2D>().size);

        // the closed map's scroll manager brings an enemy that strayed too far back around the player
        var enemy = gm.active_enemies.First(e => e.gameObject.activeInHierarchy && e.type != Enemy_tag.Boss);
        GameObject closed = null;
        UnityHost.Batch(() => closed = new GameObject("Closed_map_scroll_manager", typeof(Closed_map_scroll_manager)));
        UnityHost.Step();
        enemy.transform.position = player.transform.position + new Vector3(-60, 45, 0);
        UnityHost.Run(0.3f);
        Assert.True(Vector3.Distance(enemy.transform.position, player.transform.position) < 20f);

        // the open maps' scroll manager does the same for an enemy that left the camera's view
        closed.SetActive(false);
        scroll.is_scroll_enemy = true;
        enemy.transform.position = player.transform.position + new Vector3(-60, -45, 0);
        UnityHost.Step(2);
        Assert.True(Vector3.Distance(enemy.transform.position, player.transform.position) < 20f);
        Assert.Empty(UnityHost.Exceptions);
    }
}
