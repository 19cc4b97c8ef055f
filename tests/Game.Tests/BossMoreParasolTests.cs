using PixelCrushers.DialogueSystem;
using UnityEngine;
using Xunit;

public class BossMoreParasolimeTests
{
    // Her death event (the prefab's death event calls Death_anim_player on her model): the death animation that fits the run,
    // the camera left on where she fell, and the clear effect after its delay.
    [Theory]
    [InlineData(3, false, "Dead", 0.5f)]
    [InlineData(6, true, "Dead_and_change", 7.5f)]           // level 6 with the golden parasol quest on: she changes
    [InlineData(15, false, "DeadAdam", 0f)]                  // level 15: Adam takes over, no clear effect
    public void Parasolime_death_plays_the_animation_the_run_calls_for_and_turns_on_its_clear_effect(int level, bool goldParasol, string trigger, float effectDelay)
    {
        // The hook saves the quest as active only for the golden parasol case, before the wave
        // spawns her.
        var boss = ParasolBoss.Wave("Parasolime", level, () => { if (goldParasol) ES3.Save("Get_secret_parasol", QuestState.Active); });
        var slime = boss.GetComponentInChildren<Parasolime_script>();
        ParasolBoss.Intro(boss);
        // The delay keeps her body up long enough for the death acting: 18 s when she changes, 8 s
        // otherwise.
        Assert.Equal(goldParasol ? 18f : 8f, slime.health.DelayBeforeDestruction);   // her boss wave keeps the body up
        // Set first so the death can be shown to clear pattern triggers.
        slime.anim.SetTrigger("Predation_ready");
        var at = boss.transform.position;
        var vcam = Object.FindObjectOfType<Cinemachine.CinemachineVirtualCamera>();
        var follow = vcam.Follow;

        BossWorld.Kill(boss.gameObject);
        Assert.True(UnityHost.Exceptions.Count == 0, BossWorld.Errors());
        Assert.False(boss.GetComponent<NodeCanvas.BehaviourTrees.BehaviourTreeOwner>().graph.isRunning);   // BossDieActing stops her tree
        Assert.True(slime.anim.__IsTriggerSet(trigger));
        Assert.False(slime.anim.__IsTriggerSet("Predation_ready"));          // her pattern triggers are cleared
        if (level == 15)
        {
            // Level 15 shortens the delay to 4.5 s.
            Assert.Equal(4.5f, slime.health.DelayBeforeDestruction);
            // Level 15 leaves the camera's target untouched.
            Assert.Same(follow, vcam.Follow);
            UnityHost.Run(1f);
            Assert.False(slime.continue_go.activeSelf || slime.success_go.activeSelf);
            Assert.Contains(DarkTonic.MasterAudio.MasterAudio.PlayedSounds, s => s.soundGroupName == "ADR_crushExplosion");   // and sets off blasts on her model
            return;
        }
        Assert.Equal(at, vcam.Follow.position);                               // the camera stays on where she fell
        var effect = goldParasol ? slime.success_go : slime.continue_go;
        // The effect is detached from her so it outlives her body.
        Assert.Null(effect.transform.parent);
        // The effect must be off 0.1 s before its delay and on 0.1 s after; e.g. at 7.5 it is off
        // at 7.4 and on by 7.6.
        UnityHost.Run(effectDelay - 0.1f);
        Assert.False(effect.activeSelf);
        UnityHost.Run(0.2f);
        Assert.True(effect.activeSelf);
        Assert.False((goldParasol ? slime.continue_go : slime.success_go).activeSelf);
        Assert.True(UnityHost.Exceptions.Count == 0, BossWorld.Errors());
    }
}
