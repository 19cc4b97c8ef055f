using System;
using Dorsatra.Roguelike.TopDown_Custom;
using Kryz.CharacterStats;
using MoreMountains.Tools;
using MoreMountains.TopDownEngine;
using UnityEngine;

/// <summary>
/// Projectile weapon whose Inspector buttons toggle upgrade levels. Each level's Get/Lose pair must
/// stay balanced, because they add and subtract shared values.
/// </summary>
public class Weapon_fan : TopDown_Custom_ProjectileWeapon   
{
    public Weapon_gun gun_script;
    public MMSimpleObjectPooler pooler;
    protected override void Start()
    {
        base.Start();
        // Projectiles are always owned by the player character, whatever the base class assigned.
        Owner = TopDown_custom_myCharacter.instance.gameObject.GetComponent<Character>();
    }
    #region 유도탄 
    [Header("유도")]
    [MMInspectorButton("Guided_level_1_on_off")] public bool _isGuided_level_1; // '유도' 업그레이드가 적용되었는지 나타내는 변수 (boolean) // 초기값 : false
    public int guide_projectile_number = 1; // 유도로 증가시킬 탄 양.   
    [MMReadOnly] [SerializeField] protected bool show_guided_upgrade_level_1;
    /// <summary>
    /// Guided and bouncy level 1 exclude each other. This toggle does nothing while bouncy level 1
    /// is on, and Bounce_level_1_on_off checks the reverse.
    /// </summary>
    public virtual void Guided_level_1_on_off() { 
        if (!Application.isPlaying) // 플레이모드가 아니면 작동하지 않도록
        {
            return;
        }
        //튕기기 단계 1이 활성화되면 실행 하지 않도록.
        if (isBouncy_level_1)
        {
            return;
        }
        isGuided_level_1 = !isGuided_level_1;
        if (isGuided_level_1)
        {
            Get_guide_level_1();
        }
        else
        {
            Lose_guide_level_1();
        }
    }
    /// <summary>
    /// Every write also updates the read-only Inspector mirror, so the button colour tracks the
    /// state.
    /// </summary>
    public bool isGuided_level_1 {
        get { return _isGuided_level_1; }
        set { _isGuided_level_1 = value; show_guided_upgrade_level_1 = value; }
    }
    /// <summary>
    /// This adds to the shot count, and Lose takes the same amount back. With guided levels 1 and 2
    /// both on and the default of 1, each shot fires 2 extra projectiles.
    /// </summary>
    public void Get_guide_level_1()
    {
        ProjectilesPerShot += guide_projectile_number;
    }
    public void Lose_guide_level_1()
    {
        ProjectilesPerShot -= guide_projectile_number;
    }
    [MMInspectorButton("Guided_level_2_on_off")] public bool isGuided_level_2; // '유도' 사격 업그레이드가 적용되었는지 나타내는 변수 (boolean) // 초기값 : false
    [SerializeField] [MMReadOnly] protected bool show_guided_upgrade_level_2; 

    /// <summary>
    /// Like level 1, guided level 2 is blocked only by bouncy level 1.
    /// </summary>
    public virtual void Guided_level_2_on_off() {
        if (!Application.isPlaying) // 플레이모드가 아니면 작동하지 않도록
        {
            return;
        }
        //튕기기 단계 1이 활성화되면 실행 하지 않도록.
        if (isBouncy_level_1)
        {
            return;
        }
        isGuided_level_2 = !isGuided_level_2;
        if (isGuided_level_2)
        {
            Get_guide_level_2();
        }
        else
        {
            Lose_guide_level_2();
        }
    }
    public void Get_guide_level_2() {
        ProjectilesPerShot += guide_projectile_number;
    }
    public void Lose_guide_level_2() {
        ProjectilesPerShot -= guide_projectile_number;
    }

    [MMInspectorButton("Guided_level_3_on_off")] public bool isGuided_level_3; // '유도' 사격 업그레이드가 적용되었는지 나타내는 변수 (boolean) // 초기값 : false
    [SerializeField] [MMReadOnly] protected bool show_guided_upgrade_level_3; 

