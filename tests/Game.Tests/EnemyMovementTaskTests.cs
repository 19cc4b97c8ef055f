/*
 * Runs each enemy movement task in a tree built by EnemySupport and checks where the enemy ends up
 * and with what status. Most cases use a one-shot tree; wander uses a repeating one, so a new run
 * follows right after one ends. Expected positions follow from where the player is placed and from
 * the detect radius of 3 and the speed of 4 that EnemySupport.Enemy sets. The shared check after
 * the switch requires that the host logged no exception.
 */
using System.Linq;
using Dorsatra.Roguelike;
using Dorsatra.Roguelike.BehaviorTree;
using MoreMountains.Tools;
using MoreMountains.TopDownEngine;
using NodeCanvas.BehaviourTrees;
using NodeCanvas.Framework;
using UnityEngine;
using Xunit;

// Each movement task, run by the enemy's tree, moves the enemy as named and ends as its code says.
public class EnemyMovementTaskTests
{
    [Theory]
    [InlineData("towards")]
    [InlineData("away")]
    [InlineData("random")]
    [InlineData("wander")]
    [InlineData("switch")]
    [InlineData("teleport")]
    [InlineData("exit")]
    public void Movement_task_moves_the_enemy_and_ends_as_its_code_says(string task)
    {
        switch (task)
        {
            case "towards":
            {
                // The player is at (10,0,0) and the enemy at the origin, so the enemy walks along
                // x.
                EnemySupport.World(new Vector3(10, 0, 0));
                var enemy = EnemySupport.Enemy(Vector3.zero);
                var tree = EnemySupport.Run(enemy, new Action_enemy_move_towards_2D { MinimumDistance = 1f });
                UnityHost.Run(1f);
                Assert.Equal(Status.Running, tree.lastStatus);
                Assert.True(enemy.transform.position.x > 1f, "towards: " + enemy.transform.position);
                UnityHost.RunUntil(() => !tree.isRunning, 5f);
                Assert.Equal(Status.Failure, tree.lastStatus);                 // the player came within its detect radius
                // The enemy stops around x 7, three short of the player at 10, which matches the
                // detect radius of 3.
                Assert.InRange(enemy.transform.position.x, 6.5f, 7.6f);
                Assert.Equal(0f, enemy.transform.position.y, 2);
                break;
            }
            case "away":
            {
                // The player is at the origin and the enemy at (2,0,0). The task fails once the
                // enemy is more than MaximumDistance 5 away.
                EnemySupport.World(Vector3.zero);
                var enemy = EnemySupport.Enemy(new Vector3(2, 0, 0));
                var tree = EnemySupport.Run(enemy, new Action_enemy_move_away_2D { MaximumDistance = 5f });
                UnityHost.RunUntil(() => !tree.isRunning, 5f);
                Assert.Equal(Status.Failure, tree.lastStatus);                 // out of its maximum distance
                Assert.True((enemy.transform.position - EnemySupport.Player.transform.position).magnitude > 5f && enemy.transform.position.x > 2f, "away: " + enemy.transform.position);
                // Allows a second for the enemy to come to rest before its stop position is taken.
                UnityHost.Run(1f);
                var stop = enemy.transform.position;
                UnityHost.Run(0.5f);
                Assert.True((enemy.transform.position - stop).magnitude < 0.05f);  // stopped on its end
                break;
            }
            case "random":
            {
                EnemySupport.World(new Vector3(8, 8, 0));
                var enemy = EnemySupport.Enemy(Vector3.zero);
                // Both direction bounds run from (0.5,0.5) to (1,1), so each move goes up and to
                // the right.
                var tree = EnemySupport.Run(enemy, new Action_enemy_move_random_2D
                    { moveTime = 1f, intervalTime = 0.5f, MinimumRandomDirection = new Vector2(0.5f, 0.5f), MaximumRandomDirection = Vector2.one });
                UnityHost.Run(0.4f);
                Assert.Equal(Vector3.zero, enemy.transform.position);          // it starts with a rest
                // By 1.4 s the move has begun, so both coordinates pass 0.5.
                UnityHost.Run(1f);
                Assert.True(enemy.transform.position.x > 0.5f && enemy.transform.position.y > 0.5f, "random: " + enemy.transform.position);
                Assert.Equal(Status.Running, tree.lastStatus);                 // it wanders until the tree stops it
                break;
            }
            case "wander":
            {
                EnemySupport.World(new Vector3(8, 8, 0));
                var enemy = EnemySupport.Enemy(Vector3.zero, nav: true);
                // Wander needs nav, and the tree repeats, so a new run starts as soon as one
                // fails.
                var tree = EnemySupport.Tree(enemy, true, new ActionNode(new Action_period_wander { minWanderDistance = 4f, maxWanderDistance = 6f, move_time = 1f, rest_time = 1f }));
                UnityHost.Step(2);
                var nav = enemy.GetComponent<PolyNavAgent_with_TopDownEngine>();
                Assert.True(nav.hasPath);
                // The first point of the active path; the accepted range of 2 to 6.2 is looser
                // than the 4 to 6 wander distances.
                Vector2 goal = nav.activePath[0];
                Assert.InRange(goal.magnitude, 2f, 6.2f);
                UnityHost.Run(0.9f);
                Assert.True(((Vector2)enemy.transform.position).magnitude > 1f, "wander: " + enemy.transform.position);
                // At 1.1 s, move_time 1 is over; the task has failed and the path is cleared.
                UnityHost.Run(0.2f);
                Assert.Equal(Status.Failure, tree.lastStatus);                 // its move time is over
                Assert.False(nav.hasPath);
                var rest = enemy.transform.position;
                UnityHost.Run(0.5f);
                Assert.True((enemy.transform.position - rest).magnitude < 0.5f); // resting: a new run ends at once
                break;
            }
            case "switch":
            {
                EnemySupport.World(new Vector3(8, 8, 0));
                var enemy = EnemySupport.Enemy(Vector3.zero, nav: true);
                var point = new GameObject("Switch_point"); point.transform.position = new Vector3(3, 4, 0);
                // The point is bound by name through switch_target, so moving that same object
                // changes the next run's target.
                EnemySupport.Var(enemy, "switch_target", point);
                var tree = EnemySupport.Run(enemy, new Action_switch_movement { targetObject = EnemySupport.Bind<GameObject>("switch_target"), move_time = 4f });
                // The point at (3,4) is 5 from the origin, well inside move_time 4 at a speed of
                // 4.
                UnityHost.RunUntil(() => !tree.isRunning, 4f);
                Assert.Equal(Status.Success, tree.lastStatus);                 // reached its point
                Assert.True((enemy.transform.position - point.transform.position).magnitude < 0.3f, "switch: " + enemy.transform.position);

                point.transform.position = new Vector3(25, 0, 0);              // too far for its move time
                // At a speed of 4, 25 units takes over 6 s, far beyond move_time 1, so this run
                // fails.
                tree = EnemySupport.Run(enemy, new Action_switch_movement { targetObject = EnemySupport.Bind<GameObject>("switch_target"), move_time = 1f });
                UnityHost.RunUntil(() => !tree.isRunning, 3f);
                Assert.Equal(Status.Failure, tree.lastStatus);
                break;
            }
            case "teleport":
            {
                // Both offsets are (2,0,0), so the spot is fixed: the player's (8,3,0) plus 2 on x
                // gives (10,3,0).
                EnemySupport.World(new Vector3(8, 3, 0));
                var enemy = EnemySupport.Enemy(Vector3.zero);
                enemy.GetComponent<AIBrain>().Target = EnemySupport.Player.transform;
                // can_shoot starts false; the check at 0.5 s expects the task to have set it true.
                EnemySupport.Var(enemy, "can_shoot", false);
                var tree = EnemySupport.Run(enemy, new Action_teleport_movement
                    { minimum_offset = new Vector3(2, 0, 0), maximum_offset = new Vector3(2, 0, 0), move_time = 0.5f, teleport_ready_time = 0.5f,
                      teleport_end_time = 0.5f, move_interval = 2f, shoot_delay = 1f, isCanShoot = EnemySupport.Bind<bool>("can_shoot") });
                UnityHost.Run(0.5f);
                Assert.Equal(Vector3.zero, enemy.transform.position);
                Assert.False(enemy.GetComponent<Collider2D>().enabled);         // vanished while it gets ready
                Assert.True(enemy.GetComponent<Blackboard>().GetVariableValue<bool>("can_shoot"));
                UnityHost.RunUntil(() => !tree.isRunning, 3f);
                Assert.Equal(Status.Success, tree.lastStatus);
                Assert.Equal(new Vector3(10, 3, 0), enemy.transform.position);   // beside the player
                Assert.True(enemy.GetComponent<Collider2D>().enabled);
                break;
            }
            case "exit":
            {
                // Turning its nav agent off stops the enemy's own tree (the agent's OnDisable), which interrupts the task:
                // its OnStop puts the enemy back in its pool at once (the rest of OnExecute then still sets the Obstacles layer).
                EnemySupport.World(new Vector3(8, 8, 0));
                // The enemy gets an MMPoolableObject before it is activated.
                var enemy = EnemySupport.Enemy(Vector3.zero, nav: true, extra: go => go.AddComponent<MMPoolableObject>());
                var tree = EnemySupport.Run(enemy, new Acton_exit_move { offset = 50f });
                // Two frames later the tree has stopped, the enemy is inactive and its nav agent
                // is enabled again.
                UnityHost.Step(2);
                Assert.False(tree.isRunning);
                Assert.False(enemy.activeSelf);
                Assert.True(enemy.GetComponent<PolyNavAgent_with_TopDownEngine>().enabled);
                break;
            }
        }
        Assert.Empty(UnityHost.Exceptions);
    }
}
