using Dorsatra.Roguelike.TopDown_Custom;

/// <summary>
/// 해머 공격의 데미지 영역 (맞은 쪽이 해머에 맞았는지 구분할 수 있게 따로 둔 DamageOnTouch)
/// </summary>
public class Hammer_damage_on_touch : TopDown_Custom_DamageOnTouch
{
}