    public virtual void Guided_level_3_on_off() {
        if (!Application.isPlaying) // 플레이모드가 아니면 작동하지 않도록
        {
            return;
        }
        //튕기기 단계 1이 활성화되면 실행 하지 않도록.
        if (isBouncy_level_1)
        {
            return;
        }
        isGuided_level_3 = !isGuided_level_3;
        if (isGuided_level_3)
        {
            Get_guide_level_3();
        }
        else
        {
            Lose_guide_level_3();
        }
    }
    /// <summary>
    /// Level 3 changes only its Inspector mirror here.
    /// </summary>
    public void Get_guide_level_3() {
        show_guided_upgrade_level_3 = true;
    }
    public void Lose_guide_level_3() {
        show_guided_upgrade_level_3 = false;
    }
    #endregion
    #region 튕기는 탄환
    [Header("튕기는 탄환")]
    [MMInspectorButton("Bounce_level_1_on_off")] public bool _isBouncy_level_1; // 튕기기 업그레이드가 적용되었는지 나타내는 변수 (boolean) // 초기값 : false
    public int bounce_projectile_number = 1; // 튕기기 의 단계 1으로 증가시킬 탄 양.
    Vector3 origin_spread;
    [SerializeField] [MMReadOnly] protected bool show_Bounce_upgrade_level_1;

    /// <summary>
    /// This toggle is refused while guided level 1 is on.
    /// </summary>
    public virtual void Bounce_level_1_on_off() { 
        if (!Application.isPlaying) // 플레이모드가 아니면 작동하지 않도록
        {
            return;
        }
        //유도 단계 1의 유도 활성화되면 실행 하지 않도록.
        if (isGuided_level_1)
        {
            return;
        }
        isBouncy_level_1 = !isBouncy_level_1;
        if (isBouncy_level_1)
        {
            Get_bounce_level_1();
        }
        else
        {
            Lose_bounce_level_1();
        }
    }
    public bool isBouncy_level_1 {
        get { return _isBouncy_level_1; }
        set { _isBouncy_level_1 = value; show_Bounce_upgrade_level_1 = value; }
    }

    /// <summary>
    /// The current Spread is saved before it is replaced. With non-random spread and 3 projectiles,
    /// z spread 3 fans them at -3, 0 and +3 degrees.
    /// </summary>
    public void Get_bounce_level_1() {
        ProjectilesPerShot += bounce_projectile_number;
        origin_spread = Spread;
        Spread = new Vector3(0f, 0f, 3f);
    }
    public void Lose_bounce_level_1() {
        ProjectilesPerShot -= bounce_projectile_number;
        Spread = origin_spread;
    }
    [MMInspectorButton("Bounce_level_2_on_off")] public bool isBouncy_level_2; // 튕기기 단계 2 업그레이드가 적용되었는지 나타내는 변수 (boolean) // 초기값 : false
    [SerializeField] [MMReadOnly] protected bool show_Bounce_upgrade_level_2;
    public virtual void Bounce_level_2_on_off()
    {
        if (!Application.isPlaying) // 플레이모드가 아니면 작동하지 않도록
        {
            return;
        }
        //유도 단계 1의 유도 활성화되면 실행 하지 않도록.
        if (isGuided_level_1)
        {
            return;
        }
        isBouncy_level_2 = !isBouncy_level_2;
        if (isBouncy_level_2)
        {
            Get_bounce_level_2();
        }
        else
        {
            Lose_bounce_level_2();
        }
    }
    /// <summary>
    /// Level 2 shares origin_spread with level 1. Removing the levels in the reverse order of
    /// gaining them brings Spread back to its value before both.
    /// </summary>
    public void Get_bounce_level_2() {
        ProjectilesPerShot += bounce_projectile_number;
        origin_spread = Spread;
        Spread = new Vector3(0f, 0f, 3f);
    }
    public void Lose_bounce_level_2() {
        ProjectilesPerShot -= bounce_projectile_number;
        Spread = origin_spread;
    }

