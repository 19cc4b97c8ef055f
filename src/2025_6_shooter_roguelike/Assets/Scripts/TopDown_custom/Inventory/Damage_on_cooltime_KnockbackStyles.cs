/// <summary>
/// 장판 데미지(Damage_on_cooltime)의 넉백 방식
/// </summary>
public enum Damage_on_cooltime_KnockbackStyles { NoKnockback, AddForce }
