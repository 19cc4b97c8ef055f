using MoreMountains.TopDownEngine;

/// <summary>
/// 유물 펀치슈타인의 발사 무기 (플레이어가 SetOwner 후 WeaponUse로 한 발 발사)
/// </summary>
public class PunchProjectileWeapon : ProjectileWeapon
{
}