    [MMInspectorButton("Bounce_level_3_on_off")] public bool isBouncy_level_3; // 튕기기 단계 3 업그레이드가 적용되었는지 나타내는 변수 (boolean) // 초기값 : false
    [SerializeField] [MMReadOnly] protected bool show_Bounce_upgrade_level_3;
    public virtual void Bounce_level_3_on_off() {
        if (!Application.isPlaying) // 플레이모드가 아니면 작동하지 않도록
        {
            return;
        }
        //유도 단계 1의 유도 활성화되면 실행 하지 않도록.
        if (isGuided_level_1)
        {
            return;
        }
        isBouncy_level_3 = !isBouncy_level_3;
        if (isBouncy_level_3)
        {
            Get_bounce_level_3();
        }
        else
        {
            Lose_bounce_level_3();
        }
    }
    public void Get_bounce_level_3() {
        show_Bounce_upgrade_level_3 = true;
    }
    public void Lose_bounce_level_3() {
        show_Bounce_upgrade_level_3 = false;
    }
    #endregion
    #region 관통탄
    [Header("관통탄")]
    [MMInspectorButton("Pierce_level_1_on_off")] public bool _isPierce_level_1; // 관통탄 업그레이드가 적용되었는지 나타내는 변수 (boolean) // 초기값 : false
    [SerializeField] [MMReadOnly] protected bool show_pierce_level_1_upgrade; // 인스펙터의 버튼색에 피어스가 적용되었는지를 나타내는 변수 (boolean)

    /// <summary>
    /// Pierce and stigma level 1 exclude each other. Every pierce level is refused while stigma
    /// level 1 is on.
    /// </summary>
    public virtual void Pierce_level_1_on_off()
    {
        if (!Application.isPlaying) // 플레이모드가 아니면 작동하지 않도록
        {
            return;
        }
        //관통탄은 낙인탄이랑 같이 적용되지 않는다.
        if (isStigmaShot_level_1)
        {
            return;
        }
        isPierce_level_1 = !isPierce_level_1;
        if (isPierce_level_1)
        {
            show_pierce_level_1_upgrade = true;
        }
        else
        {
            show_pierce_level_1_upgrade = false;
        }
    }
    public bool isPierce_level_1
    {
        get { return _isPierce_level_1; }
        set { _isPierce_level_1 = value; show_pierce_level_1_upgrade = value; }
    }
    /// <summary>
    /// Only stigma level 1 blocks pierce level 2.
    /// </summary>
    public virtual void Pierce_level_2_on_off() { 
        if (!Application.isPlaying) // 플레이모드가 아니면 작동하지 않도록
        {
            return;
        }
        //관통탄은 낙인탄이랑 같이 적용되지 않는다.
        if (isStigmaShot_level_1)
        {
            return;
        }
        isPierce_level_2 = !isPierce_level_2;
        if (isPierce_level_2)
        {
            show_pierce_level_2_upgrade = true;
        }
        else
        {
            show_pierce_level_2_upgrade = false;
        }
    }
    [MMInspectorButton("Pierce_level_2_on_off")] public bool isPierce_level_2; // 관통탄 업그레이드가 적용되었는지 나타내는 변수 (boolean) // 초기값 : false

    [MMReadOnly] [SerializeField] protected bool show_pierce_level_2_upgrade; // 인스펙터의 버튼색에 피어스가 적용되었는지를 나타내는 변수 (boolean)

    [MMInspectorButton("Pierce_level_3_on_off")] public bool isPierce_level_3; // 관통탄 업그레이드가 적용되었는지 나타내는 변수 (boolean) // 초기값 : false
    [SerializeField] [MMReadOnly] protected bool show_pierce_level_3_upgrade; // 인스펙터의 버튼색에 피어스가 적용되었는지를 나타내는 변수 (boolean)

