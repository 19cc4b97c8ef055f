// The game's addon enums, written from their callers (Addon_manager, Addon_connector_ui, Reward_addon, Addon_button, the *_DT tables).

//애드온 속성 (int 0~5 로 캐스팅 되고 Enum.GetValues 로 순회됨 -> 순서 유지)
public enum Addon_type
{
    Critical,
    Bolt,
    Ice,
    Poison,
    RemoteBomb,
    Drone
}

public enum Addon_tag
{
    None,
    Material
}

//애드온 등급 (Addon_random_picker 의 등급 이름)
public enum Addon_grade
{
    Bronze,
    Silver,
    Gold,
    Platinum
}

//툴팁 태그 (이름 = Tag_name_DT / Tag_description_DT 의 row 이름)
public enum Upgrade_tags
{
    Critical,
    Burn,
    Poison,
    Freeze,
    Slow,
    Static,
    Ruin,
    Disaster,
    Stigma,
    Terror,
    Pierce,
    Bounce,
    Homing,
    Knockback,
    Drain,
    Execute,
    Call,
    Summon
}
