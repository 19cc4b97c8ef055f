/*
 * Starts a melee clone's attacks each time it is enabled. It fires the tornado wind-up trigger,
 * then starts whirlwind hammering after whirwindReadyTime and the magpie projectile scatter after
 * magpieReadyTime. Both delays count independently from the moment of enabling. The whirlwind and
 * magpie components are fetched from this object in Awake.
 */
using MoreMountains.TopDownEngine;
using UnityEngine;

public class TweenMeleeBossClone : MoreMountains.Tools.MMMonoBehaviour
{

    #region 직렬화
    [MoreMountains.Tools.MMInspectorGroup("분신 직렬화 설정", true, 12)]
    public Animator animator;

    #endregion



    #region 변수 선언
    [MoreMountains.Tools.MMInspectorGroup("분신 옵션", true, 12)]
    [Tooltip("휘린드 준비 시간")]
    public float whirwindReadyTime;

    [Tooltip("까마귀 패턴 준비 시간")]
    public float magpieReadyTime;

    private TweenCopyWhirlwind whirlwind;
    private TweenCopyMagpie magpie;
    #endregion




    private void Awake()
    {
        whirlwind = GetComponent<TweenCopyWhirlwind>();
        magpie = GetComponent<TweenCopyMagpie>();
    }
    private void OnEnable()
    {

        animator.SetTrigger("Tornado_ready");
        Invoke("StartWhirwind", whirwindReadyTime);
        Invoke("StartMagpie", magpieReadyTime);
    }


    void StartWhirwind()
    {
        animator.SetBool("Tornado", true);
        // Hammering_Start returns at once if the whirlwind is already hammering.
        whirlwind.Hammering_Start();
    }
    void StartMagpie()
    {
        magpie.Create_Projectile_Scatter();
        
    }
}