    public virtual void Pierce_level_3_on_off() { 
        if (!Application.isPlaying) // 플레이모드가 아니면 작동하지 않도록
        {
            return;
        }
        //관통탄은 낙인탄이랑 같이 적용되지 않는다.
        if (isStigmaShot_level_1)
        {
            return;
        }
        isPierce_level_3 = !isPierce_level_3;
        if (isPierce_level_3)
        {
            show_pierce_level_3_upgrade = true;
        }
        else
        {
            show_pierce_level_3_upgrade = false;
        }
    }   
    #endregion
    #region 낙인탄 
    [Header("낙인탄")]
    [MMInspectorButton("Stigma_level_1_on_off")] public bool _isStigmaShot_level_1;//낙인탄 단계 1 업그레이드가 적용되었는지 나타내는 변수 (boolean) // 초기값 : false
    public int stigma_level = 1;
    [MMReadOnly] [SerializeField] protected bool show_stigma_upgrade_level_1;
    /// <summary>
    /// Every stigma level is refused while pierce level 1 is on.
    /// </summary>
    public virtual void Stigma_level_1_on_off() {

        if (!Application.isPlaying) // 플레이모드가 아니면 작동하지 않도록
        {
            return;
        }
        //낙인탄은 관통탄이랑 같이 적용되지 않는다.
        if (isPierce_level_1)
        {
            return;
        }
        isStigmaShot_level_1 = !isStigmaShot_level_1;
        if (isStigmaShot_level_1)
        {
            show_stigma_upgrade_level_1 = true;
            // stigma_level holds the most recently enabled level. Turning a level off does not
            // lower it.
            stigma_level = 1;
        }
        else
        {
            show_stigma_upgrade_level_1 = false;
        }
    }
    public bool isStigmaShot_level_1
    {
        get { return _isStigmaShot_level_1; }
        set { _isStigmaShot_level_1 = value; show_stigma_upgrade_level_1 = value;}
    }
    [MMInspectorButton("Stigma_level_2_on_off")] public bool isStigmaShot_level_2; // 낙인탄 단계 2 업그레이드가 적용되었는지 나타내는 변수 (boolean) // 초기값 : false
    [MMReadOnly] [SerializeField] protected bool show_stigma_upgrade_level_2;
    public virtual void Stigma_level_2_on_off() {

        if (!Application.isPlaying) // 플레이모드가 아니면 작동하지 않도록
        {
            return;
        }
        //낙인탄은 관통탄이랑 같이 적용되지 않는다.
        if (isPierce_level_1)
        {
            return;
        }
        isStigmaShot_level_2 = !isStigmaShot_level_2;
        if (isStigmaShot_level_2)
        {
            show_stigma_upgrade_level_2 = true;
            stigma_level = 2;
        }
        else
        {
            show_stigma_upgrade_level_2 = false;
        }
    }
    [MMInspectorButton("Stigma_level_3_on_off")] public bool isStigmaShot_level_3; // 낙인탄 단계 3 업그레이드가 적용되었는지 나타내는 변수 (boolean) // 초기값 : false
    [MMReadOnly] [SerializeField] protected bool show_stigma_upgrade_level_3;
    public virtual void Stigma_level_3_on_off() {

        if (!Application.isPlaying) // 플레이모드가 아니면 작동하지 않도록
        {
            return;
        }
        //낙인탄은 관통탄이랑 같이 적용되지 않는다.
        if (isPierce_level_1)
        {
            return;
        }
        isStigmaShot_level_3 = !isStigmaShot_level_3;
        if (isStigmaShot_level_3)
        {
            show_stigma_upgrade_level_3 = true;
            stigma_level = 3;
        }
        else
        {
            show_stigma_upgrade_level_3 = false;
        }
    }
    #endregion
    #region 파이어 
    [Header("파이어탄")]
    [MMInspectorButton("Burn_on_off")] public bool _is_burn; // 파이어탄 업그레이드가 적용되었는지 나타내는 변수 (boolean) // 초기값 : false
    [MMReadOnly] [SerializeField] protected bool show_burn;
    /// <summary>
    /// This writes the field directly because no property wraps _is_burn, so show_burn is set by
    /// hand.
    /// </summary>
    public virtual void Burn_on_off() { 
        if (!Application.isPlaying) // 플레이모드가 아니면 작동하지 않도록
        {
            return;
        }
        _is_burn = !_is_burn;
        if (_is_burn)
        {
            show_burn = true;
        }
        else
        {
            show_burn = false;
        }
    }
    #endregion
    #region 대구경 탄
    [Header("대구경 탄")]
    [MMInspectorButton("LargeCaliber_level_1_on_off")] public bool _isLargeCaliber_level_1;// 대구경 탄 업그레이드가 적용되었는 초기화 bool 값  
    [MMReadOnly] [SerializeField] protected bool show_largeCaliber_upgrade_level_1; //인스펙터에 대구경 탄이 켜졌나 나타내주는 변수
    public Vector3 large_caliber_size;
    public float large_caliber_recoil_value;
    public virtual void LargeCaliber_level_1_on_off()
    {
        if (!Application.isPlaying) // 플레이모드가 아니면 작동하지 않도록
        {
            return;
        }
        isLargeCaliber_level_1 = !isLargeCaliber_level_1;
        if (isLargeCaliber_level_1)
        {
            Get_large_caliber_level_1();
        }
        else
        {
            Lose_large_caliber_level_1();
        }
    }
    public bool isLargeCaliber_level_1
    {
        get { return _isLargeCaliber_level_1; }
        set { _isLargeCaliber_level_1 = value; show_largeCaliber_upgrade_level_1 = value;}
    }
    /// <summary>
    /// Levels 1 and 2 drive the same flag, so turning either one off clears it.
    /// </summary>
    public void Get_large_caliber_level_1()
    {
        ModifyMovementWhileAttacking = true;
    }
    public void Lose_large_caliber_level_1()
    {
        ModifyMovementWhileAttacking = false;
    }
    [MMInspectorButton("LargeCaliber_level_2_on_off")] public bool isLargeCaliber_level_2; // '대구경탄' 단계 2 업그레이드가 적용되었는지 나타내는 변수 (boolean) // 초기값 : false
    [MMReadOnly] [SerializeField] protected bool show_largeCaliber_upgrade_level_2; //인스펙터에 대구경 탄 단계2 나타내주는 변수
    public float large_caliber_damage_up_value_level_2 = 15f; //대구경탄 단계 2 일 때 데미지 상승 수치
    StatModifier large_caliber_level_2_modifier;

