// The game's run enums, written from their callers (Infinity_mode_game_manager and its map managers, the wave/relic/security tables).

public enum Combat_state
{
    Ordinary,
    Level_up,
    Select_reward,
    BossAppear,
    Game_clear,
    Game_over
}

public enum Wave_type
{
    Boss,
    Bombing
}

public enum Relic_type
{
    Normal,
    Boss
}

//테스트 씬 맵
public enum Test_stage
{
    Parasol,
    Spark,
    Lormevan
}

//맵 이름 ("Selected_map" 저장값 과 같은 이름)
public enum MapType
{
    Parasol,
    Spark,
    Lormevan
}

public enum ECoreGameMode
{
    Parasol,
    Spark,
    Lormevan
}
