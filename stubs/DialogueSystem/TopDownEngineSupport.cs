// Stand-in for PixelCrushers' TopDown Engine support (pausing the TopDown Engine during conversations), written from the game's calls (not the vendor's code).
using System.Collections;
using UnityEngine;
using MoreMountains.Tools;
using MoreMountains.TopDownEngine;

namespace PixelCrushers.DialogueSystem.TopDownEngineSupport
{
    public class PauseTopDownDuringConversations : MonoBehaviour
    {
        public bool pauseDuringConversations = true;
        public bool disableInputDuringConversations = true;
        protected int pauseDepth;
        protected bool prevSendNavEvents;

        protected virtual void OnConversationStart(Transform actor) { Pause(); }
        protected virtual void OnConversationEnd(Transform actor) { Unpause(); }

        public virtual void Pause()
        {
            if (pauseDepth == 0)
            {
                if (pauseDuringConversations) TopDownEngineEvent.Trigger(TopDownEngineEventTypes.Pause, null);
                if (disableInputDuringConversations) { SetTopDownInput(false); SetAllPlayersComponents(false); }
            }
            pauseDepth++;
        }

        public virtual void Unpause()
        {
            if (pauseDepth <= 0) return;
            pauseDepth--;
            if (pauseDepth == 0)
            {
                if (pauseDuringConversations) TopDownEngineEvent.Trigger(TopDownEngineEventTypes.UnPause, null);
                if (disableInputDuringConversations) { SetTopDownInput(true); SetAllPlayersComponents(true); }
            }
        }

        protected virtual void SetTopDownInput(bool value)
        {
            foreach (var input in FindObjectsOfType<InputManager>()) input.InputDetectionActive = value;
        }

        protected virtual void SetAllPlayersComponents(bool value)
        {
            var level = MMSingleton<LevelManager>.Instance;
            if (level == null || level.Players == null) return;
            foreach (Character player in level.Players)
            {
                if (player == null) continue;
                if (value) player.UnFreeze(); else player.Freeze();
                var pause = player.FindAbility<CharacterPause>();
                if (pause != null) { if (value) pause.UnPauseCharacter(); else pause.PauseCharacter(); }
                PermitAbility<CharacterMovement>(player, value);
                PermitAbility<CharacterHandleWeapon>(player, value);
                if (!value) StartCoroutine(StopAnimators());
            }
        }

        protected virtual void PermitAbility<T>(Character player, bool value) where T : CharacterAbility
        {
            foreach (var ability in player.GetComponents<T>()) ability.PermitAbility(value);
        }

        protected virtual IEnumerator StopAnimators()
        {
            yield return null;
            var level = MMSingleton<LevelManager>.Instance;
            if (level == null || level.Players == null) yield break;
            foreach (Character player in level.Players)
                if (player != null && player.MovementState != null) player.MovementState.ChangeState(CharacterStates.MovementStates.Idle);
        }
    }

    public class UseOnButtonActivated : ButtonActivated
    {
        public bool CanActivate = true;
        public int activations { get; private set; }

        public override void TriggerButtonAction()
        {
            if (!CanActivate || !Activable) return;
            activations++;
            base.TriggerButtonAction();
            foreach (var mb in GetComponents<MonoBehaviour>())
            {
                var m = mb == null ? null : mb.GetType().GetMethod("OnUse", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic, null, new[] { typeof(Transform) }, null);
                if (m != null) m.Invoke(mb, new object[] { transform });
            }
        }
    }
}
