// Replacement for the TopDown Engine's managers and events (GameManager with is_In_Shop/PlayerReviving, LevelManager, GUIManager, InputManager, TopDownEngineEvent …), written from the game's calls (not the vendor's code).
using System.Collections;
using System.Collections.Generic;
using MoreMountains.Tools;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace MoreMountains.TopDownEngine
{
    public enum TopDownEngineEventTypes { SpawnCharacterStarts, LevelStart, LevelComplete, LevelEnd, Pause, UnPause, PlayerDeath, SpawnComplete, RespawnStarted, RespawnComplete, StarPicked, GameOver, CharacterSwap, CharacterSwitch, Repaint, TogglePause, LoadNextScene, PauseNoMenu }

    public struct TopDownEngineEvent
    {
        public TopDownEngineEventTypes EventType;
        public Character OriginCharacter;
        public TopDownEngineEvent(TopDownEngineEventTypes eventType, Character originCharacter) { EventType = eventType; OriginCharacter = originCharacter; }
        public static void Trigger(TopDownEngineEventTypes eventType, Character originCharacter) { MMEventManager.TriggerEvent(new TopDownEngineEvent(eventType, originCharacter)); }
    }

    public enum PointsMethods { Add, Set }
    public struct TopDownEnginePointEvent
    {
        public PointsMethods PointsMethod; public int Points;
        public TopDownEnginePointEvent(PointsMethods pointsMethod, int points) { PointsMethod = pointsMethod; Points = points; }
        public static void Trigger(PointsMethods pointsMethod, int points) { MMEventManager.TriggerEvent(new TopDownEnginePointEvent(pointsMethod, points)); }
    }

    public enum PauseMethods { PauseMenu, NoPauseMenu, Script, NoPause }

    public struct MMCameraEvent
    {
        public MMCameraEventTypes EventType; public Character TargetCharacter; public Collider Bounds; public Collider2D Bounds2D;
        public static void Trigger(MMCameraEventTypes eventType, Character targetCharacter = null, Collider bounds = null, Collider2D bounds2D = null)
        { MMEventManager.TriggerEvent(new MMCameraEvent { EventType = eventType, TargetCharacter = targetCharacter, Bounds = bounds, Bounds2D = bounds2D }); }
    }

    public class GameManager : MMPersistentSingleton<GameManager>, MMEventListener<MMGameEvent>, MMEventListener<TopDownEngineEvent>, MMEventListener<TopDownEnginePointEvent>
    {
        public int TargetFrameRate = 300;
        public int MaximumLives = 0;
        public int CurrentLives = 0;
        public int Points { get; private set; }
        public bool Paused { get; set; }
        public bool is_In_Shop;
        public bool PlayerReviving;

        protected bool _inventoryOpen = false;
        protected bool _pauseMenuOpen = false;
        protected int _initialMaximumLives;
        protected int _initialCurrentLives;

        protected override void Awake() { base.Awake(); }

        protected virtual void Start()
        {
            Application.targetFrameRate = TargetFrameRate;
            _initialCurrentLives = CurrentLives;
            _initialMaximumLives = MaximumLives;
        }

        public virtual void Reset() { Points = 0; MMTimeScaleEvent.Trigger(MMTimeScaleMethods.Reset, 1f, 0f, false, 0f, true); Paused = false; }
        public virtual void AddPoints(int pointsToAdd) { Points += pointsToAdd; }
        public virtual void SetPoints(int points) { Points = points; }
        /// <summary>
        /// The body is empty in this stub, so pausing or unpausing never enables or disables any
        /// inventory input manager. The engine's GameManager finds its InventoryInputManager and
        /// toggles it here.
        /// </summary>
        protected virtual void SetActiveInventoryInputManager(bool status) { }

        public virtual void Pause(PauseMethods pauseMethod = PauseMethods.PauseMenu)
        {
            if (pauseMethod == PauseMethods.PauseMenu && _inventoryOpen) return;
            if (Time.timeScale > 0.0f || pauseMethod == PauseMethods.NoPause)
            {
                if (pauseMethod != PauseMethods.NoPause) MMTimeScaleEvent.Trigger(MMTimeScaleMethods.For, 0f, 0f, false, 0f, true);
                Paused = true;
                if (GUIManager.HasInstance && pauseMethod == PauseMethods.PauseMenu)
                {
                    GUIManager.Instance.SetPauseScreen(true);
                    _pauseMenuOpen = true;
                    SetActiveInventoryInputManager(false);
                }
                if (pauseMethod == PauseMethods.NoPauseMenu) _pauseMenuOpen = false;
            }
            else
            {
                UnPause(pauseMethod);
                return;
            }
            if (LevelManager.HasInstance) LevelManager.Instance.ToggleCharacterPause();
        }

        public virtual void UnPause(PauseMethods pauseMethod = PauseMethods.PauseMenu)
        {
            MMTimeScaleEvent.Trigger(MMTimeScaleMethods.Unfreeze, 1f, 0f, false, 0f, false);
            Paused = false;
            if (GUIManager.HasInstance && pauseMethod == PauseMethods.PauseMenu)
            {
                GUIManager.Instance.SetPauseScreen(false);
                _pauseMenuOpen = false;
                SetActiveInventoryInputManager(true);
            }
            if (LevelManager.HasInstance) LevelManager.Instance.ToggleCharacterPause();
        }

        public virtual void OnMMEvent(MMGameEvent gameEvent)
        {
            switch (gameEvent.EventName)
            {
                case "inventoryOpens": _inventoryOpen = true; break;
                case "inventoryCloses": _inventoryOpen = false; break;
            }
        }

        public virtual void OnMMEvent(TopDownEngineEvent engineEvent)
        {
            switch (engineEvent.EventType)
            {
                case TopDownEngineEventTypes.TogglePause:
                    if (Paused) TopDownEngineEvent.Trigger(TopDownEngineEventTypes.UnPause, null);
                    else TopDownEngineEvent.Trigger(TopDownEngineEventTypes.Pause, null);
                    break;
                case TopDownEngineEventTypes.Pause: Pause(); break;
                case TopDownEngineEventTypes.UnPause: UnPause(); break;
            }
        }

        public virtual void OnMMEvent(TopDownEnginePointEvent pointEvent)
        {
            switch (pointEvent.PointsMethod)
            {
                case PointsMethods.Set: SetPoints(pointEvent.Points); break;
                case PointsMethods.Add: AddPoints(pointEvent.Points); break;
            }
        }

        protected virtual void OnEnable()
        {
            this.MMEventStartListening<MMGameEvent>();
            this.MMEventStartListening<TopDownEngineEvent>();
            this.MMEventStartListening<TopDownEnginePointEvent>();
        }

        protected virtual void OnDisable()
        {
            this.MMEventStopListening<MMGameEvent>();
            this.MMEventStopListening<TopDownEngineEvent>();
            this.MMEventStopListening<TopDownEnginePointEvent>();
        }
    }

    public class LevelManager : MMSingleton<LevelManager>, MMEventListener<TopDownEngineEvent>
    {
        public static LevelManager instance { get { return Instance; } }
        public Character[] PlayerPrefabs;
        public bool AutoAttributePlayerIDs = true;
        public List<Character> SceneCharacters = new List<Character>();
        public Transform InitialSpawnPoint;
        public float IntroFadeDuration = 1f;
        public int FaderID = 0;
        public float DelayBeforeDeathScreen = 1f;
        public bool LevelStartOnStart = false;
        public List<Character> Players { get; protected set; } = new List<Character>();
        public bool LevelStarted { get; protected set; }

        protected override void Awake()
        {
            base.Awake();
            InstantiatePlayableCharacters();
        }

        protected virtual void Start()
        {
            if (Players == null || Players.Count == 0)
            {
                foreach (Character c in FindObjectsOfType<Character>()) if (c.CharacterType == Character.CharacterTypes.Player && !Players.Contains(c)) Players.Add(c);
            }
            if (InitialSpawnPoint != null) foreach (Character p in Players) p.transform.position = InitialSpawnPoint.position;
            if (LevelStartOnStart) LevelStart();
            MMFadeOutEvent.Trigger(IntroFadeDuration, null, FaderID);
        }

        public virtual void LevelStart()
        {
            LevelStarted = true;
            TopDownEngineEvent.Trigger(TopDownEngineEventTypes.SpawnCharacterStarts, null);
            TopDownEngineEvent.Trigger(TopDownEngineEventTypes.LevelStart, null);
        }

        protected virtual void InstantiatePlayableCharacters()
        {
            Players = new List<Character>();
            if (SceneCharacters != null) foreach (Character c in SceneCharacters) if (c != null) Players.Add(c);
            if (PlayerPrefabs == null) return;
            int n = 1;
            foreach (Character prefab in PlayerPrefabs)
            {
                if (prefab == null) continue;
                Character newPlayer = (Character)Instantiate(prefab, InitialSpawnPoint != null ? InitialSpawnPoint.position : Vector3.zero, Quaternion.identity);
                newPlayer.name = prefab.name;
                if (AutoAttributePlayerIDs) newPlayer.SetPlayerID("Player" + n);
                Players.Add(newPlayer);
                n++;
            }
        }


        public virtual void PlayerDead(Character playerCharacter)
        {
            if (Players.Count < 2) StartCoroutine(PlayerDeadCo());
        }

        protected virtual IEnumerator PlayerDeadCo()
        {
            yield return new WaitForSeconds(DelayBeforeDeathScreen);
            if (GUIManager.HasInstance) GUIManager.Instance.SetDeathScreen(true);
        }

        public virtual void ToggleCharacterPause()
        {
            foreach (Character player in Players)
            {
                if (player == null) continue;
                CharacterPause characterPause = player.FindAbility<CharacterPause>();
                if (characterPause == null) continue;
                if (GameManager.Instance.Paused) characterPause.PauseCharacter();
                else characterPause.UnPauseCharacter();
            }
        }


        public virtual void OnMMEvent(TopDownEngineEvent engineEvent)
        {
            if (engineEvent.EventType == TopDownEngineEventTypes.PlayerDeath) PlayerDead(engineEvent.OriginCharacter);
        }

        protected virtual void OnEnable() { this.MMEventStartListening<TopDownEngineEvent>(); }
        protected virtual void OnDisable() { this.MMEventStopListening<TopDownEngineEvent>(); }
    }

    public class GUIManager : MMSingleton<GUIManager>
    {
        public GameObject HUD;
        public MMProgressBar[] HealthBars;
        public AmmoDisplay[] AmmoDisplays;
        public GameObject PauseScreen;
        public GameObject DeathScreen;

        protected override void Awake() { base.Awake(); }
        protected virtual void Start() { }

        public virtual void SetPauseScreen(bool state) { if (PauseScreen != null) PauseScreen.SetActive(state); }
        public virtual void SetDeathScreen(bool state) { if (DeathScreen != null) DeathScreen.SetActive(state); }
        /// <summary>
        /// The body is empty in this stub, so the state is never applied and no ammo display is
        /// shown or hidden. The engine activates or deactivates each AmmoDisplay whose PlayerID and
        /// AmmoDisplayID match.
        /// </summary>
        public virtual void SetAmmoDisplays(bool state, string playerID, int ammoDisplayID) { }
        public virtual void UpdateAmmoDisplays(bool magazineBased, int totalAmmo, int maxAmmo, int ammoInMagazine, int magazineSize, string playerID, int ammoDisplayID, bool displayTotal)
        {
            if (AmmoDisplays == null) return;
            foreach (AmmoDisplay d in AmmoDisplays)
                if (d != null && d.PlayerID == playerID && d.AmmoDisplayID == ammoDisplayID) d.UpdateAmmoDisplays(magazineBased, totalAmmo, maxAmmo, ammoInMagazine, magazineSize, displayTotal);
        }
        public virtual void UpdateHealthBar(float currentHealth, float minHealth, float maxHealth, string playerID)
        {
            if (HealthBars == null) return;
            // This stub ignores playerID and pushes the same values to every health bar. The
            // engine updates only the bars whose PlayerID matches, so with two players both bars
            // would show the last player reported.
            foreach (MMProgressBar bar in HealthBars) if (bar != null) bar.UpdateBar(currentHealth, minHealth, maxHealth);
        }
    }

    public class InputManager : MMSingleton<InputManager>
    {
        public bool InputDetectionActive = true;
        public string PlayerID = "Player1";
        public bool ReadUnityInput = true;
        public Vector2 Threshold = new Vector2(0.1f, 0.4f);

        public MMInput.IMButton JumpButton { get; protected set; }
        public MMInput.IMButton RunButton { get; protected set; }
        public MMInput.IMButton DashButton { get; protected set; }
        public MMInput.IMButton CrouchButton { get; protected set; }
        public MMInput.IMButton ShootButton { get; protected set; }
        public MMInput.IMButton InteractButton { get; protected set; }
        public MMInput.IMButton SecondaryShootButton { get; protected set; }
        public MMInput.IMButton ReloadButton { get; protected set; }
        public MMInput.IMButton PauseButton { get; protected set; }
        public MMInput.IMButton TimeControlButton { get; protected set; }
        public MMInput.IMButton SwitchCharacterButton { get; protected set; }
        public MMInput.IMButton SwitchWeaponButton { get; protected set; }
        public MMInput.ButtonStates ShootAxis { get; set; }
        public MMInput.ButtonStates SecondaryShootAxis { get; set; }
        public Vector2 PrimaryMovement { get; set; }
        public Vector2 SecondaryMovement { get; set; }
        public List<MMInput.IMButton> ButtonList { get; protected set; }

        protected override void Awake()
        {
            base.Awake();
            InitializeButtons();
        }

        protected virtual void Start() { }

        protected virtual void InitializeButtons()
        {
            ButtonList = new List<MMInput.IMButton>();
            ButtonList.Add(JumpButton = new MMInput.IMButton(PlayerID, "Jump"));
            ButtonList.Add(RunButton = new MMInput.IMButton(PlayerID, "Run"));
            ButtonList.Add(InteractButton = new MMInput.IMButton(PlayerID, "Interact"));
            ButtonList.Add(DashButton = new MMInput.IMButton(PlayerID, "Dash"));
            ButtonList.Add(CrouchButton = new MMInput.IMButton(PlayerID, "Crouch"));
            ButtonList.Add(SecondaryShootButton = new MMInput.IMButton(PlayerID, "SecondaryShoot"));
            ButtonList.Add(ShootButton = new MMInput.IMButton(PlayerID, "Shoot"));
            ButtonList.Add(ReloadButton = new MMInput.IMButton(PlayerID, "Reload"));
            ButtonList.Add(SwitchWeaponButton = new MMInput.IMButton(PlayerID, "SwitchWeapon"));
            ButtonList.Add(PauseButton = new MMInput.IMButton(PlayerID, "Pause"));
            ButtonList.Add(TimeControlButton = new MMInput.IMButton(PlayerID, "TimeControl"));
            ButtonList.Add(SwitchCharacterButton = new MMInput.IMButton(PlayerID, "SwitchCharacter"));
        }

        protected virtual void Update()
        {
            if (ButtonList == null) InitializeButtons();
            if (!InputDetectionActive || !ReadUnityInput) return;
            SetMovementFromAxes();
            GetInputButtons();
        }

        protected virtual void LateUpdate() { ProcessButtonStates(); }

        protected virtual void SetMovementFromAxes()
        {
            try
            {
                // Unity's Input.GetAxisRaw throws for an axis that is not defined in the Input
                // settings. The stub swallows that exception, so the rest of this block is skipped
                // for the frame and the skipped values keep their old state. The engine's
                // InputManager does not catch it.
                if (!_scriptMovement) PrimaryMovement = new Vector2(Input.GetAxisRaw(PlayerID + "_Horizontal"), Input.GetAxisRaw(PlayerID + "_Vertical"));
                if (!_scriptSecondaryMovement) SecondaryMovement = new Vector2(Input.GetAxisRaw(PlayerID + "_SecondaryHorizontal"), Input.GetAxisRaw(PlayerID + "_SecondaryVertical"));
                ShootAxis = AxisToButton(Input.GetAxisRaw(PlayerID + "_ShootAxis"), ShootAxis);
                SecondaryShootAxis = AxisToButton(Input.GetAxisRaw(PlayerID + "_SecondaryShootAxis"), SecondaryShootAxis);
            }
            catch (System.Exception) { }
        }

        protected virtual MMInput.ButtonStates AxisToButton(float value, MMInput.ButtonStates previous)
        {
            bool down = value > Threshold.y;
            if (down) return (previous == MMInput.ButtonStates.Off || previous == MMInput.ButtonStates.ButtonUp) ? MMInput.ButtonStates.ButtonDown : MMInput.ButtonStates.ButtonPressed;
            return (previous == MMInput.ButtonStates.ButtonDown || previous == MMInput.ButtonStates.ButtonPressed) ? MMInput.ButtonStates.ButtonUp : MMInput.ButtonStates.Off;
        }

        protected virtual void GetInputButtons()
        {
            foreach (MMInput.IMButton button in ButtonList)
            {
                try
                {
                    // Unity's GetButtonDown and GetButtonUp throw for a button name that is not
                    // defined. The stub catches that per button, so an undefined button stays Off
                    // while the rest are still read. The engine does not catch it.
                    if (Input.GetButtonDown(button.ButtonID)) button.TriggerButtonDown();
                    if (Input.GetButtonUp(button.ButtonID)) button.TriggerButtonUp();
                }
                catch (System.Exception) { }
            }
        }

        public virtual void ProcessButtonStates()
        {
            if (ButtonList == null) return;
            foreach (MMInput.IMButton button in ButtonList)
            {
                if (button.State.CurrentState == MMInput.ButtonStates.ButtonDown) button.State.ChangeState(MMInput.ButtonStates.ButtonPressed);
                if (button.State.CurrentState == MMInput.ButtonStates.ButtonUp) button.State.ChangeState(MMInput.ButtonStates.Off);
            }
            if (ShootAxis == MMInput.ButtonStates.ButtonDown) ShootAxis = MMInput.ButtonStates.ButtonPressed;
            if (ShootAxis == MMInput.ButtonStates.ButtonUp) ShootAxis = MMInput.ButtonStates.Off;
            if (SecondaryShootAxis == MMInput.ButtonStates.ButtonDown) SecondaryShootAxis = MMInput.ButtonStates.ButtonPressed;
            if (SecondaryShootAxis == MMInput.ButtonStates.ButtonUp) SecondaryShootAxis = MMInput.ButtonStates.Off;
        }

        protected bool _scriptMovement, _scriptSecondaryMovement;

        public virtual void RunButtonUp() { RunButton.State.ChangeState(MMInput.ButtonStates.ButtonUp); }
        public virtual void ShootButtonUp() { ShootButton.State.ChangeState(MMInput.ButtonStates.ButtonUp); }
        public virtual void SecondaryShootButtonUp() { SecondaryShootButton.State.ChangeState(MMInput.ButtonStates.ButtonUp); }
    }

    public class PickableItem : MonoBehaviour
    {
        public MoreMountains.Feedbacks.MMFeedbacks PickedMMFeedbacks;
        public bool DisableObjectOnPick = true;
        public bool DisableColliderOnPick = false;
        public bool DisableModelOnPick = false;
        public GameObject Model;
        public bool RequireCharacterComponent = true;
        public bool RequirePlayerType = true;
        public int PickCount { get; protected set; }

        protected Collider _collider;
        protected Collider2D _collider2D;
        protected GameObject _collidingObject;
        protected Character _character = null;

        protected virtual void Start()
        {
            _collider = GetComponent<Collider>();
            _collider2D = GetComponent<Collider2D>();
        }

        public virtual void OnTriggerEnter(Collider collider) { _collidingObject = collider.gameObject; PickItem(collider.gameObject); }
        public virtual void OnTriggerEnter2D(Collider2D collider) { _collidingObject = collider.gameObject; PickItem(collider.gameObject); }

        public virtual void PickItem(GameObject picker)
        {
            if (CheckIfPickable())
            {
                Effects();
                PickableItemEvent.Trigger(this, picker);
                Pick(picker);
                PickCount++;
                if (DisableColliderOnPick) { if (_collider != null) _collider.enabled = false; if (_collider2D != null) _collider2D.enabled = false; }
                if (DisableModelOnPick && Model != null) Model.SetActive(false);
                if (DisableObjectOnPick) gameObject.SetActive(false);
            }
        }

        protected virtual bool CheckIfPickable()
        {
            if (_collidingObject == null) return false;
            _character = _collidingObject.GetComponent<Character>();
            if (RequireCharacterComponent && _character == null) return false;
            if (RequirePlayerType && _character != null && _character.CharacterType != Character.CharacterTypes.Player) return false;
            return true;
        }

        protected virtual void Effects() { PickedMMFeedbacks?.PlayFeedbacks(); }
        protected virtual void Pick(GameObject picker) { }
    }


    public struct PickableItemEvent
    {
        public GameObject Picker; public PickableItem PickedItem;
        public static void Trigger(PickableItem pickedItem, GameObject picker) { MMEventManager.TriggerEvent(new PickableItemEvent { PickedItem = pickedItem, Picker = picker }); }
    }

    // A zone the player activates with the Interact button while inside its trigger collider.
    public class ButtonActivated : MonoBehaviour
    {
        public bool Activable = true;
        public string ButtonPromptText = "A";
        protected Character _characterInZone;
        public virtual void TriggerButtonAction() { }
        /// <summary>
        /// Only 2D triggers are handled in this stub, so a 3D Collider never registers a character.
        /// The engine's zone also reacts to OnTriggerEnter with 3D colliders.
        /// </summary>
        protected virtual void OnTriggerEnter2D(Collider2D collider)
        {
            var character = collider.GetComponentInParent<Character>();
            if (character != null && character.CharacterType == Character.CharacterTypes.Player) _characterInZone = character;
        }
        protected virtual void OnTriggerExit2D(Collider2D collider) { if (_characterInZone != null && collider.GetComponentInParent<Character>() == _characterInZone) _characterInZone = null; }
        protected virtual void OnDisable() { _characterInZone = null; }
        /// <summary>
        /// The stub polls the shared InputManager singleton every frame. In the engine, a
        /// character's CharacterButtonActivation ability reads that character's own input and calls
        /// TriggerButtonAction, so in this stub any player in the zone reacts to Player1's Interact
        /// button.
        /// </summary>
        protected virtual void Update()
        {
            if (_characterInZone != null && InputManager.HasInstance && InputManager.Instance.InteractButton != null
                && InputManager.Instance.InteractButton.State.CurrentState == MMInput.ButtonStates.ButtonDown) TriggerButtonAction();
        }
    }
}

