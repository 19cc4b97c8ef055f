// The game's event-type enums, written from the triggers and listeners of Roguelike_character_event, Roguelike_monster_event and Breakable_obstacle_event.

public enum Roguelike_character_event_type
{
    /// <summary>
    /// Values are implicit and numbered from zero in declaration order, so inserting or reordering
    /// members shifts the integer of every later member wherever one is stored or compared as a
    /// number.
    /// </summary>
    Attack_start,
    Attack_end,
    Attack_crticial,
    Normal_Attack_hitted,
    Normal_MainAttack_hitted,
    Elemental_attack_hitted,
    Call_attack_hitted,
    Icicle_attack_start,
    PoisonDartShoot,
    PoisonMushroomInstall,
    Reload_start,
    Reload_end,
    Reload_for_reset,
    Skill_start,
    Dash_start,
    Dash_end,
    Damaged,
    Drain,
    Frozen,
    Death,
    Movement_speed_changed,
    Kill_monster,
    Kill_boss,
    Dot_kill,
    Spell_kill,
    BasicSpellKill,
    Summon_kill,
    Break_obstacle,
    Get_coin,
    Get_field_item,
    Get_reward,
    Level_up,
    Boss_start,
    Game_end
}

/// <summary>
/// This enum counts separately from zero, so Move_start has the same value, 0, as Attack_start.
/// </summary>
public enum Roguelike_Monster_event_type
{
    Move_start,
    Death,
    Critical_hitted
}

/// <summary>
/// Its single member, Break, has the value 0.
/// </summary>
public enum Breakable_obstacle_event_type
{
    Break
}
