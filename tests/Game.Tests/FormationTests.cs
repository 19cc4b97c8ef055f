/*
 * Tests for ship formations. Ship builds identical ships with max speed 6 and a flat turning
 * curve, and each starts stopped so it moves only when told. A leader starts a formation and the
 * others join it, each getting a slot offset from the formation's spacing settings. The leader's
 * speed and firing then pace the members. A ring formation puts its member into orbit, joining a
 * null formation is refused with a log line, and changing the type reassigns the offsets and
 * moving type.
 */
using System.Linq;
using PrirovexGames;
using UnityEngine;
using Xunit;

public class FormationTests
{
    static SpaceshipAI Ship(string name, Vector3 at)
    {
        SpaceshipAI ship = null;
        UnityHost.Batch(() =>
        {
            var go = new GameObject(name);
            go.transform.position = at;
            var acc = go.AddComponent<Acceleration>();
            acc.maxSpeed = 6f; acc.accelerationRate = 4f; acc.brakingRate = 20f;
            ship = go.AddComponent<SpaceshipAI>();
            ship.acceleration = acc;
            ship.weapons = new[] { go.AddComponent<Weapon>() };
            // A curve that is 1 at both ends keeps the turning ease constant over the whole turn.
            ship.turningEase = new AnimationCurve(new Keyframe(0, 1), new Keyframe(1, 1));
            ship.minTurnAngle = 180f; ship.maxTurnAngle = 270f;
            ship.movingType = SpaceshipAI.MovingType.Stopped;
        });
        return ship;
    }

    [Fact]
    public void Wingmen_take_their_places_in_a_V_and_fly_with_the_leader()
    {
        TestWorld.Reset();
        var leader = Ship("Leader", Vector3.zero);
        var left = Ship("Left", new Vector3(-6f, -8f, 0));
        var right = Ship("Right", new Vector3(7f, -9f, 0));
        leader.shouldAttack = true; leader.startAttackingDistance = 12f; leader.stopAttackingDistance = 1f;
        UnityHost.Step();                                   // Start runs on every ship

        leader.StartFormation(Formation.Type.V);
        var formation = leader.formation;
        left.JoinFormation(formation);
        right.JoinFormation(formation);
        // Spacing 2 and depth 2 place the left member at (-2, -2) and the right at (2, -2). Both
        // are behind the leader and on either side of it.
        formation.FormationFlyingDistance = 2f;
        formation.FormationDepth = 2f;
        Assert.Equal(new Vector3(-2f, -2f, 0), left.followingOffset);
        Assert.Equal(new Vector3(2f, -2f, 0), right.followingOffset);
        Assert.Equal(Formation.State.CatchingUp, formation.state);

        leader.ChangeFlyingStyle(SpaceshipAI.MovingType.MoveToPosition, new Vector3(0, 60f, 0));
        left.StartFollowingTarget(leader.transform);
        right.StartFollowingTarget(leader.transform);
        // While the state is CatchingUp the leader aims for 0.75 of max speed, which is 0.75 * 6 =
        // 4.5.
        Assert.Equal(0.75f * 6f, leader.acceleration.targetSpeed, 3);   // the leader slows while the others catch up

        // The wait stops as soon as every member is in place. By then the slowed leader has not
        // reached y 40 and is still far from its goal at y 60, so it has not fired.
        UnityHost.RunUntil(() => formation.inFormation, 20f);
        Assert.True(left.inPosition && right.inPosition, "wingmen not in place");
        Assert.True(leader.transform.position.y < 40f);
        Assert.False(leader.weapons[0].firing);

        var goal = new Vector3(20f, 60f, 0);
        leader.ChangeFlyingStyle(SpaceshipAI.MovingType.MoveToPosition, goal);
        // Once the formation is complete, a new move order restores the full target speed of 6.
        Assert.Equal(6f, leader.acceleration.targetSpeed, 3);           // in formation: full speed again
        UnityHost.RunUntil(() => leader.weapons[0].firing, 20f);        // in range: the leader fires and so do the ships in place
        Assert.True(left.weapons[0].firing && right.weapons[0].firing);
        // Firing began within startAttackingDistance (12) of the goal, so the leader must be
        // closer than that when the wait ends.
        Assert.True((leader.transform.position - goal).magnitude < 12f);
        UnityHost.RunUntil(() => leader.acceleration.currentSpeed == 0f, 30f);
        Assert.True((leader.transform.position - goal).magnitude < 1f, "leader stopped at " + leader.transform.position);
        foreach (var s in new[] { left, right })
        {
            // Each slot is the follower's offset turned into world space by the leader's
            // transform. Followers must sit within 0.01 of their slot and match the leader's
            // heading.
            Vector3 slot = leader.transform.TransformPoint(s.followingOffset);
            Assert.True((s.transform.position - slot).magnitude < 0.01f, s.name + " off its slot");
            Assert.Equal(leader.transform.eulerAngles.z, s.transform.eulerAngles.z, 2);
        }
        Assert.Empty(UnityHost.Exceptions);
    }

    [Fact]
    public void Ring_members_orbit_and_a_missing_formation_is_refused()
    {
        TestWorld.Reset();
        var leader = Ship("Leader", Vector3.zero);
        var guard = Ship("Guard", new Vector3(3f, 0, 0));
        var stray = Ship("Stray", new Vector3(9f, 9f, 0));
        UnityHost.Step();

        leader.StartFormation(Formation.Type.RingOfProtection);
        // Joining with the true flag puts the guard straight into orbit and marks it in position,
        // without any catching up.
        guard.JoinFormation(leader.formation, true);
        Assert.Equal(SpaceshipAI.MovingType.OrbitPosition, guard.movingType);
        Assert.True(guard.inPosition);

        // A null formation only logs the message, so the stray stays unassigned. The member count
        // of 2 is the leader plus the guard.
        stray.JoinFormation(null);
        Assert.Contains(UnityHost.Log, l => l.Contains("Trying to add to a non existant formation!"));
        Assert.Null(stray.formation);
        Assert.Equal(2, leader.formation.members.Count);

        leader.formation.ChangeFormation(Formation.Type.Line, true);
        leader.formation.FormationDepth = 3f;
        // In a Line, depth 3 puts the single member straight behind the leader at (0, -3, 0). It
        // switches from orbiting to following the target.
        Assert.Equal(new Vector3(0, -3f, 0), guard.followingOffset);
        Assert.Equal(SpaceshipAI.MovingType.FollowTarget, guard.movingType);
    }
}
