/*
 * Runs a four-step tutorial as a coroutine, one popup per step. Each step polls the player's input
 * every frame until a goal is met: seconds of movement, skill uses, dashes or shots. A shared
 * FillImage shows progress, and then the next popup in the list is shown. Start chooses the
 * keyboard or console popup list by the current device. OnMMEvent swaps lists and guides when the
 * device changes mid-tutorial. When all steps are done, the component stops listening and
 * deactivates its GameObject.
 */
using Dorsatra.Roguelike.TopDown_Custom;
using DG.Tweening;
using MoreMountains.Tools;
using MoreMountains.TopDownEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/*
 * TutorialPopUp
 * - 사용 전, InputManger, Popup, GuidePc, GuideConsole, FillImage를 인스펙터에 등록해 주세요.
 * - 키보드나 콘솔 버튼이 눌렸을 때, 각 New word와 PopUp 설정 부분을 먼저 봐주시면 됩니다.
 * - 딜레이 체크 시간, 회수는 팝업을 참고해 주세요.
 * - 편하신대로 인스펙터의 리스트 부분을 수정해 사용해 주세요.
 * - Rect Transform의 애니메이션 설정은 DOTween으로 관리해 주세요.
 * - UI 순서는 그냥 리스트의 순서대로 넘어갑니다. ( enum도 참고해 주세요. )
 * - 사용이 끝나면 알아서 Disable 되도록 설정해 놨습니다.
 * - 아래 팝업 코드는 약식이라 튜토리얼이 더 생길 경우, 고쳐주시면 됩니다.
 */

public class TutorialPopUp : MonoBehaviour, MMEventListener<InputEvent>
{
    [Header("인스펙터 설정")]
    public InputManager InputManager;
    /// <summary>
    /// Both lists need at least four entries, ordered like the TutorialList values, because the
    /// step index is both the list index and the enum cast that picks the check.
    /// </summary>
    public List<GameObject> ListKeyBoardTutorialPopUps;
    public List<GameObject> ListConsoleTutorialPopUps;
    public GameObject GuidePC;
    public GameObject GuideConsole;
    public Image FillImage;

    /// <summary>
    /// Holds a reference to one of the two Inspector lists, not a copy; OnMMEvent repoints it when
    /// the input device changes.
    /// </summary>
    private List<GameObject> _listPopUp = new List<GameObject>();
    protected bool isTutorialStart;
    public bool isTutorialEnd;

    #region "팝업 체크 관련 변수"
    /// <summary>
    /// Shared by the coroutine and OnMMEvent, so a device switch shows the popup for the step in
    /// progress.
    /// </summary>
    private int _popUpIndex;