    public virtual void LargeCaliber_level_2_on_off()
    {
        if (!Application.isPlaying) // 플레이모드가 아니면 작동하지 않도록
        {
            return;
        }
        isLargeCaliber_level_2 = !isLargeCaliber_level_2;
        if (isLargeCaliber_level_2)
        {
            Get_large_caliber_level_2();
        }
        else
        {
            Lose_large_caliber_level_2();
        }
    }
    public void Get_large_caliber_level_2()
    {
        show_largeCaliber_upgrade_level_2 = true;
        ModifyMovementWhileAttacking = true; // 공격시 이동속도를 변경하도록 하는 부분
    }
    public void Lose_large_caliber_level_2()
    {
        show_largeCaliber_upgrade_level_2 = false;
        ModifyMovementWhileAttacking = false;
    }
    [MMInspectorButton("LargeCaliber_level_3_on_off")] public bool isLargeCaliber_level_3; // '대구경탄' 단계 3 업그레이드가 적용되었는지 나타내는 변수 (boolean) // 초기값 : false
    StatModifier large_caliber_level_3_modifier;
    public float large_caliber_damage_up_value_level_3 = 15f; //대구경탄 단계 3 일 때 데미지 상승 수치 
    [MMReadOnly] [SerializeField] protected bool show_largeCaliber_upgrade_level_3; //인스펙터에 대구경 탄 단계3 나타내주는 변수

