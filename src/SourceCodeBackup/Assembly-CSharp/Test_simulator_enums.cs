// The test simulator's enums, written from Test_simulator and TopDown_custom_monster.
public enum Test_Level_status
{
    Normal,
    Boss
}

public enum Random_or_progress_reward
{
    Random,
    Progress
}