    [Header("팝업 설정")]
    [Tooltip("몇 초 동안 움직여야 다음 팝업으로 넘어갈껀지")]
    public float MoveCheckTime = 2;
    /// <summary>
    /// These counts are floats, so count / limit below is float division: 1 dash out of 2 fills the
    /// image to 0.5.
    /// </summary>
    [Tooltip("몇 번 눌러야 다음 팝업으로 넘어갈껀지")]
    public float AttackCheckCount = 2;
    [Tooltip("몇 번 눌러야 다음 팝업으로 넘어갈껀지")]
    public float DashCheckCount = 2;
    [Tooltip("몇 번 눌러야 다음 팝업으로 넘어갈껀지")]
    public float SkillCheckCount = 2;
    #endregion
    #region "Value"
    private TopDown_custom_myCharacter _character;
    private TopDown_custom_dash _dashScript;
    private Weapon _weapon;
    private Basic_skill_ability _skillAbillity;
    private float _movingTime;
    private int _dashCount;
    private int _attackCount;
    private int _skillCount;
    private int _currentAmmo;
    private int _skillUseCount;
    private bool isSetSkillShootEvent;
    private Vector3 _prevDashOrigin = Vector3.zero;
    #endregion
    /// <summary>
    /// The player singleton, input checker and current weapon must already exist when Start runs,
    /// because all of them are read here.
    /// </summary>
    private void Start()
    {
        this.MMEventStartListening<InputEvent>();
        #region "플레이어 Binding"
        _character = TopDown_custom_myCharacter.instance;
        _skillAbillity = _character.GetComponent<Basic_skill_ability>();
        #endregion
        #region "리스트 설정"
        if (Input_type.KeyBoard == Input_device_checker.instance.current_input)
        {
            _listPopUp = ListKeyBoardTutorialPopUps;
        }
        else
        {
            _listPopUp = ListConsoleTutorialPopUps;
        }
        #endregion
        _dashScript = _character.dash_script;
        _weapon = _character.GetComponent<Custom_handle_weapon>().CurrentWeapon;
        // The loaded ammo is cached so the Attack step can detect shots as changes in this count.
        _currentAmmo = _weapon.CurrentAmmoLoaded;
        StartCoroutine(PopUpTutorial());
    }
    private void OnDisable()
    {
        this.MMEventStopListening<InputEvent>();
    }
    /// <summary>
    /// KeyBoard와 Console 리스트를 만들어 두었으니 키보드냐 콘솔이냐를 가지고 사용. 
    /// </summary>
    public void OnMMEvent(InputEvent eventType)
    {
        // Input events before the coroutine starts are ignored, so the popup index is not used
        // before the first popup is shown.
        if (!isTutorialStart)
        {
            return;
        }

        if(ListConsoleTutorialPopUps == null)
        {
            return; 
        }

        switch (eventType.EventType)
        {
            case Input_type.KeyBoard:
                // Hides the popup for the current step in the other list, so only one version of
                // it is ever visible.
                ListConsoleTutorialPopUps[_popUpIndex].SetActive(false);
                GuideConsole.gameObject.SetActive(false);
                GuidePC.gameObject.SetActive(true);
                _listPopUp = ListKeyBoardTutorialPopUps;
                ListKeyBoardTutorialPopUps[_popUpIndex].SetActive(true);
                break;
            case Input_type.GamePad:

                ListKeyBoardTutorialPopUps[_popUpIndex].SetActive(false);
                GuidePC.gameObject.SetActive(false);
                GuideConsole.gameObject.SetActive(true);
                // On Switch, the method returns after swapping guides, without changing _listPopUp
                // or showing a console popup; PS4 and other platforms go on.
                switch (Application.platform)
                {
                    case RuntimePlatform.PS4:
                        break;
                    case RuntimePlatform.Switch:
                        return;
                }
                _listPopUp = ListConsoleTutorialPopUps;
                ListConsoleTutorialPopUps[_popUpIndex].SetActive(true);
                break;
            default:
                break;
        }
    }
    private IEnumerator PopUpTutorial()
    {
        isTutorialStart = true;
        bool tutotrigger = true;
        // Four passes, one per tutorial step; the step itself comes from _popUpIndex, which is
        // increased only when a step finishes.
        for (int i = 0; i <= 3; i++)
        {
            _listPopUp[_popUpIndex].SetActive(true);
            tutotrigger = true;

            while (tutotrigger)
            {
                // Each pass of this while loop is one frame, because of the yield at its end, so
                // every check below polls the current input state.
                switch ((TutorialList)_popUpIndex)
                {
                    #region "Move"
                    case TutorialList.Move:
                        // Move uses the InputManager singleton, while the other steps use the
                        // Inspector field.
                        if (MMSingleton<InputManager>.Instance.PrimaryMovement != Vector2.zero)     // 이동키를 누를 때만 setActive 들어오게 최적화
                        {
                            _movingTime += Time.deltaTime;
                            // Time builds up only while moving: with MoveCheckTime 2, one second
                            // of movement fills the image to 0.5.
                            FillImage.fillAmount = _movingTime / MoveCheckTime;
                        }
                        if (_movingTime >= MoveCheckTime)
                        {
                            tutotrigger = false;
                        }
                        break;
                    #endregion
                    #region "Skill"
                    case TutorialList.Skill:
                        // Subscribes once to the player's skill-start delegate; _skillCount is
                        // raised only by that callback, not by the button check below.
                        if(!isSetSkillShootEvent)
                        {
                            TopDown_custom_myCharacter.instance.Delegate_skill_start += TutorialSkillShootEvent;
                            isSetSkillShootEvent = true;
                        }
                        if (InputManager.SecondaryShootButton.State.CurrentState == MMInput.ButtonStates.ButtonDown || 
                            Input.GetAxisRaw("Player1_SecondaryShootAxis") >= 1)
                        {
                            // The button check only refreshes the fill from the count that the
                            // delegate has already updated.
                            if (_skillUseCount != _skillAbillity.SkillUseCount)
                                FillImage.fillAmount = _skillCount / SkillCheckCount;
                        }
                        if (_skillCount >= SkillCheckCount)
                        {
                            tutotrigger = false;
                        }
                        break;
                    #endregion
                    #region "Dash"
                    case TutorialList.Dash:
                        // A press counts only when the dash script reports a new DashOrigin, so a
                        // press that starts no dash is not counted; the first comparison is
                        // against Vector3.zero.
                        if (InputManager.DashButton.State.CurrentState == MMInput.ButtonStates.ButtonDown && _prevDashOrigin != _dashScript.DashOrigin)
                        {
                            _dashCount++;
                            _prevDashOrigin = _dashScript.DashOrigin;
                            FillImage.fillAmount = _dashCount / DashCheckCount;
                        }
                        if (_dashCount >= DashCheckCount)
                        {
                            tutotrigger = false;
                        }
                        break;
                    #endregion
                    #region "Attack"
                    case TutorialList.Attack:
                        // In Full auto-aim mode no button is checked: any change in the loaded
                        // ammo count counts as one attack.
                        if (Infinity_mode_game_manager.instance.auto_aim_mode == Auto_aim_mode.Full)  // 탄을 쐈는지 체크
                        {
                            if (_currentAmmo != _weapon.CurrentAmmoLoaded)      // 따발총이라 총을 쏘면 맨 처음엔 ButtonDown이 들어오는데, 연속 공격할 때 CurrentAmmoLoaded()로 실제 총알 갯수가 바뀌는지 체크
                            {
                                _attackCount++;
                                _currentAmmo = _weapon.CurrentAmmoLoaded;
                                FillImage.fillAmount = _attackCount / AttackCheckCount;
                            }
                        }
                        else            // Auto_aim_mode가 Full이 아니면
                        {
                            if (InputManager.ShootButton.State.CurrentState == MMInput.ButtonStates.ButtonPressed
                                && _currentAmmo != _weapon.CurrentAmmoLoaded)      // 따발총이라 총을 쏘면 맨 처음엔 ButtonDown이 들어오는데, 연속 공격할 때 CurrentAmmoLoaded()로 실제 총알 갯수가 바뀌는지 체크
                            {
                                _attackCount++;
                                _currentAmmo = _weapon.CurrentAmmoLoaded;
                                FillImage.fillAmount = _attackCount / AttackCheckCount;
                            }
                        }
                        if (_attackCount >= AttackCheckCount)
                        {
                            tutotrigger = false;
                        }
                        break;
                        #endregion
                }

                // Finishing a step advances the index, clears the fill and hides the popup just
                // finished. The next popup is shown at the top of the next for pass, after this
                // frame's yield.
                if (tutotrigger == false)
                {
                    _popUpIndex++;
                    FillImage.fillAmount = 0;
                    _listPopUp[_popUpIndex - 1].SetActive(false);
                }

                yield return null;
            }
        }
        // Other code can read isTutorialEnd once the GameObject has been deactivated here.
        isTutorialEnd = true;
        this.MMEventStopListening<InputEvent>();
        gameObject.SetActive(false);
    }
    /// <summary>
    /// Skill-start callback subscribed in the Skill step; each call counts one skill use toward
    /// SkillCheckCount.
    /// </summary>
    public void TutorialSkillShootEvent(TopDown_custom_myCharacter player)
    {
        _skillCount++;
    }
}
