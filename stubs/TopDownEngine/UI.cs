// Replacement for MoreMountains.Tools UI helpers (MMProgressBar, MMHealthBar with the game's SetProgressBar, MMSceneLoadingManager with load_scene/Bar_fill_amount, MMInput), written from the game's calls (not the vendor's code).
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace MoreMountains.Tools
{
    public class MMProgressBar : MonoBehaviour
    {
        public enum FillModes { LocalScale, FillAmount, Width, Height, Anchor }
        public Transform ForegroundBar;
        public FillModes FillMode = FillModes.LocalScale;
        public Text PercentageText;
        public UnityEvent OnBump = new UnityEvent();
        public float BarProgress { get; protected set; }
        public float BarTarget { get; protected set; }
        public int BumpCount { get; protected set; }
        public bool Visible { get; protected set; } = true;

        protected virtual void Start() { Initialization(); }
        public virtual void Initialization() { }

        /// <summary>
        /// Here UpdateBar jumps straight to the new value, exactly like SetBar. The engine's
        /// MMProgressBar animates BarProgress toward BarTarget over time.
        /// </summary>
        public virtual void UpdateBar(float currentValue, float minValue, float maxValue)
        {
            BarTarget = Normalize(currentValue, minValue, maxValue);
            BarProgress = BarTarget;
            ApplyVisual();
        }

        public virtual void SetBar(float currentValue, float minValue, float maxValue)
        {
            BarTarget = Normalize(currentValue, minValue, maxValue);
            BarProgress = BarTarget;
            ApplyVisual();
        }

        protected static float Normalize(float value, float min, float max)
        {
            if (Mathf.Approximately(max, min)) return value >= max ? 1f : 0f;
            return Mathf.Clamp01((value - min) / (max - min));
        }

        /// <summary>
        /// Only the FillAmount and LocalScale modes change the bar in this stub, so Width, Height
        /// and Anchor leave it untouched. MMProgressBar resizes or re-anchors the foreground for
        /// those modes.
        /// </summary>
        protected virtual void ApplyVisual()
        {
            if (ForegroundBar == null) return;
            if (FillMode == FillModes.FillAmount)
            {
                Image img = ForegroundBar.GetComponent<Image>();
                if (img != null) img.fillAmount = BarProgress;
            }
            else if (FillMode == FillModes.LocalScale)
            {
                Vector3 s = ForegroundBar.localScale; s.x = BarProgress; ForegroundBar.localScale = s;
            }
            if (PercentageText != null) PercentageText.text = Mathf.RoundToInt(BarProgress * 100f) + "%";
        }

        public virtual void Bump() { BumpCount++; OnBump?.Invoke(); }
        public virtual void ShowBar() { Visible = true; gameObject.SetActive(true); }
    }

    public class MMHealthBar : MonoBehaviour
    {
        public enum HealthBarTypes { Prefab, Drawn, Existing }
        public enum TimeScales { UnscaledTime, Time }
        public HealthBarTypes HealthBarType = HealthBarTypes.Drawn;
        public TimeScales TimeScale = TimeScales.UnscaledTime;
        public MMProgressBar HealthBarPrefab;
        public MMProgressBar TargetProgressBar;
        public bool BumpScaleOnChange = true;
        public bool AlwaysVisible = true;
        public float DisplayDurationOnHit = 1f;
        public bool HideBarAtZero = true;
        public float HideBarAtZeroDelay = 1f;
        public GameObject InstantiatedOnDeath;
        public Vector3 HealthBarOffset = new Vector3(0f, 1f, 0f);
        public float LastCurrent { get; protected set; }
        public float LastMax { get; protected set; }

        protected MMProgressBar _progressBar;
        protected float _lastShowTimestamp = 0f;
        protected bool _showBar = false;
        protected bool _finalHideStarted = false;

        protected virtual void Awake() { Initialization(); }

        /// <summary>
        /// With the Drawn type and no TargetProgressBar, this stub shows no bar at all. MMHealthBar
        /// builds one at runtime for that type.
        /// </summary>
        public virtual void Initialization()
        {
            _finalHideStarted = false;
            if (_progressBar == null && TargetProgressBar != null) _progressBar = TargetProgressBar;
            if (_progressBar == null && HealthBarType == HealthBarTypes.Prefab && HealthBarPrefab != null)
            {
                _progressBar = Instantiate(HealthBarPrefab, transform.position + HealthBarOffset, transform.rotation);
                _progressBar.transform.SetParent(transform);
            }
            if (_progressBar != null) _progressBar.gameObject.SetActive(AlwaysVisible);
        }

        public virtual void SetProgressBar(MMProgressBar progressBar)
        {
            _progressBar = progressBar;
            TargetProgressBar = progressBar;
            HealthBarType = HealthBarTypes.Existing;
        }

        protected virtual void Update()
        {
            if (_progressBar == null || _finalHideStarted || AlwaysVisible) return;
            float now = TimeScale == TimeScales.UnscaledTime ? Time.unscaledTime : Time.time;
            if (_showBar && now - _lastShowTimestamp > DisplayDurationOnHit) _showBar = false;
            _progressBar.gameObject.SetActive(_showBar);
        }

        public virtual void UpdateBar(float currentHealth, float minHealth, float maxHealth, bool show)
        {
            LastCurrent = currentHealth; LastMax = maxHealth;
            if (!AlwaysVisible && show)
            {
                _showBar = true;
                _lastShowTimestamp = TimeScale == TimeScales.UnscaledTime ? Time.unscaledTime : Time.time;
            }
            if (_progressBar != null)
            {
                _progressBar.UpdateBar(currentHealth, minHealth, maxHealth);
                if (HideBarAtZero && currentHealth <= 0) StartCoroutine(FinalHideBar());
                if (BumpScaleOnChange) _progressBar.Bump();
            }
        }

        protected virtual IEnumerator FinalHideBar()
        {
            _finalHideStarted = true;
            if (InstantiatedOnDeath != null) Instantiate(InstantiatedOnDeath, transform.position + HealthBarOffset, transform.rotation);
            if (HideBarAtZeroDelay > 0) yield return new WaitForSeconds(HideBarAtZeroDelay);
            _showBar = false;
            if (_progressBar != null && _progressBar != TargetProgressBar) _progressBar.gameObject.SetActive(false);
        }
    }

    public class MMSceneLoadingManager : MonoBehaviour
    {
        public static bool SkipLoadingScene = false;
        public static string LastRequestedScene { get; protected set; }
        protected static string _sceneToLoad = "";

        public Text LoadingText;
        public float ProgressBarSpeed = 2f;
        public float LoadCompleteDelay = 0.5f;
        public string load_scene;
        public float Bar_fill_amount { get; protected set; }

        public static void LoadScene(string sceneToLoad, string loadingSceneName)
        {
            _sceneToLoad = sceneToLoad;
            LastRequestedScene = sceneToLoad;
            if (SkipLoadingScene || string.IsNullOrEmpty(loadingSceneName)) { SceneManager.LoadScene(sceneToLoad); return; }
            SceneManager.LoadScene(loadingSceneName);
        }

        protected virtual void Awake() { load_scene = _sceneToLoad; }

        protected virtual void Start()
        {
            load_scene = _sceneToLoad;
            if (!string.IsNullOrEmpty(_sceneToLoad)) StartCoroutine(LoadAsynchronously());
        }

        /// <summary>
        /// This stub fills Bar_fill_amount on unscaled time alone, then loads the target with the
        /// blocking SceneManager.LoadScene. The engine's loading manager loads with LoadSceneAsync
        /// and follows its progress.
        /// </summary>
        protected virtual IEnumerator LoadAsynchronously()
        {
            Bar_fill_amount = 0f;
            while (Bar_fill_amount < 1f)
            {
                Bar_fill_amount = Mathf.Min(1f, Bar_fill_amount + Time.unscaledDeltaTime * ProgressBarSpeed);
                yield return null;
            }
            if (LoadCompleteDelay > 0) yield return new WaitForSecondsRealtime(LoadCompleteDelay);
            string target = _sceneToLoad;
            _sceneToLoad = "";
            SceneManager.LoadScene(target);
        }
    }

    public static class MMInput
    {
        public enum ButtonStates { Off, ButtonDown, ButtonPressed, ButtonUp }

        public class IMButton
        {
            public MMStateMachine<ButtonStates> State { get; protected set; }
            public string ButtonID;
            public delegate void ButtonDownMethodDelegate();
            public delegate void ButtonPressedMethodDelegate();
            public delegate void ButtonUpMethodDelegate();
            public ButtonDownMethodDelegate ButtonDownMethod;
            public ButtonPressedMethodDelegate ButtonPressedMethod;
            public ButtonUpMethodDelegate ButtonUpMethod;
            protected float _lastButtonDownAt;
            public IMButton(string playerID, string buttonID, ButtonDownMethodDelegate btnDown = null, ButtonPressedMethodDelegate btnPressed = null, ButtonUpMethodDelegate btnUp = null)
            {
                ButtonID = playerID + "_" + buttonID;
                ButtonDownMethod = btnDown; ButtonPressedMethod = btnPressed; ButtonUpMethod = btnUp;
                State = new MMStateMachine<ButtonStates>(null, false);
                State.ChangeState(ButtonStates.Off);
            }
            public virtual void TriggerButtonDown() { _lastButtonDownAt = Time.unscaledTime; if (ButtonDownMethod == null) State.ChangeState(ButtonStates.ButtonDown); else ButtonDownMethod(); }
            public virtual void TriggerButtonUp() { if (ButtonUpMethod == null) State.ChangeState(ButtonStates.ButtonUp); else ButtonUpMethod(); }
        }
    }
}
