using MoreMountains.TopDownEngine;
using PixelCrushers.DialogueSystem;
using UnityEngine;
using Dorsatra.Roguelike.TopDown_Custom;
using Xunit;

public class BossMoreParasolimeTests
{
    // Her death event (the health's OnDeath calls Death_anim_player on her model): the death animation that fits the run,
    // the camera left on where she fell, and the clear effect after its delay.
    [Theory]
    [InlineData(3, false, "Dead", 0.5f)]
    [InlineData(6, true, "Dead_and_change", 7.5f)]           // level 6 with the golden parasol quest on: she changes
    [InlineData(15, false, "DeadAdam", 0f)]                  // level 15: Adam takes over, no clear effect
    public void Parasolime_death_plays_the_animation_the_run_calls_for_and_turns_on_its_clear_effect(int level, bool goldParasol, string trigger, float effectDelay)
    {
        var run = BossWorld.Run(level);
        if (goldParasol) ES3.Save("Get_secret_parasol", QuestState.Active);
        Parasolime_script slime = null;
        var boss = BossWorld.Boss("Parasolime", 3000, new Vector3(2, 5), go =>
        {
            var model = go.transform.Find("Model").gameObject;
            slime = model.AddComponent<Parasolime_script>();
            slime.anim = model.GetComponent<Animator>();
            slime.health = go.GetComponent<Health>();
            slime.continue_go = FlowWorld.Child(model, "Continue"); slime.continue_go.SetActive(false);
            slime.success_go = FlowWorld.Child(model, "Success"); slime.success_go.SetActive(false);
            FlowWorld.Ui<MoreMountains.Feedbacks.MMFeedbacks>(go.transform.Find("Feedbacks").gameObject, "DeathFeedback");
            FlowWorld.Ui<MoreMountains.Feedbacks.MMFeedbacks>(go.transform.Find("Feedbacks").gameObject, "Howling");
            go.GetComponent<TopDown_custom_health>().is_boss_health = true;
            go.GetComponent<Health>().OnDeath += slime.Death_anim_player;
        });
        BossWorld.Enter(run.manager, boss);
        boss.GetComponent<Dorsatra.Roguelike.PolyNavAgent_with_TopDownEngine>().isCanMove = false;
        UnityHost.Step(2);
        slime.health.DisableModelOnDeath = false;                          // as her boss wave leaves her (Closed_map_game_manager.Boss_spawn):
        slime.health.DelayBeforeDestruction = goldParasol ? 18f : 10f;     // the body stays (18 s for the golden parasol change)
        slime.anim.SetTrigger("Predation_ready");

        BossWorld.Kill(boss);
        Assert.True(UnityHost.Exceptions.Count == 0, BossWorld.Errors());
        Assert.True(slime.anim.__IsTriggerSet(trigger));
        Assert.False(slime.anim.__IsTriggerSet("Predation_ready"));          // her pattern triggers are cleared
        var vcam = Object.FindObjectOfType<Cinemachine.CinemachineVirtualCamera>();
        if (level == 15)
        {
            Assert.Equal(4.5f, slime.health.DelayBeforeDestruction);
            Assert.Null(vcam.Follow);
            UnityHost.Run(1f);
            Assert.False(slime.continue_go.activeSelf || slime.success_go.activeSelf);
            return;
        }
        Assert.Equal(new Vector3(2, 5), vcam.Follow.position);                 // the camera stays on where she fell
        var effect = goldParasol ? slime.success_go : slime.continue_go;
        Assert.Null(effect.transform.parent);
        UnityHost.Run(effectDelay - 0.1f);
        Assert.False(effect.activeSelf);
        UnityHost.Run(0.2f);
        Assert.True(effect.activeSelf);
        Assert.False((goldParasol ? slime.continue_go : slime.success_go).activeSelf);
        Assert.True(UnityHost.Exceptions.Count == 0, BossWorld.Errors());
    }
}