namespace MoreMountains.TopDownEngine
{
    public class CinemachineCameraController : MonoBehaviour, MMEventListener<MMCameraEvent>
    {
        public bool FollowsPlayer { get; set; }
        public bool FollowsAPlayer = true;
        public Character TargetCharacter;
        /// <summary>
        /// This stub only stores the character and a flag. The engine's controller also sets the
        /// Cinemachine virtual camera's follow target, so no camera moves in response to these
        /// calls or events.
        /// </summary>
        public virtual void SetTarget(Character character) { TargetCharacter = character; }
        public virtual void StartFollowing() { if (FollowsAPlayer) FollowsPlayer = true; }
        public virtual void StopFollowing() { FollowsPlayer = false; }
        public virtual void OnMMEvent(MMCameraEvent cameraEvent)
        {
            switch (cameraEvent.EventType)
            {
                case MMCameraEventTypes.SetTargetCharacter: SetTarget(cameraEvent.TargetCharacter); break;
                case MMCameraEventTypes.StartFollowing: if (cameraEvent.TargetCharacter != null) SetTarget(cameraEvent.TargetCharacter); StartFollowing(); break;
                case MMCameraEventTypes.StopFollowing: StopFollowing(); break;
            }
        }
        protected virtual void OnEnable() { this.MMEventStartListening<MMCameraEvent>(); }
        protected virtual void OnDisable() { this.MMEventStopListening<MMCameraEvent>(); }
    }
}
