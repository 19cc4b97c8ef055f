/*
 * Tests for the bullet micro-actions, each of which eases one bullet property toward a target over
 * a set duration. Every check starts from a fresh bullet made by NewBullet. Play then drives the
 * action with fixed time steps, and the test reads the value half-way through and again at the
 * end. The cases cover alpha, colour replace and overlay, and the two curve-time setters. They
 * also cover local and global rotation, where the bullet turns through the smaller arc.
 */
using BulletPro;
using UnityEngine;
using Xunit;

public class FormationMicroActionTests
{
    static Bullet NewBullet()
    {
        // The world is reset before each bullet is made, so no bullet, renderer colour or
        // transform carries over from an earlier case.
        TestWorld.Reset();
        return new GameObject("Bullet").AddComponent<Bullet>();
    }

    static void Play(MicroActionBase action, float seconds, float dt = 0.1f)
    {
        // The 1e-4 margin absorbs float drift in t. For 0.5 s at 0.1 s, t reaches about 0.4999999
        // after five updates, and without the margin that would trigger a sixth update.
        for (float t = 0; t < seconds - 1e-4f; t += dt) action.Update(dt);
    }

    [Fact]
    public void Micro_actions_set_alpha_colour_curves_and_rotation_over_their_time()
    {
        var b = NewBullet();
        b.moduleRenderer.startColor = new Color(0.2f, 0.4f, 0.6f, 1f);
        // Alpha goes from 1 toward 0.2 over 1 s. After 0.5 s it is 1 + (0.2 - 1) * 0.5 = 0.6,
        // while the green channel stays at 0.4.
        var alpha = new MicroActionAlphaSet(b, 1f, null, 0.2f);
        Play(alpha, 0.5f);
        Assert.Equal(0.6f, b.moduleRenderer.startColor.a, 3);
        Assert.Equal(0.4f, b.moduleRenderer.startColor.g, 3);
        Play(alpha, 0.5f);
        Assert.True(alpha.isDone);
        Assert.Equal(0.2f, b.moduleRenderer.startColor.a, 3);
        Play(new MicroActionAlphaSet(b, 0.5f, null, 1.7f), 0.5f);           // an alpha above 1 is clamped
        Assert.Equal(1f, b.moduleRenderer.startColor.a, 3);

        b = NewBullet();
        b.moduleRenderer.startColor = Color.blue;
        var replace = new MicroActionColorReplace(b, 2f, null, Color.red);
        Play(replace, 1f);
        // Blue to red over 2 s, checked after 1 s, is half-way, giving (0.5, 0, 0.5). Comparing
        // ToString strings rounds the components, so tiny float noise is tolerated.
        Assert.Equal(new Color(0.5f, 0f, 0.5f, 1f).ToString(), b.moduleRenderer.startColor.ToString());
        Play(replace, 1f);
        Assert.Equal(Color.red.ToString(), b.moduleRenderer.startColor.ToString());

        b = NewBullet();
        b.moduleRenderer.startColor = Color.blue;
        // Overlaying red at alpha 0.5 on blue gives the same half mix as the replace above, and
        // the bullet's own alpha stays at 1.
        Play(new MicroActionColorOverlay(b, 1f, null, new Color(1f, 0f, 0f, 0.5f)), 1f);
        Assert.Equal(new Color(0.5f, 0f, 0.5f, 1f).ToString(), b.moduleRenderer.startColor.ToString());

        b = NewBullet();
        b.moduleMovement.speedOverLifetime.period = 4f;
        b.moduleMovement.speedOverLifetime.timeSinceLive = 1f;
        // With period 4 and timeSinceLive 1, the ratio starts at 0.25. Half-way to 0.75 it is 0.5,
        // and the end ratio of 0.75 means timeSinceLive 3 (0.75 * 4).
        var ratio = new MicroActionCurveRatioSet(b, 1f, null, 0.75f, PatternCurveType.Speed);
        Play(ratio, 0.5f);
        Assert.Equal(0.5f, b.moduleMovement.speedOverLifetime.GetRatio(), 3);
        Play(ratio, 0.5f);
        Assert.Equal(3f, b.moduleMovement.speedOverLifetime.timeSinceLive, 3);
        // Only the curve named by PatternCurveType.Speed moves, so the alpha curve is still at
        // zero.
        Assert.Equal(0f, b.moduleRenderer.alphaOverLifetime.timeSinceLive);

        // The raw setter writes time in seconds rather than as a ratio of the period. It touches
        // only the alpha curve, so the speed curve keeps its 3.
        var raw = new MicroActionCurveRawTimeSet(b, 1f, null, 5f, PatternCurveType.Alpha);
        Play(raw, 1f);
        Assert.Equal(5f, b.moduleRenderer.alphaOverLifetime.timeSinceLive, 3);
        Assert.Equal(3f, b.moduleMovement.speedOverLifetime.timeSinceLive, 3);
    }

    [Fact]
    public void Rotation_micro_actions_turn_the_short_way_round()
    {
        var b = NewBullet();
        b.transform.localEulerAngles = new Vector3(0, 0, 350f);
        // From 350 to 10 the short way is +20 degrees, so half-way is 0/360. That is why the
        // half-way check accepts values just above 0 or just below 360.
        var local = new MicroActionRotationSetLocal(b, 1f, null, 10f);
        Play(local, 0.5f);
        float half = Mathf.Repeat(b.transform.localEulerAngles.z, 360f);
        Assert.True(half < 0.01f || half > 359.99f, "half-way angle " + half);
        Play(local, 0.5f);
        Assert.Equal(10f, Mathf.Repeat(b.transform.localEulerAngles.z, 360f), 2);

        b = NewBullet();
        var parent = new GameObject("Emitter").transform;
        parent.eulerAngles = new Vector3(0, 0, 90f);
        b.transform.SetParent(parent, false);
        // The parent sits at 90 and the global target of -45 equals 315. The shorter turn is -135,
        // so half-way is 90 - 67.5 = 22.5. At the end the local angle is 315 - 90 = 225.
        var global = new MicroActionRotationSetGlobal(b, 1f, null, -45f);
        Play(global, 0.5f);
        Assert.Equal(22.5f, Mathf.Repeat(b.transform.eulerAngles.z, 360f), 2);
        Play(global, 0.5f);
        Assert.Equal(315f, Mathf.Repeat(b.transform.eulerAngles.z, 360f), 2);
        Assert.Equal(225f, Mathf.Repeat(b.transform.localEulerAngles.z, 360f), 2);
    }
}