    public virtual void LargeCaliber_level_3_on_off()
    {
        if (!Application.isPlaying) // 플레이모드가 아니면 작동하지 않도록
        {
            return;
        }
        isLargeCaliber_level_3 = !isLargeCaliber_level_3;
        if (isLargeCaliber_level_3)
        {
            Get_large_caliber_level_3();
        }
        else
        {
            Lose_large_caliber_level_3();
        }
    }
    public void Get_large_caliber_level_3()
    {
        show_largeCaliber_upgrade_level_3 = true;
    }
    public void Lose_large_caliber_level_3()
    {
        show_largeCaliber_upgrade_level_3 = false;
    }
    #endregion
    /// <summary>
    /// Pooled projectiles keep state from their last use, so every upgrade is set both on and off
    /// on each spawn.
    /// </summary>
    protected override void Setting_projectile(TopDown_custom_projectile projectile)
    {
        base.Setting_projectile(projectile);
        // This runs after the base setup, so the gun's damage replaces whatever the base assigned.
        projectile.custom_damageOnTouch.DamageCaused = gun_script.gun_damage;
        if(Addon_manager.instance.addon_Poison_Core_1_PoisonWeapon) // 코어 추가옵션 1-1. 독 무기
        {
            projectile.custom_damageOnTouch.is_poison = true; 
        }
        #region 유도탄 
        //유도 프로젝틸에게 유도 적용하는 곳
        if (isGuided_level_1) // 유도탄에 isGuided를 통해 '유도인가?' 를 넘겨줌
        {
            if (!projectile.isGuided)
            {
                projectile.isGuided = true;
            }
        }
        else // 유도능력이 없다면 
        {
            if (projectile.isGuided) // 유도능력이 있다가 없어진 경우
            {
                projectile.isGuided = false;
            }
        }
        #endregion
        #region 튕기는 탄환
        projectile.is_bouncy = isBouncy_level_1 ? true : false;
        // Level 3 sets two bounces even without level 1, but is_bouncy follows level 1 only.
        if (isBouncy_level_3) // 탄환 튕기기 단계 3
        {
            projectile.AmountOfBounces = new Vector2Int(2, 2); // 벽 및 적에게 튕기기 횟수가 2가 됩니다.
        }
        else if (!isBouncy_level_3 && isBouncy_level_1) // 탄환 튕기기 단계 1
        {
            projectile.AmountOfBounces = new Vector2Int(1, 1); // 벽 및 적에게 튕기기 횟수가 1이 됩니다.
        }
        #endregion
        #region 관통탄
        // Projectile health grows with pierce: 2 at level 1, 3 with level 2, and 4 with level 3.
        // Level 3 counts only when level 2 is also on.
        if (isPierce_level_1) // 관통탄이 있다면
        {
            Health projectile_health = projectile.GetComponent<Health>(); // 적에게 프로젝틸을 투명하게 도달시키 위해 체력 최대 체력을 늘려줌
            if (isPierce_level_2) // 관통탄 2가 있다면
            {
                projectile.Get_pierce(); // 프로젝틸의 Pierce를 활성화함
                if (isPierce_level_3) // 관통탄 3이 있다면
                {
                    projectile_health.InitialHealth = 4; // 체력을 4로 설정
                    projectile_health.MaximumHealth = 4; // 체력을 4로 설정
                }
                else // 관통탄 3이 없다면
                {
                    projectile_health.InitialHealth = 3; // 체력을 3으로 설정
                    projectile_health.MaximumHealth = 3; // 체력을 3으로 설정
                }
            }
            else // 관통탄 1만 있다면
            {
                projectile.Get_pierce(); // 프로젝틸의 Pierce를 활성화함
                projectile_health.InitialHealth = 2; // 체력을 2로 설정
                projectile_health.MaximumHealth = 2; // 체력을 2로 설정
            }
        }
        else // 관통탄이 없다면
        {
            projectile.Lose_pierce(); // 프로젝틸의 Pierce를 비활성화함
        }
        #endregion
        #region 낙인탄
        if (isStigmaShot_level_1) // 낙인탄이 있다면
        {
            projectile.stigma_level = stigma_level;
            projectile.Get_stigma(); // 프로젝틸의 stigma를 활성화함
        }
        else // 낙인탄이 없다면
        {
            // The level is reset to 1, so a reused projectile does not carry an old stigma level.
            projectile.stigma_level = 1;
            projectile.Lose_stigma(); // 프로젝틸의 stigma를 비활성화함
        }
        #endregion
        #region 파이어 탄
        if (_is_burn) // 파이어탄이 있다면
        {
            projectile.Get_burn(); // 프로젝틸의 burn을 활성화함
        }
        else // 파이어탄이 없다면
        {
            projectile.Lose_burn(); // 프로젝틸의 burn을 비활성화함
        }
        #endregion
    }
    /// <summary>
    /// Spawns from this weapon's own pooler instead of the base pooling.
    /// </summary>
    public override GameObject SpawnProjectile(Vector3 spawnPosition, int projectileIndex, int totalProjectiles, bool triggerObjectActivation = true)
    {
        GameObject nextGameObject = pooler.GetPooledGameObject();
        // An empty pool returns null, and no projectile fires.
        if (nextGameObject == null) { return null; }
        if (nextGameObject.GetComponent<MMPoolableObject>() == null)
        {
            throw new Exception(gameObject.name + " is trying to spawn objects that don't have a PoolableObject component.");
        }

        nextGameObject.transform.position = spawnPosition;
        // When set, the spawn transform overrides the position that was passed in.
        if (_projectileSpawnTransform != null)
        {
            nextGameObject.transform.position = _projectileSpawnTransform.position;
        }
        TopDown_custom_projectile projectile = nextGameObject.GetComponent<TopDown_custom_projectile>();
        if (projectile != null)
        {
            projectile.SetWeapon(this);
            if (Owner != null)
            {
                projectile.SetOwner(Owner.gameObject);
            }
            // The player's current weapon must carry a Weapon_gun component.
            projectile.gun_script = TopDown_custom_myCharacter.instance.character_handle_weapon_script.CurrentWeapon.GetComponent<Weapon_gun>();
            Setting_projectile(projectile);
        }

        // The projectile is activated only after full configuration, so its enable callbacks see
        // the new settings.
        nextGameObject.gameObject.SetActive(true);

        if (projectile != null)
        {
            // we determine the spread
            if (RandomSpread)
            {
                _randomSpreadDirection.x = UnityEngine.Random.Range(-Spread.x, Spread.x);
                _randomSpreadDirection.y = UnityEngine.Random.Range(-Spread.y, Spread.y);
                _randomSpreadDirection.z = UnityEngine.Random.Range(-Spread.z, Spread.z);
            }
            else
            {
                // Spread is spaced evenly across the shot. With 3 projectiles, indices 0, 1 and 2
                // map to -Spread, 0 and +Spread.
                if (totalProjectiles > 1)
                {
                    _randomSpreadDirection.x = MMMaths.Remap(projectileIndex, 0, totalProjectiles - 1, -Spread.x, Spread.x);
                    _randomSpreadDirection.y = MMMaths.Remap(projectileIndex, 0, totalProjectiles - 1, -Spread.y, Spread.y);
                    _randomSpreadDirection.z = MMMaths.Remap(projectileIndex, 0, totalProjectiles - 1, -Spread.z, Spread.z);
                }
                else
                {
                    _randomSpreadDirection = Vector3.zero;
                }

            }
            Quaternion spread = Quaternion.Euler(_randomSpreadDirection);
            // we set the gameobject's direction
            if (Owner == null)
            {
                projectile.SetDirection(spread * transform.forward, transform.rotation, true);
            }
            else
            {
                // if the owner is 3D
                if (Owner.CharacterDimension == Character.CharacterDimensions.Type3D)
                {
                    projectile.SetDirection(spread * transform.forward, transform.rotation, true);
                }
                // if the owner is 2D we determine the spread based on the orientation
                else
                {
                    // When flipped, the 2D direction is reversed.
                    Vector3 newDirection = spread * transform.right * (Flipped ? -1 : 1);
                    if (Owner.Orientation2D != null)
                    {
                        projectile.SetDirection(newDirection, transform.rotation, Owner.Orientation2D.IsFacingRight);
                    }
                    else
                    {
                        projectile.SetDirection(newDirection, transform.rotation, true);
                    }
                }
            }

            // Each projectile's spread is multiplied into the weapon's rotation, so it builds up
            // across one shot.
            if (RotateWeaponOnSpread)
            {
                transform.rotation = transform.rotation * spread;
            }
        }

        if (triggerObjectActivation)
        {
            if (nextGameObject.GetComponent<MMPoolableObject>() != null)
            {
                nextGameObject.GetComponent<MMPoolableObject>().TriggerOnSpawnComplete();
            }
        }

        return nextGameObject;
    }
}
